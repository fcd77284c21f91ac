/*
 * Four kinds numbered from 1 to 4, plus alias names equal to them. No member is 0, so a
 * default-valued field matches none of them.
 */
using System;

namespace WIN_PROJECT.Models.Enum {
    public enum LoaiDoiTuong {
        KhachHang = 1,
        NhaCungCap = 2,
        NhanVien = 3,
        NganHang = 4,

        KHACH_HANG = KhachHang,
        KHACHHANG = KhachHang,
        NHAN_VIEN = NhanVien,
        NHANVIEN = NhanVien,
        LDT_KhachHang = KhachHang,
        LDT_NhaCungCap = NhaCungCap,
        LDT_NhanVien = NhanVien,
        LDT_NganHang = NganHang,


    }
}
