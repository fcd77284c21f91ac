/*
 * Checks the barcode drawer against an independent reader. Each test builds a BarCode, renders it
 * to PNG bytes, and then either decodes the image with ZXing.Net or measures its pixels. Read pads
 * the rendering with white before decoding. Runs turns one pixel row into bar and space widths,
 * and the postal test samples the top and bottom rows of each bar. The expected texts include the
 * check characters, symbology prefixes and add-ons that the drawer derives, so a change in any of
 * them fails here.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DorveRex.Barcode;
using DorveRex.Barcode.CrystalReport;
using Xunit;
using ZXing;

namespace WIN_PROJECT.Tests.Arithmetic
{
    /// <summary>
    /// BarCode draws through the engine of 002; ZXing.Net reads the images back where it knows
    /// the symbology, and the bars are measured where it does not.
    /// </summary>
    public class BarCodeTests
    {
        /// <summary>
        /// Only the symbology, text and checksum flag are set, and every other property keeps its
        /// default. The size test shows that the default is one dot per module and 60 dots of
        /// height.
        /// </summary>
        static BarCode Code(SymbologyType type, string text, bool checksum = false)
        {
            return new BarCode { SymbologyType = type, CodeText = text, EnableChecksum = checksum };
        }

        static Bitmap Image(BarCode code)
        {
            // Refused text comes back as a null array (see the last test), so this NotNull turns a
            // refusal into a test failure here.
            byte[] png = code.drawBarcodeAsBytes();
            Assert.NotNull(png);
            // The stream is not disposed, because GDI+ needs the stream of a Bitmap to stay open
            // for as long as the Bitmap is used.
            return new Bitmap(new MemoryStream(png));
        }

        /// <summary>Reads the image as a scanner sees it printed on white paper, with room around it.</summary>
        static Result Read(BarCode code, BarcodeFormat format)
        {
            var reader = new BarcodeReader();
            // Only one format is allowed, so a symbol cannot pass by decoding as another family.
            reader.Options.PossibleFormats = new[] { format };
            reader.Options.TryHarder = true;
            // Lets ZXing find 2- and 5-digit add-ons after EAN and UPC symbols. A found add-on is
            // reported in the result metadata, not in Text.
            reader.Options.AllowedEANExtensions = new[] { 2, 5 };
            // Extended mode decodes the character pairs of full-ASCII Code 39, which the "Ab-1"
            // row needs for its lowercase letter.
            reader.Options.UseCode39ExtendedMode = true;
            // With GS1 assumed, a Code 128 symbol that starts with FNC1 comes back prefixed with
            // "]C1", as the EAN128 row expects.
            reader.Options.AssumeGS1 = true;
            using (Bitmap image = Image(code))
            using (var paper = new Bitmap(image.Width + 60, image.Height + 20))
            using (Graphics graphics = Graphics.FromImage(paper))
            {
                graphics.Clear(Color.White);
                // The default rendering is exactly as wide as its modules. The 30-dot borders at
                // the sides and the 10-dot borders at top and bottom supply the quiet zone the
                // reader needs.
                graphics.DrawImage(image, new Rectangle(30, 10, image.Width, image.Height));
                // Decode returns null when nothing is found, and the caller's .Text then throws,
                // which fails the test.
                return reader.Decode(paper);
            }
        }

        static bool Black(Bitmap image, int x, int y)
        {
            // Anything darker than mid brightness counts as bar, so grey edge pixels fall to
            // whichever side they are closer to.
            return image.GetPixel(x, y).GetBrightness() < 0.5f;
        }

        /// <summary>The widths of the bars and spaces along the row y, from the first bar on.</summary>
        static List<int> Runs(Bitmap image, int y)
        {
            var runs = new List<int>();
            // Stays null until the first bar, so leading white is skipped. White after the last
            // bar would still be counted as a final space run.
            bool? dark = null;
            for (int x = 0; x < image.Width; x++)
            {
                bool black = Black(image, x, y);
                if (dark == null && !black) continue;
                // A pixel of the same colour lengthens the current run, and a change of colour
                // starts a new run of 1. For example, white, white, black, black, black, white,
                // black gives [3, 1, 1].
                if (black == dark) runs[runs.Count - 1]++;
                else runs.Add(1);
                dark = black;
            }
            return runs;
        }

        [Fact]
        public void DefaultBarCodeReadsBackAsItsText()
        {
            var code = new BarCode();
            // The default BarCode is Code 128 of "1234567890", and the first four bytes are the
            // PNG signature.
            Assert.Equal("1234567890", Read(code, BarcodeFormat.CODE_128).Text);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, code.drawBarcodeAsBytes().Take(4));
        }

        /// <summary>
        /// Each row gives the symbology, its input, the checksum flag, the ZXing format, and the
        /// text read back (plus "+add-on" when one is read). ISBN 0-306-40615-2 becomes
        /// 978030640615 plus the EAN check 7 (weights 1 and 3 sum to 93). UPC-E 0123456 gains 5.
        /// MSI gains 4 (weights 2 to 7 from the right sum to 106; 106 mod 11 is 7; 11 − 7 = 4) and
        /// then 1. ITF-14 gains 3, since weights 3 and 1 sum to 97.
        /// </summary>
        [Theory]
        [InlineData(SymbologyType.EAN128, "0112345678901231", false, BarcodeFormat.CODE_128, "]C10112345678901231")]
        [InlineData(SymbologyType.Code39ex, "Ab-1", true, BarcodeFormat.CODE_39, "Ab-1D")]
        [InlineData(SymbologyType.Code93, "CODE-93 x", false, BarcodeFormat.CODE_93, "CODE-93 x")]
        [InlineData(SymbologyType.Codabar, "40156", true, BarcodeFormat.CODABAR, "40156+")]
        [InlineData(SymbologyType.ISBN_5, "0-306-40615-2", false, BarcodeFormat.EAN_13, "9780306406157+52495")]
        [InlineData(SymbologyType.UPCE, "0123456", false, BarcodeFormat.UPC_E, "01234565")]
        [InlineData(SymbologyType.MSI1110, "1234567", false, BarcodeFormat.MSI, "123456741")]
        [InlineData(SymbologyType.ITF14, "1540014128876", false, BarcodeFormat.ITF, "15400141288763")]
        public void EachFamilyReadsBack(SymbologyType type, string text, bool checksum, BarcodeFormat format, string expected)
        {
            BarCode code = Code(type, text, checksum);
            // Every row gets the same add-on text, but only the ISBN row reads one back; the other
            // rows' expected texts carry none.
            code.SupplementData = "52495";
            Result result = Read(code, format);
            // UPC_EAN_EXTENSION is present only when ZXing decoded an add-on.
            bool addOn = result.ResultMetadata.TryGetValue(ResultMetadataType.UPC_EAN_EXTENSION, out object extension);
            Assert.Equal(expected, result.Text + (addOn ? "+" + extension : ""));
        }
    
        [Fact]
        public void Interleaved25AndIdentcodeCarryTheirCheckDigits()
        {
            // Weights 3 and 1 from the right: 4*3 + 3 + 2*3 + 1 = 22 gives 8; the odd length takes a leading 0.
            Assert.Equal("012348", Read(Code(SymbologyType.Interleaved25, "1234", true), BarcodeFormat.ITF).Text);
            // Weights 4 and 9 from the right: 187 gives 3, and 239 gives 1.
            Assert.Equal("563102430313", Read(Code(SymbologyType.Identcode, "56310243031"), BarcodeFormat.ITF).Text);
            Assert.Equal("21348075016401", Read(Code(SymbologyType.Leitcode, "2134807501640"), BarcodeFormat.ITF).Text);
            // Called directly, the postal encoders return their human-readable line in grouped
            // form, with the check digit set apart by a space.
            new Postal.IdentcodeBarcode().encode("56310243031", false, out Symbols.TextResult[] ident);
            new Postal.LeitcodeBarcode().encode("2134807501640", false, out Symbols.TextResult[] leit);
            Assert.Equal(new[] { "56.310 243.031 3", "21348.075.016.40 1" }, new[] { ident[0].textStr, leit[0].textStr });
        }

        [Fact]
        public void DiscreteCodesTakeXNAndTheGapI()
        {
            // Widths are in modules at a wide-to-narrow ratio of 3: wide elements measure 3 dots
            // and narrow ones 1.
            int[] startStop11 = { 1, 1, 3, 3, 1 }, one11 = { 3, 1, 1, 1, 3 };
            BarCode code11 = Code(SymbologyType.Code11, "1", true);
            code11.WideNarrowRatio = 3;
            // A 2-dot gap between characters, which shows up as the lone 2 runs in the expected
            // list.
            code11.BarInterval = 2;
            // Without the text, row 30 of the default 60-dot height lies within the bars.
            code11.DisplayCodeText = false;
            // Start, "1", its check character C = "1", stop; the gap after each but the last.
            Assert.Equal(startStop11.Concat(new[] { 2 }).Concat(one11).Concat(new[] { 2 }).Concat(one11).Concat(new[] { 2 }).Concat(startStop11),
                Runs(Image(code11), 30));
            BarCode code25 = Code(SymbologyType.Code25, "12");
            code25.WideNarrowRatio = 3;
            code25.DisplayCodeText = false;
            // Bars only carry the data: start wide-wide-narrow, "1" wide-n-n-n-wide, "2" n-wide-n-n-wide, stop wide-narrow-wide.
            Assert.Equal(new[] { 3, 1, 3, 1, 1, 1, 3, 1, 1, 1, 1, 1, 1, 1, 3, 1, 1, 1, 3, 1, 1, 1, 1, 1, 3, 1, 3, 1, 1, 1, 3 },
                Runs(Image(code25), 30));
        }

        /// <summary>F a full bar, A an ascender, D a descender (and the short bar), T a tracker.</summary>
        [Theory]
        [InlineData(SymbologyType.Postnet, "12345", "FDDDFFDDFDFDDFFDDFDDFDFDFDDFDFDF")]
        [InlineData(SymbologyType.Planet, "12345", "FFFFDDFFDFDFFDDFFDFFDFDFDFFDFDFF")]
        [InlineData(SymbologyType.RM4SCC, "SN34RD1A", "AFTFTFDTADTAFDTFAFTADTFADTDAFDADAADDAF")]
        [InlineData(SymbologyType.Onecode, "0123456709498765432101234567891", "AADTFFDFTDADTAADAATFDTDDAAADDTDTTDAFADADDDTFFFDDTTTADFAAADFTDAADA")]
        public void PostalCodesDrawTheirBarStates(SymbologyType type, string text, string states)
        {
            BarCode code = Code(type, text);
            // Bars are 30 dots tall, so row 0 is the top of a full bar and row 29 its foot.
            code.Y = 30;
            code.DisplayCodeText = false;
            using (Bitmap image = Image(code))
            {
                string drawn = "";
                // Stepping by 2 takes one column per bar; the expected strings have one letter for
                // each sampled column.
                for (int x = 0; x < image.Width; x += 2)
                {
                    bool up = Black(image, x, 0), down = Black(image, x, 29);
                    // Black at both ends is a full bar, at the top only an ascender, at the foot
                    // only a descender, and at neither a tracker.
                    drawn += up ? (down ? "F" : "A") : (down ? "D" : "T");
                }
                Assert.Equal(states, drawn);
            }
        }

        [Fact]
        public void RotationAndUnitsSetTheImageSize()
        {
            // Code 128 of "1234567890" is 90 modules wide: 90 x 60 dots.
            var code = new BarCode { DisplayCodeText = false, Rotate = Rotate.Rotate90 };
            // Rotating by 90 degrees swaps the sides, so 90 by 60 becomes 60 by 90.
            using (Bitmap image = Image(code))
            {
                Assert.Equal(new Size(60, 90), image.Size);
            }
            code.Rotate = Rotate.Rotate0;
            code.Resolution = 300;
            // Changing only the resolution and unit leaves the default size of 90 by 60 dots.
            code.GraphicsUnit = GraphicsUnit.Millimeter;
            using (Bitmap image = Image(code))
            {
                Assert.Equal(new Size(90, 60), image.Size);
            }
            // 0.254 mm at 300 dpi is 3 dots, 10 mm 118 dots.
            code.X = 0.254f;
            code.Y = 10;
            // 2.54 mm is 0.1 inch, which is 30 dots at 300 dpi. With 90 modules of 3 dots the
            // width is 30 + 270, and no margin is added on the right.
            code.LeftMargin = 2.54f;
            using (Bitmap image = Image(code))
            {
                Assert.Equal(new Size(30 + 270, 118), image.Size);
            }
        }

        [Fact]
        public void TextTheSymbologyCannotHoldIsRefused()
        {
            // Text that a symbology cannot take comes back as a null array instead of an image.
            // Examples are a letter in Interleaved 2 of 5 and an Identcode one digit short of the
            // eleven used above.
            Assert.Null(Code(SymbologyType.Interleaved25, "12A4").drawBarcodeAsBytes());
            Assert.Null(Code(SymbologyType.EAN13, "1234567890123").drawBarcodeAsBytes());
            Assert.Null(Code(SymbologyType.Identcode, "5631024303").drawBarcodeAsBytes());
            Assert.Null(Code(SymbologyType.EAN13_2, "123456789012").drawBarcodeAsBytes());
            // A pair with a non-digit that reaches the encoder is left out instead of failing.
            Assert.Equal(27, new Postal.PostnetBarcode().translate("12A4".Select(c => (int)c).ToArray()).Length);
        }
    }
}
