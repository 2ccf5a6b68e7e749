/*
 * Tests CommData, SocketClient and LPTPrinter directly, without the window. Bmp writes a minimal
 * BMP file, a 62-byte header followed by the given rows, to a temporary path. GetBmpData reads
 * that file back as packed rows, and CreateBitmap turns gray bytes into a picture. A loopback
 * listener stands in for a network printer when checking SocketClient.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using PrinterUpload;
using Xunit;

public class PrinterTests
{
    /// <summary>
    /// A BMP file of the given bits per pixel, with a black and white palette and the given pixel
    /// rows, bottom row first as BMP stores them.
    /// </summary>
    static string Bmp(int width, int height, short bits, params byte[][] rows)
    {
        // Rows are joined as given, so each caller must pad every row to a multiple of 4 bytes
        // itself.
        byte[] data = rows.SelectMany(r => r).ToArray();
        // 62 is the 14-byte file header, the 40-byte info header and two 4-byte palette entries.
        byte[] file = new byte[62 + data.Length];
        file[0] = (byte)'B';
        file[1] = (byte)'M';
        BitConverter.GetBytes(file.Length).CopyTo(file, 2);
        BitConverter.GetBytes(62).CopyTo(file, 10);
        BitConverter.GetBytes(40).CopyTo(file, 14);
        BitConverter.GetBytes(width).CopyTo(file, 18);
        BitConverter.GetBytes(height).CopyTo(file, 22);
        BitConverter.GetBytes((short)1).CopyTo(file, 26);
        BitConverter.GetBytes(bits).CopyTo(file, 28);
        // Palette entry 0 at offset 54 stays zero, which is black, and entry 1 is white. A set bit
        // in the file is therefore white, while GetBmpData's output uses 1 for black.
        new byte[] { 255, 255, 255, 0 }.CopyTo(file, 58);
        data.CopyTo(file, 62);
        string path = Path.GetTempFileName();
        File.WriteAllBytes(path, file);
        return path;
    }

    [Fact]
    public void BmpDataHasRowsTopFirstWithBlackAsOne()
    {
        // 13 x 3, top to bottom: black, white, alternating; each file row is padded to 4 bytes.
        string path = Bmp(13, 3, 1,
            new byte[] { 0x55, 0x55, 0, 0 }, new byte[] { 0xff, 0xff, 0, 0 }, new byte[] { 0, 0, 0, 0 });
        // The top file row is all zero, black, which gives 13 ones padded to ff f8. The white
        // middle row gives 00 00. The bottom row 55 55, inverted and cut to 13 bits, gives aa a8.
        Assert.Equal(new byte[] { 0xff, 0xf8, 0x00, 0x00, 0xaa, 0xa8 }, CommData.GetBmpData(path));
    }

    [Fact]
    public void BmpDataRefusesOtherFiles()
    {
        string text = Path.GetTempFileName();
        File.WriteAllText(text, "not a picture");
        Assert.Equal("Not BMP Picture", Assert.Throws<Exception>(() => CommData.GetBmpData(text)).Message);
        // A 24-bit file passes the BMP check but is refused with a different message.
        string colour = Bmp(1, 1, 24, new byte[] { 0, 0, 0, 0 });
        Assert.Equal("不是单色位图！", Assert.Throws<Exception>(() => CommData.GetBmpData(colour)).Message);
    }

    [Fact]
    public void CreateBitmapShowsEachByteAsItsGray()
    {
        byte[] pixels = { 0, 50, 100, 150, 200, 250 };
        Bitmap bitmap = CommData.CreateBitmap(pixels, 3, 2);
        for (int i = 0; i < pixels.Length; i++)
        {
            // Byte i sits at x = i % 3 and y = i / 3. For example, 100 at index 2 lands at (2, 0)
            // with R, G and B all 100.
            Color c = bitmap.GetPixel(i % 3, i / 3);
            Assert.Equal(new[] { pixels[i], pixels[i], pixels[i] }, new[] { c.R, c.G, c.B });
        }
    }

    [Fact]
    public void SocketClientDeliversBytesAndSkipsEmptyData()
    {
        // Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            SocketClient client = new SocketClient(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
            client.SendMessage(new byte[0]);
            // No pending connection means empty data opened no connection at all.
            Assert.False(listener.Pending());
            client.SendMessage(new byte[] { 0x1b, 0x40, 0x41 });
            using (TcpClient printer = listener.AcceptTcpClient())
            {
                MemoryStream received = new MemoryStream();
                // CopyTo returns only when the sender closes the connection, so this also expects
                // SendMessage to close it after writing.
                printer.GetStream().CopyTo(received);
                Assert.Equal(new byte[] { 0x1b, 0x40, 0x41 }, received.ToArray());
            }
        }
        finally
        {
            listener.Stop();
        }
    }

    [Fact]
    public void LptPrintOnAPortThatCannotBeOpenedThrows()
    {
        // LPT9 cannot be opened, so Print throws with the port name in its message.
        Exception e = Assert.Throws<Exception>(() => new LPTPrinter("LPT9").Print("text"));
        Assert.Equal("LPT9 Port Open Failed", e.Message);
    }
}
