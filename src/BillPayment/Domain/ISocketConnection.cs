/*
 * Declares one call that takes an XML request string, plus byte-level encode and decode steps.
 */
namespace Brameno.EasyPay.BillPayment
{
    public interface ISocketConnection
    {
        string ConnectToSocket(string pXmlRequest, out string pError);
        byte[] Encode(byte[] pRawData);
        byte[] Decode(byte[] pRawData);
    }
}
