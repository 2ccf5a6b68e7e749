/*
 * Drives the DisplayTest window as a user would, clicking its controls and reading the bytes that
 * arrive at the Display process listening on COM1. Each test gets a fresh instance. The
 * constructor deletes the saved settings, shows a new form, picks COM1 and ticks only checkBox1.
 * MessageBoxes closes every box the program shows and keeps its text, so a test can assert which
 * messages appeared. Every test shares the one COM1 link and Config.ini, so the assembly attribute
 * turns off parallel runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PrinterUpload;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DisplayTestTests : IDisposable
{
    /// <summary>
    /// The display starts before the form, so the port name already exists when the form looks for
    /// ports.
    /// </summary>
    readonly Display com1 = new Display("COM1");
    readonly MessageBoxes boxes = new MessageBoxes();
    readonly DisplayTest form;

    public DisplayTestTests()
    {
        // Without this, settings saved by an earlier test's close would change the defaults that
        // StartListsModesCodePagesAndBaudRates expects.
        File.Delete(Path.Combine(Application.StartupPath, "Config.ini"));
        form = new DisplayTest();
        form.Show();
        Find<ComboBox>("cboCom").Text = "COM1";
        Find<CheckBox>("checkBox1").Checked = true;
        Find<CheckBox>("checkBox2").Checked = false;
    }

    public void Dispose()
    {
        form.Dispose();
        boxes.Dispose();
        com1.Dispose();
    }

    T Find<T>(string name) where T : Control
    {
        return Ui.Find<T>(form, name);
    }

    static byte[] Bytes(params object[] parts)
    {
        // Strings become their ASCII bytes and byte arrays pass through unchanged, joined in
        // order. For example, Bytes("AB", new byte[] { 0x0a }) gives 41 42 0a.
        return parts.SelectMany(p => p is string ? Encoding.ASCII.GetBytes((string)p) : (byte[])p).ToArray();
    }

    /// <summary>
    /// Clicks the button and gives the program a moment to send and to show its messages.
    /// </summary>
    byte[] Click(string button)
    {
        // Received holds every byte since the display started, so the count taken before the click
        // keeps only what this click sent.
        int before = com1.Received.Length;
        Find<Button>(button).PerformClick();
        // The condition is never true, so this always pumps messages for the full half second.
        Ui.WaitFor(() => false, 0.5);
        return com1.Received.Skip(before).ToArray();
    }

    [Fact]
    public void StartListsModesCodePagesAndBaudRates()
    {
        Assert.Equal(14, Find<ComboBox>("cboModal").Items.Count);
        Assert.Equal("EPSON", Find<ComboBox>("cboModal").Text);
        Assert.Equal(11, Find<ComboBox>("cboCodepage").Items.Count);
        Assert.Equal("Page 0 PC437", Find<ComboBox>("cboCodepage").Text);
        Assert.Equal("9600", Find<ComboBox>("bps1").Text);
        Assert.Equal("9600", Find<ComboBox>("bps2").Text);
    }

    [Fact]
    public void RoutineTestSendsTheSequenceToTheTickedPort()
    {
        Find<Button>("btRunTest").PerformClick();
        Assert.Equal("停止测试", Find<Button>("btRunTest").Text);
        // The run takes time, so the test waits up to 60 seconds for its completion box.
        Assert.True(Ui.WaitFor(() => boxes.Texts.Contains("测试完成"), 60));

        byte[] got = com1.Received;
        byte[] start = Bytes(new byte[] { 0x0c, 0x0c }, "   COM TEST START", new byte[] { 0x1b, 0x20, 0x00 },
            "       EPSON MODE", new byte[] { 0x1b, 0x3d, 0x10, 0x0c }, "       Page 0",
            new byte[] { 0x1f, 0x24, 0x01, 0x02, 27, 116, 0, 140, 152, 157, 159, 158, 169, 192, 193, 194, 195,
                196, 197, 198, 199, 200, 201, 202, 203, 204, 205, 0x1f, 0x54 });
        byte[] end = Bytes(new byte[] { 0x0a }, "  THIS TEST FINISH");
        Assert.Equal(start, got.Take(start.Length));
        // The two bytes right after the start sequence go unchecked. Everything after them must
        // equal end exactly, so nothing may follow the finish text.
        Assert.Equal(end, got.Skip(start.Length + 2));
        Assert.Equal("例行测试", Find<Button>("btRunTest").Text);
    }

    [Fact]
    public void RoutineTestNeedsATickedPortAndANumericBaudRate()
    {
        Find<CheckBox>("checkBox1").Checked = false;
        Assert.Empty(Click("btRunTest"));
        Assert.Equal(new[] { "请先选择测试端口" }, boxes.Texts);
        Assert.Equal("例行测试", Find<Button>("btRunTest").Text);
        Find<CheckBox>("checkBox1").Checked = true;
        Find<ComboBox>("bps1").Text = "abc";
        Assert.Empty(Click("btRunTest"));
        // The bad rate adds exactly one more box to the one from the unticked port.
        Assert.Equal(2, boxes.Texts.Length);
        Assert.Equal("例行测试", Find<Button>("btRunTest").Text);
        Assert.True(Find<Button>("btExit").Enabled);
    }

    [Fact]
    public void ClosingIsRefusedWhileATestRunsAndStopEndsIt()
    {
        Find<Button>("btRunTest").PerformClick();
        // While the test runs, closing is refused and the window stays visible.
        form.Close();
        Assert.True(form.Visible);
        Find<Button>("btRunTest").PerformClick();
        Assert.Equal("例行测试", Find<Button>("btRunTest").Text);
        int stopped = com1.Received.Length;
        // Four seconds with no new bytes shows the second click really stopped the sending.
        Ui.WaitFor(() => false, 4);
        Assert.Equal(stopped, com1.Received.Length);
        Assert.Empty(boxes.Texts);
        form.Close();
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void PatternButtonsSendTheirPattern()
    {
        Assert.Equal(new byte[] { 0x1b, 0x20, 0x01 }, Click("btLightAll"));
        // After the pattern is sent the terminal is no longer held open, so the port is closed
        // after each send.
        Assert.False(com1.HeldOpen);
        Find<CheckBox>("checkBox1").Checked = false;
        Assert.Empty(Click("btLightAll"));
        Assert.Equal(new[] { "端口打开失败！！" }, boxes.Texts);
    }

    [Fact]
    public void RunCommandSendsHexOrTextAndNothingWhenEmpty()
    {
        ComboBox command = Find<ComboBox>("comboBox1");
        command.Text = "1F 55";
        Assert.Equal(new byte[] { 0x1f, 0x55 }, Click("button1"));
        Find<CheckBox>("checkBox3").Checked = false;
        // With checkBox3 unticked, the same text goes out as its ASCII characters, not as hex
        // bytes.
        Assert.Equal(Bytes("1F 55"), Click("button1"));
        command.Text = "";
        Assert.Empty(Click("button1"));
        Assert.Empty(boxes.Texts);
        Find<CheckBox>("checkBox3").Checked = true;
        command.Text = "1G";
        // "1G" is not hex, so nothing is sent, one box is shown, and the port is still released.
        Assert.Empty(Click("button1"));
        Assert.Single(boxes.Texts);
        Assert.False(com1.HeldOpen);
    }

    [Fact]
    public void CharacterSetTestShowsEveryCodePage()
    {
        byte[] got = Click("button2");
        int at = 0;
        foreach (byte page in new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 12, 16, 19 })
        {
            // Ten spaces before "Page". For page 0 the text is 16 characters, so the head is 1 +
            // 16 + 7 = 24 bytes; adding the 20 unchecked bytes moves at to 44.
            string text = "          Page " + page;
            byte[] head = Bytes(new byte[] { 0x0c }, text, new byte[] { 0x1f, 0x24, 0x01, 0x02, 27, 116, page });
            Assert.Equal(head, got.Skip(at).Take(head.Length));
            at += head.Length + 20;
        }
        // The sum over all 11 pages must match exactly, so no bytes are sent after the last page.
        Assert.Equal(at, got.Length);
        Find<CheckBox>("checkBox1").Checked = false;
        Assert.Empty(Click("button2"));
        Assert.Equal(new[] { "端口打开失败！！" }, boxes.Texts);
    }

    [Fact]
    public void RefreshWithoutUsbPortsUnticksUsb()
    {
        Find<CheckBox>("checkBox2").Checked = true;
        Click("btRefresh");
        Assert.False(Find<CheckBox>("checkBox2").Checked);
        Assert.Empty(Find<ComboBox>("cboUsb").Items);
    }

    [Fact]
    public void ClosingSavesSettingsAndTheNextStartRestoresThem()
    {
        // Index 3 of bps1 shows "19200" and index 9 of cboCodepage shows "Page 16 WPC1252", as the
        // restored form confirms.
        Find<ComboBox>("bps1").SelectedIndex = 3;
        Find<ComboBox>("cboCodepage").SelectedIndex = 9;
        Find<CheckBox>("checkBox1").Checked = false;
        Find<Button>("btExit").PerformClick();
        Assert.True(form.IsDisposed);
        using (DisplayTest next = new DisplayTest())
        {
            next.Show();
            Assert.Equal("19200", Ui.Find<ComboBox>(next, "bps1").Text);
            // bps2 was never touched, so it comes back at its default.
            Assert.Equal("9600", Ui.Find<ComboBox>(next, "bps2").Text);
            Assert.Equal("Page 16 WPC1252", Ui.Find<ComboBox>(next, "cboCodepage").Text);
            Assert.False(Ui.Find<CheckBox>(next, "checkBox1").Checked);
        }
    }
}
