/*
 * Writes a batch of SMSInOutBox records and their SMSInOutBoxDetails rows to SQL Server with
 * SqlBulkCopy inside one transaction, then links the child rows to the new parent keys. A
 * BulkInsertSession row supplies a number that is stamped on every inserted parent row, so the new
 * identities can be found again by filtering on it. Parent identities are read in ID order and
 * written onto the in-memory objects and their details, and the detail table is built only after
 * that. Finally the tag is cleared, the session row is deleted and the transaction commits; any
 * exception is logged and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using SMSPanel.Domain.Models;
using SMSPanel.Common;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Holds no state; each call opens its own connection and transaction and passes both to the
    /// private steps.
    /// </summary>
    public class EFForeignKeyBulkInsert
    {

        /// <summary>
        /// Returns true only after the commit. fetchIdentities controls only the detail read-back,
        /// because parent identities are always loaded: the details need them.
        /// </summary>
        public bool BulkInsertSmsInOutBox(List<SMSInOutBox> sMSInOutBoxes, bool fetchIdentities)
        {
            try
            {
                // The connection string is read by name from the application configuration; a
                // missing entry throws and ends in the catch below.
                using (var connection = new SqlConnection(ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString))
                {
                    connection.Open();

                    // All steps share this transaction, so if any step throws, disposing it
                    // without Commit rolls back the session row and both bulk inserts.
                    using (var tran = connection.BeginTransaction(IsolationLevel.ReadCommitted))
                    {
                        // Must run first, because the returned number is the tag that every parent
                        // row carries and every later query filters on.
                        var bulkInsertSessionId = InitializeBulkInsertSession(connection, tran);

                        // Parents are inserted before details because each detail row takes its
                        // SMSInOutBox_ID from the identities that this step writes back onto the
                        // objects.
                        BulkInserSmsinOutBoxs(sMSInOutBoxes, bulkInsertSessionId, true, connection, tran);
                        // The session ID is passed only for the identity query, which joins
                        // through the tagged parent rows; the detail table itself gets no session
                        // column.
                        BulkInserSmsinOutBoxDetails(sMSInOutBoxes, bulkInsertSessionId, fetchIdentities, connection, tran);

                        // Must run after both identity lookups, because they find the new rows by
                        // the session tag that this call clears.
                        CompleteBulkInsertSession(bulkInsertSessionId, connection, tran);

                        tran.Commit();

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message and the inner message are logged; the caller sees just false.
                QuickLog.Log("BulkInsertSmsInOutBox-Error", "BulkInsertSmsInOutBox" + ex.Message.ToString() + "--" + ex.InnerException?.Message, "");
                return false;
            }
        }

        /// <summary>
        /// Inserts a BulkInsertSession row stamped with the server's current time and returns its
        /// identity value.
        /// </summary>
        private int InitializeBulkInsertSession(SqlConnection conn, SqlTransaction tran)
        {
            //create bulk insert session
            new SqlCommand("INSERT INTO [dbo].[BulkInsertSession]([TsCreated]) VALUES (CURRENT_TIMESTAMP)", conn, tran)
                .ExecuteNonQuery();

            // Selects the new session ID by matching SCOPE_IDENTITY(). If no row comes back, the
            // unboxing cast of the null result throws and the outer catch returns false.
            return (int)new SqlCommand("SELECT [BulkInsertSessionID] FROM [dbo].[BulkInsertSession] WHERE @@ROWCOUNT > 0 and [BulkInsertSessionID] = SCOPE_IDENTITY()", conn, tran)
                .ExecuteScalar();
        }

        /// <summary>
        /// Copies each SMSInOutBox into a DataTable whose column names match the destination table,
        /// bulk-writes it tagged with the session ID, and then optionally loads the generated IDs.
        /// </summary>
        private void BulkInserSmsinOutBoxs(List<SMSInOutBox> sMSInOutBoxes, int bulkInsertSessionId
                                 , bool fetchIdentities, SqlConnection conn, SqlTransaction tran)
        {
            var sMSInOutBoxesTable = new DataTable();

            sMSInOutBoxesTable.Columns.Add("DirectionType", typeof(int));
            sMSInOutBoxesTable.Columns.Add("SendMethod", typeof(int));
            sMSInOutBoxesTable.Columns.Add("Content", typeof(string));
            sMSInOutBoxesTable.Columns.Add("ActionDateTime", typeof(DateTime));
            sMSInOutBoxesTable.Columns.Add("From", typeof(string));
            sMSInOutBoxesTable.Columns.Add("NeedAlert", typeof(bool));
            sMSInOutBoxesTable.Columns.Add("Deleted", typeof(bool));
            sMSInOutBoxesTable.Columns.Add("Flash", typeof(bool));
            sMSInOutBoxesTable.Columns.Add("Pages", typeof(int));
            sMSInOutBoxesTable.Columns.Add("Lang", typeof(int));
            sMSInOutBoxesTable.Columns.Add("Status", typeof(int));
            sMSInOutBoxesTable.Columns.Add("Title", typeof(string));
            sMSInOutBoxesTable.Columns.Add("Count", typeof(int));
            sMSInOutBoxesTable.Columns.Add("Sent", typeof(int));
            sMSInOutBoxesTable.Columns.Add("Users_ID_Creator", typeof(int));
            sMSInOutBoxesTable.Columns.Add("Users_ID_LastChanger", typeof(int));
            sMSInOutBoxesTable.Columns.Add("CreateDateTime", typeof(DateTime));
            sMSInOutBoxesTable.Columns.Add("LastChangeDateTime", typeof(DateTime));
            sMSInOutBoxesTable.Columns.Add("CreatorIP", typeof(string));
            sMSInOutBoxesTable.Columns.Add("LastChangerIP", typeof(string));
            sMSInOutBoxesTable.Columns.Add("RefundProcessed", typeof(bool));
            sMSInOutBoxesTable.Columns.Add("SendOrder", typeof(int));
            sMSInOutBoxesTable.Columns.Add("DecreaseCostIsDone", typeof(bool));
            sMSInOutBoxesTable.Columns.Add("WebServiceOutboxId", typeof(int));
            sMSInOutBoxesTable.Columns.Add("SimCardSmsProvider", typeof(int));
            sMSInOutBoxesTable.Columns.Add("BulkInsertSessionID", typeof(int));

            for (int i = 0; i < sMSInOutBoxes.Count; i++)
            {
                // The provider enum is converted to its int value only when it is present;
                // otherwise the column receives null.
                int? SimCardSmsProviderValue = null;
                if (sMSInOutBoxes[i].SimCardSmsProvider.HasValue)
                {
                    SimCardSmsProviderValue = (int)sMSInOutBoxes[i].SimCardSmsProvider.Value;
                }
                // Values must follow the column order defined above, because Rows.Add fills
                // columns by position. Enums become ints, and the numeric NeedAlert becomes true
                // for any non-zero value.
                var obj = new object[] {
                    /*DirectionType*/ (int)sMSInOutBoxes[i].DirectionType,
                    /*SendMethod*/ (int)sMSInOutBoxes[i].SendMethod,
                    /*Content*/ sMSInOutBoxes[i].Content as string,
                    /*ActionDateTime*/ sMSInOutBoxes[i].ActionDateTime as DateTime?,
                    /*From*/ sMSInOutBoxes[i].From as string,
                    /*NeedAlert*/ sMSInOutBoxes[i].NeedAlert != 0,
                    /*Deleted*/ sMSInOutBoxes[i].Deleted as bool?,
                    /*Flash*/ sMSInOutBoxes[i].Flash as bool?,
                    /*Pages*/ sMSInOutBoxes[i].Pages as int?,
                    /*Lang*/ (int)sMSInOutBoxes[i].Lang,
                    /*Status*/ (int)sMSInOutBoxes[i].Status,
                    /*Title*/ sMSInOutBoxes[i].Title as string,
                    /*Count*/ sMSInOutBoxes[i].Count as int?,
                    /*Sent*/ sMSInOutBoxes[i].Sent as int?,
                    /*Users_ID_Creator*/ sMSInOutBoxes[i].Users_ID_Creator as int?,
                    /*Users_ID_LastChanger*/ sMSInOutBoxes[i].Users_ID_LastChanger as int?,
                    /*CreateDateTime*/ sMSInOutBoxes[i].CreateDateTime as DateTime?,
                    /*LastChangeDateTime*/ sMSInOutBoxes[i].LastChangeDateTime as DateTime?,
                    /*CreatorIP*/ sMSInOutBoxes[i].CreatorIP as string,
                    /*LastChangerIP*/ sMSInOutBoxes[i].LastChangerIP as string,
                    /*RefundProcessed*/ sMSInOutBoxes[i].RefundProcessed as bool?,
                    /*SendOrder*/ sMSInOutBoxes[i].SendOrder as int?,
                    /*DecreaseCostIsDone*/ sMSInOutBoxes[i].DecreaseCostIsDone as bool?,
                    /*WebServiceOutboxId*/ sMSInOutBoxes[i].WebServiceOutboxId as int?,
                    /*SimCardSmsProvider*/ SimCardSmsProviderValue as int?,
                    bulkInsertSessionId
                };

                sMSInOutBoxesTable.Rows.Add(obj);
            }

            //do the bulk insert
            using (var bulkCopy = new SqlBulkCopy(conn, SqlBulkCopyOptions.Default, tran))
            {
                // Each mapping pairs a DataTable column with the destination column of the same
                // name; ID is not mapped, so the server generates it.
                bulkCopy.DestinationTableName = "dbo.[smsinoutbox]";

                bulkCopy.ColumnMappings.Add("Lang", "Lang");
                bulkCopy.ColumnMappings.Add("From", "From");
                bulkCopy.ColumnMappings.Add("Content", "Content");
                bulkCopy.ColumnMappings.Add("ActionDateTime", "ActionDateTime");
                bulkCopy.ColumnMappings.Add("Count", "Count");
                bulkCopy.ColumnMappings.Add("Status", "Status");
                bulkCopy.ColumnMappings.Add("Sent", "Sent");
                bulkCopy.ColumnMappings.Add("Title", "Title");
                bulkCopy.ColumnMappings.Add("DirectionType", "DirectionType");
                bulkCopy.ColumnMappings.Add("Deleted", "Deleted");
                bulkCopy.ColumnMappings.Add("NeedAlert", "NeedAlert");
                bulkCopy.ColumnMappings.Add("SendMethod", "SendMethod");
                bulkCopy.ColumnMappings.Add("Pages", "Pages");
                bulkCopy.ColumnMappings.Add("Flash", "Flash");
                bulkCopy.ColumnMappings.Add("CreatorIP", "CreatorIP");
                bulkCopy.ColumnMappings.Add("Users_ID_Creator", "Users_ID_Creator");
                bulkCopy.ColumnMappings.Add("LastChangerIP", "LastChangerIP");
                bulkCopy.ColumnMappings.Add("Users_ID_LastChanger", "Users_ID_LastChanger");
                bulkCopy.ColumnMappings.Add("CreateDateTime", "CreateDateTime");
                bulkCopy.ColumnMappings.Add("LastChangeDateTime", "LastChangeDateTime");
                bulkCopy.ColumnMappings.Add("RefundProcessed", "RefundProcessed");
                bulkCopy.ColumnMappings.Add("SendOrder", "SendOrder");
                bulkCopy.ColumnMappings.Add("DecreaseCostIsDone", "DecreaseCostIsDone");
                bulkCopy.ColumnMappings.Add("WebServiceOutboxId", "WebServiceOutboxId");
                bulkCopy.ColumnMappings.Add("SimCardSmsProvider", "SimCardSmsProvider");
                bulkCopy.ColumnMappings.Add("BulkInsertSessionID", "BulkInsertSessionID");
                // BulkCopyTimeout is measured in seconds, so this allows 300000 seconds per write.
                bulkCopy.BulkCopyTimeout = 300000;
                bulkCopy.WriteToServer(sMSInOutBoxesTable);
            }

            // The public entry point always passes true here, so parent IDs are always loaded.
            if (fetchIdentities == true)
            {
                LoadSmsInOutBoxIdentities(sMSInOutBoxes, bulkInsertSessionId, conn, tran);
            }
        }

        /// <summary>
        /// Reads the IDs of the rows tagged with this session in ascending order and assigns them
        /// one by one to the objects sorted by their current ID, also setting SMSInOutBox_ID on
        /// each object's details. The pairing is purely positional. For example, if three new
        /// objects all still have ID 0, the stable OrderBy keeps list order, and returned IDs 101,
        /// 102 and 103 go to the first, second and third object.
        /// </summary>
        private void LoadSmsInOutBoxIdentities(List<SMSInOutBox> sMSInOutBoxes, int bulkInsertSessionId
                                , SqlConnection conn, SqlTransaction tran)
        {
            // The query runs on the same transaction, so it sees the rows just inserted even
            // though they are not yet committed.
            using (var threadSelectCommand = new SqlCommand("SELECT [ID]" +
                        " FROM [dbo].[smsinoutbox] with(nolock)" +
                        " WHERE [BulkInsertSessionID]=@bulkInsertSessionId" +
                        " ORDER BY [ID] ASC", conn, tran))
            {
                threadSelectCommand.Parameters.Add(new SqlParameter("@bulkInsertSessionId", bulkInsertSessionId));
                var smsInOutBoxesSortedList = sMSInOutBoxes.OrderBy(u => u.ID).ToList();
                using (var reader = threadSelectCommand.ExecuteReader())
                {
                    var index = 0;

                    // Each row read advances index. A result with more rows than objects would
                    // throw an index error, which the outer method catches.
                    while (reader.Read())
                    {
                        var id = (int)reader[0];
                        //first assign the object's PK
                        foreach (var item in smsInOutBoxesSortedList[index].SMSInOutBoxDetails)
                        {
                            item.SMSInOutBox_ID = id;
                        }

                        // The details were updated first, so parent and details carry the same
                        // value read from this row.
                        smsInOutBoxesSortedList[index++].ID = id;
                    }
                }
            }
        }

        /// <summary>
        /// Flattens the details of every parent into one DataTable, bulk-writes it to
        /// SMSInOutBoxDetails, and optionally re-reads their parent keys.
        /// </summary>
        private void BulkInserSmsinOutBoxDetails(List<SMSInOutBox> SMSInOutBoxes, int bulkInsertSessionId
                                , bool fetchIdentities, SqlConnection conn, SqlTransaction tran)
        {
            // Holds every SMSInOutBoxDetails item, grouped parent by parent in list order, with
            // each parent's own detail order kept.
            var emailAddresses = SMSInOutBoxes.SelectMany(u => u.SMSInOutBoxDetails, (u, e) => e).ToArray();


            var sMSInOutBoxesTable = new DataTable();

            sMSInOutBoxesTable.Columns.Add("SMSInOutBox_ID", typeof(int));
            sMSInOutBoxesTable.Columns.Add("Number", typeof(string));
            sMSInOutBoxesTable.Columns.Add("RefId", typeof(string));
            sMSInOutBoxesTable.Columns.Add("SendStatus", typeof(SMSSendStatus));
            sMSInOutBoxesTable.Columns.Add("WebServiceOutboxDetailId", typeof(long));
            sMSInOutBoxesTable.Columns.Add("Delivery", typeof(int));
            sMSInOutBoxesTable.Columns.Add("Cost", typeof(decimal));


            for (int i = 0; i < emailAddresses.Length; i++)
            {
                // SMSInOutBox_ID here is the parent identity written earlier by
                // LoadSmsInOutBoxIdentities; positions again follow the column order above.
                var obj = new object[] {
                        /*SMSInOutBox_ID*/ emailAddresses[i].SMSInOutBox_ID as int?,
                        /*Number*/ emailAddresses[i].Number as string,
                        /*RefId*/ emailAddresses[i].RefId as string,
                        /*SendStatus*/ emailAddresses[i].SendStatus as SMSSendStatus?,
                        /*WebServiceOutboxDetailId*/ emailAddresses[i].WebServiceOutboxDetailId,
                        /*Delivery*/ emailAddresses[i].Delivery as int?,
                        /*Cost*/ emailAddresses[i].Cost as decimal?
                };

                sMSInOutBoxesTable.Rows.Add(obj);
            }

            //do the bulk insert
            using (var bulkCopy = new SqlBulkCopy(conn, SqlBulkCopyOptions.Default, tran))
            {
                bulkCopy.DestinationTableName = "[dbo].[SMSInOutBoxDetails]";

                bulkCopy.ColumnMappings.Add("SMSInOutBox_ID", "SMSInOutBox_ID");
                bulkCopy.ColumnMappings.Add("Number", "Number");
                bulkCopy.ColumnMappings.Add("RefId", "RefId");
                bulkCopy.ColumnMappings.Add("SendStatus", "SendStatus");
                bulkCopy.ColumnMappings.Add("WebServiceOutboxDetailId", "WebServiceOutboxDetailId");
                bulkCopy.ColumnMappings.Add("Delivery", "Delivery");
                bulkCopy.ColumnMappings.Add("Cost", "Cost");

                bulkCopy.BulkCopyTimeout = 300000;
                bulkCopy.WriteToServer(sMSInOutBoxesTable);
            }

            // This is the caller's fetchIdentities flag, passed through unchanged.
            if (fetchIdentities == true)
            {
                LoadEmailAddressIdentities(SMSInOutBoxes, bulkInsertSessionId, conn, tran);
            }
        }

        /// <summary>
        /// Joins the new details to the parents still tagged with this session, reads their
        /// SMSInOutBox_ID values in ascending order, and writes them by position back onto all
        /// details sorted by the same key.
        /// </summary>
        private void LoadEmailAddressIdentities(List<SMSInOutBox> sMSInOutBoxes, int bulkInsertSessionId
                                , SqlConnection conn, SqlTransaction tran)
        {
            using (var threadSelectCommand = new SqlCommand("SELECT d.[SMSInOutBox_ID]" +
                        " FROM [dbo].[SMSInOutBox] s with(nolock)" +
                            " INNER JOIN    [dbo].[SMSInOutBoxDetails] d with(nolock) ON s.[ID] = d.[SMSInOutBox_ID]" +
                        " WHERE [s].[BulkInsertSessionID]=@bulkInsertSessionId" +
                        " ORDER BY d.[SMSInOutBox_ID] ASC", conn, tran))
            {
                threadSelectCommand.Parameters.Add(new SqlParameter("@bulkInsertSessionId", bulkInsertSessionId));
                // The anonymous pair is projected straight back to the detail, which yields a flat
                // list of details ordered by parent key.
                var entities = sMSInOutBoxes.SelectMany(u => u.SMSInOutBoxDetails, (u, e) => new { u = u, e = e })
                .OrderBy(a => a.e.SMSInOutBox_ID).Select(a => a.e).ToArray();
                using (var reader = threadSelectCommand.ExecuteReader())
                {
                    int i = 0;
                    while (reader.Read())
                    {
                        // Assignment is purely by position, so the number of rows must not exceed
                        // the number of details.
                        entities[i++].SMSInOutBox_ID = (int)reader[0];
                    }
                }
            }
        }

        /// <summary>
        /// Clears the session tag from the inserted parent rows and deletes the session row, so no
        /// session data remains once the transaction commits.
        /// </summary>
        private void CompleteBulkInsertSession(int bulkInsertSessionId, SqlConnection conn, SqlTransaction tran)
        {
            //Reset the BulkInsertSessionID to null.
            new SqlCommand("UPDATE [dbo].[SMSInOutBox] SET [BulkInsertSessionID] = NULL WHERE [BulkInsertSessionID] = @bulkInsertSessionId", conn, tran)
            {
                // The parameter is built separately for each command because a SqlParameter can
                // belong to only one command's parameter collection.
                Parameters = { new SqlParameter("@bulkInsertSessionId", bulkInsertSessionId) }
            }.ExecuteNonQuery();

            //Delete the bulk insert session info.
            new SqlCommand("DELETE FROM [dbo].[BulkInsertSession] WHERE [BulkInsertSessionID] = @bulkInsertSessionId", conn, tran)
            {
                Parameters = { new SqlParameter("@bulkInsertSessionId", bulkInsertSessionId) }
            }.ExecuteNonQuery();
        }

    }
}
