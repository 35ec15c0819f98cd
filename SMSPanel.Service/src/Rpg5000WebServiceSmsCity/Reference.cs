namespace SMSPanel.Service.Rpg5000WebServiceSmsCity {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCreditStatus", Namespace="http://rahyabbulk.ir/smsbulk")]
    public class GetCreditStatus : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private long ReturnIDField;
        
        private long SentCountField;
        
        private long DeliveredCountField;
        
        private double CreditChargedField;
        
        private double CreditReturnField;
        
        private System.DateTime CreditReturnDateField;

		[System.ComponentModel.Browsable(false)]
		public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
			get
			{
				return this.extensionDataField;
			}
			set
			{
				this.extensionDataField = value;
			}
		}


        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long ReturnID {
            get {
                return this.ReturnIDField;
            }
            set {
                if ((this.ReturnIDField.Equals(value) != true)) {
                    this.ReturnIDField = value;
                    this.RaisePropertyChanged("ReturnID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long SentCount {
            get {
                return this.SentCountField;
            }
            set {
                if ((this.SentCountField.Equals(value) != true)) {
                    this.SentCountField = value;
                    this.RaisePropertyChanged("SentCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public long DeliveredCount {
            get {
                return this.DeliveredCountField;
            }
            set {
                if ((this.DeliveredCountField.Equals(value) != true)) {
                    this.DeliveredCountField = value;
                    this.RaisePropertyChanged("DeliveredCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public double CreditCharged {
            get {
                return this.CreditChargedField;
            }
            set {
                if ((this.CreditChargedField.Equals(value) != true)) {
                    this.CreditChargedField = value;
                    this.RaisePropertyChanged("CreditCharged");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public double CreditReturn {
            get {
                return this.CreditReturnField;
            }
            set {
                if ((this.CreditReturnField.Equals(value) != true)) {
                    this.CreditReturnField = value;
                    this.RaisePropertyChanged("CreditReturn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.DateTime CreditReturnDate {
            get {
                return this.CreditReturnDateField;
            }
            set {
                if ((this.CreditReturnDateField.Equals(value) != true)) {
                    this.CreditReturnDateField = value;
                    this.RaisePropertyChanged("CreditReturnDate");
                }
            }
        }

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ProvinceRequestBody {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ProvinceRequest {

		[System.ServiceModel.MessageBodyMemberAttribute(Name="Province", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public ProvinceRequestBody Body;
        
        public ProvinceRequest() {
        }
        
        public ProvinceRequest(ProvinceRequestBody Body) {
            this.Body = Body;
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ProvinceResponse {

		[System.ServiceModel.MessageBodyMemberAttribute(Name="ProvinceResponse", Namespace="http://rahyabbulk.ir/smsbulk", Order=0)]
        public ProvinceResponseBody Body;
        
        public ProvinceResponse() {
        }
        
        public ProvinceResponse(ProvinceResponseBody Body) {
            this.Body = Body;
        }
    }
}
