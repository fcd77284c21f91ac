/*
 * Saves documents for a fresh customer through the services and checks the customer debt reports
 * against them. It also checks the saving of opening balances and the list of unpaid delivery
 * notes. Customers and document numbers are new in every test, so rows left in the shared database
 * by earlier runs don't change a test's results. The Database collection keeps these tests from
 * running alongside the other tests in that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using Xunit;

namespace WIN_PROJECT.Tests.Services
{
    // The customer debt reports (Frm_BaoCaoCongNoKhachHangChiTiet / TongHop) over documents that each test saves
    // through the services for a customer of its own, for the period 10-20 May 2031 in branch 1.
    [Collection("Database")]
    public class CongNoServiceTests
    {
        static readonly List<int> ChiNhanh = new List<int> { 1 };
        static readonly DateTime TuNgay = new DateTime(2031, 5, 10), DenNgay = new DateTime(2031, 5, 20);

        /// <summary>
        /// Sixteen hex digits of a new Guid give each document number and code a value no earlier
        /// row has.
        /// </summary>
        static string So() => Guid.NewGuid().ToString("N").Substring(0, 16);

        static GiaoHang GiaoHang(int khachHang, DateTime ngay, decimal thanhTien)
        {
            // The note is saved with nothing paid or returned and no detail lines, so its whole
            // ThanhTien stays owed.
            var gh = new GiaoHang { Id = Guid.NewGuid(), SoChungTu = So(), NgayChungTu = ngay, KhachHang_Id = khachHang, ThanhTien = thanhTien, DaThanhToan = 0, DaTraHang = 0, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new GiaoHangService().InsertGiaoHang(gh, new List<GiaoHangChiTiet>()));
            return gh;
        }

        // A customer with: an opening balance of 100, a delivery of 50 on the last evening before the period; in
        // the period a delivery of 300 in its first minute, a debt receipt of 30 against it in a fund voucher and
        // a payment of 120 in its last hour; and a delivery of 999 in the first minute after the period.
        static int CustomerWithDebts()
        {
            var kh = new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.KhachHang, MaDoiTuong = "KH" + So(), Ten = "Khách " + So(), LoaiKhachHang = LoaiKhachHang.KhachCongNo, HienThi = true, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new DoiTuongService().InsertKhachHang(kh));
            // The opening balance is written straight through the entity context rather than
            // through a service.
            using (var db = new QUARIRELEntities())
            {
                db.SoDuDauKyCongNoes.Add(new SoDuDauKyCongNo { NamThang = "2031-01", DoiTuong_Id = kh.Id, SoTien = 100, ChiNhanh_Id = 1 });
                db.SaveChanges();
            }
            // This delivery is one minute before the period starts, so the reports add its 50 to
            // the opening 100.
            GiaoHang(kh.Id, TuNgay.AddMinutes(-1), 50);
            var gh = GiaoHang(kh.Id, TuNgay, 300);

            var ctq = new ChungTuQuy { Id = Guid.NewGuid(), LoaiChungTuQuy = (int)LoaiCTQ.PhieuThu, NganHang_Id = 0, SoChungTu = So(), NgayChungTu = TuNgay.AddDays(3), ChiNhanh_Id = 1, SoTien = 30 };
            // ThamChieu_Id ties the receipt to the 300 delivery, which is what lets the detail
            // report show that delivery as 270 still owed.
            var thu = new ChungTuQuyChiTiet { Id = Guid.NewGuid(), ChungTuQuy_Id = ctq.Id, NgayThang = TuNgay.AddDays(3), DoiTuong_Id = kh.Id, LoaiThuChi_Id = "THU_CONGNO", SoTien = 30, ThamChieu_Id = gh.Id, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new ChungTuQuyService().InsertChungTuQuy(ctq, new List<ChungTuQuyChiTiet> { thu }));

            // The payment falls twenty-three hours into the last day and the reports must still
            // count it, so the period's end covers the whole of DenNgay.
            var ktt = new KhachThanhToan { Id = Guid.NewGuid(), SoChungTu = So(), NgayChungTu = DenNgay.AddHours(23), KhachHang_Id = kh.Id, NhanVien_Id = 1, TongThanhToan = 120, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new KhachThanhToanService().InsertKhachThanhToan(ktt, new List<KhachThanhToanChiTiet>()));

            // A day after the period ends, so neither report may include the 999.
            GiaoHang(kh.Id, DenNgay.AddDays(1), 999);
            return kh.Id;
        }

        [Fact]
        public void GetBaoCaoCongNoKhachHangChiTiet_CarriesTheBalanceFromTheOpeningThroughEachDocument()
        {
            int kh = CustomerWithDebts();

            var report = new CongNoService().GetBaoCaoCongNoKhachHangChiTiet(ChiNhanh, TuNgay, DenNgay, kh);

            ServiceAssert.Ok(report);
            var rows = report.ObjectValue;
            // One opening row with no document type comes first, then one row per document in date
            // order; the two deliveries outside the period have no row.
            Assert.Equal(new[] { "", "PGH", "CTQ", "KTT" }, rows.Select(r => r.LoaiChungTu));
            Assert.Equal(150m, rows[0].TonCuoiKy);
            Assert.Equal(300m, rows[1].MuaHang);
            Assert.Equal(270m, rows[1].PGH_ConNo);   // the receipt against the delivery counts as paid on it
            Assert.Equal(30m, rows[2].ThanhToan);
            Assert.Equal(120m, rows[3].ThanhToan);
            // The running balance is 100 + 50 = 150 at the opening, then + 300 = 450, − 30 = 420
            // and − 120 = 300.
            Assert.Equal(new[] { 150m, 450m, 420m, 300m }, rows.Select(r => r.TonCuoiKy));
        }

        [Fact]
        public void GetBaoCaoCongNoKhachHangTongHop_NEW_SumsTheCustomersMovements()
        {
            int kh = CustomerWithDebts();

            var report = new CongNoService().GetBaoCaoCongNoKhachHangTongHop_NEW(ChiNhanh, TuNgay, DenNgay, new List<int> { 2 }, SapXep.ConNoCuoiKy_Desc);

            ServiceAssert.Ok(report);
            var row = Assert.Single(report.ObjectValue, r => r.DoiTuong_Id == kh);
            Assert.Equal(150m, row.CongNoDauKy);
            Assert.Equal(300m, row.MuaHang);
            // The receipt and the payment both count as ThanhToan here: 30 + 120 = 150, so the end
            // balance is 150 + 300 − 150 = 300.
            Assert.Equal(150m, row.ThanhToan);
            Assert.Equal(300m, row.CongNoCuoiKy);
            // The label comes from the customer's LoaiKhachHang, which was set to KhachCongNo when
            // the customer was created.
            Assert.Equal("Khách công nợ", row.LoaiKhachHang);
        }

        // The opening-balance forms save the rows of one branch and one kind of partner, as they list them
        // (GetSoDuDauKyCongNo), less the partner the user removed and with the rows the user added.
        static void SaveSoDuDauKy(int chiNhanh, LoaiDoiTuong loai, int removed, params SoDuDauKyCongNo[] added)
        {
            // Rows are rebuilt from what GetSoDuDauKyCongNo lists, with the given branch and a
            // fixed NamThang; callers pass 0 as removed when no partner is to be dropped.
            var rows = new CongNoService().GetSoDuDauKyCongNo(chiNhanh, loai).ObjectValue.Where(p => p.DoiTuong_Id != removed)
                .Select(p => new SoDuDauKyCongNo { NamThang = "201803", ChiNhanh_Id = chiNhanh, DoiTuong_Id = p.DoiTuong_Id, SoTien = p.SoTien });
            // The whole list goes to UpdateSoDuDauKyCongNo at once, so a partner left out of it
            // loses its saved balance, as the test's second save shows.
            ServiceAssert.Ok(new CongNoService().UpdateSoDuDauKyCongNo(rows.Concat(added).ToList()));
        }

        /// <summary>
        /// Returns null when the partner has no saved row; SingleOrDefault throws if there is more
        /// than one, so each lookup also checks there is no duplicate.
        /// </summary>
        static decimal? SoDuDauKy(int chiNhanh, LoaiDoiTuong loai, int doiTuong) =>
            new CongNoService().GetSoDuDauKyCongNo(chiNhanh, loai).ObjectValue.SingleOrDefault(p => p.DoiTuong_Id == doiTuong)?.SoTien;

        [Fact]
        public void UpdateSoDuDauKyCongNo_ReplacesTheSavedBranchsRowsOfThatKindOfPartnerOnly()
        {
            var kh = new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.KhachHang, MaDoiTuong = "KH" + So(), Ten = "Khách " + So(), HienThi = true, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new DoiTuongService().InsertKhachHang(kh));
            var ncc = new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.NhaCungCap, MaDoiTuong = "NCC" + So(), Ten = "NCC " + So(), HienThi = true, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new DoiTuongService().InsertNhaCungCap(ncc));

            // Branch 2's customer and branch 1's supplier are saved first, so the later save of
            // branch 1's customers can be checked for leaving them alone.
            SaveSoDuDauKy(2, LoaiDoiTuong.KhachHang, 0, new SoDuDauKyCongNo { NamThang = "201803", ChiNhanh_Id = 2, DoiTuong_Id = kh.Id, SoTien = 70 });
            SaveSoDuDauKy(1, LoaiDoiTuong.NhaCungCap, 0, new SoDuDauKyCongNo { NamThang = "201803", ChiNhanh_Id = 1, DoiTuong_Id = ncc.Id, SoTien = 40 });
            SaveSoDuDauKy(1, LoaiDoiTuong.KhachHang, 0, new SoDuDauKyCongNo { NamThang = "201803", ChiNhanh_Id = 1, DoiTuong_Id = kh.Id, SoTien = 100 });
            Assert.Equal(new decimal?[] { 100, 70, 40 }, new[] { SoDuDauKy(1, LoaiDoiTuong.KhachHang, kh.Id), SoDuDauKy(2, LoaiDoiTuong.KhachHang, kh.Id), SoDuDauKy(1, LoaiDoiTuong.NhaCungCap, ncc.Id) });

            // Saving branch 1's customers without this one removes only its row; the branch 2 row
            // and the supplier's row keep 70 and 40.
            SaveSoDuDauKy(1, LoaiDoiTuong.KhachHang, kh.Id);
            Assert.Equal(new decimal?[] { null, 70, 40 }, new[] { SoDuDauKy(1, LoaiDoiTuong.KhachHang, kh.Id), SoDuDauKy(2, LoaiDoiTuong.KhachHang, kh.Id), SoDuDauKy(1, LoaiDoiTuong.NhaCungCap, ncc.Id) });

            // The staff's salary balances: saving branch 1's keeps branch 2's.
            var service = new CongNoService();
            ServiceAssert.Ok(service.UpdateSoDuDauKyCongNoLuongNhanVien(new List<SoDuDauKyLuongNhanVien> { new SoDuDauKyLuongNhanVien { NamThang = "201803", ChiNhanh_Id = 2, DoiTuong_Id = 1, SoTien = 5 } }));
            ServiceAssert.Ok(service.UpdateSoDuDauKyCongNoLuongNhanVien(new List<SoDuDauKyLuongNhanVien> { new SoDuDauKyLuongNhanVien { NamThang = "201803", ChiNhanh_Id = 1, DoiTuong_Id = 1, SoTien = 6 } }));
            // Branch 2 still has its single row of 5 after branch 1's row of 6 is saved.
            Assert.Equal(5m, Assert.Single(service.GetSoDuDauKyCongNoLuongNhanVien(2).ObjectValue).SoTien);
        }

        // The unpaid delivery notes of a customer (Frm_BaoCaoChiTietHoaDonChuaThanhToan): a note is listed while what
        // is left after returns and payments is not zero, of whatever date.
        [Fact]
        public void GetGiaoHangChuaThanhToan_ListsTheCustomersNotesWithSomethingLeftToSettle()
        {
            var kh = new DoiTuong { LoaiDoiTuong = (int)LoaiDoiTuong.KhachHang, MaDoiTuong = "KH" + So(), Ten = "Khách " + So(), HienThi = true, ChiNhanh_Id = 1 };
            ServiceAssert.Ok(new DoiTuongService().InsertKhachHang(kh));
            // The tuples are customer, ThanhTien, DaTraHang, DaThanhToan and date. What is left to
            // settle is 300 − 0 − 300 = 0, then 500 − 100 − 200 = 200 five years back, then 100 −
            // 0 − 0 = 100 five years ahead. The last note belongs to customer 1, not to this one.
            var notes = new[] { (kh.Id, 300m, 0m, 300m, TuNgay), (kh.Id, 500m, 100m, 200m, TuNgay.AddYears(-5)), (kh.Id, 100m, 0m, 0m, DenNgay.AddYears(5)), (1, 100m, 0m, 0m, TuNgay) }
                .Select(n => new GiaoHang { Id = Guid.NewGuid(), SoChungTu = So(), NgayChungTu = n.Item5, KhachHang_Id = n.Item1, NhanVien_Id = 1, ThanhTien = n.Item2, DaTraHang = n.Item3, DaThanhToan = n.Item4, ChiNhanh_Id = 1 }).ToList();
            foreach (var gh in notes) ServiceAssert.Ok(new GiaoHangService().InsertGiaoHang(gh, new List<GiaoHangChiTiet>()));

            // The widest possible date range is passed, so the result depends only on what is left
            // to settle and whose note it is.
            var rows = ServiceAssert.Ok(new GiaoHangService().GetGiaoHangChuaThanhToan(ChiNhanh, kh.Id, DateTime.MinValue, DateTime.MaxValue)).ObjectValue;
            // Only the 200 and 100 notes are listed, the older one first, each with its ConNo; the
            // settled note and the other customer's note are left out.
            Assert.Equal(new[] { (notes[1].SoChungTu, 200m), (notes[2].SoChungTu, 100m) }, rows.Select(r => (r.SoChungTu, r.ConNo)));
        }
    }
}
