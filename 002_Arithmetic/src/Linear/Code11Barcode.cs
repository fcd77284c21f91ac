using System.Collections.Generic;
using Utility;

namespace Linear
{
    /// <summary>
    /// Code 11: digits and '-', each character three bars and two spaces, narrow or wide, between
    /// the start and stop characters; the check characters C and, from ten characters on, K.
    /// </summary>
    class Code11Barcode : Encoders.BarcodeBase
    {
        const string Chars = "0123456789-";
        /// <summary>1 for a wide element: the characters above, then the start/stop character.</summary>
        static readonly string[] Patterns = { "00001", "10001", "01001", "11000", "00101", "10100", "01100", "00011", "10010", "10000", "00100", "00110" };

        public Code11Barcode()
        {
            typeCode = 1;
            elementWidths = 2;
            characterGap = 1;
        }

        protected override bool validate(int c)
        {
            return Chars.IndexOf((char)c) >= 0;
        }

        public override int[] appendCheckSum(int[] codewordSeq)
        {
            int[] withC = TextConverter.appendChecksum(codewordSeq, Check(codewordSeq, 10));
            return withC.Length > 10 ? TextConverter.appendChecksum(withC, Check(withC, 9)) : withC;
        }

        /// <summary>Weights 1 to maxWeight, again and again, from the right; the sum mod 11.</summary>
        static int Check(int[] codewordSeq, int maxWeight)
        {
            int sum = 0;
            for (int j = 0; j < codewordSeq.Length; j++)
            {
                sum += Chars.IndexOf((char)codewordSeq[codewordSeq.Length - 1 - j]) * (j % maxWeight + 1);
            }
            return Chars[sum % 11];
        }

        public override Symbols.Bar[] translate(int[] codewordSeq)
        {
            var characters = new List<string> { Patterns[11] };
            foreach (int c in codewordSeq)
            {
                characters.Add(Patterns[Chars.IndexOf((char)c)]);
            }
            characters.Add(Patterns[11]);
            var bars = new List<Symbols.Bar>();
            for (int k = 0; k < characters.Count; k++)
            {
                for (int e = 0; e < 5; e++)
                {
                    bars.Add(Symbols.Bar.of(e % 2, characters[k][e] == '1' ? 3 : 1, e == 4 && k < characters.Count - 1));
                }
            }
            return bars.ToArray();
        }

        public override Symbols.TextResult[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            return base.convertToHRI(hasChecksum ? appendCheckSum(msgSeqVal) : msgSeqVal, false);
        }
    }
}
