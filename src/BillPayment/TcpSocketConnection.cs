using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using Brameno.EasyPay.BillPayment.Configuration;
using log4net;
using System.Diagnostics;

namespace Brameno.EasyPay.BillPayment
{
    /// <summary>
    /// Opens a new TCP connection per message. Frames use a two-byte big-endian length header
    /// followed by ASCII payload.
    /// </summary>
    public class TcpSocketConnection : ISocketConnection
    {
        private static readonly ILog logger = LogManager.GetLogger("Brameno.EasyPay");
        private readonly EasyPayConfiguration _conf;
        /// <summary>
        /// Time in seconds that the request took to execute
        /// </summary>
        private double _elapsedTime;
        /// <summary>
        /// Last response raw string
        /// </summary>
        private string _response = string.Empty;

        public TcpSocketConnection(EasyPayConfiguration configuration = null)
        {
            _conf = configuration ?? ConfigurationHelper.GetConfiguration();
        }

        /// <summary>
        /// Makes a TCP socket connection
        /// </summary>
        /// <param name="pXmlRequest">String to be sent</param>
        /// <param name="pError">String to be populated if error occurs</param>
        /// <returns></returns>
        public string ConnectToSocket(string pXmlRequest, out string pError)
        {
            // The fixed buffer caps a reply at 32768 bytes including the header, so at most 32766
            // payload bytes.
            byte[] bytes = new byte[32768];
            var host = _conf.EasyPayHost;
            // This parse sits outside the try blocks. A non-numeric port throws straight to the
            // caller, where ConcreteCommunication counts it as a retryable exception.
            var port = int.Parse(_conf.EasyPayPort);
            string err = null;
            try
            {
                // The host must be a literal IP address; IPAddress.Parse does no name lookup.
                IPAddress ipAddress = IPAddress.Parse(host);
                IPEndPoint remoteEP = new IPEndPoint(ipAddress, port);

                logger.Debug("EasyPay Host: " + ipAddress.ToString());

                // The value is in milliseconds, and zero or negative means 30000. It is applied to
                // receives only; connect and send are not bounded by it.
                var timeout = _conf.SocketTimeout > 0 ? _conf.SocketTimeout : 30000;
                Socket sender = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                sender.ReceiveTimeout = timeout;
                try
                {
                    var cs = new CancellationTokenSource();
                    var ct = cs.Token;

                    logger.Debug("ConnectToSocket, Send:\n" + pXmlRequest);
                    sender.Connect(remoteEP);
                    
                    // ASCII encoding turns any non-ASCII character into '?'.
                    byte[] msg = Encoding.ASCII.GetBytes(pXmlRequest);
                    //Perform send and receive in separate tasks chained after one another with the same canceleation token
                    var sw = DateTime.Now;
                    
                    var sendTask = Task<int>.Factory.StartNew(() => sender.Send(Encode(msg)), ct);
                    sendTask.GetAwaiter().GetResult();
                    logger.Debug("Task1 Complete Socket Sent");
                    //Keep receiving until the length header's count of bytes has arrived
                    var rcvTask = sendTask.ContinueWith(k =>
                    {
                        int total = 0, read;
                        // A single Receive may return only part of a frame, so reading repeats
                        // until header plus payload have arrived. For example, header bytes 0x01
                        // 0x2C mean 300, so reading stops at 302 bytes. A read of 0 means the peer
                        // closed.
                        do
                            total += read = sender.Receive(bytes, total, bytes.Length - total, SocketFlags.None);
                        while (read > 0 && total < 2 + ((bytes[0] << 8) | bytes[1]));
                        return total;
                    }, ct);
                    
                    var received = rcvTask.GetAwaiter().GetResult();
                    logger.Debug("Task2 Complete Socket Receive");
                    _elapsedTime = DateTime.Now.Subtract(sw).TotalSeconds;
                    logger.Info(String.Format("Request took {0} to complete", _elapsedTime));
                    // Decode returns the whole buffer minus two bytes. Only received - 2 bytes are
                    // real data, clamped to 0 when nothing arrived.
                    bytes = Decode(bytes);
                    _response = Encoding.ASCII.GetString(bytes, 0, Math.Max(received - 2, 0));
                    logger.Debug("Returned String: " + _response);

                    try
                    {
                        // GetResult has already returned, so IsCompleted is true here. The socket
                        // is always shut down before being closed.
                        if (rcvTask.IsCanceled || rcvTask.IsCompleted || rcvTask.IsFaulted)
                            throw new OperationCanceledException(ct);

                    }
                    catch (OperationCanceledException)
                    {
                        cs.Cancel();
                        sender.Shutdown(SocketShutdown.Both);
                    }
                }
                catch (SocketException ex)
                {
                    err = ex.Message;
                    logger.Warn("SocketException", ex);
                    // A timed-out socket becomes a TimeoutException so Payment can send a cancel
                    // advice. Other socket errors are reported through pError.
                    if(ex.SocketErrorCode == SocketError.TimedOut)
                        throw new TimeoutException("Socket timed out");
                }
                catch (Exception ex)
                {
                    logger.Warn("General Exception", ex);
                    err = ex.Message;
                }

                finally
                {
                    sender.Close();
                }
            }
            catch (TimeoutException)
            {
                // Rethrown past the general catch below, so pError is never assigned on a timeout.
                throw;
            }
            catch (Exception ex)
            {
                logger.Error("Outer General Exception", ex);
                err = ex.Message;
            }
            finally
            {
                if (!string.IsNullOrWhiteSpace(err))
                    logger.Error("TCP OVERALL ERROR: " + err);
            }
            pError = err;
            // Returns the last stored reply, which is empty when this instance has not yet
            // received one.
            return _response;
        }

        /// <summary>
        /// Encodes data according to the protocol of EasyPay. The length is specified in the first two bytes (network order), immediately followed
        /// by the data
        /// </summary>
        /// <param name="pRawData">Data to be sent</param>
        /// <returns>byte array containing the specified data (and length header) to be sent over TCP</returns>
        public byte[] Encode(byte[] pRawData)
        {
            int len = pRawData.Length;
            byte[] data = new byte[len + 2];

            // Only the low 16 bits of the length fit the header, so a payload must stay below
            // 65536 bytes. For example, 300 is sent as 0x01 0x2C.
            data[0] = (byte)(len >> 8);
            data[1] = (byte)(len & 0xFF);
            Array.Copy(pRawData, 0, data, 2, len);
            return data;
        }

        /// <summary>
        /// Decodes data from the receiving socket. The raw bytes received must be sent into this method where the first two bytes that 
        /// specify the length of the data will be stripped off.
        /// </summary>
        /// <param name="pRawData">Byte array containing raw data received over socket, including length headaer.</param>
        /// <returns>Stripped raw data received minus the length header that was received</returns>
        public byte[] Decode(byte[] pRawData)
        {
            // The input must be at least two bytes long. The result always has the input length
            // minus two, regardless of how much was actually received.
            var data = new byte[pRawData.Length - 2];
            Array.Copy(pRawData, 2, data, 0, data.Length);
            return data;
        }
    }
}
