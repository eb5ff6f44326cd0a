// Replacement for ThoughtWorks.QRCode's encoder (the QR code library credited in About), handing on to ZXing.Net.
// Version 0 takes the smallest version the text fits in; a text that does not fit throws. ZXing picks the segment
// mode from the text itself (byte mode for ordinary text), so QRCodeEncodeMode is kept only as the setting it was.
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using ZXing;
using ZXing.QrCode.Internal;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        private static readonly ErrorCorrectionLevel[] Levels = { ErrorCorrectionLevel.L, ErrorCorrectionLevel.M, ErrorCorrectionLevel.Q, ErrorCorrectionLevel.H };

        public QRCodeEncoder()
        {
            this.QRCodeEncodeMode = ENCODE_MODE.BYTE;
            this.QRCodeScale = 4;
            this.QRCodeVersion = 7;
            this.QRCodeErrorCorrect = ERROR_CORRECTION.M;
        }

        public ENCODE_MODE QRCodeEncodeMode { get; set; }

        // Pixels per module.
        public int QRCodeScale { get; set; }

        public int QRCodeVersion { get; set; }

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; }

        public Bitmap Encode(string content, Encoding encoding)
        {
            Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
            hints[EncodeHintType.CHARACTER_SET] = encoding.WebName;
            hints[EncodeHintType.DISABLE_ECI] = true;
            if (this.QRCodeVersion > 0)
            {
                hints[EncodeHintType.QR_VERSION] = this.QRCodeVersion;
            }
            ByteMatrix matrix = ZXing.QrCode.Internal.Encoder.encode(content, Levels[(int)this.QRCodeErrorCorrect], hints).Matrix;
            int scale = this.QRCodeScale;
            Bitmap image = new Bitmap((matrix.Width * scale) + 1, (matrix.Height * scale) + 1);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.White);
                for (int y = 0; y < matrix.Height; y++)
                {
                    for (int x = 0; x < matrix.Width; x++)
                    {
                        if (matrix[x, y] == 1)
                        {
                            graphics.FillRectangle(Brushes.Black, x * scale, y * scale, scale, scale);
                        }
                    }
                }
            }
            return image;
        }
    }
}
