/*
 * Declares the calls that send payment, advice, supported payment type list and info requests,
 * each returning a string and passing errors back through an out string.
 */
using Brameno.EasyPay.Models;


namespace Brameno.EasyPay.BillPayment.Models
{
    public interface ICommunication
    {
        string BillPaymentRequest(vagasFinancialRequest vagasRequest, out string pError);
        /// <summary>
        /// Three calls default retriesLeft to 0; BillPaymentRequest has no retry count.
        /// </summary>
        string BillPaymentAdviceRequest(vagasFinancialRepRequest vagasRequest, out string pError, int retriesLeft = 0);
        string BillPaymentSupportedPaymentTypeListRequest(vagasAdminRequest vagasRequest, out string pError, int retriesLeft = 0);
        string BillPaymentInfoRequest(vagasAdminRequest vagasRequest, out string pError, int retriesLeft = 0);
    }
}
