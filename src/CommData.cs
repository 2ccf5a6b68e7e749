/*
 * Turns a monochrome BMP file into a packed bit buffer, builds an 8-bit grayscale Bitmap from one
 * byte per pixel, and reads or writes int fields in a memory stream. GetBmpData reads the whole
 * file, checks the 'BM' signature and the 1-bit depth, and reads the width and height. It then
 * copies each stored row, counting back from the file end, inverting the bits and masking padding
 * bits in each row's last byte with GetBin. CreateBitmap saves a blank 8bpp bitmap to a stream and
 * uses ReadData to find where its pixel data starts. It then overwrites the palette with a gray
 * ramp and the pixel area with vertically flipped rows, and reloads the stream as a Bitmap.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32.SafeHandles;
using System.Text;
using System.Net.Sockets;


namespace PrinterUpload
{
    public class CommData
    {
        /// <summary>
        /// Returns a byte mask with the top v bits set for v from 1 to 7; any other value gives 0.
        /// GetBmpData uses it to keep only the real pixel bits of a row's last, partly filled byte.
        /// </summary>
        static int GetBin(int v)
        {
            switch (v)
            {
                case 1:
                    return 128;                                                         //1000 0000  
                case 2:
                    return 192;                                                         //1100 0000  
                case 3:
                    return 224;                                                         //1110 0000  
                case 4:
                    return 240;                                                         //1111 0000  
                case 5:
                    return 248;                                                         //1111 1000  
                case 6:
                    return 252;                                                         //1111 1100  
                case 7:
                    return 254;                                                         //1111 1110  
                default:
                    return 0;                                                           //0000 0000  
            }

        }


        public static byte[] GetBmpData(string path)
        {
            // The whole file is read into memory, and pixel rows are later found by counting back
            // from its end, so the code assumes the pixel data runs to the file's last byte.
            FileInfo fi = new FileInfo(path);
            long len = fi.Length;
            byte[] temp = new byte[fi.Length];
            FileStream fsRead = fi.OpenRead();                                          //   以只读方式打开  
            fsRead.Read(temp, 0, (int)fi.Length);                                       //   读取文件数据  
            fsRead.Close();
            if (temp[0] != 'B' || temp[1] != 'M')                                       //   检查是否是位图文件
            {
                throw new Exception("Not BMP Picture");
            }
            byte[] bitCount = new byte[2];
            for (int i = 0; i < 2; i++)
            {
                bitCount[i] = temp[i + 28];                                             //   从0x1C起点读2位，检查是否是  单色位图  
            }
            if (BitConverter.ToInt16(bitCount, 0) != 1)                                 //   检查是否是  单色位图  
            {
                throw new Exception("不是单色位图！");
            }
            //图片宽度
            byte[] SizeBytes = new byte[4];                                             //图片宽度
            for (int i = 0; i < 4; i++)
            {
                SizeBytes[i] = temp[i + 18];                                            //   取出宽高，各占4位，从开始坐标为0x12的位置  
            }
            // Only the low two bytes of the four-byte little-endian width field are converted, so
            // the width is taken as a 16-bit value; the height below is read the same way.
            long width = BitConverter.ToInt16(SizeBytes, 0);                            //   转为10进制
            //图片高度  
            for (int i = 0; i < 4; i++)
            {
                SizeBytes[i] = temp[i + 22];
            }
            long height = BitConverter.ToInt16(SizeBytes, 0);                           //   转为10进制

            //计算实际宽度及数据区总长度
            long w = (width / 32 + ((width % 32) > 0 ? 1 : 0)) * 4;                     //   按通用图片存储宽度 
            // w is the stored row length rounded up to a 4-byte boundary, and wf is the packed row
            // length in bytes. For width 10, w = 4 and wf = 2, so each output row keeps 2 of the 4
            // stored bytes and dataLength is 2 * height.
            long wf = width / 8 + ((width % 8) > 0 ? 1 : 0);                            //  实际单色图宽度 
            int dataLength = Convert.ToInt32(wf * height);                              //   计算单色图文件数据区位数
            byte[] PicData = new byte[dataLength];                                      //   根据单色图文件数据总长度建立相关数组
            //获取数据区数据
            for (long i = 0; i < height; i++)
            {
                long s = 0;
                for (int j = 0; j < width; j++)
                {
                    // Row i comes from the i-th block of w bytes counted back from the file end.
                    // BMP stores rows bottom-up, so output row 0 is the top image row.
                    long n = len - (w * (i + 1)) + j;
                    // j runs up to width, but only the first wf bytes are copied; s is the output
                    // byte index and equals j here.
                    if (j < wf)
                    {
                        //将单色图片中的数据取反
                        PicData[i * wf + s] = (byte)(~temp[n]);
                        //如果图片实际宽度不是8的整倍数，则多出的位用0补
                        if ((width % 8) > 0 && s == wf - 1)
                        {
                            // The mask is applied after inversion so that padding bits beyond the
                            // image width end up 0. For width 10, width % 8 = 2 and the mask is
                            // 192, which keeps only the two leftmost bits of byte 1.
                            int ss = PicData[i * wf + s] & GetBin(Convert.ToInt32(width % 8));
                            PicData[i * wf + s] = (byte)ss;
                        }
                        s++;
                    }
                }
            }
            return PicData;
        }
        public static Bitmap CreateBitmap(byte[] originalImageData, int originalWidth, int originalHeight)
        {
            // The blank 8bpp bitmap is saved only to get a complete BMP header and palette layout
            // in tmpStream, which are then overwritten in place.
            Bitmap originalImage = new Bitmap(originalWidth, originalHeight, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);

            MemoryStream tmpStream = new MemoryStream();
            originalImage.Save(tmpStream, System.Drawing.Imaging.ImageFormat.Bmp); //先保存一个原始格式的图片
            tmpStream.Flush();

            // Rows are padded to a multiple of 4 bytes. For width 10, (80 + 31) / 32 * 4 = 12, so
            // fillWidth is 2 and imageBytes is 12 * height. originalImageData must hold width *
            // height bytes, one gray level per pixel.
            int fillWidth = ((originalWidth * 8 + 31) / 32 * 4 - originalWidth);  //需要填充的宽度
            int imageBytes = ((originalWidth * 8 + 31) / 32 * 4 * originalHeight);

            int DataStartPosition = ReadData(tmpStream, 0xA, 4);//表示颜色数据开始的位置
            // 0x36 is the 14-byte file header plus a 40-byte info header.
            int PaletteStartPosition = 0x36;        //颜色模板从0x36开始，8位颜色占用(256*4)的空间

            int grayValue = 0;
            // Each 4-byte palette entry gets blue, green and red all equal to grayValue, so entry
            // k is gray level k. With 256 entries this is a ramp from 0 to 255, and each pixel
            // byte acts as its own brightness.
            for (int i = PaletteStartPosition; i < DataStartPosition; i += 4)
            {
                byte[] gray = new byte[] { (byte)grayValue, (byte)grayValue, (byte)grayValue, 0 };

                grayValue++;
                tmpStream.Position = i;
                tmpStream.Write(gray, 0, 4); //给0x36(BMP颜色模板的开始位置为0x36开始(4字节))
            }

            byte[] PaddedImageData = new byte[imageBytes];
            int tileWidth = originalWidth + fillWidth;  //计算出一行的实际宽度
            // Source row y is written to stored row originalHeight - y - 1, so the top source row
            // is stored last. Because BMP rows run bottom-up, the image keeps its orientation, and
            // the padding bytes stay 0.
            for (int y = originalHeight - 1; y >= 0; y--)  //图片是从左到右，从下往上的存储的
            {
                int position = originalHeight - y - 1;
                for (int x = 0; x < originalWidth; x++)
                {
                    PaddedImageData[position * tileWidth + x] = originalImageData[y * originalWidth + x];//填充数据，
                }
            }

            tmpStream.Position = DataStartPosition;
            tmpStream.Write(PaddedImageData, 0, imageBytes); //填充图片数据
            tmpStream.Flush();

            originalImage.Dispose();
            // tmpStream is not disposed, because a Bitmap loaded from a stream needs that stream
            // to stay open for the Bitmap's lifetime.
            originalImage = new Bitmap(tmpStream);  //最后创建图片
            return originalImage;
        }



        /// <summary>
        /// in the stream's pointer startPosition to read a int value
        /// </summary>
        /// <param name="curStream">stream instance</param>
        /// <param name="startPosition">int value startPoistion</param>
        /// <param name="length">int value length, int value as 4</param>
        /// <returns>int value</returns>
        public static int ReadData(MemoryStream curStream, int startPosition, int length)
        {
            byte[] tmp = new byte[length];
            //stream's position
            curStream.Position = startPosition;
            // BitConverter.ToInt32 needs at least 4 bytes, so a length below 4 throws. Bytes are
            // taken in the machine's byte order, which matches BMP's little-endian fields on
            // little-endian hosts.
            curStream.Read(tmp, 0, length);
            return BitConverter.ToInt32(tmp, 0);
        }

        /// <summary>
        /// in the stream's pointer startPosition to write a int value
        /// </summary>
        /// <param name="curStream">stream instance</param>
        /// <param name="startPosition">int value startPoistion</param>
        /// <param name="length">int value length, int value as 4</param>
        /// <param name="value">int ture int value</param>
        public static void WriteData(MemoryStream curStream, int startPosition, int length, int value)
        {
            //stream's position
            curStream.Position = startPosition;

            // Writes the first length bytes of the value's 4-byte encoding; a length above 4
            // throws.
            curStream.Write(BitConverter.GetBytes(value), 0, length);
        }

    }
}
