/*
 * Renders text as a QR code bitmap and writes it to a stream or byte array as GIF, JPEG or PNG.
 * Generate encodes the text with ZXing and can enlarge each pixel by an integer factor from
 * Options. It then hands the bitmap to a private constructor, so the QRCode instance owns the
 * bitmap and must be disposed. Save and GetBytes can be called repeatedly before disposal, and
 * GetBytes goes through Save with an in-memory stream.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using ZXing;
using ZXing.Common;
using ZXing.QrCode.Internal;

namespace MelvoRa.Msx.Frontend.Webclient.ImageProcessing {
    public class QRCode : IDisposable {
        private readonly Bitmap _image;

        private QRCode(Bitmap image) => _image = image;

        public void Dispose() => _image?.Dispose();

        public static QRCode Generate(string text, Options opt) {
            // The character set hint comes from the header name of Options.Encoding. Error
            // correction is set to level L, the lowest redundancy, which keeps the symbol
            // smallest.
            var writer = new BarcodeWriter {
                                               Format = BarcodeFormat.QR_CODE,
                                               Options = new EncodingOptions {
                                                                                 Hints = {
                                                                                             { EncodeHintType.CHARACTER_SET, opt.Encoding.HeaderName },
                                                                                             { EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.L }
                                                                                         }
                                                                             }
                                           };

            using var raw = writer.Write(text);
            // Copies the encoder's bitmap so the result outlives raw, which the using declaration
            // disposes when the method ends.
            Bitmap temp = new (raw);

            Bitmap img;
            if (opt.PixelSize > 1) {
                // Each dimension is multiplied, so with the default PixelSize of 3 a 25 by 25
                // pixel code becomes 75 by 75.
                System.Drawing.Size newSize = new (temp.Width * opt.PixelSize, temp.Height * opt.PixelSize);

                img = new Bitmap(newSize.Width, newSize.Height);
                using (var graph = Graphics.FromImage(img)) {
                    Rectangle rect = new (new System.Drawing.Point(0, 0), newSize);
                    // Nearest-neighbor keeps module edges hard, where smoothing interpolation
                    // would blend black and white into grey borders.
                    graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                    graph.DrawImage(temp, rect);
                }
                temp.Dispose();
            } else {
                img = temp;
            }

            return new QRCode(img);
        }

        public void Save(Stream s, TC.Root.TrailerImageFormat format) => _image.Save(s, Convert4Imaging(format));

        /// <summary>
        /// An enum value not listed here throws InvalidFormatException, with the value's name as
        /// the message.
        /// </summary>
        private static ImageFormat Convert4Imaging(TC.Root.TrailerImageFormat imageFormat) {
            switch (imageFormat) {
            case TC.Root.TrailerImageFormat.GIF:
                return ImageFormat.Gif;
            case TC.Root.TrailerImageFormat.JPG:
                return ImageFormat.Jpeg;
            case TC.Root.TrailerImageFormat.PNG:
                return ImageFormat.Png;
            default:
                throw new InvalidFormatException(imageFormat.ToString());
            }
        }

        public byte[] GetBytes(TC.Root.TrailerImageFormat format) {
            using MemoryStream stream = new ();
            Save(stream, format);
            return stream.ToArray();
        }

        public class Options {
            private Encoding _encoding = Encoding.UTF8;
            private int _pixelSize = 3;

            public int PixelSize {
                set {
                    if (0 < value) {
                        _pixelSize = value;
                    }
                }
                get => _pixelSize;
            }

            public Encoding Encoding {
                set {
                    if (value != null) {
                        _encoding = value;
                    }
                }
                get => _encoding;
            }
        }
    }
}
