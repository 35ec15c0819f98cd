namespace SMSPanel.Service.Rpg5000WebServiceSmsCity
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk")]
    public partial class ProvinceResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ProvinceResult;
        
        public ProvinceResponseBody()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CityResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CityResponse", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public CityResponseBody Body;
        
        public CityResponse()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk")]
    public partial class CityResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CityResult;
        
        public CityResponseBody()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CellCountResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CellCountResponse", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public CellCountResponseBody Body;
        
        public CellCountResponse()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class doSendCityBulkResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doSendCityBulkResponse", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public doSendCityBulkResponseBody Body;
        
        public doSendCityBulkResponse()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk")]
    public partial class doSendCityBulkResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string doSendCityBulkResult;
        
        public doSendCityBulkResponseBody()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class doGetDeliveryResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doGetDeliveryResponse", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public doGetDeliveryResponseBody Body;
        
        public doGetDeliveryResponse()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk")]
    public partial class doGetDeliveryResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string doGetDeliveryResult;
        
        public doGetDeliveryResponseBody()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class doGetDelivery2Response
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doGetDelivery2Response", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public doGetDelivery2ResponseBody Body;
        
        public doGetDelivery2Response()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class doGetCreditResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doGetCreditResponse", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public doGetCreditResponseBody Body;
        
        public doGetCreditResponse()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk")]
    public partial class doGetCreditResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public GetCreditStatus doGetCreditResult;
        
        public doGetCreditResponseBody()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class doApproveResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doApproveResponse", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public doApproveResponseBody Body;
        
        public doApproveResponse()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk")]
    public partial class doApproveResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string doApproveResult;
        
        public doApproveResponseBody()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CityRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="City", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public CityRequestBody Body = new CityRequestBody();
        
        public CityRequest()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CellCountRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CellCount", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public CellCountRequestBody Body = new CellCountRequestBody();
        
        public CellCountRequest()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class doSendCityBulkRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doSendCityBulk", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public doSendCityBulkRequestBody Body = new doSendCityBulkRequestBody();
        
        public doSendCityBulkRequest()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class doGetDeliveryRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doGetDelivery", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public doGetDeliveryRequestBody Body = new doGetDeliveryRequestBody();
        
        public doGetDeliveryRequest()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class doGetDelivery2Request
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doGetDelivery2", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public doGetDelivery2RequestBody Body = new doGetDelivery2RequestBody();
        
        public doGetDelivery2Request()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class doGetCreditRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doGetCredit", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public doGetCreditRequestBody Body = new doGetCreditRequestBody();
        
        public doGetCreditRequest()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class doApproveRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doApprove", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public doApproveRequestBody Body = new doApproveRequestBody();
        
        public doApproveRequest()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk")]
    public partial class CityRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public long Province_ID;
        
        public CityRequestBody()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk")]
    public partial class doGetDeliveryRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Username;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long ReturnID;
        
        public doGetDeliveryRequestBody()
        {
        }
        
        public doGetDeliveryRequestBody(string Username, long ReturnID)
        {
            this.Username = Username;
            this.ReturnID = ReturnID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk")]
    public partial class doGetDelivery2RequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Username;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long ReturnID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long SentCount;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public long DeliveredCount;
        
        public doGetDelivery2RequestBody()
        {
        }
        
        public doGetDelivery2RequestBody(string Username, long ReturnID, long SentCount, long DeliveredCount)
        {
            this.Username = Username;
            this.ReturnID = ReturnID;
            this.SentCount = SentCount;
            this.DeliveredCount = DeliveredCount;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk")]
    public partial class doGetCreditRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Username;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long ReturnID;
        
        public doGetCreditRequestBody()
        {
        }
        
        public doGetCreditRequestBody(string Username, long ReturnID)
        {
            this.Username = Username;
            this.ReturnID = ReturnID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk")]
    public partial class doApproveRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Username;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long ReturnID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool Approve;
        
        public doApproveRequestBody()
        {
        }
        
        public doApproveRequestBody(string Username, long ReturnID, bool Approve)
        {
            this.Username = Username;
            this.ReturnID = ReturnID;
            this.Approve = Approve;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "10.0.1619.0")]
    public interface smscitySoapChannel : smscitySoap, System.ServiceModel.IClientChannel
    {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class smscitySoapClient : System.ServiceModel.ClientBase<smscitySoap>, smscitySoap
    {
        
        public smscitySoapClient()
        {
        }
        
        public smscitySoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public smscitySoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public smscitySoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public smscitySoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ProvinceResponse smscitySoap.Province(ProvinceRequest request)
        {
            return base.Channel.Province(request);
        }
        
        public string Province()
        {
            ProvinceRequest inValue = new ProvinceRequest();
            inValue.Body = new ProvinceRequestBody();
            ProvinceResponse retVal = ((smscitySoap)(this)).Province(inValue);
            return retVal.Body.ProvinceResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ProvinceResponse> smscitySoap.ProvinceAsync(ProvinceRequest request)
        {
            return base.Channel.ProvinceAsync(request);
        }
        
        public System.Threading.Tasks.Task<ProvinceResponse> ProvinceAsync()
        {
            ProvinceRequest inValue = new ProvinceRequest();
            inValue.Body = new ProvinceRequestBody();
            return ((smscitySoap)(this)).ProvinceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CityResponse smscitySoap.City(CityRequest request)
        {
            return base.Channel.City(request);
        }
        
        public string City(long Province_ID)
        {
            CityRequest inValue = new CityRequest();
            inValue.Body = new CityRequestBody();
            inValue.Body.Province_ID = Province_ID;
            CityResponse retVal = ((smscitySoap)(this)).City(inValue);
            return retVal.Body.CityResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CityResponse> smscitySoap.CityAsync(CityRequest request)
        {
            return base.Channel.CityAsync(request);
        }
        
        public System.Threading.Tasks.Task<CityResponse> CityAsync(long Province_ID)
        {
            CityRequest inValue = new CityRequest();
            inValue.Body = new CityRequestBody();
            inValue.Body.Province_ID = Province_ID;
            return ((smscitySoap)(this)).CityAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CellCountResponse smscitySoap.CellCount(CellCountRequest request)
        {
            return base.Channel.CellCount(request);
        }
        
        public long CellCount(long Province_ID, long City_ID, ref long PrePaid, ref long Women, string FromBirthYear, string ToBirthYear, string PreNumber)
        {
            CellCountRequest inValue = new CellCountRequest();
            inValue.Body = new CellCountRequestBody();
            inValue.Body.Province_ID = Province_ID;
            inValue.Body.City_ID = City_ID;
            inValue.Body.PrePaid = PrePaid;
            inValue.Body.Women = Women;
            inValue.Body.FromBirthYear = FromBirthYear;
            inValue.Body.ToBirthYear = ToBirthYear;
            inValue.Body.PreNumber = PreNumber;
            CellCountResponse retVal = ((smscitySoap)(this)).CellCount(inValue);
            PrePaid = retVal.Body.PrePaid;
            Women = retVal.Body.Women;
            return retVal.Body.CellCountResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CellCountResponse> smscitySoap.CellCountAsync(CellCountRequest request)
        {
            return base.Channel.CellCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<CellCountResponse> CellCountAsync(long Province_ID, long City_ID, long PrePaid, long Women, string FromBirthYear, string ToBirthYear, string PreNumber)
        {
            CellCountRequest inValue = new CellCountRequest();
            inValue.Body = new CellCountRequestBody();
            inValue.Body.Province_ID = Province_ID;
            inValue.Body.City_ID = City_ID;
            inValue.Body.PrePaid = PrePaid;
            inValue.Body.Women = Women;
            inValue.Body.FromBirthYear = FromBirthYear;
            inValue.Body.ToBirthYear = ToBirthYear;
            inValue.Body.PreNumber = PreNumber;
            return ((smscitySoap)(this)).CellCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doSendCityBulkResponse smscitySoap.doSendCityBulk(doSendCityBulkRequest request)
        {
            return base.Channel.doSendCityBulk(request);
        }
        
        public string doSendCityBulk(string Username, string Password, string ShortCode, string Message, string SendDateTime, long FromRow, long SMSCount, bool SortNumber, int PrePaid, int Province, int City, string Prefix, int Gender, int FromBirthYear, int ToBirthYear, string FirstNumber, string LastNumber)
        {
            doSendCityBulkRequest inValue = new doSendCityBulkRequest();
            inValue.Body = new doSendCityBulkRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.ShortCode = ShortCode;
            inValue.Body.Message = Message;
            inValue.Body.SendDateTime = SendDateTime;
            inValue.Body.FromRow = FromRow;
            inValue.Body.SMSCount = SMSCount;
            inValue.Body.SortNumber = SortNumber;
            inValue.Body.PrePaid = PrePaid;
            inValue.Body.Province = Province;
            inValue.Body.City = City;
            inValue.Body.Prefix = Prefix;
            inValue.Body.Gender = Gender;
            inValue.Body.FromBirthYear = FromBirthYear;
            inValue.Body.ToBirthYear = ToBirthYear;
            inValue.Body.FirstNumber = FirstNumber;
            inValue.Body.LastNumber = LastNumber;
            doSendCityBulkResponse retVal = ((smscitySoap)(this)).doSendCityBulk(inValue);
            return retVal.Body.doSendCityBulkResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doSendCityBulkResponse> smscitySoap.doSendCityBulkAsync(doSendCityBulkRequest request)
        {
            return base.Channel.doSendCityBulkAsync(request);
        }
        
        public System.Threading.Tasks.Task<doSendCityBulkResponse> doSendCityBulkAsync(string Username, string Password, string ShortCode, string Message, string SendDateTime, long FromRow, long SMSCount, bool SortNumber, int PrePaid, int Province, int City, string Prefix, int Gender, int FromBirthYear, int ToBirthYear, string FirstNumber, string LastNumber)
        {
            doSendCityBulkRequest inValue = new doSendCityBulkRequest();
            inValue.Body = new doSendCityBulkRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.Password = Password;
            inValue.Body.ShortCode = ShortCode;
            inValue.Body.Message = Message;
            inValue.Body.SendDateTime = SendDateTime;
            inValue.Body.FromRow = FromRow;
            inValue.Body.SMSCount = SMSCount;
            inValue.Body.SortNumber = SortNumber;
            inValue.Body.PrePaid = PrePaid;
            inValue.Body.Province = Province;
            inValue.Body.City = City;
            inValue.Body.Prefix = Prefix;
            inValue.Body.Gender = Gender;
            inValue.Body.FromBirthYear = FromBirthYear;
            inValue.Body.ToBirthYear = ToBirthYear;
            inValue.Body.FirstNumber = FirstNumber;
            inValue.Body.LastNumber = LastNumber;
            return ((smscitySoap)(this)).doSendCityBulkAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doGetDeliveryResponse smscitySoap.doGetDelivery(doGetDeliveryRequest request)
        {
            return base.Channel.doGetDelivery(request);
        }
        
        public string doGetDelivery(string Username, long ReturnID)
        {
            doGetDeliveryRequest inValue = new doGetDeliveryRequest();
            inValue.Body = new doGetDeliveryRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.ReturnID = ReturnID;
            doGetDeliveryResponse retVal = ((smscitySoap)(this)).doGetDelivery(inValue);
            return retVal.Body.doGetDeliveryResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doGetDeliveryResponse> smscitySoap.doGetDeliveryAsync(doGetDeliveryRequest request)
        {
            return base.Channel.doGetDeliveryAsync(request);
        }
        
        public System.Threading.Tasks.Task<doGetDeliveryResponse> doGetDeliveryAsync(string Username, long ReturnID)
        {
            doGetDeliveryRequest inValue = new doGetDeliveryRequest();
            inValue.Body = new doGetDeliveryRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.ReturnID = ReturnID;
            return ((smscitySoap)(this)).doGetDeliveryAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doGetDelivery2Response smscitySoap.doGetDelivery2(doGetDelivery2Request request)
        {
            return base.Channel.doGetDelivery2(request);
        }
        
        public string doGetDelivery2(string Username, long ReturnID, ref long SentCount, ref long DeliveredCount)
        {
            doGetDelivery2Request inValue = new doGetDelivery2Request();
            inValue.Body = new doGetDelivery2RequestBody();
            inValue.Body.Username = Username;
            inValue.Body.ReturnID = ReturnID;
            inValue.Body.SentCount = SentCount;
            inValue.Body.DeliveredCount = DeliveredCount;
            doGetDelivery2Response retVal = ((smscitySoap)(this)).doGetDelivery2(inValue);
            SentCount = retVal.Body.SentCount;
            DeliveredCount = retVal.Body.DeliveredCount;
            return retVal.Body.doGetDelivery2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doGetDelivery2Response> smscitySoap.doGetDelivery2Async(doGetDelivery2Request request)
        {
            return base.Channel.doGetDelivery2Async(request);
        }
        
        public System.Threading.Tasks.Task<doGetDelivery2Response> doGetDelivery2Async(string Username, long ReturnID, long SentCount, long DeliveredCount)
        {
            doGetDelivery2Request inValue = new doGetDelivery2Request();
            inValue.Body = new doGetDelivery2RequestBody();
            inValue.Body.Username = Username;
            inValue.Body.ReturnID = ReturnID;
            inValue.Body.SentCount = SentCount;
            inValue.Body.DeliveredCount = DeliveredCount;
            return ((smscitySoap)(this)).doGetDelivery2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doGetCreditResponse smscitySoap.doGetCredit(doGetCreditRequest request)
        {
            return base.Channel.doGetCredit(request);
        }
        
        public GetCreditStatus doGetCredit(string Username, long ReturnID)
        {
            doGetCreditRequest inValue = new doGetCreditRequest();
            inValue.Body = new doGetCreditRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.ReturnID = ReturnID;
            doGetCreditResponse retVal = ((smscitySoap)(this)).doGetCredit(inValue);
            return retVal.Body.doGetCreditResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doGetCreditResponse> smscitySoap.doGetCreditAsync(doGetCreditRequest request)
        {
            return base.Channel.doGetCreditAsync(request);
        }
        
        public System.Threading.Tasks.Task<doGetCreditResponse> doGetCreditAsync(string Username, long ReturnID)
        {
            doGetCreditRequest inValue = new doGetCreditRequest();
            inValue.Body = new doGetCreditRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.ReturnID = ReturnID;
            return ((smscitySoap)(this)).doGetCreditAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doApproveResponse smscitySoap.doApprove(doApproveRequest request)
        {
            return base.Channel.doApprove(request);
        }
        
        public string doApprove(string Username, long ReturnID, bool Approve)
        {
            doApproveRequest inValue = new doApproveRequest();
            inValue.Body = new doApproveRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.ReturnID = ReturnID;
            inValue.Body.Approve = Approve;
            doApproveResponse retVal = ((smscitySoap)(this)).doApprove(inValue);
            return retVal.Body.doApproveResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doApproveResponse> smscitySoap.doApproveAsync(doApproveRequest request)
        {
            return base.Channel.doApproveAsync(request);
        }
        
        public System.Threading.Tasks.Task<doApproveResponse> doApproveAsync(string Username, long ReturnID, bool Approve)
        {
            doApproveRequest inValue = new doApproveRequest();
            inValue.Body = new doApproveRequestBody();
            inValue.Body.Username = Username;
            inValue.Body.ReturnID = ReturnID;
            inValue.Body.Approve = Approve;
            return ((smscitySoap)(this)).doApproveAsync(inValue);
        }
    }
}
