/*
 * Wraps a SOAP client for an age- and gender-targeted SMS service. It lists provinces and cities,
 * counts matching cells and sends a bulk message, then maps the service's delivery text onto
 * SlsSmsDelivery values. Each call creates its own client and closes it before returning. Age
 * ranges are turned into Persian-calendar birth years by ConvertAgeToYear for both counting and
 * sending. Replies are plain strings, parsed by wrapping them in XML elements, by a regex, or by
 * substring markers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SLS.SmartSms.Samples.Logic;
using SMSPanel.Common;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Rpg5000WebServiceSmsCity;


namespace SMSPanel.Service.Concrete.RpgAgeAndSex
{
    public static class RpgAgeAndSexManager
    {
        public static IEnumerable<RpgAgeAndSexProvince> GetProvince()
        {
            var smscitySoapClient = new smscitySoapClient();
            // The reply is a bare list fragment. Wrapping it in the root and array element names
            // declared on RpgAgeAndSexProvinceList lets the XML serializer read it.
            var response = "<AllProvince><Provinces>" + smscitySoapClient.Province() + "</Provinces></AllProvince>";
            smscitySoapClient.Close();
            return CommonHelper.DeserializeXml<RpgAgeAndSexProvinceList>(response).Provinces;
        }

        public static IEnumerable<RpgAgeAndSexCity> GetCities(int provinceId)
        {
            var smscitySoapClient = new smscitySoapClient();
            var response = "<CityOfProvince><Cities>" + smscitySoapClient.City(provinceId) + "</Cities></CityOfProvince>";
            smscitySoapClient.Close();
            return CommonHelper.DeserializeXml<RpgAgeAndSexCityList>(response).Cities;
        }

        public static long GetCellCount(int provinceId, int cityId, long prePaid, long gender, int? startAge,
            int? endAge, string prefixNumber)
        {
            var smscitySoapClient = new smscitySoapClient();
            var (beginBirthYear, endBirthYear) = ConvertAgeToYear(startAge, endAge);
            // prePaid and gender are passed by ref, as the client's signature requires, and any
            // value written back is not returned. Birth years are sent as strings.
            var cellCount = smscitySoapClient.CellCount(provinceId, cityId, ref prePaid, ref gender, beginBirthYear.ToString(), endBirthYear.ToString(),
                prefixNumber);
            smscitySoapClient.Close();
            return cellCount;
        }

        /// <summary>
        /// Turns an age range into a birth-year range, where the oldest age gives the earliest
        /// year. With current year Y, startAge 20 and endAge 30 give (Y-30, Y-20). A null or zero
        /// endAge drops the lower bound to the constant 1300, and a null or zero startAge lifts the
        /// upper bound to Y.
        /// </summary>
        private static (int beginBirthYear, int endBirthYear) ConvertAgeToYear(int? startAge, int? endAge)
        {
            int currentYear = new System.Globalization.PersianCalendar().GetYear(DateTime.Now);
            int beginBirthYear;
            int endBirthYear;

            if (endAge == null || endAge == 0)
            {
                beginBirthYear = 1300;
            }
            else
            {
                beginBirthYear = currentYear - (endAge ?? 0);
            }

            if (startAge == null || startAge == 0)
            {
                endBirthYear = currentYear;
            }
            else
            {
                endBirthYear = currentYear - (startAge ?? 0);
            }

            return (beginBirthYear, endBirthYear);
        }

        public static (long messagesId, string errorMessage) SendBulkSms(AgeAndSexSend ageAndSexSend, Rpg5000Setting setting)
        {
            var errorMessage = string.Empty;
            long messagesId = 0;

            var smscitySoapClient = new smscitySoapClient();
            var sendDateTime = ageAndSexSend.SendDateTime.ToString("yyyy/MM/dd HH:mm");
            var mobileType = (int)ageAndSexSend.MobileType;
            var prefixNumber = string.Empty;
            if (ageAndSexSend.PrefixNumber != null)
            {
                prefixNumber = ageAndSexSend.PrefixNumber.ToString();
            }
            var gender = GetGender(ageAndSexSend.Gender);
            var (beginBirthYear, endBirthYear) = ConvertAgeToYear(ageAndSexSend.StartAge, ageAndSexSend.EndAge);
            // StartRow falls back to 1 and CityNodeId to 0 when null; the age range goes out as
            // birth years.
            var result = smscitySoapClient.doSendCityBulk(setting.Username, setting.Password,
                ageAndSexSend.SenderLine.Number, ageAndSexSend.Content, sendDateTime, ageAndSexSend.StartRow ?? 1,
                ageAndSexSend.Count, ageAndSexSend.SortNumber, mobileType, ageAndSexSend.StateNodeId,
                ageAndSexSend.CityNodeId ?? 0, prefixNumber, gender, beginBirthYear, endBirthYear,
                ageAndSexSend.FirstNumber, ageAndSexSend.LastNumber);
            smscitySoapClient.Close();

            // A reply containing CHECK_OK yields the number inside ReturnIDs. The greedy group
            // spans from the first opening tag to the last closing tag, and long.Parse throws
            // unless that text is one integer, which also skips the log below. A reply containing
            // Error! is returned whole as the message, and any other reply gives (0, empty).
            if (result.Contains("CHECK_OK"))
            {
                Regex regex = new Regex(@"<ReturnIDs>(.*)</ReturnIDs>");
                Match match = regex.Match(result);

                if (match.Success && match.Groups.Count > 0)
                {
                    messagesId = long.Parse(match.Groups[1].Value);
                }
            }
            else if (result.Contains(RpgAgeAndSexStatusConstant.Error))
            {
                errorMessage = result;
            }

            QuickLog.Log("RpgAgeAndSexSend", result, "");
            return (messagesId, errorMessage);
        }

        /// <summary>
        /// The default branch covers every other value, including undefined casts, and sends 2.
        /// </summary>
        public static int GetGender(AgeAndSexSendGender gender)
        {
            int genderAsInt;
            //نمایش جنس
            //۰ = خانم ، ۱=آقا ، ۲=همه
            switch (gender)
            {
                case AgeAndSexSendGender.Male:
                    genderAsInt = 1;
                    break;
                case AgeAndSexSendGender.Female:
                    genderAsInt = 0;
                    break;
                default:
                    genderAsInt = 2;
                    break;
            }

            return genderAsInt;
        }

        public static List<MessageStatus> GetMessagesStatus(IEnumerable<long> messagesIds, Rpg5000Setting setting)
        {
            var smscitySoapClient = new smscitySoapClient();
            // Makes one doGetDelivery call per id, in order, on the same client. ToList runs them
            // all before Close, which a lazy query would not. Each mapped status is narrowed to
            // short.
            var statuses = messagesIds.Select(messagesId => new { messagesId, deliveryStatus = smscitySoapClient.doGetDelivery(setting.Username, messagesId) }).Select(t => new {
                    t,
                    status = ConvertStatusAsSlsSmsDelivery(t.deliveryStatus)
                }).Select(t => new MessageStatus { SmsId = t.t.messagesId, Status = (short) t.status })
                .ToList();
            smscitySoapClient.Close();
            return statuses;
        }


        /// <summary>
        /// The first matching marker wins, in the order shown, using case-sensitive Contains. For
        /// example, "Not sent yet." maps to ScheduledForLaterSending before the Sent test is tried.
        /// Text starting with Sent counts as Delivered even without " at", and text matching no
        /// marker stays Invalid.
        /// </summary>
        public static SlsSmsDelivery ConvertStatusAsSlsSmsDelivery(string status)
        {
            var slsMessageStatus = SlsSmsDelivery.Invalid;
            if (status.Contains(RpgAgeAndSexStatusConstant.NotApproved))
            {
                slsMessageStatus = SlsSmsDelivery.ScheduledAndNotApproved; //در صف ارسال
            }
            else if (status.Contains(RpgAgeAndSexStatusConstant.Disapprove))
            {
                slsMessageStatus = SlsSmsDelivery.ScheduledButDisapproved; //در صف ارسال
            }
            else if (status.Contains(RpgAgeAndSexStatusConstant.NotSentYet))
            {
                slsMessageStatus = SlsSmsDelivery.ScheduledForLaterSending; //در صف ارسال
            }
            else if (status.Contains(RpgAgeAndSexStatusConstant.Sent) || status.StartsWith("Sent"))
            {
                slsMessageStatus = SlsSmsDelivery.Delivered;
            }
            else if (status.Contains(RpgAgeAndSexStatusConstant.Sending))
            {
                slsMessageStatus = SlsSmsDelivery.Sending;
            }
            else if (status.Contains(RpgAgeAndSexStatusConstant.NotFound))
            {
                slsMessageStatus = SlsSmsDelivery.NotFound;
            }
            else if (status.Contains(RpgAgeAndSexStatusConstant.Error))
            {
                slsMessageStatus = SlsSmsDelivery.Error;
            }

            return slsMessageStatus;
        }
    }
}
