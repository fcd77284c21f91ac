using System;

namespace Encoders
{
    /// <summary>
    /// The base of every encoder. <see cref="encode"/> runs the steps in order: the text is read
    /// (tilde sequences too), the symbology checks the sequence and each character, turns it into
    /// codewords, adds its check characters, translates them into bars, and gives the text printed
    /// under the bars.
    /// </summary>
    abstract class BarcodeBase
    {
        /// <summary>The renderer's type code of the symbology.</summary>
        internal int typeCode;
        /// <summary>On where the symbology always carries its check characters.</summary>
        internal bool mandatoryCheckSum;
        /// <summary>Flags the encoders clear; nothing reads them.</summary>
        internal bool fy, fz, ga;
        /// <summary>2 where the elements are narrow or wide, so that the wide ones take the ratio N.</summary>
        internal int elementWidths;
        /// <summary>Not 0 where the characters stand apart, separated by the gap I after each.</summary>
        internal int characterGap;
        /// <summary>The wide/narrow ratio used when the renderer is given none.</summary>
        internal float wideNarrowRatio = 2f;
        /// <summary>The space between the bars and the text, in modules.</summary>
        internal float textDistance = 1f;
        /// <summary>On where the check characters are asked for.</summary>
        internal bool addCheckSum;
        /// <summary>On where the text shows the start and stop characters.</summary>
        internal bool startStopInText;

        protected virtual bool validate(int aCharVal)
        {
            return true;
        }

        public virtual int[] validate(int[] srcValSeq)
        {
            return srcValSeq;
        }

        public virtual int[] convertCodeword(Input.DigitInput userInput)
        {
            return userInput.getValidMsgValSeq(false);
        }

        public virtual int[] appendCheckSum(int[] codewordSeq)
        {
            return codewordSeq;
        }

        public abstract Symbols.Bar[] translate(int[] codewordSeq);

        public virtual Symbols.Bar[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }

        public virtual Symbols.TextResult[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            return new[] { new Symbols.TextResult { textStr = Utility.TextConverter.convertToString(msgSeqVal), distanceY = textDistance } };
        }

        /// <summary>
        /// Throws ArgumentException where the symbology cannot encode the text.
        /// </summary>
        internal Symbols.Bar[] encode(string data, bool processTilde, out Symbols.TextResult[] text)
        {
            int[] msg = validate(Input.DigitInput.parse(data ?? "", processTilde));
            if (msg == null || msg.Length == 0)
            {
                throw new ArgumentException("The text does not fit this symbology: \"" + data + "\"");
            }
            foreach (int c in Input.DigitInput.filterFunctionCharacter(msg))
            {
                if (!validate(c))
                {
                    throw new ArgumentException("This symbology cannot encode '" + (char)c + "'");
                }
            }
            int[] codewords = convertCodeword(new Input.DigitInput(msg));
            bool withChecksum = addCheckSum || mandatoryCheckSum;
            if (withChecksum)
            {
                codewords = appendCheckSum(codewords);
            }
            text = convertToHRI(Input.DigitInput.filterFunctionCharacter(msg), withChecksum);
            return translate(codewords);
        }
    }
}
