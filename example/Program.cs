/*
 * Runs three gateway calls for one bill in order: an info enquiry by notice number, a supported
 * payment type list request and a cash payment with its advice. Each result is printed as a status
 * line followed by its XML. The notice identifier and amount built from the arguments are shared
 * by the enquiry and the payment, and each request gets its own reference from
 * GenerateRandomNumbers.
 */
using System;
using Brameno.EasyPay.BillPayment;
using Brameno.EasyPay.BillPayment.Domain;
using Brameno.EasyPay.Models;

namespace Brameno.EasyPay.Example
{
    /// <summary>
    /// Checks a bill, lists the supported payment types and pays the bill in cash, against the gateway in App.config.
    /// Usage: dotnet run --project example -- &lt;noticeNo&gt; &lt;amount&gt;
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // With fewer than two arguments, only the usage text is printed and no gateway call is
            // made.
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: dotnet run --project example -- <noticeNo> <amount>");
                return;
            }
            var noticeNo = new identifier { type = IdentifierTypes.NoticeNumber, Value = args[0] };
            var amount = new amount { Value = args[1] };

            var info = EasyPayGatewayEnquirer.InfoRequest(new vagasAdminRequest
            {
                reference = EasyPayUtils.GenerateRandomNumbers(),
                Item = new billPaymentInfoRequest { identifier = noticeNo }
            });
            Print("InfoRequest", info.IsSuccessful, info.StatusMessage, info.RequestXML(), info.ResponseXML());

            string statusMessage;
            var list = EasyPayGatewayEnquirer.SupportedPaymentList(new vagasAdminRequest
            {
                reference = EasyPayUtils.GenerateRandomNumbers(),
                Item = new billPaymentSupportedPaymentTypeListRequest { batchNumber = "1" }
            }, out statusMessage);
            // A null list counts as failure, and an empty string then stands in for its XML.
            Print("SupportedPaymentList", list != null, statusMessage, list != null ? EasyPayUtils.XmlSerialize(list) : string.Empty);

            // The advice tender reuses the same amount object as the payment, so both carry one
            // value; fromAccount is the Cheque enum's integer as text.
            var payment = EasyPayGatewayEnquirer.Payment(new vagasFinancialRequest
            {
                reference = EasyPayUtils.GenerateRandomNumbers(),
                Item = new billPaymentRequest { payment = new payment { identifier = noticeNo, amount = amount } }
            }, new billPaymentAdviceRequest
            {
                Items = new object[] { new tender { amount = amount, type = tenderType.Cash, fromAccount = ((int)FromAccountEnum.Cheque).ToString() } }
            });
            Print("Payment", payment.IsSuccessful, payment.StatusMessage, payment.PaymentRequestXML(), payment.PaymentResponseXML(),
                payment.AdviceRequestXML(), payment.AdviceResponseXML());
        }

        /// <summary>
        /// Prints each XML string on its own line in argument order, after the header line.
        /// </summary>
        private static void Print(string job, bool isSuccessful, string statusMessage, params string[] xml)
        {
            Console.WriteLine("== {0}: IsSuccessful {1}, StatusMessage {2}", job, isSuccessful, statusMessage);
            foreach (var document in xml)
                Console.WriteLine(document);
        }
    }
}
