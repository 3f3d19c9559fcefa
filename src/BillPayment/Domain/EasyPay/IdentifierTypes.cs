/*
 * Holds the identifier type name used for notice numbers.
 */
namespace Brameno.EasyPay.BillPayment.Domain
{
    public static class IdentifierTypes
    {
        public const string NoticeNumber = "noticeNo";
    }
}
