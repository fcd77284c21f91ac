/*
 * Encodes digit strings as bars for two linear symbologies. PostnetBarcode accepts digits, can
 * append a weighted mod 10 check digit and pads an odd count with a leading '0'. Its translate
 * lays the digits out in pairs between a start and a stop pattern, with the first digit of each
 * pair as bars and the second as spaces, and convertToHRI builds the matching text line.
 * IdentcodeBarcode reuses that layout but requires exactly 11 digits, always appends its own check
 * digit with weights 4 and 9, and groups the printed text.
 */
using System;

namespace Postal
{
    class PostnetBarcode : Encoders.BarcodeBase
    {
        /// <summary>
        /// Widths are in modules; every digit pattern has exactly two Wide elements among its five.
        /// </summary>
        static readonly int Narrow = 1;
        static readonly int Wide = 3;
        static readonly int BarsPerDigit = 5;

        static readonly char[] Digits = { '0', '1', '2', '3',
                                     '4', '5', '6', '7',
                                     '8', '9' };

        /// <summary>
        /// AppendBars alternates starting with a bar, so the start is bar, space, bar, space, all
        /// narrow, and the stop is a wide bar, a narrow space and a narrow bar.
        /// </summary>
        static readonly int[] StartPattern = { Narrow, Narrow, Narrow, Narrow };
        static readonly int[] StopPattern = { Wide, Narrow, Narrow };
        static readonly int[][] DigitPatterns = {
            new int[]{ Narrow, Narrow, Wide, Wide, Narrow },
            new int[]{ Wide, Narrow, Narrow, Narrow, Wide },
            new int[]{ Narrow, Wide, Narrow, Narrow, Wide },
            new int[]{ Wide, Wide, Narrow, Narrow, Narrow },
            new int[]{ Narrow, Narrow, Wide, Narrow, Wide },
            new int[]{ Wide, Narrow, Wide, Narrow, Narrow },
            new int[]{ Narrow, Wide, Wide, Narrow, Narrow },
            new int[]{ Narrow, Narrow, Narrow, Wide, Wide },
            new int[]{ Wide, Narrow, Narrow, Wide, Narrow },
            new int[]{ Narrow, Wide, Narrow, Wide, Narrow }
        };

        /// <summary>
        /// Sets the inherited encoder fields, including type code 19, and makes the check digit
        /// optional.
        /// </summary>
        public PostnetBarcode()
        {
            typeCode = 19;
            mandatoryCheckSum = false;
            fy = false;
            fz = false;
            ga = false;
            elementWidths = 2;
            characterGap = 0;
        }

        /// <summary>
        /// Values are character codes, so only '0' through '9' pass.
        /// </summary>
        protected override bool validate(int aCharVal)
        {
            return aCharVal >= '0' && aCharVal <= '9';
        }

        public override int[] validate(int[] srcValSeq)
        {
            return Input.DigitInput.filterFunctionCharacter(srcValSeq);
        }

        public override int[] convertCodeword(Input.DigitInput userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }

        /// <summary>
        /// Weights alternate 3, 1 starting from the rightmost digit, and non-digits are skipped.
        /// For "1234" the sum is 4·3 + 3·1 + 2·3 + 1·1 = 22, so the check digit is (10 − 2) % 10 =
        /// 8 and the result is "12348"; the outer % 10 turns a sum ending in 0 into check digit 0.
        /// </summary>
        public override int[] appendCheckSum(int[] codewordSeq)
        {
            int len = codewordSeq.Length;
            int checkSum = 0;

            for (int j = 0; j < len; j++)
            {
                int codeword = codewordSeq[len - 1 - j];
                int weight = (j % 2 == 0) ? 3 : 1;
                if (codeword >= '0' && codeword <= '9')
                {
                    checkSum += (codeword - '0') * weight;
                }
            }
            checkSum = (10 - checkSum % 10) % 10;
            return Utility.TextConverter.appendChecksum(codewordSeq, checkSum + '0');
        }

        public override Symbols.Bar[] translate(int[] codewordSeq)
        {
            // Padding first keeps every digit paired; CountBars then allocates 7 bars plus 5 per
            // digit, which is 27 for "1234".
            int[] paddedCodewordSeq = PadToEven(codewordSeq);
            Symbols.Bar[] barmap = new Symbols.Bar[CountBars(paddedCodewordSeq)];
            int i;
            for (i = 0; i < barmap.Length; i++)
            {
                barmap[i] = new Symbols.Bar();
            }
            int j = 0;
            j = AppendBars(barmap, j, StartPattern, false);
            // The two patterns of a pair are interleaved element by element, so the first digit's
            // widths land on even positions, which become bars, and the second digit's on odd
            // positions, which become spaces.
            for (i = 0; i < paddedCodewordSeq.Length; i += 2)
            {
                int data1 = paddedCodewordSeq[i] - '0';
                int data2 = paddedCodewordSeq[i + 1] - '0';

                // A pair that contains a non-digit is skipped.
                if (data1 >= 0 && data1 <= 9 && data2 >= 0 && data2 <= 9)
                {
                    int[] data = new int[BarsPerDigit * 2];
                    for (int k = 0; k < BarsPerDigit; k++)
                    {
                        data[k * 2] = DigitPatterns[data1][k];
                        data[k * 2 + 1] = DigitPatterns[data2][k];
                    }
                    j = AppendBars(barmap, j, data, false);
                }
            }
            // Only the stop pattern's elements are flagged with interval true.
            AppendBars(barmap, j, StopPattern, true);
            return barmap;
        }

        public override Symbols.Bar[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }

        // calucate the needed bars
        int CountBars(int[] codewordSeq)
        {
            // Each digit contributes five elements; the start and stop patterns add seven in
            // total.
            int sum = StartPattern.Length + StopPattern.Length; // stop-start bars
            sum += codewordSeq.Length * BarsPerDigit;  // 2-options bars
            return sum;
        }

        /// <summary>
        /// Even positions of widths become Full bars and odd positions become Spaces. Because the
        /// start pattern and each pair have even length, bars and spaces keep alternating across
        /// segments. Returns the next free index.
        /// </summary>
        int AppendBars(Symbols.Bar[] barmap, int start, int[] widths, bool interval)
        {
            int l = start;
            for (int m = 0; m < widths.Length; m++)
            {
                if (m % 2 == 0)
                {
                    barmap[l].setType(Symbols.Bar.Full);
                }
                else
                {
                    barmap[l].setType(Symbols.Bar.Space);
                }
                barmap[l].setModuleWidth(widths[m]);
                barmap[l].setInterval(interval);
                l++;
            }
            return l;
        }

        public override Symbols.TextResult[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            int[] val = msgSeqVal;
            // The check digit appears only when the caller asks for it and addCheckSum is set;
            // padding then keeps the text in line with the encoded digits, so "123" is shown as
            // "0123".
            if (hasChecksum && addCheckSum)
            {
                val = appendCheckSum(msgSeqVal);
            }
            val = PadToEven(val);

            Symbols.TextResult[] retVal = new Symbols.TextResult[1];
            retVal[0] = new Symbols.TextResult();
            retVal[0].textStr = Utility.TextConverter.convertToString(val);
            retVal[0].distanceY = textDistance;
            return retVal;
        }

        /// <summary>
        /// In I25, odd code character number will append '0' as prefix.
        /// return value may be empty array.
        /// </summary>
        /// <param name="inVal">
        /// The input value
        /// </param>
        /// <returns>
        /// Return ASCII code/value of each digit.
        /// </returns>
        protected int[] PadToEven(int[] inVal)
        {
            // An odd count gets a leading '0', so "123" becomes "0123"; an even count, including
            // zero, returns the same array.
            if (inVal.Length % 2 == 1)
            {
                int[] padded = new int[inVal.Length + 1];
                padded[0] = '0';
                System.Array.Copy(inVal, 0, padded, 1, inVal.Length);
                return padded;
            }
            else
            {
                return inVal;
            }
        }
    }

    class IdentcodeBarcode : PostnetBarcode
    {
        /// <summary>
        /// With the check digit, Identcode has 12 digits, an even count, so PadToEven never adds a
        /// zero.
        /// </summary>
        static readonly int DigitCount = 11;

        public IdentcodeBarcode()
        {
            typeCode = 20;
            wideNarrowRatio = 3.0f;
            mandatoryCheckSum = true;
        }

        /// <summary>
        /// After function characters are removed, returns a copy when exactly 11 values remain and
        /// null otherwise.
        /// </summary>
        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = Input.DigitInput.filterFunctionCharacter(srcValSeq);
            int[] retVal = null;
            if (srcValSeq.Length == DigitCount)
            {
                retVal = new int[DigitCount];
                System.Array.Copy(srcValSeq, 0, retVal, 0, DigitCount);
            }
            return retVal;
        }

        public override int[] appendCheckSum(int[] codewordSeq)
        {
            int len = codewordSeq.Length;
            int checkSum = 0;

            for (int j = 0; j < len; j++)
            {
                int codeword = codewordSeq[len - 1 - j];
                // Uses the same scheme as the base class but with weights 4 and 9 from the right:
                // for "12345678901" the sum is 284, so the check digit is 6.
                int weight = (j % 2 == 0) ? 4 : 9;
                if (codeword >= '0' && codeword <= '9')
                {
                    checkSum += (codeword - '0') * weight;
                }
            }
            checkSum = (10 - checkSum % 10) % 10;
            return Utility.TextConverter.appendChecksum(codewordSeq, checkSum + '0');
        }

        public override Symbols.TextResult[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            // Always appends the check digit, whatever hasChecksum says. The substrings below read
            // 12 characters, so the input must hold 11 values; shorter input makes Substring throw
            // ArgumentOutOfRangeException.
            int[] val = appendCheckSum(msgSeqVal);
            String hriCodeword = Utility.TextConverter.convertToString(val);

            Symbols.TextResult[] retVal = new Symbols.TextResult[1];

            retVal[0] = new Symbols.TextResult();
            // Groups the digits as two, three, three, three and the check digit: "123456789016"
            // prints as "12.345 678.901 6".
            retVal[0].textStr = hriCodeword.Substring(0, 2) + ".";
            retVal[0].textStr += hriCodeword.Substring(2, 3) + " ";
            retVal[0].textStr += hriCodeword.Substring(5, 3) + ".";
            retVal[0].textStr += hriCodeword.Substring(8, 3) + " ";
            retVal[0].textStr += hriCodeword.Substring(11, 1);
            retVal[0].distanceY = textDistance;
            return retVal;
        }
    }
}
