namespace SMSPanel.Service.Rpg5000WebServiceSmsCity {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk", ConfigurationName="Rpg5000WebServiceSmsCity.smscitySoap")]
    public interface smscitySoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/Province", ReplyAction="*")]
        ProvinceResponse Province(ProvinceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/Province", ReplyAction="*")]
        System.Threading.Tasks.Task<ProvinceResponse> ProvinceAsync(ProvinceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/City", ReplyAction="*")]
        CityResponse City(CityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/City", ReplyAction="*")]
        System.Threading.Tasks.Task<CityResponse> CityAsync(CityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/CellCount", ReplyAction="*")]
        CellCountResponse CellCount(CellCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/CellCount", ReplyAction="*")]
        System.Threading.Tasks.Task<CellCountResponse> CellCountAsync(CellCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/doSendCityBulk", ReplyAction="*")]
        doSendCityBulkResponse doSendCityBulk(doSendCityBulkRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/doSendCityBulk", ReplyAction="*")]
        System.Threading.Tasks.Task<doSendCityBulkResponse> doSendCityBulkAsync(doSendCityBulkRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/doGetDelivery", ReplyAction="*")]
        doGetDeliveryResponse doGetDelivery(doGetDeliveryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/doGetDelivery", ReplyAction="*")]
        System.Threading.Tasks.Task<doGetDeliveryResponse> doGetDeliveryAsync(doGetDeliveryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/doGetDelivery2", ReplyAction="*")]
        doGetDelivery2Response doGetDelivery2(doGetDelivery2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/doGetDelivery2", ReplyAction="*")]
        System.Threading.Tasks.Task<doGetDelivery2Response> doGetDelivery2Async(doGetDelivery2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/doGetCredit", ReplyAction="*")]
        doGetCreditResponse doGetCredit(doGetCreditRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/doGetCredit", ReplyAction="*")]
        System.Threading.Tasks.Task<doGetCreditResponse> doGetCreditAsync(doGetCreditRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/doApprove", ReplyAction="*")]
        doApproveResponse doApprove(doApproveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://rahyabbulk.ir/smsbulk/doApprove", ReplyAction="*")]
        System.Threading.Tasks.Task<doApproveResponse> doApproveAsync(doApproveRequest request);
    }
}
