/*
 * Reads and writes DeNghi headers and their DeNghiChiTiet lines through the QUARIRELEntities
 * Entity Framework context, and wraps most outcomes in ServiceResponse objects instead of letting
 * exceptions escape. Each method opens and disposes its own context, so no tracked state is shared
 * between calls, and entities handed back outlive the context that loaded them; a later write
 * attaches them to a new one. Header and line inserts, edits and deletes are committed together by
 * one SaveChanges call. Line delivery quantities changed through UpdateDeNghiSoLuongGiaoHang feed
 * UpdateTinhTrangDeNghi, which derives the header TinhTrang from SoLuong against SoLuongXuatKho;
 * UpdateDeNghi runs that step itself after saving. The read methods left-join lookup tables to
 * fill the list, production-desk, material report and print-slip views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using System.Data.Entity;


namespace WIN_PROJECT.Services
{
    /// <summary>
    /// Holds no fields, so instances carry no state between calls. Write methods set Success only
    /// when SaveChanges reports at least one affected row; when it reports none, StatusCode keeps
    /// whatever value a newly constructed response starts with.
    /// </summary>
    public class DeNghiService
    {
        /// <summary>
        /// Returns the numeric tail of the highest SoChungTu among DeNghi rows dated on the same
        /// calendar day as NgayChungTu; the time of day in the argument plays no part, since only
        /// year, month and day are compared.
        /// </summary>
        public ServiceValueResponse<int> SelectSoChungTuDeNghiMax(DateTime NgayChungTu)
        {
            ServiceValueResponse<int> response = new ServiceValueResponse<int>();
            try
            {
                // The context lives only for this call; the using block disposes it on the return
                // path and when an exception leaves the block.
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    // The maximum is taken by text ordering of the whole SoChungTu, not by number.
                    // It matches numeric order only while every number of that day shares the same
                    // prefix and a zero-padded tail of the same width.
                    string soChungTuMax = context.DeNghis.Where(p => p.NgayChungTu.Value.Year == NgayChungTu.Year
                        && p.NgayChungTu.Value.Month == NgayChungTu.Month && p.NgayChungTu.Value.Day == NgayChungTu.Day)
                        .OrderByDescending(p => p.SoChungTu)
                        .Select(p => p.SoChungTu)
                        .FirstOrDefault();
                    // No DeNghi on that day, or a highest number shorter than five characters, is
                    // reported as 0 with Success.
                    if (soChungTuMax == null || soChungTuMax.Length < 5)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = 0;
                    }
                    else
                    {
                        // Takes the last five characters: "X-00042" gives "00042", which parses to
                        // 42. A tail that is not all digits makes int.Parse throw, and the catch
                        // below turns that into Error.
                        string cv = soChungTuMax.Substring(soChungTuMax.Length - 5);
                        int x = int.Parse(cv);
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = x;
                    }
                }
            }
            catch (Exception x)
            {
                // Any exception, from the database or from parsing, becomes Error carrying the
                // exception message; ObjectValue is not set on this path.
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }

        /// <summary>
        /// Reports whether any GiaoHangChiTiets row references the DeNghi. Success means at least
        /// one such row exists and Error_Exists means none does, so Success here signals presence.
        /// </summary>
        public ServiceResponse CheckGiaoHangByDeNghi(Guid DeNghi_Id)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    bool checkGiaoHang = context.GiaoHangChiTiets.Any(x => x.DeNghi_Id == DeNghi_Id);
                    if (checkGiaoHang)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                    }
                    else
                    {
                        response.StatusCode = ServiceResponseStatusCode.Error_Exists;
                    }
                }
            }
            catch (Exception x)
            {
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }

        /// <summary>
        /// Adds a new DeNghi with its lines after checking that SoChungTu is unused by any existing
        /// DeNghi on any date. Header and lines go to one SaveChanges call, so on an exception none
        /// of them are written.
        /// </summary>
        public ServiceObjectRepsonse<DeNghi> InsertDeNghi(DeNghi q, List<DeNghiChiTiet> chitietList)
        {
            ServiceObjectRepsonse<DeNghi> response = new ServiceObjectRepsonse<DeNghi>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    // The duplicate check compares SoChungTu exactly; returning here leaves
                    // nothing added to the context, so nothing is saved.
                    bool check = context.DeNghis.Any(x => x.SoChungTu == q.SoChungTu);
                    if (check)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Error_Exists;
                        response.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }
                    context.DeNghis.Add(q);
                    // A null chitietList throws here and ends in Error; an empty list saves the
                    // header alone.
                    foreach(DeNghiChiTiet i in chitietList)
                    {
                        // LineNo is the 1-based position in the list, so the third element gets 3.
                        // IndexOf returns the first matching position, so an object listed twice
                        // gets the number of its first place both times.
                        i.LineNo = chitietList.IndexOf(i) + 1;
                        context.DeNghiChiTiets.Add(i);
                    }

                    int res = context.SaveChanges();

                    if (res > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        // ObjectValue is the same object the caller passed in.
                        response.ObjectValue = q;
                    }
                }
            }
            catch (Exception x)
            {
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }

        /// <summary>
        /// Sets the printer type of one DeNghiChiTiet line found by its Id; an unknown Id returns
        /// Error_NotExists with a fixed message and saves nothing.
        /// </summary>
        public ServiceResponse UpdateDeNghiChiTiet_LoaiMayIn(Guid DeNghiChiTiet_Id , int LoaiMayIn_Id)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    DeNghiChiTiet q = context.DeNghiChiTiets.FirstOrDefault(x => x.Id == DeNghiChiTiet_Id);
                    if(q == null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Error_NotExists;
                        response.Description = "Chứng từ này không tồn tại!";
                        return response;
                    }

                    // The row is already tracked from the query, so Attach changes nothing.
                    // Setting Modified flags every property, so SaveChanges writes all columns of
                    // the row, not just LoaiMayIn_Id. The assignment after the state change is
                    // still saved because SaveChanges reads current values.
                    context.DeNghiChiTiets.Attach(q);
                    context.Entry(q).State = System.Data.Entity.EntityState.Modified;

                    q.LoaiMayIn_Id = LoaiMayIn_Id;
                    
                    int res = context.SaveChanges();

                    if (res > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                    }
                }
            }
            catch (Exception x)
            {
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }

        /// <summary>
        /// Records the check step of one line: the flag, who set it and when. The staff Id and time
        /// are overwritten on every call, including when value is false, so clearing the flag
        /// records who cleared it and when.
        /// </summary>
        public ServiceResponse UpdateDeNghiChiTiet_IsDaKiemHang(Guid DeNghiChiTiet_Id, bool value, int NhanVien_Id)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    DeNghiChiTiet q = context.DeNghiChiTiets.FirstOrDefault(x => x.Id == DeNghiChiTiet_Id);
                    if (q == null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Error_NotExists;
                        response.Description = "Chứng từ này không tồn tại!";
                        return response;
                    }

                    context.DeNghiChiTiets.Attach(q);
                    context.Entry(q).State = System.Data.Entity.EntityState.Modified;

                    q.IsDaKiemHang = value;
                    q.NhanVienKiemHang_Id = NhanVien_Id;
                    // DateTime.Now is the local clock of the machine running this service, not a
                    // database time.
                    q.ThoiGianKiemHang = DateTime.Now;

                    int res = context.SaveChanges();

                    if (res > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                    }
                }
            }
            catch (Exception x)
            {
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }

        /// <summary>
        /// Same pattern as UpdateDeNghiChiTiet_IsDaKiemHang, for the completion step.
        /// GetListDeNghiChiTiet_DaHoanTat selects lines by the ThoiGianHoanTat written here, so
        /// marking a line again moves it to the day of the latest call, and clearing the flag also
        /// stamps the current time.
        /// </summary>
        public ServiceResponse UpdateDeNghiChiTiet_IsInHoanTat(Guid DeNghiChiTiet_Id, bool value, int NhanVien_Id)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    DeNghiChiTiet q = context.DeNghiChiTiets.FirstOrDefault(x => x.Id == DeNghiChiTiet_Id);
                    if (q == null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Error_NotExists;
                        response.Description = "Chứng từ này không tồn tại!";
                        return response;
                    }

                    context.DeNghiChiTiets.Attach(q);
                    context.Entry(q).State = System.Data.Entity.EntityState.Modified;

                    q.IsInHoanTat = value;
                    q.NhanVienHoanTat_Id = NhanVien_Id;
                    q.ThoiGianHoanTat = DateTime.Now;

                    int res = context.SaveChanges();

                    if (res > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                    }
                }
            }
            catch (Exception x)
            {
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }

        /// <summary>
        /// Overwrites the three delivery text fields of one DeNghi. The arguments are stored as
        /// given, so null or empty strings replace the stored values.
        /// </summary>
        public ServiceResponse UpdateDeNghi_ThongTinGiaoHang(Guid DeNghi_Id, string GioGiaoHang, string NguoiGiaoHang, string NguoiNhanHang)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    DeNghi q = context.DeNghis.FirstOrDefault(x => x.Id == DeNghi_Id);
                    if (q == null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Error_NotExists;
                        response.Description = "Chứng từ này không tồn tại!";
                        return response;
                    }

                    context.DeNghis.Attach(q);
                    context.Entry(q).State = System.Data.Entity.EntityState.Modified;

                    q.GioGiaoHang = GioGiaoHang;
                    q.NguoiGiaoHang = NguoiGiaoHang;
                    q.NguoiNhanHang = NguoiNhanHang;

                    int res = context.SaveChanges();

                    if (res > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                    }
                }
            }
            catch (Exception x)
            {
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }

        /// <summary>
        /// Sets the invoice flag and its text together. Both are always replaced, so passing false
        /// together with text still stores that text.
        /// </summary>
        public ServiceResponse UpdateDeNghi_ThongTinXuatHoaDon(Guid deNghiId, bool isXuatHoaDon, string thongTinXuatHoaDon)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    DeNghi q = context.DeNghis.FirstOrDefault(x => x.Id == deNghiId);
                    if (q == null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Error_NotExists;
                        response.Description = "Chứng từ này không tồn tại!";
                        return response;
                    }

                    context.DeNghis.Attach(q);
                    context.Entry(q).State = System.Data.Entity.EntityState.Modified;

                    q.XuatHoaDon = isXuatHoaDon;
                    q.ThongTinXuatHoaDon = thongTinXuatHoaDon;

                    int res = context.SaveChanges();

                    if (res > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                    }
                }
            }
            catch (Exception x)
            {
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }

        /// <summary>
        /// Saves edits to an existing DeNghi. The duplicate check skips the row itself, so keeping
        /// its own SoChungTu is allowed, while taking another row's number returns Error_Exists.
        /// </summary>
        public ServiceObjectRepsonse<DeNghi> UpdateDeNghi(DeNghi q, List<DeNghiChiTiet> chitietList)
        {
            ServiceObjectRepsonse<DeNghi> response = new ServiceObjectRepsonse<DeNghi>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    bool check = context.DeNghis.Any(x => x.SoChungTu == q.SoChungTu && x.Id != q.Id);
                    if (check)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Error_Exists;
                        response.Description = "Số chứng từ này đã tồn tại, vui lòng kiểm tra lại!";
                        return response;
                    }

                    // current is the tracked database row. The caller's q is never attached; its
                    // values are copied onto current further down.
                    DeNghi current = context.DeNghis.FirstOrDefault(x => x.Id == q.Id);
                    if(current == null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Error_NotExists;
                        response.Description = "Chứng từ này không tồn tại!";
                        return response;
                    }

                    // A non-null chitietList replaces every stored line: all old lines are deleted
                    // and the given ones inserted with fresh LineNo values. A null list leaves the
                    // stored lines as they are, so an edit to the header alone can pass null.
                    if (chitietList != null)
                    {
                        // Old lines are found by q.Id and marked for deletion. The deletes, the
                        // inserts and the header update are all committed by the one SaveChanges
                        // below.
                        List<DeNghiChiTiet> ct = context.DeNghiChiTiets.Where(p => p.DeNghi_Id == q.Id).ToList();
                        if (ct != null && ct.Count() > 0)
                        {
                            foreach (DeNghiChiTiet id in ct)
                            {
                                context.DeNghiChiTiets.Remove(id);
                            }
                        }

                        foreach (DeNghiChiTiet i in chitietList)
                        {
                            i.LineNo = chitietList.IndexOf(i) + 1;
                            context.DeNghiChiTiets.Add(i);
                        }
                    }

                    // SetValues copies the scalar properties of q onto current; only properties
                    // whose values differ become modified. If nothing differs and chitietList is
                    // null, SaveChanges reports 0 and the response is not marked Success.
                    context.Entry(current).CurrentValues.SetValues(q);

                    int res = context.SaveChanges();

                    if (res > 0)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        // ObjectValue is q itself, so the TinhTrang that the call below sets on q
                        // is visible to the caller. That call uses its own context after this
                        // save, so it reads the newly stored lines; its response is discarded, and
                        // a failure there does not undo this Success.
                        response.ObjectValue = q;

                        //Cập nhật tình trạng đề nghị
                        UpdateTinhTrangDeNghi(q);
                    }
                }
            }
            catch (Exception x)
            {
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }

        /// <summary>
        /// Deletes a DeNghi and all its lines in one SaveChanges. Only q.Id is used to find the
        /// lines; q itself is attached as given, so it need not have been loaded by this context.
        /// </summary>
        public ServiceResponse DeleteDeNghi(DeNghi q)
        {
            ServiceResponse response = new ServiceResponse();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    List<DeNghiChiTiet> ct = context.DeNghiChiTiets.Where(p => p.DeNghi_Id == q.Id).ToList();
                    if (ct != null && ct.Count() > 0)
                    {
                        foreach (DeNghiChiTiet i in ct)
                        {
                            context.DeNghiChiTiets.Remove(i);
                        }
                    }

                    // Attach must come before Remove because q comes from outside this context,
                    // and Remove on an untracked object throws. If no row has q.Id, the delete
                    // affects nothing and Entity Framework raises a concurrency exception, which
                    // ends in Error.
                    context.DeNghis.Attach(q);
                    context.DeNghis.Remove(q);
                    int res = context.SaveChanges();
                    if (res > 0) response.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception x)
            {
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }

            return response;
        }

        /// <summary>
        /// Recomputes TinhTrang for each listed DeNghi from its lines and saves each one with its
        /// own SaveChanges. A null or unknown Id matches no row and is skipped. An exception stops
        /// the loop but keeps the rows already saved. Success is set once any row saves, and an
        /// empty list leaves the status untouched.
        /// </summary>
        public ServiceResponse UpdateTinhTrangDeNghi(List<Guid?> lstDeNghi_Id)
        {
            ServiceResponse result = new ServiceResponse();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    foreach (Guid? DeNghi_Id in lstDeNghi_Id)
                    {
                        DeNghi dn = context.DeNghis.Where(x => x.Id == DeNghi_Id).FirstOrDefault();
                        if (dn == null) continue;

                        List<DeNghiChiTiet> lstDNChiTiet = context.DeNghiChiTiets.Where(x => x.DeNghi_Id == DeNghi_Id).ToList();

                        //Tính tổng số lượng xuất kho
                        decimal? tongSoLuongXuatKho = lstDNChiTiet.Sum(x => x.SoLuongXuatKho);

                        // A DeNghi with no lines sums to 0 and gets Chua_Xuat_Hang. Example: two
                        // lines with SoLuong 10 and 5 and SoLuongXuatKho 10 and 0 sum to 10, so
                        // the comparison below decides.
                        if (tongSoLuongXuatKho == 0)
                        {
                            dn.TinhTrang = (int)EnumTinhTrangDeNghi.Chua_Xuat_Hang; // Chua Xuat Kho
                        }
                        else
                        {
                            //Kiểm tra số lượng đề nghị = số lượng xuất kho
                            var xuat1Phan = lstDNChiTiet.Any(x => x.SoLuong != x.SoLuongXuatKho);
                            // Any line whose SoLuong differs from its SoLuongXuatKho, in either
                            // direction, gives Xuat_1_Phan; in the example above the second line
                            // (5 against 0) does. A line delivered beyond its SoLuong also counts
                            // here. Only when every line matches exactly is the result
                            // Da_Xuat_Het.
                            if (xuat1Phan)
                                dn.TinhTrang = (int)EnumTinhTrangDeNghi.Xuat_1_Phan; // Xuat kho 1 phan
                            else
                                dn.TinhTrang = (int)EnumTinhTrangDeNghi.Da_Xuat_Het; //Xuat Kho het
                        }

                        // dn is already tracked, so Attach does nothing. Modified forces an update
                        // of every column even when TinhTrang did not change, so res is above 0
                        // whenever the row still exists.
                        context.DeNghis.Attach(dn);
                        context.Entry(dn).State = System.Data.Entity.EntityState.Modified;
                        int res = context.SaveChanges();
                        if (res > 0)
                        {
                            result.StatusCode = ServiceResponseStatusCode.Success;
                        }
                    }


                }
            }
            catch (Exception x)
            {
                result.Description = x.Message;
                result.StatusCode = ServiceResponseStatusCode.Error;
            }

            return result;
        }

        /// <summary>
        /// Applies the same status rule to one DeNghi object supplied by the caller. The object is
        /// attached to a new context and marked Modified, so every column of its row is overwritten
        /// with the values the object holds, not only TinhTrang. The object must therefore carry
        /// the full current data of the row.
        /// </summary>
        public ServiceResponse UpdateTinhTrangDeNghi(DeNghi denghi)
        {
            ServiceResponse result = new ServiceResponse();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    // A null argument does nothing and leaves the response status as constructed.
                    if (denghi != null)
                    {
                        List<DeNghiChiTiet> lstDNChiTiet = context.DeNghiChiTiets.Where(x => x.DeNghi_Id == denghi.Id).ToList();

                        //Tính tổng số lượng xuất kho
                        decimal? tongSoLuongXuatKho = lstDNChiTiet.Sum(x => x.SoLuongXuatKho);

                        if (tongSoLuongXuatKho == 0)
                        {
                            denghi.TinhTrang = (int)EnumTinhTrangDeNghi.Chua_Xuat_Hang; // Chua Xuat Kho
                        }
                        else
                        {
                            //Kiểm tra số lượng đề nghị = số lượng xuất kho
                            var xuat1Phan = lstDNChiTiet.Any(x => x.SoLuong != x.SoLuongXuatKho);
                            if (xuat1Phan)
                                denghi.TinhTrang = (int)EnumTinhTrangDeNghi.Xuat_1_Phan; // Xuat kho 1 phan
                            else
                                denghi.TinhTrang = (int)EnumTinhTrangDeNghi.Da_Xuat_Het; //Xuat Kho het
                        }

                        context.DeNghis.Attach(denghi);
                        context.Entry(denghi).State = System.Data.Entity.EntityState.Modified;
                        int res = context.SaveChanges();
                        if (res > 0)
                        {
                            result.StatusCode = ServiceResponseStatusCode.Success;
                        }
                    }

                }
            }
            catch (Exception x)
            {
                result.Description = x.Message;
                result.StatusCode = ServiceResponseStatusCode.Error;
            }

            return result;
        }

        /// <summary>
        /// Adds SoLuongGiaoHang to, or subtracts it from, SoLuongXuatKho of one line. The line must
        /// match all three of DeNghiChiTiet_Id, DeNghi_Id and ChatLieu_Id, so a stale material Id
        /// yields Error_NotExists with an empty Description.
        /// </summary>
        public ServiceResponse UpdateDeNghiSoLuongGiaoHang(RequestUpdateDeNghiChiTiet request)
        {
            ServiceResponse result = new ServiceResponse();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    DeNghiChiTiet current = context.DeNghiChiTiets.Where(x => x.Id == request.DeNghiChiTiet_Id
                    && x.DeNghi_Id == request.DeNghi_Id && x.ChatLieu_Id == request.ChatLieu_Id)
                        .FirstOrDefault();
                    if(current == null)
                    {
                        result.Description = "";
                        result.StatusCode = ServiceResponseStatusCode.Error_NotExists;
                        return result;
                    }
                    // Type is trimmed and must be exactly "+" or "-". Any other text leaves the
                    // quantity unchanged, but the row is still saved and the call reports Success,
                    // while a null Type throws and ends in Error. Example: 4 with "+" and 6 stores
                    // 10. No range is enforced, so 2 with "-" and 3 stores -1.
                    if (request.Type.Trim() == "+")
                    {
                        current.SoLuongXuatKho = current.SoLuongXuatKho + request.SoLuongGiaoHang;
                    }
                    else if(request.Type.Trim()== "-")
                    {
                        current.SoLuongXuatKho = current.SoLuongXuatKho - request.SoLuongGiaoHang;
                    }
                    context.DeNghiChiTiets.Attach(current);
                    context.Entry(current).State = System.Data.Entity.EntityState.Modified;
                    // TinhTrang of the DeNghi is not recomputed here; UpdateTinhTrangDeNghi
                    // derives it from these quantities.
                    int res = context.SaveChanges();
                    if (res > 0)
                    {
                        result.StatusCode = ServiceResponseStatusCode.Success;
                    }
                }
            }
            catch (Exception x)
            {
                result.Description = x.Message;
                result.StatusCode = ServiceResponseStatusCode.Error;
            }

            return result;
        }

        
        /// <summary>
        /// Returns the Id of the DeNghi with this exact SoChungTu, or Guid.Empty. SingleOrDefault
        /// throws when two rows share the number, and the empty catch turns that, like any database
        /// error, into Guid.Empty as well, so a caller cannot tell these cases from a missing
        /// number.
        /// </summary>
        public Guid GetIdBySoChungTu(string SoChungTu)
        {
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    DeNghi q = context.DeNghis.SingleOrDefault(p => p.SoChungTu == SoChungTu);
                    if (q != null) return q.Id;
                }
            }
            catch (Exception)
            {

            }

            return Guid.Empty;
        }

        /// <summary>
        /// Loads one DeNghi by Id. When none exists, the response keeps its initial StatusCode and
        /// ObjectValue is never set; unlike the update methods, no Error_NotExists is returned.
        /// </summary>
        public ServiceObjectRepsonse<DeNghi> GetDeNghiById(Guid Id)
        {
            ServiceObjectRepsonse<DeNghi> response = new ServiceObjectRepsonse<DeNghi>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    DeNghi q = context.DeNghis.SingleOrDefault(p => p.Id == Id);
                    if (q != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = q;
                    }
                }
            }
            catch (Exception x)
            {
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }

            return response;
        }

        /// <summary>
        /// Loads one DeNghiChiTiet by Id, with the same not-found behaviour as GetDeNghiById.
        /// </summary>
        public ServiceObjectRepsonse<DeNghiChiTiet> GetDeNghiChiTietById(Guid Id)
        {
            ServiceObjectRepsonse<DeNghiChiTiet> response = new ServiceObjectRepsonse<DeNghiChiTiet>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    DeNghiChiTiet q = context.DeNghiChiTiets.SingleOrDefault(p => p.Id == Id);
                    if (q != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        response.ObjectValue = q;
                    }
                }
            }
            catch (Exception x)
            {
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }

            return response;
        }

        /// <summary>
        /// Requests of the given branches dated in the whole-day range, newest first. A customer
        /// or staff filter of 0 means no filter on it. IsSendSMS tells whether an SMS line points
        /// at the request.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewDeNghi>> GetListDeNghi(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay, int KhachHang_Id, int NhanVien_Id, int NhanVienTK_Id, int NhanVienKD_Id)
        {
            // Widens the range to whole days: a TuNgay at 14:30 becomes 00:00:00 of that day, and
            // DenNgay becomes 23:59:59 of its day. A NgayChungTu inside that last second, such as
            // 23:59:59.5, falls outside the range.
            TuNgay = TuNgay.Date + new TimeSpan(00, 00, 00);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);

            ServiceObjectRepsonse<List<ViewDeNghi>> response = new ServiceObjectRepsonse<List<ViewDeNghi>>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    // All joins are left joins, so a DeNghi with no matching branch, customer,
                    // customer type or staff row still appears, with those names null. The
                    // customer type is reached through the customer row, so it is empty whenever
                    // the customer is. An empty ChiNhanh_Ids returns no rows, and ties on date are
                    // ordered by SoChungTu descending as text.
                    var lst = (from p in context.DeNghis
                               where p.NgayChungTu >= TuNgay && p.NgayChungTu <= DenNgay && ChiNhanh_Ids.Contains(p.ChiNhanh_Id.Value)
                               && (KhachHang_Id == 0 || p.KhachHang_Id == KhachHang_Id) && (NhanVien_Id == 0 || p.NhanVien_Id == NhanVien_Id)
                               && (NhanVienTK_Id == 0 || p.NhanVienThietKe_Id == NhanVienTK_Id) && (NhanVienKD_Id == 0 || p.NhanVienKinhDoanh_Id == NhanVienKD_Id)
                               join jcn in context.ChiNhanhs on p.ChiNhanh_Id equals jcn.Id into gcn
                               from cn in gcn.DefaultIfEmpty()
                               join jkh in context.DoiTuongs on p.KhachHang_Id equals jkh.Id into gkh
                               from kh in gkh.DefaultIfEmpty()
                               join jlkh in context.LoaiKhachHangs on kh.LoaiKhachHang equals jlkh.Id into glkh
                               from lkh in glkh.DefaultIfEmpty()
                               join jnv in context.DoiTuongs on p.NhanVien_Id equals jnv.Id into gnv
                               from nv in gnv.DefaultIfEmpty()
                               orderby p.NgayChungTu descending, p.SoChungTu descending
                               select new ViewDeNghi
                               {
                                   // IsSendSMS is computed by an EXISTS subquery for each row,
                                   // inside the same SQL statement.
                                   Id = p.Id,
                                   MaChiNhanh = cn.Ma,
                                   KhachHang_Id = p.KhachHang_Id ?? 0,
                                   IsSendSMS = context.SMSMsgChiTiets.Any(x => x.DeNghi_Id == p.Id),
                                   SoChungTu = p.SoChungTu,
                                   NgayChungTu = p.NgayChungTu,
                                   LoaiKhachHang = lkh.Ten,
                                   TenKhachHang = kh.Ten,
                                   TenNhanVien = nv.Ten,
                                   TienHang = p.TienHang ?? 0,
                                   TienThue = p.TienThue ?? 0,
                                   ThanhTien = p.ThanhTien ?? 0,
                                   DatCoc = p.DatCoc ?? 0,
                                   DatCocTMCK = p.DatCocTMCK,
                                   XuatHoaDon = p.XuatHoaDon ?? false,
                                   TinhTrang = p.TinhTrang,
                                   NguoiDatHang = p.NguoiDatHang,
                                   ThoiGianGiaoHang = p.ThoiGianGiaoHang,
                                   DienGiai = p.DienGiai
                               }).ToList();
                    response.StatusCode = ServiceResponseStatusCode.Success;
                    response.ObjectValue = lst;
                }
            }
            catch (Exception x)
            {
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }

        /// <summary>
        /// As GetListDeNghi, keeping only requests not yet fully delivered (TinhTrang other than 2).
        /// </summary>
        public ServiceObjectRepsonse<List<ViewDeNghi>> GetListDeNghiOpen(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay, int KhachHang_Id, int NhanVien_Id, int NhanVienTK_Id, int NhanVienKD_Id)
        {
            // The base query, including its whole-day widening, runs first; the filter is applied
            // in memory to the returned list. An Error response passes through with its status and
            // message.
            ServiceObjectRepsonse<List<ViewDeNghi>> response = GetListDeNghi(ChiNhanh_Ids, TuNgay, DenNgay, KhachHang_Id, NhanVien_Id, NhanVienTK_Id, NhanVienKD_Id);
            if (response.ObjectValue != null)
                response.ObjectValue = response.ObjectValue.Where(x => x.TinhTrang != (int)EnumTinhTrangDeNghi.Da_Xuat_Het).ToList();
            return response;
        }

        /// <summary>
        /// The lines of a request in LineNo order, with material, printer and staff names; a
        /// missing row leaves its name empty. SoLuongConLai is SoLuong less SoLuongXuatKho.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewDeNghiChiTiet>> GetListDeNghiChiTiet(Guid DeNghi_Id)
        {
            // Builds one row per DeNghiChiTiet of the DeNghi in a single SQL query; an unknown
            // DeNghi_Id gives an empty list with Success.
            ServiceObjectRepsonse<List<ViewDeNghiChiTiet>> response = new ServiceObjectRepsonse<List<ViewDeNghiChiTiet>>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    // The completion and check staff are looked up in DoiTuongs through separate
                    // left joins, so each name can be missing on its own. SoLuongConLai is
                    // computed in the query with a null SoLuong taken as 0: SoLuong 10 with 4
                    // delivered gives 6, and a null SoLuong with 4 delivered gives -4.
                    var lst = (from x in context.DeNghiChiTiets
                               where x.DeNghi_Id == DeNghi_Id
                               join jcl in context.ChatLieus on x.ChatLieu_Id equals jcl.Id into gcl
                               from cl in gcl.DefaultIfEmpty()
                               join jmi in context.LoaiMayIns on x.LoaiMayIn_Id equals jmi.Id into gmi
                               from mi in gmi.DefaultIfEmpty()
                               join jht in context.DoiTuongs on x.NhanVienHoanTat_Id equals jht.Id into ght
                               from ht in ght.DefaultIfEmpty()
                               join jkh in context.DoiTuongs on x.NhanVienKiemHang_Id equals jkh.Id into gkh
                               from kh in gkh.DefaultIfEmpty()
                               orderby x.LineNo
                               select new ViewDeNghiChiTiet
                               {
                                   LineNo = x.LineNo,
                                   Id = x.Id,
                                   NoiDungIn = x.NoiDungIn,
                                   GiaCong = x.GiaCong,
                                   ChatLieu_Id = x.ChatLieu_Id ?? 0,
                                   MaChatLieu = cl.Ma,
                                   TenChatLieu = cl.Ten,
                                   KhoIn = x.KhoIn ?? 0,
                                   ChieuDai = x.ChieuDai ?? 0,
                                   SoLuong = x.SoLuong ?? 0,
                                   TinhDonGiaTheoM2 = x.TinhDonGiaTheoM2,
                                   SoM2 = x.SoM2 ?? 0,
                                   DonGia = x.DonGia ?? 0,
                                   TienHang = x.TienHang,
                                   TyLeThue = x.TyLeThue,
                                   TienThue = x.TienThue,
                                   ThanhTien = x.ThanhTien ?? 0,
                                   SoLuongXuatKho = x.SoLuongXuatKho,
                                   SoLuongConLai = (x.SoLuong ?? 0) - x.SoLuongXuatKho,
                                   LoaiMayIn_Id = x.LoaiMayIn_Id,
                                   TenLoaiMayIn = mi.Ten,
                                   IsInHoanTat = x.IsInHoanTat,
                                   NhanVienHoanTat_Id = x.NhanVienHoanTat_Id,
                                   TenNhanVienHoanTat = ht.Ten,
                                   ThoiGianHoanTat = x.ThoiGianHoanTat,
                                   IsDaKiemHang = x.IsDaKiemHang,
                                   NhanVienKiemHang_Id = x.NhanVienKiemHang_Id,
                                   TenNhanVienKiemHang = kh.Ten,
                                   ThoiGianKiemHang = x.ThoiGianKiemHang,
                                   GhiChu = x.Ghichu,
                                   LSX_SoLuong = x.LSX_SoLuong,
                                   LSX_BuHao = x.LSX_BuHao,
                                   LSX_KhoIn = x.LSX_KhoIn,
                                   LSX_LoaiGiay = x.LSX_LoaiGiay,
                                   LSX_TuTro = x.LSX_TuTro,
                                   LSX_TroNhip = x.LSX_TroNhip,
                                   LSX_InAB = x.LSX_InAB,
                                   LSX_SoMau = x.LSX_SoMau,
                                   LSX_CMYK = x.LSX_CMYK,
                                   LSX_MauFa = x.LSX_MauFa,
                                   LSX_TheoMau = x.LSX_TheoMau,
                                   LSX_DuMuc = x.LSX_DuMuc,
                                   LSX_XemBai = x.LSX_XemBai,
                                   LSX_KemGhi = x.LSX_KemGhi,
                                   LSX_KemPhoi = x.LSX_KemPhoi,
                                   LSX_MangBong = x.LSX_MangBong,
                                   LSX_MangMo = x.LSX_MangMo,
                                   LSX_CanKeo = x.LSX_CanKeo,
                                   LSX_BeDoMi = x.LSX_BeDoMi,
                                   LSX_Cat = x.LSX_Cat,
                                   LSX_Be = x.LSX_Be,
                                   LSX_Can = x.LSX_Can,
                                   LSX_Dan = x.LSX_Dan,
                                   LSX_KH_CoSan = x.LSX_KH_CoSan,
                                   LSX_KH_CuaKhach = x.LSX_KH_CuaKhach,
                                   LSX_KH_Moi = x.LSX_KH_Moi,
                                   LSX_GhiChu = x.LSX_GhiChu
                               }).ToList();
                    response.StatusCode = ServiceResponseStatusCode.Success;
                    response.ObjectValue = lst;
                }
            }
            catch (Exception x)
            {
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }

        /// <summary>
        /// As GetListDeNghiChiTiet, keeping only the lines not yet fully delivered (SoLuongConLai
        /// above 0).
        /// </summary>
        public ServiceObjectRepsonse<List<ViewDeNghiChiTiet>> GetListDeNghiChiTietOpen(Guid DeNghi_Id)
        {
            // Lines with SoLuongConLai of 0 or below drop out, including lines delivered beyond
            // their SoLuong. An Error response passes through unfiltered.
            ServiceObjectRepsonse<List<ViewDeNghiChiTiet>> response = GetListDeNghiChiTiet(DeNghi_Id);
            if (response.ObjectValue != null)
                response.ObjectValue = response.ObjectValue.Where(x => x.SoLuongConLai > 0).ToList();
            return response;
        }

        /// <summary>
        /// Request lines not yet printed (IsInHoanTat false) whose printer is in LoaiMayIn_Ids, for
        /// the production desk. A customer or address Id of 0 means no filter on it.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewXuLyDeNghi>> GetListDeNghiChiTiet_ChuaHoanTat(List<int> LoaiMayIn_Ids, int KhachHang_Id, int DiaChiGiaoHang_Id)
        {
            // The date arguments are null because, when IsInHoanTat is false, the date condition
            // of the query is short-circuited and never compares them.
            return GetListXuLyDeNghi(LoaiMayIn_Ids, false, null, null, KhachHang_Id, DiaChiGiaoHang_Id);
        }

        /// <summary>
        /// Request lines already printed (IsInHoanTat true) and completed in the whole-day range,
        /// with the same filters as GetListDeNghiChiTiet_ChuaHoanTat.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewXuLyDeNghi>> GetListDeNghiChiTiet_DaHoanTat(List<int> LoaiMayIn_Ids, DateTime TuNgay, DateTime DenNgay, int KhachHang_Id, int DiaChiGiaoHang_Id)
        {
            // TuNgay is cut to midnight and DenNgay extended to 23:59:59 of its day, the same
            // whole-day range that GetListDeNghi uses.
            return GetListXuLyDeNghi(LoaiMayIn_Ids, true, TuNgay.Date, DenNgay.Date + new TimeSpan(23, 59, 59), KhachHang_Id, DiaChiGiaoHang_Id);
        }

        /// <summary>
        /// Shared query of the two lists above. Not-completed lines ignore the dates; completed lines
        /// are filtered on ThoiGianHoanTat. Rows come oldest request first, then by line.
        /// </summary>
        private ServiceObjectRepsonse<List<ViewXuLyDeNghi>> GetListXuLyDeNghi(List<int> LoaiMayIn_Ids, bool IsInHoanTat, DateTime? TuNgay, DateTime? DenNgay, int KhachHang_Id, int DiaChiGiaoHang_Id)
        {
            ServiceObjectRepsonse<List<ViewXuLyDeNghi>> response = new ServiceObjectRepsonse<List<ViewXuLyDeNghi>>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    // Lines are inner-joined to DeNghis, so a line without a header row is left
                    // out, and the customer and address filters then apply to that header.
                    // LoaiMayIn_Ids.Contains becomes an IN list, so an empty list yields no rows.
                    // Both completion time bounds are inclusive.
                    var lst = (from x in context.DeNghiChiTiets
                               where x.IsInHoanTat == IsInHoanTat && LoaiMayIn_Ids.Contains(x.LoaiMayIn_Id)
                               && (!IsInHoanTat || (x.ThoiGianHoanTat >= TuNgay && x.ThoiGianHoanTat <= DenNgay))
                               join p in context.DeNghis on x.DeNghi_Id equals p.Id
                               where (KhachHang_Id == 0 || p.KhachHang_Id == KhachHang_Id) && (DiaChiGiaoHang_Id == 0 || p.DiaChiGiaoHang_Id == DiaChiGiaoHang_Id)
                               join jcn in context.ChiNhanhs on p.ChiNhanh_Id equals jcn.Id into gcn
                               from cn in gcn.DefaultIfEmpty()
                               join jkh in context.DoiTuongs on p.KhachHang_Id equals jkh.Id into gkh
                               from kh in gkh.DefaultIfEmpty()
                               join jnv in context.DoiTuongs on p.NhanVien_Id equals jnv.Id into gnv
                               from nv in gnv.DefaultIfEmpty()
                               join jcl in context.ChatLieus on x.ChatLieu_Id equals jcl.Id into gcl
                               from cl in gcl.DefaultIfEmpty()
                               join jmi in context.LoaiMayIns on x.LoaiMayIn_Id equals jmi.Id into gmi
                               from mi in gmi.DefaultIfEmpty()
                               orderby p.NgayChungTu, p.SoChungTu, x.LineNo
                               select new ViewXuLyDeNghi
                               {
                                   // Id carries the DeNghi Id and IdDetails the line Id; every row
                                   // starts with Chon false.
                                   Chon = false,
                                   Id = p.Id,
                                   MaChiNhanh = cn.Ma,
                                   LineNo = x.LineNo,
                                   IdDetails = x.Id,
                                   ChatLieu_Id = x.ChatLieu_Id ?? 0,
                                   SoChungTu = p.SoChungTu,
                                   NgayChungTu = p.NgayChungTu,
                                   TenKhachHang = kh.Ten,
                                   DiaChiGiaoHang = p.DiaChiGiaoHang,
                                   TenNhanVienLap = nv.Ten,
                                   NoiDungIn = x.NoiDungIn,
                                   GiaCong = x.GiaCong,
                                   MaChatLieu = cl.Ma,
                                   TenChatLieu = cl.Ten,
                                   KhoIn = x.KhoIn ?? 0,
                                   ChieuDai = x.ChieuDai ?? 0,
                                   SoLuong = x.SoLuong ?? 0,
                                   SoM2 = x.SoM2 ?? 0,
                                   TenLoaiMayIn = mi.Ten,
                                   NguoiDatHang = p.NguoiDatHang,
                                   ThoiGianGiaoHang = p.ThoiGianGiaoHang,
                                   GhiChu = x.Ghichu,
                                   DuongDanThuMuc = p.DuongDanThuMuc
                               }).ToList();
                    response.StatusCode = ServiceResponseStatusCode.Success;
                    response.ObjectValue = lst;
                }
            }
            catch (Exception x)
            {
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }

        /// <summary>
        /// Totals SoM2 and SoLuong per material over DeNghiChiTiet lines whose own NgayThang and
        /// ChiNhanh_Id pass the filters; the date and branch of the header are not consulted. Null
        /// quantities count as 0, and lines with no material group under ChatLieu_Id 0. The date
        /// range is widened to whole days as in GetListDeNghi.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewBaoCaoHangMucDeNghi>> GetBaoCaoHangMucDeNghi(List<int> ChiNhanh_Ids, DateTime TuNgay, DateTime DenNgay)
        {
            TuNgay = TuNgay.Date + new TimeSpan(00, 00, 00);
            DenNgay = DenNgay.Date + new TimeSpan(23, 59, 59);

            ServiceObjectRepsonse<List<ViewBaoCaoHangMucDeNghi>> response = new ServiceObjectRepsonse<List<ViewBaoCaoHangMucDeNghi>>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    // Grouping and sums run in SQL, and ToList materialises the groups, so lst is
                    // an in-memory list.
                    List<ViewBaoCaoHangMucDeNghi> lst = context.DeNghiChiTiets.Where(x => x.NgayThang >= TuNgay && x.NgayThang <= DenNgay
                    && ChiNhanh_Ids.Contains(x.ChiNhanh_Id.Value))
                        .GroupBy(a => a.ChatLieu_Id)
                        .Select(a => new ViewBaoCaoHangMucDeNghi()
                        {
                            SoM2 = a.Sum(b => b.SoM2 ?? 0),
                            SoLuong = a.Sum(b => b.SoLuong ?? 0),
                            ChatLieu_Id = a.Key ?? 0
                        }).ToList();
                    // Because lst is in memory, this join runs in LINQ to Objects and reads the
                    // whole ChatLieus table from the database. A group with no material row, such
                    // as ChatLieu_Id 0, gets an empty code and name. Example: two lines of
                    // material 7 with SoM2 1.5 and 2 and SoLuong 3 and 1 give one row with SoM2
                    // 3.5 and SoLuong 4.
                    var result = from t0 in lst
                                 join t5 in context.ChatLieus on t0.ChatLieu_Id equals t5.Id into gt5
                                 from jt5 in gt5.DefaultIfEmpty()
                                 select new ViewBaoCaoHangMucDeNghi()
                                 {
                                     MaChatLieu = jt5 != null ? jt5.Ma : "",
                                     TenChatLieu = jt5 != null ? jt5.Ten : "",
                                     ChatLieu_Id = t0.ChatLieu_Id,
                                     SoM2 = t0.SoM2,
                                     SoLuong = t0.SoLuong,
                                 };
                    if(result != null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Success;
                        // ToList runs the in-memory join; the rows keep the order of the grouped
                        // list, which the query does not sort.
                        response.ObjectValue = result.ToList();
                    }
                }
            }
            catch (Exception x)
            {
                response.Description = x.Message;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }
            return response;
        }

        /// <summary>
        /// Builds the print rows for one DeNghi, repeating the header fields on each line row. With
        /// IsTongHop the lines are merged by material, size and price. A missing DeNghi gives
        /// Error_NotExists with no message.
        /// </summary>
        public ServiceObjectRepsonse<List<ViewReportPhieuDeNghi>> GetDataPhieuDeNghi(Guid DeNghi_Id, bool IsTongHop)
        {
            ServiceObjectRepsonse<List<ViewReportPhieuDeNghi>> response = new ServiceObjectRepsonse<List<ViewReportPhieuDeNghi>>();
            try
            {
                using (QUARIRELEntities context = new QUARIRELEntities())
                {
                    DeNghi donhang = context.DeNghis.FirstOrDefault(x => x.Id == DeNghi_Id);
                    if (donhang == null)
                    {
                        response.StatusCode = ServiceResponseStatusCode.Error_NotExists;
                        return response;
                    }
                    var ngayChungTu = donhang.NgayChungTu;
                    var nguoilap = context.DoiTuongs.FirstOrDefault(x => x.Id == donhang.NhanVien_Id);
                    var khachhang = context.DoiTuongs.FirstOrDefault(x => x.Id == donhang.KhachHang_Id);
                    var tenKhachHang = khachhang != null ? khachhang.Ten : null;
                    var dienThoaiKhachHang = khachhang != null ? khachhang.DienThoai : null;
                    string nvkd = "";
                    string nvtk = "";
                    // The nvkd and nvtk names are looked up only for a non-zero Id. An Id with no
                    // DoiTuongs row makes FirstOrDefault return null, so reading Ten throws and
                    // the method ends in Error.
                    if ((donhang.NhanVienKinhDoanh_Id ?? 0) != 0) nvkd = context.DoiTuongs.FirstOrDefault(x => x.Id == donhang.NhanVienKinhDoanh_Id).Ten;
                    if ((donhang.NhanVienThietKe_Id ?? 0) != 0) nvtk = context.DoiTuongs.FirstOrDefault(x => x.Id == donhang.NhanVienThietKe_Id).Ten;

                    // This is an inner join, so lines whose material is missing are dropped from
                    // the slip. The nguoilap object must be found, or building the rows throws; a
                    // missing customer leaves its name and phone empty.
                    var lst = (from x in context.DeNghiChiTiets.Where(x => x.DeNghi_Id == donhang.Id)
                                   join y in context.ChatLieus on x.ChatLieu_Id equals y.Id
                                   select new ViewReportPhieuDeNghi
                                   {
                                       SoChungTu = donhang.SoChungTu,
                                       NgayChungTu = ngayChungTu.Value,
                                       TenKhachHang = tenKhachHang,
                                       DiaChiKhachHang = donhang.DiaChiGiaoHang,
                                       DienThoaiKhachHang = dienThoaiKhachHang,
                                       DienGiai = donhang.DienGiai,
                                       NguoiDatHang = donhang.NguoiDatHang,
                                       MaCT = donhang.MaCT,
                                       ThoiGianGiaoHang = donhang.ThoiGianGiaoHang,
                                       NguoiLap = nguoilap.Ten,
                                       DienThoaiNguoiLap = nguoilap.DienThoai,
                                       TenNVKD = nvkd,
                                       TenNVTK = nvtk,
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
                    // Rows with equal TenChatLieu, ChieuDai, KhoIn and DonGia merge into one with
                    // summed SoLuong, SoM2 and ThanhTien, LineNo 0 and blank NoiDungIn and
                    // GiaCong. Example: two lines of one material, 2 by 1.2 at price 50, with
                    // SoLuong 3 and 4 become one row with SoLuong 7. Groups keep the order of
                    // their first line. The key uses the material name, so different materials
                    // that share a name also merge.
                    if (IsTongHop)
                    {
                        lst = lst.GroupBy(x => new { x.TenChatLieu, x.ChieuDai, x.KhoIn, x.DonGia })
                            .Select(g => new ViewReportPhieuDeNghi()
                            {
                                SoChungTu = donhang.SoChungTu,
                                NgayChungTu = ngayChungTu.Value,
                                TenKhachHang = tenKhachHang,
                                DiaChiKhachHang = donhang.DiaChiGiaoHang,
                                DienThoaiKhachHang = dienThoaiKhachHang,
                                DienGiai = donhang.DienGiai,
                                NguoiDatHang = donhang.NguoiDatHang,
                                MaCT = donhang.MaCT,
                                ThoiGianGiaoHang = donhang.ThoiGianGiaoHang,
                                NguoiLap = nguoilap.Ten,
                                DienThoaiNguoiLap = nguoilap.DienThoai,
                                TenNVKD = nvkd,
                                TenNVTK = nvtk,
                                LineNo = 0,

                                TenChatLieu = g.Key.TenChatLieu,
                                KhoIn = g.Key.KhoIn,
                                ChieuDai = g.Key.ChieuDai,
                                SoLuong = g.Sum(x => x.SoLuong),
                                SoM2 = g.Sum(x => x.SoM2),
                                DonGia = g.Key.DonGia,
                                ThanhTien = g.Sum(x => x.ThanhTien),
                                NoiDungIn = "",
                                GiaCong = "",
                            }).ToList();
                    }
                    // Success is set even when the DeNghi has no lines, with an empty list.
                    response.ObjectValue = lst;
                    response.StatusCode = ServiceResponseStatusCode.Success;
                }
            }
            catch (Exception x)
            {
                // Unlike the other methods, the Description here appends the stack trace to the
                // exception message.
                response.Description = x.Message + x.StackTrace;
                response.StatusCode = ServiceResponseStatusCode.Error;
            }

            return response;
        }
    }
}
