/*
 * Reads and writes goods receipts (NhapKho headers with their NhapKhoChiTiet lines) through an
 * Entity Framework context, and lists supplier receipts that still carry an unpaid balance. Each
 * method opens its own QUARIRELEntities context, so no entity stays tracked between calls. Each
 * method that writes stages all its changes and commits them with a single SaveChanges, so a
 * header and its lines are stored or removed together. Insert, update and delete also call
 * CongNoService.CreateRequestCongNo, passing "+" for receipt values being added and "-" for values
 * being taken away. Every method catches its own exceptions; all but GetIdBySoChungTu report them
 * as status Exception with the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using System.Data.Entity;

namespace WIN_PROJECT.Services
{
    /// <summary>
    /// Holds no data of its own beyond the two helper services below, so one instance can serve
    /// repeated calls.
    /// </summary>
    public class NhapKhoService
    {
        
        /// <summary>
        /// Each NhapKhoService instance creates its own helper services when it is constructed.
        /// </summary>
        private TonKhoService _TonKhoService = new TonKhoService();
        private CongNoService _CongNoService = new CongNoService();


        /// <summary>
        /// Looks up a receipt's Id from its document number (SoChungTu).
        /// </summary>
        public Guid GetIdBySoChungTu(string SoChungTu)
        {
            try
            {
                using (var dbContext = new QUARIRELEntities())
                {
                    // SingleOrDefault throws if two receipts share the number; that exception,
                    // like any other, is swallowed below.
                    var SalesOrder = dbContext.NhapKhoes.SingleOrDefault(p => p.SoChungTu == SoChungTu);
                    if (SalesOrder != null)
                        return SalesOrder.Id;

                }
            }
            catch (Exception ex)
            {

            }

            // Reached when no receipt matches or the lookup threw, so the caller gets the same
            // default value in both cases.
            return new Guid();
        }
        

       

        /// <summary>
        /// Adjusts return totals after an issue line (XuatKhoChiTiet) that points back at a receipt
        /// line is added ("+") or taken away ("-"). The quantity goes to the receipt line and the
        /// money goes to the receipt header.
        /// </summary>
        public ServiceResponse CapNhatTraHangFromXuatKhoChiTiet(XuatKhoChiTiet ct,string type)
        {
            ServiceResponse response = new ServiceResponse();

            try
            {
                using (var dbContext = new QUARIRELEntities())
                {


                    //update nhapkhochitiet
                    var nkct = dbContext.NhapKhoChiTiets.FirstOrDefault(x => x.Id == ct.NhapKhoChiTiet_Id);

                    // If the issue line names no existing receipt line, nothing is changed,
                    // SaveChanges writes zero rows, and the status is left as it was when the
                    // response was constructed.
                    if (nkct != null)
                    {
                        // Only "+" and "-", after trimming, change anything; any other string
                        // leaves both values untouched. A null type throws here and is reported as
                        // Exception. Example: SoLuongDaTraLai 3, SoLuongXuat 2, "+" gives 5, and
                        // "-" gives 1.
                        if (type.Trim()== "+")
                            nkct.SoLuongDaTraLai = nkct.SoLuongDaTraLai + ct.SoLuongXuat;
                        else if (type.Trim() == "-")
                            nkct.SoLuongDaTraLai = nkct.SoLuongDaTraLai - ct.SoLuongXuat;

                        //update nhapkho
                        var q = dbContext.NhapKhoes.FirstOrDefault(x => x.Id == nkct.NhapKho_Id);
                        if (q != null)
                        {
                            // The header's DaTraHang moves by the issue line's ThanhTien.
                            // GetNhapKhoChuaThanhToan later subtracts this amount from what is
                            // still owed.
                            if (type.Trim() == "+")
                                q.DaTraHang = q.DaTraHang + ct.ThanhTien;
                            else if (type.Trim() == "-")
                                q.DaTraHang = q.DaTraHang - ct.ThanhTien;
                        }
                    }

                    // Success is reported only when at least one row was written.
                    int result = dbContext.SaveChanges();
                    if (result > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
 
                    }
                }

            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }

            return response;



        }




        #region [-- INSERT - UPDATE - DELETE - GET NhapKho--]

        /// <summary>
        /// Finds the running number carried by the last five characters of the highest document
        /// number issued on the given calendar day, so the caller can build the next one.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuNhapKhoMax(DateTime NgayChungTu)
        {
            ServiceValueResponse<int> response = new ServiceValueResponse<int>();

            try
            {
                using (var dbContext = new QUARIRELEntities())
                {
                       // Year, month and day are compared separately so that the time of day on
                       // NgayChungTu does not matter. The ordering is by text, so the highest
                       // number is found only when that day's numbers share a prefix and a width.
                       var soChungTuStr=(from p in dbContext.NhapKhoes
                                  where p.NgayChungTu.Value.Year == NgayChungTu.Year
                                  && p.NgayChungTu.Value.Month == NgayChungTu.Month
                                  && p.NgayChungTu.Value.Day == NgayChungTu.Day
                                  orderby p.SoChungTu descending
                                  select p.SoChungTu).FirstOrDefault();

                       // No receipt on that day, or a number shorter than five characters, counts
                       // as running number 0.
                       if (soChungTuStr == null || soChungTuStr.Length < 5 )
                        {
                            response.StatusCode = ServiceResponseStatusCode.Success;
                            response.ObjectValue = 0;
                            return response;
                        }

                       var soThutu = soChungTuStr.Substring(soChungTuStr.Length - 5);


                       // Example: "PN00012" gives "00012" and so 12. A suffix that is not all
                       // digits makes Parse throw, which is reported as Exception.
                       int soThuTu = Int32.Parse(soThutu);
                       response.StatusCode = ServiceResponseStatusCode.Success;
                       response.ObjectValue = soThuTu;
                       return response;
                }

            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }

            return response;
            
        }

        /// <summary>
        /// Stores a new receipt header and its lines, refusing a document number that is already in
        /// use.
        /// </summary>
        public ServiceObjectRepsonse<NhapKho> InsertNhapKho(NhapKho q, List<NhapKhoChiTiet> chitietList)
        {
            var response = new ServiceObjectRepsonse<NhapKho>();
            try
            {
                using (var dbContext = new QUARIRELEntities())
                {

                    // The uniqueness check and the insert run in the same context but not in one
                    // transaction, so the database is the final judge of duplicates.
                    var sct = dbContext.NhapKhoes.Any(x => x.SoChungTu == q.SoChungTu);
                    if (sct)
                    {
                        response.StatusCode = ServiceResponseStatusCode.IsExisted;
                        response.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                
                    // The header is staged before the lines and all of them are committed
                    // together.
                    dbContext.NhapKhoes.Add(q);

                    var request = _CongNoService.CreateRequestCongNo(q, "+");

                   
                       
                    // The lines are added as given; nothing here sets their NhapKho_Id.
                    foreach (NhapKhoChiTiet item in chitietList)
                    {
                        dbContext.NhapKhoChiTiets.Add(item);
                    }

                    // On success the returned header is the same object the caller passed in,
                    // carrying whatever values SaveChanges filled in.
                    int result = dbContext.SaveChanges();
                    if (result > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = q;

                    }
                }

            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }

            return response;
        }

        /// <summary>
        /// Overwrites a receipt header with new values and replaces all of its lines with the given
        /// list.
        /// </summary>
        public ServiceObjectRepsonse<NhapKho> UpdateNhapKho(NhapKho q, List<NhapKhoChiTiet> chitietList)
        {
            var response = new ServiceObjectRepsonse<NhapKho>();

            try
            {
                using (var dbContext = new QUARIRELEntities())
                {
                    // The number may stay the same on this receipt; it is refused only when
                    // another receipt already holds it.
                    var sct = dbContext.NhapKhoes.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (sct)
                    {
                        response.StatusCode = ServiceResponseStatusCode.IsExisted;
                        response.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    var curEntity = dbContext.NhapKhoes.FirstOrDefault(x => x.Id == q.Id);

                    // A receipt deleted since it was loaded is reported as AlreadyDeleted rather
                    // than being inserted again.
                    if (curEntity == null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.AlreadyDeleted;
                        response.Description = "Chứng từ này không tồn tại!";
                        return response;
                    }

                    //xóa số liệu đối tác cũ

                    //tạo request update congno đối tác
                    var requestDelete = _CongNoService.CreateRequestCongNo(curEntity, "-");

                    // The "-" request above is built before this line on purpose: SetValues copies
                    // q's values onto the tracked entity, so afterwards curEntity no longer shows
                    // the stored figures.
                    dbContext.Entry(curEntity).CurrentValues.SetValues(q);

                    //tạo request update congno đối tác
                    var requestAdd = _CongNoService.CreateRequestCongNo(q, "+");

                    //update chi tiết từ trước đên nay
                    var nkctList = dbContext.NhapKhoChiTiets.Where(p => p.NhapKho_Id == q.Id).ToList();
                    // Existing lines are removed rather than matched one by one; the given list
                    // becomes the full set of lines in the same SaveChanges.
                    foreach (NhapKhoChiTiet item in nkctList)
                    {
                        dbContext.NhapKhoChiTiets.Remove(item);
                    }

                    foreach (NhapKhoChiTiet item in chitietList)
                    {
                        dbContext.NhapKhoChiTiets.Add(item);
                    }

                    int result = dbContext.SaveChanges();
                    if (result > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = q;


                    }
                }

            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }

            return response;
        }

        /// <summary>
        /// Deletes a receipt and all its lines, with the header values taken from the object passed
        /// in.
        /// </summary>
        public ServiceResponse DeleteNhapKho(NhapKho q)
        {
            var response = new ServiceResponse();

            try
            {
                using (var dbContext = new QUARIRELEntities())
                {
                    // The lines are removed first and committed in the same SaveChanges as the
                    // header.
                    var nkctList = dbContext.NhapKhoChiTiets.Where(p => p.NhapKho_Id == q.Id).ToList();
                    foreach (NhapKhoChiTiet item in nkctList)
                    {
                        dbContext.NhapKhoChiTiets.Remove(item);
                    }

                    //xóa số liệu đối tác cũ

                    //tạo request update congno đối tác
                    var request = _CongNoService.CreateRequestCongNo(q, "-");


                    // The caller's header is attached by its key and marked for deletion without
                    // being reloaded. If no row with that Id exists, SaveChanges throws and the
                    // error is reported as Exception.
                    dbContext.NhapKhoes.Attach(q);
                    dbContext.NhapKhoes.Remove(q);

                    int result = dbContext.SaveChanges();
                    if (result > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                    }
                }

            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }

            return response;



        }

        /// <summary>
        /// Fetches one receipt header. When no row matches, the status is left as it was when the
        /// response was constructed and ObjectValue stays unset.
        /// </summary>
        public ServiceObjectRepsonse<NhapKho> GetNhapKhoById(Guid Id)
        {
            var response = new ServiceObjectRepsonse<NhapKho>();
            try
            {
                using (var dbContext = new QUARIRELEntities())
                {
                    var rs = dbContext.NhapKhoes.SingleOrDefault(p => p.Id == Id);
                    if (rs != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = rs;
                    }
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }

            return response;

        }

        /// <summary>
        /// The lines of a goods receipt in their order, with the names of the warehouse, the goods
        /// and the unit (empty where the catalogue has none) and the square metres they make.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewNhapKhoChiTiet>> GetListNhapKhoChiTiet(Guid NhapKho_Id)
        {
            var response = new ServiceObjectRepsonse<List<ViewNhapKhoChiTiet>>();
            try
            {
                using (var dbContext = new QUARIRELEntities())
                {
                    // Each join is a left join through DefaultIfEmpty, so a line whose warehouse,
                    // goods or unit row is missing is still returned.
                    response.ObjectValue = (from p in dbContext.NhapKhoChiTiets
                                            join jk in dbContext.KhoHangs on p.KhoHang_Id equals jk.Id into gk
                                            from k in gk.DefaultIfEmpty()
                                            join jh in dbContext.HangHoas on p.HangHoa_Id equals jh.Id into gh
                                            from h in gh.DefaultIfEmpty()
                                            join jd in dbContext.DonViTinhs on p.DonViTinh_Id equals jd.Id into gd
                                            from d in gd.DefaultIfEmpty()
                                            where p.NhapKho_Id == NhapKho_Id
                                            orderby p.RowIndex
                                            select new ViewNhapKhoChiTiet
                                            {
                                                // SoM2 is width (KhoIn) times length (ChieuDai)
                                                // times quantity. Example: KhoIn 1.2, ChieuDai 50
                                                // and SoLuong 3 give 180.
                                                Id = p.Id, KhoHang_Id = p.KhoHang_Id, TenKhoHang = k != null ? k.Ten : "",
                                                HangHoa_Id = p.HangHoa_Id, MaHangHoa = h != null ? h.Ma : "", TenHangHoa = h != null ? h.Ten : "",
                                                DonViTinh_Id = p.DonViTinh_Id, TenDonViTinh = d != null ? d.Ten : "", HeSo = p.HeSo,
                                                TinhDonGiaTheoM2 = p.TinhDonGiaTheoM2, KhoIn = p.KhoIn, ChieuDai = p.ChieuDai, SoM2 = p.KhoIn * p.ChieuDai * p.SoLuong,
                                                SoLuong = p.SoLuong, SoLuongDaTraLai = p.SoLuongDaTraLai, DonGia = p.DonGia, TienHang = p.TienHang, ThanhTien = p.ThanhTien, GhiChu = p.GhiChu
                                            }).ToList();
                    response.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return response;
        }

        #endregion

        
        #region [-- XUẤT EXCEL CÔNG NỢ PHẢI TRẢ NHÀ CUNG CẤP  --]

        /// <summary>
        /// Lists supplier receipts in the chosen branches and date range whose amount is not yet
        /// fully settled by returns and payments.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewNhapKhoChuaThanhToan>> GetNhapKhoChuaThanhToan(List<int> ChiNhanh_Ids,
            int NhaCungCap_Id, DateTime TuNgay, DateTime DenNgay)
        {
            //Format giờ
            TuNgay = TuNgay.Date + new TimeSpan(0, 0, 0);
            // The range is widened to whole days, from midnight on TuNgay to 23:59:59 on DenNgay,
            // so callers can pass dates with any time of day.
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);

            var response = new ServiceObjectRepsonse<List<ViewNhapKhoChuaThanhToan>>();
            try
            {
                //Tìm dữ liệu
                using (var dbContext = new QUARIRELEntities())
                {
                    // This is an inner join, so a receipt whose NhanVien_Id matches no DoiTuong
                    // row is left out of the report.
                    var rs = (from p in dbContext.NhapKhoes
                              join x in dbContext.DoiTuongs on p.NhanVien_Id equals x.Id
                              where 
                              (p.LoaiNhap == (int)LoaiNhap.NhapTuNhaCungCap)
                              && (ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value))
                              //lọc điều kiện ncc
                              && (NhaCungCap_Id == 0 || (p.NhaCungCap_Id == NhaCungCap_Id))
                              //lọc từ ngày đến ngày
                              && (p.NgayChungTu >= TuNgay && p.NgayChungTu <= DenNgay)
                              //hoặc chưa thanh toán hoặc con thanh toán dở dang
                              &&((p.ThanhTien - p.DaTraHang - p.DaThanhToan) != 0)

                              select new ViewNhapKhoChuaThanhToan()
                              {
                                  // The balance test keeps any non-zero remainder, negative ones
                                  // included. Example: ThanhTien 1000, DaTraHang 200 and
                                  // DaThanhToan 500 leave ConNo 300.
                                  Id = p.Id,
                                  SoChungTu = p.SoChungTu,
                                  NgayChungTu = p.NgayChungTu,
                                  TenNhanVien = x.Ten.Trim(),
                                  DienGiai = p.DienGiai,
                                  ThanhTien = p.ThanhTien,
                                  DaTraHang = p.DaTraHang,
                                  DaThanhToan = p.DaThanhToan,
                                  ConNo = (p.ThanhTien - p.DaTraHang - p.DaThanhToan)

                              }).OrderBy(p=>p.NgayChungTu).ThenBy(p => p.SoChungTu).ToList();





                    // The rows are sorted by date and then by document number before they are
                    // returned.
                    if (rs != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = rs.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.Exception;
            }

            return response;


        }
        #endregion
    }
}
