namespace Postal
{
    /// <summary>
    /// Leitcode, Deutsche Post's routing code beside the Identcode: thirteen digits and the same
    /// 4/9 check digit, shown as "ddddd.ddd.ddd.dd c".
    /// </summary>
    class LeitcodeBarcode : IdentcodeBarcode
    {
        public LeitcodeBarcode()
        {
            typeCode = 21;
        }

        public override int[] validate(int[] srcValSeq)
        {
            int[] digits = Input.DigitInput.filterFunctionCharacter(srcValSeq);
            return digits.Length == 13 ? digits : null;
        }

        public override Symbols.TextResult[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            string s = Utility.TextConverter.convertToString(appendCheckSum(msgSeqVal));
            string text = s.Substring(0, 5) + "." + s.Substring(5, 3) + "." + s.Substring(8, 3) + "." + s.Substring(11, 2) + " " + s.Substring(13);
            return new[] { new Symbols.TextResult { textStr = text, distanceY = textDistance } };
        }
    }
}
