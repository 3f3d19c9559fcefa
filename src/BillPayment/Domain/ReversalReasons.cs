/*
 * Lists the reversal reasons, each with a Description attribute that holds its lower-case text.
 */
using System.ComponentModel;

namespace Brameno.EasyPay.BillPayment
{
    public enum ReversalReasons
    {
        [Description("timeout")] Timeout,
        [Description("user request")] Userrequest,
        [Description("system error")] Systemerror
    }
}
