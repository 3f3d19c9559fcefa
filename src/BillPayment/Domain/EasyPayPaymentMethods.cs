/*
 * Distinguishes the two payment methods: credit card and EFT.
 */
namespace Brameno.EasyPay.BillPayment
{
    public enum EasyPayPaymentMethods
    {
        CreditCard,
        EFT
    }
}
