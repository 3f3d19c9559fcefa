/*
 * Runs EasyPayGatewayEnquirer end to end against a GatewayServer that each test starts on a free
 * loopback port, with its bills read from bills.csv. UseGateway points the enquirer's static
 * configuration at the new server, so it has to be called before any enquirer call in a test, and
 * Dispose stops every server the test started. The helpers Info, Pay and Cash build notice-number
 * requests. Pay always uses the reference "P1" and wraps the tenders in an advice. Several tests
 * send a second Info request afterwards and read payable, to check whether the gateway really
 * marked the bill as paid.
 */
using System;
using System.Collections.Generic;
using Brameno.EasyPay.BillPayment;
using Brameno.EasyPay.BillPayment.Configuration;
using Brameno.EasyPay.BillPayment.Domain;
using Brameno.EasyPay.Models;
using Brameno.EasyPay.Stubs;
using Xunit;

namespace Brameno.EasyPay.Tests
{
    /// <summary>
    /// The jobs of EasyPayGatewayEnquirer against the stand-in gateway (stubs/EasyPayServer) on loopback
    /// </summary>
    public class GatewayTests : IDisposable
    {
        /// <summary>
        /// Notice number of a bill that bills.csv must hold; InfoRequestChecksABill expects it to
        /// be payable, with the receiver "City of Example Rates" and 150.00 due.
        /// </summary>
        private const string Rates = "11/12345/001/0000001";
        /// <summary>
        /// Every server this test instance started, so that Dispose can stop all of them, including
        /// those from several UseGateway calls.
        /// </summary>
        private readonly List<GatewayServer> _gateways = new List<GatewayServer>();

        /// <summary>
        /// Start(0) takes a free port and feeds it into the configuration. holdPaymentMs delays
        /// only answers to financial requests, because GatewayServer.Answer sets holdBack for those
        /// alone.
        /// </summary>
        private GatewayServer UseGateway(int holdPaymentMs = 0, int socketTimeout = 5000)
        {
            var gateway = new GatewayServer(holdPaymentMs);
            _gateways.Add(gateway);
            EasyPayGatewayEnquirer.SetConfiguration(new EasyPayConfiguration
            {
                EasyPayHost = "127.0.0.1", EasyPayPort = gateway.Start(0).ToString(), SocketTimeout = socketTimeout,
                CardAcceptor = "100001", Terminal = "T01", Currency = "710", PaymentPriority = "1"
            });
            return gateway;
        }

        /// <summary>
        /// Stop closes the listener, and the server's accept thread returns when AcceptTcpClient
        /// throws.
        /// </summary>
        public void Dispose()
        {
            _gateways.ForEach(g => g.Stop());
        }

        private static EasyPayInfoResult Info(string noticeNo)
        {
            return EasyPayGatewayEnquirer.InfoRequest(new vagasAdminRequest
            {
                reference = "I1",
                Item = new billPaymentInfoRequest { identifier = new identifier { type = IdentifierTypes.NoticeNumber, Value = noticeNo } }
            });
        }

        /// <summary>
        /// Only the payment gets a reference here; PaymentApprovedIsAdvisedAndPaysTheBill expects
        /// the enquirer to give the advice "AP1". With no tenders, the advice's Items is an empty
        /// array.
        /// </summary>
        private static EasyPayPaymentResult Pay(string noticeNo, string amount, params object[] tenders)
        {
            return EasyPayGatewayEnquirer.Payment(new vagasFinancialRequest
            {
                reference = "P1",
                Item = new billPaymentRequest
                {
                    payment = new payment
                    {
                        identifier = new identifier { type = IdentifierTypes.NoticeNumber, Value = noticeNo },
                        amount = new amount { Value = amount }
                    }
                }
            }, new billPaymentAdviceRequest { Items = tenders });
        }

        private static tender Cash(string amount)
        {
            return new tender { amount = new amount { Value = amount }, type = tenderType.Cash, fromAccount = "20" };
        }

        [Fact]
        public void InfoRequestChecksABill()
        {
            UseGateway();

            var known = Info(Rates);
            // GatewayServer finds no bill, so it sets only the code 000011 and leaves Item null.
            var unknown = Info("99/99999/999/9999999");

            Assert.True(known.IsSuccessful);
            Assert.Equal("000000", known.Response.responseCode);
            Assert.Equal("I1", known.Response.reference);
            var bill = (billPaymentInfoResponse)known.Response.Item;
            Assert.Equal("City of Example Rates", bill.receiver);
            Assert.Equal("true", bill.payable);
            Assert.Equal("150.00", bill.correctAmount.Value);
            Assert.Contains("<receiver>City of Example Rates</receiver>", known.ResponseXML());
            Assert.Equal("000011", unknown.Response.responseCode);
            Assert.Null(unknown.Response.Item);
        }

        [Fact]
        public void SupportedPaymentListNamesTheIdentifierTypes()
        {
            UseGateway();
            string statusMessage;

            var list = EasyPayGatewayEnquirer.SupportedPaymentList(new vagasAdminRequest
            {
                reference = "L1",
                Item = new billPaymentSupportedPaymentTypeListRequest { batchNumber = "7" }
            }, out statusMessage);

            Assert.Equal("Supported Payment List Successful", statusMessage);
            var identifiers = ((billPaymentSupportedPaymentTypeListResponse)list.Item).supportedPaymentIdentifiers;
            Assert.Equal("7", identifiers.batchNumber);
            Assert.Equal(IdentifierTypes.NoticeNumber, Assert.Single(identifiers.paymentIdentifierType).name);
        }

        [Fact]
        public void PaymentApprovedIsAdvisedAndPaysTheBill()
        {
            UseGateway();

            // 150.00 equals the 150.00 due when compared as decimals, so the server approves and
            // files the bill as pending under "P1". The advice that names P1 then removes it and
            // sets Paid, which makes the later Info return payable "false".
            var result = Pay(Rates, "150.00", Cash("150.00"));

            Assert.True(result.IsSuccessful, result.StatusMessage);
            Assert.Equal("000000", result.Payment.responseCode);
            Assert.Equal("AP1", result.AdviceRequest.reference);
            Assert.Equal("P1", ((billPaymentAdviceRequest)result.AdviceRequest.Item).originalRequest.reference);
            Assert.Equal("000000", result.Advice.responseCode);
            Assert.Contains("<tender type=\"Cash\">", result.AdviceRequestXML());
            Assert.Equal("false", ((billPaymentInfoResponse)Info(Rates).Response.Item).payable);
        }

        [Fact]
        public void PaymentDeclinedGivesTheGatewaysCodeAndMessage()
        {
            UseGateway();

            // 100.00 against 150.00 due gives 000013. The status is expected as "(code) message",
            // and no advice request is built.
            var result = Pay(Rates, "100.00", Cash("100.00"));

            Assert.False(result.IsSuccessful);
            Assert.Equal("(000013) Amount does not match the amount due", result.StatusMessage);
            Assert.Null(result.AdviceRequest);
        }

        [Fact]
        public void PaymentThatTimesOutIsReversed()
        {
            // The server holds the payment answer for 1500 ms, but the client gives up after 500
            // ms. Answer has already filed "P1" as pending before the sleep, so the cancel advice
            // removes it without setting Paid, and the bill stays payable.
            UseGateway(holdPaymentMs: 1500, socketTimeout: 500);

            var result = Pay(Rates, "150.00", Cash("150.00"));

            Assert.False(result.IsSuccessful);
            Assert.Equal("Payment Request Timed Out: 500", result.StatusMessage);
            Assert.Null(result.Payment);
            Assert.Equal("AP1", result.AdviceRequest.reference);
            var cancel = Assert.IsType<billPaymentCancelAdviceRequest>(result.AdviceRequest.Item);
            Assert.Equal("P1", cancel.originalRequest.reference);
            // The cancel advice has to repeat the date and time of the timed-out payment request.
            Assert.Equal(result.PaymentRequest.date, cancel.originalRequest.date);
            Assert.Equal(result.PaymentRequest.time, cancel.originalRequest.time);
            Assert.Equal("000000", result.Advice.responseCode);
            Assert.IsType<billPaymentCancelAdviceResponse>(result.Advice.Item);
            Assert.Equal("true", ((billPaymentInfoResponse)Info(Rates).Response.Item).payable);
        }

        [Fact]
        public void PaymentRefusesAnInvalidRequestOrTenderBeforeSending()
        {
            UseGateway();
            // Each of these three calls must be refused before any request is built or sent; the
            // null PaymentRequest and the bill that stays payable show that nothing reached the
            // gateway.
            var noReference = EasyPayGatewayEnquirer.Payment(new vagasFinancialRequest { Item = new billPaymentRequest() },
                new billPaymentAdviceRequest { Items = new object[] { Cash("150.00") } });
            var noTender = Pay(Rates, "150.00");
            var cardWithoutPan = Pay(Rates, "150.00", new tender { amount = new amount { Value = "150.00" }, type = tenderType.CreditCard, fromAccount = "30" });

            Assert.Equal("EasyPay Enquirer Failed (Request must have a reference)", noReference.StatusMessage);
            Assert.StartsWith("EasyPay Enquirer Failed (Payment Advice request must contain", noTender.StatusMessage);
            Assert.StartsWith("EasyPay Enquirer Failed (Payment Advice request has invalid tender", cardWithoutPan.StatusMessage);
            foreach (var result in new[] { noReference, noTender, cardWithoutPan })
            {
                Assert.False(result.IsSuccessful);
                Assert.Null(result.PaymentRequest);
            }
            Assert.Equal("true", ((billPaymentInfoResponse)Info(Rates).Response.Item).payable);
        }

        [Fact]
        public void UnreachableGatewayIsReportedInTheResult()
        {
            // The listener is closed before the call, so the connection is refused. The failure is
            // expected in StatusMessage rather than as an exception.
            UseGateway().Stop();

            var result = Info(Rates);

            Assert.False(result.IsSuccessful);
            Assert.Contains("refused", result.StatusMessage);
            Assert.Null(result.Response);
        }
    }
}
