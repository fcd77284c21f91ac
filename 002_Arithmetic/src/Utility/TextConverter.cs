/*
 * These helpers build value sequences: one appends a check value to a copy, the other turns each
 * value into a character.
 */
namespace Utility
{
    static class TextConverter
    {
        public static int[] appendChecksum(int[] valSeq, int checkChar)
        {
            int[] result = new int[valSeq.Length + 1];
            System.Array.Copy(valSeq, result, valSeq.Length);
            result[valSeq.Length] = checkChar;
            return result;
        }

        public static string convertToString(int[] valSeq)
        {
            var text = new System.Text.StringBuilder(valSeq.Length);
            foreach (int c in valSeq)
            {
                // Each int becomes one UTF-16 char, so values above 65535 keep only their low 16
                // bits.
                text.Append((char)c);
            }
            return text.ToString();
        }
    }
}
