#pragma warning disable 1591

namespace SMSPanel.Domain.RahyabSendWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RahyabSendWebService.SendWebServiceSoap")]
    public interface SendWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSMS_Single", ReplyAction="*")]
        SMSPanel.Domain.RahyabSendWebService.SendSMS_SingleResponse SendSMS_Single(SMSPanel.Domain.RahyabSendWebService.SendSMS_SingleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSMS_Single", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.RahyabSendWebService.SendSMS_SingleResponse> SendSMS_SingleAsync(SMSPanel.Domain.RahyabSendWebService.SendSMS_SingleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSMS_Batch_Normal", ReplyAction="*")]
        SMSPanel.Domain.RahyabSendWebService.SendSMS_Batch_NormalResponse SendSMS_Batch_Normal(SMSPanel.Domain.RahyabSendWebService.SendSMS_Batch_NormalRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSMS_Batch_Normal", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.RahyabSendWebService.SendSMS_Batch_NormalResponse> SendSMS_Batch_NormalAsync(SMSPanel.Domain.RahyabSendWebService.SendSMS_Batch_NormalRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSMS_LikeToLike", ReplyAction="*")]
        SMSPanel.Domain.RahyabSendWebService.SendSMS_LikeToLikeResponse SendSMS_LikeToLike(SMSPanel.Domain.RahyabSendWebService.SendSMS_LikeToLikeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSMS_LikeToLike", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.RahyabSendWebService.SendSMS_LikeToLikeResponse> SendSMS_LikeToLikeAsync(SMSPanel.Domain.RahyabSendWebService.SendSMS_LikeToLikeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSMS_LikeToLike_Full", ReplyAction="*")]
        SMSPanel.Domain.RahyabSendWebService.SendSMS_LikeToLike_FullResponse SendSMS_LikeToLike_Full(SMSPanel.Domain.RahyabSendWebService.SendSMS_LikeToLike_FullRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendSMS_LikeToLike_Full", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.RahyabSendWebService.SendSMS_LikeToLike_FullResponse> SendSMS_LikeToLike_FullAsync(SMSPanel.Domain.RahyabSendWebService.SendSMS_LikeToLike_FullRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/StatusSMS", ReplyAction="*")]
        SMSPanel.Domain.RahyabSendWebService.StatusSMSResponse StatusSMS(SMSPanel.Domain.RahyabSendWebService.StatusSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/StatusSMS", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.RahyabSendWebService.StatusSMSResponse> StatusSMSAsync(SMSPanel.Domain.RahyabSendWebService.StatusSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SingleStatusSMS", ReplyAction="*")]
        SMSPanel.Domain.RahyabSendWebService.SingleStatusSMSResponse SingleStatusSMS(SMSPanel.Domain.RahyabSendWebService.SingleStatusSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SingleStatusSMS", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.RahyabSendWebService.SingleStatusSMSResponse> SingleStatusSMSAsync(SMSPanel.Domain.RahyabSendWebService.SingleStatusSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRemainCredit", ReplyAction="*")]
        SMSPanel.Domain.RahyabSendWebService.GetRemainCreditResponse GetRemainCredit(SMSPanel.Domain.RahyabSendWebService.GetRemainCreditRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRemainCredit", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.RahyabSendWebService.GetRemainCreditResponse> GetRemainCreditAsync(SMSPanel.Domain.RahyabSendWebService.GetRemainCreditRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsBlackList", ReplyAction="*")]
        SMSPanel.Domain.RahyabSendWebService.IsBlackListResponse IsBlackList(SMSPanel.Domain.RahyabSendWebService.IsBlackListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IsBlackList", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.RahyabSendWebService.IsBlackListResponse> IsBlackListAsync(SMSPanel.Domain.RahyabSendWebService.IsBlackListRequest request);
    }
}

#pragma warning restore 1591
