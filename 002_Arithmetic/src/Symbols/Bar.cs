namespace Symbols
{
    /// <summary>
    /// One element of a symbol: a bar or the space after it, so many modules wide.
    /// </summary>
    class Bar
    {
        /// <summary>A full-height bar.</summary>
        internal const int Full = 0;
        /// <summary>A space.</summary>
        internal const int Space = 1;
        /// <summary>The short bar of POSTNET and PLANET, on the baseline.</summary>
        internal const int Short = 2;
        /// <summary>The bars of the four-state codes: up from the middle, down from it, the middle only.</summary>
        internal const int Ascender = 3, Descender = 4, Tracker = 5;

        internal int type;
        internal int moduleWidth;
        /// <summary>The element ends a character, so the gap between characters follows it.</summary>
        internal bool interval;

        internal static Bar of(int type, int moduleWidth, bool interval = false)
        {
            return new Bar { type = type, moduleWidth = moduleWidth, interval = interval };
        }

        public void setType(int type)
        {
            this.type = type;
        }

        public void setModuleWidth(int moduleWidth)
        {
            this.moduleWidth = moduleWidth;
        }

        public void setInterval(bool interval)
        {
            this.interval = interval;
        }
    }

    /// <summary>
    /// A line of the human-readable text, printed distanceY modules under the bars.
    /// </summary>
    class TextResult
    {
        public string textStr;
        public float distanceY;
    }
}
