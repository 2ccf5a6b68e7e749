using System;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;

namespace PrinterUpload
{
    /// <summary>
    /// One serial port, opened by the constructor at the given rate with 8 data bits, no parity
    /// and 1 stop bit.
    /// </summary>
    public class PortComm
    {
        private SerialPort serialPort;

        public PortComm(string portName, int baudRate)
        {
            serialPort = new SerialPort(portName, baudRate, Parity.None, 8, StopBits.One);
            serialPort.Open();
        }

        /// <summary>
        /// Only names of the form "COM" plus a number, the form IsCom and IsUsb parse.
        /// </summary>
        public static string[] GetPortNames()
        {
            return SerialPort.GetPortNames().Where(p => Regex.IsMatch(p, "^COM[0-9]+$")).ToArray();
        }

        public void SendData(byte[] data)
        {
            serialPort.Write(data, 0, data.Length);
        }

        public void SendData(string text)
        {
            serialPort.Write(text);
        }

        /// <summary>
        /// With hex true the text is read as hex bytes separated by blanks, "1b 20 01"; bad hex
        /// throws.
        /// </summary>
        public void SendData(string text, bool hex)
        {
            if (!hex)
            {
                SendData(text);
                return;
            }
            string[] parts = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            SendData(parts.Select(s => Convert.ToByte(s, 16)).ToArray());
        }

        public void Close()
        {
            serialPort.Close();
        }
    }
}
