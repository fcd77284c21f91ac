/*
 * Holds a 128-bit value as eight 16-bit words in a long array, most significant word first, and
 * does fixed-width arithmetic on it. The string constructors let DetectType choose decimal or hex
 * and then let Parse fill the words; decimal parsing is itself built from mul and add. add, sub
 * and mul return new objects and wrap modulo 2^128, div and mod divide by an int from the top word
 * down, and compare orders values word by word. toString prints all 32 hex digits, and the
 * operations keep every word in the range 0 to 0xFFFF.
 */
using System;

namespace Arithmetic
{
    class FixedUInt128
    {
        static readonly int WordCount = 8; // big number has 128 bits
        /// <summary>
        /// These base codes are returned by DetectType and accepted as sysType; Parse fills words
        /// only for TypeDecimal and TypeHex, so any other sysType leaves the value zero.
        /// </summary>
        static readonly int TypeInvalid = 0;
        static readonly int TypeDecimal = 1;
        static readonly int TypeHex = 2;
        /// <summary>
        /// Every constructor sets this to 0; toString reads it to choose the prefix, and compare
        /// does not look at it.
        /// </summary>
        int sign;
        /// <summary>
        /// words[0] holds bits 127..112 and words[7] holds bits 15..0, each in the low 16 bits of
        /// its long.
        /// </summary>
        long[] words;

        public FixedUInt128()
        {
            sign = 0;
            if (words == null)
            {
                words = new long[WordCount];
            }
            Clear();
        }

        public FixedUInt128(String str)
        {
            sign = 0;
            if (words == null)
            {
                words = new long[WordCount];
            }
            Clear();

            // An empty string, or one that DetectType rejects, leaves the value zero.
            if (str.Length == 0)
            {
                return;
            }
            int type = DetectType(str);

            if (type == TypeInvalid)
            {
                return;
            }
            Parse(str, type);
        }
        
        public FixedUInt128(String str, int sysType)
        {
            sign = 0;
            if (words == null)
            {
                words = new long[WordCount];
            }
            Clear();

            if (str.Length == 0)
            {
                return;
            }
            int type = DetectType(str);

            if (type == TypeInvalid)
            {
                return;
            }
            // The string is parsed in the base given by sysType, not the detected one: "10" with
            // TypeHex gives 0x10, while a string containing A to F that is asked for as
            // TypeDecimal stays zero.
            if (type == TypeHex && sysType == TypeDecimal)
            {
                return;
            }
            Parse(str, sysType);
        }

        public FixedUInt128(long val)
        {
            sign = 0;
            if (words == null)
            {
                words = new long[WordCount];
            }
            Clear();
            // Only the low 32 bits of val are kept, in the two lowest words; for example 0x12345
            // gives words[7] = 0x2345 and words[6] = 0x1.
            words[WordCount - 1] = val & 0xFFFF;
            words[WordCount - 2] = (val >> 16) & 0xFFFF;
        }

        void Parse(String digits, int type)
        {
            // Upper-casing first means DigitValue sees only '0'-'9' and 'A'-'F' for any string
            // that DetectType accepted.
            digits = digits.ToUpper();
            if (type == TypeDecimal)
            {
                FixedUInt128 bigNum = new FixedUInt128();
                FixedUInt128 bigNum10 = new FixedUInt128();
                bigNum10.words[WordCount - 1] = 10;

                int i;
                for (i = 0; i < digits.Length; i++)
                {
                    // Horner's rule multiplies the running total by ten and adds the next digit,
                    // so "123" goes 0, 1, 12, 123; anything beyond 2^128 wraps because mul and add
                    // do.
                    bigNum = add(mul(bigNum, bigNum10), new FixedUInt128(digits[i] - '0'));
                }
                for (i = 0; i < WordCount; i++)
                {
                    words[i] = bigNum.words[i];
                }
            }
            else if (type == TypeHex)
            {
                // Hex digits are read from the right, four per word, starting in the lowest word.
                int j = WordCount - 1;

                for (int k = 0; k < digits.Length; k++)
                {
                    // k % 4 picks the nibble inside the current word; for "1ABCD", the digits D,
                    // C, B and A fill words[7] as 0xABCD, and then '1' goes into words[6].
                    words[j] += DigitValue(digits[digits.Length - k - 1]) << ((k % 4) * 4);

                    if (k % 4 == 3)
                    {
                        // Once the 32nd digit has filled word 0, any further leading digits are
                        // ignored.
                        if (j == 0)
                        {
                            return;
                        }
                        j--;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a hex digit to its value and any other character to 0.
        /// </summary>
        int DigitValue(char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                return ch - '0';
            }
            else if (ch >= 'A' && ch <= 'F')
            {
                return ch - 'A' + 10;
            }
            else if (ch >= 'a' && ch <= 'f')
            {
                return ch - 'A' + 10;
            }
            else
            {
                return 0;
            }
        }

        void Clear()
        {
            for (int i = 0; i < WordCount; i++)
            {
                words[i] = 0;
            }
        }

        /// <summary>
        /// Returns TypeDecimal when every character is 0-9, TypeHex when the others are A-F or a-f,
        /// and TypeInvalid otherwise, which includes a minus sign or an "0x" prefix because 'x'
        /// lies above 'f'.
        /// </summary>
        int DetectType(String str)
        {
            int type = TypeDecimal;

            for (int i = 0; i < str.Length; i++)
            {
                char ch = str[i];
                if (ch < '0' || ch > '9')
                {
                    type = TypeHex;
                    // Because && binds tighter than ||, this rejects characters below 'A', between
                    // 'F' and 'a', and above 'f'.
                    if (ch < 'A' || (ch > 'F' && ch < 'a' || ch > 'f'))
                    {
                        return TypeInvalid;
                    }
                }
            }
            return type;
        }

        /// <summary>
        /// Always emits four digits per word, so 255 prints as "0x" followed by 30 zeros and "FF".
        /// </summary>
        public String toString()
        {
            String str = (sign >= 0) ? "0x" : "-0x";
            long tmp;
            for (int i = 0; i < WordCount; i++)
            {
                // Each nibble becomes '0'-'9' or 'A'-'F' by offset arithmetic on a long and is
                // then cast back to char.
                str += (char)((tmp = (words[i] & 0xF000) >> 12) < 10 ? '0' + tmp : 'A' + tmp - 10);
                str += (char)((tmp = (words[i] & 0x0F00) >> 8) < 10 ? '0' + tmp : 'A' + tmp - 10);
                str += (char)((tmp = (words[i] & 0x00F0) >> 4) < 10 ? '0' + tmp : 'A' + tmp - 10);
                str += (char)((tmp = (words[i] & 0x000F)) < 10 ? '0' + tmp : 'A' + tmp - 10);
            }
            return str;
        }
        
        public static FixedUInt128 add(FixedUInt128 num1, FixedUInt128 num2)
        {
            FixedUInt128 num = new FixedUInt128();
            long carry = 0;
            long tmp;
            int i;
            // Adds from the lowest word upward and passes the bits above 16 on as carry: 0xFFFF +
            // 1 in words[7] leaves 0 there and carries 1 into words[6].
            for (i = WordCount - 1; i > 0; i--)
            {
                tmp = num1.words[i] + num2.words[i] + carry;
                num.words[i] = tmp & 0xFFFF;
                carry = (tmp >> 16) & 0xFFFF;
            }
            // The carry out of word 0 is dropped, which makes the sum wrap modulo 2^128.
            tmp = num1.words[0] + num2.words[0] + carry;
            num.words[0] = tmp & 0xFFFF;
            return num;
        }

        public static FixedUInt128 sub(FixedUInt128 num1, FixedUInt128 num2)
        {
            FixedUInt128 num = new FixedUInt128();
            long carry = 0;
            long tmp;
            int i;
            for (i = WordCount - 1; i > 0; i--)
            {
                // A negative difference borrows: 0x10000 is added back here, and 1 is taken from
                // the next word up.
                tmp = num1.words[i] - num2.words[i] - carry;
                num.words[i] = tmp >= 0 ? tmp : tmp + 0x10000;
                carry = (tmp >= 0) ? 0 : 1;
            }
            // The final borrow is dropped, so 0 minus 1 gives 0xFFFF in all eight words.
            tmp = num1.words[0] - num2.words[0] - carry;
            num.words[0] = tmp >= 0 ? tmp : tmp + 0x10000;
            return num;
        }

        public static int compare(FixedUInt128 num1, FixedUInt128 num2)
        {
            // The first word that differs, counting from the top, decides the result.
            for (int i = 0; i < WordCount; i++)
            {
                if (num1.words[i] > num2.words[i])
                {
                    return 1;
                }
                else if (num1.words[i] < num2.words[i])
                {
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// The product of words i and j lands in word i + j - 7. What lies above bit 127 is
        /// dropped, so the product wraps modulo 2^128 like add and sub.
        /// </summary>
        public static FixedUInt128 mul(FixedUInt128 num1, FixedUInt128 num2)
        {
            FixedUInt128 num = new FixedUInt128();
            for (int i = 0; i < WordCount; i++) {
                if (num1.words[i] != 0)
                {
                    for (int j = 0; j < WordCount; j++)
                    {
                        if (num2.words[j] != 0)
                        {
                            // A negative target index means the whole product lies at or above
                            // 2^128.
                            if (i + j < WordCount - 1)
                            {
                                continue;
                            }
                            else
                            {
                                FixedUInt128 tmp = new FixedUInt128();
                                // Two 16-bit words give at most 32 bits; the low half goes to the
                                // target word and the high half to the word above it.
                                long val = num1.words[i] * num2.words[j];
                                tmp.words[i + j - (WordCount - 1)] = val & 0xFFFF;
                                // When i + j is exactly 7, the high half would fall above word 0,
                                // so it is dropped.
                                if (i + j >= WordCount)
                                {
                                    tmp.words[i + j - (WordCount)] = (val >> 16) & 0xFFFF;
                                }
                                // Each partial product goes through add so that carries between
                                // words propagate; for example, 10 times 3 in the lowest words
                                // leaves 30 in words[7].
                                num = add(num, tmp);
                            }
                        }
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Long division from the most significant word, with the remainder carried in as the high
        /// 16 bits. num2 must be nonzero.
        /// </summary>
        public static FixedUInt128 div(FixedUInt128 num1, int num2)
        {
            FixedUInt128 num = new FixedUInt128();
            
            long rem = 0;

            for (int i = 0; i < WordCount; i++)
            {
                // For a positive num2, rem stays below num2, so tmp stays below num2 * 0x10000 and
                // each quotient word fits in 16 bits. For 0x10005 / 10, word 6 gives quotient 0
                // and remainder 1, then word 7 gives 65541 / 10 = 6554 with remainder 1.
                long tmp = (num1.words[i] & 0xFFFF) + (rem << 16);
                num.words[i] = tmp / num2;
                rem = tmp % num2;
            }
            return num;
        }

        /// <summary>
        /// Makes the same walk as div but keeps only the remainder; for 0x10005 and 10 it returns
        /// 1.
        /// </summary>
        public static int mod(FixedUInt128 num1, int num2)
        {
            long rem = 0;

            for (int i = 0; i < WordCount; i++)
            {
                long tmp = (num1.words[i] & 0xFFFF) + (rem << 16);
                rem = tmp % num2;
            }
            return (int)rem;
        }

        /// <summary>
        /// idx 0 is the most significant word; an index outside 0..7 throws
        /// IndexOutOfRangeException from the array.
        /// </summary>
        public int getInt(int idx)
        {
            return (int) (words[idx] & 0xFFFF);
        }
    }
}
