using System.Collections.Generic;

namespace Linear
{
    /// <summary>
    /// Standard (industrial) 2 of 5: each digit five bars, two of them wide, parted by narrow
    /// spaces, between the start bars wide-wide-narrow and the stop bars wide-narrow-wide; the
    /// check digit, where asked, as in Interleaved 2 of 5.
    /// </summary>
    class Code25Barcode : Postal.PostnetBarcode
    {
        /// <summary>1 for a wide bar, indexed by digit.</summary>
        static readonly string[] Digits = { "00110", "10001", "01001", "11000", "00101", "10100", "01100", "00011", "10010", "01010" };

        public Code25Barcode()
        {
            typeCode = 2;
            characterGap = 1;
        }

        public override Symbols.Bar[] translate(int[] codewordSeq)
        {
            var characters = new List<string> { "110" };
            foreach (int c in codewordSeq)
            {
                characters.Add(Digits[c - '0']);
            }
            characters.Add("101");
            var bars = new List<Symbols.Bar>();
            for (int k = 0; k < characters.Count; k++)
            {
                string character = characters[k];
                for (int e = 0; e < character.Length; e++)
                {
                    bool last = e == character.Length - 1;
                    bars.Add(Symbols.Bar.of(Symbols.Bar.Full, character[e] == '1' ? 3 : 1, last && k < characters.Count - 1));
                    if (!last)
                    {
                        bars.Add(Symbols.Bar.of(Symbols.Bar.Space, 1));
                    }
                }
            }
            return bars.ToArray();
        }

        public override Symbols.TextResult[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            int[] text = hasChecksum && addCheckSum ? appendCheckSum(msgSeqVal) : msgSeqVal;
            return new[] { new Symbols.TextResult { textStr = Utility.TextConverter.convertToString(text), distanceY = textDistance } };
        }
    }
}
