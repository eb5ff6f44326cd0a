// Replacement for ThoughtWorks.QRCode's QRCodeBitmapImage (the QR code library credited in About): the bitmap the
// decoder reads.
using System.Drawing;

namespace ThoughtWorks.QRCode.Codec.Data
{
    public class QRCodeBitmapImage
    {
        public QRCodeBitmapImage(Bitmap bitmap)
        {
            this.Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; private set; }
    }
}
