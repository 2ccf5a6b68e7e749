/*
 * Converts a bitmap to 1-bit black and white. It draws the image through a grayscale colour matrix
 * with a 0.5 threshold, then clones the result as Format1bppIndexed.
 */
using System.Drawing;
using System.Drawing.Imaging;
namespace PrinterUpload
{
    public class PixPicture
    {
        private static Bitmap GetImageBW(Bitmap original) {    
            Bitmap imgBW = new Bitmap(original.Width, original.Height);    
            using (Graphics g = Graphics.FromImage(imgBW)) {    
                ImageAttributes atts = new ImageAttributes();    
                ColorMatrix cm = new ColorMatrix();    
                // Each input channel adds its luminance weight to all three outputs, so R, G and B
                // each become 0.30R + 0.59G + 0.11B, which is the same gray.
                cm[0,0] = cm[0,1] = cm[0,2] = 0.30f;    
                cm[1,0] = cm[1,1] = cm[1,2] = 0.59f;    
                cm[2,0] = cm[2,1] = cm[2,2] = 0.11f;    
                atts.SetColorMatrix(cm);    
                // The threshold sends each channel below half intensity to 0 and the rest to full,
                // so every pixel becomes pure black or white.
                atts.SetThreshold(0.5f); 
                g.DrawImage(original,    
                    new Rectangle(Point.Empty, original.Size),     
                    0, 0, imgBW.Width, imgBW.Height,    
                    GraphicsUnit.Pixel, atts);    
                atts.Dispose();
            }    
            // The intermediate 32bpp image is disposed after cloning; the returned clone is a
            // separate Bitmap.
            using (imgBW)
            {
                return imgBW.Clone(
                    new Rectangle(Point.Empty, imgBW.Size), 
                    PixelFormat.Format1bppIndexed);    
            }
        }    
    }
}
