using System;
using PrinterUpload;
using Xunit;

public class PrinterTests
{
    [Fact]
    public void LptPrintOnAPortThatCannotBeOpenedThrows()
    {
        Exception e = Assert.Throws<Exception>(() => new LPTPrinter("LPT9").Print("text"));
        Assert.Equal("LPT9 Port Open Failed", e.Message);
    }
}
