/*
 * Holds the request and response objects for one payment and for its advice, and turns each into
 * XML on demand through EasyPayUtils.XmlSerialize. Each of the four XML methods checks only its
 * own property, so a result that has a payment but no advice still yields payment XML.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Brameno.EasyPay.BillPayment;

namespace Brameno.EasyPay.Models
{
    [Serializable]
    public class EasyPayPaymentResult : EasyPayBaseResult
    {
        [DataMember]
        public vagasFinancialRequest PaymentRequest { get; set; }
        [DataMember]
        public vagasFinancialResponse Payment { get; set; }
        [DataMember]
        public vagasFinancialRepRequest AdviceRequest { get; set; }
        [DataMember]
        public vagasFinancialRepResponse Advice { get; set; }

        /// <summary>
        /// Yields an empty string rather than null when no request is set, so the result can be
        /// logged or stored directly.
        /// </summary>
        public string PaymentRequestXML()
        {
            if (PaymentRequest != null)
            {
                return EasyPayUtils.XmlSerialize(PaymentRequest);
            }
            return string.Empty;
        }

        public string PaymentResponseXML()
        {
            if (Payment != null)
            {
                return EasyPayUtils.XmlSerialize(Payment);
            }
            return string.Empty;
        }

        /// <summary>
        /// Follows the same empty-string rule for the advice pair, which stays unset when no advice
        /// was sent.
        /// </summary>
        public string AdviceRequestXML()
        {
            if (AdviceRequest != null)
            {
                return EasyPayUtils.XmlSerialize(AdviceRequest);
            }
            return string.Empty;
        }

        public string AdviceResponseXML()
        {
            if (Advice != null)
            {
                return EasyPayUtils.XmlSerialize(Advice);
            }
            return string.Empty;
        }
    }
}
