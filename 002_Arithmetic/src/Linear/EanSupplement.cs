using System.Linq;

namespace Linear
{
    /// <summary>
    /// The two- or five-digit add-on of EAN and UPC: a start guard, then each digit in the left-hand
    /// set A or B as the parity pattern asks (by the value mod 4 for two digits, by the add-on's
    /// check digit for five), with a separator between digits.
    /// </summary>
    class EanSupplement : Encoders.BarcodeBase
    {
        static readonly string[] SetA = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };
        static readonly string[] Parity2 = { "AA", "AB", "BA", "BB" };
        static readonly string[] Parity5 = { "BBAAA", "BABAA", "BAABA", "BAAAB", "ABBAA", "AABBA", "AAABB", "ABABA", "ABAAB", "AABAB" };

        protected override bool validate(int c)
        {
            return c >= '0' && c <= '9';
        }

        public override Symbols.Bar[] translate(int[] codewordSeq)
        {
            int[] d = codewordSeq.Select(c => c - '0').ToArray();
            string parity = d.Length == 2 ? Parity2[(d[0] * 10 + d[1]) % 4] : Parity5[(3 * (d[0] + d[2] + d[4]) + 9 * (d[1] + d[3])) % 10];
            string modules = "1011";
            for (int i = 0; i < d.Length; i++)
            {
                // Set B is set A with the colours swapped, read backwards.
                string a = SetA[d[i]];
                modules += (i > 0 ? "01" : "") + (parity[i] == 'A' ? a : new string(a.Reverse().Select(m => m == '0' ? '1' : '0').ToArray()));
            }
            return ZXingBarcode.ToBars(modules.Select(m => m == '1').ToArray(), 0);
        }
    }
}
