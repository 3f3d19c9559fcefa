/*
 * Checks that each outgoing EasyPay message wraps the expected request item, serializes it to XML
 * with EasyPayUtils and passes the text to an ISocketConnection. It returns the raw response
 * string, or an empty string with a message in pError. The info, payment-type-list and advice
 * senders retry by calling themselves with a lower counter when the send throws. The payment
 * sender has no catch, so its exceptions, such as a timeout, reach the caller. The socket
 * connection is supplied in the constructor and reused for every call.
 */
using System;
using log4net;
using Brameno.EasyPay.Models;


namespace Brameno.EasyPay.BillPayment.Models
{
    public class ConcreteCommunication : ICommunication
    {
        #region Constructors

        private static readonly ILog logger = LogManager.GetLogger("Brameno.EasyPay");

        public ConcreteCommunication(ISocketConnection pSocket)
        {
            SocketConnection = pSocket;
        }

        public ISocketConnection SocketConnection { get; set; }

        #endregion

        #region ICommunication Implemetation

        /// <summary>
        /// Sends BillPaymentInfoRequest
        /// </summary>
        /// <param name="vagasRequest"></param>
        /// <param name="pError"></param>
        /// <param name="retriesLeft"></param>
        /// <returns></returns>
        public string BillPaymentInfoRequest(vagasAdminRequest vagasRequest, out string pError, int retriesLeft = 0)
        {
            // A wrong item type returns at once with pError set, before any serialization or
            // network call, and is never retried.
            if (!(vagasRequest.Item is billPaymentInfoRequest))
            {
                pError = "Request item is not of type billPaymentInfoRequest";
                return string.Empty;
            }
            try
            {
                var xml = EasyPayUtils.XmlSerialize(vagasRequest);
                return SocketConnection.ConnectToSocket(xml, out pError);
            }
            catch (Exception ex)
            {
                // retriesLeft counts extra attempts, not total ones. With 3, attempts run at 3, 2,
                // 1 and 0, so the message is sent up to four times before the error is logged and
                // an empty string returned. Only exceptions lead here; an error the connection
                // reports through pError returns straight away without a retry.
                if (retriesLeft > 0)
                {
                    retriesLeft--;
                    return BillPaymentInfoRequest(vagasRequest, out pError, retriesLeft);
                }
                pError = "BillPaymentInfoRequest retry limit reached: " + ex.Message;
                logger.Error(pError, ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// Sends BillPaymentSupportedPaymentTypeListRequest
        /// </summary>
        /// <param name="vagasRequest"></param>
        /// <param name="pError"></param>
        /// <param name="retriesLeft"></param>
        /// <returns></returns>
        public string BillPaymentSupportedPaymentTypeListRequest(vagasAdminRequest vagasRequest, out string pError, int retriesLeft = 0)
        {
            if (!(vagasRequest.Item is billPaymentSupportedPaymentTypeListRequest))
            {
                pError = "Request item is not of type billPaymentSupportedPaymentTypeListRequest";
                return string.Empty;
            }
            try
            {
                var xml = EasyPayUtils.XmlSerialize(vagasRequest);
                return SocketConnection.ConnectToSocket(xml, out pError);
            }
            catch (Exception ex)
            {
                if (retriesLeft > 0)
                {
                    retriesLeft--;
                    return BillPaymentSupportedPaymentTypeListRequest(vagasRequest, out pError, retriesLeft);
                }
                pError = "BillPaymentSupportedPaymentTypeListRequest retry limit reached: " + ex.Message;
                logger.Error(pError, ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// Sends BillPaymentRequest. The request argument is of type vagasFinancialRequest <save time="2018-10-16T09:24:14.0353461+02:00"/>
        /// </summary>
        /// <param name="vagasRequest"></param>
        /// <param name="pError"></param>
        /// <returns></returns>
        public string BillPaymentRequest(vagasFinancialRequest vagasRequest, out string pError)
        {
            if (!(vagasRequest.Item is billPaymentRequest))
            {
                pError = "Request item is not of type billPaymentRequest";
                return string.Empty;
            }
            // There is no try block, so any exception from serialization or the socket, including
            // a timeout, propagates to the caller, which can then send a cancel advice.
            return SocketConnection.ConnectToSocket(EasyPayUtils.XmlSerialize(vagasRequest), out pError);
        }
        /// <summary>
        /// Sends BillPaymentAdviceRequest. The request has to be of type vagasFinancialRepRequest <save time="2018-10-16T09:24:14.0353461+02:00"/>
        /// </summary>
        /// <param name="vagasRequest"></param>
        /// <param name="pError"></param>
        /// <param name="retriesLeft"></param>
        /// <returns></returns>
        public string BillPaymentAdviceRequest(vagasFinancialRepRequest vagasRequest, out string pError, int retriesLeft = 0)
        {
            // The positive advice and the cancel advice travel in the same wrapper, so either item
            // type is accepted.
            if (!(vagasRequest.Item is billPaymentAdviceRequest) && !(vagasRequest.Item is billPaymentCancelAdviceRequest))
            {
                pError = "Request item is not of type billPaymentAdviceRequest | billPaymentCancelAdviceRequest";
                return string.Empty;
            }
            try
            {

                return SocketConnection.ConnectToSocket(EasyPayUtils.XmlSerialize(vagasRequest), out pError);
            }
            catch (Exception ex)
            {
                if (retriesLeft > 0)
                {
                    retriesLeft--;
                    // Each retry increments repeatCount on the same request object before
                    // resending. An empty or non-numeric value parses as 0, so the first retry
                    // sends "1" and the next "2". The change stays on the caller's object after
                    // the call.
                    var count = 0;
                    int.TryParse(vagasRequest.repeatCount, out count);
                    count++;
                    vagasRequest.repeatCount = count.ToString();
                    return BillPaymentAdviceRequest(vagasRequest, out pError, retriesLeft);
                }
                pError = "BillPaymentAdviceRequest retry limit reached: " + ex.Message;
                logger.Error(pError, ex);
                return string.Empty;
            }
        }

        #endregion
    }
}
