namespace SMSPanel.Service.AsanakWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/")]
    public class userCreditResult : baseResult {
        
        private int creditField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int credit {
            get {
                return this.creditField;
            }
            set {
                this.creditField = value;
                this.RaisePropertyChanged("credit");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/")]
    public class reportMessageIdsResponse : baseResult {
        
        private reportMessageIds[] reportMessageIdsField;
        
        [System.Xml.Serialization.XmlElementAttribute("reportMessageIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public reportMessageIds[] reportMessageIds {
            get {
                return this.reportMessageIdsField;
            }
            set {
                this.reportMessageIdsField = value;
                this.RaisePropertyChanged("reportMessageIds");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/")]
    public class getReceivedMsgResult : baseResult {
        
        private receivedMsg[] receivedMegsField;
        
        [System.Xml.Serialization.XmlElementAttribute("receivedMegs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public receivedMsg[] receivedMegs {
            get {
                return this.receivedMegsField;
            }
            set {
                this.receivedMegsField = value;
                this.RaisePropertyChanged("receivedMegs");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/")]
    public class getReportByMsgIdResult : baseResult {
        
        private reportItem[] reportItemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("reportItems", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public reportItem[] reportItems {
            get {
                return this.reportItemsField;
            }
            set {
                this.reportItemsField = value;
                this.RaisePropertyChanged("reportItems");
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getReceivedMsg", WrapperNamespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", IsWrapped=true)]
    public class getReceivedMsg {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public userCredential userCredential;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("destAddresses", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] destAddresses;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long fromTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int maxReturnedMsg;
        
        public getReceivedMsg() {
        }
        
        public getReceivedMsg(userCredential userCredential, string[] destAddresses, long fromTime, int maxReturnedMsg) {
            this.userCredential = userCredential;
            this.destAddresses = destAddresses;
            this.fromTime = fromTime;
            this.maxReturnedMsg = maxReturnedMsg;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendSmsToPort", WrapperNamespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", IsWrapped=true)]
    public class sendSmsToPort {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public userCredential userCredential;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("srcAddresses", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] srcAddresses;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("destAddresses", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] destAddresses;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("msgBody", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] msgBody;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("msgEncoding", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] msgEncoding;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute("sourcePorts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] sourcePorts;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute("destinationPorts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] destinationPorts;
        
        public sendSmsToPort() {
        }
        
        public sendSmsToPort(userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, int[] sourcePorts, int[] destinationPorts) {
            this.userCredential = userCredential;
            this.srcAddresses = srcAddresses;
            this.destAddresses = destAddresses;
            this.msgBody = msgBody;
            this.msgEncoding = msgEncoding;
            this.sourcePorts = sourcePorts;
            this.destinationPorts = destinationPorts;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendSms", WrapperNamespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", IsWrapped=true)]
    public class sendSms {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public userCredential userCredential;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("srcAddresses", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] srcAddresses;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("destAddresses", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] destAddresses;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("msgBody", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] msgBody;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("msgEncoding", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] msgEncoding;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute("orderIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] orderIds;
        
        public sendSms() {
        }
        
        public sendSms(userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, string[] orderIds) {
            this.userCredential = userCredential;
            this.srcAddresses = srcAddresses;
            this.destAddresses = destAddresses;
            this.msgBody = msgBody;
            this.msgEncoding = msgEncoding;
            this.orderIds = orderIds;
        }
    }
}
