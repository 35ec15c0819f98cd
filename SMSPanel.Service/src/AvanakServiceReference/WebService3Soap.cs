namespace SMSPanel.Service.AvanakServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AvanakServiceReference.WebService3Soap")]
    public interface WebService3Soap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Register", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int Register(string userName, string password, string fullname, string mobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Register", ReplyAction="*")]
        System.Threading.Tasks.Task<int> RegisterAsync(string userName, string password, string fullname, string mobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RecoverPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Result RecoverPassword(string userName, string mobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RecoverPassword", ReplyAction="*")]
        System.Threading.Tasks.Task<Result> RecoverPasswordAsync(string userName, string mobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChangePassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Result ChangePassword(string userName, string password, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChangePassword", ReplyAction="*")]
        System.Threading.Tasks.Task<Result> ChangePasswordAsync(string userName, string password, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Profile GetProfile(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetProfile", ReplyAction="*")]
        System.Threading.Tasks.Task<Profile> GetProfileAsync(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadMessageBase64", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int UploadMessageBase64(string userName, string password, string title, string base64, bool Persist, string CallFromMobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadMessageBase64", ReplyAction="*")]
        System.Threading.Tasks.Task<int> UploadMessageBase64Async(string userName, string password, string title, string base64, bool Persist, string CallFromMobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadMessage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UploadMessageResponse UploadMessage(UploadMessageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadMessage", ReplyAction="*")]
        System.Threading.Tasks.Task<UploadMessageResponse> UploadMessageAsync(UploadMessageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GenerateTTS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GenerateTTS(string userName, string password, string speaker, string text, string title, string CallFromMobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GenerateTTS", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GenerateTTSAsync(string userName, string password, string speaker, string text, string title, string CallFromMobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GenerateTTS2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TTSResult GenerateTTS2(string userName, string password, string speaker, string text, string title, string CallFromMobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GenerateTTS2", ReplyAction="*")]
        System.Threading.Tasks.Task<TTSResult> GenerateTTS2Async(string userName, string password, string speaker, string text, string title, string CallFromMobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteMessage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteMessage(string userName, string password, int messageId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteMessage", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> DeleteMessageAsync(string userName, string password, int messageId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateCampaign", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long CreateCampaign(string userName, string password, string title, string numbers, int maxTryCount, int minuteBetweenTries, string startDate, string startTime, string endDate, string endTime, int messageId, bool removeInvalids, int serverId, bool autoStart, bool vote);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateCampaign", ReplyAction="*")]
        System.Threading.Tasks.Task<long> CreateCampaignAsync(string userName, string password, string title, string numbers, int maxTryCount, int minuteBetweenTries, string startDate, string startTime, string endDate, string endTime, int messageId, bool removeInvalids, int serverId, bool autoStart, bool vote);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateCampaignGIS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long CreateCampaignGIS(string userName, string password, string title, string numbers, string GISCroods, int maxTryCount, int minuteBetweenTries, string startDate, string startTime, string endDate, string endTime, int messageId, bool removeInvalids, int serverId, bool autoStart, bool vote);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CreateCampaignGIS", ReplyAction="*")]
        System.Threading.Tasks.Task<long> CreateCampaignGISAsync(string userName, string password, string title, string numbers, string GISCroods, int maxTryCount, int minuteBetweenTries, string startDate, string startTime, string endDate, string endTime, int messageId, bool removeInvalids, int serverId, bool autoStart, bool vote);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/StartCampaign", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long StartCampaign(string userName, string password, long campaignId, string title, int minuteBetweenTries, int maxTryCount, string startDate, string endDate, string startTime, string endTime, int serverid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/StartCampaign", ReplyAction="*")]
        System.Threading.Tasks.Task<long> StartCampaignAsync(string userName, string password, long campaignId, string title, int minuteBetweenTries, int maxTryCount, string startDate, string endDate, string startTime, string endTime, int serverid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/StopCampaign", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool StopCampaign(string userName, string password, long campaignId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/StopCampaign", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> StopCampaignAsync(string userName, string password, long campaignId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignsByDate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Campaign[] GetCampaignsByDate(string userName, string password, string fromDate, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignsByDate", ReplyAction="*")]
        System.Threading.Tasks.Task<Campaign[]> GetCampaignsByDateAsync(string userName, string password, string fromDate, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Campaign GetCampaignById(string userName, string password, long campaignId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignById", ReplyAction="*")]
        System.Threading.Tasks.Task<Campaign> GetCampaignByIdAsync(string userName, string password, long campaignId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignNumbersByCampaignId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Numbers[] GetCampaignNumbersByCampaignId(string userName, string password, long campaignId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignNumbersByCampaignId", ReplyAction="*")]
        System.Threading.Tasks.Task<Numbers[]> GetCampaignNumbersByCampaignIdAsync(string userName, string password, long campaignId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignNumbersBySubscribeId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Numbers GetCampaignNumbersBySubscribeId(string userName, string password, long subscribeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignNumbersBySubscribeId", ReplyAction="*")]
        System.Threading.Tasks.Task<Numbers> GetCampaignNumbersBySubscribeIdAsync(string userName, string password, long subscribeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignNumbersByMessageId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Numbers[] GetCampaignNumbersByMessageId(string userName, string password, long messageId, int lastid, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignNumbersByMessageId", ReplyAction="*")]
        System.Threading.Tasks.Task<Numbers[]> GetCampaignNumbersByMessageIdAsync(string userName, string password, long messageId, int lastid, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignNumbersBySendDate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Numbers[] GetCampaignNumbersBySendDate(string userName, string password, string fromDate, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignNumbersBySendDate", ReplyAction="*")]
        System.Threading.Tasks.Task<Numbers[]> GetCampaignNumbersBySendDateAsync(string userName, string password, string fromDate, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignNumbersDataByIds", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Numbers[] GetCampaignNumbersDataByIds(string userName, string password, string campaignNumberIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignNumbersDataByIds", ReplyAction="*")]
        System.Threading.Tasks.Task<Numbers[]> GetCampaignNumbersDataByIdsAsync(string userName, string password, string campaignNumberIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignNumberStatusById", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCampaignNumberStatusByIdResponse GetCampaignNumberStatusById(GetCampaignNumberStatusByIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignNumberStatusById", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCampaignNumberStatusByIdResponse> GetCampaignNumberStatusByIdAsync(GetCampaignNumberStatusByIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignNumbersStatusByIds", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int[] GetCampaignNumbersStatusByIds(string userName, string password, string campaignNumberIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCampaignNumbersStatusByIds", ReplyAction="*")]
        System.Threading.Tasks.Task<int[]> GetCampaignNumbersStatusByIdsAsync(string userName, string password, string campaignNumberIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/QuickSend", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int QuickSend(string userName, string password, int messageId, string number, bool vote, int serverid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/QuickSend", ReplyAction="*")]
        System.Threading.Tasks.Task<int> QuickSendAsync(string userName, string password, int messageId, string number, bool vote, int serverid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/QuickSendWithTTS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int QuickSendWithTTS(string userName, string password, string text, string number, bool vote, int serverid, string CallFromMobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/QuickSendWithTTS", ReplyAction="*")]
        System.Threading.Tasks.Task<int> QuickSendWithTTSAsync(string userName, string password, string text, string number, bool vote, int serverid, string CallFromMobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendOTP", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SendOTP(string userName, string password, int Length, string number, string text, int serverid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendOTP", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendOTPAsync(string userName, string password, int Length, string number, string text, int serverid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendOCV", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        OCVSend SendOCV(string userName, string password, string number, string callbackUrl, int serverid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendOCV", ReplyAction="*")]
        System.Threading.Tasks.Task<OCVSend> SendOCVAsync(string userName, string password, string number, string callbackUrl, int serverid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetQuickSend", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetQuickSendResponse GetQuickSend(GetQuickSendRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetQuickSend", ReplyAction="*")]
        System.Threading.Tasks.Task<GetQuickSendResponse> GetQuickSendAsync(GetQuickSendRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTotalCostByDate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        decimal GetTotalCostByDate(string userName, string password, string fromDate, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTotalCostByDate", ReplyAction="*")]
        System.Threading.Tasks.Task<decimal> GetTotalCostByDateAsync(string userName, string password, string fromDate, string toDate);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/GetMessage", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        Message GetMessage(string userName, string password, int messageId);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/GetMessage", ReplyAction = "*")]
        System.Threading.Tasks.Task<Message> GetMessageAsync(string userName, string password, int messageId);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/GetMessages", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        Message[] GetMessages(string userName, string password);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/GetMessages", ReplyAction = "*")]
        System.Threading.Tasks.Task<Message[]> GetMessagesAsync(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMessagesByPage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MessagesByPage GetMessagesByPage(string userName, string password, bool showPersist, int count, int currentpage, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMessagesByPage", ReplyAction="*")]
        System.Threading.Tasks.Task<MessagesByPage> GetMessagesByPageAsync(string userName, string password, bool showPersist, int count, int currentpage, string order);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DownloadMessage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DownloadMessageResponse DownloadMessage(DownloadMessageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DownloadMessage", ReplyAction="*")]
        System.Threading.Tasks.Task<DownloadMessageResponse> DownloadMessageAsync(DownloadMessageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCredit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        decimal GetCredit(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCredit", ReplyAction="*")]
        System.Threading.Tasks.Task<decimal> GetCreditAsync(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetExpirationDate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetExpirationDate(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetExpirationDate", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetExpirationDateAsync(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPrices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PriceViewModel GetPrices(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPrices", ReplyAction="*")]
        System.Threading.Tasks.Task<PriceViewModel> GetPricesAsync(string userName, string password);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/GetAccountInfo", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        UserInfo GetAccountInfo(string userName, string password);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/GetAccountInfo", ReplyAction = "*")]
        System.Threading.Tasks.Task<UserInfo> GetAccountInfoAsync(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTransactions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Transactions[] GetTransactions(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTransactions", ReplyAction="*")]
        System.Threading.Tasks.Task<Transactions[]> GetTransactionsAsync(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddTicket", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddTicket(string userName, string password, string title, string text, int priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddTicket", ReplyAction="*")]
        System.Threading.Tasks.Task<int> AddTicketAsync(string userName, string password, string title, string text, int priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTickets", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Ticket[] GetTickets(string userName, string password, int lastId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTickets", ReplyAction="*")]
        System.Threading.Tasks.Task<Ticket[]> GetTicketsAsync(string userName, string password, int lastId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTicketStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetTicketStatus(string userName, string password, int ticketId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTicketStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetTicketStatusAsync(string userName, string password, int ticketId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MakeSecureCall", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int MakeSecureCall(string userName, string password, string srcNumber, string dstNumber, int holdMessageId, int serverId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MakeSecureCall", ReplyAction="*")]
        System.Threading.Tasks.Task<int> MakeSecureCallAsync(string userName, string password, string srcNumber, string dstNumber, int holdMessageId, int serverId);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/GetAreaByNumber", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        int GetAreaByNumber(string userName, string password, string number);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/GetAreaByNumber", ReplyAction = "*")]
        System.Threading.Tasks.Task<int> GetAreaByNumberAsync(string userName, string password, string number);
    }
}
