// Stand-in for the EasyPay gateway, which can't be had here. Not the real gateway: a small TCP server
// on 127.0.0.1 that answers the library's requests from the bills in bills.csv, one request per
// connection, framed by a two-byte big-endian length header.
// Usage: EasyPayServer [port (default 15600, as in example/App.config)] [milliseconds to hold back each payment answer]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Brameno.EasyPay.BillPayment;
using Brameno.EasyPay.Models;

namespace Brameno.EasyPay.Stubs
{
    public class GatewayServer
    {
        public const int DefaultPort = 15600;
        private const string Approved = "000000";
        private const string UnknownBill = "000011";
        private const string AlreadyPaid = "000012";
        private const string WrongAmount = "000013";
        private const string NoPendingPayment = "000014";

        private static readonly Dictionary<string, string> Messages = new Dictionary<string, string>
        {
            { Approved, "Approved" },
            { UnknownBill, "Unknown identifier" },
            { AlreadyPaid, "Bill already paid" },
            { WrongAmount, "Amount does not match the amount due" },
            { NoPendingPayment, "No pending payment for the original request" }
        };

        private class Bill
        {
            public string Type;
            public string Identifier;
            public string Receiver;
            public string AmountDue;
            public bool Paid;
        }

        private readonly List<Bill> _bills;
        private readonly Dictionary<string, Bill> _pending = new Dictionary<string, Bill>();
        private readonly int _holdPaymentMs;
        private TcpListener _listener;
        private int _lastTranId;

        public GatewayServer(int holdPaymentMs = 0)
        {
            _holdPaymentMs = holdPaymentMs;
            _bills = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "bills.csv"))
                .Where(line => !string.IsNullOrWhiteSpace(line) && !line.StartsWith("#"))
                .Select(line => line.Split(','))
                .Select(f => new Bill { Type = f[0], Identifier = f[1], Receiver = f[2], AmountDue = f[3] })
                .ToList();
        }

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            var holdPaymentMs = args.Length > 1 ? int.Parse(args[1]) : 0;
            new GatewayServer(holdPaymentMs).Start(port);
            Console.WriteLine("Stand-in EasyPay gateway on 127.0.0.1:{0}, payment answers held {1} ms", port, holdPaymentMs);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts listening on loopback and returns the port (a free one when port is 0)
        /// </summary>
        public int Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            // Own threads, not the thread pool: a held answer must not hold up a client in the same process
            new Thread(AcceptConnections) { IsBackground = true }.Start();
            return ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            _listener.Stop();
        }

        private void AcceptConnections()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var header = new byte[2];
                    stream.ReadExactly(header);
                    var body = new byte[(header[0] << 8) | header[1]];
                    stream.ReadExactly(body);
                    bool holdBack;
                    var answer = Encoding.ASCII.GetBytes(Answer(Encoding.ASCII.GetString(body), out holdBack));
                    if (holdBack)
                        Thread.Sleep(_holdPaymentMs);
                    var frame = new byte[answer.Length + 2];
                    frame[0] = (byte)(answer.Length >> 8);
                    frame[1] = (byte)(answer.Length & 0xFF);
                    answer.CopyTo(frame, 2);
                    client.Client.Send(frame);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Connection dropped: " + ex.Message);
                }
            }
        }

        private string Answer(string xml, out bool holdBack)
        {
            holdBack = false;
            var admin = EasyPayUtils.XmlDeserialize<vagasAdminRequest>(xml);
            if (admin != null)
                return EasyPayUtils.XmlSerialize(AnswerAdmin(admin));
            var financial = EasyPayUtils.XmlDeserialize<vagasFinancialRequest>(xml);
            if (financial != null)
            {
                holdBack = _holdPaymentMs > 0;
                return EasyPayUtils.XmlSerialize(AnswerPayment(financial));
            }
            var advice = EasyPayUtils.XmlDeserialize<vagasFinancialRepRequest>(xml);
            if (advice != null)
                return EasyPayUtils.XmlSerialize(AnswerAdvice(advice));
            throw new InvalidDataException("Not an EasyPay request");
        }

        private vagasAdminResponse AnswerAdmin(vagasAdminRequest request)
        {
            var response = new vagasAdminResponse
            {
                date = request.date, time = request.time, cardAcceptor = request.cardAcceptor,
                terminal = request.terminal, reference = request.reference, responseCode = Approved
            };
            var list = request.Item as billPaymentSupportedPaymentTypeListRequest;
            if (list != null)
            {
                response.Item = new billPaymentSupportedPaymentTypeListResponse
                {
                    responseCode = Approved,
                    responseMessage = Messages[Approved],
                    supportedPaymentIdentifiers = new supportedPaymentIdentifiers
                    {
                        batchNumber = list.batchNumber,
                        paymentIdentifierType = _bills.Select(b => b.Type).Distinct()
                            .Select(type => new paymentIdentifierType { id = type, name = type }).ToArray()
                    }
                };
            }
            else
            {
                var info = request.Item as billPaymentInfoRequest;
                lock (_bills)
                {
                    var bill = Find(info == null ? null : info.identifier);
                    if (bill == null)
                        response.responseCode = UnknownBill;
                    else
                        response.Item = new billPaymentInfoResponse
                        {
                            responseCode = Approved,
                            responseMessage = Messages[Approved],
                            receiver = bill.Receiver,
                            payable = bill.Paid ? "false" : "true",
                            correctAmount = new correctAmount { Value = bill.AmountDue }
                        };
                }
            }
            response.responseMessage = Messages[response.responseCode];
            Console.WriteLine("{0} {1}: {2}", request.Item == null ? "vagasAdminRequest" : request.Item.GetType().Name, request.reference, response.responseCode);
            return response;
        }

        private vagasFinancialResponse AnswerPayment(vagasFinancialRequest request)
        {
            var billPayment = request.Item as billPaymentRequest;
            var payment = billPayment == null ? null : billPayment.payment;
            var item = new billPaymentResponse();
            lock (_bills)
            {
                var bill = Find(payment == null ? null : payment.identifier);
                if (bill == null)
                    item.responseCode = UnknownBill;
                else if (bill.Paid)
                    item.responseCode = AlreadyPaid;
                else if (payment.amount == null || ParseAmount(payment.amount.Value) != ParseAmount(bill.AmountDue))
                    item.responseCode = WrongAmount;
                else
                {
                    item.responseCode = Approved;
                    item.tranID = (++_lastTranId).ToString("D8");
                    item.correctAmount = new correctAmount { Value = bill.AmountDue };
                    _pending[request.reference ?? string.Empty] = bill;
                }
            }
            item.responseMessage = Messages[item.responseCode];
            Console.WriteLine("billPaymentRequest {0}: {1}", request.reference, item.responseCode);
            return new vagasFinancialResponse
            {
                date = request.date, time = request.time, cardAcceptor = request.cardAcceptor,
                terminal = request.terminal, reference = request.reference, customerReference = request.customerReference,
                responseCode = item.responseCode, responseMessage = item.responseMessage, Item = item
            };
        }

        private vagasFinancialRepResponse AnswerAdvice(vagasFinancialRepRequest request)
        {
            var response = new vagasFinancialRepResponse
            {
                date = request.date, time = request.time, cardAcceptor = request.cardAcceptor,
                terminal = request.terminal, reference = request.reference, customerReference = request.customerReference,
                responseCode = Approved
            };
            var advice = request.Item as billPaymentAdviceRequest;
            var cancel = request.Item as billPaymentCancelAdviceRequest;
            var original = advice != null ? advice.originalRequest : cancel != null ? cancel.originalRequest : null;
            var originalReference = original == null || original.reference == null ? string.Empty : original.reference;
            lock (_bills)
            {
                Bill bill;
                if (_pending.Remove(originalReference, out bill) && advice != null)
                    bill.Paid = true;
                else if (cancel == null)
                    response.responseCode = NoPendingPayment;
            }
            response.responseMessage = Messages[response.responseCode];
            if (cancel != null)
                response.Item = new billPaymentCancelAdviceResponse { responseCode = response.responseCode, responseMessage = response.responseMessage };
            else
                response.Item = new billPaymentAdviceResponse { responseCode = response.responseCode, responseMessage = response.responseMessage };
            Console.WriteLine("{0} {1} for {2}: {3}", cancel != null ? "billPaymentCancelAdviceRequest" : "billPaymentAdviceRequest",
                request.reference, originalReference, response.responseCode);
            return response;
        }

        private Bill Find(identifier id)
        {
            return id == null ? null : _bills.FirstOrDefault(b => b.Type == id.type && b.Identifier == id.Value);
        }

        private static decimal? ParseAmount(string value)
        {
            decimal amount;
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out amount) ? amount : (decimal?)null;
        }
    }
}
