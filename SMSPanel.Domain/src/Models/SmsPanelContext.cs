/*
 * Defines the Entity Framework 6 context for the SMS panel database. Each instance exposes one
 * DbSet per mapped table, runs queries and tracks changes until SaveChanges. The static
 * constructor turns off database initialization, and the instance constructor binds to a named
 * connection string and sets a long command timeout, which SetCommandTimeout can later change.
 * When the model is first built, OnModelCreating registers a Fluent API map class for each entity
 * and then calls DoUnMapEntityProperty to drop properties that exist only in memory. EF caches
 * that model per context type, so every instance shares the same mapping.
 */
using System.Data.Entity;
using SMSPanel.Domain.Models.Mapping;


namespace SMSPanel.Domain.Models {

    /// <summary>
    /// Implementing ISmsPanelContext lets code that depends on the interface be handed this
    /// context. Each instance holds its own change tracker, and like any DbContext it is not safe
    /// to share across threads.
    /// </summary>
    public class SmsPanelContext : DbContext, ISmsPanelContext {
        /// <summary>
        /// ۱۳۹۹/۰۱/۱۱
        /// <para>برای جلوگیری از ایجاد جدول های جدید برای دیتابیس جدید که codefirst است</para>
        /// <remarks>افزودن به پوشه دامنه</remarks>
        /// </summary>
        static SmsPanelContext()
        {
            // Passing null disables every initializer for this context type, so EF never creates,
            // drops or checks the schema. The mapped model must therefore match the existing
            // tables, and a mismatch only shows up as a SQL error when a query or save runs.
            // Because this is a static constructor, it runs once, before the first instance is
            // created.
            Database.SetInitializer<SmsPanelContext>(null);
        }

        /// <summary>
        /// The name= form makes EF look up the connection string in the application's configuration
        /// file. It throws if no entry called SmsPanelContext exists, rather than treating the text
        /// as a database name.
        /// </summary>
        public SmsPanelContext()
            : base("name=SmsPanelContext")
        {
            // With validation off, SaveChanges sends entities without checking data annotation or
            // IValidatableObject rules, so bad values are caught only by database constraints. The
            // 360-second timeout covers every command this instance sends, so a long report query
            // can run up to six minutes before it times out.
            base.Configuration.ValidateOnSaveEnabled = false;
            ((System.Data.Entity.Infrastructure.IObjectContextAdapter)this)
               .ObjectContext.CommandTimeout = 360;
            } // the end create method



        /// <summary>
        /// Sets the timeout in seconds for this instance only, replacing the 360 from the
        /// constructor for every command sent after the call. Other instances keep their own value,
        /// and the next new instance starts again at 360.
        /// </summary>
        public void SetCommandTimeout(int second) {

            ((System.Data.Entity.Infrastructure.IObjectContextAdapter)this)
               .ObjectContext.CommandTimeout = second;
        }


        #region Properties
        /// <summary>
        /// Each DbSet tells EF that its type is an entity and gives callers a query root under the
        /// property's name. Table and column names come from the map classes registered in
        /// OnModelCreating, not from these property names.
        /// </summary>
        public DbSet<aspnet_Users> aspnet_Users { get; set; }
        public DbSet<aspnet_Membership> aspnet_Membership { get; set; }

        public DbSet<OrganizationPost> OrganizationPosts { get; set; }
        public DbSet<OrganizationUnit> OrganizationUnits { get; set; }

        public DbSet<Setting> Settings { get; set; }
        public DbSet<SettingValue> SettingValues { get; set; }

        public DbSet<TariffCategory> TariffCategories { get; set; }
        public DbSet<Tariff> Tariffs { get; set; }
        public DbSet<TariffPrice> TariffPrices { get; set; }





        public DbSet<Entity> Entities { get; set; }
        public DbSet<SubEntity> SubEntities { get; set; }
        public DbSet<User> Users { get; set; }
        public DbSet<Models.Domain> Domains { get; set; }
        public DbSet<SMSLine> SMSLines { get; set; }
        public DbSet<Product> Products { get; set; }
        public DbSet<Permission> Permissions { get; set; }
        public DbSet<Transaction> Transactions { get; set; }
        public DbSet<BankContactNumber> BankContactNumbers { get; set; }
        public DbSet<BankContact> BankContacts { get; set; }
        public DbSet<PhoneBookGroup> PhoneBookGroups { get; set; }
        public DbSet<PhoneBook> PhoneBooks { get; set; }
        public DbSet<Message> Messages { get; set; }
        public DbSet<SMSInOutBox> SMSInOutBoxes { get; set; }
        public DbSet<SMSInOutBoxDetail> SMSInOutBoxDetails { get; set; }
        public DbSet<ComingSoonEmail> ComingSoonEmails { get; set; }
        public DbSet<LineRequest> LineRequests { get; set; }
        public DbSet<Ticket> Tickets { get; set; }
        public DbSet<Cartable> Cartables { get; set; }
        public DbSet<CartableReplyAndRemind> CartableReplyAndReminds { get; set; }
        public DbSet<ResponsiblePost> ResponsiblePosts { get; set; }
        public DbSet<IncompleteUser> IncompleteUsers { get; set; }
        public DbSet<BankAccount> BankAccounts { get; set; }
        public DbSet<Payment> Payments { get; set; }
        public DbSet<SMSRoute> SMSRoutes { get; set; }
        public DbSet<SMSInvalidWord> SMSInvalidWords { get; set; }
        public DbSet<TaskRecurrence> TaskRecurrences { get; set; }
        public DbSet<Secretary> Secretaries { get; set; }
        public DbSet<UserDocument> UserDocuments { get; set; }
        public DbSet<SMSCodeReader> SMSCodeReaders { get; set; }
        public DbSet<SMSCodeReaderCode> SMSCodeReaderCodes { get; set; }
        public DbSet<SMSCodeReaderRespondent> SMSCodeReaderRespondents { get; set; }
        public DbSet<SMSCodeReaderLottery> SMSCodeReaderLotteries { get; set; }
        public DbSet<Poll> Polls { get; set; }
        public DbSet<PollOption> PollOptions { get; set; }
        public DbSet<PollRespondent> PollRespondents { get; set; }
        public DbSet<PollLottery> PollLotteries { get; set; }
        public DbSet<Transfer> Transfers { get; set; }
        /// <summary>
        /// Set names stay as they stand, singular here and lower-case on some later sets, because
        /// callers reach the data by these property names. Renaming one means changing every
        /// caller.
        /// </summary>
        public DbSet<IntelligentSend> IntelligentSend { get; set; }
        public DbSet<CorrespondingSend> CorrespondingSend { get; set; }
        public DbSet<UserLine> UserLines { get; set; }
        public DbSet<IrancellBTS> IrancellBtss { get; set; }
        public DbSet<DynamicOption> DynamicOptions { get; set; }
        public DbSet<DynamicOptionType> DynamicOptionsTypes { get; set; }
        public DbSet<AgeAndSexSend> AgeAndSexSends { get; set; }
        public DbSet<FrequentTopic> FrequentTopics { get; set; }
        public DbSet<SpecialList> SpecialLists { get; set; }
        public DbSet<PostalCodeBankContact> PostalCodeBankContacts { get; set; }

        /*start:اطلاعات مربوط به استانها و  شهرها و پست نیم*/
        public virtual DbSet<CordinateMap> CordinateMap { get; set; }
        /// <summary>
        /// These three sets are declared virtual, unlike the rest, so a subclass or a mocking
        /// library can replace them.
        /// </summary>
        public virtual DbSet<PostalcodeCordinateMapping> PostalcodeCordinateMapping { get; set; }
        public virtual DbSet<CordinateMapPostalcodes> Postalcodes { get; set; }
        /*end:اطلاعات مربوط به استانها و  شهرها و پست نیم*/

        public DbSet<TimeBaseToken> TimeBaseTokens { get; set; }
        public DbSet<SMSLinesSubjects> SMSLinesSubjects { get; set; }
        public DbSet<SMSInOutBoxAlternativeSender> sMSInOutBoxAlternativeSenders { get; set; }
        public DbSet<BlackListedUser> blackListedUsers { get; set; }
        public DbSet<UserOTPLine> UserOTPLines { get; set; }
        public DbSet<PhonePadUser> PhonePadUsers { get; set; }
        public DbSet<SMSQRUser> SMSQRUsers { get; set; }
        public DbSet<SMSQRSendAndReceive> sMSQRSendAndReceives { get; set; }
        public DbSet<ProviderHealthCheckList> providerHealthCheckLists { get; set; }
        public DbSet<ProviderHealthCheckFeedback> providerHealthCheckFeedbacks { get; set; }
        public DbSet<UserServiceLinePattern> UserServiceLinePatterns { get; set; }
        public DbSet<VoiceFileInformation> VoiceFileInformations { get; set; }
        public DbSet<GiftCreditTransaction> GiftCreditTransactions { get; set; }
        public DbSet<WebServiceOutbox_Tracking> WebServiceOutbox_Tracking { get; set; }
        public DbSet<ArianTellInvalidWord> AriantellInvalidWords { get; set; }
        public DbSet<ResellerBenefitTransaction> ResellerBenefitTransactions { get; set; }
        public DbSet<SMSCampaign> SMSCampaigns { get; set; }
        public DbSet<BedehkaranInformation> BedehkaranInformation { get; set; }
        public DbSet<PhoneBookEvent> PhoneBookEvents { get; set; }
        public DbSet<SMSEvent> SMSEvents { get; set; }
        public DbSet<LineTariff> LineTariffs { get; set; }
        public DbSet<LineTariffPrice> LineTariffPrices { get; set; }
        public DbSet<Group> Groups { get; set; }
        //از جدول - حذف پیشوندهای بدون حرف بزرگ
        public DbSet<NoneCapitalPrefixes> NoneCapitalPrefixes { get; set; }
        public DbSet<IntelligentSecretary> IntelligentSecretaries { get; set; }
        public DbSet<UserAccessCartable> UserAccessCartables { get; set; }
        public DbSet<AddToPhoneBook> AddToPhoneBooks { get; set; }
        //اطلاعات اعتبارات هر اپراتور
        public DbSet<OperatorCredit> OperatorCredits { get; set; }

        public DbSet<RenewPanelRequest> RenewPanelRequests { get; set; }

        /// <summary>
        ///  ۱۳۹۹/۰۳/۱۹
        ///  <para>برای ثبت درخواست خدمات خطوط</para>
        /// </summary>
        public DbSet<PurchaseServiceSmsLine> PurchaseServiceSmsLines { get; set; }

        public DbSet<CustomerClubContact> CustomerClubContacts { get; set; }
        public DbSet<Discount> Discounts { get; set; }
        /// <summary>
        /// ۱۳۹۹/۰۳/۲۷ 
        /// <para>تاریخ و وضعیت تسویه حساب کاربر بازاریاب</para>
        /// <remarks>افزودن به پوشه دامنه</remarks>
        /// </summary>
        public DbSet<MarketingUserPaymentInfo> MarketingUserPaymentsInfo { get; set; }

        /// <summary>
        /// CustomerContract lives beside the other entities in the Models namespace. Its map is
        /// registered as CustomerContractMap.
        /// </summary>
        public DbSet<CustomerContract> CustomerContracts { get; set; }

        public DbSet<UserThresholdWarningReports> UserThresholdWarningReports { get; set; }

        public DbSet<WebServiceAPIKey> WebServiceAPIKeys { get; set; }

        /// <summary>
        /// Sets that the Android app, kiosk, site slider, LBS, scoring and web-service line
        /// repositories read by these names. Their maps are registered with the others below.
        /// </summary>
        public DbSet<AndroidVersion> AndroidVersions { get; set; }
        public DbSet<ContactSetting> ContactSettings { get; set; }
        public DbSet<KioskUserSetting> KioskUserSettings { get; set; }
        public DbSet<LBSRequest> LBSRequests { get; set; }
        public DbSet<PhoneBooksInGroup> PhoneBooksInGroups { get; set; }
        public DbSet<SMSInOutBox_IntellegentScore> SMSInOutBox_IntellegentScores { get; set; }
        public DbSet<Score> Scores { get; set; }
        public DbSet<SliderSettings> SliderSettings { get; set; }
        public DbSet<UserProduct> UserProducts { get; set; }
        public DbSet<WebServiceSmsLineChange> WebServiceSmsLineChanges { get; set; }
        public DbSet<WebServiceSmsLineNumbers> WebServiceSmsLineNumbers { get; set; }
        #endregion




        /// <summary>
        /// Removes properties from the EF model, so they are never selected in queries or written
        /// on save and keep only whatever value code assigns in memory. Any value held in them is
        /// lost once the entity is saved and later reloaded.
        /// </summary>
        private static void DoUnMapEntityProperty(DbModelBuilder modelBuilder) {
            // A LINQ to Entities query that filters, sorts or projects on any ignored property
            // throws NotSupportedException, because EF has no column to translate it to. Such
            // conditions have to run after the data is loaded.
            modelBuilder.Entity<User>().Ignore(x => x.___ConfirmPassword);
            modelBuilder.Entity<User>().Ignore(x => x.___Email);
            modelBuilder.Entity<User>().Ignore(x => x.___Password);
            modelBuilder.Entity<User>().Ignore(x => x.___UserName);
            modelBuilder.Entity<User>().Ignore(x => x.___MobileAlias);



            modelBuilder.Entity<User>().Ignore(x => x.Locked);
            modelBuilder.Entity<User>().Ignore(x => x.MeliCard);

            modelBuilder.Entity<User>().Ignore(x => x.Tag);


            // Once ignored, TariffCategorys_ID cannot serve as a foreign key by convention either,
            // so EF builds no relationship from it.
            modelBuilder.Entity<User>().Ignore(x => x.TariffCategorys_ID);

            // Neither Cartables nor Transactions has a column that points at an LBS request, so
            // these two collections are not mapped.
            modelBuilder.Entity<LBSRequest>().Ignore(x => x.LBSRequestFromCartables);
            // If either collection stayed mapped, EF conventions would infer a relationship and
            // put a foreign key column in the generated SQL for the other table.
            modelBuilder.Entity<LBSRequest>().Ignore(x => x.Transactions);

        }

        /// <summary>
        /// EF calls this once per context type, when the model is first needed, and caches the
        /// result. Edits to the maps or the ignores therefore take effect only after the process
        /// restarts. Each map class sets the table, key, column and relationship details for one
        /// entity.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new aspnet_UsersMap());
            modelBuilder.Configurations.Add(new aspnet_MembershipMap());
            // Registering a map also adds its entity to the model even when no DbSet above names
            // it. The entities behind aspnet_ProfileMap, LogMap, KioskSendSmsMap, CES_SurveyMap,
            // LineBlackListMap and TemplateMap have no set of their own, so code reaches them
            // through Set<T>() or navigation properties.
            modelBuilder.Configurations.Add(new aspnet_ProfileMap());
            modelBuilder.Configurations.Add(new UserMap());
            modelBuilder.Configurations.Add(new ProductMap());
            modelBuilder.Configurations.Add(new EntityMap());
            modelBuilder.Configurations.Add(new SubEntityMap());
            modelBuilder.Configurations.Add(new PermissionMap());
            modelBuilder.Configurations.Add(new TariffCategoryMap());
            modelBuilder.Configurations.Add(new TariffPriceMap());
            modelBuilder.Configurations.Add(new TariffMap());
            modelBuilder.Configurations.Add(new SMSLineMap());
            modelBuilder.Configurations.Add(new DomainMap());
            modelBuilder.Configurations.Add(new TransactionMap());
            modelBuilder.Configurations.Add(new BankContactNumberMap());
            modelBuilder.Configurations.Add(new BankContactMap());
            modelBuilder.Configurations.Add(new PhoneBookGroupMap());
            modelBuilder.Configurations.Add(new PhoneBookMap());
            modelBuilder.Configurations.Add(new MessageMap());
            modelBuilder.Configurations.Add(new SMSInOutBoxMap());
            modelBuilder.Configurations.Add(new SmsInOutBoxDetailMap());
            modelBuilder.Configurations.Add(new ComingSoonEmailMap());
            modelBuilder.Configurations.Add(new LineRequestMap());
            modelBuilder.Configurations.Add(new TicketMap());
            modelBuilder.Configurations.Add(new SettingMap());
            modelBuilder.Configurations.Add(new SettingValueMap());
            modelBuilder.Configurations.Add(new CartableMap());
            modelBuilder.Configurations.Add(new CartableReplyAndRemindMap());
            modelBuilder.Configurations.Add(new OrganizationPostMap());
            modelBuilder.Configurations.Add(new OrganizationUnitMap());
            modelBuilder.Configurations.Add(new ResponsiblePostMap());
            modelBuilder.Configurations.Add(new IncompleteUserMap());
            modelBuilder.Configurations.Add(new BankAccountMap());
            modelBuilder.Configurations.Add(new PaymentMap());
            modelBuilder.Configurations.Add(new NoneCapitalPrefixesMap());
            modelBuilder.Configurations.Add(new SMSRouteMap());
            modelBuilder.Configurations.Add(new SMSInvalidWordMap());
            modelBuilder.Configurations.Add(new TaskRecurrenceMap());
            modelBuilder.Configurations.Add(new UserDocumentMap());
            modelBuilder.Configurations.Add(new SecretaryMap());
            modelBuilder.Configurations.Add(new DynamicOptionTypeMap());
            modelBuilder.Configurations.Add(new DynamicOptionMap());
            modelBuilder.Configurations.Add(new SMSCodeReaderCodeMap());
            modelBuilder.Configurations.Add(new SMSCodeReaderMap());
            modelBuilder.Configurations.Add(new SMSCodeReaderRespondentMap());
            modelBuilder.Configurations.Add(new SMSCodeReaderLotteryMap());
            modelBuilder.Configurations.Add(new PollMap());
            modelBuilder.Configurations.Add(new PollOptionMap());
            modelBuilder.Configurations.Add(new PollRespondentMap());
            modelBuilder.Configurations.Add(new PollLotteryMap());
            modelBuilder.Configurations.Add(new TransferMap());
            modelBuilder.Configurations.Add(new IntelligentSendMap());
            modelBuilder.Configurations.Add(new CorrespondingSendMap());
            modelBuilder.Configurations.Add(new UserLineMap());
            modelBuilder.Configurations.Add(new IrancellBtsMap());
            modelBuilder.Configurations.Add(new AgeAndSexSendMap());
            modelBuilder.Configurations.Add(new FrequentTopicMap());
            modelBuilder.Configurations.Add(new SpecialListMap());
            modelBuilder.Configurations.Add(new PostalCodeBankContactMap());
            modelBuilder.Configurations.Add(new PhoneBookEventMap());
            modelBuilder.Configurations.Add(new SMSEventMap());
            modelBuilder.Configurations.Add(new LineTariffMap  ());
            modelBuilder.Configurations.Add(new LineTariffPriceMap  ());
            modelBuilder.Configurations.Add(new GroupMap());
            modelBuilder.Configurations.Add(new IntelligentSecretaryMap());
            modelBuilder.Configurations.Add(new UserAccessCartableMap());
            modelBuilder.Configurations.Add(new AddToPhoneBookMap());
            modelBuilder.Configurations.Add(new OperatorCreditMap());
            modelBuilder.Configurations.Add(new RenewPanelRequestMap());
            modelBuilder.Configurations.Add(new PurchaseServiceSmsLineMap());
            modelBuilder.Configurations.Add(new CustomerClubContactMap());
            modelBuilder.Configurations.Add(new DiscountMap());
            modelBuilder.Configurations.Add(new BedehkaranInformationMap());
            // These three maps configure the entities behind the virtual coordinate and
            // postal-code sets declared above.
            modelBuilder.Configurations.Add(new CordinateMapMap());
            modelBuilder.Configurations.Add(new PostalcodeCordinateMappingMap());
            modelBuilder.Configurations.Add(new CordinateMapPostalcodesMap());
            modelBuilder.Configurations.Add(new TimeBaseTokenMap());
            modelBuilder.Configurations.Add(new SMSLinesSubjectsMap());
            modelBuilder.Configurations.Add(new SMSInOutBoxAlternativeSenderMap());
            modelBuilder.Configurations.Add(new BlackListedUserMap());
            modelBuilder.Configurations.Add(new UserOTPLineMap());
            modelBuilder.Configurations.Add(new PhonePadUserMap());
            modelBuilder.Configurations.Add(new SMSQRUserMap());
            modelBuilder.Configurations.Add(new SMSQRSendAndReceiveMap());
            modelBuilder.Configurations.Add(new ProviderHealthCheckListMap());
            modelBuilder.Configurations.Add(new ProviderHealthCheckFeedbackMap());
            modelBuilder.Configurations.Add(new UserServiceLinePatternMap());
            modelBuilder.Configurations.Add(new VoiceFileInformationMap());
            modelBuilder.Configurations.Add(new GiftCreditTransactionMap());
            modelBuilder.Configurations.Add(new MarketingUserPaymentMap());
            modelBuilder.Configurations.Add(new ResellerBenefitTransactionMap());
            modelBuilder.Configurations.Add(new CustomerContractMap());
            modelBuilder.Configurations.Add(new SMSCampaignMap());
            modelBuilder.Configurations.Add(new UserThresholdWarningReportsMap());
            modelBuilder.Configurations.Add(new WebServiceAPIKeyMap());
            modelBuilder.Configurations.Add(new LogMap());
            modelBuilder.Configurations.Add(new AndroidVersionMap());
            modelBuilder.Configurations.Add(new ContactSettingMap());
            modelBuilder.Configurations.Add(new KioskUserSettingMap());
            modelBuilder.Configurations.Add(new KioskSendSmsMap());
            // This map covers LBSRequest's columns, and the entity's two collections are then
            // dropped in DoUnMapEntityProperty.
            modelBuilder.Configurations.Add(new LBSRequestMap());
            modelBuilder.Configurations.Add(new PhoneBooksInGroupMap());
            modelBuilder.Configurations.Add(new SMSInOutBox_IntellegentScoreMap());
            modelBuilder.Configurations.Add(new ScoreMap());
            modelBuilder.Configurations.Add(new SliderSettingsMap());
            modelBuilder.Configurations.Add(new UserProductMap());
            modelBuilder.Configurations.Add(new CES_SurveyMap());
            modelBuilder.Configurations.Add(new WebServiceSmsLineNumbersMap());
            modelBuilder.Configurations.Add(new WebServiceSmsLineChangeMap());
            modelBuilder.Configurations.Add(new LineBlackListMap());
            modelBuilder.Configurations.Add(new TemplateMap());
            // Response to this issue
            // https://stackoverflow.com/questions/23154443/correct-way-to-ignore-pocoobject-properties-in-ef-6-0-code-first

            DoUnMapEntityProperty(modelBuilder);

            // Runs only after every map and ignore has been applied to the builder.
            base.OnModelCreating(modelBuilder);
        }


    }


}
