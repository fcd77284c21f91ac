/*
 * Encodes linear symbologies through ZXing.Net's one-dimensional writers. The constructor maps a
 * renderer type code to a family and a writer. The base encode then calls the methods in turn:
 * validate checks each character, convertCodeword adds start/stop characters, prefixes or FNC1,
 * appendCheckSum adds the check characters, and translate maps function characters to ZXing.Net's
 * escapes and turns the writer's modules into bars through ToBars. convertToHRI rebuilds the
 * codewords to print the check characters, and every step branches on the shared family, typeCode
 * and FNC1 settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZXing;
using ZXing.OneD;
using Utility;

namespace Linear
{
    /// <summary>
    /// The symbologies that the NuGet package ZXing.Net encodes: Codabar, Code 39 (full ASCII too),
    /// Code 93, Code 128 and GS1-128, EAN-8, EAN-13 (ISBN and ISSN as EAN-13), UPC-A, UPC-E and
    /// MSI. This class adds the check characters that ZXing.Net leaves to its caller and the text;
    /// the bars come from ZXing.Net's writers.
    /// </summary>
    class ZXingBarcode : Encoders.BarcodeBase
    {
        /// <summary>
        /// Several renderer type codes share one family, and with it one writer and one check rule.
        /// </summary>
        enum Family { Codabar, Code39, Code39ex, Code93, Ean8, Ean13, Isbn, Issn, UpcA, UpcE, Code128, Msi }

        /// <summary>
        /// A character's index here is its value in the Mod 43 check, so the order must not change.
        /// </summary>
        const string Code39Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
        /// <summary>
        /// A character's index is its value in the Mod 16 check; A to D are the start and stop
        /// characters.
        /// </summary>
        const string CodabarChars = "0123456789-$:/.+ABCD";

        /// <summary>
        /// Set once in the constructor and read by every later step.
        /// </summary>
        readonly Family family;
        readonly OneDimensionalCodeWriter writer;
        /// <summary>Code 128: 1 puts FNC1 first, 2 puts it after the application indicator.</summary>
        internal int fnc1Mode, applicationIndicator;

        public ZXingBarcode(int type)
        {
            typeCode = type;
            family = FamilyOf(type);
            switch (family)
            {
                case Family.Codabar: writer = new CodaBarWriter(); break;
                case Family.Code39: case Family.Code39ex: writer = new Code39Writer(); break;
                case Family.Code93: writer = new Code93Writer(); break;
                case Family.Ean8: writer = new EAN8Writer(); break;
                case Family.UpcE: writer = new UPCEWriter(); break;
                case Family.Code128: writer = new Code128Writer(); break;
                case Family.Msi: writer = new MSIWriter(); break;
                // EAN-13, ISBN, ISSN and UPC-A all use the EAN-13 writer; translate prefixes UPC-A
                // with 0.
                default: writer = new EAN13Writer(); break;
            }
            // Only Codabar and the Code 39 families have characters that stand apart; with MSI
            // they are drawn narrow/wide, so the wide/narrow ratio applies to them.
            bool discrete = family == Family.Codabar || family == Family.Code39 || family == Family.Code39ex;
            elementWidths = discrete || family == Family.Msi ? 2 : 0;
            characterGap = discrete ? 1 : 0;
            // The check characters of the discrete codes are optional; the others always have theirs.
            mandatoryCheckSum = !discrete;
        }

        /// <summary>
        /// A code outside these cases, such as 1 or 2, throws, so the constructor fails for it.
        /// </summary>
        static Family FamilyOf(int type)
        {
            switch (type)
            {
                case 0: return Family.Codabar;
                case 3: return Family.Code39;
                case 4: return Family.Code39ex;
                case 5: return Family.Code93;
                case 7: case 8: case 9: return Family.Ean8;
                case 10: case 11: case 12: return Family.Ean13;
                case 13: case 14: case 46: return Family.Isbn;
                case 15: case 16: case 47: return Family.Issn;
                case 22: case 23: case 24: case 25: case 26: return Family.Code128;
                case 31: case 32: case 33: case 34: case 35: return Family.Msi;
                case 40: case 41: case 42: return Family.UpcA;
                case 43: case 44: case 45: return Family.UpcE;
                default: throw new ArgumentException("Unknown symbology type " + type);
            }
        }

        protected override bool validate(int c)
        {
            switch (family)
            {
                case Family.Codabar: return CodabarChars.IndexOf((char)c) >= 0;
                case Family.Code39: return Code39Chars.IndexOf((char)c) >= 0;
                // Function characters are filtered out before encode calls this, so only plain
                // ASCII values below 128 get here.
                case Family.Code39ex: case Family.Code93: case Family.Code128: return c < 128;
                // The '-' and ' ' are dropped in convertCodeword; the check 'X' of a ten-character
                // ISBN is cut off there.
                case Family.Isbn: return c >= '0' && c <= '9' || c == '-' || c == ' ' || c == 'X';
                case Family.Issn: return c >= '0' && c <= '9' || c == '-' || c == 'X';
                default: return c >= '0' && c <= '9';
            }
        }

        public override int[] convertCodeword(Input.DigitInput userInput)
        {
            // Only Code 128 keeps its function characters, because translate passes them to the
            // writer.
            int[] values = userInput.getValidMsgValSeq(family != Family.Code128);
            string text = TextConverter.convertToString(values).Replace("-", "").Replace(" ", "");
            switch (family)
            {
                case Family.Code39ex:
                    return Codes(string.Concat(values.Select(Extended)));
                case Family.Codabar:
                    // "1234" becomes "A1234B"; text that already starts with A to D is taken to
                    // carry its own start and stop characters.
                    return "ABCD".IndexOf((char)values[0]) < 0 ? Codes("A" + TextConverter.convertToString(values) + "B") : values;
                case Family.Isbn:
                    // A ten-character ISBN such as "0-306-40615-2" gives "0306406152", then
                    // "978030640615"; appendCheckSum adds the thirteenth digit.
                    return Codes(text.Length < 12 ? "978" + text.Substring(0, 9) : text);
                case Family.Issn:
                    // "0317-8471" gives "03178471", then "977" + "0317847" + "00" =
                    // "977031784700"; the old check digit is dropped.
                    return Codes(text.Length < 12 ? "977" + text.Substring(0, 7) + "00" : text);
                case Family.Code128:
                    // Type 26 always puts FNC1 first, whatever fnc1Mode is.
                    if (typeCode == 26 || fnc1Mode == 1)
                    {
                        return new[] { Input.DigitInput.FNC1 }.Concat(values).ToArray();
                    }
                    if (fnc1Mode == 2)
                    {
                        // With applicationIndicator 5 the sequence is "05", FNC1, then the data.
                        return Codes(applicationIndicator.ToString("00")).Concat(new[] { Input.DigitInput.FNC1 }).Concat(values).ToArray();
                    }
                    return values;
                default:
                    return values;
            }
        }

        public override int[] appendCheckSum(int[] codewordSeq)
        {
            string text = TextConverter.convertToString(codewordSeq);
            switch (family)
            {
                case Family.Code39:
                case Family.Code39ex:
                    // For "CODE" the indices 12+24+13+14 = 63, and 63 mod 43 = 20 gives 'K'.
                    // Code39ex sums its extended pairs, because the codewords are already
                    // converted.
                    return TextConverter.appendChecksum(codewordSeq, Code39Chars[text.Sum(c => Code39Chars.IndexOf(c)) % 43]);
                case Family.Codabar:
                    // The check character stands before the stop character.
                    int check = (16 - text.Sum(c => CodabarChars.IndexOf(c)) % 16) % 16;
                    return Codes(text.Insert(text.Length - 1, CodabarChars[check].ToString()));
                case Family.Ean8:
                    // Seven digits get the check digit appended; any other length passes unchanged
                    // and is taken to carry its own.
                    return text.Length == 7 ? Codes(OneDimensionalCodeWriter.CalculateChecksumDigitModulo10(text)) : codewordSeq;
                case Family.UpcA:
                    return text.Length == 11 ? Codes(OneDimensionalCodeWriter.CalculateChecksumDigitModulo10(text)) : codewordSeq;
                case Family.UpcE:
                    // The check digit of UPC-E is that of the UPC-A number it stands for.
                    return text.Length == 7 ? Codes(text + OneDimensionalCodeWriter.CalculateChecksumDigitModulo10(
                        UPCEReader.convertUPCEtoUPCA(text + "0").Substring(0, 11)).Last()) : codewordSeq;
                case Family.Ean13:
                case Family.Isbn:
                case Family.Issn:
                    return text.Length == 12 ? Codes(OneDimensionalCodeWriter.CalculateChecksumDigitModulo10(text)) : codewordSeq;
                case Family.Msi:
                    // MSI10 Mod 10, MSI11 Mod 11, MSI1010 Mod 10 twice, MSI1110 Mod 11 then Mod 10.
                    if (typeCode == 33 || typeCode == 35)
                    {
                        text += MsiMod11(text);
                    }
                    if (typeCode == 32 || typeCode == 34 || typeCode == 35)
                    {
                        text += MsiMod10(text);
                    }
                    if (typeCode == 34)
                    {
                        text += MsiMod10(text);
                    }
                    return Codes(text);
                default:
                    // Code 93 and Code 128: ZXing.Net adds their check characters.
                    return codewordSeq;
            }
        }

        public override Symbols.Bar[] translate(int[] codewordSeq)
        {
            // ZXing.Net's escapes for the function characters are U+00F1 to U+00F4.
            string text = new string(codewordSeq.Select(c => (char)(c >= Input.DigitInput.FNC1 ? 0xF1 + c - Input.DigitInput.FNC1 : c)).ToArray());
            // UPC-A is EAN-13 with a leading 0.
            text = family == Family.UpcA ? "0" + text : text;
            var hints = new Dictionary<EncodeHintType, object>();
            if (typeCode >= 23 && typeCode <= 25)
            {
                // Type 24 forces code set "B".
                hints[EncodeHintType.FORCE_CODE_SET] = "ABC".Substring(typeCode - 23, 1);
            }
            bool discrete = characterGap != 0;
            // For discrete codes every seventh (Codabar) or ninth (Code 39) element ends a
            // character, and the narrow gap after it becomes that element's interval.
            return ToBars(writer.encode(text, hints), discrete ? (family == Family.Codabar ? 7 : 9) : 0);
        }

        public override Symbols.TextResult[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            string text = TextConverter.convertToString(msgSeqVal);
            switch (family)
            {
                case Family.Code39:
                case Family.Code39ex:
                    // Only the last codeword, the check character, is added to the printed text.
                    text += hasChecksum ? ((char)appendCheckSum(convertCodeword(new Input.DigitInput(msgSeqVal))).Last()).ToString() : "";
                    text = startStopInText ? "*" + text + "*" : text;
                    break;
                case Family.Codabar:
                    int[] codewords = convertCodeword(new Input.DigitInput(msgSeqVal));
                    text = TextConverter.convertToString(hasChecksum ? appendCheckSum(codewords) : codewords);
                    // The start and stop characters are cut off, but a check character inserted
                    // before the stop character stays.
                    text = startStopInText ? text : text.Substring(1, text.Length - 2);
                    break;
                // The text has no function characters here, because encode filters them before
                // this call.
                case Family.Code93:
                case Family.Code128:
                    break;
                default:
                    // The whole number with its check digits, as the bars carry it.
                    text = TextConverter.convertToString(appendCheckSum(convertCodeword(new Input.DigitInput(msgSeqVal))));
                    break;
            }
            return new[] { new Symbols.TextResult { textStr = text, distanceY = textDistance } };
        }

        /// <summary>
        /// Turns a row of modules (true for black) into bars and spaces. Where the characters
        /// stand apart (charElements elements each), the one-module gap after each character is
        /// left out and marked on the character's last element, so that it takes the width I.
        /// </summary>
        internal static Symbols.Bar[] ToBars(bool[] modules, int charElements)
        {
            var bars = new List<Symbols.Bar>();
            // Counts every run, including the skipped gap runs, so that the character boundaries
            // stay aligned.
            int element = 0;
            for (int i = 0; i < modules.Length; element++)
            {
                int run = 1;
                while (i + run < modules.Length && modules[i + run] == modules[i])
                {
                    run++;
                }
                // Element 0 is never a gap when charElements is above 0, so bars has an element to
                // mark here.
                if (charElements > 0 && element % (charElements + 1) == charElements)
                {
                    bars[bars.Count - 1].setInterval(true);
                }
                else
                {
                    // A run's width is its length in modules: 1,1,0,1 gives a bar of 2, a space of
                    // 1 and a bar of 1.
                    bars.Add(Symbols.Bar.of(modules[i] ? Symbols.Bar.Full : Symbols.Bar.Space, run));
                }
                i += run;
            }
            return bars.ToArray();
        }

        static int[] Codes(string text)
        {
            return text.Select(c => (int)c).ToArray();
        }

        /// <summary>The pair of Code 39 characters that stands for an ASCII character in full ASCII mode.</summary>
        static string Extended(int c)
        {
            // Control characters 1 to 26 map to "$A" to "$Z", and 27 to 31 to "%A" to "%E".
            if (c == 0) return "%U";
            if (c < 27) return "$" + (char)('A' + c - 1);
            if (c < 32) return "%" + (char)('A' + c - 27);
            if (c == ' ' || c == '-' || c == '.' || c >= '0' && c <= '9' || c >= 'A' && c <= 'Z') return ((char)c).ToString();
            // '!' (33) gives "/A"; ' ', '-' and '.' were already returned whole above.
            if (c < 45 || c == '/') return "/" + (char)('A' + c - 33);
            if (c == ':') return "/Z";
            // ';' (59) to '?' (63) give "%F" to "%J", '[' (91) gives "%K", 'a' gives "+A", and '{'
            // (123) gives "%P".
            if (c < 64) return "%" + (char)('F' + c - 59);
            if (c == '@') return "%V";
            if (c < 96) return "%" + (char)('K' + c - 91);
            if (c == '`') return "%W";
            if (c < 123) return "+" + (char)('A' + c - 97);
            return "%" + (char)('P' + c - 123);
        }

        /// <summary>Doubles every other digit from the right and sums the digits of the results.</summary>
        static char MsiMod10(string digits)
        {
            int sum = 0;
            for (int j = 0; j < digits.Length; j++)
            {
                int d = (digits[digits.Length - 1 - j] - '0') * (j % 2 == 0 ? 2 : 1);
                sum += d / 10 + d % 10;
            }
            // For "1234" the products from the right are 8, 3, 4 and 1, summing to 16, so the
            // check digit is 4.
            return (char)('0' + (10 - sum % 10) % 10);
        }

        /// <summary>Weights 2 to 7 from the right; a remainder that leaves 10 gives "10".</summary>
        static string MsiMod11(string digits)
        {
            int sum = 0;
            for (int j = 0; j < digits.Length; j++)
            {
                sum += (digits[digits.Length - 1 - j] - '0') * (j % 6 + 2);
            }
            // For "1234" the weights give 8+9+8+5 = 30, and 30 mod 11 = 8, so the result is "3". A
            // remainder of 1 yields the two characters "10".
            return ((11 - sum % 11) % 11).ToString();
        }
    }
}
