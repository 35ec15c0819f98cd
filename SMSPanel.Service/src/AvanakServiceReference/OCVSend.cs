namespace SMSPanel.Service.AvanakServiceReference
{
    // WebService3SoapClient hands this type back from its operations, but nothing in the Service
    // reads a field of it, so it declares none; the XmlSerializer skips the elements it does not know.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class OCVSend
    {
    }
}
