namespace WIN_PROJECT.Document
{
    /// <summary>
    /// Issue status of a request: nothing issued, partly issued, fully issued.
    /// </summary>
    public enum EnumTinhTrangDeNghi
    {
        Chua_Xuat_Hang,
        Xuat_1_Phan,
        Da_Xuat_Het
    }

    /// <summary>
    /// Fund account kind: cash or bank (TienGui, bank deposits, is the name TonQuyService uses).
    /// </summary>
    public enum LoaiTaiKhoanQuy
    {
        TienMat,
        TienNganHang,
        TienGui = TienNganHang
    }
}
