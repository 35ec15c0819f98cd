/*
 * Phone book contacts are stored and queried here, mostly through stored procedures run on the
 * injected context's Database object. Most methods follow the same pattern: build named
 * SqlParameters, run one procedure, then copy output parameters into out arguments and the return
 * value. Multi-value outputs come back as comma-separated strings and are split into lists.
 * GetNumbersByRootAndNodes and Remove are the only methods that put values into the SQL text
 * itself, and both keep only entries that parse as integers. Save extends the inherited
 * EFRepository save by turning null text fields into empty strings first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Common;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Generic persistence comes from EFRepository&lt;PhoneBook&gt;, which also supplies the
    /// context field used by every method here; this class adds the procedure-backed queries
    /// declared by IPhoneBookRepository.
    /// </summary>
    public class EFPhoneBookRepository : EFRepository<PhoneBook>, IPhoneBookRepository
    {
        public EFPhoneBookRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Returns one page of contacts, with the overall match count passed back through
        /// totalRecordsCount.
        /// </summary>
        public IEnumerable<PhoneBookList> List(int userId, ContactType contactType, int phoneBookGroupId, string query, int pageNumber, int pageSize, out int totalRecordsCount)
        {
            // A null or empty search becomes an empty string so the procedure always receives a
            // non-null @query; any other text goes through Helper.RemoveInvalidChar first.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            // Zero is the answer when the page comes back empty, because no row is then available
            // to read the total from.
            totalRecordsCount = 0;

            var userIdParam = new SqlParameter { ParameterName = "userId", Value = userId };
            var contactTypeParam = new SqlParameter { ParameterName = "contactType", Value = contactType };
            var queryParam = new SqlParameter { ParameterName = "query", Value = query };
            // A group id of 0 is sent as SQL NULL instead of 0, for example List(userId, type, 0,
            // "", 1, 20) passes @phoneBookGroupId = NULL.
            var phoneBookGroupIdParam = new SqlParameter { ParameterName = "phoneBookGroupId", Value = phoneBookGroupId == 0 ? DBNull.Value : (object)phoneBookGroupId };
            var pageNumberParam = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            var pageSizeParam = new SqlParameter { ParameterName = "pageSize", Value = pageSize };

            // ToList runs the query at once, so the first row can be inspected below and the same
            // list returned without a second trip to the database.
            var contacts = context.Database.SqlQuery<PhoneBookList>("dbo.uspPhoneBooks_List @userId, @contactType, @phoneBookGroupId, @query, @pageNumber, @pageSize", userIdParam, contactTypeParam, phoneBookGroupIdParam, queryParam, pageNumberParam, pageSizeParam).ToList();

            // Every row carries the same overall total, so the first row is enough; the page size
            // does not limit this count.
            var contact = contacts.FirstOrDefault();

            if (contact != null)
            {
                totalRecordsCount = contact.TotalRecordsCount;
            }

            return contacts;
        }

        /// <summary>
        /// Takes the same filters as List but has no paging, so all matching rows are loaded into
        /// memory.
        /// </summary>
        public IEnumerable<PhoneBookListForExportToExcel> GetListForExportToExcel(int userId, ContactType contactType, int phoneBookGroupId, string query)
        {
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            var userIdParam = new SqlParameter { ParameterName = "userId", Value = userId };
            var contactTypeParam = new SqlParameter { ParameterName = "contactType", Value = contactType };
            var queryParam = new SqlParameter { ParameterName = "query", Value = query };
            // As in List, a group id of 0 becomes SQL NULL.
            var phoneBookGroupIdParam = new SqlParameter { ParameterName = "phoneBookGroupId", Value = phoneBookGroupId == 0 ? DBNull.Value : (object)phoneBookGroupId };

            var contacts = context.Database.SqlQuery<PhoneBookListForExportToExcel>("dbo.uspPhoneBooks_ListForExportToExcel @userId, @contactType, @phoneBookGroupId, @query", userIdParam, contactTypeParam, phoneBookGroupIdParam, queryParam).ToList();
            return contacts;
        }

        /// <summary>
        /// Null strings are replaced before base.Save, so the stored row has empty text rather than
        /// NULL in these nine fields. The passed entity is changed in place, so the caller sees the
        /// empty strings too.
        /// </summary>
        public override int Save(PhoneBook phoneBook, EntityState entityState = EntityState.Unchanged)
        {
            phoneBook.Name = phoneBook.Name ?? string.Empty;
            phoneBook.Family = phoneBook.Family ?? string.Empty;
            phoneBook.Company = phoneBook.Company ?? string.Empty;
            phoneBook.Email = phoneBook.Email ?? string.Empty;
            phoneBook.AliasName = phoneBook.AliasName ?? string.Empty;
            phoneBook.Mobile = phoneBook.Mobile ?? string.Empty;
            phoneBook.Tel = phoneBook.Tel ?? string.Empty;
            phoneBook.WebSite = phoneBook.WebSite ?? string.Empty;
            phoneBook.Fax = phoneBook.Fax ?? string.Empty;
            return base.Save(phoneBook, entityState);
        }

        /// <summary>
        /// Returns the mobile numbers of contacts reached through the selected roots or the
        /// selected group-membership rows. The query is deferred and runs only when the result is
        /// enumerated.
        /// </summary>
        public IEnumerable<string> GetNumbersByRootAndNodes(ContactType contactType, IEnumerable<string> selectedRoots, IEnumerable<string> nodes)
        {
            // Adding "0" guarantees at least one value in each IN list, so the generated SQL never
            // has an empty "in ()". Union also drops duplicate entries, and a null list throws
            // here.
            selectedRoots = selectedRoots.Union(new[] { "0" });
            nodes = nodes.Union(new[] { "0" });

            // Entries that do not parse as int are dropped. For example, roots {"-5","x"} become
            // {"-5","x","0"} after the Union and then {"-5","0"} here.
            var roots = (selectedRoots as string[] ?? selectedRoots.ToArray()).Where(root => int.TryParse(root, out _)).ToArray();
            var nds = (nodes as string[] ?? nodes.ToArray()).Where(node => int.TryParse(node, out _)).ToArray();

            var query = string.Empty;
            if (contactType == ContactType.PhoneBook)
            {
                // Roots are matched against the negated group id, so root "-5" selects contacts in
                // group 5. Nodes are matched against PhoneBooksInGroups.ID, which is the
                // membership row and not the contact.
                query = "select mobile from PhoneBooks p inner join dbo.PhoneBooksInGroups pg on pg.PhoneBooks_ID = p.ID where (-1 * pg.PhoneBookGroups_ID in (" + string.Join(",", roots) + ")) or (pg.ID in (" + string.Join(",", nds) + "))";
            }
            else if (contactType == ContactType.CustomerClub)
            {
                // This is the same filter as the phone book case, narrowed to contacts that also
                // have a CustomerClubContacts row with Status 3.
                query = "select mobile from PhoneBooks p inner join dbo.PhoneBooksInGroups pg on pg.PhoneBooks_ID = p.ID inner join dbo.CustomerClubContacts c on (c.PhoneBookId = p.ID) and (c.[Status] = 3) where (-1 * pg.PhoneBookGroups_ID in (" + string.Join(",", roots) + ")) or (pg.ID in (" + string.Join(",", nds) + "))";
            }

            // For a contact type that is neither PhoneBook nor CustomerClub, the query text stays
            // empty.
            return context.Database.SqlQuery<string>(query);
        }

        /// <summary>
        /// Delegates the duplicate and group checks for one mobile number to a procedure. The
        /// integer result and the error text both come back only through output parameters.
        /// </summary>
        public int ValidateMobileNumber(int id, int userId, ContactType contactType, string phoneBookGroupIds, string mobileNumber, bool rewriteWhenDuplicate, bool ignoreWhenExistInOtherGroup, out string errorMessage)
        {
            var phoneBookIdParam = new SqlParameter { ParameterName = "phoneBookId", Value = id };
            var userIdParam = new SqlParameter { ParameterName = "userId", Value = userId };
            var contactTypeParam = new SqlParameter { ParameterName = "contactType", Value = contactType };
            var phoneBookGroupIdsParam = new SqlParameter { ParameterName = "phoneBookGroupIds", Value = phoneBookGroupIds };
            var mobileNumberParam = new SqlParameter { ParameterName = "mobileNumber", Value = mobileNumber };
            var rewriteWhenDuplicateParam = new SqlParameter { ParameterName = "rewriteWhenDuplicate", Value = rewriteWhenDuplicate };
            var ignoreWhenExistInOtherGroupParam = new SqlParameter { ParameterName = "ignoreWhenExistInOtherGroup", Value = ignoreWhenExistInOtherGroup };
            // Setting DbType and Value gives the output parameter an Int32 type before the call,
            // so the cast after execution reads back an int.
            var resultParam = new SqlParameter { ParameterName = "result", DbType = DbType.Int32, Value = 0, Direction = ParameterDirection.Output };
            // Output strings need a declared size. Error text longer than 1000 characters would be
            // cut off at that length.
            var errorMessageParam = new SqlParameter { ParameterName = "errorMessage", Value = string.Empty, Size = 1000, Direction = ParameterDirection.Output };

            // Parameters are bound by name, so their order in the argument list does not have to
            // match the order in the command text. DoNotEnsureTransaction stops EF from wrapping
            // the call in its own transaction.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspPhoneBooks_ValidateMobileNumber @userId, @contactType, @phoneBookId, @phoneBookGroupIds, @mobileNumber, @rewriteWhenDuplicate, @ignoreWhenExistInOtherGroup, @result out, @errorMessage out", userIdParam, contactTypeParam, phoneBookIdParam, phoneBookGroupIdsParam, mobileNumberParam, rewriteWhenDuplicateParam, ignoreWhenExistInOtherGroupParam, resultParam, errorMessageParam);

            errorMessage = errorMessageParam.Value.ToString();

            return (int)resultParam.Value;
        }

        public int Remove(string ids)
        {
            // Only entries that trim to a valid int are kept, so a null, empty or fully invalid
            // list gives an empty string. Then nothing is deleted and zero is returned.
            var safeIds = string.Join(",", (ids ?? string.Empty).Split(',').Select(id => id.Trim()).Where(id => int.TryParse(id, out _)));
            if (string.IsNullOrEmpty(safeIds))
            {
                return 0;
            }
            // The delete and "select @@ROWCOUNT" run as one batch, so the one row that comes back
            // holds the number of deleted contacts. For example, " 3, x,7 " becomes "3,7" and can
            // return up to 2.
            var query = "delete dbo.PhoneBooks where (ID in (" + safeIds + ")) select @@ROWCOUNT";
            // SingleOrDefault gives 0 if the batch returns no row.
            var deletedCount = context.Database.SqlQuery<int>(query).SingleOrDefault();
            return deletedCount;
        }

        /// <summary>
        /// Bulk-imports numbers from a file through a procedure and reports per-category counts.
        /// Any exception is caught here and turned into a false result, not thrown to the caller.
        /// </summary>
        public bool InsertFromExcelFile(int userId, ContactType contactType, string phoneBookGroupIds, bool rewriteWhenDuplicate, bool ignoreWhenExistInOtherGroup, string ip, string tempFileName, out IEnumerable<string> insertedNumbers, out IEnumerable<int> insertedPhoneBookIds, out int insertedRecordCount, out int totalRecordCount, out int correctRecordCount, out int inCorrectRecordCount, out int duplicatedRecordCount, out string errorMessage)
        {
            // The count outs are read below as the initial Value of their output parameters. C#
            // requires out arguments to be assigned before they are read, so they must be zeroed
            // first.
            insertedRecordCount = 0;
            totalRecordCount = 0;
            correctRecordCount = 0;
            inCorrectRecordCount = 0;
            duplicatedRecordCount = 0;
            try
            {
                var userIdParam = new SqlParameter { ParameterName = "userId", Value = userId };
                var phoneBookGroupIdsParam = new SqlParameter { ParameterName = "phoneBookGroupIds", Value = phoneBookGroupIds };
                var rewriteWhenDuplicateParam = new SqlParameter { ParameterName = "rewriteWhenDuplicate", Value = rewriteWhenDuplicate };
                var ignoreWhenExistInOtherGroupParam = new SqlParameter { ParameterName = "ignoreWhenExistInOtherGroup", Value = ignoreWhenExistInOtherGroup };
                var ipParam = new SqlParameter { ParameterName = "ip", Value = ip };
                var tempFileNameParam = new SqlParameter { ParameterName = "TempFileName", Value = tempFileName };
                var contactTypeParam = new SqlParameter { ParameterName = "contactType", Value = contactType };

                // Size -1 declares an unbounded output string, so long comma-separated lists of
                // numbers or ids are not cut off.
                var insertedNumbersParam = new SqlParameter { ParameterName = "insertedNumbers", Value = string.Empty, Size = -1, Direction = ParameterDirection.Output };
                var insertedPhoneBookIdsParam = new SqlParameter { ParameterName = "insertedPhoneBookIds", Value = string.Empty, Size = -1, Direction = ParameterDirection.Output };
                var insertedRecordCountParam = new SqlParameter { ParameterName = "insertedRecordCount", Value = insertedRecordCount, Direction = ParameterDirection.Output };
                var totalRecordCountParam = new SqlParameter { ParameterName = "totalRecordCount", Value = totalRecordCount, Direction = ParameterDirection.Output };
                var correctRecordCountParam = new SqlParameter { ParameterName = "correctRecordCount", Value = correctRecordCount, Direction = ParameterDirection.Output };
                var inCorrectRecordCountParam = new SqlParameter { ParameterName = "inCorrectRecordCount", Value = inCorrectRecordCount, Direction = ParameterDirection.Output };
                var duplicatedRecordCountParam = new SqlParameter { ParameterName = "duplicatedRecordCount", Value = duplicatedRecordCount, Direction = ParameterDirection.Output };
                var resultParam = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
                var errorMessageParam = new SqlParameter { ParameterName = "errorMessage", Value = string.Empty, Size = 1000, Direction = ParameterDirection.Output };

                // The procedure name is used exactly as the database defines it, and the
                // parameters are again matched by name.
                context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspPhoneBooks_BulkInsertNumbersFromFile_TempKrmi @userId, @contactType, @phoneBookGroupIds, @rewriteWhenDuplicate, @ignoreWhenExistInOtherGroup, @ip, @TempFileName, @insertedNumbers out, @insertedPhoneBookIds out, @insertedRecordCount out, @totalRecordCount out, @correctRecordCount out, @inCorrectRecordCount out, @duplicatedRecordCount out, @result out, @errorMessage out", userIdParam, contactTypeParam, phoneBookGroupIdsParam, rewriteWhenDuplicateParam, ignoreWhenExistInOtherGroupParam, ipParam, tempFileNameParam, insertedNumbersParam, insertedPhoneBookIdsParam, insertedRecordCountParam, totalRecordCountParam, correctRecordCountParam, inCorrectRecordCountParam, duplicatedRecordCountParam, resultParam, errorMessageParam);

                insertedRecordCount = (int)insertedRecordCountParam.Value;
                totalRecordCount = (int)totalRecordCountParam.Value;
                correctRecordCount = (int)correctRecordCountParam.Value;
                inCorrectRecordCount = (int)inCorrectRecordCountParam.Value;
                duplicatedRecordCount = (int)duplicatedRecordCountParam.Value;
                // A NULL output gives an empty sequence. Otherwise the string is split on commas,
                // so "0912,0935" gives two numbers.
                insertedNumbers = insertedNumbersParam.Value == DBNull.Value ? Enumerable.Empty<string>() : ((string)insertedNumbersParam.Value)?.Split(',').ToList();
                // Each id is parsed with int.Parse, so an entry that is not numeric throws. The
                // catch below then turns that into a false result with all outputs reset.
                insertedPhoneBookIds = insertedPhoneBookIdsParam.Value == DBNull.Value ? Enumerable.Empty<int>() : ((string)insertedPhoneBookIdsParam.Value).Split(',').Select(int.Parse).ToList();
                errorMessage = errorMessageParam.Value.ToString();
                return (bool)resultParam.Value;
            }
            catch (Exception ex)
            {
                // Both the outer and inner exception messages are kept, so a wrapped database
                // error still shows its underlying text.
                errorMessage = ex.Message + " " + ex.InnerException?.Message;
                // Every out is reset here, so a failure part-way through the try block never
                // leaves counts or lists from a partial read.
                insertedRecordCount = 0;
                totalRecordCount = 0;
                correctRecordCount = 0;
                inCorrectRecordCount = 0;
                duplicatedRecordCount = 0;
                insertedNumbers = Enumerable.Empty<string>();
                insertedPhoneBookIds = Enumerable.Empty<int>();
                return false;
            }
        }

        /// <summary>
        /// Imports a file by name through a procedure and returns the inserted count and error
        /// text. Unlike InsertFromExcelFile there is no catch, so database errors reach the caller.
        /// </summary>
        public bool ImportExcelFileFromOldPanel(int userId, string excelFileName, string creatorIp, out int insertedRecordCount,
            out string errorMessage)
        {
            insertedRecordCount = 0;

            var userIdParam = new SqlParameter { ParameterName = "userId", Value = userId };
            var excelFileNameParam = new SqlParameter { ParameterName = "excelFileName", Value = excelFileName };
            var ipParam = new SqlParameter { ParameterName = "ip", Value = creatorIp };

            var insertedRecordCountParam = new SqlParameter { ParameterName = "insertedRecordCount", Value = insertedRecordCount, Direction = ParameterDirection.Output };
            // A Boolean DbType fixes the output type, so the bool cast after the call matches.
            var resultParam = new SqlParameter { ParameterName = "result", DbType = DbType.Boolean, Value = false, Direction = ParameterDirection.Output };
            var errorMessageParam = new SqlParameter { ParameterName = "errorMessage", Value = string.Empty, Size = 1000, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspPhoneBooks_ImportExcelFileFromOldPanel @userId, @ip, @excelFileName, @insertedRecordCount out, @result out, @errorMessage out", userIdParam, ipParam, excelFileNameParam, insertedRecordCountParam, resultParam, errorMessageParam);

            insertedRecordCount = (int)insertedRecordCountParam.Value;
            errorMessage = errorMessageParam.Value.ToString();
            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Returns the contacts of one group for the given contact type. The query is deferred, so
        /// it runs on each enumeration and needs the context to still be alive at that point.
        /// </summary>
        public IEnumerable<PhoneBookTreeList> GetPhoneBookListByGroup(int phoneBookGroupId, ContactType contactType)
        {
            // Unlike List, a group id of 0 is passed as 0 here and not as NULL.
            var phoneBookGroupIdParam = new SqlParameter { ParameterName = "phoneBookGroupId", Value = phoneBookGroupId };
            var contactTypeParam = new SqlParameter { ParameterName = "contactType", Value = contactType };

            var data = context.Database.SqlQuery<PhoneBookTreeList>("dbo.uspPhoneBooks_ListByGroup @phoneBookGroupId, @contactType", phoneBookGroupIdParam, contactTypeParam);
            return data;
        }

        /// <summary>
        /// Looks up a mobile number for a user and contact type. It returns whether the number was
        /// found and passes the contact's id back through phoneBookId.
        /// </summary>
        public bool ExistsContact(int userId, string mobileNumber, ContactType contactType, out int phoneBookId)
        {
            var userIdParam = new SqlParameter { ParameterName = "userId", Value = userId };
            var mobileNumberParam = new SqlParameter { ParameterName = "mobileNumber", Value = mobileNumber };
            var contactTypeParam = new SqlParameter { ParameterName = "contactType", Value = contactType };

            // A starting Value of 0 makes the output parameter an int, which the cast after the
            // call relies on.
            var phoneBookIdParam = new SqlParameter { ParameterName = "phoneBookId", Value = 0, Direction = ParameterDirection.Output };
            var resultParam = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspPhoneBooks_ExistsContact @userId, @contactType, @mobileNumber, @phoneBookId out, @result out",
                userIdParam, contactTypeParam, mobileNumberParam, phoneBookIdParam, resultParam);

            phoneBookId = (int)phoneBookIdParam.Value;
            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Links a contact to the groups listed in phoneBookGroupIds, as a procedure-side
        /// operation. isEditMode is passed straight through, and success comes only from the
        /// procedure's output flag.
        /// </summary>
        public bool ApplyContactToGroups(int id, string phoneBookGroupIds, bool isEditMode)
        {
            var phoneBookIdParam = new SqlParameter { ParameterName = "phoneBookId", Value = id };
            var phoneBookGroupIdsParam = new SqlParameter { ParameterName = "phoneBookGroupIds", Value = phoneBookGroupIds };
            var isEditModeParam = new SqlParameter { ParameterName = "isEditMode", Value = isEditMode };
            var resultParam = new SqlParameter { ParameterName = "result", DbType = DbType.Boolean, Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspPhoneBooks_ApplyContactToGroups @phoneBookId, @phoneBookGroupIds, @isEditMode, @result out",
                phoneBookIdParam, phoneBookGroupIdsParam, isEditModeParam, resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Hands the contact's birth date to a procedure that applies it to events, and returns
        /// that procedure's success flag.
        /// </summary>
        public bool ApplyContactBirthDateToEvents(int id, DateTime birthDate)
        {
            var phoneBookIdParam = new SqlParameter { ParameterName = "phoneBookId", Value = id };
            var birthDateParam = new SqlParameter { ParameterName = "birthDate", Value = birthDate };
            var resultParam = new SqlParameter { ParameterName = "result", DbType = DbType.Boolean, Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspPhoneBooks_ApplyContactBirthDateToEvents @phoneBookId, @birthDate, @result out",
                phoneBookIdParam, birthDateParam, resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Returns the group ids the contact belongs to. This is deferred like
        /// GetPhoneBookListByGroup, so it runs only when enumerated.
        /// </summary>
        public IEnumerable<int> GetContactGroups(int id)
        {
            var phoneBookIdParam = new SqlParameter { ParameterName = "phoneBookId", Value = id };
            return context.Database.SqlQuery<int>("dbo.uspPhoneBooks_GetContactGroups @phoneBookId", phoneBookIdParam);
        }

        #region Quick Add Numbers

        /// <summary>
        /// Adds numbers from a single string to the given groups and returns what was inserted, in
        /// the same output format as InsertFromExcelFile. There is no catch here, so parsing or
        /// database errors propagate.
        /// </summary>
        public bool QuickAddNumbers(int userId, ContactType contactType, string phoneBookNumbers,
            string phoneBookGroupIds, bool ignoreWhenExistInOtherGroup, string ip,
            out IEnumerable<string> insertedNumbers, out IEnumerable<int> insertedPhoneBookIds,
            out int insertedRecordCount, out string errorMessage)
        {
            insertedRecordCount = 0;

            var userIdParam = new SqlParameter { ParameterName = "userId", Value = userId };
            var phoneBookNumbersParam = new SqlParameter { ParameterName = "phoneBookNumbers", Value = phoneBookNumbers };
            var phoneBookGroupIdsParam = new SqlParameter { ParameterName = "phoneBookGroupIds", Value = phoneBookGroupIds };
            var ignoreWhenExistInOtherGroupParam = new SqlParameter { ParameterName = "ignoreWhenExistInOtherGroup", Value = ignoreWhenExistInOtherGroup };
            var ipParam = new SqlParameter { ParameterName = "ip", Value = ip };
            var contactTypeParam = new SqlParameter { ParameterName = "contactType", Value = contactType };

            // The two list outputs are unbounded (Size -1), so long results are returned whole.
            var insertedNumbersParam = new SqlParameter { ParameterName = "insertedNumbers", Value = string.Empty, Size = -1, Direction = ParameterDirection.Output };
            var insertedPhoneBookIdsParam = new SqlParameter { ParameterName = "insertedPhoneBookIds", Value = string.Empty, Size = -1, Direction = ParameterDirection.Output };
            var insertedRecordCountParam = new SqlParameter { ParameterName = "insertedRecordCount", Value = insertedRecordCount, Direction = ParameterDirection.Output };
            var resultParam = new SqlParameter { ParameterName = "result", DbType = DbType.Boolean, Value = false, Direction = ParameterDirection.Output };
            var errorMessageParam = new SqlParameter { ParameterName = "errorMessage", Value = string.Empty, Size = 1000, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspPhoneBooks_QuickAddNumbers @userId, @contactType, @phoneBookNumbers, @phoneBookGroupIds, @ignoreWhenExistInOtherGroup, @ip, @insertedNumbers out, @insertedPhoneBookIds out, @insertedRecordCount out, @result out, @errorMessage out", 
                userIdParam, contactTypeParam, phoneBookNumbersParam, phoneBookGroupIdsParam, ignoreWhenExistInOtherGroupParam, ipParam, insertedNumbersParam, insertedPhoneBookIdsParam, insertedRecordCountParam, resultParam, errorMessageParam);

            insertedRecordCount = (int)insertedRecordCountParam.Value;
            // NULL gives an empty sequence; otherwise the comma-separated string is split into a
            // list.
            insertedNumbers = insertedNumbersParam.Value == DBNull.Value ? Enumerable.Empty<string>() : ((string)insertedNumbersParam.Value)?.Split(',').ToList();
            // Ids are parsed with int.Parse, so a non-numeric entry throws to the caller, because
            // this method has no catch.
            insertedPhoneBookIds = insertedPhoneBookIdsParam.Value == DBNull.Value ? Enumerable.Empty<int>() : ((string)insertedPhoneBookIdsParam.Value).Split(',').Select(int.Parse).ToList();
            errorMessage = errorMessageParam.Value.ToString();
            return (bool)resultParam.Value;
        }
        #endregion

        #region IsEmailORMobileNo
        /// <summary>
        /// This overload calls a different procedure and also returns the id of the group that
        /// holds the saved number. The optional contactType defaults to PhoneBook, and C# allows it
        /// after the out parameters because it is optional.
        /// </summary>
        public bool ExistsContact(int userId, string mobileNumber, out int phoneBookGroupId, out int phoneBookId, ContactType contactType = ContactType.PhoneBook)
        {
            var userIdParam = new SqlParameter { ParameterName = "userId", Value = userId };
            var mobileNumberParam = new SqlParameter { ParameterName = "mobileNumber", Value = mobileNumber };
            var contactTypeParam = new SqlParameter { ParameterName = "contactType", Value = contactType };

            // Both id outputs start at 0 so that they are typed as int, matching the casts below.
            var phoneBookGroupIdParam = new SqlParameter { ParameterName = "phoneBookGroupId", Value = 0, Direction = ParameterDirection.Output };
            var phoneBookIdParam = new SqlParameter { ParameterName = "phoneBookId", Value = 0, Direction = ParameterDirection.Output };
            var resultParam = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            // The mobile number is bound by name, so its position in the argument list does not
            // change which procedure parameter it fills.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspPhoneBookGroups_GetSavedNumberGroupId @userId, @contactType, @mobileNumber, @phoneBookGroupId out, @phoneBookId out, @result out",
                userIdParam, contactTypeParam, mobileNumberParam, phoneBookGroupIdParam, phoneBookIdParam, resultParam);

            phoneBookGroupId = (int)phoneBookGroupIdParam.Value;
            phoneBookId = (int)phoneBookIdParam.Value;
            return (bool)resultParam.Value;
        }
        #endregion
    }
}
