using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System;
using System.Runtime.Serialization;
using Brameno.EasyPay.BillPayment;

namespace Brameno.EasyPay.Models
{
    [Serializable]
    public class EasyPayBaseResult
    {
        [DataMember]
        public bool IsSuccessful { get; set; }
        [DataMember]
        public string StatusMessage { get; set; }
    }
    #region Request Classes

    #region Enquiry Request
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    /// <remarks/>
    public class vagasAdminRequest
    {

        private string dateField;

        private string timeField;

        private string cardAcceptorField;

        private string terminalField;

        private string referenceField;

        private object itemField;

        /// <remarks/>
        public string date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        /// <remarks/>
        public string time
        {
            get
            {
                return this.timeField;
            }
            set
            {
                this.timeField = value;
            }
        }

        /// <remarks/>
        public string cardAcceptor
        {
            get
            {
                return this.cardAcceptorField;
            }
            set
            {
                this.cardAcceptorField = value;
            }
        }

        /// <remarks/>
        public string terminal
        {
            get
            {
                return this.terminalField;
            }
            set
            {
                this.terminalField = value;
            }
        }

        /// <remarks/>
        public string reference
        {
            get
            {
                return this.referenceField;
            }
            set
            {
                this.referenceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("billPaymentInfoRequest", typeof(billPaymentInfoRequest))]
        [System.Xml.Serialization.XmlElementAttribute("billPaymentSupportedPaymentTypeListRequest", typeof(billPaymentSupportedPaymentTypeListRequest))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }
    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class billPaymentInfoRequest
    {

        private identifier identifierField;

        /// <remarks/>
        public identifier identifier
        {
            get
            {
                return this.identifierField;
            }
            set
            {
                this.identifierField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class identifier
    {

        private string typeField;

        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class billPaymentSupportedPaymentTypeListRequest
    {

        private string batchNumberField;

        /// <remarks/>
        public string batchNumber
        {
            get
            {
                return this.batchNumberField;
            }
            set
            {
                this.batchNumberField = value;
            }
        }
    }
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    /// <remarks/>
    public class vagasAdminResponse
    {

        private string dateField;

        private string timeField;

        private string cardAcceptorField;

        private string terminalField;

        private string referenceField;

        private string responseCodeField;

        private string responseMessageField;

        private object itemField;

        /// <remarks/>
        public string date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        /// <remarks/>
        public string time
        {
            get
            {
                return this.timeField;
            }
            set
            {
                this.timeField = value;
            }
        }

        /// <remarks/>
        public string cardAcceptor
        {
            get
            {
                return this.cardAcceptorField;
            }
            set
            {
                this.cardAcceptorField = value;
            }
        }

        /// <remarks/>
        public string terminal
        {
            get
            {
                return this.terminalField;
            }
            set
            {
                this.terminalField = value;
            }
        }

        /// <remarks/>
        public string reference
        {
            get
            {
                return this.referenceField;
            }
            set
            {
                this.referenceField = value;
            }
        }

        /// <remarks/>
        public string responseCode
        {
            get
            {
                return this.responseCodeField;
            }
            set
            {
                this.responseCodeField = value;
            }
        }

        /// <remarks/>
        public string responseMessage
        {
            get
            {
                return this.responseMessageField;
            }
            set
            {
                this.responseMessageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("billPaymentInfoResponse", typeof(billPaymentInfoResponse))]
        [System.Xml.Serialization.XmlElementAttribute("billPaymentSupportedPaymentTypeListResponse", typeof(billPaymentSupportedPaymentTypeListResponse))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }
    #endregion

    #region Enquiry Reply
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    /// <remarks/>
    public class billPaymentInfoResponse
    {

        private string responseCodeField;

        private string responseMessageField;

        private string receiverField;

        private string payableField;

        private correctAmount correctAmountField;

        private minAmount minAmountField;

        private maxAmount maxAmountField;

        private field[] fieldsField;

        /// <remarks/>
        public string responseCode
        {
            get
            {
                return this.responseCodeField;
            }
            set
            {
                this.responseCodeField = value;
            }
        }

        /// <remarks/>
        public string responseMessage
        {
            get
            {
                return this.responseMessageField;
            }
            set
            {
                this.responseMessageField = value;
            }
        }

        /// <remarks/>
        public string receiver
        {
            get
            {
                return this.receiverField;
            }
            set
            {
                this.receiverField = value;
            }
        }

        /// <remarks/>
        public string payable
        {
            get
            {
                return this.payableField;
            }
            set
            {
                this.payableField = value;
            }
        }

        /// <remarks/>
        public correctAmount correctAmount
        {
            get
            {
                return this.correctAmountField;
            }
            set
            {
                this.correctAmountField = value;
            }
        }

        /// <remarks/>
        public minAmount minAmount
        {
            get
            {
                return this.minAmountField;
            }
            set
            {
                this.minAmountField = value;
            }
        }

        /// <remarks/>
        public maxAmount maxAmount
        {
            get
            {
                return this.maxAmountField;
            }
            set
            {
                this.maxAmountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("field", IsNullable = false)]
        public field[] fields
        {
            get
            {
                return this.fieldsField;
            }
            set
            {
                this.fieldsField = value;
            }
        }
    }
    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class correctAmount
    {

        private string currencyField;

        private string valueField;

        public correctAmount()
        {
            this.currencyField = "710";
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("710")]
        public string currency
        {
            get
            {
                return this.currencyField;
            }
            set
            {
                this.currencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class minAmount
    {

        private string currencyField;

        private string valueField;

        public minAmount()
        {
            this.currencyField = "710";
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("710")]
        public string currency
        {
            get
            {
                return this.currencyField;
            }
            set
            {
                this.currencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class maxAmount
    {

        private string currencyField;

        private string valueField;

        public maxAmount()
        {
            this.currencyField = "710";
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("710")]
        public string currency
        {
            get
            {
                return this.currencyField;
            }
            set
            {
                this.currencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class field
    {

        private string nameField;

        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class billPaymentSupportedPaymentTypeListResponse
    {

        private string responseCodeField;

        private string responseMessageField;

        private supportedPaymentIdentifiers supportedPaymentIdentifiersField;

        /// <remarks/>
        public string responseCode
        {
            get
            {
                return this.responseCodeField;
            }
            set
            {
                this.responseCodeField = value;
            }
        }

        /// <remarks/>
        public string responseMessage
        {
            get
            {
                return this.responseMessageField;
            }
            set
            {
                this.responseMessageField = value;
            }
        }

        /// <remarks/>
        public supportedPaymentIdentifiers supportedPaymentIdentifiers
        {
            get
            {
                return this.supportedPaymentIdentifiersField;
            }
            set
            {
                this.supportedPaymentIdentifiersField = value;
            }
        }
    }


    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class supportedPaymentIdentifiers
    {

        private paymentIdentifierType[] paymentIdentifierTypeField;

        private string batchNumberField;

        private string availableBatchesField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("paymentIdentifierType")]
        public paymentIdentifierType[] paymentIdentifierType
        {
            get
            {
                return this.paymentIdentifierTypeField;
            }
            set
            {
                this.paymentIdentifierTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string batchNumber
        {
            get
            {
                return this.batchNumberField;
            }
            set
            {
                this.batchNumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string availableBatches
        {
            get
            {
                return this.availableBatchesField;
            }
            set
            {
                this.availableBatchesField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class paymentIdentifierType
    {

        private string descriptionField;

        private paymentIdentifierFormat[] paymentIdentifierFormatField;

        private string idField;

        private string nameField;

        /// <remarks/>
        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("paymentIdentifierFormat")]
        public paymentIdentifierFormat[] paymentIdentifierFormat
        {
            get
            {
                return this.paymentIdentifierFormatField;
            }
            set
            {
                this.paymentIdentifierFormatField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class paymentIdentifierFormat
    {

        private string nameField;

        private string minLengthField;

        private string maxLengthField;

        private paymentIdentifierFormatDataType dataTypeField;


        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string minLength
        {
            get
            {
                return this.minLengthField;
            }
            set
            {
                this.minLengthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string maxLength
        {
            get
            {
                return this.maxLengthField;
            }
            set
            {
                this.maxLengthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public paymentIdentifierFormatDataType dataType
        {
            get
            {
                return this.dataTypeField;
            }
            set
            {
                this.dataTypeField = value;
            }
        }
    }
    #endregion

    #region Financial Request

    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    /// <remarks/>
    public class vagasFinancialRequest
    {

        private string dateField;

        private string timeField;

        private string cardAcceptorField;

        private string terminalField;

        private string referenceField;

        private string customerReferenceField;

        private object itemField;

        /// <remarks/>
        public string date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        /// <remarks/>
        public string time
        {
            get
            {
                return this.timeField;
            }
            set
            {
                this.timeField = value;
            }
        }

        /// <remarks/>
        public string cardAcceptor
        {
            get
            {
                return this.cardAcceptorField;
            }
            set
            {
                this.cardAcceptorField = value;
            }
        }

        /// <remarks/>
        public string terminal
        {
            get
            {
                return this.terminalField;
            }
            set
            {
                this.terminalField = value;
            }
        }

        /// <remarks/>
        public string reference
        {
            get
            {
                return this.referenceField;
            }
            set
            {
                this.referenceField = value;
            }
        }

        /// <remarks/>
        public string customerReference
        {
            get
            {
                return this.customerReferenceField;
            }
            set
            {
                this.customerReferenceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("billPaymentCancelRequest", typeof(billPaymentCancelRequest))]
        [System.Xml.Serialization.XmlElementAttribute("billPaymentRequest", typeof(billPaymentRequest))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class billPaymentCancelRequest
    {

        private object itemField;

        private string cancelReasonField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("originalRequest", typeof(originalRequest))]
        [System.Xml.Serialization.XmlElementAttribute("tranID", typeof(string))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        /// <remarks/>
        public string cancelReason
        {
            get
            {
                return this.cancelReasonField;
            }
            set
            {
                this.cancelReasonField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    /// <remarks/>
    public class originalRequest
    {

        private string referenceField;

        private string dateField;

        private string timeField;

        /// <remarks/>
        public string reference
        {
            get
            {
                return this.referenceField;
            }
            set
            {
                this.referenceField = value;
            }
        }

        /// <remarks/>
        public string date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        /// <remarks/>
        public string time
        {
            get
            {
                return this.timeField;
            }
            set
            {
                this.timeField = value;
            }
        }
    }
    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class billPaymentRequest
    {

        private payment paymentField;

        /// <remarks/>
        public payment payment
        {
            get
            {
                return this.paymentField;
            }
            set
            {
                this.paymentField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class payment
    {

        private identifier identifierField;

        private amount amountField;

        /// <remarks/>
        public identifier identifier
        {
            get
            {
                return this.identifierField;
            }
            set
            {
                this.identifierField = value;
            }
        }

        /// <remarks/>
        public amount amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class amount
    {

        private string currencyField;

        private string valueField;

        public amount()
        {
            this.currencyField = "710";
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("710")]
        public string currency
        {
            get
            {
                return this.currencyField;
            }
            set
            {
                this.currencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }



    #endregion

    #region Financial Response
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    /// <remarks/>
    public class vagasFinancialResponse
    {

        private string dateField;

        private string timeField;

        private string cardAcceptorField;

        private string terminalField;

        private string referenceField;

        private string customerReferenceField;

        private string responseCodeField;

        private string responseMessageField;

        private object itemField;

        /// <remarks/>
        public string date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        /// <remarks/>
        public string time
        {
            get
            {
                return this.timeField;
            }
            set
            {
                this.timeField = value;
            }
        }

        /// <remarks/>
        public string cardAcceptor
        {
            get
            {
                return this.cardAcceptorField;
            }
            set
            {
                this.cardAcceptorField = value;
            }
        }

        /// <remarks/>
        public string terminal
        {
            get
            {
                return this.terminalField;
            }
            set
            {
                this.terminalField = value;
            }
        }

        /// <remarks/>
        public string reference
        {
            get
            {
                return this.referenceField;
            }
            set
            {
                this.referenceField = value;
            }
        }

        /// <remarks/>
        public string customerReference
        {
            get
            {
                return this.customerReferenceField;
            }
            set
            {
                this.customerReferenceField = value;
            }
        }

        /// <remarks/>
        public string responseCode
        {
            get
            {
                return this.responseCodeField;
            }
            set
            {
                this.responseCodeField = value;
            }
        }

        /// <remarks/>
        public string responseMessage
        {
            get
            {
                return this.responseMessageField;
            }
            set
            {
                this.responseMessageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("billPaymentCancelResponse", typeof(billPaymentCancelResponse))]
        [System.Xml.Serialization.XmlElementAttribute("billPaymentResponse", typeof(billPaymentResponse))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class billPaymentCancelResponse
    {

        private string tranIDField;

        private string responseCodeField;

        private string responseMessageField;

        /// <remarks/>
        public string tranID
        {
            get
            {
                return this.tranIDField;
            }
            set
            {
                this.tranIDField = value;
            }
        }

        /// <remarks/>
        public string responseCode
        {
            get
            {
                return this.responseCodeField;
            }
            set
            {
                this.responseCodeField = value;
            }
        }

        /// <remarks/>
        public string responseMessage
        {
            get
            {
                return this.responseMessageField;
            }
            set
            {
                this.responseMessageField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class billPaymentResponse
    {

        private string tranIDField;

        private string responseCodeField;

        private string responseMessageField;

        private string easypayNumberField;

        private correctAmount correctAmountField;

        private string expiryDateField;

        /// <remarks/>
        public string tranID
        {
            get
            {
                return this.tranIDField;
            }
            set
            {
                this.tranIDField = value;
            }
        }

        /// <remarks/>
        public string responseCode
        {
            get
            {
                return this.responseCodeField;
            }
            set
            {
                this.responseCodeField = value;
            }
        }

        /// <remarks/>
        public string responseMessage
        {
            get
            {
                return this.responseMessageField;
            }
            set
            {
                this.responseMessageField = value;
            }
        }

        /// <remarks/>
        public string easypayNumber
        {
            get
            {
                return this.easypayNumberField;
            }
            set
            {
                this.easypayNumberField = value;
            }
        }

        /// <remarks/>
        public correctAmount correctAmount
        {
            get
            {
                return this.correctAmountField;
            }
            set
            {
                this.correctAmountField = value;
            }
        }

        /// <remarks/>
        public string expiryDate
        {
            get
            {
                return this.expiryDateField;
            }
            set
            {
                this.expiryDateField = value;
            }
        }
    }

    #endregion

    #region Financial Rep Request
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    /// <remarks/>
    public class vagasFinancialRepRequest
    {

        private string dateField;

        private string timeField;

        private string cardAcceptorField;

        private string terminalField;

        private string referenceField;

        private string customerReferenceField;

        private string repeatCountField;

        private object itemField;

        private billPaymentInject billPaymentInjectField;

        /// <remarks/>
        public string date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        /// <remarks/>
        public string time
        {
            get
            {
                return this.timeField;
            }
            set
            {
                this.timeField = value;
            }
        }

        /// <remarks/>
        public string cardAcceptor
        {
            get
            {
                return this.cardAcceptorField;
            }
            set
            {
                this.cardAcceptorField = value;
            }
        }

        /// <remarks/>
        public string terminal
        {
            get
            {
                return this.terminalField;
            }
            set
            {
                this.terminalField = value;
            }
        }

        /// <remarks/>
        public string reference
        {
            get
            {
                return this.referenceField;
            }
            set
            {
                this.referenceField = value;
            }
        }

        /// <remarks/>
        public string customerReference
        {
            get
            {
                return this.customerReferenceField;
            }
            set
            {
                this.customerReferenceField = value;
            }
        }

        /// <remarks/>
        public string repeatCount
        {
            get
            {
                return this.repeatCountField;
            }
            set
            {
                this.repeatCountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("billPaymentAdviceRequest", typeof(billPaymentAdviceRequest))]
        [System.Xml.Serialization.XmlElementAttribute("billPaymentCancelAdviceRequest", typeof(billPaymentCancelAdviceRequest))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        /// <remarks/>
        public billPaymentInject billPaymentInject
        {
            get
            {
                return this.billPaymentInjectField;
            }
            set
            {
                this.billPaymentInjectField = value;
            }
        }
    }
    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class billPaymentAdviceRequest
    {

        private originalRequest originalRequestField;

        private object[] itemsField;

        /// <remarks/>
        public originalRequest originalRequest
        {
            get
            {
                return this.originalRequestField;
            }
            set
            {
                this.originalRequestField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("reversalReason", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("tender", typeof(tender))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class tender
    {

        private amount amountField;

        private string tenderRefField;

        private string tenderPANField;

        private string fromAccountField;

        private tenderType typeField;

        /// <remarks/>
        public amount amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }

        /// <remarks/>
        public string tenderRef
        {
            get
            {
                return this.tenderRefField;
            }
            set
            {
                this.tenderRefField = value;
            }
        }

        /// <remarks/>
        public string tenderPAN
        {
            get
            {
                return this.tenderPANField;
            }
            set
            {
                this.tenderPANField = value;
            }
        }

        /// <remarks/>
        public string fromAccount
        {
            get
            {
                return this.fromAccountField;
            }
            set
            {
                this.fromAccountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tenderType type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class billPaymentCancelAdviceRequest
    {

        private originalRequest originalRequestField;

        private string reversalReasonField;

        /// <remarks/>
        public originalRequest originalRequest
        {
            get
            {
                return this.originalRequestField;
            }
            set
            {
                this.originalRequestField = value;
            }
        }

        /// <remarks/>
        public string reversalReason
        {
            get
            {
                return this.reversalReasonField;
            }
            set
            {
                this.reversalReasonField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class billPaymentInject
    {

        private string injectedByField;

        private string reasonField;

        /// <remarks/>
        public string injectedBy
        {
            get
            {
                return this.injectedByField;
            }
            set
            {
                this.injectedByField = value;
            }
        }

        /// <remarks/>
        public string reason
        {
            get
            {
                return this.reasonField;
            }
            set
            {
                this.reasonField = value;
            }
        }
    }

    #endregion

    #region Financial Rep Response
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    /// <remarks/>
    public class vagasFinancialRepResponse
    {

        private string dateField;

        private string timeField;

        private string cardAcceptorField;

        private string terminalField;

        private string referenceField;

        private string customerReferenceField;

        private string responseCodeField;

        private string responseMessageField;

        private object itemField;

        /// <remarks/>
        public string date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        /// <remarks/>
        public string time
        {
            get
            {
                return this.timeField;
            }
            set
            {
                this.timeField = value;
            }
        }

        /// <remarks/>
        public string cardAcceptor
        {
            get
            {
                return this.cardAcceptorField;
            }
            set
            {
                this.cardAcceptorField = value;
            }
        }

        /// <remarks/>
        public string terminal
        {
            get
            {
                return this.terminalField;
            }
            set
            {
                this.terminalField = value;
            }
        }

        /// <remarks/>
        public string reference
        {
            get
            {
                return this.referenceField;
            }
            set
            {
                this.referenceField = value;
            }
        }

        /// <remarks/>
        public string customerReference
        {
            get
            {
                return this.customerReferenceField;
            }
            set
            {
                this.customerReferenceField = value;
            }
        }

        /// <remarks/>
        public string responseCode
        {
            get
            {
                return this.responseCodeField;
            }
            set
            {
                this.responseCodeField = value;
            }
        }

        /// <remarks/>
        public string responseMessage
        {
            get
            {
                return this.responseMessageField;
            }
            set
            {
                this.responseMessageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("billPaymentAdviceResponse", typeof(billPaymentAdviceResponse))]
        [System.Xml.Serialization.XmlElementAttribute("billPaymentCancelAdviceResponse", typeof(billPaymentCancelAdviceResponse))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class billPaymentAdviceResponse
    {

        private string responseCodeField;

        private string responseMessageField;

        /// <remarks/>
        public string responseCode
        {
            get
            {
                return this.responseCodeField;
            }
            set
            {
                this.responseCodeField = value;
            }
        }

        /// <remarks/>
        public string responseMessage
        {
            get
            {
                return this.responseMessageField;
            }
            set
            {
                this.responseMessageField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class billPaymentCancelAdviceResponse
    {

        private string responseCodeField;

        private string responseMessageField;

        /// <remarks/>
        public string responseCode
        {
            get
            {
                return this.responseCodeField;
            }
            set
            {
                this.responseCodeField = value;
            }
        }

        /// <remarks/>
        public string responseMessage
        {
            get
            {
                return this.responseMessageField;
            }
            set
            {
                this.responseMessageField = value;
            }
        }
    }

    #endregion
    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class fields
    {

        private field[] fieldField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("field")]
        public field[] field
        {
            get
            {
                return this.fieldField;
            }
            set
            {
                this.fieldField = value;
            }
        }
    }


    #endregion

    /// <summary>
    /// Represents an result for easypay Payment Enqiry
    /// </summary>
    public class EasyPayInfoResult : EasyPayBaseResult
    {
        /// <summary>
        /// Gets or set the request Query for billPaymentInfoRequest or billPaymentSupportedPaymentTypeListRequest
        /// </summary>
        public vagasAdminRequest Request { get; set; }

        /// <summary>
        /// Gets or set the Response for billPaymentInfoResponse or billPaymentSupportedPaymentTypeListResponse
        /// </summary>
        public vagasAdminResponse Response { get; set; }

        /// <summary>
        /// Returns request as serialized XML
        /// </summary>
        /// <returns></returns>
        public string RequestXML()
        {
            return Request != null ? EasyPayUtils.XmlSerialize(Request) : string.Empty;
        }

        /// <summary>
        /// Returns response as serialized XML
        /// </summary>
        /// <returns></returns>
        public string ResponseXML()
        {
            return Response != null ? EasyPayUtils.XmlSerialize(Response) : string.Empty;
        }
    }
}
