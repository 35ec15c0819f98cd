using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SMSPanel.Domain.RahyabSendWebService
{
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable]
    [CollectionDataContract(Name = "ArrayOfAnyType", Namespace = "http://tempuri.org/", ItemName = "anyType")]
    public class ArrayOfAnyType : List<object>
    {
    }
}
