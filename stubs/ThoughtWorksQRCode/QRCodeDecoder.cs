// Replacement for ThoughtWorks.QRCode's decoder (the QR code library credited in About), handing on to ZXing.Net.
// decode gives the text of the QR code in the image, or null when it finds none; a code drawn at one pixel a module
// (no room for the finder search) is read as a plain code image.
using System.Collections.Generic;
using System.Text;
using ThoughtWorks.QRCode.Codec.Data;
using ZXing;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeDecoder
    {
        public string decode(QRCodeBitmapImage image, Encoding encoding)
        {
            BarcodeReader reader = new BarcodeReader();
            reader.Options.PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.QR_CODE };
            reader.Options.CharacterSet = encoding.WebName;
            reader.Options.TryHarder = true;
            Result result = reader.Decode(image.Bitmap);
            if (result == null)
            {
                reader.Options.PureBarcode = true;
                result = reader.Decode(image.Bitmap);
            }
            return (result == null) ? null : result.Text;
        }
    }
}
