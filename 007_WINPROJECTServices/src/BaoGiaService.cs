using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;

namespace WIN_PROJECT.Services
{
    public class BaoGiaService
    {
        /// <summary>
        /// Returns the numeric tail of the highest document number dated on the same calendar day
        /// as NgayChungTu. Year, month and day are compared separately, so the time of day on
        /// either side is ignored. The highest number is found by descending string order on
        /// SoChungTu, not by numeric value.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuBaoGiaMax(DateTime NgayChungTu)
        {
            ServiceValueResponse<int> result = new ServiceValueResponse<int>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    String SoChungTu = db.BaoGias.Where(p => p.NgayChungTu.Value.Year == NgayChungTu.Year && p.NgayChungTu.Value.Month == NgayChungTu.Month && p.NgayChungTu.Value.Day == NgayChungTu.Day).OrderByDescending(p => p.SoChungTu).Select(p => p.SoChungTu).FirstOrDefault();
                    // No quote that day, or a number shorter than five characters, is reported as
                    // Success with 0 rather than as a failure.
                    if (SoChungTu == null || SoChungTu.Length < 5)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        result.ObjectValue = 0;
                        return result;
                    }
                    // Example: "BG-00042" gives "00042", which parses to 42.
                    String CaSoCuoi = SoChungTu.Substring(SoChungTu.Length - 5);
                    // A tail that is not all digits makes int.Parse throw; the catch below then
                    // sets Exception and ObjectValue keeps its default.
                    int IntCaSoCuoi = int.Parse(CaSoCuoi);

                    result.StatusCode = ServiceResponseStatusCode.Success;
                    result.ObjectValue = IntCaSoCuoi;
                }
            }
            catch (Exception Ex)
            {
                result.Description = Ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return result;
        }

        /// <summary>
        /// Adds a new quote with its lines. The only check is that no stored quote already has
        /// q.SoChungTu. The lines are added as given, apart from LineNo; no foreign key is set on
        /// them here.
        /// </summary>
        public ServiceObjectRepsonse<BaoGia> InsertBaoGia(BaoGia q, List<BaoGiaChiTiet> chitietList)
        {
            ServiceObjectRepsonse<BaoGia> result = new ServiceObjectRepsonse<BaoGia>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    //kiểm tra có số chứng từ này chưa
                    bool exist = db.BaoGias.Any(x => x.SoChungTu == q.SoChungTu);
                    if (exist)
                    {
                        // Returns before anything is added to the context, so nothing is written.
                        result.StatusCode = ServiceResponseStatusCode.ValidateFailed;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }
                    
                    //thêm các bảng chi tiết
                    db.BaoGias.Add(q);
                    foreach (BaoGiaChiTiet ct in chitietList)
                    {
                        // Overwrites the caller's LineNo with the 1-based list position; three
                        // lines get 1, 2 and 3. IndexOf scans the list, so this loop is quadratic
                        // in the number of lines.
                        ct.LineNo = chitietList.IndexOf(ct) + 1;
                        db.BaoGiaChiTiets.Add(ct);
                    }
                    
                    // Header and lines are committed in one call. If no rows are reported,
                    // StatusCode stays as the response was constructed and ObjectValue stays
                    // empty.
                    int effRow = db.SaveChanges();
                    if (effRow > 0)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        result.ObjectValue = q;
                    }
                }
            }
            catch (Exception Ex)
            {
                result.Description = Ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return result;
        }
        
        /// <summary>
        /// Updates a quote and, when a line list is passed, replaces all of its lines. The
        /// duplicate check skips the quote's own Id, so a quote can keep its own number.
        /// </summary>
        public ServiceObjectRepsonse<BaoGia> UpdateBaoGia(BaoGia q, List<BaoGiaChiTiet> chitietList)
        {
            ServiceObjectRepsonse<BaoGia> result = new ServiceObjectRepsonse<BaoGia>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    //kiểm tra có số chứng từ này chưa
                    bool exist = db.BaoGias.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (exist)
                    {
                        result.StatusCode = ServiceResponseStatusCode.ValidateFailed;
                        result.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return result;
                    }

                    //kiểm tra chứng từ có tồn tại trong db chưa
                    BaoGia original = db.BaoGias.FirstOrDefault(x => x.Id == q.Id);
					// The header must already exist; it is loaded so that SetValues below has a
					// tracked entity to copy onto.
					if (original == null)
					{
						result.StatusCode = ServiceResponseStatusCode.NotFound;
						result.Description = "Chứng từ này không tồn tại!";
						return result;
					}
                    
                    //thay các bảng chi tiết
					if (chitietList != null)
					{
						List<BaoGiaChiTiet> ctListOriginal = db.BaoGiaChiTiets.Where(p => p.BaoGia_Id == q.Id).ToList();
						if (ctListOriginal != null && ctListOriginal.Count() > 0)
						{
							foreach (BaoGiaChiTiet ctOriginal in ctListOriginal)
							{
								// Removals, the re-added lines and the header change wait in the
								// context until the single SaveChanges below.
								db.BaoGiaChiTiets.Remove(ctOriginal);
							}
						}
                        foreach (BaoGiaChiTiet ct in chitietList)
                        {
                            // Lines are renumbered from 1 by list position, the same way as in
                            // InsertBaoGia.
                            ct.LineNo = chitietList.IndexOf(ct) + 1;
                            db.BaoGiaChiTiets.Add(ct);
                        }
					}
					// Copies q's scalar values onto the tracked original, so only columns whose
					// values differ are marked modified; q itself is never attached.
					db.Entry<BaoGia>(original).CurrentValues.SetValues(q);
					int effRow = db.SaveChanges();
                    // When nothing differs and no lines were replaced, effRow is 0 and the status
                    // is left unset even though nothing failed.
                    if (effRow > 0)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                        // Returns the caller's q, not the tracked original.
                        result.ObjectValue = q;
                    }
                }
            }
            catch (Exception Ex)
            {
                result.Description = Ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return result;
        }

        /// <summary>
        /// Deletes a quote and its lines, keyed only by q.Id.
        /// </summary>
        public ServiceResponse DeleteBaoGia(BaoGia q)
        {
            ServiceResponse result = new ServiceResponse();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    //xóa chi tiết
					List<BaoGiaChiTiet> ctListOriginal = db.BaoGiaChiTiets.Where(p => p.BaoGia_Id == q.Id).ToList();
					if (ctListOriginal != null && ctListOriginal.Count() > 0)
					{
						foreach (BaoGiaChiTiet ctOriginal in ctListOriginal)
						{
							db.BaoGiaChiTiets.Remove(ctOriginal);
						}
					}
                    //xóa chính nó
                    db.BaoGias.Attach(q);
                    db.BaoGias.Remove(q);
                    int effRow = db.SaveChanges();
                    if (effRow > 0) result.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception Ex)
            {
                result.Description = Ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return result;
        }

        /// <summary>
        /// Builds flat report rows, one per line, with the header's number, date, customer and
        /// author repeated on every row.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewReportPhieuBaoGia>> GetDataPhieuBaoGia(Guid BaoGia_Id)
        {
            ServiceObjectRepsonse<List<ViewReportPhieuBaoGia>> result = new ServiceObjectRepsonse<List<ViewReportPhieuBaoGia>>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    var donhang = db.BaoGias.FirstOrDefault(x => x.Id == BaoGia_Id);
                    if(donhang == null)
                    {
                        result.StatusCode = ServiceResponseStatusCode.NotFound;
                        return result;
                    }
                    DateTime? ngayChungTu = donhang.NgayChungTu;
                    // The author's staff record must exist: if it is missing, FirstOrDefault
                    // returns null and reading Ten throws, which ends in Exception status.
                    string nguoilap = db.DoiTuongs.FirstOrDefault(x => x.Id == donhang.NhanVien_Id).Ten;
                    var khachhang = db.DoiTuongs.FirstOrDefault(x => x.Id == donhang.KhachHang_Id);
                    // A missing customer is allowed; name and phone then come through as null.
                    var tenKhachHang = khachhang != null ? khachhang.Ten : null;
                    var dienThoaiKhachHang = khachhang != null ? khachhang.DienThoai : null;

                    // The header values are read into locals first and used as constants in the
                    // query. The inner join drops lines with no matching ChatLieu row, unlike the
                    // left join in GetListBaoGiaChiTiet. Null amounts become 0.
                    var data = (from x in db.BaoGiaChiTiets.Where(x => x.BaoGia_Id == donhang.Id)
                                join y in db.ChatLieus on x.ChatLieu_Id equals y.Id 
                                select new ViewReportPhieuBaoGia
                                {
                                    SoChungTu = donhang.SoChungTu,
                                    NgayChungTu = ngayChungTu.Value,
                                    TenKhachHang = tenKhachHang,
                                    DiaChiKhachHang = donhang.DiaChi,
                                    BoPhan = donhang.BoPhan,
                                    ChanhXe = donhang.ChanhXe,
                                    DienThoaiKhachHang = dienThoaiKhachHang,
                                    NguoiLap = nguoilap,
                                    LineNo = x.LineNo,
                                    TenChatLieu = y.Ten,
                                    KhoIn = x.KhoIn ?? 0,
                                    ChieuDai = x.ChieuDai ?? 0,
                                    SoLuong = x.SoLuong ?? 0,
                                    SoM2 = x.SoM2 ?? 0,
                                    DonGia = x.DonGia ?? 0,
                                    ThanhTien = x.ThanhTien ?? 0,
                                    NoiDungIn = x.NoiDungIn,
                                    GiaCong = x.GiaCong
                                }).OrderBy(p => p.LineNo).ToList();
                    result.ObjectValue = data;
                    result.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception Ex)
            {
                // Unlike the other methods, the stack trace is appended to the message here.
                result.Description = Ex.Message+Ex.StackTrace;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return result;
        }

        /// <summary>
        /// The lines of a quote in LineNo order; a line whose material is missing keeps empty
        /// material code and name. Empty texts come as "", as the request form copies them into
        /// lines whose texts it saves.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBaoGiaChiTiet>> GetListBaoGiaChiTiet(Guid BaoGia_Id)
        {
            ServiceObjectRepsonse<List<ViewBaoGiaChiTiet>> result = new ServiceObjectRepsonse<List<ViewBaoGiaChiTiet>>();
            try
            {
                using (QUARIRELEntities db = new QUARIRELEntities())
                {
                    // A left join through into and DefaultIfEmpty keeps lines whose ChatLieu_Id
                    // matches no material.
                    var data = (from x in db.BaoGiaChiTiets.Where(x => x.BaoGia_Id == BaoGia_Id)
                                join jy in db.ChatLieus on x.ChatLieu_Id equals jy.Id into gy
                                from y in gy.DefaultIfEmpty()
                                select new ViewBaoGiaChiTiet
                                {
                                    LineNo = x.LineNo,
                                    Id = x.Id ?? Guid.Empty,
                                    NoiDungIn = x.NoiDungIn ?? "",
                                    GiaCong = x.GiaCong ?? "",
                                    ChatLieu_Id = x.ChatLieu_Id ?? 0,
                                    MaChatLieu = y.Ma,
                                    TenChatLieu = y.Ten,
                                    KhoIn = x.KhoIn ?? 0,
                                    ChieuDai = x.ChieuDai ?? 0,
                                    SoLuong = x.SoLuong ?? 0,
                                    TinhDonGiaTheoM2 = x.TinhDonGiaTheoM2 ?? false,
                                    SoM2 = x.SoM2 ?? 0,
                                    DonGia = x.DonGia ?? 0,
                                    TienHang = x.TienHang ?? 0,
                                    ThanhTien = x.ThanhTien ?? 0,
                                    GhiChu = x.Ghichu ?? ""
                                }).OrderBy(p => p.LineNo).ToList();
                    result.ObjectValue = data;
                    result.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception Ex)
            {
                result.Description = Ex.Message;
                result.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return result;
        }

        /// <summary>
        /// Loads one quote header by Id. If there is no match, StatusCode is left as constructed
        /// and ObjectValue stays null, rather than being set to NotFound.
        /// </summary>
        public ServiceObjectRepsonse<BaoGia> GetBaoGiaById(Guid Id)
        {
            var obj = new ServiceObjectRepsonse<BaoGia>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    // SingleOrDefault throws when more than one row has this Id, which ends in
                    // Exception status.
                    var docObject = db.BaoGias.SingleOrDefault(p => p.Id == Id);
                    if (docObject != null)
                    {
                        obj.StatusCode = ServiceResponseStatusCode.Success;
                        // The entity is returned after its context has been disposed.
                        obj.ObjectValue = docObject;
                    }
                }
            }
            catch (Exception exception)
            {
                obj.Description = exception.Message;
                obj.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return obj;
        }

        /// <summary>
        /// Loads one detail line by Id, with the same rules for a missing row or several matching
        /// rows as GetBaoGiaById.
        /// </summary>
        public ServiceObjectRepsonse<BaoGiaChiTiet> GetBaoGiaChiTietById(Guid Id)
        {
            var obj = new ServiceObjectRepsonse<BaoGiaChiTiet>();
            try
            {
                using (var db = new QUARIRELEntities())
                {
                    var docObject = db.BaoGiaChiTiets.SingleOrDefault(p => p.Id == Id);
                    if (docObject != null)
                    {
                        obj.StatusCode = ServiceResponseStatusCode.Success;
                        obj.ObjectValue = docObject;
                    }
                }
            }
            catch (Exception exception)
            {
                obj.Description = exception.Message;
                obj.StatusCode = ServiceResponseStatusCode.Exception;
            }
            return obj;
        }
    }
}
