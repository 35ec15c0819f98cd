namespace SMSPanel.Domain.RahyabSendWebService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SendWebServiceSoapClient : System.ServiceModel.ClientBase<SendWebServiceSoap>, SendWebServiceSoap {
        
        public SendWebServiceSoapClient() {
        }
        
        public SendWebServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SendWebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SendWebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SendWebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SendSMS_SingleResponse SendWebServiceSoap.SendSMS_Single(SendSMS_SingleRequest request) {
            return base.Channel.SendSMS_Single(request);
        }
        
        public bool SendSMS_Single(string strServiceID, string strServiceToken, string strMessageText, string strRecipientNumber, string strSenderNumber, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, ref string strResultMessage) {
            SendSMS_SingleRequest inValue = new SendSMS_SingleRequest();
            inValue.Body = new SendSMS_SingleRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.strMessageText = strMessageText;
            inValue.Body.strRecipientNumber = strRecipientNumber;
            inValue.Body.strSenderNumber = strSenderNumber;
            inValue.Body.strNumberUsername = strNumberUsername;
            inValue.Body.strNumberPassword = strNumberPassword;
            inValue.Body.strNumberCompany = strNumberCompany;
            inValue.Body.strIP = strIP;
            inValue.Body.strResultMessage = strResultMessage;
            SendSMS_SingleResponse retVal = ((SendWebServiceSoap)(this)).SendSMS_Single(inValue);
            strResultMessage = retVal.Body.strResultMessage;
            return retVal.Body.SendSMS_SingleResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SendSMS_SingleResponse> SendWebServiceSoap.SendSMS_SingleAsync(SendSMS_SingleRequest request) {
            return base.Channel.SendSMS_SingleAsync(request);
        }
        
        public System.Threading.Tasks.Task<SendSMS_SingleResponse> SendSMS_SingleAsync(string strServiceID, string strServiceToken, string strMessageText, string strRecipientNumber, string strSenderNumber, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, string strResultMessage) {
            SendSMS_SingleRequest inValue = new SendSMS_SingleRequest();
            inValue.Body = new SendSMS_SingleRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.strMessageText = strMessageText;
            inValue.Body.strRecipientNumber = strRecipientNumber;
            inValue.Body.strSenderNumber = strSenderNumber;
            inValue.Body.strNumberUsername = strNumberUsername;
            inValue.Body.strNumberPassword = strNumberPassword;
            inValue.Body.strNumberCompany = strNumberCompany;
            inValue.Body.strIP = strIP;
            inValue.Body.strResultMessage = strResultMessage;
            return ((SendWebServiceSoap)(this)).SendSMS_SingleAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SendSMS_Batch_NormalResponse SendWebServiceSoap.SendSMS_Batch_Normal(SendSMS_Batch_NormalRequest request) {
            return base.Channel.SendSMS_Batch_Normal(request);
        }
        
        public bool SendSMS_Batch_Normal(string strServiceID, string strServiceToken, string strMessageText, ArrayOfString arrRecipientNumbers, string strSenderNumber, string strNumberUsername, string strNumberPassword, string strNumberCompany, ref ArrayOfString arrBatch, ref string strResultMessage) {
            SendSMS_Batch_NormalRequest inValue = new SendSMS_Batch_NormalRequest();
            inValue.Body = new SendSMS_Batch_NormalRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.strMessageText = strMessageText;
            inValue.Body.arrRecipientNumbers = arrRecipientNumbers;
            inValue.Body.strSenderNumber = strSenderNumber;
            inValue.Body.strNumberUsername = strNumberUsername;
            inValue.Body.strNumberPassword = strNumberPassword;
            inValue.Body.strNumberCompany = strNumberCompany;
            inValue.Body.arrBatch = arrBatch;
            inValue.Body.strResultMessage = strResultMessage;
            SendSMS_Batch_NormalResponse retVal = ((SendWebServiceSoap)(this)).SendSMS_Batch_Normal(inValue);
            arrBatch = retVal.Body.arrBatch;
            strResultMessage = retVal.Body.strResultMessage;
            return retVal.Body.SendSMS_Batch_NormalResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SendSMS_Batch_NormalResponse> SendWebServiceSoap.SendSMS_Batch_NormalAsync(SendSMS_Batch_NormalRequest request) {
            return base.Channel.SendSMS_Batch_NormalAsync(request);
        }
        
        public System.Threading.Tasks.Task<SendSMS_Batch_NormalResponse> SendSMS_Batch_NormalAsync(string strServiceID, string strServiceToken, string strMessageText, ArrayOfString arrRecipientNumbers, string strSenderNumber, string strNumberUsername, string strNumberPassword, string strNumberCompany, ArrayOfString arrBatch, string strResultMessage) {
            SendSMS_Batch_NormalRequest inValue = new SendSMS_Batch_NormalRequest();
            inValue.Body = new SendSMS_Batch_NormalRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.strMessageText = strMessageText;
            inValue.Body.arrRecipientNumbers = arrRecipientNumbers;
            inValue.Body.strSenderNumber = strSenderNumber;
            inValue.Body.strNumberUsername = strNumberUsername;
            inValue.Body.strNumberPassword = strNumberPassword;
            inValue.Body.strNumberCompany = strNumberCompany;
            inValue.Body.arrBatch = arrBatch;
            inValue.Body.strResultMessage = strResultMessage;
            return ((SendWebServiceSoap)(this)).SendSMS_Batch_NormalAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SendSMS_LikeToLikeResponse SendWebServiceSoap.SendSMS_LikeToLike(SendSMS_LikeToLikeRequest request) {
            return base.Channel.SendSMS_LikeToLike(request);
        }
        
        public bool SendSMS_LikeToLike(string strServiceID, string strServiceToken, ArrayOfString arrMessageText, ArrayOfString arrRecipientNumbers, string strSenderNumber, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, ref string strResultMessage) {
            SendSMS_LikeToLikeRequest inValue = new SendSMS_LikeToLikeRequest();
            inValue.Body = new SendSMS_LikeToLikeRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.arrMessageText = arrMessageText;
            inValue.Body.arrRecipientNumbers = arrRecipientNumbers;
            inValue.Body.strSenderNumber = strSenderNumber;
            inValue.Body.strNumberUsername = strNumberUsername;
            inValue.Body.strNumberPassword = strNumberPassword;
            inValue.Body.strNumberCompany = strNumberCompany;
            inValue.Body.strIP = strIP;
            inValue.Body.strResultMessage = strResultMessage;
            SendSMS_LikeToLikeResponse retVal = ((SendWebServiceSoap)(this)).SendSMS_LikeToLike(inValue);
            strResultMessage = retVal.Body.strResultMessage;
            return retVal.Body.SendSMS_LikeToLikeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SendSMS_LikeToLikeResponse> SendWebServiceSoap.SendSMS_LikeToLikeAsync(SendSMS_LikeToLikeRequest request) {
            return base.Channel.SendSMS_LikeToLikeAsync(request);
        }
        
        public System.Threading.Tasks.Task<SendSMS_LikeToLikeResponse> SendSMS_LikeToLikeAsync(string strServiceID, string strServiceToken, ArrayOfString arrMessageText, ArrayOfString arrRecipientNumbers, string strSenderNumber, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, string strResultMessage) {
            SendSMS_LikeToLikeRequest inValue = new SendSMS_LikeToLikeRequest();
            inValue.Body = new SendSMS_LikeToLikeRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.arrMessageText = arrMessageText;
            inValue.Body.arrRecipientNumbers = arrRecipientNumbers;
            inValue.Body.strSenderNumber = strSenderNumber;
            inValue.Body.strNumberUsername = strNumberUsername;
            inValue.Body.strNumberPassword = strNumberPassword;
            inValue.Body.strNumberCompany = strNumberCompany;
            inValue.Body.strIP = strIP;
            inValue.Body.strResultMessage = strResultMessage;
            return ((SendWebServiceSoap)(this)).SendSMS_LikeToLikeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SendSMS_LikeToLike_FullResponse SendWebServiceSoap.SendSMS_LikeToLike_Full(SendSMS_LikeToLike_FullRequest request) {
            return base.Channel.SendSMS_LikeToLike_Full(request);
        }
        
        public STC_SMSSend[] SendSMS_LikeToLike_Full(string strServiceID, string strServiceToken, ArrayOfString arrMessageText, ArrayOfString arrRecipientNumbers, string strSenderNumber, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, ref string strResultMessage) {
            SendSMS_LikeToLike_FullRequest inValue = new SendSMS_LikeToLike_FullRequest();
            inValue.Body = new SendSMS_LikeToLike_FullRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.arrMessageText = arrMessageText;
            inValue.Body.arrRecipientNumbers = arrRecipientNumbers;
            inValue.Body.strSenderNumber = strSenderNumber;
            inValue.Body.strNumberUsername = strNumberUsername;
            inValue.Body.strNumberPassword = strNumberPassword;
            inValue.Body.strNumberCompany = strNumberCompany;
            inValue.Body.strIP = strIP;
            inValue.Body.strResultMessage = strResultMessage;
            SendSMS_LikeToLike_FullResponse retVal = ((SendWebServiceSoap)(this)).SendSMS_LikeToLike_Full(inValue);
            strResultMessage = retVal.Body.strResultMessage;
            return retVal.Body.SendSMS_LikeToLike_FullResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SendSMS_LikeToLike_FullResponse> SendWebServiceSoap.SendSMS_LikeToLike_FullAsync(SendSMS_LikeToLike_FullRequest request) {
            return base.Channel.SendSMS_LikeToLike_FullAsync(request);
        }
        
        public System.Threading.Tasks.Task<SendSMS_LikeToLike_FullResponse> SendSMS_LikeToLike_FullAsync(string strServiceID, string strServiceToken, ArrayOfString arrMessageText, ArrayOfString arrRecipientNumbers, string strSenderNumber, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, string strResultMessage) {
            SendSMS_LikeToLike_FullRequest inValue = new SendSMS_LikeToLike_FullRequest();
            inValue.Body = new SendSMS_LikeToLike_FullRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.arrMessageText = arrMessageText;
            inValue.Body.arrRecipientNumbers = arrRecipientNumbers;
            inValue.Body.strSenderNumber = strSenderNumber;
            inValue.Body.strNumberUsername = strNumberUsername;
            inValue.Body.strNumberPassword = strNumberPassword;
            inValue.Body.strNumberCompany = strNumberCompany;
            inValue.Body.strIP = strIP;
            inValue.Body.strResultMessage = strResultMessage;
            return ((SendWebServiceSoap)(this)).SendSMS_LikeToLike_FullAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StatusSMSResponse SendWebServiceSoap.StatusSMS(StatusSMSRequest request) {
            return base.Channel.StatusSMS(request);
        }
        
        public STC_SMSStatus[] StatusSMS(string strServiceID, string strServiceToken, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, string strBatchID, ref string strResultMessage) {
            StatusSMSRequest inValue = new StatusSMSRequest();
            inValue.Body = new StatusSMSRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.strNumberUsername = strNumberUsername;
            inValue.Body.strNumberPassword = strNumberPassword;
            inValue.Body.strNumberCompany = strNumberCompany;
            inValue.Body.strIP = strIP;
            inValue.Body.strBatchID = strBatchID;
            inValue.Body.strResultMessage = strResultMessage;
            StatusSMSResponse retVal = ((SendWebServiceSoap)(this)).StatusSMS(inValue);
            strResultMessage = retVal.Body.strResultMessage;
            return retVal.Body.StatusSMSResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<StatusSMSResponse> SendWebServiceSoap.StatusSMSAsync(StatusSMSRequest request) {
            return base.Channel.StatusSMSAsync(request);
        }
        
        public System.Threading.Tasks.Task<StatusSMSResponse> StatusSMSAsync(string strServiceID, string strServiceToken, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, string strBatchID, string strResultMessage) {
            StatusSMSRequest inValue = new StatusSMSRequest();
            inValue.Body = new StatusSMSRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.strNumberUsername = strNumberUsername;
            inValue.Body.strNumberPassword = strNumberPassword;
            inValue.Body.strNumberCompany = strNumberCompany;
            inValue.Body.strIP = strIP;
            inValue.Body.strBatchID = strBatchID;
            inValue.Body.strResultMessage = strResultMessage;
            return ((SendWebServiceSoap)(this)).StatusSMSAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SingleStatusSMSResponse SendWebServiceSoap.SingleStatusSMS(SingleStatusSMSRequest request) {
            return base.Channel.SingleStatusSMS(request);
        }
        
        public ArrayOfAnyType SingleStatusSMS(string strServiceID, string strServiceToken, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, string strSMSID, ref string strResultMessage) {
            SingleStatusSMSRequest inValue = new SingleStatusSMSRequest();
            inValue.Body = new SingleStatusSMSRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.strNumberUsername = strNumberUsername;
            inValue.Body.strNumberPassword = strNumberPassword;
            inValue.Body.strNumberCompany = strNumberCompany;
            inValue.Body.strIP = strIP;
            inValue.Body.strSMSID = strSMSID;
            inValue.Body.strResultMessage = strResultMessage;
            SingleStatusSMSResponse retVal = ((SendWebServiceSoap)(this)).SingleStatusSMS(inValue);
            strResultMessage = retVal.Body.strResultMessage;
            return retVal.Body.SingleStatusSMSResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SingleStatusSMSResponse> SendWebServiceSoap.SingleStatusSMSAsync(SingleStatusSMSRequest request) {
            return base.Channel.SingleStatusSMSAsync(request);
        }
        
        public System.Threading.Tasks.Task<SingleStatusSMSResponse> SingleStatusSMSAsync(string strServiceID, string strServiceToken, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, string strSMSID, string strResultMessage) {
            SingleStatusSMSRequest inValue = new SingleStatusSMSRequest();
            inValue.Body = new SingleStatusSMSRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.strNumberUsername = strNumberUsername;
            inValue.Body.strNumberPassword = strNumberPassword;
            inValue.Body.strNumberCompany = strNumberCompany;
            inValue.Body.strIP = strIP;
            inValue.Body.strSMSID = strSMSID;
            inValue.Body.strResultMessage = strResultMessage;
            return ((SendWebServiceSoap)(this)).SingleStatusSMSAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRemainCreditResponse SendWebServiceSoap.GetRemainCredit(GetRemainCreditRequest request) {
            return base.Channel.GetRemainCredit(request);
        }
        
        public string GetRemainCredit(string strServiceID, string strServiceToken, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, ref string strResultMessage) {
            GetRemainCreditRequest inValue = new GetRemainCreditRequest();
            inValue.Body = new GetRemainCreditRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.strNumberUsername = strNumberUsername;
            inValue.Body.strNumberPassword = strNumberPassword;
            inValue.Body.strNumberCompany = strNumberCompany;
            inValue.Body.strIP = strIP;
            inValue.Body.strResultMessage = strResultMessage;
            GetRemainCreditResponse retVal = ((SendWebServiceSoap)(this)).GetRemainCredit(inValue);
            strResultMessage = retVal.Body.strResultMessage;
            return retVal.Body.GetRemainCreditResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetRemainCreditResponse> SendWebServiceSoap.GetRemainCreditAsync(GetRemainCreditRequest request) {
            return base.Channel.GetRemainCreditAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetRemainCreditResponse> GetRemainCreditAsync(string strServiceID, string strServiceToken, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, string strResultMessage) {
            GetRemainCreditRequest inValue = new GetRemainCreditRequest();
            inValue.Body = new GetRemainCreditRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.strNumberUsername = strNumberUsername;
            inValue.Body.strNumberPassword = strNumberPassword;
            inValue.Body.strNumberCompany = strNumberCompany;
            inValue.Body.strIP = strIP;
            inValue.Body.strResultMessage = strResultMessage;
            return ((SendWebServiceSoap)(this)).GetRemainCreditAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IsBlackListResponse SendWebServiceSoap.IsBlackList(IsBlackListRequest request) {
            return base.Channel.IsBlackList(request);
        }
        
        public bool IsBlackList(string strServiceID, string strServiceToken, string strMobileNumber, out string strResultMessage) {
            IsBlackListRequest inValue = new IsBlackListRequest();
            inValue.Body = new IsBlackListRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.strMobileNumber = strMobileNumber;
            IsBlackListResponse retVal = ((SendWebServiceSoap)(this)).IsBlackList(inValue);
            strResultMessage = retVal.Body.strResultMessage;
            return retVal.Body.IsBlackListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<IsBlackListResponse> SendWebServiceSoap.IsBlackListAsync(IsBlackListRequest request) {
            return base.Channel.IsBlackListAsync(request);
        }
        
        public System.Threading.Tasks.Task<IsBlackListResponse> IsBlackListAsync(string strServiceID, string strServiceToken, string strMobileNumber, string strResultMessage) {
            IsBlackListRequest inValue = new IsBlackListRequest();
            inValue.Body = new IsBlackListRequestBody();
            inValue.Body.strServiceID = strServiceID;
            inValue.Body.strServiceToken = strServiceToken;
            inValue.Body.strMobileNumber = strMobileNumber;
            inValue.Body.strResultMessage = strResultMessage;
            return ((SendWebServiceSoap)(this)).IsBlackListAsync(inValue);
        }
    }
}
