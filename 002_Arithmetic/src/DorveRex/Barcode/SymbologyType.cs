namespace DorveRex.Barcode
{
    /// <summary>The symbologies BarCode draws; BarCode.ToRendererType gives each its renderer code.</summary>
    public enum SymbologyType
    {
        Codabar, Code11, Code25, Interleaved25, Code39, Code39ex, Code93, Code128, Code128a, Code128b, Code128c, EAN128,
        EAN8, EAN8_2, EAN8_5, EAN13, EAN13_2, EAN13_5, ISBN, ISBN_2, ISBN_5, ISSN, ISSN_2, ISSN_5, ITF14, Identcode,
        Leitcode, MSI, MSI10, MSI11, MSI1010, MSI1110, Onecode, Planet, Postnet, RM4SCC, UPCA, UPCA_2, UPCA_5, UPCE,
        UPCE_2, UPCE_5
    }

    /// <summary>The turn of the image, clockwise.</summary>
    public enum Rotate
    {
        Rotate0, Rotate90, Rotate180, Rotate270
    }

    /// <summary>Where Code 128 places the function character FNC1.</summary>
    public enum FNC1
    {
        NONE, FIRST, SECOND
    }
}
