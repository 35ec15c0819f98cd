/*
 * Declares what a repository may use of the Entity Framework context: the Database object for raw
 * SQL and stored procedures, SaveChanges to write tracked edits, a timeout setter, and one DbSet
 * per entity the repositories query. Reads through a set and writes through SaveChanges share one
 * instance. Changes made to loaded or added entities therefore stay pending until SaveChanges runs
 * on the same context they came from. Entities handed to another instance are not tracked by it.
 */
using System.Data.Entity;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// The context every repository takes. SmsPanelContext is its only implementation; most
    /// repositories cast back to it, and the rest reach the database through Database.
    /// </summary>
    public interface ISmsPanelContext
    {
        /// <summary>
        /// Runs raw SQL and stored procedures outside change tracking, so rows changed this way are
        /// not refreshed in entities this context has already loaded.
        /// </summary>
        Database Database { get; }

        /// <summary>
        /// Writes every pending add, edit and delete tracked by the sets in one call and returns
        /// the number of rows written; nothing added to a set reaches the database before this
        /// runs.
        /// </summary>
        int SaveChanges();

        /// <summary>
        /// Timeout in seconds for this context instance only.
        /// </summary>
        void SetCommandTimeout(int second);

        /// <summary>
        /// These two sets are named after the tables of the ASP.NET membership schema, which is why
        /// they do not follow the naming of the rest.
        /// </summary>
        DbSet<aspnet_Users> aspnet_Users { get; set; }
        DbSet<aspnet_Membership> aspnet_Membership { get; set; }
        DbSet<OrganizationPost> OrganizationPosts { get; set; }
        DbSet<OrganizationUnit> OrganizationUnits { get; set; }
        DbSet<Setting> Settings { get; set; }
        DbSet<SettingValue> SettingValues { get; set; }
        DbSet<TariffCategory> TariffCategories { get; set; }
        DbSet<Tariff> Tariffs { get; set; }
        DbSet<TariffPrice> TariffPrices { get; set; }
        DbSet<Entity> Entities { get; set; }
        DbSet<SubEntity> SubEntities { get; set; }
        DbSet<User> Users { get; set; }
        /// <summary>
        /// Qualified as Models.Domain because inside the SMSPanel.Domain namespace a bare Domain
        /// would bind to the namespace, not the entity; Helper.GetDomainUrl returns the host name
        /// in the form this table stores it.
        /// </summary>
        DbSet<Models.Domain> Domains { get; set; }
        DbSet<SMSLine> SMSLines { get; set; }
        DbSet<Product> Products { get; set; }
        DbSet<Permission> Permissions { get; set; }
        /// <summary>
        /// Helper.GetUserCredit reads a user's credit through dbo.uspTransactions_GetUserCredit
        /// instead of through this set.
        /// </summary>
        DbSet<Transaction> Transactions { get; set; }
        DbSet<BankContactNumber> BankContactNumbers { get; set; }
        DbSet<BankContact> BankContacts { get; set; }
        DbSet<PhoneBookGroup> PhoneBookGroups { get; set; }
        DbSet<PhoneBook> PhoneBooks { get; set; }
        DbSet<Message> Messages { get; set; }
        DbSet<SMSInOutBox> SMSInOutBoxes { get; set; }
        DbSet<SMSInOutBoxDetail> SMSInOutBoxDetails { get; set; }
        DbSet<ComingSoonEmail> ComingSoonEmails { get; set; }
        DbSet<LineRequest> LineRequests { get; set; }
        DbSet<Ticket> Tickets { get; set; }
        DbSet<Cartable> Cartables { get; set; }
        DbSet<CartableReplyAndRemind> CartableReplyAndReminds { get; set; }
        DbSet<ResponsiblePost> ResponsiblePosts { get; set; }
        DbSet<IncompleteUser> IncompleteUsers { get; set; }
        DbSet<BankAccount> BankAccounts { get; set; }
        DbSet<Payment> Payments { get; set; }
        /// <summary>
        /// Entities of the routes table, not the SMSRoutes enum that Helper aliases from
        /// SMSPanel.Common.Enums under the same name, so code that imports both needs an alias or a
        /// qualified name.
        /// </summary>
        DbSet<SMSRoute> SMSRoutes { get; set; }
        DbSet<SMSInvalidWord> SMSInvalidWords { get; set; }
        DbSet<TaskRecurrence> TaskRecurrences { get; set; }
        DbSet<Secretary> Secretaries { get; set; }
        DbSet<UserDocument> UserDocuments { get; set; }
        DbSet<SMSCodeReader> SMSCodeReaders { get; set; }
        DbSet<SMSCodeReaderCode> SMSCodeReaderCodes { get; set; }
        DbSet<SMSCodeReaderRespondent> SMSCodeReaderRespondents { get; set; }
        DbSet<SMSCodeReaderLottery> SMSCodeReaderLotteries { get; set; }
        DbSet<Poll> Polls { get; set; }
        DbSet<PollOption> PollOptions { get; set; }
        DbSet<PollRespondent> PollRespondents { get; set; }
        DbSet<PollLottery> PollLotteries { get; set; }
        DbSet<Transfer> Transfers { get; set; }
        /// <summary>
        /// These two set names are singular, and several below start in lower case or are spelled
        /// unlike their entity type (AriantellInvalidWords); repositories use the names as written,
        /// so renaming one breaks every caller.
        /// </summary>
        DbSet<IntelligentSend> IntelligentSend { get; set; }
        DbSet<CorrespondingSend> CorrespondingSend { get; set; }
        DbSet<UserLine> UserLines { get; set; }
        DbSet<IrancellBTS> IrancellBtss { get; set; }
        DbSet<DynamicOption> DynamicOptions { get; set; }
        DbSet<DynamicOptionType> DynamicOptionsTypes { get; set; }
        DbSet<AgeAndSexSend> AgeAndSexSends { get; set; }
        DbSet<FrequentTopic> FrequentTopics { get; set; }
        DbSet<SpecialList> SpecialLists { get; set; }
        DbSet<PostalCodeBankContact> PostalCodeBankContacts { get; set; }
        DbSet<CordinateMap> CordinateMap { get; set; }
        DbSet<PostalcodeCordinateMapping> PostalcodeCordinateMapping { get; set; }
        DbSet<CordinateMapPostalcodes> Postalcodes { get; set; }
        DbSet<TimeBaseToken> TimeBaseTokens { get; set; }
        DbSet<SMSLinesSubjects> SMSLinesSubjects { get; set; }
        DbSet<SMSInOutBoxAlternativeSender> sMSInOutBoxAlternativeSenders { get; set; }
        DbSet<BlackListedUser> blackListedUsers { get; set; }
        DbSet<UserOTPLine> UserOTPLines { get; set; }
        DbSet<PhonePadUser> PhonePadUsers { get; set; }
        DbSet<SMSQRUser> SMSQRUsers { get; set; }
        DbSet<SMSQRSendAndReceive> sMSQRSendAndReceives { get; set; }
        DbSet<ProviderHealthCheckList> providerHealthCheckLists { get; set; }
        DbSet<ProviderHealthCheckFeedback> providerHealthCheckFeedbacks { get; set; }
        DbSet<UserServiceLinePattern> UserServiceLinePatterns { get; set; }
        DbSet<VoiceFileInformation> VoiceFileInformations { get; set; }
        DbSet<GiftCreditTransaction> GiftCreditTransactions { get; set; }
        DbSet<WebServiceOutbox_Tracking> WebServiceOutbox_Tracking { get; set; }
        DbSet<ArianTellInvalidWord> AriantellInvalidWords { get; set; }
        DbSet<ResellerBenefitTransaction> ResellerBenefitTransactions { get; set; }
        DbSet<SMSCampaign> SMSCampaigns { get; set; }
        DbSet<BedehkaranInformation> BedehkaranInformation { get; set; }
        DbSet<PhoneBookEvent> PhoneBookEvents { get; set; }
        DbSet<SMSEvent> SMSEvents { get; set; }
        DbSet<LineTariff> LineTariffs { get; set; }
        DbSet<LineTariffPrice> LineTariffPrices { get; set; }
        DbSet<Group> Groups { get; set; }
        DbSet<NoneCapitalPrefixes> NoneCapitalPrefixes { get; set; }
        DbSet<IntelligentSecretary> IntelligentSecretaries { get; set; }
        DbSet<UserAccessCartable> UserAccessCartables { get; set; }
        /// <summary>
        /// Holds the rules whose list rows, AddToPhoneBookList, come from
        /// dbo.uspAddToPhoneBooks_List rather than from this set.
        /// </summary>
        DbSet<AddToPhoneBook> AddToPhoneBooks { get; set; }
        DbSet<OperatorCredit> OperatorCredits { get; set; }
        DbSet<RenewPanelRequest> RenewPanelRequests { get; set; }
        DbSet<PurchaseServiceSmsLine> PurchaseServiceSmsLines { get; set; }
        DbSet<CustomerClubContact> CustomerClubContacts { get; set; }
        DbSet<Discount> Discounts { get; set; }
        DbSet<MarketingUserPaymentInfo> MarketingUserPaymentsInfo { get; set; }
        DbSet<CustomerContract> CustomerContracts { get; set; }
        DbSet<UserThresholdWarningReports> UserThresholdWarningReports { get; set; }
        DbSet<WebServiceAPIKey> WebServiceAPIKeys { get; set; }
        DbSet<AndroidVersion> AndroidVersions { get; set; }
        DbSet<ContactSetting> ContactSettings { get; set; }
        DbSet<KioskUserSetting> KioskUserSettings { get; set; }
        DbSet<LBSRequest> LBSRequests { get; set; }
        DbSet<PhoneBooksInGroup> PhoneBooksInGroups { get; set; }
        DbSet<SMSInOutBox_IntellegentScore> SMSInOutBox_IntellegentScores { get; set; }
        DbSet<Score> Scores { get; set; }
        DbSet<SliderSettings> SliderSettings { get; set; }
        DbSet<UserProduct> UserProducts { get; set; }
        DbSet<WebServiceSmsLineChange> WebServiceSmsLineChanges { get; set; }
        /// <summary>
        /// Every set here has a public setter, which an Entity Framework context uses to assign its
        /// DbSet properties on construction; another implementation must assign them itself.
        /// </summary>
        DbSet<WebServiceSmsLineNumbers> WebServiceSmsLineNumbers { get; set; }
    }
}
