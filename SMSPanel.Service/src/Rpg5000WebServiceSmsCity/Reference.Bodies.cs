namespace SMSPanel.Service.Rpg5000WebServiceSmsCity {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk")]
    public partial class CellCountRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public long Province_ID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long City_ID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long PrePaid;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public long Women;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string FromBirthYear;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ToBirthYear;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string PreNumber;
        
        public CellCountRequestBody() {
        }
        
        public CellCountRequestBody(long Province_ID, long City_ID, long PrePaid, long Women, string FromBirthYear, string ToBirthYear, string PreNumber) {
            this.Province_ID = Province_ID;
            this.City_ID = City_ID;
            this.PrePaid = PrePaid;
            this.Women = Women;
            this.FromBirthYear = FromBirthYear;
            this.ToBirthYear = ToBirthYear;
            this.PreNumber = PreNumber;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk")]
    public partial class CellCountResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public long CellCountResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long PrePaid;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long Women;
        
        public CellCountResponseBody() {
        }
        
        public CellCountResponseBody(long CellCountResult, long PrePaid, long Women) {
            this.CellCountResult = CellCountResult;
            this.PrePaid = PrePaid;
            this.Women = Women;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk")]
    public partial class doSendCityBulkRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Username;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Password;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string ShortCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Message;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string SendDateTime;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public long FromRow;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public long SMSCount;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool SortNumber;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int PrePaid;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public int Province;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int City;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string Prefix;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public int Gender;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public int FromBirthYear;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public int ToBirthYear;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string FirstNumber;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string LastNumber;
        
        public doSendCityBulkRequestBody() {
        }
        
        public doSendCityBulkRequestBody(string Username, string Password, string ShortCode, string Message, string SendDateTime, long FromRow, long SMSCount, bool SortNumber, int PrePaid, int Province, int City, string Prefix, int Gender, int FromBirthYear, int ToBirthYear, string FirstNumber, string LastNumber) {
            this.Username = Username;
            this.Password = Password;
            this.ShortCode = ShortCode;
            this.Message = Message;
            this.SendDateTime = SendDateTime;
            this.FromRow = FromRow;
            this.SMSCount = SMSCount;
            this.SortNumber = SortNumber;
            this.PrePaid = PrePaid;
            this.Province = Province;
            this.City = City;
            this.Prefix = Prefix;
            this.Gender = Gender;
            this.FromBirthYear = FromBirthYear;
            this.ToBirthYear = ToBirthYear;
            this.FirstNumber = FirstNumber;
            this.LastNumber = LastNumber;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://rahyabbulk.ir/smsbulk")]
    public partial class doGetDelivery2ResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string doGetDelivery2Result;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long SentCount;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long DeliveredCount;
        
        public doGetDelivery2ResponseBody() {
        }
        
        public doGetDelivery2ResponseBody(string doGetDelivery2Result, long SentCount, long DeliveredCount) {
            this.doGetDelivery2Result = doGetDelivery2Result;
            this.SentCount = SentCount;
            this.DeliveredCount = DeliveredCount;
        }
    }
}
