/*
 * Loads per-account configuration from the Settings and SettingValues tables through an Entity
 * Framework context and turns it into typed setting objects, and also runs a few stored
 * procedures: reading a single value, replacing allowed login IP ranges, and handling credit
 * warnings. Most getters follow one cycle. They check a cache slot on Helper for account 2191 or
 * 2201, query one section's rows with their Setting included, turn them into an in-memory
 * key/value list, copy the recognised keys onto a new object, and store that object back into the
 * same slot. Some getters fill fields from Helper values instead of rows.
 * GetDefaultNumberForAnnouncement chains GetValue with a dedicated-line procedure. No method here
 * calls SaveChanges; writes go straight to SQL through ExecuteSqlCommand.
 */
using Hira.Gsm.Api;
using SMSPanel.Common;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Repository for per-account settings. Each Get*Setting method reads the SettingValues rows of
    /// one section for one user and maps known keys onto a typed object. Missing keys leave that
    /// property at its default.
    /// </summary>
    public partial class EFSettingRepository : EFRepository<Setting>, ISettingRepository
    {
        /// <summary>
        /// The repository does no setup of its own. The given context goes to the base type, and
        /// every method below reads and writes through context.
        /// </summary>
        public EFSettingRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }


        /// <summary>
        /// Reads one setting as text through dbo.uspSettings_GetValue rather than through the
        /// entity sets, so the rule that picks the row lives in the procedure, not in this code.
        /// GetDefaultNumberForAnnouncement calls it with string.Empty as the default so that it can
        /// tell a missing DefaultNumber from a present one.
        /// </summary>
        public string GetValue(int userId, string section, string key, string defaultValue)
        {
            // The names given here without '@' bind to the '@'-prefixed names in the call text
            // below, so renaming one side without the other breaks the binding.
            SqlParameter usersIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            
            SqlParameter sectionParameter = new SqlParameter { ParameterName = "section", Value = section };
            
            SqlParameter keyParameter = new SqlParameter { ParameterName = "key", Value = key };
            
            // Size 4000 bounds the length of the output string that can be returned.
            SqlParameter resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = string.Empty,
                Size = 4000,
                Direction = ParameterDirection.Output
            };

            // The arguments in the call text are positional, so they must follow the order in
            // which the procedure declares its parameters. The 'out' keyword marks @result so that
            // SQL Server writes the value back into resultParameter. DoNotEnsureTransaction stops
            // EF from wrapping this read in a transaction of its own.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, @"dbo.uspSettings_GetValue
                            @userId
						   ,@section
						   ,@key 
						   ,@result out",
                usersIdParameter,
                sectionParameter,
                keyParameter,
                resultParameter);

            // An empty or null output from the procedure falls back to defaultValue.
            var result = resultParameter.Value as string;
            // If the procedure leaves @result as SQL NULL, the parameter holds DBNull.Value, which
            // 'as string' turns into null. That case joins the null and empty cases on the path to
            // defaultValue.
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            return defaultValue;
        }

        /// <summary>
        /// Combines two sources. DefaultNumber, IranBTSEmail and VATPercent come from the
        /// AdminPanel section rows of userId. The three mail fields come from the Domains row that
        /// matches Helper.GetDomainUrl, whatever the user is. For the two cached accounts, a later
        /// change to that Domains row is not seen until a call passes fromCache = false.
        /// </summary>
        public AdminPanelSetting GetAdminPanelSetting(int userId, bool fromCache = true)
        {

            // Only accounts 2191 and 2201 are cached, each in its own static field on Helper.
            // Other user ids always hit the database. Passing fromCache = false forces a reload,
            // and for these two accounts the reload then overwrites the cached object.
            if (userId == 2191 && fromCache && Helper.SysavikAdminPanelSetting != null)
            {
                return Helper.SysavikAdminPanelSetting;
            }

            if (userId == 2201 && fromCache && Helper.TaldeviaAdminPanelSetting != null)
            {
                return Helper.TaldeviaAdminPanelSetting;
            }

            // A fresh object is built on each database load. Any property with no matching row
            // keeps the value AdminPanelSetting gives it on construction.
            AdminPanelSetting result = new AdminPanelSetting();

            // Include loads each value's Setting in the same query, so x.Setting.Key is already
            // filled when it is read below. Nothing runs against the database until the
            // AsEnumerable().ToList() that follows.
            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "AdminPanel" && x.Users_ID == userId);

            // The rows are materialised once here, and every FirstOrDefault lookup below scans
            // this in-memory list rather than the database. The query has no ORDER BY, so if one
            // user has two rows with the same key in this section, which one FirstOrDefault picks
            // is not fixed.
            var settingValuesext =
                settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();
           
            // FirstOrDefault yields null when no row has this key, and the null check relies on
            // that. A row whose value is empty still passes the check and sets an empty
            // DefaultNumber.
            var defaultNumber = settingValuesext.FirstOrDefault(x => x.Key == "DefaultNumber");
            if (defaultNumber != null)
            {
                result.DefaultNumber = defaultNumber.Value;
            }

            // The Domains lookup uses the current domain, not userId, so two users served under
            // the same domain get the same mail sender, password and SMTP values.
            var domainUrl = Helper.GetDomainUrl();
            // SingleOrDefault throws if more than one Domains row has the current domain name.
            var domainSetting = context.Domains.SingleOrDefault(x => string.Equals(x.DomainName, domainUrl));
            // When no Domains row matches, the three mail fields keep their defaults and the
            // method still completes normally.
            if (domainSetting != null)
            {
                result.DefaultMailSender = domainSetting.MailSender;
                result.DefaultMailPassword = domainSetting.MailPassword;
                result.SMTP = domainSetting.MailSMTP;
            }

            var iranBTSEmail = settingValuesext.FirstOrDefault(x => x.Key == "IranBTSEmail");
            if (iranBTSEmail != null)
            {
                result.IranBTSEmail = iranBTSEmail.Value;
            }

            // Only the presence of the row is checked before ToInt is called, so an empty stored
            // value still reaches ToInt.
            var vatPercent = settingValuesext.FirstOrDefault(x => x.Key == "VATPercent");
            if (vatPercent != null)
            {
                result.VATPercent = vatPercent.Value.ToInt();
            }

            // This stores the freshly built object as the cache entry, so callers of these two
            // accounts share one instance afterwards.
            if (userId == 2191)
            {
                Helper.SysavikAdminPanelSetting = result;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaAdminPanelSetting = result;
            }

            return result;
        }

        /// <summary>
        /// Follows the same cycle with section SLS and no Domains lookup. The stored UserId is
        /// converted only when its text is non-empty. DefaultNumber and Password are copied as raw
        /// text, empty strings included.
        /// </summary>
        public SlsSetting GetSlsSetting(int userId, bool fromCache = true)
        {
            // The cached instance itself is returned, not a new object. A caller that changes one
            // of its properties therefore changes what every later cached call for the same
            // account receives.
            if (userId == 2191 && fromCache && Helper.SysavikSlsSetting != null)
            {
                return Helper.SysavikSlsSetting;
            }

            if (userId == 2201 && fromCache && Helper.TaldeviaSlsSetting != null)
            {
                return Helper.TaldeviaSlsSetting;
            }

            SlsSetting result = new SlsSetting();

            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "SLS" && x.Users_ID == userId);

            // This variable is reused for each lookup in turn, and after each assignment it holds
            // that key's row or null.
            KeyValuePair<string, string> settingValue;

            var settingValuesext =
                settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();

            // The stored 'UserId' key is a value inside the SLS section. It is separate from the
            // userId argument that selected the rows.
            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "UserId");
            if (settingValue != null && !string.IsNullOrEmpty(settingValue.Value))
            {
                result.UserId = settingValue.Value.ToInt();
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultNumber");
            if (settingValue != null)
            {
                result.DefaultNumber = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "Password");
            if (settingValue != null)
            {
                result.Password = settingValue.Value;
            }

            if (userId == 2191)
            {
                Helper.SysavikSlsSetting = result;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaSlsSetting = result;
            }

            return result;
        }

        /// <summary>
        /// Reads section Asanak. The User key is skipped when its text is empty, so result.User
        /// then keeps its default. DefaultNumber and Password are copied even when empty.
        /// </summary>
        public AsanakSetting GetAsanakSetting(int userId, bool fromCache = true)
        {
            if (userId == 2191 && fromCache && Helper.SysavikAsanakSetting != null)
            {
                return Helper.SysavikAsanakSetting;
            }

            if (userId == 2201 && fromCache && Helper.TaldeviaAsanakSetting != null)
            {
                return Helper.TaldeviaAsanakSetting;
            }

            AsanakSetting result = new AsanakSetting();

            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "Asanak" && x.Users_ID == userId);

            KeyValuePair<string, string> settingValue;

            var settingValuesext =
                settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "User");
            if (settingValue != null && !string.IsNullOrEmpty(settingValue.Value))
            {
                result.User = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultNumber");
            if (settingValue != null)
            {
                result.DefaultNumber = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "Password");
            if (settingValue != null)
            {
                result.Password = settingValue.Value;
            }

            if (userId == 2191)
            {
                Helper.SysavikAsanakSetting = result;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaAsanakSetting = result;
            }

            return result;
        }

        /// <summary>
        /// Reads section Rahyab into eight properties. Text keys are copied as stored. Port and
        /// SMSUnitPrice go through Convert, which turns a null stored value into 0 but throws
        /// FormatException on text that does not parse.
        /// </summary>
        public RahyabSetting GetRahyabSetting(int userId, bool fromCache = true)
        {
            if (userId == 2191 && fromCache && Helper.SysavikRahyabSetting != null)
            {
                return Helper.SysavikRahyabSetting;
            }

            if (userId == 2201 && fromCache && Helper.TaldeviaRahyabSetting != null)
            {
                return Helper.TaldeviaRahyabSetting;
            }

            RahyabSetting result = new RahyabSetting();

            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "Rahyab" && x.Users_ID == userId);

            KeyValuePair<string, string> settingValue;

            var settingValuesext =
                settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();

            // Key comparisons use ==, which is ordinal and case-sensitive, so a key stored with
            // different casing, such as 'batchid', is treated as absent.
            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "BatchId");
            if (settingValue != null)
            {
                result.BatchId = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "Company");
            if (settingValue != null)
            {
                result.Company = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultNumber");
            if (settingValue != null)
            {
                result.DefaultNumber = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "IpAddress");
            if (settingValue != null)
            {
                result.IpAddress = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "Password");
            if (settingValue != null)
            {
                result.Password = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "Port");
            if (settingValue != null)
            {
                // Convert.ToInt16 throws OverflowException for ports above 32767.
                result.Port = Convert.ToInt16(settingValue.Value);
            }

            // The stored key is 'SMSUnitPrice' while the property is SmsUnitPrice. Because the
            // match is case-sensitive, a row saved under the property's spelling is not read.
            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "SMSUnitPrice");
            if (settingValue != null)
            {
                // The decimal is parsed with the current culture, so the decimal separator in the
                // stored text must match it.
                result.SmsUnitPrice = Convert.ToDecimal(settingValue.Value);
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "User");
            if (settingValue != null)
            {
                result.User = settingValue.Value;
            }

            if (userId == 2191)
            {
                Helper.SysavikRahyabSetting = result;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaRahyabSetting = result;
            }

            return result;
        }

        /// <summary>
        /// Section Magfa maps four text keys. Each separately named local holds just one lookup
        /// result, and all four keys copy their value even when it is empty.
        /// </summary>
        public MagfaSetting GetMagfaSetting(int userId, bool fromCache = true)
        {
            if (userId == 2191 && fromCache && Helper.SysavikMagfaSetting != null)
            {
                return Helper.SysavikMagfaSetting;
            }

            if (userId == 2201 && fromCache && Helper.TaldeviaMagfaSetting != null)
            {
                return Helper.TaldeviaMagfaSetting;
            }

            MagfaSetting result = new MagfaSetting();

            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "Magfa" && x.Users_ID == userId);

            var settingValuesext =
               settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();

            var keyValuePair = settingValuesext.FirstOrDefault(x => x.Key == "DefaultNumber");
            if (keyValuePair != null)
            {
                result.DefaultNumber = keyValuePair.Value;
            }

            var settingValue = settingValuesext.FirstOrDefault(x => x.Key == "Domain");
            if (settingValue != null)
            {
                result.Domain = settingValue.Value;
            }

            var valuePair = settingValuesext.FirstOrDefault(x => x.Key == "Password");
            if (valuePair != null)
            {
                result.Password = valuePair.Value;
            }

            var value = settingValuesext.FirstOrDefault(x => x.Key == "User");
            if (value != null)
            {
                result.User = value.Value;
            }

            if (userId == 2191)
            {
                Helper.SysavikMagfaSetting = result;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaMagfaSetting = result;
            }

            return result;
        }

        /// <summary>
        /// Reads four keys from section SendSetting. AutoBulkSend and SendingParentBatchMax are
        /// skipped when their text is empty. RecurrenceInterval and SendingInterval call ToInt on
        /// any value that is present, empty included.
        /// </summary>
        public SendSetting GetSendSetting(int userId, bool fromCache = true)
        {
            if (userId == 2191 && fromCache && Helper.SysavikSendSetting != null)
            {
                return Helper.SysavikSendSetting;
            }

            if (userId == 2201 && fromCache && Helper.TaldeviaSendSetting != null)
            {
                return Helper.TaldeviaSendSetting;
            }

            SendSetting result = new SendSetting();

            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "SendSetting" && x.Users_ID == userId);

            var settingValuesext =
               settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();

            KeyValuePair<string, string> settingValue;

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "AutoBulkSend");
            if (settingValue != null && !string.IsNullOrEmpty(settingValue.Value))
            {
                // Flags are stored as integers. Any non-zero value converts to true.
                result.AutoBulkSend = Convert.ToBoolean(settingValue.Value.ToInt());
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "RecurrenceInterval");
            if (settingValue != null)
            {
                result.RecurrenceInterval = settingValue.Value.ToInt();
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "SendingInterval");
            if (settingValue != null)
            {
                result.SendingInterval = settingValue.Value.ToInt();
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "SendingParentBatchMax");
            // settingValue?.Value is null both when the row is missing and when its value is null,
            // so this single IsNullOrEmpty test covers the missing, null and empty cases together.
            if (!string.IsNullOrEmpty(settingValue?.Value))
            {
                result.SendingParentBatchMax = settingValue.Value.ToInt();
            }

            if (userId == 2191)
            {
                Helper.SysavikSendSetting = result;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaSendSetting = result;
            }

            return result;
        }

        /// <summary>
        /// Builds PublicSetting from section Public. It reads plain text keys, two flags stored as
        /// integers, and one JSON value that is split into two properties.
        /// </summary>
        public PublicSetting GetPublicSetting(int userId, bool fromCache = true)
        {
            if (userId == 2191 && fromCache && Helper.SysavikPublicSetting != null)
            {
                return Helper.SysavikPublicSetting;
            }

            if (userId == 2201 && fromCache && Helper.TaldeviaPublicSetting != null)
            {
                return Helper.TaldeviaPublicSetting;
            }

            PublicSetting result = new PublicSetting();

            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "Public" && x.Users_ID == userId);

            KeyValuePair<string, string> settingValue;

            var settingValuesext =
               settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultNumber");
            if (settingValue != null)
            {
                result.DefaultNumber = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "LoginEmailAlarm");
            if (!string.IsNullOrEmpty(settingValue?.Value))
            {
                result.LoginEmailAlarm = Convert.ToBoolean(settingValue.Value.ToInt());
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "LoginSMSAlarm");
            if (!string.IsNullOrEmpty(settingValue?.Value))
            {
                result.LoginSmsAlarm = Convert.ToBoolean(settingValue.Value.ToInt());
            }

            // The two IP keys are kept as the raw stored text, and nothing here parses them.
            // InsertUserValidIp writes the separate UserValidLoginIP table, not these rows.
            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "UserValidLoginIp");
            if (settingValue != null)
            {
                result.UserValidLoginIp = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "UserValidWebServiceIp");
            if (settingValue != null)
            {
                result.UserValidWebServiceIp = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "CreditLimitWarning");

            if (settingValue != null)
            {
                // The value is JSON that is expected to hold CreditLimitWarningSMSNumber and
                // CreditLimitWarningAmount. A missing amount cannot convert to decimal through
                // dynamic, and that throws.
                dynamic setting = Newtonsoft.Json.JsonConvert.DeserializeObject(settingValue.Value);
                // Reading a member that the parsed JSON object lacks gives null rather than
                // throwing, so a missing SMS number leaves smsNumber null. Text that is not valid
                // JSON already fails inside DeserializeObject with a JsonReaderException.
                string smsNumber = setting.CreditLimitWarningSMSNumber;
                // Example: the JSON
                // {"CreditLimitWarningSMSNumber":"X","CreditLimitWarningAmount":5000} gives
                // smsNumber "X" and creditWarningAmount 5000m. An amount written as a JSON string
                // such as "5000" goes through a string-to-decimal conversion instead.
                decimal creditWarningAmount = setting.CreditLimitWarningAmount;

                result.CrerditLimitWarningSMSNumber = smsNumber;
                result.CrerditLimitWarningAmount = creditWarningAmount;
            }

            if (userId == 2191)
            {
                Helper.SysavikPublicSetting = result;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaPublicSetting = result;
            }

            return result;
        }

        /// <summary>
        /// Only one key, DisplayListAsc, is read here. When that key is missing or its value is
        /// empty, the property keeps its default.
        /// </summary>
        public SmsInBoxSetting GetSmsInBoxSetting(int userId, bool fromCache = true)
        {
            if (userId == 2191 && fromCache && Helper.SysavikSmsInBoxSetting != null)
            {
                return Helper.SysavikSmsInBoxSetting;
            }

            if (userId == 2201 && fromCache && Helper.TaldeviaSmsInBoxSetting != null)
            {
                return Helper.TaldeviaSmsInBoxSetting;
            }

            SmsInBoxSetting result = new SmsInBoxSetting();

            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "SMSInBox" && x.Users_ID == userId);

            var settingValuesext =
               settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();

            KeyValuePair<string, string> settingValue =
                settingValuesext.FirstOrDefault(x => x.Key == "DisplayListAsc");

            if (!string.IsNullOrEmpty(settingValue?.Value))
            {
                result.DisplayListAsc = Convert.ToBoolean(settingValue.Value.ToInt());
            }

            if (userId == 2191)
            {
                Helper.SysavikSmsInBoxSetting = result;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaSmsInBoxSetting = result;
            }

            return result;
        }

        /// <summary>
        /// Finds the sender number for system announcements in up to two steps. First it reads the
        /// Public section's DefaultNumber through GetValue. If that is empty, it uses a dedicated
        /// line from dbo.uspUserLines_GetDedicatedLines. UseToRecoveryPassword changes only which
        /// line is preferred, and the cache slot is shared by both modes, so a number cached in one
        /// mode is returned in the other.
        /// </summary>
        public string GetDefaultNumberForAnnouncement(int userId, bool fromCache = true, bool UseToRecoveryPassword = false)
        {
            UserLineInfo defaultNumber = new UserLineInfo();
            if (userId == 2191 && fromCache && Helper.SysavikDefaultNumberForAnnouncement != null)
            {
                return Helper.SysavikDefaultNumberForAnnouncement;
            }

            // A cached "0" for 2201 is treated as absent and triggers a fresh lookup. Account 2191
            // has no such check.
            if (userId == 2201 && fromCache && Helper.TaldeviaDefaultNumberForAnnouncement != null &&
                !Helper.TaldeviaDefaultNumberForAnnouncement.Equals("0"))
            {
                return Helper.TaldeviaDefaultNumberForAnnouncement;
            }

            // An empty result here means the Public section has no DefaultNumber. In that case a
            // dedicated line of the user is used instead.
            string strDefaultNumber = GetValue(userId, "Public", "DefaultNumber", string.Empty);
            if (string.IsNullOrEmpty(strDefaultNumber))
            {
                SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
                SqlParameter allowReturnDedicatedWithoutReceiveParameter =
                    new SqlParameter { ParameterName = "allowReturnDedicatedWithoutReceive", Value = false };

                // SqlQuery is lazy, so each FirstOrDefault below runs the stored procedure again.
                IEnumerable<UserLineInfo> result =
                    context.Database.SqlQuery<UserLineInfo>(
                        "dbo.uspUserLines_GetDedicatedLines @userId, @allowReturnDedicatedWithoutReceive",
                        userIdParameter, allowReturnDedicatedWithoutReceiveParameter);

                // For password recovery a service line is preferred. Otherwise the first dedicated
                // line is taken.
                if (UseToRecoveryPassword)
                {
                    // Example: with dedicated lines A (not a service line) and B (a service line)
                    // in that order, recovery mode picks B and normal mode picks A. With only A,
                    // recovery mode finds no service line, and the fallback below picks A.
                    defaultNumber = result.Where(u => u.IsService == true).FirstOrDefault();
                }
                else
                {
                    defaultNumber = result.FirstOrDefault();
                }

                // If no service line exists, this falls back to the first dedicated line of any
                // kind.
                if (defaultNumber == null)
                {
                    defaultNumber = result.FirstOrDefault();
                }
                // When the procedure returns no lines at all, both lookups give null, and
                // strDefaultNumber stays the empty string that GetValue returned.
                if (defaultNumber != null)
                {
                    // Number can itself be null. The ?? below then turns that into an empty
                    // string.
                    strDefaultNumber = defaultNumber.Number;
                }
            }

            // When no number is found at all, an empty string is returned and cached rather than
            // null.
            var defaultResult = strDefaultNumber ?? string.Empty;

            // An empty string stored here is not null, so later cached calls return it for either
            // account. Only null, and for 2201 the text "0", counts as missing in the cache checks
            // above.
            if (userId == 2191)
            {
                Helper.SysavikDefaultNumberForAnnouncement = defaultResult;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaDefaultNumberForAnnouncement = defaultResult;
            }

            return defaultResult;
        }



        /// <summary>
        /// Replaces a user's allowed login IP ranges with ranges parsed from free text, one entry
        /// per line. Each address is stored with every octet zero-padded to three digits.
        /// </summary>
        public void InsertUserValidIp(int userId, string ips)
        {
            StringBuilder query = new StringBuilder();
            // Collects two parameters for each inserted line. SQL Server accepts at most 2100
            // parameters in one request, so one call can hold at most 1050 lines.
            List<SqlParameter> parameters = new List<SqlParameter>();

            // The whole IP list for the user is deleted first, so the submitted text replaces it
            // entirely. A null ips only clears the list.
            query.AppendLine(string.Format("delete dbo.UserValidLoginIP where(Users_ID = {0})\n", userId));
            if (ips != null)
            {
                int index = 0;
                // Each line is one entry. Carriage returns are removed so both CRLF and LF input
                // split the same way.
                foreach (var line in ips.Replace("\r", "").Split('\n'))
                {
                    // A line holds either a single address or a start and an end separated by '-',
                    // space, comma, ';' or '&'. Only the first two pieces are used.
                    var ipsplited = (line.Split(new[] { '-', ' ', ',', ';', '&' }));
                    string startIp = string.Join(".", ipsplited[0].Split('.').Select(x => x.PadLeft(3, '0')));
                    // A single address is stored as a range whose start equals its end.
                    string endIp = startIp;
                    if (ipsplited.Length > 1)
                    {
                        endIp = string.Join(".", ipsplited[1].Split('.').Select(x => x.PadLeft(3, '0')));
                    }

                    // The index suffix keeps parameter names unique across lines, giving
                    // @startIp0, @endIp0, @startIp1, and so on. The user id is an int, so it is
                    // formatted directly into the text.
                    query.AppendLine(string.Format("insert into dbo.UserValidLoginIP(Users_ID, StartIP, EndIP) " +
                                                   "values ({0}, @startIp{1}, @endIp{1})\n", userId, index));
                    // SqlClient accepts these names without the '@' prefix and binds them to
                    // @startIpN and @endIpN in the text, where N is the same index used in the
                    // insert line.
                    parameters.Add(new SqlParameter { ParameterName = "startIp" + index, Value = startIp });
                    parameters.Add(new SqlParameter { ParameterName = "endIp" + index, Value = endIp });
                    index++;
                }
            }

            // The delete and all inserts go in one batch. DoNotEnsureTransaction means EF adds no
            // transaction around it.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, query.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// Reads section DeliveryReport: an on/off flag, a start and an end moment, and a message.
        /// It then derives separate hour and minute fields from the two moments.
        /// </summary>
        public DeliveryReportSetting GetDeliveryReportSetting(int userId, bool fromCache = true)
        {
            // This cache is a single field with no user id check. Whichever user's settings were
            // loaded last are returned to every caller until a reload with fromCache = false.
            if (Helper.DeliveryReportSetting != null && fromCache)
            {
                return Helper.DeliveryReportSetting;
            }

            DeliveryReportSetting result = new DeliveryReportSetting();

            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "DeliveryReport" && x.Users_ID == userId);

            var settingValuesext =
               settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();

            KeyValuePair<string, string> settingValue = settingValuesext.FirstOrDefault(x => x.Key == "LimitationIsActive");

            if (!string.IsNullOrEmpty(settingValue?.Value))
            {
                result.LimitationIsActive = Convert.ToBoolean(settingValue.Value.ToInt());
            }

            // In the format string, '/' and ':' stand for the culture's date and time separators,
            // not for literal characters, and null selects the current culture. Under a culture
            // whose date separator is not '/', text stored with slashes does not parse.
            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "LimitationStartDateTime");
            if (!string.IsNullOrEmpty(settingValue?.Value))
            {
                // The text must match "yyyy/MM/dd HH:mm" exactly, using a 24-hour clock, or
                // ParseExact throws.
                result.LimitationStartDateTime = DateTime.ParseExact(settingValue.Value, "yyyy/MM/dd HH:mm", null);
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "LimitationEndDateTime");
            if (!string.IsNullOrEmpty(settingValue?.Value))
            {
                result.LimitationEndDateTime = DateTime.ParseExact(settingValue.Value, "yyyy/MM/dd HH:mm", null);
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "LimitationMessage");
            if (settingValue != null)
            {
                result.LimitationMessage = settingValue.Value;
            }

            // When a date is absent, its hour and minute fields fall back to 0.
            result.LimitationStartDateTimeHour = result.LimitationStartDateTime?.Hour ?? 00;
            result.LimitationStartDateTimeMinute = result.LimitationStartDateTime?.Minute ?? 00;

            result.LimitationEndDateTimeHour = result.LimitationEndDateTime?.Hour ?? 00;
            result.LimitationEndDateTimeMinute = result.LimitationEndDateTime?.Minute ?? 00;

            // This overwrites the shared cache for all users, not only for userId.
            Helper.DeliveryReportSetting = result;

            return result;
        }

        /// <summary>
        /// Maps section ResponsiblePost into seven pairs, each made of a post id and a manage type.
        /// Post ids are set only when their row exists. Manage types start at Manager and change
        /// only when a row supplies a value.
        /// </summary>
        public ResponsiblePostSetting GetResponsiblePostSetting(int userId, bool fromCache = true)
        {

            if (userId == 2191 && fromCache && Helper.SysavikResponsiblePostSetting != null)
            {
                return Helper.SysavikResponsiblePostSetting;
            }

            if (userId == 2201 && fromCache && Helper.TaldeviaResponsiblePostSetting != null)
            {
                return Helper.TaldeviaResponsiblePostSetting;
            }

            // Every manage type starts as Manager so that a missing key keeps that default.
            ResponsiblePostSetting result = new ResponsiblePostSetting()
            {
                BankReceiptPaymentManageType = ResponsiblePostSettingManageType.Manager,
                TicketManageType = ResponsiblePostSettingManageType.Manager,
                ElectronicPaymentManageType = ResponsiblePostSettingManageType.Manager,
                LineRequestManageType = ResponsiblePostSettingManageType.Manager,
                DocumentManageType = ResponsiblePostSettingManageType.Manager,
                IrancellBtsManageType = ResponsiblePostSettingManageType.Manager,
                AgeAndSexSendManageType = ResponsiblePostSettingManageType.Manager
            };

            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "ResponsiblePost" && x.Users_ID == userId);

            var settingValuesext =
               settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();

            // The stored keys carry a 'Default' prefix that the properties drop. For example,
            // 'DefaultTicketPostId' fills TicketPostId and 'DefaultTicketManageType' fills
            // TicketManageType.
            KeyValuePair<string, string> settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultTicketPostId");
            if (settingValue != null)
            {
                result.TicketPostId = settingValue.Value.ToInt();
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultBankReceiptPaymentPostId");
            if (settingValue != null)
            {
                result.BankReceiptPaymentPostId = settingValue.Value.ToInt();
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultElectronicPaymentPostId");
            if (settingValue != null)
            {
                result.ElectronicPaymentPostId = settingValue.Value.ToInt();
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultLineRequestPostId");
            if (settingValue != null)
            {
                result.LineRequestPostId = settingValue.Value.ToInt();
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultDocumentPostId");
            if (settingValue != null)
            {
                result.DocumentPostId = settingValue.Value.ToInt();
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultIrancellBtsPostId");
            if (settingValue != null)
            {
                result.IrancellBtsPostId = settingValue.Value.ToInt();
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultAgeAndSexSendPostId");
            if (settingValue != null)
            {
                result.AgeAndSexSendPostId = settingValue.Value.ToInt();
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultTicketManageType");
            if (settingValue != null)
            {
                // Casting an int to the enum does no range check. A stored number that matches no
                // member still becomes that numeric enum value, and Enum.IsDefined would report it
                // as undefined.
                result.TicketManageType = (ResponsiblePostSettingManageType)settingValue.Value.ToInt(1);
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultBankReceiptPaymentManageType");
            if (settingValue != null)
            {
                result.BankReceiptPaymentManageType = (ResponsiblePostSettingManageType)settingValue.Value.ToInt(1);
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultElectronicPaymentManageType");
            if (settingValue != null)
            {
                result.ElectronicPaymentManageType = (ResponsiblePostSettingManageType)settingValue.Value.ToInt(1);
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultLineRequestManageType");
            if (settingValue != null)
            {
                result.LineRequestManageType = (ResponsiblePostSettingManageType)settingValue.Value.ToInt(1);
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultDocumentManageType");
            if (settingValue != null)
            {
                result.DocumentManageType = (ResponsiblePostSettingManageType)settingValue.Value.ToInt(1);
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultIrancellBtsManageType");
            if (settingValue != null)
            {
                result.IrancellBtsManageType = (ResponsiblePostSettingManageType)settingValue.Value.ToInt(1);
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultAgeAndSexSendManageType");
            if (settingValue != null)
            {
                result.AgeAndSexSendManageType = (ResponsiblePostSettingManageType)settingValue.Value.ToInt(1);
            }

            if (userId == 2191)
            {
                Helper.SysavikResponsiblePostSetting = result;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaResponsiblePostSetting = result;
            }

            return result;
        }
        /// <summary>
        /// This method has no fromCache parameter and no cache slot, so every call queries the
        /// CustomerClub section again.
        /// </summary>
        public CustomerClubSetting GetCustomerClubSetting(int userId)
        {
            CustomerClubSetting result = new CustomerClubSetting();

            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "CustomerClub" && x.Users_ID == userId);

            KeyValuePair<string, string> settingValue;

            var settingValuesext =
               settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DefaultGroupForAutomaticRegistration");
            if (settingValue != null)
            {
                result.DefaultGroupForAutomaticRegistration = settingValue.Value.ToInt();
            }

            return result;
        }

        /// <summary>
        /// Reads DisableGroupSendSms and MaxQuickSendReceivers from section SendSmsGlobal for the
        /// given userId. The flag is skipped when empty, while the receiver limit is converted
        /// whenever its row exists.
        /// </summary>
        public SendSmsGlobalSetting GetSendSmsGlobalSetting(int userId, bool fromCache = true)
        {
            // Like the delivery report cache, this is one field for every user. The first loaded
            // user's values are served to all later callers.
            if (Helper.SendSmsGlobalSetting != null && fromCache)
            {
                return Helper.SendSmsGlobalSetting;
            }

            SendSmsGlobalSetting result = new SendSmsGlobalSetting();

            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "SendSmsGlobal" && x.Users_ID == userId);

            var settingValuesext =
                settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();

            KeyValuePair<string, string> settingValue;

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DisableGroupSendSms");
            if (!string.IsNullOrEmpty(settingValue?.Value))
            {
                result.DisableGroupSendSms = Convert.ToBoolean(settingValue.Value.ToInt());
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "MaxQuickSendReceivers");
            if (settingValue != null)
            {
                result.MaxQuickSendReceivers = settingValue.Value.ToInt();
            }

            // This replaces the global cache with this user's values.
            Helper.SendSmsGlobalSetting = result;

            return result;
        }

        /// <summary>
        /// Combines stored keys from section SimCard with fixed credentials for account 2201. Of
        /// the eight preset fields, the six outside the ArianTell pair get values only from that
        /// preset, never from rows, so other accounts leave them at their defaults.
        /// </summary>
        public SimCardSetting GetSimCardSetting(int userId, bool fromCache = true)
        {
            if (userId == 2191 && fromCache && Helper.SysavikSimCardSetting != null)
            {
                return Helper.SysavikSimCardSetting;
            }

            if (userId == 2201 && fromCache && Helper.TaldeviaSimCardSetting != null)
            {
                return Helper.TaldeviaSimCardSetting;
            }

            SimCardSetting result = new SimCardSetting();

            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "SimCard" && x.Users_ID == userId);

            var settingValuesext =
                settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();

            // For 2201 these fixed values are set first, so the ArianTell keys read further down,
            // when present, override them.
            if (userId == 2201)
            {
                result.HodHodUser = "<HODHOD_USER>";
                result.HodHodPassword = "<HODHOD_PASSWORD>";
                result.CandooUser = Helper.CandooUsername;
                result.CandooPassword = Helper.CandooPassword;
                result.ArianTellUser = Helper.ArianTellUser;
                result.ArianTellPassword = Helper.ArianTellPassword;
                result.PMeliUser = Helper.PMeliUser;
                result.PMeliPassword = Helper.PMeliPassword;
            }

            // The Reseller and Signal fields come only from rows, for every user id, and they are
            // copied even when their text is empty.
            KeyValuePair<string, string> settingValue = settingValuesext.FirstOrDefault(x => x.Key == "ResellerUser");

            if (settingValue != null)
            {
                result.ResellerUser = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "SignalUser");
            if (settingValue != null)
            {
                result.SignalUser = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "SignalPassword");
            if (settingValue != null)
            {
                result.SignalPassword = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "SignalDefaultNumber");
            if (settingValue != null)
            {
                result.SignalDefaultNumber = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "ArianTellUser");
            if (settingValue != null)
            {
                result.ArianTellUser = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "ArianTellPassword");
            if (settingValue != null)
            {
                result.ArianTellPassword = settingValue.Value;
            }

            if (userId == 2191)
            {
                Helper.SysavikSimCardSetting = result;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaSimCardSetting = result;
            }

            return result;
        }

        /// <summary>
        /// No database read happens here. Only account 2201 gets credentials, taken from Helper.
        /// Account 2191 caches an empty object.
        /// </summary>
        public CandooSetting GetCandooSetting(int userId, bool fromCache = true)
        {
            if (userId == 2191 && fromCache && Helper.SysavikCandooSetting != null)
            {
                return Helper.SysavikCandooSetting;
            }

            if (userId == 2201 && fromCache && Helper.TaldeviaCandooSetting != null)
            {
                return Helper.TaldeviaCandooSetting;
            }
            // Ids other than 2191 and 2201 also get an empty object, and it is not cached, so each
            // such call builds a new one.
            CandooSetting result = new CandooSetting();
            if (userId == 2201)
            {
                result.CandooUser = Helper.CandooUsername;
                result.CandooPassword = Helper.CandooPassword;
                result.CandooC2User = Helper.CandooVipUsername;
                result.CandooC2Password = Helper.CandooVipPassword;
            }
            if (userId == 2191)
            {
                Helper.SysavikCandooSetting = result;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaCandooSetting = result;
            }

            return result;
        }

        /// <summary>
        /// Only account 2201 is cached or filled here. Any other user gets an empty
        /// ArianTellSetting.
        /// </summary>
        public ArianTellSetting GetArianTellSetting(int userId, bool fromCache = true)
        {
            if (userId == 2201 && fromCache && Helper.TaldeviaArianTellSetting != null)
            {
                return Helper.TaldeviaArianTellSetting;
            }
            // No row is read here. For 2201 both fields come from Helper, and the cached result
            // keeps those values until a call passes fromCache = false.
            ArianTellSetting result = new ArianTellSetting();
            if (userId == 2201)
            {
                result.ArianTellUser = Helper.ArianTellUser;
                result.ArianTellPassword = Helper.ArianTellPassword;

            }
            if (userId == 2201)
            {
                Helper.TaldeviaArianTellSetting = result;
            }

            return result;
        }

        /// <summary>
        /// Only account 2201 is cached or filled here. Other users get an empty PMeliSetting.
        /// </summary>
        public PMeliSetting GetPMeliSetting(int userId, bool fromCache = true)
        {
            if (userId == 2201 && fromCache && Helper.TaldeviaPMeliSetting != null)
            {
                return Helper.TaldeviaPMeliSetting;
            }
            // Any id other than 2201 takes neither branch that follows, so it gets a new,
            // uncached, empty object on every call.
            PMeliSetting result = new PMeliSetting();
            if (userId == 2201)
            {
                result.PMeliUser = Helper.PMeliUser;
                result.PMeliPassword = Helper.PMeliPassword;

            }
            if (userId == 2201)
            {
                Helper.TaldeviaPMeliSetting = result;
            }

            return result;
        }

        /// <summary>
        /// This reads and writes the same cache fields as GetCandooSetting. If either method has
        /// already filled the cache for 2191 or 2201, the other returns that object; both fill the
        /// main account, and the C2 account is the one the filling method set.
        /// </summary>
        public CandooSetting GetCandooC2Setting(int userId, bool fromCache = true)
        {
            if (userId == 2191 && fromCache && Helper.SysavikCandooSetting != null)
            {
                return Helper.SysavikCandooSetting;
            }

            if (userId == 2201 && fromCache && Helper.TaldeviaCandooSetting != null)
            {
                return Helper.TaldeviaCandooSetting;
            }
            // Worked case: if GetCandooSetting filled the 2201 cache first, a cached call here
            // returns Helper.CandooVipUsername as CandooC2User. If this method filled it first,
            // GetCandooSetting later returns the fixed C2 pair set below.
            CandooSetting result = new CandooSetting();
            if (userId == 2201)
            {
                result.CandooUser = Helper.CandooUsername;
                result.CandooPassword = Helper.CandooPassword;
                result.CandooC2User = "sample_vip";
                result.CandooC2Password = "<CANDOO_C2_PASSWORD>";
            }
            if (userId == 2191)
            {
                Helper.SysavikCandooSetting = result;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaCandooSetting = result;
            }

            return result;
        }

        /// <summary>
        /// Reads Password and Username from section RPG5000. Both are copied as stored, empty text
        /// included, and the two cached accounts keep the result until a call passes fromCache =
        /// false.
        /// </summary>
        public Rpg5000Setting GetRpg5000Setting(int userId, bool fromCache = true)
        {
            if (userId == 2191 && fromCache && Helper.SysavikRpg5000Setting != null)
            {
                return Helper.SysavikRpg5000Setting;
            }

            if (userId == 2201 && fromCache && Helper.TaldeviaRpg5000Setting != null)
            {
                return Helper.TaldeviaRpg5000Setting;
            }
            Rpg5000Setting result = new Rpg5000Setting();

            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "RPG5000" && x.Users_ID == userId);

            KeyValuePair<string, string> settingValue;

            var settingValuesext =
                settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();


            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "Password");
            if (settingValue != null)
            {
                result.Password = settingValue.Value;
            }

            settingValue = settingValuesext.FirstOrDefault(x => x.Key == "Username");
            if (settingValue != null)
            {
                result.Username = settingValue.Value;
            }

            if (userId == 2191)
            {
                Helper.SysavikRpg5000Setting = result;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaRpg5000Setting = result;
            }

            return result;
        }

        /// <summary>
        /// Reads one flag from section SmsOutBox. Without a non-empty stored value, the flag stays
        /// at its default.
        /// </summary>
        public SmsOutBoxSetting GetSmsOutBoxSetting(int userId, bool fromCache = true)
        {
            if (userId == 2191 && fromCache && Helper.SysavikSmsOutBoxSetting != null)
            {
                return Helper.SysavikSmsOutBoxSetting;
            }

            if (userId == 2201 && fromCache && Helper.TaldeviaSmsOutBoxSetting != null)
            {
                return Helper.TaldeviaSmsOutBoxSetting;
            }

            SmsOutBoxSetting result = new SmsOutBoxSetting();

            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "SmsOutBox" && x.Users_ID == userId);

            var settingValuesext =
                settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();

            KeyValuePair<string, string> settingValue = settingValuesext.FirstOrDefault(x => x.Key == "DisableSendToTelecomBlackListFromSim");

            if (!string.IsNullOrEmpty(settingValue?.Value))
            {
                result.DisableSendToTelecomBlackListFromSim = Convert.ToBoolean(settingValue.Value.ToInt());
            }

            if (userId == 2191)
            {
                Helper.SysavikSmsOutBoxSetting = result;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaSmsOutBoxSetting = result;
            }

            return result;
        }

        /// <summary>
        /// WelcomeSmsText is taken only when it is non-empty. An empty stored text therefore leaves
        /// the property at its default rather than setting an empty string.
        /// </summary>
        public PhoneBookSetting GetPhoneBookSetting(int userId, bool fromCache = true)
        {
            if (userId == 2191 && fromCache && Helper.SysavikPhoneBookSetting != null)
            {
                return Helper.SysavikPhoneBookSetting;
            }

            if (userId == 2201 && fromCache && Helper.TaldeviaPhoneBookSetting != null)
            {
                return Helper.TaldeviaPhoneBookSetting;
            }

            PhoneBookSetting result = new PhoneBookSetting();

            var settingValues = context.SettingValues
                .Include(x => x.Setting)
                .Where(x => x.Setting.Section == "PhoneBook" && x.Users_ID == userId);

            var settingValuesext =
                settingValues.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Setting.Key, x.Value)).ToList();

            KeyValuePair<string, string> settingValue = settingValuesext.FirstOrDefault(x => x.Key == "WelcomeSmsText");

            if (!string.IsNullOrEmpty(settingValue?.Value))
            {
                result.WelcomeSmsText = settingValue.Value;
            }

            if (userId == 2191)
            {
                Helper.SysavikPhoneBookSetting = result;
            }

            if (userId == 2201)
            {
                Helper.TaldeviaPhoneBookSetting = result;
            }

            return result;
        }

        /// <summary>
        /// Calls the procedure with no parameters. EF maps each result column onto the
        /// UserCreditLimitWarningModel property with the same name, and ToList runs the query
        /// immediately, so the caller gets a finished list instead of a deferred query.
        /// </summary>
        public IEnumerable<UserCreditLimitWarningModel> GetUserCreditLimitWarningList()
        {
            return
                context.Database.SqlQuery<UserCreditLimitWarningModel>(
                    "dbo.uspUsers_GetUsersWithWarningCredit_ThatSetLimitWarningCredit ").ToList();
        }

        /// <summary>
        /// Sends all ids in one table-valued parameter, so a single procedure call covers any
        /// number of users. An empty list still calls the procedure, with an empty table.
        /// </summary>
        public bool UpdateLastSendUserCreditWarningSMS_Date(List<int> userIds)
        {
            // The column layout must match dbo.IntegerArrayTableType: a single int column.
            DataTable dtIntegerItems = new DataTable();
            dtIntegerItems.Columns.Add("Id", typeof(int));

            // Each id becomes one row, and duplicate ids become duplicate rows. How they are
            // treated is decided inside the procedure.
            foreach (var item in userIds)
            {
                dtIntegerItems.Rows.Add(item);
            }

            SqlParameter pUserIdTable = new SqlParameter()
            {
                ParameterName = "userIdTable",
                SqlDbType = SqlDbType.Structured,
                TypeName = "dbo.IntegerArrayTableType",
                Value = dtIntegerItems
            };

            // No SqlDbType is set, so SqlClient infers the parameter's type from the initial false
            // value, which gives @result a bit type.
            SqlParameter resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            // TypeName must name a user-defined table type that exists on the server, and its
            // columns must match the DataTable above, or the call fails before the procedure runs.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                @"dbo.uspUsers_UpdateLastSendDateWarningCreditSMS @userIdTable, @result out", pUserIdTable,
                resultParameter);

            // The procedure sets @result. It is read only after ExecuteSqlCommand has completed.
            var result = (bool)resultParameter.Value;
            // The cast above throws InvalidCastException if the procedure left @result as SQL
            // NULL, because Value is then DBNull.Value.
            return result;
        }

        /// <summary>
        /// Reports whether the date text in the newest CandooService setting equals today's local
        /// date. It reads Settings rows, not SettingValues, so the answer is the same for every
        /// user.
        /// </summary>
        public bool Is_DateOfCandooErrorPublicLine_ToDay()
        {
            bool result = false;
            // This uses the Desc of the newest CandooService setting row, by highest ID.
            string settingValue = context.Settings.Where(s => s.Section == "CandooService")
                .OrderByDescending(s => s.ID).Take(1)
                .Select(s => s.Desc).FirstOrDefault();

            if (!string.IsNullOrEmpty(settingValue))
            {
                // Desc is expected to look like "label: date". A text without ':' makes index 1
                // throw.
                string desc = settingValue.Split(':')[1].Trim();
                // The date is compared as text in the current culture's short date format, so both
                // sides must use the same culture.
                string current = DateTime.Now.ToShortDateString();
                // Example: the Desc 'error: X' splits into 'error' and ' X', and Trim leaves 'X',
                // which is then compared ordinally with today's short date string. When the text
                // has more than one ':', only the part between the first and second colon is kept.
                if (string.Equals(desc, current))
                {
                    result = true;
                }
            }

            return result;
        }

        public Setting GetSettingEntity(string section, string key)
        {
            // Returns the first Setting with this section and key, or null when none exists. No
            // user filter applies, because Setting rows hold the keys and the per-user values live
            // in SettingValues.
            Setting setting = context.Settings.Where(s => s.Section == section && s.Key == key).FirstOrDefault();

            return setting;
        }

        /// <summary>
        /// No user filter is applied, so the first matching value across all users' rows is
        /// returned. The query has no ordering, so which row wins is not fixed when several match.
        /// </summary>
        public async Task<string> GetPMeliConstToken(string section, string key)
        {
            // Only values whose Setting has Type Admin are considered. The method returns null
            // when none matches.
            return await context.SettingValues.Where(s => s.Setting.Section == section && s.Setting.Key == key && s.Setting.Type == SettingType.Admin)
                  .Select(s => s.Value).FirstOrDefaultAsync();
        }


    }
}
