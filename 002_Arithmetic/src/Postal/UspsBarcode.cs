using System.Collections.Generic;
using Symbols;

namespace Postal
{
    /// <summary>
    /// POSTNET and PLANET, the US Postal Service's codes of tall and short bars: each digit five
    /// bars, two of them tall in POSTNET and three in PLANET, between two tall frame bars, with
    /// the check digit that brings the sum of the digits to a multiple of ten.
    /// </summary>
    class UspsBarcode : Encoders.BarcodeBase
    {
        /// <summary>1 for a tall bar in POSTNET, indexed by digit (weights 7 4 2 1 0).</summary>
        static readonly string[] Tall = { "11000", "00011", "00101", "00110", "01001", "01010", "01100", "10001", "10010", "10100" };

        readonly bool planet;

        public UspsBarcode(bool planet)
        {
            this.planet = planet;
            typeCode = planet ? 37 : 38;
            mandatoryCheckSum = true;
        }

        protected override bool validate(int c)
        {
            return c >= '0' && c <= '9';
        }

        public override int[] appendCheckSum(int[] codewordSeq)
        {
            int sum = 0;
            foreach (int c in codewordSeq)
            {
                sum += c - '0';
            }
            return Utility.TextConverter.appendChecksum(codewordSeq, (10 - sum % 10) % 10 + '0');
        }

        public override Bar[] translate(int[] codewordSeq)
        {
            var bars = new List<Bar> { Bar.of(Bar.Full, 1) };
            foreach (int c in codewordSeq)
            {
                foreach (char tall in Tall[c - '0'])
                {
                    bars.Add(Bar.of(Bar.Space, 1));
                    bars.Add(Bar.of((tall == '1') != planet ? Bar.Full : Bar.Short, 1));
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
