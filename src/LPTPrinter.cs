/*
 * Sends text or raw bytes to a printer port such as "LPT1" by opening the port like a file with
 * CreateFile and writing through a FileStream over the handle. Each Print call opens the port,
 * writes and closes it again, and throws if the port cannot be opened.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32.SafeHandles;

namespace PrinterUpload
{
    public class LPTPrinter
    {
        private const int OPEN_EXISTING = 3;

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr CreateFile(
            string lpFileName, int dwDesiredAccess, 
            int dwShareMode, int lpSecurityAttributes, 
            int dwCreationDisposition, int dwFlagsAndAttributes, 
            int hTemplateFile);

        private string prnPort = "LPT1"; 
        public LPTPrinter(string portName) {
            prnPort = portName;
        }
        
        public void Print(string data) {
            // 0x40000000 requests write access, and share mode 0 asks for exclusive use, so the
            // open fails while another handle to the port is held.
            IntPtr p = CreateFile(prnPort, 
                        0x40000000, 0, 0, 
                        OPEN_EXISTING, 0, 0);
            // -1 is the invalid-handle value CreateFile returns on failure.
            if(p.ToInt32()==-1){
                throw new Exception(
                    string.Format("{0} Port Open Failed", prnPort)
                    );
            }

            // The using block releases the handle even if writing throws, in which case the writer
            // and stream are not closed explicitly.
            using (SafeFileHandle hFile = new SafeFileHandle(p, true))
            {
                FileStream fs = new FileStream(hFile,FileAccess.ReadWrite);
                // Encoding.Default is the system's ANSI code page, and WriteLine appends a newline
                // after the text.
                StreamWriter sw = new StreamWriter(fs,Encoding.Default);           
                sw.WriteLine (data);

                sw.Close ();
                fs.Close ();
            }
        }

        public void Print(byte[] data) {
            IntPtr p = CreateFile(prnPort, 
                0x40000000, 0, 0, 
                OPEN_EXISTING, 0, 0);
            if(p.ToInt32()==-1){
                throw new Exception(
                    string.Format("{0} Port Open Failed", prnPort)
                );
            }
            using (SafeFileHandle hFile = new SafeFileHandle(p, true))
            {
                FileStream fs = new FileStream(hFile, FileAccess.ReadWrite);
                BinaryWriter bw = new BinaryWriter(fs);
                // BinaryWriter.Write(byte[]) writes the bytes as they are, with no length prefix.
                bw.Write (data);
                bw.Close();
                fs.Close();
            }
        }
    }
}
