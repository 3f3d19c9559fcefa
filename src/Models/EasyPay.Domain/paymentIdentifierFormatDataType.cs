using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Brameno.EasyPay.Models
{
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    public enum paymentIdentifierFormatDataType
    {
        a,
        n,
        an,
        @as,
        ns,
        ans,
    }
}
