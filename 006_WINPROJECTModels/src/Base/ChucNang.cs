using System;

namespace WIN_PROJECT.Models.Base
{
    /// <summary>
    /// One function (a form) inside a function group, linked by NhomChucNang_Id. Ma is the code a
    /// form checks its rights by, e.g. "QUOC_GIA".
    /// </summary>
    public class ChucNang
    {
        public int Id { get; set; }
        public string Ma { get; set; }
        public string Ten { get; set; }
        public int NhomChucNang_Id { get; set; }
        public int ThuTu { get; set; }
        public bool HienThi { get; set; }
    }
}
