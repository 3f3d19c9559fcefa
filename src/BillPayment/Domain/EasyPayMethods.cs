/*
 * Names the EasyPay operations, including payment, info, cancel and their positive and negative
 * advices, plus an Error member.
 */
namespace Brameno.EasyPay.BillPayment
{
    public enum EasyPayMethods
    {
        BillPaymentRequest,
        BillPaymentInfoRequest,
        BillPaymentPositiveAdviceRequest,
        BillPaymentNegativeAdviceRequest,
        BillPaymentCancelRequest,
        BillPaymentCancelPositiveAdviceRequest,
        BillPaymentCancelNegativeAdviceRequest,
        Error
    }
}
