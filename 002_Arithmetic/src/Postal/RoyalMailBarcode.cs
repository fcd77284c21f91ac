using System.Collections.Generic;
using Symbols;

namespace Postal
{
    /// <summary>
    /// RM4SCC, Royal Mail's four-state customer code: digits and capital letters, each four bars
    /// whose upper halves give the character's row and lower halves its column in a 6 by 6 table;
    /// the check character from the sums of the rows and of the columns mod 6; an ascender to
    /// start and a full bar to stop.
    /// </summary>
    class RoyalMailBarcode : Encoders.BarcodeBase
    {
        const string Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        /// <summary>The four halves of each row (upper) or column (lower), 1 where the half is drawn.</summary>
        static readonly string[] Halves = { "0011", "0101", "0110", "1001", "1010", "1100" };

        public RoyalMailBarcode()
        {
            typeCode = 39;
            mandatoryCheckSum = true;
        }

        protected override bool validate(int c)
        {
            return Chars.IndexOf((char)c) >= 0;
        }

        public override int[] appendCheckSum(int[] codewordSeq)
        {
            int rows = 0, columns = 0;
            foreach (int c in codewordSeq)
            {
                int v = Chars.IndexOf((char)c);
                rows += v / 6 + 1;
                columns += v % 6 + 1;
            }
            // A sum that is a multiple of 6 stands for the sixth row or column.
            return Utility.TextConverter.appendChecksum(codewordSeq, Chars[(rows + 5) % 6 * 6 + (columns + 5) % 6]);
        }

        public override Bar[] translate(int[] codewordSeq)
        {
            var bars = new List<Bar> { Bar.of(Bar.Ascender, 1) };
            foreach (int c in codewordSeq)
            {
                int v = Chars.IndexOf((char)c);
                for (int k = 0; k < 4; k++)
                {
                    bool up = Halves[v / 6][k] == '1', down = Halves[v % 6][k] == '1';
                    bars.Add(Bar.of(Bar.Space, 1));
                    bars.Add(Bar.of(up ? (down ? Bar.Full : Bar.Ascender) : (down ? Bar.Descender : Bar.Tracker), 1));
                }
            }
            bars.Add(Bar.of(Bar.Space, 1));
            bars.Add(Bar.of(Bar.Full, 1));
            return bars.ToArray();
        }

        public override TextResult[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            return base.convertToHRI(appendCheckSum(msgSeqVal), false);
        }
    }
}
