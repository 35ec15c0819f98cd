/*
 * Records and reads changes to web-service SMS line numbers, mixing Dapper calls on a fresh
 * SqlConnection with Entity Framework queries on the shared context. Add inserts through a stored
 * procedure and returns its output flag, Edit saves a modified entity, and the Get methods load
 * rows with their LineNumbers. Every method catches exceptions and returns false or an empty
 * object or list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.DTO;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFWebServiceSmsLineChangeRepository : EFRepository<WebServiceSmsLineChange>, IWebServiceSmsLineChangeRepository
    {
        private static IDbConnection DbConnection
        {
            get
            {
                // A new SqlConnection is built from the SmsPanelContext connection string on every
                // access.
                return new SqlConnection(ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString);
            }
        }

        public EFWebServiceSmsLineChangeRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {

        }
        public bool Add(WebServiceSmsLineChange model)
        {
            try
            {
                var parameters = new DynamicParameters();
                parameters.Add("lineNumber", model.WebServiceSmsLineNumbers_Id);
                parameters.Add("userName", model.UserName);
                parameters.Add("result", null, DbType.Boolean, ParameterDirection.Output);
                // The procedure sets @result as an output parameter; Dapper opens the closed
                // connection for this call.
                DbConnection.Execute("dbo.uspWebServiceSmsLineChange_Insert @lineNumber, @userName, @result out", parameters);
                // A false result comes either from the procedure itself or, below, from any
                // exception.
                return parameters.Get<bool>("result");
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Edit(WebServiceSmsLineChange model)
        {
            try
            {
                context.Entry(model).State = EntityState.Modified;
                context.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public WebServiceSmsLineChange GetBy(int id)
        {
            try
            {
                // First throws when no row has this id, so a missing id yields a new empty entity
                // rather than null.
                return context.WebServiceSmsLineChanges.Where(q => q.Id == id).Include(q => q.LineNumbers).First();
            }
            catch (Exception)
            {
                return new WebServiceSmsLineChange();
            }
        }

        public IEnumerable<WebServiceSmsLineChange> GetAll(string userName)
        {
            try
            {
                // Returns every row as an unexecuted query, which runs only when the caller
                // enumerates it.
                return context.WebServiceSmsLineChanges.Include(q => q.LineNumbers);
            }
            catch (Exception)
            {
                return new List<WebServiceSmsLineChange>();
            }
        }

        public IEnumerable<WebServiceSmsLineChangeViewModel> GetAllBy(int lineNumbersId)
        {
            try
            {
                var parameters = new SqlParameter() { ParameterName = "lineNumbersId", Value = lineNumbersId };
                // The procedure's result is mapped onto the view model by column name when it is
                // enumerated.
                return context.Database
                    .SqlQuery<WebServiceSmsLineChangeViewModel>(
                        "dbo.uspWebServiceSmsLineChange_GetByLineNumbersId @lineNumbersId", parameters);
            }
            catch (Exception)
            {
                return new List<WebServiceSmsLineChangeViewModel>();
            }
        }
    }
}
