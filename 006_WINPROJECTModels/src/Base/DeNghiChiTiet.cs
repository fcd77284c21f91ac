/*
 * Plain data holder for one line, linked by the nullable DeNghi_Id, which has the same type as
 * DeNghi.Id.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class DeNghiChiTiet
    {
        public Guid Id { get; set; }
        /// <summary>
        /// A plain int, so lines created without a value all read 0.
        /// </summary>
        public int LineNo { get; set; }
        public DateTime NgayThang { get; set; }
        public Guid? DeNghi_Id { get; set; }
        public int? ChatLieu_Id { get; set; }
        public int LoaiMayIn_Id { get; set; }
        public string NoiDungIn { get; set; }
        public decimal? KhoIn { get; set; }
        public decimal? ChieuDai { get; set; }
        public string GiaCong { get; set; }
        public decimal? SoLuong { get; set; }
        /// <summary>
        /// A non-nullable bool next to the nullable SoM2; nothing here links them or computes any
        /// amount.
        /// </summary>
        public bool TinhDonGiaTheoM2 { get; set; }
        public decimal? SoM2 { get; set; }
        public decimal? DonGia { get; set; }
        /// <summary>
        /// TienHang, TyLeThue and TienThue are non-nullable and read 0, while DonGia and ThanhTien
        /// are nullable and read null until set.
        /// </summary>
        public decimal TienHang { get; set; }
        public decimal TyLeThue { get; set; }
        public decimal TienThue { get; set; }
        public decimal? ThanhTien { get; set; }
        public string Ghichu { get; set; }
        public decimal SoLuongXuatKho { get; set; }
        /// <summary>
        /// The checking and completion groups each pair a bool, an int staff id that reads 0 when
        /// unset, and a nullable time.
        /// </summary>
        public bool IsDaKiemHang { get; set; }
        public int NhanVienKiemHang_Id { get; set; }
        public DateTime? ThoiGianKiemHang { get; set; }
        public bool IsInHoanTat { get; set; }
        public int NhanVienHoanTat_Id { get; set; }
        public DateTime? ThoiGianHoanTat { get; set; }
        public int? ChiNhanh_Id { get; set; }
        /// <summary>
        /// The LSX_ bools read false until set; LSX_KhoIn and LSX_SoLuong are free text, unlike the
        /// decimal KhoIn and SoLuong.
        /// </summary>
        public bool LSX_KH_Moi { get; set; }
        public bool LSX_KH_CoSan { get; set; }
        public bool LSX_KH_CuaKhach { get; set; }
        public bool LSX_TheoMau { get; set; }
        public bool LSX_XemBai { get; set; }
        public bool LSX_InAB { get; set; }
        public bool LSX_TuTro { get; set; }
        public bool LSX_TroNhip { get; set; }
        public bool LSX_CMYK { get; set; }
        public bool LSX_MauFa { get; set; }
        public bool LSX_DuMuc { get; set; }
        public bool LSX_KemPhoi { get; set; }
        public bool LSX_KemGhi { get; set; }
        public bool LSX_MangBong { get; set; }
        public bool LSX_MangMo { get; set; }
        public bool LSX_Can { get; set; }
        public bool LSX_CanKeo { get; set; }
        public bool LSX_Cat { get; set; }
        public bool LSX_Be { get; set; }
        public bool LSX_BeDoMi { get; set; }
        public bool LSX_Dan { get; set; }
        public string LSX_LoaiGiay { get; set; }
        public string LSX_KhoIn { get; set; }
        public string LSX_SoLuong { get; set; }
        public string LSX_SoMau { get; set; }
        public string LSX_BuHao { get; set; }
        public string LSX_GhiChu { get; set; }
    }
}
