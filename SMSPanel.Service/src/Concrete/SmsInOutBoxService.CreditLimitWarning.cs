using System;
using System.Collections.Generic;
using SMSPanel.Common;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        #region CreditLimitWarning
        /// <summary>
        /// Texts every user whose credit has fallen under the warning amount they set, at the
        /// number they gave for it, and then stamps the users that were texted so the warning is
        /// not repeated. The text goes out in the user's name from the system notice line, which is
        /// not the user's own line: DoSimpleSendSms lets the sender-line check pass for this
        /// caller only. Failures are logged, not thrown.
        /// </summary>
        public void SendCreditLimitWarningSMS()
        {
            var warnedUserIds = new List<int>();
            try
            {
                foreach (var item in _settingRepository.GetUserCreditLimitWarningList())
                {
                    if (string.IsNullOrWhiteSpace(item.UserNumber))
                    {
                        continue;
                    }

                    try
                    {
                        var user = _userRepository.GetByID(item.UserId);
                        // The warning is not held for manual confirmation.
                        user.AutoConfirmMessage = true;
                        var content = $"کاربر گرامی {item.UserName}" + "\n" +
                                      $"اعتبار شما : {Math.Floor(item.UserCredit).ToThousandSeparated()} پيامك مي باشد" + "\n" +
                                      "لطفا جهت جلوگیری از توقف ارسال ها نسبت به شارژ حساب خود اقدام نمایید";
                        var smsInfo = new QuickSmsInfo
                        {
                            User = user,
                            Ip = "",
                            Content = content,
                            Flash = false,
                            From = "100041658",
                            To = item.UserNumber,
                            HasInvalidWords = false,
                            DisableCheckSmsInvalidWords = true
                        };
                        string errors;
                        if (DoSimpleSendSms(smsInfo, SMSSendMethod.SimpleSend, out errors))
                        {
                            warnedUserIds.Add(item.UserId);
                        }
                        else
                        {
                            QuickLog.Log("SendCreditLimitWarningSMS NotSent", $"UserId : {item.UserId} , ErrMsg : {errors}", "");
                        }
                    }
                    catch (Exception ex)
                    {
                        QuickLog.Log("SendCreditLimitWarningSMS Error", $"UserId : {item.UserId} , ErrMsg : {CommonHelper.GetExceptionErrorMessage(ex)}", "");
                    }
                }

                if (warnedUserIds.Count > 0)
                {
                    _settingRepository.UpdateLastSendUserCreditWarningSMS_Date(warnedUserIds);
                }
            }
            catch (Exception ex)
            {
                QuickLog.Log("SendCreditLimitWarningSMS Error", "ErrMsg : " + CommonHelper.GetExceptionErrorMessage(ex), "");
            }
        }
        #endregion
    }
}
