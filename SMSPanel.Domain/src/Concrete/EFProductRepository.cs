/*
 * Reads and updates Product rows for a user through the shared EF context, mixing LINQ queries,
 * stored procedure calls and one raw ADO.NET query. Lookup methods return a product ID, or -1 when
 * nothing matches, so callers test for -1 rather than null. Each stored procedure wrapper builds
 * its input parameters, adds an output parameter with a starting value, executes the command, and
 * casts the output value after it returns. The tariff helpers take a product ID, while the refund
 * cost lookups and GetCountOfSubProductLisence take a user ID.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System.Data.SqlClient;

namespace SMSPanel.Domain.Concrete
{
    public class EFProductRepository : EFRepository<Product>, IProductRepository
    {
        /// <summary>
        /// Read once, when the type is first used, from the "SmsPanelContext" connection string
        /// entry. Only GetCountOfSubProductLisence uses it, opening its own connection outside the
        /// EF context.
        /// </summary>
        private static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString;
        public EFProductRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {

        }
        /// <summary>
        /// Returns products the user created whose type is Template or Demo, and adds Main products
        /// only when that user is a SysAdmin. The query is not executed here; it runs when the
        /// caller enumerates it.
        /// </summary>
        public IEnumerable<Product> List(int userId)
        {

            var user = context.Users.SingleOrDefault(x => x.ID == userId);

            // Creator is the owner product
            return context.Products.Where(x => x.Users_ID_Creator==userId
                                               && (x.ProductType == ProductType.Template || x.ProductType == ProductType.Demo || (x.ProductType == ProductType.Main && user.UserType == UserType.SysAdmin)));
        }
        /// <summary>
        /// Trims the name, looks only among this user's products, and returns the first match's ID
        /// or -1. The row is read without change tracking because only its ID is used.
        /// </summary>
        public int FindByName(int userId, string productName)
        {
            var result = -1;
            var product = context.Products.AsNoTracking().FirstOrDefault(p => p.Name == productName.Trim() && p.Users_ID_Creator == userId);

            if (product != null)
            {
                result = product.ID;
            }

            return result;
        }
        /// <summary>
        /// Same lookup as the overload above but across all creators, so when several users share a
        /// product name, whichever row the database returns first wins.
        /// </summary>
        public int FindByName(string productName)
        {
            var result = -1;
            var product = context.Products.AsNoTracking().FirstOrDefault(p => p.Name == productName.Trim());

            if (product != null)
            {
                result = product.ID;
            }

            return result;
        }
        public bool UserHasDemoProduct(int userId)
        {
            return context.Products.Any(x => x.ProductType == ProductType.Demo && x.Users_ID_Creator == userId);
        }
        /// <summary>
        /// Runs uspProducts_SyncPermissionOfUsersHaveProduct for the product and returns the
        /// procedure's boolean output. DoNotEnsureTransaction stops EF from wrapping the call in a
        /// transaction of its own.
        /// </summary>
        public bool SyncPermissionOfUsersHaveProduct(int id)
        {
            var productIdSqlParameter = new SqlParameter
            {
                ParameterName = "productId",
                Value = id
            };

            // The starting value false only sets the parameter's type; the method returns whatever
            // the procedure writes into it.
            var resultSqlParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = System.Data.ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction, @"dbo.uspProducts_SyncPermissionOfUsersHaveProduct @productId, @result out", productIdSqlParameter, resultSqlParameter);

            return (bool)resultSqlParameter.Value;
        }
        /// <summary>
        /// Same output-parameter pattern as SyncPermissionOfUsersHaveProduct, calling
        /// uspProducts_ResetUserProductInfo.
        /// </summary>
        public bool ResetUserProductInfo(int id)
        {
            var productIdSqlParameter = new SqlParameter
            {
                ParameterName = "productId",
                Value = id
            };

            var resultSqlParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = System.Data.ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction, @"dbo.uspProducts_ResetUserProductInfo @productId, @result out", productIdSqlParameter, resultSqlParameter);

            return (bool)resultSqlParameter.Value;
        }
        /// <summary>
        /// مشخص می کند که کدام خطوطی که توسط مدیر به کاربر تخصیص داده شده است لیست شود
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="visibleForUser"></param>
        /// <returns></returns>
        public IEnumerable<Product> ProductList(int userId, bool visibleForUser)
        {
            // Like List but limited to Template and Demo types whose VisibleForUser flag equals
            // the argument, so passing false lists the hidden products.
            return context.Products.Where(x => x.Users_ID_Creator == userId && x.VisibleForUser == visibleForUser && (x.ProductType == ProductType.Template || x.ProductType == ProductType.Demo));
        }
        public int GetDemoProduct(int userId)
        {
            var result = -1;
            // SingleOrDefault throws if the user has more than one Demo product, so at most one
            // per user is expected.
            var product = context.Products.AsNoTracking().SingleOrDefault(p => p.Users_ID_Creator == userId && p.ProductType == ProductType.Demo);

            if (product != null)
            {
                result = product.ID;
            }

            return result;
        }
        /// <summary>
        /// بر اساس آی دی کاربر و نام محصول، محصول را را در جدول محصولات جستجو می کند و آی دی آن را باز می گرداند
        /// در صورتی که محصول مورد نظر وجود نداشته باشد 1- باز گردانده می شود
        /// </summary>
        /// <param name="usersIdCreator"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public int FindByUserIdAndProductName(int usersIdCreator, string name)
        {
            // Unlike FindByName, the name is compared as given, without trimming, so " Gold" and
            // "Gold" are different keys here.
            var product = context.Products.AsNoTracking().FirstOrDefault(x => x.Users_ID_Creator == usersIdCreator && x.Name == name);
            return product != null ? product.ID : -1;
        }
        public void ResetTariff(int userId)
        {
            // Loaded with tracking so the context sees the Tariffs_ID change when the entity is
            // handed to the base Save with the Unchanged state.
            var product = context.Products.SingleOrDefault(p => p.Users_ID_Creator == userId && p.ProductType == ProductType.Demo);
            if (product != null)
            {
                product.Tariffs_ID = null;
            }
            Save(product, System.Data.Entity.EntityState.Unchanged);
        }
        public bool HasTariff(int id)
        {
            var productIdSqlParameter = new SqlParameter
            {
                ParameterName = "productId",
                Value = id
            };

            var resultSqlParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = System.Data.ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction, @"dbo.uspProducts_HasTariff @productId, @result out", productIdSqlParameter, resultSqlParameter);

            return (bool)resultSqlParameter.Value;
        }
        /// <summary>
        /// Returns the procedure's success flag and passes the tariff ID back through the out
        /// parameter. Both outputs are read only after ExecuteSqlCommand returns, because that is
        /// when SqlClient fills output parameters.
        /// </summary>
        public bool GetFirstTariff(int id, out int tariffId)
        {
            var productIdSqlParameter = new SqlParameter
            {
                ParameterName = "productId",
                Value = id
            };

            var tariffIdSqlParameter = new SqlParameter
            {
                ParameterName = "tariffId",
                Value = 0,
                Direction = System.Data.ParameterDirection.Output
            };

            var resultSqlParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = System.Data.ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction, @"dbo.uspProducts_GetFirstTariff @productId, @tariffId out, @result out", productIdSqlParameter, tariffIdSqlParameter, resultSqlParameter);

            tariffId = (int)tariffIdSqlParameter.Value;

            return (bool)resultSqlParameter.Value;
        }
        /// <summary>
        /// Passes both IDs to uspProducts_ChangeTariff and returns its result flag. No checks are
        /// made here, so the rules for a valid change are enforced inside the procedure.
        /// </summary>
        public bool ChangeTariff(int productId, int tariffId)
        {
            var productIdSqlParameter = new SqlParameter
            {
                ParameterName = "productId",
                Value = productId
            };

            var tariffIdSqlParameter = new SqlParameter
            {
                ParameterName = "tariffId",
                Value = tariffId
            };

            var resultSqlParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = System.Data.ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction, @"dbo.uspProducts_ChangeTariff @productId, @tariffId, @result out", productIdSqlParameter, tariffIdSqlParameter, resultSqlParameter);

            return (bool)resultSqlParameter.Value;
        }
        public decimal GetProductCredit(int id)
        {
            try
            {
                // Find returns null for an unknown ID, and the null dereference that follows is
                // caught, so a missing product yields -1. Any other failure, such as a database
                // error, also yields -1.
                return context.Products.Find(id).Credit;
            }
            catch (Exception)
            {
                return (decimal)-1;
            }
        }
        public Common.Enums.TariffPriceRefundCostType GetSlsRefundCostTypeByUserId(int userId)
        {
            var userIdSqlParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };
            var resultSqlParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = -10,
                Direction = System.Data.ParameterDirection.Output
            };

            // This call uses the overload without a TransactionalBehavior, so EF's default
            // transaction handling applies, unlike the other procedure calls here. The starting
            // value -10 makes the output an int, which the code casts first to int and then to the
            // enum.
            context.Database.ExecuteSqlCommand($@" dbo.uspProducts_GetSlsRefundCostTypeByUserId @userId, @result out", userIdSqlParameter, resultSqlParameter);

            return (Common.Enums.TariffPriceRefundCostType)(int)resultSqlParameter.Value;
        }
        public Common.Enums.TariffPriceRefundCostType GetRefundCostTypeByUserId(int userId , Common.Enums.SMSRoutes smsRoute)
        {
            var userIdSqlParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };
            var smsRouteSqlParameter = new SqlParameter
            {
                ParameterName = "@route",
                Value = smsRoute.GetValue()
            };
            var resultSqlParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = -10,
                Direction = System.Data.ParameterDirection.Output
            };

            // Same as GetSlsRefundCostTypeByUserId but also passes the route, converted with
            // GetValue.
            context.Database.ExecuteSqlCommand($@" dbo.uspProducts_GetRefundCostTypeByUserId @userId,@route, @result out", userIdSqlParameter, smsRouteSqlParameter, resultSqlParameter);

            return (Common.Enums.TariffPriceRefundCostType)(int)resultSqlParameter.Value;
        }
        /// <summary>
        /// لیستی از لایسنس محصولات جانبی تهیه شده برای مدیریت سیستم باز گردانده می شود
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public Dictionary<ProductType,int> GetCountOfSubProductLisence(int userId)
        {
            // Maps each SubProducts type under the given parent ID to its license count. The
            // dictionary is created outside the try so the catch can return it: after any error,
            // including a repeated ProductType that makes Add throw, the caller gets the entries
            // read so far, or an empty dictionary.
            var response = new Dictionary<ProductType, int>();
            try
            {
                var licenseCount = 0;
                var subProductType = 0;
                var query = @"select LisenceCount, ProductType from SubProducts where ParentId = @parentId  ";

                using (var cnn = new SqlConnection(ConnectionString))
                {
                    var cmd = new SqlCommand(query, cnn);
                    cmd.Parameters.AddWithValue("@parentId", userId);
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // Columns are read by position in SELECT order, LisenceCount first and
                        // then ProductType, and both are cast to int.
                        licenseCount = (int)reader[0];
                        subProductType = (int)reader[1];
                        response.Add((ProductType)subProductType, licenseCount);
                    }
                    reader.Close();

                    return response;
                }
            }
            catch (Exception)
            {
                return response;
            }
        }
    }
}
