/*
 * Stores and queries per-user device product records (PhonePadUsers rows tagged with a
 * ProductType), checks product access, keeps license counts in SubProducts, and runs device
 * reply-message status changes and theme changes. Simple lookups use LINQ over the shared
 * context's sets. Writes either add entities and call SaveChanges, or send SQL text and stored
 * procedure calls through context.Database; several procedures return their answer through an
 * output parameter. One method opens its own SqlConnection from the static connection string
 * instead of using the context. Several write methods catch every exception and report failure as
 * -1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

using SMSPanel.Common.Extensions;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// The context field used throughout comes from EFRepository&lt;PhonePadUser&gt;; every method
    /// here goes through it except UpdateUserSubProductLisence.
    /// </summary>
    public class EFPhonePadUserRepository : EFRepository<PhonePadUser> , IPhonePadUserRepository
    {
        /// <summary>
        /// Read once, when the type is first used; if the SmsPanelContext entry is missing, the
        /// indexer returns null and reading ConnectionString throws during type initialization.
        /// </summary>
        private static readonly string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString;
        public EFPhonePadUserRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }
        /// <summary>
        /// Returns the entity's ID as it stands after SaveChanges has written it, or -1 if nothing
        /// was saved or any exception occurred, so callers cannot tell the cause of a failure.
        /// </summary>
        public int InsertToPhonePadUser(PhonePadUser phonePadUser)
        {
            try
            {
                context.PhonePadUsers.Add(phonePadUser);
                // SaveChanges returns the number of rows written, so zero means the add did not
                // reach the database.
                if (context.SaveChanges() > 0)
                {
                    return phonePadUser.ID;
                }
                else
                    return -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// AsNoTracking leaves the returned entity unattached, so edits to it are not saved by a
        /// later SaveChanges; null when the user has no row for that phone book group, and the
        /// first match when there are several.
        /// </summary>
        public PhonePadUser GetUserPhonePadSetting(int userId,int phoneBookId)
        {
            return context.PhonePadUsers.AsNoTracking().Where(p => p.UserId == userId && p.PhoneBookGroupsId == phoneBookId).FirstOrDefault();
        }

        /// <summary>
        /// Column names of the procedure's result rows are matched to UserAccountsInfoModel
        /// properties by name; an empty list means no account matched the number.
        /// </summary>
        public IList<UserAccountsInfoModel> GetUsresAccounts(string mobileNumber)
        {
            var mobileNumberSql = new SqlParameter
            {
                ParameterName = "mobileNumber",
                Value = mobileNumber
            };
            return context.Database.SqlQuery<UserAccountsInfoModel>(
                                   "dbo.uspUsers_GetAccountsName @mobileNumber"
                                   , mobileNumberSql).ToList();
        }

        /// <summary>
        /// The output parameter is sent in as false and replaced by whatever value the procedure
        /// assigns before the cast reads it.
        /// </summary>
        public bool HasUserParentPhonePadLisence(int userId)
        {
            var userIdSql = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            var resultSql = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            // DoNotEnsureTransaction stops Entity Framework from opening its own transaction
            // around this call, which it otherwise does when none is active.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspUsers_HasUserParentPhonePadLicense @userId, @result out"
                          , userIdSql
                          , resultSql);

            return (bool)resultSql.Value;
        }

        /// <summary>
        /// Same output-parameter pattern as HasUserParentPhonePadLisence, with the product type
        /// passed as its underlying integer so the procedure checks the parent's license for that
        /// one sub product.
        /// </summary>
        public bool HasUserParentSubProductLisence(int userId, ProductType productType)
        {
            var userIdSql = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };


            var productTypeSql = new SqlParameter
            {
                ParameterName = "productType",
                Value = (int)productType
            };

            var resultSql = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspUsers_HasUserParentSubProductsLicense @userId, @productType, @result out"
                          , userIdSql
                          , productTypeSql
                          , resultSql);

            return (bool)resultSql.Value;
        }

        /// <summary>
        /// Unlike InsertToPhonePadUser this returns the SaveChanges row count, not the new ID; that
        /// count covers every pending change in the shared context, so it can exceed 1, and -1
        /// means an exception.
        /// </summary>
        public int AddUserToPhonePadUsers(PhonePadUser phonePadUser)
        {
            try
            {                   
                context.PhonePadUsers.Add(phonePadUser);
                var result =  context.SaveChanges();
                return result; 
            }
            catch (Exception)
            {          
                return -1;
            }
        }
        /// <summary>
        /// True for a row of any product type.
        /// </summary>
        public bool CheckExistUserInPhonePadUsers(int userId)
        {
            return context.PhonePadUsers.Any(p => p.UserId == userId);
        }
        /// <summary>
        /// NumPad QR access means a PhonePadUsers row with ProductType.NumPadQR.
        /// </summary>
        public bool AccessUserToNumPadQRSetting(int userId)
        {         
            return context.PhonePadUsers.Any(p => p.UserId == userId && p.productType == ProductType.NumPadQR);
        }
        /// <summary>
        /// SMS QR access is read from the separate SMSQRUsers set, so it does not depend on any
        /// PhonePadUsers product type.
        /// </summary>
        public bool AccessUserToSMSQRSetting(int userId)
        {   
            return context.SMSQRUsers.Any(s => s.UserId == userId);
        }

        public bool AccessUserToSMSTabSetting(int userId)
        {
            return context.PhonePadUsers.Any(p => p.UserId == userId && p.productType == ProductType.SMStab);
        }

        /// <summary>
        /// ToList runs the query before returning; these entities are tracked by the context,
        /// unlike the one from GetUserPhonePadSetting.
        /// </summary>
        public IEnumerable<PhonePadUser> PhonePadUsers(int userId,ProductType productType)
        {
            return context.PhonePadUsers.Where(p => p.UserId == userId  && p.productType == productType).ToList();
        }
        /// <summary>
        /// Null when no row has that ID.
        /// </summary>
        public PhonePadUser GetPhonePadUserById(int id)
        {
            return context.PhonePadUsers.Where(p => p.ID == id).FirstOrDefault();
        }
        /// <summary>
        /// Updates three columns with SQL instead of loading the entity, so a copy of this row
        /// already tracked by the context keeps its old values; returns the affected row count (0
        /// when no row has the ID) or -1 on any exception.
        /// </summary>
        public int UpdatePhonePadUsers(int id,int phoneBookId,string setting,string tempReplyMessage)
        {
            try
            {
                string query = "update PhonePadUsers " +
                        "set Settings = @setting, PhoneBookGroupsId = @phoneBookId, TempReplyMessage = @tempReplyMessage " +
                        "where (Id = @id)";

                // A null setting or reply message is stored as an empty string rather than NULL.
                var settingSql = new SqlParameter
                {
                    ParameterName = "setting",
                    Value = setting ?? string.Empty
                };

                var phoneBookIdSql = new SqlParameter
                {
                    ParameterName = "phoneBookId",
                    Value = phoneBookId
                };

                var tempReplyMessageSql = new SqlParameter
                {
                    ParameterName = "tempReplyMessage",
                    Value = tempReplyMessage ?? string.Empty
                };

                var idSql = new SqlParameter
                {
                    ParameterName = "id",
                    Value = id
                };
               
                var result = context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, query
                             , settingSql
                             , phoneBookIdSql
                             , tempReplyMessageSql
                             , idSql);

                return result;
            }
            catch (Exception)
            {          
                return -1;
            }
        }

        /// <summary>
        /// Filtering by product type, status and search text, and paging by pageIndex and pageSize,
        /// happen inside uspDeviceReplyMessage_GetList.
        /// </summary>
        public IEnumerable<DeviceReplyMessageManagmentListModel> ManagmentQRReplyMessageList(ProductType productType, DeviceReplyMessageStatus status, 
            string query, int pageIndex, int pageSize, out int totalRecordsCount)
        {
            try
            {
                // Null search text becomes empty, surrounding spaces are trimmed, and the result
                // is passed through ToArabic before being sent.
                query = (query ?? string.Empty).Trim().ToArabic();

                var productTypeSql = new SqlParameter
                {
                    ParameterName = "productType",
                    Value = productType.GetValue()
                };

                var statusSql = new SqlParameter
                {
                    ParameterName = "status",
                    Value = status.GetValue()
                };

                var querySql = new SqlParameter
                {
                    ParameterName = "query",
                    Value = query
                };

                var pageIndexSql = new SqlParameter
                {
                    ParameterName = "pageIndex",
                    Value = pageIndex
                };

                var pageSizeSql = new SqlParameter
                {
                    ParameterName = "pageSize",
                    Value = pageSize
                };


                var result = context.Database.SqlQuery<DeviceReplyMessageManagmentListModel>("dbo.uspDeviceReplyMessage_GetList @productType, @status, @query, @pageIndex, @pageSize "
                                             , productTypeSql
                                             , statusSql
                                             , querySql
                                             , pageIndexSql
                                             , pageSizeSql).ToList();

                totalRecordsCount = result.Count;
                return result;


            

            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// All IDs travel as one trimmed string in a single parameter; a null ids throws at Trim
        /// before any database call. Without a TransactionalBehavior argument, Entity Framework
        /// runs the procedure inside a transaction it opens if none is active. Returns the
        /// procedure's integer output.
        /// </summary>
        public int ConfirmDeviceReplyMessage(ProductType productType,string ids , DeviceReplyMessageStatus replyMessageStatus)
        {

            ids = ids.Trim();
            var productTypeSql = new SqlParameter
            {
                ParameterName = "productType",
                Value = productType.GetValue()
            };

            var IdsSql = new SqlParameter
            {
                ParameterName = "Ids",
                Value = ids
            };

            var messagestatus = new SqlParameter
            {
                ParameterName = "messagestatus",
                Value = replyMessageStatus.GetValue()
            };

            var resultSql = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand("dbo.uspDeviceReplyMessage_ConfirmMessages @productType, @Ids, @messageStatus, @result out"
                          , productTypeSql
                          , IdsSql
                          , messagestatus
                          , resultSql);

            return (int)resultSql.Value;
        }

        /// <summary>
        /// Same shape as ConfirmDeviceReplyMessage but calls the change-to-rejected procedure; the
        /// status value is still supplied by the caller.
        /// </summary>
        public int ChangeStatusDeviceReplyMessageToRejected(ProductType productType, string ids, DeviceReplyMessageStatus replyMessageStatus)
        {

            ids = ids.Trim();
            var productTypeSql = new SqlParameter
            {
                ParameterName = "productType",
                Value = productType.GetValue()
            };

            var IdsSql = new SqlParameter
            {
                ParameterName = "Ids",
                Value = ids
            };

            var messagestatus = new SqlParameter
            {
                ParameterName = "messagestatus",
                Value = replyMessageStatus.GetValue()
            };

            var resultSql = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand("dbo.uspDeviceReplyMessage_ChangeStatusToRecejceted @productType, @Ids, @messageStatus, @result out"
                          , productTypeSql
                          , IdsSql
                          , messagestatus
                          , resultSql);

            return (int)resultSql.Value;
        }

        /// <summary>
        /// Returns the integer output that uspDevice_ChangeTheme assigns for the given device,
        /// theme ID and theme name.
        /// </summary>
        public int ChangeDeviceTheme(int id,int themeId,string themeName)
        {
            var deviceId = new SqlParameter
            {
                ParameterName = "deviceId",
                Value = id
            };
            var  themeIdSql= new SqlParameter
            {
                ParameterName = "themeId",
                Value = themeId
            };

            var  themeNameSql = new SqlParameter
            {
                ParameterName = "themeName",
                Value = themeName
            };
            var resultSql = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output
            };
            context.Database.ExecuteSqlCommand("dbo.uspDevice_ChangeTheme @deviceId, @themeId, @themeName,@result out", 
                deviceId, themeIdSql, themeNameSql, resultSql);
            return (int)resultSql.Value;
        }

        /// <summary>
        /// Returns the user's first PhonePadUsers row of any product type or phone book group, or
        /// null if there is none.
        /// </summary>
        public PhonePadUser GetUserPhonePadByUserId(int userId)
        {
            return context.PhonePadUsers.Where(f => f.UserId == userId).FirstOrDefault();
        }

        /// <summary>
        /// Lowers the user's LisenceCount by one for a single product type through a separate
        /// connection, so it runs outside the context and any transaction the context holds;
        /// returns rows affected (0 when the user has no such row) or -1 on any exception.
        /// </summary>
        public int UpdateUserSubProductLisence(int userId,ProductType productsType)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    int proType = productsType.GetValue();
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = string.Format("update dbo.SubProducts set LisenceCount = (LisenceCount - 1) where ParentId = {0} and ProductType = {1}", userId, proType);
                    // Opening inside the using block means Dispose closes the connection even if
                    // ExecuteNonQuery throws.
                    cmd.Connection.Open();
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// The insert lists no column names, so its values fill SubProducts columns in table order;
        /// returns the number of rows inserted.
        /// </summary>
        public int AddLisenceToReseller(int userId,int lisenceCount)
        {
            string query = $"insert into dbo.SubProducts values({userId}, {lisenceCount}, 6, null)";
            return context.Database.ExecuteSqlCommand(query);
        }

        /// <summary>
        /// Sets, rather than adjusts, the license count on the user's SubProducts rows of that
        /// product type; returns the number of rows matched, 0 meaning the user has no such row
        /// yet.
        /// </summary>
        public int UpdateResellerLisenceCount(int userId, int lisenceCount,ProductType productType)
        {
            var userIdSql = new SqlParameter
            {
                ParameterName = "@userId",
                Value = userId
            };
            var lisenceCountSql = new SqlParameter
            {
                ParameterName = "@lisenceCount",
                Value = lisenceCount
            };
            var productTypeSql = new SqlParameter
            {
                ParameterName = "@productType",
                Value = productType.GetValue()
            };
            var query = "update SubProducts set LisenceCount = @lisenceCount " +
                " where ParentId =@userId and ProductType = @productType ";

            return context.Database.ExecuteSqlCommand(query, userIdSql, lisenceCountSql, productTypeSql);
        }
        
    }
}
