/*
 * Turns lists of row objects, or a single cash voucher, into Crystal Reports documents and shows
 * each one in a modal Frm_ViewReport window. The list-based Print methods share one path. They
 * reflect the list into a DataTable with LINQToDataTable and stop with a no-data description if it
 * has no rows. They then bind the table to a report class, fill header parameters from the branch
 * record returned by ClientService and from the first table row, and open the viewer. The two
 * voucher methods skip the table and pass every field as a parameter. Every Print method reports
 * through a ServiceObjectRepsonse, and any exception becomes InternalServerError carrying the
 * exception message.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;

namespace WIN_PROJECT.BaoCao
{
    /// <summary>
    /// Has no fields. The two static helpers need no instance, while each Print method creates its
    /// own ClientService and viewer form on every call.
    /// </summary>
    public class PrintReport
    {
        /// <summary>
        /// Builds a DataTable whose columns mirror the public properties of the first element's
        /// runtime type, then adds one row per element. A null list gives an empty table with no
        /// columns, and an empty list does the same, so callers can test Rows.Count for both.
        /// </summary>
        public static DataTable LINQToDataTable<T>(List<T> varlist)
        {
            DataTable dtReturn = new DataTable();

            // column names 
            System.Reflection.PropertyInfo[] oProps = null;

            // Returning here instead of looping keeps a null list from throwing; callers then see
            // zero rows and print nothing.
            if (varlist == null) return dtReturn;

            foreach (T rec in varlist)
            {
                // Use reflection to get property names, to create table, Only first time, others will follow 
                if (oProps == null)
                {
                    // Columns are taken from the first element only and reused for every later
                    // one. If that first element is null, GetType throws. A later element of an
                    // unrelated type makes GetValue throw.
                    oProps = rec.GetType().GetProperties();
                    foreach (System.Reflection.PropertyInfo pi in oProps)
                    {
                        Type colType = pi.PropertyType;

                        // DataColumn cannot take a Nullable<T> type, so int? becomes an int
                        // column, and a null value is stored as DBNull below.
                        if ((colType.IsGenericType) && (colType.GetGenericTypeDefinition()
                        == typeof(Nullable<>)))
                        {
                            colType = colType.GetGenericArguments()[0];
                        }

                        // Column names are the property names, which is why the Print methods can
                        // read fields such as NgayChungTu or NguoiLap by name from the first row.
                        dtReturn.Columns.Add(new DataColumn(pi.Name, colType));
                    }
                }

                DataRow dr = dtReturn.NewRow();

                foreach (System.Reflection.PropertyInfo pi in oProps)
                {
                    // A null property value is written as DBNull.Value, because the column types
                    // here reject a plain null; the getter runs twice per non-null value.
                    dr[pi.Name] = pi.GetValue(rec, null) == null ? DBNull.Value : pi.GetValue
                    (rec, null);
                }

                dtReturn.Rows.Add(dr);
            }
            return dtReturn;
        }
        /// <summary>
        /// Adds one discrete parameter to a viewer's own parameter collection, with both name and
        /// value trimmed. The Print methods below clear that collection and set values on the
        /// report document instead.
        /// </summary>
        public static void AddParameter(CrystalDecisions.Windows.Forms.CrystalReportViewer obj, string strName, string strValue)
        {
            ParameterDiscreteValue discrete_value = new ParameterDiscreteValue();
            discrete_value.Value = strValue.Trim();

            ParameterField field = new ParameterField();
            field.Name = strName.Trim();
            field.CurrentValues.Add(discrete_value);
            field.HasCurrentValue = true;
            obj.ParameterFieldInfo.Add(field);
        }
        /// <summary>
        /// Prints a quotation from a list that must really be a List&lt;ViewReportPhieuBaoGia&gt;;
        /// the reflected table needs NgayChungTu and NguoiLap columns. The printed total adds 10
        /// percent tax on top of the sum of ThanhTien.
        /// </summary>
        public ServiceObjectRepsonse<string> PrintPhieuBaoGia<T>(int ChiNhanh_Id, List<T> data)
        {
            var response = new ServiceObjectRepsonse<string>();
            try
            {
                #region BIND DATA
                var dt = LINQToDataTable(data);
                // An empty list gives zero rows. The method then returns only this description,
                // and StatusCode keeps whatever value the new response started with, so callers
                // cannot read it as Success.
                if (dt.Rows.Count <= 0)
                {
                    response.Description = "Không có dữ liệu!";
                    return response;
                }
                string ErrInfo = "";
                var crReportDocument = new WIN_PROJECT.BaoCao.Rpt.Rpt_PhieuBaoGia();
                var frm = new Frm_ViewReport();
                crReportDocument.SetDataSource(dt);
                #region Parameter
                var _ClientService = new ClientService();
                // ObjectValue is used without a check. If the branch lookup yields null, the
                // property reads below throw, and the catch turns that into InternalServerError.
                ChiNhanh _chinhanh = _ClientService.GetChiNhanhById(ChiNhanh_Id).ObjectValue;
                crReportDocument.SetParameterValue("RTenChiNhanh", _chinhanh.Ten);
                crReportDocument.SetParameterValue("RDiaChi", _chinhanh.DiaChi);
                crReportDocument.SetParameterValue("RDienThoai", _chinhanh.DienThoai);
                crReportDocument.SetParameterValue("RFax", _chinhanh.Fax);
                crReportDocument.SetParameterValue("REmail", _chinhanh.Email);
                crReportDocument.SetParameterValue("RWebsite", _chinhanh.Website);
                crReportDocument.SetParameterValue("RMST", _chinhanh.MaSoThue);
                // Header values come from the first row only, so every row is expected to carry
                // the same document date and author. A missing column makes the DataRow indexer
                // throw.
                crReportDocument.SetParameterValue("RNgayThang", dt.Rows[0]["NgayChungTu"]);
                crReportDocument.SetParameterValue("RNguoiLapPhieu", dt.Rows[0]["NguoiLap"]);
                // The as-cast yields null for any other list type, and Sum then throws
                // ArgumentNullException, which ends in the catch block.
                var resultTMP = data as List<ViewReportPhieuBaoGia>;
                var TongCong = resultTMP.Sum(x => x.ThanhTien);
                // Tax is 10 percent of the total, rounded to whole units with halves going up. For
                // example, a total of 1,234,565 gives 123,456.5, which rounds to 123,457, so
                // ThanhToan becomes 1,358,022.
                var TienThue = Math.Round(TongCong * 10 / 100, 0, MidpointRounding.AwayFromZero);
                var ThanhToan = TongCong + TienThue;
                crReportDocument.SetParameterValue("RTienThue", TienThue);
                // The RTongCong parameter receives the amount including tax, not the pre-tax sum.
                crReportDocument.SetParameterValue("RTongCong", ThanhToan);
                var toword = Untils.MonneyChar.ToString(ThanhToan);
                // MonneyChar's text has only its first character upper-cased, so "abc" prints as
                // "Abc". An empty result is passed as an empty string, because Substring(0, 1)
                // would throw on it.
                if (toword.Length > 0)
                    crReportDocument.SetParameterValue("RThanhTienBangChu", toword.Substring(0, 1).ToUpper() + toword.Substring(1));
                else
                    crReportDocument.SetParameterValue("RThanhTienBangChu", "");
                frm.ReportViewer.ReportSource = crReportDocument;
                // Clearing the viewer's parameter list and reusing values on refresh lets the
                // values already set on the document stand, instead of the viewer asking for them
                // again.
                frm.ReportViewer.ParameterFieldInfo.Clear();
                frm.ReportViewer.ReuseParameterValuesOnRefresh = true;
                frm._LoaiChungTu = LoaiChungTu.PHIEU_BAO_GIA_BAN;
                // ShowDialog blocks until the user closes the viewer, so Success below is reported
                // only after the window is gone.
                frm.ShowDialog();
                frm.Dispose();

                #endregion

                #endregion

                response.StatusCode = ServiceResponseStatusCode.Success;
                response.Description = ErrInfo;
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.InternalServerError;
            }
            return response;
        }
        /// <summary>
        /// Prints a delivery note from a List&lt;ViewReportPhieuGiaoHang&gt;. isShowDonGia is
        /// passed straight to the report as RIsShowDG, and the first row must also carry
        /// DaThanhToan, ConLai and DienThoaiNguoiLap columns.
        /// </summary>
        public ServiceObjectRepsonse<string> PrintPhieuGiaoHang<T>(int ChiNhanh_Id, List<T> data, bool isShowDonGia)
        {
            var response = new ServiceObjectRepsonse<string>();
            try
            {
                #region BIND DATA
                var dt = LINQToDataTable(data);
                // Zero rows return only the no-data description, without setting a status code.
                if (dt.Rows.Count <= 0)
                {
                    response.Description = "Không có dữ liệu!";
                    return response;
                }
                string ErrInfo = "";
                var crReportDocument = new Rpt_PhieuGiaoHang();
                var frm = new Frm_ViewReport();
                crReportDocument.SetDataSource(dt);
                #region Parameter
                var _ClientService = new ClientService();
                ChiNhanh _chinhanh = _ClientService.GetChiNhanhById(ChiNhanh_Id).ObjectValue;
                crReportDocument.SetParameterValue("RTenChiNhanh", _chinhanh.Ten);
                crReportDocument.SetParameterValue("RDiaChi", _chinhanh.DiaChi);
                crReportDocument.SetParameterValue("RDienThoai", _chinhanh.DienThoai);
                crReportDocument.SetParameterValue("RFax", _chinhanh.Fax);
                crReportDocument.SetParameterValue("REmail", _chinhanh.Email);
                crReportDocument.SetParameterValue("RWebsite", _chinhanh.Website);
                crReportDocument.SetParameterValue("RIsShowDG", isShowDonGia);
                // Paid and remaining amounts are read from the first row, so each row of one note
                // is expected to repeat the same values.
                crReportDocument.SetParameterValue("DaThanhToan", dt.Rows[0]["DaThanhToan"]);
                crReportDocument.SetParameterValue("ConLai", dt.Rows[0]["ConLai"]);
                crReportDocument.SetParameterValue("RNgayThang", dt.Rows[0]["NgayChungTu"]);
                crReportDocument.SetParameterValue("RNguoiLapPhieu", dt.Rows[0]["NguoiLap"]);
                crReportDocument.SetParameterValue("RDienThoaiNguoiLap", dt.Rows[0]["DienThoaiNguoiLap"]);
                var resultTMP = data as List<ViewReportPhieuGiaoHang>;
                // Unlike the quotation, no tax is added here: the words describe the plain sum of
                // ThanhTien over all items.
                var TongCong = resultTMP.Sum(x => x.ThanhTien);
                var ThanhToan = Untils.MonneyChar.ToString(TongCong);
                // The same capitalisation rule as the quotation applies: only the first character
                // is raised, and an empty text is kept empty.
                if (ThanhToan.Length > 0)
                    crReportDocument.SetParameterValue("RThanhTienBangChu", ThanhToan.Substring(0, 1).ToUpper() + ThanhToan.Substring(1));
                else
                    crReportDocument.SetParameterValue("RThanhTienBangChu", "");
                frm.ReportViewer.ReportSource = crReportDocument;
                frm.ReportViewer.ParameterFieldInfo.Clear();
                frm.ReportViewer.ReuseParameterValuesOnRefresh = true;
                // The viewer is tagged with this document kind before ShowDialog, because the
                // modal call blocks until the form closes.
                frm._LoaiChungTu = LoaiChungTu.PHIEU_XUAT_BAN;
                frm.ShowDialog();
                frm.Dispose();
                #endregion

                #endregion

                response.StatusCode = ServiceResponseStatusCode.Success;
                response.Description = ErrInfo;
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.InternalServerError;
            }
            return response;
        }
        /// <summary>
        /// Prints a request form whose layout depends on IsInCoDonGia. The first row must provide
        /// NgayChungTu, TenNVKD, TenNVTK, NguoiLap and DienThoaiNguoiLap.
        /// </summary>
        public ServiceObjectRepsonse<string> PrintPhieuDeNghi<T>(int ChiNhanh_Id, List<T> data, bool IsInCoDonGia)
        {
            var response = new ServiceObjectRepsonse<string>();
            try
            {
                #region BIND DATA
                var dt = LINQToDataTable(data);
                if (dt.Rows.Count <= 0)
                {
                    response.Description = "Không có dữ liệu!";
                    return response;
                }
                string ErrInfo = "";
                ReportClass crReportDocument;
                // Both layouts are handled through the ReportClass base type, so the parameter
                // calls below are identical for them and both must define the same parameter
                // names.
                if (IsInCoDonGia)
                {
                    crReportDocument = new Rpt.Rpt_PhieuDeNghi_CoDonGia();
                }
                else
                {
                    crReportDocument = new Rpt.Rpt_PhieuDeNghi();
                }
                var frm = new Frm_ViewReport();
                crReportDocument.SetDataSource(dt);
                #region Parameter
                var _ClientService = new ClientService();
                ChiNhanh _chinhanh = _ClientService.GetChiNhanhById(ChiNhanh_Id).ObjectValue;
                crReportDocument.SetParameterValue("RTenChiNhanh", _chinhanh.Ten);
                crReportDocument.SetParameterValue("RDiaChi", _chinhanh.DiaChi);
                crReportDocument.SetParameterValue("RDienThoai", _chinhanh.DienThoai);
                crReportDocument.SetParameterValue("RFax", _chinhanh.Fax);
                crReportDocument.SetParameterValue("REmail", _chinhanh.Email);
                crReportDocument.SetParameterValue("RWebsite", _chinhanh.Website);
                crReportDocument.SetParameterValue("RNgayThang", dt.Rows[0]["NgayChungTu"]);
                crReportDocument.SetParameterValue("RNhanVienKinhDoanh", dt.Rows[0]["TenNVKD"]);
                crReportDocument.SetParameterValue("RNhanVienThietKe", dt.Rows[0]["TenNVTK"]);
                crReportDocument.SetParameterValue("RNguoiLap", dt.Rows[0]["NguoiLap"]);
                crReportDocument.SetParameterValue("RDienThoaiNguoiLap", dt.Rows[0]["DienThoaiNguoiLap"]);
                // This lookup reads Session.currentNguoiDung.Id. It therefore needs a signed-in
                // user, and if that is null the method fails into the catch block.
                var nv = new DoiTuongService().GetNhanVienById(Session.currentNguoiDung.Id);
                var resultTMP = data as List<ViewReportPhieuDeNghi>;
                // The amount in words is always blank for this form, whichever layout is chosen.
                crReportDocument.SetParameterValue("RThanhTienBangChu", "");
                frm.ReportViewer.ReportSource = crReportDocument;
                frm.ReportViewer.ParameterFieldInfo.Clear();
                frm.ReportViewer.ReuseParameterValuesOnRefresh = true;
                frm._LoaiChungTu = LoaiChungTu.PHIEU_XUAT_BAN;
                frm.ShowDialog();
                frm.Dispose();

                #endregion

                #endregion

                response.StatusCode = ServiceResponseStatusCode.Success;
                response.Description = ErrInfo;
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.InternalServerError;
            }
            return response;
        }
        /// <summary>
        /// Prints a return note from a List&lt;ViewReportPhieuTraHang&gt;. Only NgayChungTu is read
        /// from the first row, and the words are built from the untaxed sum of ThanhTien.
        /// </summary>
        public ServiceObjectRepsonse<string> PrintPhieuTraHang<T>(int ChiNhanh_Id, List<T> data)
        {
            var response = new ServiceObjectRepsonse<string>();
            try
            {
                #region BIND DATA
                var dt = LINQToDataTable(data);
                // Zero rows return only the no-data description, without setting a status code.
                if (dt.Rows.Count <= 0)
                {
                    response.Description = "Không có dữ liệu!";
                    return response;
                }
                string ErrInfo = "";
                var crReportDocument = new Rpt.Rpt_PhieuTraHang();
                var frm = new Frm_ViewReport();
                // The value -1 is handed to the viewer through _RawKind in place of a LoaiChungTu
                // value.
                int kind = -1;
                crReportDocument.SetDataSource(dt);
                #region Parameter
                var _ClientService = new ClientService();
                ChiNhanh _chinhanh = _ClientService.GetChiNhanhById(ChiNhanh_Id).ObjectValue;
                crReportDocument.SetParameterValue("RTenChiNhanh", _chinhanh.Ten);
                crReportDocument.SetParameterValue("RDiaChi", _chinhanh.DiaChi);
                crReportDocument.SetParameterValue("RDienThoai", _chinhanh.DienThoai);
                crReportDocument.SetParameterValue("RFax", _chinhanh.Fax);
                crReportDocument.SetParameterValue("REmail", _chinhanh.Email);
                crReportDocument.SetParameterValue("RWebsite", _chinhanh.Website);
                crReportDocument.SetParameterValue("RNgayThang", dt.Rows[0]["NgayChungTu"]);
                var resultTMP = data as List<ViewReportPhieuTraHang>;
                // If the list is not a List<ViewReportPhieuTraHang>, the cast gives null and Sum
                // throws, which the catch reports as InternalServerError.
                var ThanhToan = Untils.MonneyChar.ToString(resultTMP.Sum(x => x.ThanhTien));
                if (ThanhToan.Length > 0)
                    crReportDocument.SetParameterValue("RThanhTienBangChu", ThanhToan.Substring(0, 1).ToUpper() + ThanhToan.Substring(1));
                else
                    crReportDocument.SetParameterValue("RThanhTienBangChu", "");
                frm.ReportViewer.ReportSource = crReportDocument;
                frm.ReportViewer.ParameterFieldInfo.Clear();
                frm.ReportViewer.ReuseParameterValuesOnRefresh = true;
                frm._RawKind = kind;
                // ShowDialog blocks until the viewer closes.
                frm.ShowDialog();

                #endregion

                #endregion

                response.StatusCode = ServiceResponseStatusCode.Success;
                response.Description = ErrInfo;
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.InternalServerError;
            }
            return response;
        }
        /// <summary>
        /// Prints a cash or bank ledger for a date range. The opening balance is taken from the
        /// first list item, which is removed along with the last item before the remaining rows are
        /// bound.
        /// </summary>
        public ServiceObjectRepsonse<string> PrintSoQuy(int ChiNhanh_Id, List<ViewTonQuyChiTiet> data, DateTime TuNgay, DateTime DenNgay, string TenNganHang)
        {
            var response = new ServiceObjectRepsonse<string>();
            try
            {
                #region BIND DATA
                // At least two items are required, because both the first and the last are removed
                // below. For example, five items leave three printed rows.
                if (data.Count < 2)
                {
                    response.Description = "Không có dữ liệu!";
                    return response;
                }
                // Only the first item's DauKy is used as the opening balance, and it must be read
                // before the removal below.
                var Daukky = data[0].DauKy;
                // The removals change the caller's list in place, so after this call the caller
                // holds two fewer items.
                data.RemoveAt(0);
                data.RemoveAt(data.Count - 1);
                var dt = LINQToDataTable(data);
                // With exactly two items nothing is left after the removals, so this second check
                // returns no-data after the list has already been shortened.
                if (dt.Rows.Count <= 0)
                {
                    response.Description = "Không có dữ liệu!";
                    return response;
                }
                var crReportDocument = new Rpt.Rpt_SoQuy();
                var frm = new Frm_ViewReport();
                crReportDocument.SetDataSource(dt);
                #region Parameter
                var _ClientService = new ClientService();
                ChiNhanh _chinhanh = _ClientService.GetChiNhanhById(ChiNhanh_Id).ObjectValue;
                crReportDocument.SetParameterValue("RTenCongTy", _chinhanh.Ten);
                crReportDocument.SetParameterValue("RDiaChi", _chinhanh.DiaChi);
                // Both dates are formatted with the dd/MM/yyyy pattern, so day and month are
                // always two digits.
                crReportDocument.SetParameterValue("RTuNgay", TuNgay.ToString("dd/MM/yyyy"));
                crReportDocument.SetParameterValue("RDenNgay", DenNgay.ToString("dd/MM/yyyy"));
                // A non-blank bank name selects the bank-deposit title and prints the name, while
                // a blank one selects the cash title. A null name throws on Trim and ends in the
                // catch.
                if (TenNganHang.Trim() != "")
                {
                    crReportDocument.SetParameterValue("RTieuDe", "SỔ QUỸ TIỀN GỬI NGÂN HÀNG");
                    crReportDocument.SetParameterValue("RTenNganHang", TenNganHang);
                }
                else
                {
                    crReportDocument.SetParameterValue("RTieuDe", "SỔ QUỸ TIỀN MẶT");
                    crReportDocument.SetParameterValue("RTenNganHang", "");
                }
                // The opening balance is set last, from the value saved before the list was
                // shortened.
                crReportDocument.SetParameterValue("RDauKy", Daukky);
                frm.ReportViewer.ReportSource = crReportDocument;
                frm.ReportViewer.ParameterFieldInfo.Clear();
                frm.ReportViewer.ReuseParameterValuesOnRefresh = true;
                frm.ShowDialog();
                frm.Dispose();
                #endregion

                #endregion

                // Unlike the voucher lists above, this path sets no Description on success.
                response.StatusCode = ServiceResponseStatusCode.Success;
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.InternalServerError;
            }
            return response;
        }
        
        /// <summary>
        /// Prints a receipt for one ChungTuQuy without a data source, passing each field as a
        /// report parameter and taking signatory names from the branch record.
        /// </summary>
        public ServiceObjectRepsonse<string> PrintPhieuThu(string NguoiLapPhieu, int ChiNhanh_Id, ChungTuQuy data, string TenNganHang)
        {
            var response = new ServiceObjectRepsonse<string>();
            try
            {
                #region BIND DATA
                // Only a null voucher is turned away here. Null fields inside it, such as
                // NgayChungTu or SoTien, throw at .Value further down and end in the catch.
                if (data == null)
                {
                    response.Description = "Không có dữ liệu!";
                    return response;
                }
                var crReportDocument = new Rpt.Rpt_PhieuThu();
                var frm = new Frm_ViewReport();
                #region Parameter
                var _ClientService = new ClientService();
                ChiNhanh _chinhanh = _ClientService.GetChiNhanhById(ChiNhanh_Id).ObjectValue;
                crReportDocument.SetParameterValue("RNguoiLapPhieu", NguoiLapPhieu);
                // The signatory names are trimmed, so a null GiamDoc, KeToanTruong or ThuQuy on
                // the branch throws and the receipt is not shown.
                crReportDocument.SetParameterValue("RGiamDoc", _chinhanh.GiamDoc.Trim());
                crReportDocument.SetParameterValue("RKeToanTruong", _chinhanh.KeToanTruong.Trim());
                crReportDocument.SetParameterValue("RThuQuy", _chinhanh.ThuQuy.Trim());
                crReportDocument.SetParameterValue("RTenCongTy", _chinhanh.Ten);
                crReportDocument.SetParameterValue("RDiaChi", _chinhanh.DiaChi);
                // The date is spelt out with a zero-padded day and month and a four-digit year, so
                // day 5 of month 3 prints with "05" and "03".
                crReportDocument.SetParameterValue("RNgayThang", "Ngày " + data.NgayChungTu.Value.Day.ToString("00") + " tháng " + data.NgayChungTu.Value.Month.ToString("00") + " năm " + data.NgayChungTu.Value.Year.ToString("0000"));
                // A non-blank bank name turns the receipt into the bank credit form and prints the
                // bank name, while a blank one gives the plain receipt title.
                if (TenNganHang.Trim() != "")
                {
                    crReportDocument.SetParameterValue("RTieuDe", "BÁO CÓ NGÂN HÀNG");
                    crReportDocument.SetParameterValue("RTenNganHang", TenNganHang);
                }
                else
                {
                    crReportDocument.SetParameterValue("RTieuDe", "PHIẾU THU");
                    crReportDocument.SetParameterValue("RTenNganHang", "");
                }
                crReportDocument.SetParameterValue("RSoChungTu", data.SoChungTu);
                crReportDocument.SetParameterValue("RNguoiDaiDien", data.NguoiDaiDien);
                crReportDocument.SetParameterValue("RDiaChiNguoiDaiDien", data.DiaChi);
                crReportDocument.SetParameterValue("RDienGiai", data.DienGiai);
                crReportDocument.SetParameterValue("RSoTien", data.SoTien);
                // The words are produced from SoTien.Value and capitalised in the same way as the
                // list reports, with an empty text kept empty.
                var ThanhToan = Untils.MonneyChar.ToString(data.SoTien.Value);
                if (ThanhToan.Length > 0)
                    crReportDocument.SetParameterValue("RBangChu", ThanhToan.Substring(0, 1).ToUpper() + ThanhToan.Substring(1));
                else
                    crReportDocument.SetParameterValue("RBangChu", "");
                crReportDocument.SetParameterValue("RChungTuKemTheo", data.ChungTuDinhKem);
                frm.ReportViewer.ReportSource = crReportDocument;
                frm.ReportViewer.ParameterFieldInfo.Clear();
                frm.ReportViewer.ReuseParameterValuesOnRefresh = true;
                // ShowDialog blocks until the user closes the viewer, after which the form is
                // disposed and Success is reported.
                frm.ShowDialog();
                frm.Dispose();
                #endregion

                #endregion

                response.StatusCode = ServiceResponseStatusCode.Success;
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.InternalServerError;
            }
            return response;
        }
        /// <summary>
        /// Prints a payment voucher in the same way as PrintPhieuThu, using a different report
        /// class and titles. A non-blank bank name selects the bank debit form.
        /// </summary>
        public ServiceObjectRepsonse<string> PrintPhieuChi(string NguoiLapPhieu, int ChiNhanh_Id, ChungTuQuy data, string TenNganHang)
        {
            var response = new ServiceObjectRepsonse<string>();
            try
            {
                #region BIND DATA
                // Only a null voucher is rejected; null nested values fail at .Value or Trim and
                // are reported by the catch.
                if (data == null)
                {
                    response.Description = "Không có dữ liệu!";
                    return response;
                }
                var crReportDocument = new Rpt.Rpt_PhieuChi();
                var frm = new Frm_ViewReport();
                #region Parameter
                var _ClientService = new ClientService();
                ChiNhanh _chinhanh = _ClientService.GetChiNhanhById(ChiNhanh_Id).ObjectValue;
                crReportDocument.SetParameterValue("RNguoiLapPhieu", NguoiLapPhieu);
                crReportDocument.SetParameterValue("RGiamDoc", _chinhanh.GiamDoc.Trim());
                crReportDocument.SetParameterValue("RKeToanTruong", _chinhanh.KeToanTruong.Trim());
                crReportDocument.SetParameterValue("RThuQuy", _chinhanh.ThuQuy.Trim());
                crReportDocument.SetParameterValue("RNguoiLapPhieu", NguoiLapPhieu);
                crReportDocument.SetParameterValue("RTenCongTy", _chinhanh.Ten);
                crReportDocument.SetParameterValue("RDiaChi", _chinhanh.DiaChi);
                // Same spelt-out date format as the receipt, with a zero-padded day and month and
                // a four-digit year.
                crReportDocument.SetParameterValue("RNgayThang", "Ngày " + data.NgayChungTu.Value.Day.ToString("00") + " tháng " + data.NgayChungTu.Value.Month.ToString("00") + " năm " + data.NgayChungTu.Value.Year.ToString("0000"));
                if (TenNganHang.Trim() != "")
                {
                    crReportDocument.SetParameterValue("RTieuDe", "BÁO NỢ NGÂN HÀNG");
                    crReportDocument.SetParameterValue("RTenNganHang", TenNganHang);
                }
                else
                {
                    crReportDocument.SetParameterValue("RTieuDe", "PHIẾU CHI");
                    crReportDocument.SetParameterValue("RTenNganHang", "");
                }
                crReportDocument.SetParameterValue("RSoChungTu", data.SoChungTu);
                crReportDocument.SetParameterValue("RNguoiDaiDien", data.NguoiDaiDien);
                crReportDocument.SetParameterValue("RDiaChiNguoiDaiDien", data.DiaChi);
                crReportDocument.SetParameterValue("RDienGiai", data.DienGiai);
                crReportDocument.SetParameterValue("RSoTien", data.SoTien);
                // SoTien must have a value, because .Value throws otherwise. The first character
                // of the words is raised to upper case.
                var ThanhToan = Untils.MonneyChar.ToString(data.SoTien.Value);
                if (ThanhToan.Length > 0)
                    crReportDocument.SetParameterValue("RBangChu", ThanhToan.Substring(0, 1).ToUpper() + ThanhToan.Substring(1));
                else
                    crReportDocument.SetParameterValue("RBangChu", "");
                crReportDocument.SetParameterValue("RChungTuKemTheo", data.ChungTuDinhKem);
                frm.ReportViewer.ReportSource = crReportDocument;
                frm.ReportViewer.ParameterFieldInfo.Clear();
                frm.ReportViewer.ReuseParameterValuesOnRefresh = true;
                // The modal viewer blocks here, and the form is disposed once it closes.
                frm.ShowDialog();
                frm.Dispose();
                #endregion

                #endregion

                response.StatusCode = ServiceResponseStatusCode.Success;
            }
            catch (Exception ex)
            {
                response.Description = ex.Message;
                response.StatusCode = ServiceResponseStatusCode.InternalServerError;
            }
            return response;
        }
    }
}
