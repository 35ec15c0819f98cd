using Dapper;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.DTO;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Kiosk sends are fetched and marked through stored procedures.
    /// </summary>
    public class EFKioskSendSmsRepository : EFRepository<KioskSendSms>, IKioskSendSmsRepository
    {
        public EFKioskSendSmsRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {

        }

        public List<KioskSendSmsViewModel> GetSendSms()
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                // ToList materialises the rows before the connection closes.
                return connection.Query<KioskSendSmsViewModel>("dbo.uspKioskSendSms_Get", commandTimeout: Helper.SqlCommandTimeout, commandType: CommandType.StoredProcedure).ToList();
            }
        }

        public void SendSms(int Id, DateTime sendDateTime)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                var queryParameters = new DynamicParameters();
                queryParameters.Add("@Id", Id, DbType.Int32);
                queryParameters.Add("@sendDateTime", sendDateTime, DbType.DateTime);

                // Records sendDateTime against the row with the given Id. The caller supplies the
                // time; none is taken from the clock here.
                connection.Execute("dbo.uspKioskSendSms_Update", queryParameters, commandTimeout: Helper.SqlCommandTimeout, commandType: CommandType.StoredProcedure);
            }
        }
    }
}
