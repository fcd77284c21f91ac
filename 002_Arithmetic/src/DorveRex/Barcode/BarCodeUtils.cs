using System;
using System.Drawing;

namespace DorveRex.Barcode
{
    static class BarCodeUtils
    {
        /// <summary>The renderer's code of a unit.</summary>
        public static int codeOf(GraphicsUnit unit)
        {
            return (int)unit;
        }

        /// <summary>The renderer's code of a turn: quarter turns clockwise.</summary>
        public static int codeOf(Rotate rotate)
        {
            return (int)rotate;
        }

        /// <summary>
        /// Converts a length between units; pixels (and the device units World and Display) are
        /// dots at resolution dots per inch. A bar size (not a margin) in pixels is a whole number
        /// of dots, at least one, so that every bar prints alike.
        /// </summary>
        public static float getSize(GraphicsUnit from, GraphicsUnit to, float value, int resolution, bool isMargin)
        {
            float size = value * PerInch(to, resolution) / PerInch(from, resolution);
            return to == GraphicsUnit.Pixel && !isMargin ? Math.Max(1, (float)Math.Round(size)) : size;
        }

        static float PerInch(GraphicsUnit unit, int resolution)
        {
            switch (unit)
            {
                case GraphicsUnit.Point: return 72;
                case GraphicsUnit.Inch: return 1;
                case GraphicsUnit.Document: return 300;
                case GraphicsUnit.Millimeter: return 25.4f;
                default: return resolution;
            }
        }
    }
}
