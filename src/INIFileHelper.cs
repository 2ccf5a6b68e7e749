/*
 * Stores and reads string settings in Config.ini next to the executable through the Win32
 * profile-string functions. The overloads that take only a key use the "FileConfig" section.
 */
using System;

using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace PrinterUpload
{
    public class INIFileHelper
    {
        public INIFileHelper()
        {
            strFileName = "Config.ini";
            // Building the path from Application.StartupPath keeps the file location independent
            // of the current working directory.
            strFilePath = Application.StartupPath + "\\" + strFileName;
        }

        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val,
            string filepath);
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string section, string key, string def,
            StringBuilder retval, int size, string filePath);


        private string strFileName;
        private string strFilePath;
        public void Write(string sectionName, string key, string value)
        {
            // Any exception is swallowed and the API's return value is ignored, so callers get no
            // signal whether the value was stored.
            try
            {
                    WritePrivateProfileString(sectionName, key, value, strFilePath);
            }
            catch (Exception ex)
            { 
            }
        }

        public void Write(string key, string value)
        {
            Write("FileConfig", key, value);
        }

        public string Read(string sectionName, string key)
        {
            // A missing file returns an empty string without calling the API. A missing key also
            // yields "" through the default, so callers cannot tell the two cases apart.
            if (File.Exists(strFilePath))
            {
                // Values longer than 1023 characters are truncated to fit this buffer.
                StringBuilder temp = new StringBuilder(1024);
                GetPrivateProfileString(sectionName, key, "", temp, 1024, strFilePath);
                return temp.ToString();
            }
            else
                return string.Empty;
        }

        public string Read(string key)
        {
            return Read("FileConfig", key);
        }
    }
}
