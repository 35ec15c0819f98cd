/*
 * Extends the generic repository for products with per-user listings, name and demo lookups, and
 * tariff reset, check and change. It also covers permission sync and info reset for a product's
 * users, product credit, refund cost types by user and route, and sub-product license counts per
 * product type.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IProductRepository : IRepository<Product>
    {
        IEnumerable<Product> List(int userId);
        IEnumerable<Product> ProductList(int userId, bool visibleForUser);
        int FindByName(int userId,string productName);
        /// <summary>
        /// Unlike the overload above, this one looks up a product by name without a user id.
        /// </summary>
        int FindByName(string productName);
        int GetDemoProduct(int userId);
        int FindByUserIdAndProductName(int usersIdCreator, string name);

        void ResetTariff(int userId);
        bool UserHasDemoProduct(int userId);

        bool SyncPermissionOfUsersHaveProduct(int id);
        bool ResetUserProductInfo(int id);

        bool HasTariff(int id);
        /// <summary>
        /// Returns a flag and passes the tariff id out through tariffId.
        /// </summary>
        bool GetFirstTariff(int id,out int tariffId);
        bool ChangeTariff(int productId, int tariffId);

        decimal GetProductCredit(int id);

        TariffPriceRefundCostType GetSlsRefundCostTypeByUserId(int userId);
        TariffPriceRefundCostType GetRefundCostTypeByUserId(int userId, SMSRoutes smsRoute);
        /// <summary>
        /// Returns one license count for each product type present in the dictionary.
        /// </summary>
        Dictionary<ProductType,int> GetCountOfSubProductLisence(int userId);
    }

}
