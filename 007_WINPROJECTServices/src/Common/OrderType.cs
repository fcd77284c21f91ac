namespace WIN_PROJECT.Common
{
    /// <summary>
    /// Document kinds, whose names the stock ledger view ViewTonKhoChiTiet stores in its OrderType
    /// column (compared as OrderType.X.ToString()).
    /// </summary>
    public enum OrderType
    {
        XuatHuyHangHoa,
    }
}
