using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SMSPanel.Domain.RahyabSendWebService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable]
    [DataContract(Name = "STC_SMSStatus", Namespace = "http://tempuri.org/")]
    public class STC_SMSStatus : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string RecipientNumberField;

        [OptionalField]
        private string DeliveryStatusField;

        [OptionalField]
        private string SendDateField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember(EmitDefaultValue = false)]
        public string RecipientNumber
        {
            get { return RecipientNumberField; }
            set
            {
                if ((object.ReferenceEquals(RecipientNumberField, value) != true))
                {
                    RecipientNumberField = value;
                    RaisePropertyChanged("RecipientNumber");
                }
            }
        }

        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string DeliveryStatus
        {
            get { return DeliveryStatusField; }
            set
            {
                if ((object.ReferenceEquals(DeliveryStatusField, value) != true))
                {
                    DeliveryStatusField = value;
                    RaisePropertyChanged("DeliveryStatus");
                }
            }
        }

        [DataMember(EmitDefaultValue = false, Order = 2)]
        public string SendDate
        {
            get { return SendDateField; }
            set
            {
                if ((object.ReferenceEquals(SendDateField, value) != true))
                {
                    SendDateField = value;
                    RaisePropertyChanged("SendDate");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
