using System;
using System.Linq;
using Brameno.EasyPay.BillPayment;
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
        private class ScriptedSocket : ISocketConnection
        {
            public int TimeoutsLeft;
            public int Calls;
            public string LastRequest;

            public string ConnectToSocket(string pXmlRequest, out string pError)
            {
                Calls++;
                LastRequest = pXmlRequest;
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
            var socket = new TcpSocketConnection();
            var payload = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();

            var framed = socket.Encode(payload);

            Assert.Equal(new byte[] { 0x01, 0x2C }, framed.Take(2));
            Assert.Equal(payload, socket.Decode(framed));
        }

        [Fact]
        public void UtilsSerializeDescribeAndNumber()
        {
            var xml = EasyPayUtils.XmlSerialize(InfoRequest("11/22222/333/4444444"));
            var back = EasyPayUtils.XmlDeserialize<vagasAdminRequest>(xml);

            Assert.StartsWith("<vagasAdminRequest>", xml);
            Assert.Equal("11/22222/333/4444444", ((billPaymentInfoRequest)back.Item).identifier.Value);
            Assert.Null(EasyPayUtils.XmlDeserialize<vagasAdminResponse>("not xml"));
            Assert.Equal("user request", EasyPayUtils.GetEnumDescription(ReversalReasons.Userrequest));
            Assert.InRange(int.Parse(EasyPayUtils.GenerateRandomNumbers()), 10000, 1000000);
        }

        [Fact]
        public void SettingsComeFromTheConfigFileSection()
        {
            try
            {
                var fromDefault = EasyPayGatewayEnquirer.InfoRequest(InfoRequest("1"));
                EasyPayGatewayEnquirer.SetConfigurationName("BranchEasyPayConfiguration");
                var fromBranch = EasyPayGatewayEnquirer.InfoRequest(InfoRequest("1"));

                Assert.Equal("100001", fromDefault.Request.cardAcceptor);
                Assert.Equal("T01", fromDefault.Request.terminal);
                Assert.Equal("200002", fromBranch.Request.cardAcceptor);
                Assert.Equal("T02", fromBranch.Request.terminal);
            }
            finally
            {
                EasyPayGatewayEnquirer.SetConfigurationName("EasyPayConfiguration");
            }
        }

        [Fact]
        public void CommunicationRefusesARequestItemOfTheWrongType()
        {
            var socket = new ScriptedSocket();
            var communication = new ConcreteCommunication(socket);
            string info, list, payment, advice;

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

            Assert.Equal("<answer/>", communication.BillPaymentInfoRequest(InfoRequest("1"), out err, 3));
            Assert.Null(err);
            Assert.Equal(3, socket.Calls);

            socket.TimeoutsLeft = 2;
            var advice = new vagasFinancialRepRequest { reference = "A1", Item = new billPaymentAdviceRequest() };
            communication.BillPaymentAdviceRequest(advice, out err, 3);
            Assert.Equal("2", advice.repeatCount);
            Assert.Contains("<repeatCount>2</repeatCount>", socket.LastRequest);

            socket.TimeoutsLeft = 10;
            socket.Calls = 0;
            var list = new vagasAdminRequest { Item = new billPaymentSupportedPaymentTypeListRequest() };
            Assert.Equal(string.Empty, communication.BillPaymentSupportedPaymentTypeListRequest(list, out err, 3));
            Assert.Equal("BillPaymentSupportedPaymentTypeListRequest retry limit reached: Socket timed out", err);
            Assert.Equal(4, socket.Calls);
        }
    }
}
