/*
 * The setters store options in fields, and each renderBarcode overload reads them at render time.
 * Layout rebuilds the lists of bar rectangles and text boxes in dots. For this it takes an encoder
 * from Encoder by type code, lets Symbol place its bars and label, and places an EAN add-on after
 * it for the types that SupplementLength names. Paint then draws the lists, scaled and turned. The
 * bitmap overload sizes its image from the layout, swapping width and height for odd turns. The
 * Graphics overload scales dots to the surface's DPI. The stream overload saves the bitmap and
 * disposes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Symbols;

namespace DorveRex.Barcode.Rendering
{
    /// <summary>
    /// Draws one barcode: the encoder of the type code gives the bars and the text; lengths come
    /// in the unit of setUOM and are laid out in dots at setResolution dots per inch, then turned
    /// by setRotate quarter turns.
    /// </summary>
    class BarcodeRenderer
    {
        /// <summary>
        /// uom is read as a GraphicsUnit, rotate counts quarter turns, and bearer bars are drawn
        /// only when bearerBar is 1.
        /// </summary>
        int type, uom, resolution, rotate, bearerBar, fnc1Mode, applicationIndicator;
        string data, sData;
        bool addCheckSum, showText, showStartStopInText, processTilde;
        float barWidth, barHeight, leftMargin, rightMargin, topMargin, bottomMargin, barcodeWidth, barcodeHeight;
        /// <summary>
        /// Symbol multiplies i by X to get the gap after a character. When n is above zero, it
        /// replaces the encoder's wide-to-narrow ratio.
        /// </summary>
        float supSpace, i, n, bearerBarHori, bearerBarVert;
        Font textFont;

        // The layout in dots, before the turn.
        readonly List<RectangleF> bars = new List<RectangleF>();
        /// <summary>
        /// Each label is stored with the box it is centred in.
        /// </summary>
        readonly List<KeyValuePair<string, RectangleF>> texts = new List<KeyValuePair<string, RectangleF>>();
        /// <summary>
        /// This is the whole layout size in dots before turning, set by Layout.
        /// </summary>
        float width, height;

        public void setType(int type) { this.type = type; }
        public void setData(string data) { this.data = data; }
        public void setAddCheckSum(bool addCheckSum) { this.addCheckSum = addCheckSum; }
        public void setUOM(int uom) { this.uom = uom; }
        public void setBarWidth(float barWidth) { this.barWidth = barWidth; }
        public void setBarHeight(float barHeight) { this.barHeight = barHeight; }
        public void setLeftMargin(float leftMargin) { this.leftMargin = leftMargin; }
        public void setRightMargin(float rightMargin) { this.rightMargin = rightMargin; }
        public void setTopMargin(float topMargin) { this.topMargin = topMargin; }
        public void setBottomMargin(float bottomMargin) { this.bottomMargin = bottomMargin; }
        public void setResolution(int resolution) { this.resolution = resolution; }
        public void setRotate(int rotate) { this.rotate = rotate; }
        public void setBarcodeWidth(float barcodeWidth) { this.barcodeWidth = barcodeWidth; }
        public void setBarcodeHeight(float barcodeHeight) { this.barcodeHeight = barcodeHeight; }
        public void setShowText(bool showText) { this.showText = showText; }
        public void setTextFont(Font textFont) { this.textFont = textFont; }
        public void setSData(string sData) { this.sData = sData; }
        public void setSupSpace(float supSpace) { this.supSpace = supSpace; }
        public void setI(float i) { this.i = i; }
        public void setN(float n) { this.n = n; }
        public void setShowStartStopInText(bool showStartStopInText) { this.showStartStopInText = showStartStopInText; }
        public void setBearerBar(int bearerBar) { this.bearerBar = bearerBar; }
        public void setBearerBarHori(float bearerBarHori) { this.bearerBarHori = bearerBarHori; }
        public void setBearerBarVert(float bearerBarVert) { this.bearerBarVert = bearerBarVert; }
        public void setProcessTilde(bool processTilde) { this.processTilde = processTilde; }
        public void setFnc1Mode(int fnc1Mode) { this.fnc1Mode = fnc1Mode; }
        public void setApplicationIndicator(int applicationIndicator) { this.applicationIndicator = applicationIndicator; }

        /// <summary>
        /// Draws on the caller's surface at the same physical size as the image would have.
        /// </summary>
        public void renderBarcode(Graphics graphics)
        {
            Layout();
            // For example, a 96 DPI surface with resolution 300 gives a scale of 0.32, so 300 dots
            // draw as 96 pixels, which is one inch.
            Paint(graphics, graphics.DpiX / resolution, graphics.DpiY / resolution);
        }

        public Bitmap renderBarcode()
        {
            Layout();
            // Rotate values 1 and 3 turn the symbol sideways, so the image takes the layout's
            // height as its width and its width as its height.
            bool turned = rotate % 2 == 1;
            var image = new Bitmap(Dots(turned ? height : width), Dots(turned ? width : height));
            image.SetResolution(resolution, resolution);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                // The image already has resolution dots per inch, so one dot is one pixel.
                Paint(graphics, 1, 1);
            }
            return image;
        }

        public void renderBarcode(Stream stream, ImageFormat format)
        {
            // The bitmap is disposed after saving; the caller's stream stays open.
            using (Bitmap image = renderBarcode())
            {
                image.Save(stream, format);
            }
        }

        static int Dots(float length)
        {
            // Lengths are rounded up to whole dots, with at least one dot. For example, 100.004
            // gives 100, because the 0.01 slack absorbs float noise; 100.2 gives 101; and 0 gives
            // 1.
            return Math.Max(1, (int)Math.Ceiling(length - 0.01f));
        }

        float ToDots(float length, bool isMargin)
        {
            // The length is converted from the unit in uom to pixels at resolution. Margins pass
            // isMargin true, and bar sizes pass false.
            return BarCodeUtils.getSize((GraphicsUnit)uom, GraphicsUnit.Pixel, length, resolution, isMargin);
        }

        static Encoders.BarcodeBase Encoder(int type)
        {
            switch (type)
            {
                case 1: return new Linear.Code11Barcode();
                case 2: return new Linear.Code25Barcode();
                case 18: return new Postal.Itf14Barcode();
                case 19: return new Postal.PostnetBarcode();
                case 20: return new Postal.IdentcodeBarcode();
                case 21: return new Postal.LeitcodeBarcode();
                case 36: return new Postal.OneCodeBarcode();
                case 37: return new Postal.UspsBarcode(true);
                case 38: return new Postal.UspsBarcode(false);
                case 39: return new Postal.RoyalMailBarcode();
                // Any other type code goes to ZXingBarcode, which receives the code itself.
                default: return new Linear.ZXingBarcode(type);
            }
        }

        /// <summary>The digits of the EAN/UPC add-on that the type carries: 2, 5 or none.</summary>
        static int SupplementLength(int type)
        {
            switch (type)
            {
                case 8: case 11: case 16: case 41: case 44: case 46: return 2;
                case 9: case 12: case 14: case 42: case 45: case 47: return 5;
                default: return 0;
            }
        }

        /// <summary>
        /// Lays out, within the margins, the bearer bars and their quiet zones of 10 X (ITF-14),
        /// the symbol, the add-on after the supplement space, and each one's text; the whole is
        /// centred in BarcodeWidth x BarcodeHeight where those are larger.
        /// </summary>
        void Layout()
        {
            bars.Clear();
            texts.Clear();
            // x is the narrow module width and y is the bar height, both in dots.
            float x = ToDots(barWidth, false), y = ToDots(barHeight, false);
            float left = ToDots(leftMargin, true), top = ToDots(topMargin, true);
            // These are the thicknesses of the vertical and horizontal bearer bars, and both are
            // zero when bearer bars are off.
            float vert = bearerBar == 1 ? ToDots(bearerBarVert, true) : 0, hori = bearerBar == 1 ? ToDots(bearerBarHori, true) : 0;
            float quiet = bearerBar == 1 ? 10 * x : 0;
            // textBottom starts at the bottom of the bearer box, and Symbol lowers it when a label
            // reaches further down.
            float textBottom = top + 2 * hori + y;
            // The symbol starts after the left margin, the vertical bearer and the quiet zone, and
            // below the top bearer.
            float end = Symbol(Encoder(type), data, left + vert + quiet, top + hori, x, y, hori, ref textBottom);
            int supplement = SupplementLength(type);
            if (supplement > 0)
            {
                // A null or wrong-length add-on throws before anything is drawn, and any bars
                // already laid out are discarded on the next Layout.
                if (sData == null || sData.Length != supplement)
                {
                    throw new ArgumentException("This symbology takes an add-on of " + supplement + " digits");
                }
                end = Symbol(new Linear.EanSupplement(), sData, end + ToDots(supSpace, true), top + hori, x, y, hori, ref textBottom);
            }
            // The right edge mirrors the left: the quiet zone and then the vertical bearer.
            float right = end + quiet + vert;
            if (bearerBar == 1)
            {
                // The top and bottom bearers span the full width; the side bearers span the bars
                // plus both horizontal bearers.
                bars.Add(new RectangleF(left, top, right - left, hori));
                bars.Add(new RectangleF(left, top + hori + y, right - left, hori));
                bars.Add(new RectangleF(left, top, vert, y + 2 * hori));
                bars.Add(new RectangleF(right - vert, top, vert, y + 2 * hori));
            }
            float naturalWidth = right + ToDots(rightMargin, true), naturalHeight = textBottom + ToDots(bottomMargin, true);
            // For example, if the natural width is 400 dots and barcodeWidth converts to 500, the
            // width is 500 and everything shifts right by 50.
            width = Math.Max(naturalWidth, ToDots(barcodeWidth, true));
            height = Math.Max(naturalHeight, ToDots(barcodeHeight, true));
            var centre = new SizeF((width - naturalWidth) / 2, (height - naturalHeight) / 2);
            for (int k = 0; k < bars.Count; k++)
            {
                bars[k] = new RectangleF(bars[k].Location + centre, bars[k].Size);
            }
            for (int k = 0; k < texts.Count; k++)
            {
                texts[k] = new KeyValuePair<string, RectangleF>(texts[k].Key, new RectangleF(texts[k].Value.Location + centre, texts[k].Value.Size));
            }
        }

        /// <summary>
        /// Lays out one symbol from left and returns where it ends. Wide elements take N times X
        /// (or the encoder's own ratio where N is not set); a character that ends with the gap
        /// adds I times X.
        /// </summary>
        float Symbol(Encoders.BarcodeBase encoder, string text, float left, float top, float x, float y, float hori, ref float textBottom)
        {
            // These options are set on the encoder before encode reads them.
            encoder.addCheckSum = addCheckSum;
            encoder.startStopInText = showStartStopInText;
            if (encoder is Linear.ZXingBarcode code)
            {
                code.fnc1Mode = fnc1Mode;
                code.applicationIndicator = applicationIndicator;
            }
            Bar[] elements = encoder.encode(text, processTilde, out TextResult[] hri);
            float ratio = n > 0 ? n : encoder.wideNarrowRatio, position = left;
            foreach (Bar bar in elements)
            {
                // Suppose elementWidths is 2, n is 2.5 and x is 4. A bar with moduleWidth 3 is
                // then 2.5 × 4 = 10 dots wide, and one with moduleWidth 1 is 4 dots. With any
                // other elementWidths, moduleWidth 3 gives 12 dots.
                float w = (encoder.elementWidths == 2 && bar.moduleWidth > 1 ? ratio : bar.moduleWidth) * x;
                if (bar.type != Bar.Space)
                {
                    // The short bar stands on the baseline; the four-state bars reach from the middle third.
                    float from = bar.type == Bar.Full || bar.type == Bar.Ascender ? 0 : bar.type == Bar.Short ? 0.6f : 1 / 3f;
                    float to = bar.type == Bar.Ascender || bar.type == Bar.Tracker ? 2 / 3f : 1;
                    bars.Add(new RectangleF(position, top + from * y, w, (to - from) * y));
                }
                // The gap is added only when the bar marks a character end and the encoder has a
                // non-zero characterGap.
                position += w + (bar.interval && encoder.characterGap != 0 ? i * x : 0);
            }
            if (showText)
            {
                // Only the first TextResult is used. Its top lies below the bars and the bottom
                // bearer, plus distanceY modules. Its height is the font's line height at the
                // resolution.
                float textTop = top + y + hori + hri[0].distanceY * x, textHeight = textFont.GetHeight(resolution);
                // The label box spans the symbol's width, and Paint centres the text in it.
                texts.Add(new KeyValuePair<string, RectangleF>(hri[0].textStr, new RectangleF(left, textTop, position - left, textHeight)));
                textBottom = Math.Max(textBottom, textTop + textHeight);
            }
            return position;
        }

        void Paint(Graphics graphics, float scaleX, float scaleY)
        {
            // The state is saved first so that the caller's unit and transform are restored at the
            // end.
            GraphicsState state = graphics.Save();
            graphics.PageUnit = GraphicsUnit.Pixel;
            graphics.ScaleTransform(scaleX, scaleY);
            // Rotation turns about the origin, so this shift moves the turned drawing back into
            // view. A quarter turn maps (x, y) to (-y, x), so rotate 1 shifts right by height;
            // rotate 2 shifts by (width, height); and rotate 3 shifts down by width.
            graphics.TranslateTransform(rotate == 1 ? height : rotate == 2 ? width : 0, rotate == 2 ? height : rotate == 3 ? width : 0);
            graphics.RotateTransform(90 * rotate);
            // The whole layout area is filled white before the bars are drawn.
            graphics.FillRectangle(Brushes.White, 0, 0, width, height);
            foreach (RectangleF bar in bars)
            {
                graphics.FillRectangle(Brushes.Black, bar);
            }
            if (showText)
            {
                // The font's size in points becomes dots at the resolution, so that the scale above applies to it once.
                using (var font = new Font(textFont.FontFamily, textFont.SizeInPoints * resolution / 72f, textFont.Style, GraphicsUnit.Pixel))
                using (var format = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip) { Alignment = StringAlignment.Center })
                {
                    foreach (KeyValuePair<string, RectangleF> text in texts)
                    {
                        graphics.DrawString(text.Key, font, Brushes.Black, text.Value, format);
                    }
                }
            }
            graphics.Restore(state);
        }
    }
}
