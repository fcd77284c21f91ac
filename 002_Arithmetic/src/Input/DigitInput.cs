using System;
using System.Collections.Generic;

namespace Input
{
    /// <summary>
    /// The text to encode as character values. The function characters FNC1 to FNC4 take the
    /// values above those of any character.
    /// </summary>
    class DigitInput
    {
        internal const int FNC1 = 0x10001;

        readonly int[] values;

        public DigitInput(int[] values)
        {
            this.values = values;
        }

        /// <summary>
        /// With processTilde, "~1" to "~4" give FNC1 to FNC4, "~dNNN" the character of code NNN
        /// and "~~" a tilde.
        /// </summary>
        internal static int[] parse(string text, bool processTilde)
        {
            var result = new List<int>();
            for (int i = 0; i < text.Length; i++)
            {
                char next = i + 1 < text.Length ? text[i + 1] : '\0';
                if (processTilde && text[i] == '~' && next >= '1' && next <= '4')
                {
                    result.Add(FNC1 + next - '1');
                    i++;
                }
                else if (processTilde && text[i] == '~' && next == 'd' && i + 4 < text.Length
                    && int.TryParse(text.Substring(i + 2, 3), out int code) && code < 256)
                {
                    result.Add(code);
                    i += 4;
                }
                else
                {
                    result.Add(text[i]);
                    i += processTilde && text[i] == '~' && next == '~' ? 1 : 0;
                }
            }
            return result.ToArray();
        }

        public static int[] filterFunctionCharacter(int[] valSeq)
        {
            return Array.FindAll(valSeq, v => v < FNC1);
        }

        public int[] getValidMsgValSeq(bool withoutFunctionCharacters)
        {
            return withoutFunctionCharacters ? filterFunctionCharacter(values) : values;
        }
    }
}
