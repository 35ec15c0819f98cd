using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFWebServiceSmsLineNumbersRepository : EFRepository<WebServiceSmsLineNumbers>, IWebServiceSmsLineNumbersRepository
    {
        public EFWebServiceSmsLineNumbersRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        /// <summary>
        /// "new" hides the base Add, so a call made through an
        /// EFRepository&lt;WebServiceSmsLineNumbers&gt; reference runs the base method instead of
        /// this one.
        /// </summary>
        public new bool Add(WebServiceSmsLineNumbers model)
        {
            // The order-number procedure and the insert share one transaction, so both commit or
            // neither does.
            using (var dbContextTransaction = context.Database.BeginTransaction())
            {
                try
                {
                    // Both userID and wlnID are sent as 0.
                    SqlParameter parameter1 = new SqlParameter { ParameterName = "userID", Value = 0 };
                    SqlParameter parameter2 = new SqlParameter { ParameterName = "wlnID", Value = 0 };
                    SqlParameter parameter3 = new SqlParameter { ParameterName = "IsSuccess", Value = false, Direction = System.Data.ParameterDirection.Output };

                    context.Database.ExecuteSqlCommand("dbo.uspUpdateWebServiceChangeOrderNumber  @userID, @wlnID, @IsSuccess out", parameter1, parameter2, parameter3);

                    // A NULL output would fail this cast; the catch block then rolls back and
                    // returns false.
                    bool isSuccess = (bool)parameter3.Value;

                    if (!isSuccess)
                    {
                        SaveAPILog(model.UserId, "Error in Save Order Numbers", "uspUpdateWebServiceChangeOrderNumber");
                        // Returning here disposes the uncommitted transaction, which rolls back
                        // the procedure's changes.
                        return false;
                    }

                    context.WebServiceSmsLineNumbers.Add(model);

                    context.SaveChanges();

                    dbContextTransaction.Commit();

                    return true;
                }
                catch (Exception ex)
                {
                    dbContextTransaction.Rollback();

                    Helper.LogException(ex);

                    return false;
                }
            }
        }

        public bool Edit(WebServiceSmsLineNumbers model)
        {
            using (var dbContextTransaction = context.Database.BeginTransaction())
            {
                try
                {
                    WebServiceSmsLineNumbers webServiceSmsLineNumbers = context.WebServiceSmsLineNumbers.FirstOrDefault(item => item.WebServiceSmsLineNumbers_Id == model.WebServiceSmsLineNumbers_Id);

                    // Returning here leaves nothing changed; the transaction is disposed
                    // uncommitted.
                    if (webServiceSmsLineNumbers == null)
                        return false;

                    // Only UserId, OrderNumber and PerSmsCost are copied from model.
                    webServiceSmsLineNumbers.UserId = model.UserId;
                    webServiceSmsLineNumbers.OrderNumber = model.OrderNumber;
                    webServiceSmsLineNumbers.PerSmsCost = model.PerSmsCost;

                    var x = context.SaveChanges();

                    dbContextTransaction.Commit();

                    // True even when SaveChanges wrote no rows.
                    return true;
                }
                catch (Exception ex)
                {
                    dbContextTransaction.Rollback();

                    Helper.LogException(ex);

                    return false;
                }
            }
        }

        public WebServiceSmsLineNumbers GetBy(int id)
        {
            return context.WebServiceSmsLineNumbers.Include(item => item.Route).Include(item => item.User).FirstOrDefault(item => item.WebServiceSmsLineNumbers_Id == id);
        }

        public IEnumerable<WebServiceSmsLineNumbers> GetAll(string number, SMSRoutes route)
        {
            switch (route)
            {
                case SMSRoutes.LineNumber:
                    {
                        // For the LineNumber route, a null or empty number lists every line on
                        // that route.
                        if (string.IsNullOrEmpty(number))
                            return context.WebServiceSmsLineNumbers.Include(item => item.Route).Include(item => item.User).Where(item => item.Route.WW_Route_Id == route);

                        return context.WebServiceSmsLineNumbers.Include(item => item.Route).Include(item => item.User).Where(item => item.Route.WW_Route_Id == route && item.Number == number);
                    }
                default:
                    {
                        // Other routes list only lines with UserId 0 and OrderNumber 1. A null or
                        // empty number drops the number filter.
                        if (string.IsNullOrEmpty(number))
                            return context.WebServiceSmsLineNumbers.Include(item => item.Route).Include(item => item.User).Where(item => item.Route.WW_Route_Id == route && item.UserId == 0 && item.OrderNumber == 1);

                        return context.WebServiceSmsLineNumbers.Include(item => item.Route).Include(item => item.User).Where(item => item.Route.WW_Route_Id == route && item.Number == number && item.UserId == 0 && item.OrderNumber == 1);
                    }
            }
        }
    }
}
