/*
 * Defines two row shapes for per-employee, per-day lines. ViewChamCongChiTietAll copies the
 * header's SoChungTu and NgayChungTu onto each line, so it can list lines from several documents
 * at once. ViewChamCongChiTiet carries the integer branch id instead and fits a single document's
 * grid. Both keep Vao and Ra as strings rather than times, and both expose a read-only TongGio
 * that adds Gio and GioPlus on every read.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewChamCongChiTietAll
    {
        /// <summary>
        /// Nullable Guid that ties the line to its header; the line's own identity is Id below.
        /// </summary>
        public Nullable<System.Guid> ChamCong_Id { get; set; }

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        [DisplayName("Ngày chứng từ")]
        public Nullable<System.DateTime> NgayChungTu { get; set; }

        public int LineNo { get; set; }
        public System.Guid Id { get; set; }

        public int NhanVien_Id { get; set; }

        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }

        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }

        [DisplayName("Ngày")]
        public Nullable<System.DateTime> Ngay { get; set; }

        [DisplayName("Thứ")]
        public string Thu { get; set; }

        /// <summary>
        /// Kept as text, so the class neither parses nor checks the format, and an empty or null
        /// value passes through unchanged.
        /// </summary>
        [DisplayName("Vào")]
        public string Vao { get; set; }
        [DisplayName("Ra")]
        public string Ra { get; set; }

        [DisplayName("Công")]
        public decimal Cong { get; set; }

        [DisplayName("Giờ")]
        public decimal Gio { get; set; }

        [DisplayName("Công+")]
        public decimal CongPlus { get; set; }

        [DisplayName("Giờ+")]
        public decimal GioPlus { get; set; }

        [DisplayName("Vào trễ")]
        public decimal VaoTre { get; set; }

        [DisplayName("Ra sớm")]
        public decimal RaSom { get; set; }

        [DisplayName("TC1")]
        public decimal TangCa1 { get; set; }
        [DisplayName("TC2")]
        public decimal TangCa2 { get; set; }
        [DisplayName("TC3")]
        public decimal TangCa3 { get; set; }

        /// <summary>
        /// Get-only and recomputed on each read, so it never goes stale when Gio or GioPlus change;
        /// for example, Gio 8 and GioPlus 1.5 give 9.5. Because it has no setter, binding or
        /// mapping code cannot write to it.
        /// </summary>
        [DisplayName("Tổng giờ")]
        public decimal TongGio { get { return Gio + GioPlus; } }
    }


    public class ViewChamCongChiTiet
    {
        

        public int LineNo { get; set; }
        public System.Guid Id { get; set; }
        public Nullable<System.Guid> ChamCong_Id { get; set; }
        /// <summary>
        /// Integer branch id carried alongside the MaChiNhanh caption; the All variant carries only
        /// the code.
        /// </summary>
        public int ChiNhanh_Id { get; set; }

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        public int NhanVien_Id { get; set; }


        [DisplayName("Mã nhân viên")]
        public string MaNhanVien { get; set; }

        [DisplayName("Tên nhân viên")]
        public string TenNhanVien { get; set; }



        [DisplayName("Ngày")]
        public Nullable<System.DateTime> Ngay { get; set; }

        [DisplayName("Thứ")]
        public string Thu { get; set; }

        [DisplayName("Vào")]
        public string Vao { get; set; }
        [DisplayName("Ra")]
        public string Ra { get; set; }


        [DisplayName("Công")]
        public decimal Cong { get; set; }


        [DisplayName("Giờ")]
        public decimal Gio { get; set; }

        [DisplayName("Công+")]
        public decimal CongPlus { get; set; }

        [DisplayName("Giờ+")]
        public decimal GioPlus { get; set; }

        /// <summary>
        /// Computes the same sum as the All variant's TongGio, but is declared here between the
        /// Giờ+ and Vào trễ columns.
        /// </summary>
        [DisplayName("Tổng giờ")]
        public decimal TongGio { get { return Gio + GioPlus; } }


        [DisplayName("Vào trễ")]
        public decimal VaoTre { get; set; }

        [DisplayName("Ra sớm")]
        public decimal RaSom { get; set; }


        [DisplayName("TC1")]
        public decimal TangCa1 { get; set; }
        [DisplayName("TC2")]
        public decimal TangCa2 { get; set; }
        [DisplayName("TC3")]
        public decimal TangCa3 { get; set; }
    }
}
