/*
 * Runs the EasyPay bill payment flows: an info enquiry, a supported payment type list, and a
 * payment followed by an advice. Each public call builds a fresh ConcreteCommunication over a
 * TcpSocketConnection from the static configuration. It stamps the request with the current date,
 * time, card acceptor and terminal, sends it and deserializes the XML reply. The configuration and
 * current connection are static and shared by every caller. The configuration is loaded from the
 * default section on first use unless a setter ran earlier. Errors come back as status messages,
 * not exceptions.
 */
using System;
using System.Linq;
using Brameno.EasyPay.BillPayment.Configuration;
using Brameno.EasyPay.BillPayment.Models;
using Brameno.EasyPay.Models;
using log4net;
using Brameno.EasyPay.BillPayment.Domain;

namespace Brameno.EasyPay.BillPayment
{
    public class EasyPayGatewayEnquirer
    {
        #region Constructors

        private static readonly ILog logger = LogManager.GetLogger("Brameno.EasyPay");
        /// <summary>
        /// Overwritten by each public call, so it only holds the connection of the most recent
        /// request.
        /// </summary>
        private static ICommunication _ic;

        #endregion

        #region Methods

        /// <summary>
        /// Once set, by lazy loading or by a setter, it is reused by every later request until a
        /// setter replaces it.
        /// </summary>
        private static EasyPayConfiguration _configuration;

        private static ICommunication _getConnection()
        {
            if (_configuration == null)
                _configuration = ConfigurationHelper.GetConfiguration();
            // A new connection object is built per request, so only the configuration carries over
            // from one exchange to the next.
            return new ConcreteCommunication(new TcpSocketConnection(_configuration));
        }

        /// <summary>
        /// Loads the named section immediately, so a missing section throws here rather than at the
        /// next request. It applies to all later requests.
        /// </summary>
        public static void SetConfigurationName(string ConfigurationSectionName)
        {
            _configuration = ConfigurationHelper.GetConfiguration(ConfigurationSectionName);
        }

        public static void SetConfiguration(EasyPayConfiguration configuration)
        {
            // Replaces the configuration without reading the application config. Passing null
            // makes the next request fall back to the default section.
            _configuration = configuration;
        }

        /// <summary>
        /// Makes a bill payment info request and returns a EasyPayInfoResult object
        /// Use this method when you need to verify a notice number (reference)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static EasyPayInfoResult InfoRequest(vagasAdminRequest request)
        {
            EasyPayInfoResult result = new EasyPayInfoResult();
            try
            {
                _ic = _getConnection();
                // The status starts as a success message with IsSuccessful false; both are settled
                // only after the reply is checked below.
                result.StatusMessage = "Info Request Successful";
                result.IsSuccessful = false;
                // The date is stamped as eight digits and the time as six digits of local time,
                // overwriting whatever the caller set on the request.
                request.date = DateTime.Now.ToString("yyyyMMdd");
                request.time = DateTime.Now.ToString("HHmmss");
                request.cardAcceptor = _configuration.CardAcceptor;
                request.terminal = _configuration.Terminal;
                result.Request = request;
                string err;
                // Three retries mean up to four attempts when the send throws.
                var pRes = _ic.BillPaymentInfoRequest(request, out err, 3);
                if (string.IsNullOrWhiteSpace(err))
                {
                    // XmlDeserialize swallows parse errors and returns null. IsSuccessful can
                    // therefore be true while Response is null, if the reply is not valid
                    // vagasAdminResponse XML.
                    result.Response = EasyPayUtils.XmlDeserialize<vagasAdminResponse>(pRes);
                    result.IsSuccessful = true;
                }
                else
                {
                    result.StatusMessage = err;
                }
            }
            catch (Exception ex)
            {
                result.StatusMessage = "EasyPay Enquirer Failed (" + ex.Message + ")";
                logger.Error(result.StatusMessage, ex);
            }
            return result;
        }

        /// <summary>
        /// Makes a bill payment supported payments list request and returns a vagasAdminResponse object
        /// Use this method when you need to source the BillDenominationAvailableList of the bill payment info
        /// </summary>
        /// <param name="request"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        public static vagasAdminResponse SupportedPaymentList(vagasAdminRequest request, out string statusMessage)
        {
            try
            {
                _ic = _getConnection();
                statusMessage = "Supported Payment List Successful";
                request.date = DateTime.Now.ToString("yyyyMMdd");
                request.time = DateTime.Now.ToString("HHmmss");
                request.cardAcceptor = _configuration.CardAcceptor;
                request.terminal = _configuration.Terminal;
                string err;
                var pRes = _ic.BillPaymentSupportedPaymentTypeListRequest(request, out err, 3);
                if (string.IsNullOrWhiteSpace(err))
                {
                    // A null return means a reported error, an exception, or a reply that did not
                    // deserialize. In the last case statusMessage still holds the success text.
                    return EasyPayUtils.XmlDeserialize<vagasAdminResponse>(pRes);
                }
                statusMessage = err;
            }
            catch (Exception ex)
            {
                statusMessage = "EasyPay Enquirer Failed (" + ex.Message + ")";
                logger.Error(statusMessage, ex);
            }
            return null;
        }

        /// <summary>
        /// Makes a bill payment financial request (passes through to Tender) and returns a EasyPayPaymentResult object 
        /// </summary>
        /// <param name="request"></param>
        /// <param name="paymentAdvice">Must contain a valid tender object</param>
        /// <returns></returns>
        public static EasyPayPaymentResult Payment(vagasFinancialRequest request, billPaymentAdviceRequest paymentAdvice)
        {
            var result = new EasyPayPaymentResult();
            try
            {
                // Validation runs before any connection is made, so invalid input ends with the
                // ArgumentException message in StatusMessage and no network traffic.
                ValidatePaymentRequest(request);
                ValidatePaymentAdvice(paymentAdvice);

                _ic = _getConnection();
                result.StatusMessage = "Payment Successful";
                request.date = DateTime.Now.ToString("yyyyMMdd");
                request.time = DateTime.Now.ToString("HHmmss");
                request.cardAcceptor = _configuration.CardAcceptor;
                request.terminal = _configuration.Terminal;
                string pRes = null;
                string err = null;
                // The date, time and reference are captured after stamping, so a later advice,
                // positive or cancel, points back to exactly the payment message that was sent.
                var originalReq = new originalRequest
                {
                    date = request.date,
                    time = request.time,
                    reference = request.reference
                };
                // Only a timeout is handled here. The payment itself is never retried; a cancel
                // advice is sent instead, so the remote side can reverse a payment it may have
                // processed.
                try
                {
                    result.PaymentRequest = request;
                    pRes = _ic.BillPaymentRequest(request, out err);
                }
                catch (TimeoutException)
                {
                    //Need to send positive payment cancel advice
                    var reversalMessage = string.Format("Payment Request Timed Out: {0}", _configuration.SocketTimeout);
                    logger.Warn(reversalMessage);
                    result.StatusMessage = reversalMessage;
                    // The advice reference is the original reference prefixed with "A", so payment
                    // reference "12345" gives advice reference "A12345".
                    var paymentCancelAdvice = new vagasFinancialRepRequest
                    {
                        date = DateTime.Now.ToString("yyyyMMdd"),
                        time = DateTime.Now.ToString("HHmmss"),
                        cardAcceptor = _configuration.CardAcceptor,
                        terminal = _configuration.Terminal,
                        reference = "A" + originalReq.reference,
                        Item = new billPaymentCancelAdviceRequest
                        {
                            originalRequest = originalReq,
                            reversalReason = reversalMessage
                        }
                    };
                    result.AdviceRequest = paymentCancelAdvice;
                    string pAdviceRes, cErr;
                    pAdviceRes = _ic.BillPaymentAdviceRequest(paymentCancelAdvice, out cErr, 3);
                    if (string.IsNullOrWhiteSpace(cErr))
                    {
                        result.Advice = EasyPayUtils.XmlDeserialize<vagasFinancialRepResponse>(pAdviceRes);
                        // A cancel advice reply with any code other than "000000" replaces the
                        // timeout message with "(code) message".
                        if (result.Advice != null && !result.Advice.responseCode.Equals("000000"))
                            result.StatusMessage = "(" + result.Advice.responseCode + ") " +
                                                   result.Advice.responseMessage;
                    }
                    else
                    {
                        result.StatusMessage = cErr;
                        logger.Warn("Paymentcancel advice result returned errors: " + cErr);
                    }
                }

                // After a timeout, err is still null and pRes is null. XmlDeserialize then returns
                // null, so Payment stays null, both branches below are skipped and the cancel
                // advice status stands.
                if (string.IsNullOrWhiteSpace(err))
                {
                    result.Payment = EasyPayUtils.XmlDeserialize<vagasFinancialResponse>(pRes);
                    logger.Debug("Payment Result Deserialized and attached to result object");
                }
                else
                {
                    result.StatusMessage = err;
                    logger.Warn("Payment result returned errors: " + err);
                }
                // "000000" is the value the code treats as success. Only then is the caller's
                // advice linked to the original request and sent.
                if (result.Payment != null && result.Payment.responseCode.Equals("000000"))
                {
                    logger.Debug("Payment Request Succesful, process positive advice");
                    //Proceed with Advice

                    paymentAdvice.originalRequest = originalReq;

                    var paymentAdviceRequest = new vagasFinancialRepRequest
                    {
                        date = DateTime.Now.ToString("yyyyMMdd"),
                        time = DateTime.Now.ToString("HHmmss"),
                        cardAcceptor = _configuration.CardAcceptor,
                        terminal = _configuration.Terminal,
                        reference = "A" + originalReq.reference,
                        Item = paymentAdvice
                    };
                    result.AdviceRequest = paymentAdviceRequest;

                    string pAdviceRes, cErr;
                    pAdviceRes = _ic.BillPaymentAdviceRequest(paymentAdviceRequest, out cErr, 3);
                    if (string.IsNullOrWhiteSpace(cErr))
                    {
                        result.Advice = EasyPayUtils.XmlDeserialize<vagasFinancialRepResponse>(pAdviceRes);
                        logger.Debug("Payment advice result deserialized and attached to result object");
                        // Overall success also requires the positive advice to succeed. A
                        // successful payment whose advice fails or returns another code leaves
                        // IsSuccessful false.
                        result.IsSuccessful = (result.Advice != null && !string.IsNullOrWhiteSpace(result.Advice.responseCode) &&
                                               result.Advice.responseCode.Equals("000000"));
                        if (!result.IsSuccessful)
                            result.StatusMessage = "(" + result.Advice.responseCode + ") " + result.Advice.responseMessage;
                    }
                    else if (result.Payment != null && !result.Payment.responseCode.Equals("000000"))
                        result.StatusMessage = "(" + result.Payment.responseCode + ") " + result.Payment.responseMessage;
                    else
                    {
                        result.StatusMessage = cErr;
                        logger.Warn("Payment advice result returned errors: " + cErr);
                    }
                }
                else if (result.Payment != null && !result.Payment.responseCode.Equals("000000"))
                    result.StatusMessage = "(" + ((billPaymentResponse) result.Payment.Item).responseCode + ") " +
                                           ((billPaymentResponse) result.Payment.Item).responseMessage;
            }
            catch (Exception ex)
            {
                // Any other exception, validation failures included, ends here. Payment returns
                // its result object, and the caller reads StatusMessage and IsSuccessful.
                result.StatusMessage = "EasyPay Enquirer Failed (" + ex.Message + ")";
                logger.Error(result.StatusMessage, ex);
            }
            return result;
        }



        /// <summary>
        /// Checks the reference, the item, the payment amount, and the identifier's type and value,
        /// in that order. It throws ArgumentException at the first missing field, and Payment turns
        /// the message into its status.
        /// </summary>
        private static void ValidatePaymentRequest(vagasFinancialRequest request)
        {
            if (string.IsNullOrEmpty(request.reference))
                throw new ArgumentException("Request must have a reference");

            if (request.Item == null)
                throw new ArgumentException("Request must have Item of type billPaymentRequest set");

            var req = request.Item as billPaymentRequest;

            if (req.payment == null || string.IsNullOrEmpty(req.payment.amount.Value))
                throw new ArgumentException("Item (billPaymentRequest) must have valid payment set");

            if (req.payment.identifier == null || string.IsNullOrEmpty(req.payment.identifier.type) ||
                string.IsNullOrEmpty(req.payment.identifier.Value))
                throw new ArgumentException("Item (billPaymentRequest) must have valid identifier set (e.g. type = 'noticeNo', Value = 'xx/xxxxx/xxx/xxxxxxx')");
        }
        /// <summary>
        /// The first element of Items must be a tender with an amount value and a fromAccount; a
        /// credit card tender also needs tenderPAN. Elements after the first are not checked.
        /// </summary>
        private static void ValidatePaymentAdvice(billPaymentAdviceRequest paymentAdvice)
        {
            if(paymentAdvice.Items == null ||!paymentAdvice.Items.Any())
                throw new ArgumentException("Payment Advice request must contain populated items array with at least single tender object");
            var firstItem = paymentAdvice.Items[0];
            if (!(firstItem is tender))
                throw new ArgumentException("Payment Advice request items array should have a tender object first");

            var myTender = firstItem as tender;
            if (myTender.amount == null || string.IsNullOrEmpty(myTender.amount.Value) || string.IsNullOrEmpty(myTender.fromAccount))
                throw new ArgumentException("Payment Advice request has invalid tender value. Ensure amount, fromAccount and tenderType are set at least.");
            if ((myTender.type == tenderType.CreditCard) && (string.IsNullOrEmpty(myTender.tenderPAN)))
                throw new ArgumentException("Payment Advice request has invalid tender value. Ensure amount, fromAccount and tenderType are set at least.");
        }

        #endregion
    }
}
