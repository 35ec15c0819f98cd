namespace SMSPanel.Service.AvanakServiceReference
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "UploadMessageResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UploadMessageResponse
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public int UploadMessageResult;

        public UploadMessageResponse()
        {
        }
    }
}
