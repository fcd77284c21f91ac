using System.Collections.Generic;
using System.Linq;
using Arithmetic;
using Symbols;

namespace Postal
{
    /// <summary>
    /// The US Postal Service's Intelligent Mail (OneCode) barcode: a 20-digit tracking code and a
    /// routing code of 0, 5, 9 or 11 digits make one number of up to 102 bits (held in a
    /// FixedUInt128), guarded by an 11-bit CRC, cut into ten codewords, turned into ten 13-bit
    /// characters and spread over 65 four-state bars. The tables follow the USPS specification.
    /// </summary>
    class OneCodeBarcode : Encoders.BarcodeBase
    {
        /// <summary>Per bar: the character and bit of its descender, then those of its ascender.</summary>
        const string BarMap = "H2 E3;B10 A0;J12 C8;F5 G11;I9 D1;A1 F12;C5 B8;E4 J11;G3 I10;D9 H6;F11 B4;I5 C12;J10 A2;H1 G7;"
            + "D6 E9;A3 I6;G4 C7;B1 J9;H10 F2;E0 D8;G2 A4;I11 B0;J8 D12;C6 H7;F1 E10;B12 G9;H3 I0;F8 J7;E6 C10;D4 A5;I4 F7;"
            + "H11 B9;G0 J6;A6 E8;C1 D2;F9 I12;E11 G1;J5 H4;D3 B2;A7 C0;B3 E1;G10 D5;I7 J4;C11 F6;A8 H12;E2 I1;F10 D0;J3 A9;"
            + "G5 C4;H8 B7;F0 E5;C3 A10;G12 J2;D11 B6;I8 H9;F4 A11;B5 C2;J1 E12;I3 G6;H0 D7;E7 H5;A12 B11;C9 J0;G8 F3;D10 I2";

        static readonly int[] Table5of13 = Characters(5, 1287), Table2of13 = Characters(2, 78);

        public OneCodeBarcode()
        {
            typeCode = 36;
        }

        protected override bool validate(int c)
        {
            return c >= '0' && c <= '9';
        }

        /// <summary>
        /// The tracking code's second digit is 0 to 4.
        /// </summary>
        public override int[] validate(int[] srcValSeq)
        {
            int[] digits = Input.DigitInput.filterFunctionCharacter(srcValSeq);
            bool fits = (digits.Length == 20 || digits.Length == 25 || digits.Length == 29 || digits.Length == 31) && digits[1] <= '4';
            return fits ? digits : null;
        }

        public override Bar[] translate(int[] codewordSeq)
        {
            int[] d = codewordSeq.Select(c => c - '0').ToArray();
            long routing = d.Skip(20).Aggregate(0L, (v, x) => v * 10 + x);
            routing += d.Length == 25 ? 1 : d.Length == 29 ? 100001 : d.Length == 31 ? 1000100001 : 0;
            FixedUInt128 value = MulAdd(MulAdd(new FixedUInt128(routing.ToString()), 10, d[0]), 5, d[1]);
            for (int i = 2; i < 20; i++)
            {
                value = MulAdd(value, 10, d[i]);
            }
            int crc = Crc11(value);
            int[] codewords = new int[10];
            codewords[9] = FixedUInt128.mod(value, 636) * 2;
            value = FixedUInt128.div(value, 636);
            for (int i = 8; i >= 0; i--)
            {
                codewords[i] = FixedUInt128.mod(value, 1365);
                value = FixedUInt128.div(value, 1365);
            }
            codewords[0] += (crc & 0x400) != 0 ? 659 : 0;
            int[] characters = new int[10];
            for (int i = 0; i < 10; i++)
            {
                characters[i] = codewords[i] < Table5of13.Length ? Table5of13[codewords[i]] : Table2of13[codewords[i] - Table5of13.Length];
                characters[i] = (crc >> i & 1) != 0 ? ~characters[i] & 0x1FFF : characters[i];
            }
            var bars = new List<Bar>();
            foreach (string map in BarMap.Split(';'))
            {
                string[] halves = map.Split(' ');
                bool down = Bit(characters, halves[0]), up = Bit(characters, halves[1]);
                if (bars.Count > 0)
                {
                    bars.Add(Bar.of(Bar.Space, 1));
                }
                bars.Add(Bar.of(up ? (down ? Bar.Full : Bar.Ascender) : (down ? Bar.Descender : Bar.Tracker), 1));
            }
            return bars.ToArray();
        }

        static bool Bit(int[] characters, string characterAndBit)
        {
            return (characters[characterAndBit[0] - 'A'] >> int.Parse(characterAndBit.Substring(1)) & 1) != 0;
        }

        static FixedUInt128 MulAdd(FixedUInt128 value, int factor, int addend)
        {
            return FixedUInt128.add(FixedUInt128.mul(value, new FixedUInt128(factor)), new FixedUInt128(addend));
        }

        /// <summary>
        /// The CRC (generator 0xF35) over the 102 bits, as 13 bytes of which the first two bits
        /// are skipped.
        /// </summary>
        static int Crc11(FixedUInt128 value)
        {
            int crc = 0x7FF;
            for (int i = 0; i < 13; i++)
            {
                int word = value.getInt(1 + (i + 1) / 2);
                int data = (i % 2 == 1 ? word >> 8 : word & 0xFF) << (i == 0 ? 5 : 3);
                for (int bit = i == 0 ? 2 : 0; bit < 8; bit++)
                {
                    crc = (((crc ^ data) & 0x400) != 0 ? crc << 1 ^ 0xF35 : crc << 1) & 0x7FF;
                    data <<= 1;
                }
            }
            return crc;
        }

        /// <summary>
        /// The 13-bit characters with n bits set, each beside its mirror image; those that are
        /// their own mirror image fill the table from the end.
        /// </summary>
        static int[] Characters(int n, int length)
        {
            int[] table = new int[length];
            int lower = 0, upper = length - 1;
            for (int c = 0; c < 8192; c++)
            {
                int mirror = 0;
                for (int b = 0; b < 13; b++)
                {
                    mirror |= (c >> b & 1) << (12 - b);
                }
                if (Enumerable.Range(0, 13).Count(b => (c >> b & 1) != 0) != n || mirror < c)
                {
                    continue;
                }
                if (mirror == c)
                {
                    table[upper--] = c;
                }
                else
                {
                    table[lower++] = c;
                    table[lower++] = mirror;
                }
            }
            return table;
        }
    }
}
