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
    [DataContract(Name = "STC_SMSSend", Namespace = "http://tempuri.org/")]
    public class STC_SMSSend : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string SourceNumberField;
        
        [OptionalField]
        private string RecipientNumberField;

        [OptionalField]
        private string smsIdField;

        [OptionalField]
        private string StatusField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember(EmitDefaultValue = false)]
        public string SourceNumber
        {
            get { return SourceNumberField; }
            set
            {
                if ((object.ReferenceEquals(SourceNumberField, value) != true))
                {
                    SourceNumberField = value;
                    RaisePropertyChanged("SourceNumber");
                }
            }
        }

        [DataMember(EmitDefaultValue = false, Order = 1)]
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

        [DataMember(EmitDefaultValue = false, Order = 2)]
        public string smsId
        {
            get { return smsIdField; }
            set
            {
                if ((object.ReferenceEquals(smsIdField, value) != true))
                {
                    smsIdField = value;
                    RaisePropertyChanged("smsId");
                }
            }
        }

        [DataMember(EmitDefaultValue = false, Order = 3)]
        public string Status
        {
            get { return StatusField; }
            set
            {
                if ((object.ReferenceEquals(StatusField, value) != true))
                {
                    StatusField = value;
                    RaisePropertyChanged("Status");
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
