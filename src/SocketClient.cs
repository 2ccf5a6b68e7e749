/*
 * Sends a byte array to a TCP endpoint, opening a new connection for each send and closing it
 * afterwards, including when connecting or sending throws.
 */
using System.Net;
using System.Net.Sockets;
namespace PrinterUpload
{
    public class SocketClient
    {
        public SocketClient(IPAddress ip, int port){
            ipAddress = ip;
            this.port = port;
        }
        /// <summary>
        /// Field initializers run before the constructor body, so the port passed to the
        /// constructor replaces 9100.
        /// </summary>
        private int port = 9100;
        private IPAddress ipAddress;
        public void SendMessage(byte[] data) {
            // An empty array returns without connecting, while a null array throws when its Length
            // is read.
            if(data.Length==0)
                return;
            IPEndPoint ie = new IPEndPoint(ipAddress, port);
            Socket socket = new Socket(
                AddressFamily.InterNetwork, 
                SocketType.Stream,
                ProtocolType.Tcp);
            try {
                socket.Connect(ie);
                socket.Send(data);
            }
            catch {
                // throw; rethrows the original exception with its stack trace, and finally still
                // closes the socket.
                throw;
            }
            finally {
                socket.Close();
            }
        }
    }
}
