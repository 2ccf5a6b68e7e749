using System.Windows.Forms;
using PrinterUpload;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DisplayTestTests
{
    static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    [Fact]
    public void StartListsModesCodePagesAndBaudRates()
    {
        using (DisplayTest form = new DisplayTest())
        {
            Assert.Equal(14, Find<ComboBox>(form, "cboModal").Items.Count);
            Assert.Equal("EPSON", Find<ComboBox>(form, "cboModal").Text);
            Assert.Equal(11, Find<ComboBox>(form, "cboCodepage").Items.Count);
            Assert.Equal("9600", Find<ComboBox>(form, "bps1").Text);
            Assert.Equal("9600", Find<ComboBox>(form, "bps2").Text);
        }
    }
}
