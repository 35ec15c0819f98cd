/*
 * Implements ITemplateRepository with SQL Server stored procedures, mostly through Dapper, on a
 * connection from Helper.GetSmsPanelSqlDbConnection that each method obtains and disposes itself.
 * Create and Update trim and lowercase the pattern before sending it, so the pattern passed to the
 * procedures is always lowercase with no outer whitespace. IsOkbyTemplate sends an input and a
 * TemplateType to a procedure and returns the first Template row or null. The paged List runs
 * through the context field's Database.SqlQuery instead and reads the total count from an output
 * parameter.
 */
using Dapper;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;

namespace SMSPanel.Domain.Concrete
{
    public class EFTemplateRepository : EFRepository<Template>, ITemplateRepository
    {
        public EFTemplateRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {

        }

        /// <summary>
        /// آیا با این الگو صحیه یا خیر
        /// </summary>
        public Template IsOkbyTemplate(string input, TemplateType templateType)
        {
            // Any exception is written to the console and then rethrown unchanged, so callers
            // still see the failure.
            try
            {
                using (var connection = Helper.GetSmsPanelSqlDbConnection())
                {
                    var queryParameters = new DynamicParameters();
                    queryParameters.Add("@input", input, System.Data.DbType.String);
                    // The enum is sent as its integer value; for example, TemplateType.Url goes as
                    // 2 and None goes as -10.
                    queryParameters.Add("@type", templateType, System.Data.DbType.Int32);

                    // FirstOrDefault gives null when the procedure returns no row, so a null
                    // result means nothing came back.
                    return connection.Query<Template>("dbo.uspIsOkbyTemplate", queryParameters, commandType: System.Data.CommandType.StoredProcedure).FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }
        /// <summary>
        ///  افزودن
        /// </summary>

        public void Create(Template template)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {

                var queryParameters = new DynamicParameters();
                // For example, a Pattern of "  Hello " is sent as "hello". A null Pattern throws
                // here, before the procedure runs.
                queryParameters.Add("@pattern", template.Pattern.Trim().ToLower(), System.Data.DbType.String);
                queryParameters.Add("@type", template.Type, System.Data.DbType.Int32);
                queryParameters.Add("@isActive", template.IsActive, System.Data.DbType.Boolean);
                queryParameters.Add("@validToDate", template.ValidToDate, System.Data.DbType.DateTime);
                queryParameters.Add("@IsAutoConfirm", template.IsAutoConfirm, System.Data.DbType.Boolean);
                queryParameters.Add("@saaman", template.Saaman, System.Data.DbType.Boolean);
                queryParameters.Add("@saamanIllegal", template.SaamanIllegal, System.Data.DbType.Boolean);
                queryParameters.Add("@saamanIllegal", template.SaamanIllegal, System.Data.DbType.Boolean);
                queryParameters.Add("@HodHod", template.HodHod, System.Data.DbType.Boolean);
                queryParameters.Add("@HodHodIllegal", template.HodHodIllegal, System.Data.DbType.Boolean);
                
                // Execute runs the procedure without reading any rows, and the affected-row count
                // it returns is discarded.
                connection.Execute("dbo.uspCreateTemplate", queryParameters, commandType: System.Data.CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// ویرایش
        /// </summary>

        public void Update(Template template)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {

                var queryParameters = new DynamicParameters();
                // @id selects the row to change. The remaining parameters mirror Create, with the
                // same pattern normalisation.
                queryParameters.Add("@id", template.ID, System.Data.DbType.Int32);
                queryParameters.Add("@pattern", template.Pattern.Trim().ToLower(), System.Data.DbType.String);
                queryParameters.Add("@type", template.Type, System.Data.DbType.Int32);
                queryParameters.Add("@isActive", template.IsActive, System.Data.DbType.Boolean);
                queryParameters.Add("@validToDate", template.ValidToDate, System.Data.DbType.DateTime);
                queryParameters.Add("@IsAutoConfirm", template.IsAutoConfirm, System.Data.DbType.Boolean);
                queryParameters.Add("@saaman", template.Saaman, System.Data.DbType.Boolean);
                queryParameters.Add("@saamanIllegal", template.SaamanIllegal, System.Data.DbType.Boolean);
                queryParameters.Add("@HodHod", template.HodHod, System.Data.DbType.Boolean);
                queryParameters.Add("@HodHodIllegal", template.HodHodIllegal, System.Data.DbType.Boolean);
                
                connection.Execute("dbo.uspUpdateTemplate", queryParameters, commandType: System.Data.CommandType.StoredProcedure);
            }
        }

        /// <summary>
        ///  یافتن بر اساس آیدی
        /// </summary>

        public Template GetById(int id)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                // The id is an int, so the command text holds only its digits and any minus sign;
                // for example, id 42 runs "uspGetTemplateById 42". Null is returned when no row
                // comes back.
                return connection.Query<Template>($"uspGetTemplateById {id}").FirstOrDefault();
            }
        }
        /// <summary>
        /// حذف
        /// </summary>

        public void Delete(int id)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                // Uses the same text-command form as GetById, with the id as the procedure's only
                // argument.
                connection.Execute($"uspDeleteTemplate {id}");
            }
        }

        /// <summary>
        /// لیست
        /// </summary>

        public IEnumerable<Template> List()
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                // Dapper buffers rows by default, so the sequence is filled before the using block
                // disposes the connection.
                return connection.Query<Template>("uspListTemplate");
            }
        }

        public IEnumerable<TemplateList> List(int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                // A null or empty query becomes an empty string; any other query is first cleaned
                // by Helper.RemoveInvalidChar. It is then lowercased, matching the lowercase form
                // that Create and Update give to patterns.
                query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
                query = query.ToLower();

                SqlParameter parameter1 = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
                SqlParameter parameter2 = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
                SqlParameter parameter3 = new SqlParameter { ParameterName = "query", Value = query };
                // This parameter is declared as an output, so its Value is replaced when the
                // procedure completes.
                SqlParameter parameter4 = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = System.Data.ParameterDirection.Output };
                // ToList reads the whole result before the output parameter is read on the next
                // step.
                var templates= context.Database.SqlQuery<TemplateList>("dbo.uspTemplates_List  @pageNumber, @pageSize, @query, @totalRecordsCount out", parameter1, parameter2, parameter3, parameter4).ToList();


                // The cast needs the procedure to set the output to an integer; a DBNull value
                // here would throw.
                totalRecordsCount = (int)parameter4.Value;

                return templates;
            }
        }
    }
}
