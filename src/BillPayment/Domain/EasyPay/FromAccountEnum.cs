/*
 * Lists the source account kinds, with explicit values 10, 20 and 30.
 */
namespace Brameno.EasyPay.BillPayment.Domain
{
    public enum FromAccountEnum
    {
        Savings = 10,
        Cheque = 20,
        Credit = 30,
    }

}
