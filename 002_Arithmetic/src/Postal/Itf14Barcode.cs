namespace Postal
{
    /// <summary>
    /// ITF-14: thirteen digits and their check digit in Interleaved 2 of 5; the renderer frames
    /// it with bearer bars.
    /// </summary>
    class Itf14Barcode : PostnetBarcode
    {
        public Itf14Barcode()
        {
            typeCode = 18;
            mandatoryCheckSum = true;
        }

        public override int[] validate(int[] srcValSeq)
        {
            int[] digits = Input.DigitInput.filterFunctionCharacter(srcValSeq);
            return digits.Length == 13 ? digits : null;
        }

        public override Symbols.TextResult[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            return base.convertToHRI(appendCheckSum(msgSeqVal), false);
        }
    }
}
