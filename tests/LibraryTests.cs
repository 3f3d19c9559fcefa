/*
 * Tests library parts without the gateway server. They cover TcpSocketConnection framing and
 * reading, EasyPayUtils XML and helpers, settings loaded from a named configuration section, and
 * ConcreteCommunication's item-type checks and timeout retries. The last two run over
 * ScriptedSocket, which throws a set number of timeouts and records each call. Parallel runs are
 * switched off for the whole assembly because both test classes reconfigure the enquirer's static
 * settings.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Brameno.EasyPay.BillPayment;
using Brameno.EasyPay.BillPayment.Configuration;
using Brameno.EasyPay.BillPayment.Domain;
using Brameno.EasyPay.BillPayment.Models;
using Brameno.EasyPay.Models;
using Xunit;

// EasyPayGatewayEnquirer keeps its settings in static fields
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brameno.EasyPay.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Throws TimeoutException while TimeoutsLeft is above zero and otherwise returns
        /// "&lt;answer/&gt;" with a null error. Encode and Decode pass the bytes through unchanged.
        /// </summary>
        private class ScriptedSocket : ISocketConnection
        {
            public int TimeoutsLeft;
            public int Calls;
            public string LastRequest;

            public string ConnectToSocket(string pXmlRequest, out string pError)
            {
                Calls++;
                LastRequest = pXmlRequest;
                // This is a post-decrement: with TimeoutsLeft 2, calls one and two throw and call
                // three answers. After that the counter goes below zero, which keeps it answering.
                if (TimeoutsLeft-- > 0)
                    throw new TimeoutException("Socket timed out");
                pError = null;
                return "<answer/>";
            }

            public byte[] Encode(byte[] pRawData) => pRawData;
            public byte[] Decode(byte[] pRawData) => pRawData;
        }

        private static vagasAdminRequest InfoRequest(string noticeNo) => new vagasAdminRequest
        {
            reference = "R1",
            Item = new billPaymentInfoRequest { identifier = new identifier { type = IdentifierTypes.NoticeNumber, Value = noticeNo } }
        };

        [Fact]
        public void FramingPutsTheLengthBigEndianInTwoBytes()
        {
            var socket = new TcpSocketConnection(new EasyPayConfiguration());
            var payload = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();

            var framed = socket.Encode(payload);

            // 300 is 0x012C, so the high byte 0x01 comes first and 0x2C second.
            Assert.Equal(new byte[] { 0x01, 0x2C }, framed.Take(2));
            Assert.Equal(payload, socket.Decode(framed));
        }

        [Fact]
        public void AnswerThatArrivesInPiecesIsReadWhole()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var socket = new TcpSocketConnection(new EasyPayConfiguration
            {
                EasyPayHost = "127.0.0.1", EasyPayPort = ((IPEndPoint)listener.LocalEndpoint).Port.ToString(), SocketTimeout = 2000
            });
            var frame = socket.Encode(Encoding.ASCII.GetBytes("<answer/>"));
            // This thread acts as the gateway. It reads the 2-byte header and the 10-byte
            // "<request/>", sends the header plus two body bytes, waits 200 ms and then sends the
            // rest. ConnectToSocket must keep reading until the whole announced length has
            // arrived, and the 2000 ms timeout leaves room for the pause.
            var gateway = new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    stream.ReadExactly(new byte[2 + "<request/>".Length]);
                    stream.Write(frame, 0, 4);
                    Thread.Sleep(200);
                    stream.Write(frame, 4, frame.Length - 4);
                }
            });
            gateway.Start();
            string err;

            var answer = socket.ConnectToSocket("<request/>", out err);

            gateway.Join();
            listener.Stop();
            Assert.Null(err);
            Assert.Equal("<answer/>", answer);
        }

        [Fact]
        public void UtilsSerializeDescribeAndNumber()
        {
            var xml = EasyPayUtils.XmlSerialize(InfoRequest("11/22222/333/4444444"));
            var back = EasyPayUtils.XmlDeserialize<vagasAdminRequest>(xml);

            Assert.StartsWith("<vagasAdminRequest>", xml);
            Assert.Equal("11/22222/333/4444444", ((billPaymentInfoRequest)back.Item).identifier.Value);
            // Text that is not XML is expected to give null, not an exception.
            Assert.Null(EasyPayUtils.XmlDeserialize<vagasAdminResponse>("not xml"));
            Assert.Equal("user request", EasyPayUtils.GetEnumDescription(ReversalReasons.Userrequest));
            // InRange includes both bounds, 10000 and 1000000.
            Assert.InRange(int.Parse(EasyPayUtils.GenerateRandomNumbers()), 10000, 1000000);
        }

        [Fact]
        public void SettingsComeFromTheConfigFileSection()
        {
            // The test host's config file has no default EasyPayConfiguration section
            var missing = Assert.Throws<ConfigurationErrorsException>(() => EasyPayGatewayEnquirer.SetConfigurationName("EasyPayConfiguration"));
            // The test reads the branch section's values back from the request the enquirer built,
            // so no gateway has to answer.
            EasyPayGatewayEnquirer.SetConfigurationName("BranchEasyPayConfiguration");
            var fromBranch = EasyPayGatewayEnquirer.InfoRequest(InfoRequest("1"));

            Assert.Equal("Brameno.EasyPay requires EasyPayConfiguration in application configuration", missing.Message);
            Assert.Equal("200002", fromBranch.Request.cardAcceptor);
            Assert.Equal("T02", fromBranch.Request.terminal);
        }

        [Fact]
        public void CommunicationRefusesARequestItemOfTheWrongType()
        {
            var socket = new ScriptedSocket();
            var communication = new ConcreteCommunication(socket);
            string info, list, payment, advice;

            // Each request carries an item of the wrong type. Zero socket calls show that the type
            // check comes before any sending.
            communication.BillPaymentInfoRequest(new vagasAdminRequest { Item = new billPaymentSupportedPaymentTypeListRequest() }, out info);
            communication.BillPaymentSupportedPaymentTypeListRequest(InfoRequest("1"), out list);
            communication.BillPaymentRequest(new vagasFinancialRequest { Item = new billPaymentCancelRequest() }, out payment);
            communication.BillPaymentAdviceRequest(new vagasFinancialRepRequest(), out advice);

            Assert.Equal("Request item is not of type billPaymentInfoRequest", info);
            Assert.Equal("Request item is not of type billPaymentSupportedPaymentTypeListRequest", list);
            Assert.Equal("Request item is not of type billPaymentRequest", payment);
            Assert.Equal("Request item is not of type billPaymentAdviceRequest | billPaymentCancelAdviceRequest", advice);
            Assert.Equal(0, socket.Calls);
        }

        [Fact]
        public void CommunicationRetriesOnTimeoutUpToItsLimit()
        {
            var socket = new ScriptedSocket { TimeoutsLeft = 2 };
            var communication = new ConcreteCommunication(socket);
            string err;

            // Two timeouts within a limit of 3: the third call succeeds, and the error stays null.
            Assert.Equal("<answer/>", communication.BillPaymentInfoRequest(InfoRequest("1"), out err, 3));
            Assert.Null(err);
            Assert.Equal(3, socket.Calls);

            socket.TimeoutsLeft = 2;
            var advice = new vagasFinancialRepRequest { reference = "A1", Item = new billPaymentAdviceRequest() };
            communication.BillPaymentAdviceRequest(advice, out err, 3);
            // After two timeouts, the advice's repeatCount is set to "2" and appears in the XML
            // sent on the successful call.
            Assert.Equal("2", advice.repeatCount);
            Assert.Contains("<repeatCount>2</repeatCount>", socket.LastRequest);

            // Ten timeouts exceed the limit of 3. The test expects four calls (the first plus
            // three retries), an empty answer and an error that names the method and the timeout
            // message.
            socket.TimeoutsLeft = 10;
            socket.Calls = 0;
            var list = new vagasAdminRequest { Item = new billPaymentSupportedPaymentTypeListRequest() };
            Assert.Equal(string.Empty, communication.BillPaymentSupportedPaymentTypeListRequest(list, out err, 3));
            Assert.Equal("BillPaymentSupportedPaymentTypeListRequest retry limit reached: Socket timed out", err);
            Assert.Equal(4, socket.Calls);
        }
    }
}
