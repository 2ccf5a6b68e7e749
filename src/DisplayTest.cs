/*
 * A Windows Forms tool that sends fixed byte sequences and text over one or two serial ports to
 * drive a customer display through a scripted routine test and single commands. The constructor
 * fills the port lists and binds the mode and code-page combo boxes to DataTables whose third
 * column holds the bytes to send. The routine test copies control values into fields through
 * PrepareData, runs RunTest on a worker thread that shares the port field with TestThread and
 * TimeTest, and ends with Complete restoring the buttons. The other buttons open a port through
 * NewCommon, send on the UI thread and close it, and settings are saved on closing and restored on
 * load.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace PrinterUpload
{
    public partial class DisplayTest : Form
    {
        public DisplayTest()
        {
            InitializeComponent();
            // Mode is shown in the list, and the Text column becomes SelectedValue, which
            // SetTempValues later reads as the mode name sent to the display.
            cboModal.DataSource = ModalCommand();
            cboModal.DisplayMember = "Mode";
            cboModal.ValueMember = "Text";
            cboModal.SelectedIndex = 0;
            // Index 2 selects "9600" in the designer's baud-rate list.
            bps1.SelectedIndex = 2;
            bps2.SelectedIndex = 2;
            string[] ports = PortComm.GetPortNames();
            if (ports.Length > 0)
            {
                // A port can land in both lists: with the three-character prefix stripped, COM5
                // passes both IsCom and IsUsb, COM1 only IsCom, and COM10 only IsUsb.
                foreach (string port in ports)
                {
                    if (IsCom(port)) cboCom.Items.Add(port);
                    if (IsUsb(port)) cboUsb.Items.Add(port);
                }
                if (cboCom.Items.Count > 0) cboCom.SelectedIndex = 0;
                // Picks the last USB candidate; with no candidate the USB check box is cleared so
                // the test skips that port.
                if (cboUsb.Items.Count > 0) cboUsb.SelectedIndex = cboUsb.Items.Count - 1;
                else checkBox2.Checked = false;
            }
            cboCodepage.DataSource = PageCode();
            // Index holds labels such as "Page 0 PC437", while Text, the value sent as text during
            // tests, starts with seven spaces, as in "       Page 0".
            cboCodepage.DisplayMember = "Index";
            cboCodepage.ValueMember = "Text";
        }
        /// <summary>
        /// True from PrepareData until Complete; it switches the test button between start and stop
        /// and blocks closing the form.
        /// </summary>
        private bool IsInThread = false;
        /// <summary>
        /// These fields are a snapshot of the controls taken by SetTempValues, so the worker thread
        /// reads them instead of the controls.
        /// </summary>
        private bool useCom = false;
        private bool useUSB = false;
        private string comName = "";
        private string usbName = "";
        private int baudRate1 = 0;
        private int baudRate2 = 0;
        private string codePage = "";
        private string modalString = "";
        private Thread td;
        /// <summary>
        /// Shared by RunTest, TestThread and TimeTest; TimeTest writes to whatever port it holds,
        /// so it must be open when TimeTest is called.
        /// </summary>
        private PortComm port;
        private byte[] codeString;
        byte[] modalClearCmd;

        private bool IsUsb(string port)
        {
            // Assumes a three-character prefix followed by digits; Convert.ToInt16 throws on a
            // name whose remainder is not a number.
            string o = port.Substring(3);
            return Convert.ToInt16(o) > 2;
        }
        private bool IsCom(string port)
        {
            string o = port.Substring(3);
            return Convert.ToInt16(o) <8;
        }

        //退出
        private void btExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        private DataTable PageCode()
        {
            // Columns are added in the order AddRow fills by index: label, text value, command
            // bytes.
            DataTable dt = new DataTable();
            dt.Columns.Add("Index", typeof(string));
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("Command", typeof(byte[]));
            // Every command here has 23 bytes: 27, 116 and the page number, then 20 character
            // codes printed after the page label.
            AddRow(dt, "Page 0 PC437", "       Page 0", new byte[] { 27, 116, 0, 140, 152, 157, 159, 158, 169, 192, 193, 194, 195, 196, 197, 198, 199, 200, 201, 202, 203, 204, 205 });
            AddRow(dt, "Page 1 Katakana", "       Page 1", new byte[] { 27, 116, 1, 240, 241, 242, 243, 244, 245, 246, 247, 248, 249, 250, 251, 252, 253, 254, 144, 145, 146, 147, 148 });
            AddRow(dt, "Page 2 PC850", "       Page 2", new byte[] { 27, 116, 2, 240, 241, 242, 243, 244, 245, 246, 247, 248, 249, 250, 251, 252, 253, 254, 208, 209, 210, 211, 212 });
            AddRow(dt, "Page 3 PC860", "       Page 3", new byte[] { 27, 116, 3, 140, 152, 157, 159, 169, 208, 209, 210, 211, 212, 213, 214, 215, 216, 217, 218, 219, 220, 221, 222 });
            AddRow(dt, "Page 4 PC863", "       Page 4", new byte[] { 27, 116, 4, 160, 161, 162, 163, 164, 165, 166, 167, 168, 169, 170, 171, 172, 173, 174, 144, 145, 146, 147, 148 });
            AddRow(dt, "Page 5 PC865", "       Page 5", new byte[] { 27, 116, 5, 240, 241, 242, 243, 244, 245, 246, 247, 248, 249, 250, 251, 252, 253, 254, 157, 175, 137, 139, 140 });
            AddRow(dt, "Page 6 Slavoic", "       Page 6", new byte[] { 27, 116, 6, 240, 241, 242, 243, 244, 245, 246, 247, 248, 249, 250, 251, 252, 253, 254, 181, 182, 183, 184, 189 });
            AddRow(dt, "Page 7 Russia", "       Page 7", new byte[] { 27, 116, 7, 224, 225, 226, 227, 228, 229, 230, 231, 232, 233, 234, 235, 236, 237, 238, 240, 241, 242, 243, 244 });
            AddRow(dt, "Page 12 Greek", "       Page 12", new byte[] { 27, 116, 12, 160, 161, 162, 163, 164, 165, 166, 167, 168, 169, 170, 171, 172, 173, 174, 140, 142, 143, 224, 249 });
            AddRow(dt, "Page 16 WPC1252", "       Page 16", new byte[] { 27, 116, 16, 192, 193, 194, 195, 196, 197, 198, 199, 200, 201, 202, 203, 204, 205, 206, 224, 225, 226, 227, 228 });
            AddRow(dt, "Page 19 PC858 Euro", "       Page 19", new byte[] { 27, 116, 19, 240, 241, 242, 243, 244, 245, 246, 247, 248, 249, 250, 251, 252, 253, 254, 208, 209, 210, 211, 212 });
            return dt;
        }

        private DataTable ModalCommand()
        {
            // Column order matches AddRow's positional writes; ClearCommand is what SetTempValues
            // stores as modalClearCmd and TestThread sends first.
            DataTable dt = new DataTable();
            dt.Columns.Add("Mode", typeof(string));
            dt.Columns.Add("Text", typeof(string));
            dt.Columns.Add("ClearCommand", typeof(byte[]));

            AddRow(dt, "EPSON", "EPSON MODE", new byte[] { 0x0c });
            AddRow(dt, "Noritake", "Noritake MODE", new byte[] { 0x0E, 0x0c });
            // Some modes use a run of 0x20 spaces followed by control bytes as their clear
            // sequence instead of a single 0x0C.
            AddRow(dt, "Futaba", "Futaba MODE", new byte[] { 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x10, 0x00 });
            AddRow(dt, "PL-200", "PL-200 MODE", new byte[] { 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x0d });
            AddRow(dt, "PTC", "PTC MODE", new byte[] { 0x0c });
            AddRow(dt, "UTC-S", "UTC STANDARD MODE", new byte[] { 0x1f });
            AddRow(dt, "UTC-E", "UTC Enhance MODE", new byte[] {0x1b,0x75,0x42,0x0d, 0x1b,0x75,0x41,0x0d });
            AddRow(dt, "AEDEX", "AEDEX MODE", new byte[] { 0x21,0x23,0x32,0x0d, 0x21,0x23,0x31,0x0d});
            AddRow(dt, "ADM787", "ADM787 MODE", new byte[] { 0x0c });
            AddRow(dt, "DSP800", "DSP800 MODE", new byte[] { 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x04, 0x01,0x50,0x31,0x17 });
            AddRow(dt, "CD5220", "CD5220 MODE", new byte[] { 0x0c });
            AddRow(dt, "EMAX", "EMAX MODE", new byte[] { 0x0c });
            AddRow(dt, "LOGIC", "LOGIC MODE", new byte[] { 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x10, 0x00 });
            AddRow(dt, "POS7300", "POS7300 MODE", new byte[] { 0x0c });
            return dt;
        }

        /// <summary>
        /// Left-pads with spaces only, so the result is never cut; strings longer than 18
        /// characters come back unchanged.
        /// </summary>
        public string Center(string name)
        {
            if (name.Length > 18)
            {
                return name;
            }
            else
            {
                // Integer division rounds down: "EPSON MODE" has 10 characters, giving 5 spaces
                // and 15 in all; "       Page 0" has 13, giving 3.
                int pad = (20 - name.Length) / 2;
                for (int i = 0; i < pad; i++)
                {
                    name = " " + name;
                }
                return name;
            }
        }

        /// <summary>
        /// Writes by column position, so the table must have at least three columns in the order
        /// label, text, command.
        /// </summary>
        private void AddRow(DataTable dt, string modal, string text, byte[] cmd)
        {
            DataRow dr = dt.NewRow();
            dr[0] = modal;
            dr[1] = text;
            dr[2] = cmd;
            dt.Rows.Add(dr);
        }

        private void PrepareData()
        {
            // Runs first so that a bad value, such as a non-numeric baud rate, throws before any
            // button is disabled or IsInThread is set.
            SetTempValues();
            btExit.Enabled = false;
            btLightAll.Enabled = false;
            btLightLeftCol.Enabled = false;
            btLightLeftRow.Enabled = false;
            btLightRightCol.Enabled = false;
            btLightRightRow.Enabled = false;
            btShowCodepage.Enabled = false;
            btRunTest.Text = "停止测试";
            IsInThread = true;
            btRefresh.Enabled = false;
        }

        private void Complete()
        {
            btExit.Enabled = true;
            btLightAll.Enabled = true;
            btLightLeftCol.Enabled = true;
            btLightLeftRow.Enabled = true;
            btLightRightCol.Enabled = true;
            btLightRightRow.Enabled = true;
            btShowCodepage.Enabled = true;
            btRunTest.Text = "例行测试";
            IsInThread = false;
            btRefresh.Enabled = true;
            // Exceptions from closing are swallowed so the buttons stay restored even if the port
            // is already unusable.
            try
            {
                if (port != null)
                {
                    port.Close();
                }
            }
            catch
            {
            }
        }
        private void btRunTest_Click(object sender, EventArgs e)
        {
            if (!IsInThread)
            {
                // At least one port must be chosen; RunTest does nothing when both flags are
                // false.
                if (!(checkBox1.Checked | checkBox2.Checked))
                {
                    MessageBox.Show("请先选择测试端口");
                    return;
                }
                try
                {
                    // If PrepareData throws, the UI is left unchanged and no thread is started.
                    PrepareData();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                // The worker runs RunTest so the long sleeps in the test sequence do not freeze
                // the form.
                td = new Thread(threadTest);
                td.Start();
            }
            else
            {
                // Aborting raises ThreadAbortException in the worker, and RunTest catches it.
                // Once the worker has ended, Complete runs here on the UI thread.
                td.Abort();
                td.Join();
                Complete();
            }
        }

        private void threadTest()
        {
            RunTest();
            // Complete touches controls, so it is marshalled to the UI thread with Invoke. After
            // an abort, ThreadAbortException is raised again at the end of RunTest's catch block,
            // so these lines run only when RunTest ends on its own.
            this.Invoke(new EventHandler(delegate
            {
                Complete();
            }
            ));
            // Shown from the worker thread after Complete has run, so the buttons are already
            // re-enabled.
            MessageBox.Show("测试完成");
        }

        private void SetTempValues()
        {
            this.useCom = checkBox1.Checked;
            this.comName = cboCom.Text;
            // Convert.ToInt32 throws on empty or non-numeric baud-rate text, and the casts below
            // need a selected row in each bound combo box.
            this.baudRate1 = Convert.ToInt32(bps1.Text);
            this.baudRate2 = Convert.ToInt32(bps2.Text);
            this.useUSB = checkBox2.Checked;
            this.usbName = cboUsb.Text;
            this.codePage = cboCodepage.SelectedValue.ToString();
            // Column 2 of the selected row is the command byte array from PageCode.
            this.codeString = (byte[])(cboCodepage.SelectedItem as DataRowView).Row[2];
            this.modalString = cboModal.SelectedValue.ToString();
            this.modalClearCmd = (byte[])(cboModal.SelectedItem as DataRowView).Row[2];
        }

        private void TestThread(string com, int baudrate)
        {
            // Closes any port left from an earlier step before opening a new one.
            if (port != null)
            {
                port.Close();
            }
            port = new PortComm(com, baudrate);
            // The selected mode's clear sequence goes out before the test banner, followed by
            // 0x0C.
            port.SendData(modalClearCmd);
            port.SendData(new byte[] {0x0c});
            // When TestThread runs for the USB port alone, useCom is false, so the USB banner is
            // shown.
            if(useCom)port.SendData("   COM TEST START");else port.SendData("   USB TEST START");
            System.Threading.Thread.Sleep(3000);
            port.SendData(new byte[]{0x1b,0x20,0x00});
            // The longest pause; together with the 3, 2, 2 and 4 second waits this sequence takes
            // about 31 seconds, plus 5 more when TimeTest runs.
            System.Threading.Thread.Sleep(20000);
            // Two extra spaces go in front of the centred mode name, so "EPSON MODE" is sent as 17
            // characters.
            port.SendData("  " + Center(modalString));
            System.Threading.Thread.Sleep(2000);
            port.SendData(new byte[] { 0x1b, 0x3d, 0x10 });
            System.Threading.Thread.Sleep(2000);
            port.SendData(new byte[] { 0x0c });
            port.SendData(codePage);
            // The code-page label is sent raw with its seven leading spaces, then this four-byte
            // sequence, then the page's command bytes.
            port.SendData(new byte[] { 0x1f, 0x24, 0x01, 0x02 });
            port.SendData(codeString);
            System.Threading.Thread.Sleep(4000);
            // Runs unless both ports are selected; in that case RunTest runs TimeTest on the USB
            // port instead.
            if (!useCom || !useUSB)
            {
                TimeTest();
            }
            port.Close();
        }

        private void RunTest()
        {
            try
            {
                // With both ports selected, the COM port gets the full sequence and the USB port a
                // shorter one with no mode clear and no 1B 20 00 step; with only USB, the full
                // sequence runs on USB.
                if (useCom)
                {
                    TestThread(comName,baudRate1);
                    if(useUSB && usbName.Length>0)
                    {
                        if(port!=null)port.Close();
                        // Replaces the shared port field so TimeTest below writes to the USB port.
                        port = new PortComm(usbName, baudRate2);
                        port.SendData(new byte[] { 0x0c });
                        port.SendData("   USB TEST START");
                        System.Threading.Thread.Sleep(3000);
                        port.SendData(new byte[] { 0x0c });
                        port.SendData(codePage);
                        port.SendData(new byte[] { 0x1f, 0x24, 0x01, 0x02 });
                        port.SendData(codeString);
                        System.Threading.Thread.Sleep(4000);
                        TimeTest();
                        port.Close();
                    }
                }
                else if (useUSB)
                {
                    // An empty USB name skips the test silently, and threadTest still reports
                    // completion.
                    if(usbName.Length>0)TestThread(usbName, baudRate2);
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // Displayed from the worker thread; threadTest then calls Complete as usual.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Closes the port on every exit path, including abort and error.
                if (port != null)
                {
                    port.Close();
                }

            }
        }

        /// <summary>
        /// Reads the controls directly and uses a local port, unlike RunTest, which works from the
        /// snapshot fields; it disables the test button while it runs.
        /// </summary>
        private void TestThread()
        {
            btRunTest.Enabled = false;
            try
            {
                if (checkBox1.Checked)
                {
                    Test(cboCom.Text, Convert.ToInt32(bps1.Text));
                    // The USB follow-up here switches with 1B 3D 10, clears, shows the centred
                    // page label and its bytes, then always runs EPSONTest.
                    if (checkBox2.Checked && cboUsb.Text.Length > 0)
                    {
                        PortComm port = new PortComm(cboUsb.Text, Convert.ToInt32(bps2.Text));
                        port.SendData(new byte[] { 0x1b, 0x3d, 0x10 });
                        port.SendData(new byte[] { 0x0c });
                        port.SendData("   USB TEST START");
                        System.Threading.Thread.Sleep(3000);
                        ShowMessage("开始USB端口测试.");
                        port.SendData(new byte[] { 0x1b, 0x3d, 0x10 });
                        port.SendData(new byte[] { 0x0c });
                        ShowMessage("切换到EPSON MODAL.显示字符集.");
                        System.Threading.Thread.Sleep(1000);
                        port.SendData(Center(cboCodepage.SelectedValue.ToString()));
                        port.SendData(new byte[] { 0x1f, 0x24, 0x01, 0x02 });
                        byte[] codePageCmd = (byte[])(cboCodepage.SelectedItem as DataRowView).Row[2];
                        port.SendData(codePageCmd);
                        System.Threading.Thread.Sleep(4000);
                        EPSONTest(port);
                        port.Close();
                    }
                }
                else if (checkBox2.Checked)
                {
                    if (cboUsb.Text.Length > 0) Test(cboUsb.Text, Convert.ToInt32(bps2.Text));
                }
                MessageBox.Show("测试完成");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btRunTest.Enabled = true;
            }
        }

        /// <summary>
        /// Hour and minute go out as raw bytes, which fit because they range over 0–23 and 0–59; at
        /// 14:05 the command is 1F 54 0E 05.
        /// </summary>
        void TimeTest()
        {
            port.SendData(new byte[] { 0x1f, 0x54, (byte)DateTime.Now.Hour, (byte)DateTime.Now.Minute });

            System.Threading.Thread.Sleep(5000);
            // Waits 5 seconds, then sends 0x0A before the finish text.
            port.SendData(new byte[] { 0x0a });
            port.SendData("  THIS TEST FINISH");
        }
        /// <summary>
        /// The body is empty, so the status strings passed in are not shown.
        /// </summary>
        private void ShowMessage(string msg)
        {
        }
        private void Test(string com, int baudrate)
        {
            // Opens its own local port rather than the shared field, and closes it at the end.
            PortComm port = new PortComm(com, baudrate);
            byte[] clearCmd = (byte[])(cboModal.SelectedItem as DataRowView).Row[2];
            port.SendData(clearCmd);
            if (checkBox1.Checked) port.SendData("   COM TEST START");
            else port.SendData("   USB TEST START");
            System.Threading.Thread.Sleep(3000);
            ShowMessage("点屏测试...");
            port.SendData(new byte[] { 0x1b, 0x20, 0x00 });
            System.Threading.Thread.Sleep(20000);
            // Unlike TestThread, the mode name is centred without two extra spaces, and the
            // code-page label is centred before sending.
            port.SendData(Center(cboModal.SelectedValue.ToString()));
            System.Threading.Thread.Sleep(1000);
            port.SendData(new byte[] { 0x1b, 0x3d, 0x10 });
            port.SendData(new byte[] { 0x0c });
            ShowMessage("切换到EPSON MODAL.显示字符集.");
            System.Threading.Thread.Sleep(1000);
            port.SendData(Center(cboCodepage.SelectedValue.ToString()));
            port.SendData(new byte[] { 0x1f, 0x24, 0x01, 0x02 });
            byte[] codePageCmd = (byte[])(cboCodepage.SelectedItem as DataRowView).Row[2];
            port.SendData(codePageCmd);
            System.Threading.Thread.Sleep(4000);
            // Like TestThread, the time step is skipped here when both ports are selected, since
            // the caller runs it on the USB port.
            if (!checkBox1.Checked || !checkBox2.Checked)
            {
                EPSONTest(port);
            }
            port.Close();
        }

        /// <summary>
        /// Same sequence as TimeTest, but on the port passed in instead of the shared field.
        /// </summary>
        private void EPSONTest(PortComm port)
        {
            ShowMessage("显示时间.");
            port.SendData(new byte[] { 0x1f, 0x54, (byte)DateTime.Now.Hour, (byte)DateTime.Now.Minute });

            System.Threading.Thread.Sleep(5000);
            port.SendData(new byte[] { 0x0a });
            port.SendData("  THIS TEST FINISH");
        }

        private void btLightAll_Click(object sender, EventArgs e)
        {
            try
            {
                PortComm port = NewCommon();
                // The second argument is the same flag that button1_Click takes from the Hex check
                // box; each lamp button sends 1B 20 with its own last byte, 01 through 06.
                port.SendData("1b 20 01", true);
                port.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The COM port wins when both boxes are checked; it reads live control values, so it runs
        /// on the UI thread and throws on a bad baud rate.
        /// </summary>
        public PortComm NewCommon()
        {
            if (checkBox1.Checked)
            {
                return new PortComm(cboCom.Text, Convert.ToInt32(bps1.Text));
            }
            else if (checkBox2.Checked)
            {
                return new PortComm(cboUsb.Text, Convert.ToInt32(bps2.Text));
            }
            else throw new Exception("端口打开失败！！");
        }

        private void btLightLeftCol_Click(object sender, EventArgs e)
        {
            try
            {
                PortComm port = NewCommon();
                port.SendData("1b 20 02", true);
                port.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btLightLeftRow_Click(object sender, EventArgs e)
        {
            try
            {
                PortComm port = NewCommon();
                port.SendData("1b 20 03", true);
                port.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btLightRightCol_Click(object sender, EventArgs e)
        {
            try
            {
                PortComm port = NewCommon();
                port.SendData("1b 20 04", true);
                port.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btLightRightRow_Click(object sender, EventArgs e)
        {
            try
            {
                PortComm port = NewCommon();
                port.SendData("1b 20 05", true);
                port.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btShowCodepage_Click(object sender, EventArgs e)
        {
            try
            {
                PortComm port = NewCommon();
                port.SendData("1b 20 06", true);
                port.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //运行指令
        private void button1_Click(object sender, EventArgs e)
        {
            PortComm port = null;
            try
            {
                // Empty text sends nothing; otherwise the Hex check box decides how SendData reads
                // the text, as with the presets such as "1B 20 00".
                if (comboBox1.Text.Length>0)
                {
                    port = NewCommon();
                    port.SendData(comboBox1.Text, checkBox3.Checked);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (port != null)
                {
                    port.Close();
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            PortComm port = null;
            try
            {
                port = NewCommon();
                // Builds a fresh PageCode table and shows each of its 11 pages for 4 seconds on
                // the UI thread, so the form does not respond for about 44 seconds.
                foreach (DataRow dr in PageCode().Rows)
                {
                    port.SendData(new byte[] { 0x0c });
                    port.SendData(Center(dr[1].ToString()));
                    port.SendData(new byte[] { 0x1f, 0x24, 0x01, 0x02 });
                    byte[] codePageCmd = (byte[])dr[2];
                    port.SendData(codePageCmd);
                    System.Threading.Thread.Sleep(4000);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (port != null)
                {
                    port.Close();
                }
            }
        }

        private void DisplayTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(IsInThread)
            {
                // Closing is refused while a test runs, but the settings below are still written
                // on each attempt.
                e.Cancel = true;
            }
            INIFileHelper rd = new INIFileHelper();
            // Mode and code page are saved as their Text values, the baud rates and ports as list
            // indices, and the check boxes as "1" or "0".
            rd.Write("Display", "Modal", cboModal.SelectedValue.ToString());
            rd.Write("Display", "Codepage", cboCodepage.SelectedValue.ToString());
            rd.Write("Display", "BaudRate1", bps1.SelectedIndex.ToString());
            rd.Write("Display", "BaudRate2", bps2.SelectedIndex.ToString());
            rd.Write("Display", "ComIndex", cboCom.SelectedIndex.ToString());
            rd.Write("Display", "UsbIndex", cboUsb.SelectedIndex.ToString());
            rd.Write("Display", "UsedCom", GetCheckString(checkBox1.Checked));
            rd.Write("Display", "UsedUsb", GetCheckString(checkBox2.Checked));
        }

        /// <summary>
        /// Produces the "1" and "0" strings that DisplayTest_Load compares against "1".
        /// </summary>
        public string GetCheckString(bool chk)
        {
            if (chk) return "1";
            else return "0";
        }

        private void DisplayTest_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs after the constructor, so saved values override its defaults; any exception
                // stops the rest of the restore, leaving later controls at their defaults.
                INIFileHelper rd = new INIFileHelper();
                bps1.SelectedIndex = Convert.ToInt16(rd.Read("Display", "BaudRate1"));
                bps2.SelectedIndex = Convert.ToInt16(rd.Read("Display", "BaudRate2"));
                // The saved code-page value is prefixed with seven spaces before being set as
                // SelectedValue, which matches against the Text column.
                cboCodepage.SelectedValue = "       " + rd.Read("Display", "Codepage");
                checkBox1.Checked = rd.Read("Display", "UsedCom") == "1";
                // An index outside the current COM list throws here, which skips the USB settings
                // that follow.
                cboCom.SelectedIndex = Convert.ToInt16(rd.Read("Display", "ComIndex"));

                // USB settings are only restored when a USB candidate exists, so an empty list
                // keeps the box the constructor cleared.
                if(cboUsb.Items.Count>0)
                {
                    checkBox2.Checked = rd.Read("Display", "UsedUsb") == "1";
                    int ti = Convert.ToInt16(rd.Read("Display", "UsbIndex"));
                    // A saved index of -1, or one past the current list, is ignored.
                    if (ti > -1 && ti < cboUsb.Items.Count)
                    {
                        cboUsb.SelectedIndex = ti;
                    }
                }
            }
            catch
            {

            }
        }

        private void btRefresh_Click(object sender, EventArgs e)
        {
            // Rebuilds only the USB list; the COM list keeps what the constructor found.
            cboUsb.Items.Clear();
            cboUsb.Text = "";
            string[] ports = PortComm.GetPortNames();
            foreach (string port in ports)
            {
                if (IsUsb(port)) cboUsb.Items.Add(port);
            }
            // As in the constructor: select the last candidate, or clear the USB check box when
            // none is found.
            if (cboUsb.Items.Count > 0) cboUsb.SelectedIndex = cboUsb.Items.Count - 1;
            else checkBox2.Checked = false;
        }
    }
}
