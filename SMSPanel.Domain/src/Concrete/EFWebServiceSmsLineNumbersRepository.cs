/*
 * Stores and reads web service SMS line number records. Add and Edit each change the shared
 * context and call SaveChanges at once, and turn any exception into false. GetBy reads one row by
 * Id, and GetAll lists rows through a stored procedure.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFWebServiceSmsLineNumbersRepository : EFRepository<WebServiceSmsLineNumbers>, IWebServiceSmsLineNumbersRepository
    {
        public EFWebServiceSmsLineNumbersRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }
        public bool Add(WebServiceSmsLineNumbers model)
        {
            try
            {
                context.WebServiceSmsLineNumbers.Add(model);
                context.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Edit(WebServiceSmsLineNumbers model)
        {
            try
            {
                // Setting Modified attaches a detached entity, and SaveChanges then writes all of
                // its columns, not just the changed ones.
                context.Entry(model).State = System.Data.Entity.EntityState.Modified;
                context.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row matches. An empty entity comes back only when the query throws.
        /// </summary>
        public WebServiceSmsLineNumbers GetBy(int id)
        {
            try
            {
                return context.WebServiceSmsLineNumbers.FirstOrDefault(q => q.Id == id);
            }
            catch (Exception)
            {
                return new WebServiceSmsLineNumbers();
            }
        }
        
        /// <summary>
        /// number is the search text and route the SMSRoutes value. Both go to the stored procedure
        /// as named parameters.
        /// </summary>
        public IEnumerable<WebServiceSmsLineNumbers> GetAll(string number, SMSRoutes route)
        {
            // A null number is sent as an empty string, because a SqlParameter whose Value is null
            // sends no value at all.
            SqlParameter paramQuery = new SqlParameter() { ParameterName = "query", Value = number ?? string.Empty };
            SqlParameter paramRoute = new SqlParameter() { ParameterName = "route", Value = route };
            // SqlQuery is deferred: the procedure runs only when the caller enumerates the result,
            // so its errors show up there and not in this method.
            return context.Database
                .SqlQuery<WebServiceSmsLineNumbers>("dbo.uspWebServiceSmsLineNumbers_List @query, @route", paramQuery,paramRoute);
        }
    }
}
