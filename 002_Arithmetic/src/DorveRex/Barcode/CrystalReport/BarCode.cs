/*
 * Collects barcode settings in a mutable object and hands them to a Rendering.BarcodeRenderer only
 * when a drawing method is called. Each drawBarcode overload first runs ApplySettings, which
 * builds a fresh renderer and copies the settings into it, translating the symbology, unit,
 * rotation and FNC1 enums into the renderer's integer codes. The overload then renders to a
 * Graphics, a new Bitmap, a stream or a file. The properties only store values, except
 * GraphicsUnit, which rescales the stored lengths when the unit changes. New instances start from
 * the public static Default fields.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using Font = System.Drawing.Font;

namespace DorveRex.Barcode.CrystalReport
{
	public class BarCode
	{
        private SymbologyType symbologyType;
        private string codeText;
        private bool enableChecksum;
        private GraphicsUnit graphicsUnit;
        /// <summary>
        /// Passed to the renderer as the bar width; it also multiplies the two ITF14 bearer
        /// factors.
        /// </summary>
        private float x;
        /// <summary>
        /// Passed to the renderer as the bar height.
        /// </summary>
        private float y;
        private float leftMargin;
        private float rightMargin;
        private float topMargin;
        private float bottomMargin;
        /// <summary>
        /// Used in two places: it is handed to the renderer, and it is used by ConvertUnits when
        /// the unit changes.
        /// </summary>
        private int resolution;
        private Rotate rotate;
        private float barCodeWidth;
        private float barCodeHeight;
        private bool displayCodeText;
        private Font codeTextFont;
        private ImageFormat imageFormat;
        private string supplementData;
        private float supplementSpace;
        /// <summary>
        /// Passed to the renderer through setI.
        /// </summary>
        private float barInterval;
        /// <summary>
        /// Passed to the renderer through setN.
        /// </summary>
        private float wideNarrowRatio;
        private bool displayStartStopChar;
        /// <summary>
        /// These two are factors of x, not lengths; ApplySettings multiplies them by x.
        /// </summary>
        private float itf14BarHori;
        private float itf14BarVert;
        private bool processTilde;
        private FNC1 fnc1;
        private int applicationIndicator;
        /// <summary>
        /// Replaced by a new renderer on every ApplySettings call, so no renderer state carries
        /// over from one draw to the next.
        /// </summary>
        private Rendering.BarcodeRenderer renderer;

		/// <summary>
		/// Copies the static defaults as they stand now, so changing a Default field affects only
		/// objects created afterwards; the font is the same Font object as the default, not a copy.
		/// </summary>
		public BarCode()
		{
			this.symbologyType = DefaultSymbologyType;
			this.codeText = DefaultCodeText;
			this.enableChecksum = DefaultEnableChecksum;
			this.graphicsUnit = DefaultGraphicsUnit;
			this.x = DefaultX;
			this.y = DefaultY;
			this.leftMargin = DefaultLeftMargin;
			this.rightMargin = DefaultRightMargin;
			this.topMargin = DefaultTopMargin;
			this.bottomMargin = DefaultBottomMargin;
			this.resolution = DefaultResolution;
			this.rotate = DefaultRotate;
			this.barCodeWidth = DefaultBarCodeWidth;
			this.barCodeHeight = DefaultBarCodeHeight;
			this.displayCodeText = DefaultDisplayCodeText;
			this.codeTextFont = DefaultCodeTextFont;
			this.imageFormat = DefaultImageFormat;
			this.supplementData = DefaultSupplementData;
			this.supplementSpace = DefaultSupplementSpace;
			this.barInterval = DefaultI;
			this.wideNarrowRatio = DefaultWideNarrowRatio;
			this.displayStartStopChar = DefaultDisplayStartStopChar;
			this.itf14BarHori = DefaultITF14BarHori;
			this.itf14BarVert = DefaultITF14BarVert;
			this.processTilde = DefaultProcessTilde;
			this.fnc1 = DefaultFNC1;
			this.applicationIndicator = DefaultApplicationIndicator;
            // The first ApplySettings call discards this renderer.
            renderer = new Rendering.BarcodeRenderer();
		}


        /// <summary>
        /// Settings reach the renderer only here, so changes made through the properties take
        /// effect at the next draw call and not before.
        /// </summary>
        internal void ApplySettings()
        {
            this.renderer = new Rendering.BarcodeRenderer();
            this.renderer.setType(ToRendererType(symbologyType));
            this.renderer.setData(this.codeText);
            this.renderer.setAddCheckSum(this.enableChecksum);
            // The unit and the rotation are turned into renderer codes by BarCodeUtils.codeOf.
            this.renderer.setUOM(BarCodeUtils.codeOf(this.graphicsUnit));
            this.renderer.setBarWidth(this.x);
            this.renderer.setBarHeight(this.y);
            this.renderer.setLeftMargin(this.leftMargin);
            this.renderer.setRightMargin(this.rightMargin);
            this.renderer.setTopMargin(this.topMargin);
            this.renderer.setBottomMargin(this.bottomMargin);
            this.renderer.setResolution(this.resolution);
            this.renderer.setRotate(BarCodeUtils.codeOf(this.rotate));
            this.renderer.setBarcodeWidth(this.barCodeWidth);
            this.renderer.setBarcodeHeight(this.barCodeHeight);
            this.renderer.setShowText(this.displayCodeText);
            this.renderer.setTextFont(this.codeTextFont);
            this.renderer.setSData(this.supplementData);
            this.renderer.setSupSpace(this.supplementSpace);
            this.renderer.setI(this.barInterval);
            this.renderer.setN(this.wideNarrowRatio);
            this.renderer.setShowStartStopInText(this.displayStartStopChar);
            // Bearer bars are switched on only for ITF14; every other symbology gets 0, although
            // the bearer sizes below are still passed.
            if (this.symbologyType == SymbologyType.ITF14)
            {
                this.renderer.setBearerBar(1);
            }
            else
            {
                this.renderer.setBearerBar(0);
            }
            // Bearer sizes are given as multiples of X: with X = 2 and ITF14BarHori = 1.5, the
            // renderer receives 3.
            this.renderer.setBearerBarHori(this.itf14BarHori * this.x);
            this.renderer.setBearerBarVert(this.itf14BarVert * this.x);
            this.renderer.setProcessTilde(this.processTilde);
            // ToFnc1Mode maps the enum to 0, 1 or 2.
            this.renderer.setFnc1Mode(ToFnc1Mode(this.fnc1));
            this.renderer.setApplicationIndicator(this.applicationIndicator);
        }

        /// <summary>
        /// Renders into memory in Format and returns the bytes; any exception is caught and turned
        /// into a null return, so callers must check for null rather than catch.
        /// </summary>
        public byte[] drawBarcodeAsBytes()
        {
            try
            {
                MemoryStream msImg = new MemoryStream();
                this.drawBarcode(msImg);
                return msImg.ToArray();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Draws onto a surface the caller supplies; Format plays no part here.
        /// </summary>
        public void drawBarcode(Graphics graphics)
        {
            this.ApplySettings();
            this.renderer.renderBarcode(graphics);
        }

        /// <summary>
        /// Returns a new Bitmap from the freshly configured renderer.
        /// </summary>
        public Bitmap drawBarcode()
        {
            this.ApplySettings();
            return this.renderer.renderBarcode();
        }

        /// <summary>
        /// FileMode.Create makes a new file or truncates an existing one before the image is
        /// written in Format.
        /// </summary>
        public void drawBarcode(string filename)
        {
            Stream stream = File.Open(filename, FileMode.Create,
                FileAccess.ReadWrite);
            this.drawBarcode(stream);
            if (stream != null)
            {
                stream.Close();
            }
        }

        /// <summary>
        /// The stream output used by the file overload and by drawBarcodeAsBytes; the image is
        /// encoded in Format.
        /// </summary>
        public void drawBarcode(Stream fileStream)
        {
            this.ApplySettings();
            this.renderer.renderBarcode(fileStream, this.imageFormat);
        }

        public SymbologyType SymbologyType
        {
            get
            {
                return this.symbologyType;
            }
            set
            {
                this.symbologyType = value;
            }
        }

        public string CodeText
        {
            get
            {
                return this.codeText;
            }
            set
            {
                this.codeText = value;
            }
        }

        public bool EnableChecksum
        {
            get
            {
                return this.enableChecksum;
            }
            set
            {
                this.enableChecksum = value;
            }
        }

        /// <summary>
        /// Values set here are converted units for all stored lengths, not just a label.
        /// </summary>
        public GraphicsUnit GraphicsUnit
        {
            get
            {
                return this.graphicsUnit;
            }
            set
            {
                // The stored lengths are converted from the old unit before the new unit is
                // recorded, using the current Resolution, so Resolution must already hold the
                // wanted value at that point; setting the same unit again converts nothing.
                if (this.graphicsUnit != value)
                {
                    this.ConvertUnits(this.graphicsUnit, value);
                }
                this.graphicsUnit = value;
            }
        }

        /// <summary>
        /// Rescaled when GraphicsUnit changes, and used as the factor for the ITF14 bearer sizes.
        /// </summary>
        public float X
        {
            get
            {
                return this.x;
            }
            set
            {
                this.x = value;
            }
        }

        /// <summary>
        /// Rescaled when GraphicsUnit changes, like X.
        /// </summary>
        public float Y
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = value;
            }
        }

        public float LeftMargin
        {
            get
            {
                return this.leftMargin;
            }
            set
            {
                this.leftMargin = value;
            }
        }

        public float RightMargin
        {
            get
            {
                return this.rightMargin;
            }
            set
            {
                this.rightMargin = value;
            }
        }

        public float TopMargin
        {
            get
            {
                return this.topMargin;
            }
            set
            {
                this.topMargin = value;
            }
        }

        public float BottomMargin
        {
            get
            {
                return this.bottomMargin;
            }
            set
            {
                this.bottomMargin = value;
            }
        }

        /// <summary>
        /// Changing this does not rescale lengths that are already stored; it only affects later
        /// unit changes and rendering.
        /// </summary>
        public int Resolution
        {
            get
            {
                return this.resolution;
            }
            set
            {
                this.resolution = value;
            }
        }

        public Rotate Rotate
        {
            get
            {
                return this.rotate;
            }
            set
            {
                this.rotate = value;
            }
        }

        /// <summary>
        /// Rescaled together with the margins when GraphicsUnit changes.
        /// </summary>
        public float BarCodeWidth
        {
            get
            {
                return this.barCodeWidth;
            }
            set
            {
                this.barCodeWidth = value;
            }
        }

        public float BarCodeHeight
        {
            get
            {
                return this.barCodeHeight;
            }
            set
            {
                this.barCodeHeight = value;
            }
        }

        public bool DisplayCodeText
        {
            get
            {
                return this.displayCodeText;
            }
            set
            {
                this.displayCodeText = value;
            }
        }

        public Font CodeTextFont
        {
            get
            {
                return this.codeTextFont;
            }
            set
            {
                this.codeTextFont = value;
            }
        }

        /// <summary>
        /// Used only by the stream, file and byte-array outputs.
        /// </summary>
        public ImageFormat Format
        {
            get
            {
                return this.imageFormat;
            }
            set
            {
                this.imageFormat = value;
            }
        }

        /// <summary>
        /// Passed to the renderer through setSData; it is empty by default.
        /// </summary>
        public string SupplementData
        {
            get
            {
                return this.supplementData;
            }
            set
            {
                this.supplementData = value;
            }
        }

        public float SupplementSpace
        {
            get
            {
                return this.supplementSpace;
            }
            set
            {
                this.supplementSpace = value;
            }
        }

        /// <summary>
        /// Passed through setI unchanged, and not rescaled when the unit changes.
        /// </summary>
        public float BarInterval
        {
            get
            {
                return this.barInterval;
            }
            set
            {
                this.barInterval = value;
            }
        }

        /// <summary>
        /// Passed through setN, and not rescaled when the unit changes.
        /// </summary>
        public float WideNarrowRatio
        {
            get
            {
                return this.wideNarrowRatio;
            }
            set
            {
                this.wideNarrowRatio = value;
            }
        }

        public bool DisplayStartStopChar
        {
            get
            {
                return this.displayStartStopChar;
            }
            set
            {
                this.displayStartStopChar = value;
            }
        }

        /// <summary>
        /// Multiplied by X before it reaches the renderer, and not rescaled when the unit changes;
        /// bearer bars are switched on only for ITF14.
        /// </summary>
        public float ITF14BarHori
        {
            get
            {
                return this.itf14BarHori;
            }
            set
            {
                this.itf14BarHori = value;
            }
        }

        public float ITF14BarVert
        {
            get
            {
                return this.itf14BarVert;
            }
            set
            {
                this.itf14BarVert = value;
            }
        }

        public bool ProcessTilde
        {
            get
            {
                return this.processTilde;
            }
            set
            {
                this.processTilde = value;
            }
        }

        /// <summary>
        /// Translated by ToFnc1Mode, with any value it does not list becoming 0.
        /// </summary>
        public FNC1 FNC1
        {
            get
            {
                return this.fnc1;
            }
            set
            {
                this.fnc1 = value;
            }
        }

        /// <summary>
        /// Passed to the renderer unchanged.
        /// </summary>
        public int ApplicationIndicator
        {
            get
            {
                return this.applicationIndicator;
            }
            set
            {
                this.applicationIndicator = value;
            }
        }

        /// <summary>
        /// Rescales the nine stored lengths through BarCodeUtils.getSize. X and Y are passed with
        /// the last argument false, and the margins, barcode size and supplement space with true.
        /// BarInterval, WideNarrowRatio, the ITF14 factors and the font are left as they are.
        /// </summary>
        void ConvertUnits(GraphicsUnit from, GraphicsUnit to)
        {
            this.x = BarCodeUtils.getSize(from, to, this.x, this.resolution, false);
            this.y = BarCodeUtils.getSize(from, to, this.y, this.resolution, false);
            this.leftMargin = BarCodeUtils.getSize(from, to, this.leftMargin, this.resolution, true);
            this.rightMargin = BarCodeUtils.getSize(from, to, this.rightMargin, this.resolution, true);
            this.topMargin = BarCodeUtils.getSize(from, to, this.topMargin, this.resolution, true);
            this.bottomMargin = BarCodeUtils.getSize(from, to, this.bottomMargin, this.resolution, true);
            this.barCodeWidth = BarCodeUtils.getSize(from, to, this.barCodeWidth, this.resolution, true);
            this.barCodeHeight = BarCodeUtils.getSize(from, to, this.barCodeHeight, this.resolution, true);
            this.supplementSpace = BarCodeUtils.getSize(from, to, this.supplementSpace, this.resolution, true);
        }

        /// <summary>
        /// Translates the public enum into the renderer's integer type codes, which do not follow
        /// enum order: for example, Interleaved25 is 19, ISBN_2 is 46 and ISSN_5 is 47. Any value
        /// that is not listed falls back to 22, the same code as Code128.
        /// </summary>
        static int ToRendererType(SymbologyType type)
        {
            switch (type)
            {
                case SymbologyType.Codabar:
                    return 0;
                case SymbologyType.Code11:
                    return 1;
                case SymbologyType.Code25:
                    return 2;
                case SymbologyType.Interleaved25:
                    return 19;
                case SymbologyType.Code39:
                    return 3;
                case SymbologyType.Code39ex:
                    return 4; // CODE 39 Extended
                case SymbologyType.Code93:
                    return 5;
                case SymbologyType.Code128:
                    return 22;
                case SymbologyType.Code128a:
                    return 23;
                case SymbologyType.Code128b:
                    return 24;
                case SymbologyType.Code128c:
                    return 25;
                case SymbologyType.EAN128:
                    return 26;
                case SymbologyType.EAN8:
                    return 7;
                case SymbologyType.EAN8_2:
                    return 8;
                case SymbologyType.EAN8_5:
                    return 9;
                case SymbologyType.EAN13:
                    return 10;
                case SymbologyType.EAN13_2:
                    return 11;
                case SymbologyType.EAN13_5:
                    return 12;
                case SymbologyType.ISBN:
                    return 13;
                case SymbologyType.ISBN_2:
                    return 46;
                case SymbologyType.ISBN_5:
                    return 14;
                case SymbologyType.ISSN:
                    return 15;
                case SymbologyType.ISSN_2:
                    return 16;
                case SymbologyType.ISSN_5:
                    return 47;
                case SymbologyType.ITF14:
                    return 18;
                case SymbologyType.Identcode:
                    return 20;
                case SymbologyType.Leitcode:
                    return 21;
                case SymbologyType.MSI:
                    return 31;
                case SymbologyType.MSI10: // MSI Mod 10
                    return 32;
                case SymbologyType.MSI11: // MSI Mod 11
                    return 33;
                case SymbologyType.MSI1010: // MSI Mod 10/10
                    return 34;
                case SymbologyType.MSI1110: // MSI Mod 11/10
                    return 35;
                case SymbologyType.Onecode:
                    return 36;
                case SymbologyType.Planet:
                    return 37;
                case SymbologyType.Postnet:
                    return 38;
                case SymbologyType.RM4SCC:
                    return 39;
                case SymbologyType.UPCA:
                    return 40;
                case SymbologyType.UPCA_2:
                    return 41;
                case SymbologyType.UPCA_5:
                    return 42;
                case SymbologyType.UPCE:
                    return 43;
                case SymbologyType.UPCE_2:
                    return 44;
                case SymbologyType.UPCE_5:
                    return 45;
                default:
                    return 22;
            }
        }

        /// <summary>
        /// NONE and any unlisted value give 0, FIRST gives 1 and SECOND gives 2.
        /// </summary>
        private static int ToFnc1Mode(FNC1 mode)
        {
            switch (mode)
            {
                case FNC1.NONE:
                    return 0;
                case FNC1.FIRST:
                    return 1;
                case FNC1.SECOND:
                    return 2;
                default:
                    return 0;
            }
        }

        #region Default value
        /// <summary>
        /// These defaults are public and mutable; the constructor reads them, so a change applies
        /// to BarCode objects created later.
        /// </summary>
        public static SymbologyType DefaultSymbologyType = SymbologyType.Code128;

        public static string DefaultCodeText = "1234567890";
        public static bool DefaultEnableChecksum = false;

        /// <summary>
        /// The default lengths below are in pixels, the unit that ConvertUnits starts from on the
        /// first unit change.
        /// </summary>
        public static GraphicsUnit DefaultGraphicsUnit = GraphicsUnit.Pixel;

        public static float DefaultX = 1;
        public static float DefaultY = 60;

        public static float DefaultLeftMargin = 0;
        public static float DefaultRightMargin = 0;
        public static float DefaultTopMargin = 0;
        public static float DefaultBottomMargin = 0;

        /// <summary>
        /// This is the resolution that ConvertUnits uses unless Resolution is set before
        /// GraphicsUnit.
        /// </summary>
        public static int DefaultResolution = 72;

        public static Rotate DefaultRotate = Rotate.Rotate0;

        public static float DefaultBarCodeWidth = 0;
        public static float DefaultBarCodeHeight = 0;

        public static bool DefaultDisplayCodeText = true;

        /// <summary>
        /// A single Font instance is shared by every BarCode created while this default is in
        /// place.
        /// </summary>
        public static Font DefaultCodeTextFont = new Font("Arial",
                                    9f, FontStyle.Regular);

        public static ImageFormat DefaultImageFormat = ImageFormat.Png;

        public static string DefaultSupplementData = "";

        /// <summary>
        /// Like the margins, this length is rescaled by ConvertUnits.
        /// </summary>
        public static float DefaultSupplementSpace = 16;

        public static float DefaultI = 1.0f;
        public static float DefaultWideNarrowRatio = 2.0f;

        public static bool DefaultDisplayStartStopChar = true;

        /// <summary>
        /// With a factor of 1, the bearer sizes equal X.
        /// </summary>
        public static float DefaultITF14BarHori = 1f;
        public static float DefaultITF14BarVert = 1f;

        public static bool DefaultProcessTilde = false;
        public static FNC1 DefaultFNC1 = FNC1.NONE;
        public static int DefaultApplicationIndicator = 0;
        #endregion
	}
}
