/*
 * Runs a salary-advance document screen: a header with number, date, creator and description, plus
 * a grid of per-employee advance amounts bound to a list, with totals of advanced and already-paid
 * amounts. The form switches between a view state and an edit state through the EnableControl
 * setter. Add, Edit, Save, Cancel and Delete move between these states, tracking the open document
 * in cFrm_Guid and the one to return to on cancel in cFrm_OldGuid. Loading, inserting, updating
 * and deleting go through QuanLyLuongService, and document numbers come from the date plus the
 * service's current maximum. The form can also export a transfer list to a spreadsheet template
 * and open payment vouchers for the saved document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;

using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Common.Sercuritys;

namespace WIN_PROJECT.QuanLyLuong
{
    public partial class Frm_TamUng : WIN_PROJECT.Untils.BaseForm
    {
        #region private fields

        private readonly QuanLyLuongService _QuanLyLuongService;
        private readonly ChungTuQuyService _ChungTuQuyService;
        private readonly DoiTuongService _DoiTuongService;
        private readonly LookupService _LookupService;

        /// <summary>
        /// Header of the document currently shown; null while a new document is being composed, and
        /// replaced by the built object when CreateNewData runs. Edit, Delete and the payment
        /// commands refuse to act while it is null.
        /// </summary>
        private TamUng TamUngModel;

        /// <summary>
        /// List bound to WList. The code treats grid row 0 as the header, so grid row i corresponds
        /// to dataSource[i - 1], and Rows.Count == 1 means no detail lines.
        /// </summary>
        private SortableBindingList<ViewTamUngChiTiet> dataSource = new SortableBindingList<ViewTamUngChiTiet>();

        private bool _EnableControl;
        #endregion

        /// <summary>
        /// Builds the controls first, then creates the services that every later handler calls;
        /// none of the handlers check the service fields for null.
        /// </summary>
        public Frm_TamUng()
        {
            InitializeComponent();
            _DoiTuongService = new DoiTuongService();
            _LookupService = new LookupService();
            _QuanLyLuongService = new QuanLyLuongService();
            _ChungTuQuyService = new ChungTuQuyService();
        }
        /// <summary>
        /// Fallback function code used for the permission lookup when the caller has not set
        /// cFrm_MaChucNang before the form loads.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "TAM_UNG";

        #region properties
        /// <summary>
        /// true means view state: navigation and CRUD buttons are on, gated by the user's
        /// permission flags, while Save, Cancel, date entry, row add/remove and description editing
        /// are off. false is the reverse edit state. The getter returns the last value assigned,
        /// and WList_BeforeEdit reads it.
        /// </summary>
        private bool EnableControl
        {
            set
            {
                _EnableControl = value;
                cmdAdd.Enabled = value && isThem;
                cmdEdit.Enabled = value && isSua;
                cmdDel.Enabled = value && isXoa;

                cmdRefresh.Enabled = value;
                cmdPrint.Enabled = value;
                cmdExportExcel.Enabled = value && isXuatExcel;
                cmdQuit.Enabled = value;
                cmdSave.Enabled = !value;
                cmdUnSave.Enabled = !value;
                txtNgayChungTu.Enabled = !value;

                txtDienGiai.ReadOnly = value;

                cmdAddRow.Enabled = !value;
                cmdDelRow.Enabled = !value;
                mnuInPhieuLuong.Enabled = value;
            }
            get
            {
                return _EnableControl;
            }
        }
        #endregion

        private void Frm_TamUng_Load(object sender, EventArgs e)
        {
            // A caller-supplied function code wins, so the same form can be checked against a
            // different permission entry.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();

            // Without view rights the form disposes itself during Load and stops before any grid
            // setup.
            if (isXem == false)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.KhongDuQuyenThucHienChucNang));
                Dispose();
                return;
            }
            txtTongTamUng.Value = 0;
            txtTongDaChiLuong.Value = 0;
            EnableControl = true;

            // Rebinding to a fresh empty list also resets the grid when Refresh calls this handler
            // again; the column names below must match ViewTamUngChiTiet property names.
            var viewTamUngChiTiets = new List<ViewTamUngChiTiet>();
            dataSource = new SortableBindingList<ViewTamUngChiTiet>(viewTamUngChiTiets);
            WList.DataSource = dataSource;
            WList.Cols["LineNo"].Visible = false;
            WList.Cols["Id"].Visible = false;
            WList.Cols["TamUng_Id"].Visible = false;
            WList.Cols["NhanVien_Id"].Visible = false;

            WList.Cols["MaNhanVien"].Width = 100;
            WList.Cols["MaNhanVien"].AllowEditing = false;

            WList.Cols["TenNhanVien"].Width = 200;
            WList.Cols["TenNhanVien"].AllowEditing = false;

            WList.Cols["GhiChu"].Width = 200;
            WList.Cols["GhiChu"].AllowEditing = false;

            WList.Cols["SoTien"].Width = 100;
            WList.Cols["SoTien"].AllowEditing = true;
            // Only SoTien is editable. Forcing decimal type and a thousands format keeps the typed
            // values parseable by decimal.Parse in CreateNewData and UpdateData.
            WList.Cols["SoTien"].DataType = Type.GetType("System.Decimal");
            WList.Cols["SoTien"].Format = "###,###,##0";

            WList.Cols["DaChi"].Width = 100;
            WList.Cols["DaChi"].AllowEditing = false;
            WList.Cols["DaChi"].DataType = Type.GetType("System.Decimal");
            WList.Cols["DaChi"].Format = "###,###,##0";

            isLoaded = true;

            // Mở chứng từ bên ngoài
            if (this.cFrm_Guid != Guid.Empty)
            {
                // When a document Guid was passed in, the handler opens it, and it only switches
                // to edit if the caller asked for EditData and loading succeeded. With no Guid, an
                // AddNew task starts a blank document instead.
                if (!ShowData(cFrm_Guid)) return;

                if (cFrm_Task == Models.Enum.FormTask.EditData)
                    cmdEdit_Click(sender, e);
            }
            else
            {
                if (cFrm_Task == Models.Enum.FormTask.AddNew)
                    cmdAdd_Click(sender, e);
            }
        }

        #region Trình xử lý sự kiện: cmdAdd, cmdEdit, cmdSave, cmdUnSave, cmdRefresh, cmdDel, cmdQuit
        /// <summary>
        /// Tạo số chứng từ tự động nếu đang tạo hàm mới
        /// </summary>
        /// <returns></returns>
        private string TaoSoChungTu()
        {
            // Tạo chứng từ tự động
            string result = "";
            // Builds "TU-" + yyMMdd + "-" + a five-digit sequence. For example, if the service
            // reports 41 as the day's maximum, stt is 42, "0000042" is cut to its last five
            // characters "00042", and the result is "TU-yyMMdd-00042". A sequence above 99999
            // keeps only its last five digits.
            result = "TU-" + txtNgayChungTu.Value.ToString("yyMMdd") + "-";

            ServiceValueResponse<int> srvr = _QuanLyLuongService.SelectSoChungTuTamUngMax(txtNgayChungTu.Value);
            // On a failed service call the method returns an empty string, and callers treat that
            // as the error signal.
            if (!CheckResultIsSuccess(srvr)) return "";
            int stt = srvr.ObjectValue + 1;

            string strStt = "00000" + stt;
            strStt = strStt.Substring(strStt.Length - 5);
            result += strStt;
            return result;
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Remembers the open document so Cancel can reopen it, then detaches the form from it.
            if (cFrm_Guid != Guid.Empty) cFrm_OldGuid = cFrm_Guid;
            this.cFrm_Guid = Guid.Empty;
            this.TamUngModel = null;

            ClearControls(panelInfo);

            this.dataSource.Clear();

            // Edit state must be set before the date is changed, because the date picker is only
            // enabled in edit state.
            EnableControl = false;

            // Setting the date can fire txtNgayChungTu_ValueChanged. That handler only regenerates
            // the number when cFrm_Task is already AddNew, so the number is generated explicitly
            // on the next line.
            txtNgayChungTu.Value = DateTime.Now;
            string sSCT = TaoSoChungTu();
            if (sSCT.Trim() == "")
            {
                ShowWarning("Có lỗi khi tạo mới số chứng từ, vui lòng kiểm tra lại hoặc liên hệ người quản trị");
                return;
            }
            // isLoaded is cleared while the grid is filled programmatically and restored at the
            // end; the early return above leaves it unchanged.
            isLoaded = false;
            txtSoChungTu.Text = sSCT;
            // The logged-in employee becomes the creator. The Tag keeps the numeric Id that
            // CheckValid and the save methods parse.
            txtMaNhanVien.Text = Session.currentNhanVien.MaDoiTuong.Trim();
            txtMaNhanVien.Tag = Session.currentNhanVien.Id;
            txtTenNhanVien.Text = Session.currentNhanVien.Ten.Trim();

            lblMaChiNhanh.Text = Session.currentChiNhanh.Ma;

            cmdRefreshSoCT.Enabled = true;

            txtSoChungTu.Focus();

            // Pre-fills one zero-amount line per employee returned by GetListLuongCoBan for the
            // current branch. If the call fails or returns nothing, the grid stays empty and the
            // user adds rows manually.
            List<int> chiNhanhs = new List<int>() { this.currentChiNhanhId };
            ServiceObjectRepsonse<List<ViewLuongCoBan>> listSvr = this._QuanLyLuongService.GetListLuongCoBan(chiNhanhs);
            if (listSvr.StatusCode == Common.Response.ServiceResponseStatusCode.Success)
            {
                if (listSvr.ObjectValue != null && listSvr.ObjectValue.Any())
                {
                    foreach (ViewLuongCoBan vlcb in listSvr.ObjectValue)
                    {
                        ViewTamUngChiTiet vtuct = new ViewTamUngChiTiet()
                        {
                            Id = Guid.NewGuid(),
                            NhanVien_Id = vlcb.Id,
                            MaNhanVien = vlcb.MaNhanVien,
                            TenNhanVien = vlcb.TenNhanVien,
                            SoTien = 0,
                            DaChi = 0,
                            GhiChu = ""
                        };
                        dataSource.Add(vtuct);
                    }

                    // Selects the last data row so the user starts on a filled line.
                    WList.Select(WList.Rows.Count - 1, 6);

                    TinhTong();
                }
            }

            isLoaded = true;
            this.cFrm_Task = Models.Enum.FormTask.AddNew;
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Editing needs a loaded document and a branch the user is allowed to work on.
            // cFrm_OldGuid is set so Cancel can reload the unmodified copy.
            if (this.cFrm_Guid == Guid.Empty || this.TamUngModel == null) return;
            if (!CheckAllowChiNhanh(this.TamUngModel.ChiNhanh_Id.Value)) return;

            cFrm_OldGuid = cFrm_Guid;
            EnableControl = false;
            this.cFrm_Task = FormTask.EditData;
        }

        /// <summary>
        /// Checks header fields in screen order and focuses the first missing one. The last check
        /// relies on the header row, so a count of 1 means no employee lines.
        /// </summary>
        private bool CheckValid()
        {
            // Kiểm tra số chứng từ
            if (txtSoChungTu.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập số chứng từ. Vui lòng kiểm tra lại.");
                txtSoChungTu.Focus();
                return false;
            }

            // Kiểm tra nhân viên tạo đơn
            if (txtMaNhanVien.Tag == null || txtMaNhanVien.Tag.ToString().Trim() == "")
            {
                ShowWarning("Chưa chọn nhân viên tạo đề nghị. Vui lòng kiểm tra lại.");
                txtMaNhanVien.Focus();
                return false;
            }

            if (txtDienGiai.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập diễn giải. Vui lòng kiểm tra lại.");
                txtDienGiai.Focus();
                return false;
            }

            if (WList.Rows.Count == 1)
            {
                ShowWarning("Chưa chọn nhân viên tạm ứng. Vui lòng kiểm tra lại.");
                cmdAddRow.Focus();
                return false;
            }

            return true;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (!CheckValid()) return;

            // An empty Guid means the document was never saved, so it is inserted. Otherwise the
            // existing TamUngModel is updated. In both cases a failure keeps the form in edit
            // state.
            if (this.cFrm_Guid == Guid.Empty)
            {
                // Lưu thêm mới
                if (CreateNewData())
                {
                    EnableControl = true;
                    // After the first save the number can no longer be regenerated.
                    cmdRefreshSoCT.Enabled = false;
                    this.cFrm_Task = Models.Enum.FormTask.ViewData;
                }
                else
                    ShowWarning("Có lỗi! Không lưu được chứng từ. Vui lòng thử lại hoặc liên hệ người quản trị.");
            }
            else
            {
                // Lưu cập nhật
                if (UpdateData())
                {
                    EnableControl = true;
                    this.cFrm_Task = Models.Enum.FormTask.ViewData;
                }
                else
                    ShowWarning("Có lỗi! Không lưu được chứng từ. Vui lòng thử lại hoặc liên hệ người quản trị.");
            }
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            // Discards edits by clearing the screen and reloading the remembered document from the
            // service. When no document was open before Add, the form stays blank in view state.
            ClearControls(panelInfo);
            dataSource.Clear();

            // Mở lại phiếu ban đầu
            if (cFrm_OldGuid != Guid.Empty)
            {
                cFrm_Guid = cFrm_OldGuid;
                ShowData(cFrm_Guid);
            }

            EnableControl = true;
            this.cFrm_Task = Models.Enum.FormTask.ViewData;
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (this.cFrm_Guid == Guid.Empty || this.TamUngModel == null) return;
            if (!CheckAllowChiNhanh(this.TamUngModel.ChiNhanh_Id.Value)) return;

            this.cFrm_OldGuid = this.cFrm_Guid;

            // A document with any paid amount cannot be deleted. The check uses the displayed
            // total, which TinhTong computed from the grid's DaChi column.
            if ((decimal)txtTongDaChiLuong.Value > 0)
            {
                ShowWarning("Chứng từ tạm ứng này đã được chi lương, không thể xóa");
                return;
            }

            if (!ShowConfirm(GetLanguage(WIN_PROJECT.Common.Language.LangConfigType.ConfirmDelete))) return;

            // On success Empty resets the form to a blank view with both Guids cleared.
            ServiceResponse srvr = _QuanLyLuongService.DeleteTamUng(TamUngModel);
            if (!CheckResultIsSuccess(srvr))
            {
                ShowWarning(srvr.Description);
                return;
            }
            this.cFrm_Task = Models.Enum.FormTask.ViewData;
            Empty();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Refresh re-runs the whole Load sequence: permissions, grid setup, and reopening
            // cFrm_Guid if one is set.
            Frm_TamUng_Load(sender, e);
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void txtNgayChungTu_ValueChanged(object sender, EventArgs e)
        {
            // The number depends on the date and that day's maximum, so it is recomputed only for
            // an unsaved new document. Saved documents keep their number when the date changes
            // during an edit.
            if (this.cFrm_Guid == Guid.Empty && this.cFrm_Task == WIN_PROJECT.Models.Enum.FormTask.AddNew)
            {
                string sSCT = TaoSoChungTu();
                if (sSCT.Trim() == "")
                {
                    ShowWarning("Có lỗi khi tạo mới số chứng từ, vui lòng kiểm tra lại hoặc liên hệ người quản trị");
                    return;
                }
                txtSoChungTu.Text = sSCT;
                return;
            }
        }
        #endregion

        #region Trình xử lý dữ liệu chứng từ
        /// <summary>
        /// Returns false for an empty Id, a failed header lookup, or any exception, which is shown
        /// as a warning. A failed detail lookup is tolerated: the grid is left empty and true is
        /// still returned.
        /// </summary>
        private bool ShowData(Guid Id)
        {
            try
            {
                if (Id == Guid.Empty) return false;

                ServiceObjectRepsonse<TamUng> srvrTamUng = _QuanLyLuongService.GetTamUngById(Id);
                if (!CheckResultIsSuccess(srvrTamUng))
                {
                    ShowWarning("Không tìm thấy chứng từ này!");
                    return false;
                }
                TamUngModel = srvrTamUng.ObjectValue;
                // The creator and the detail lines are fetched separately by the header's ids. The
                // branch code for the status bar is looked up through a ClientService created on
                // each call.
                ServiceObjectRepsonse<DoiTuong> srvrNhanVien = _DoiTuongService.GetNhanVienById(TamUngModel.NhanVienLap_Id.Value);
                ServiceObjectRepsonse<List<ViewTamUngChiTiet>> nrvrDetail = _QuanLyLuongService.GetListTamUngChiTiet(Id);
                //view chi nhanh
                ClientService _ClientService = new ClientService();
                var listChiNhanh = _ClientService.GetChiNhanhById(TamUngModel.ChiNhanh_Id.Value);
                lblMaChiNhanh.Text = listChiNhanh.ObjectValue.Ma;

                // Hiển thị dữ liệu
                txtSoChungTu.Text = TamUngModel.SoChungTu;
                txtNgayChungTu.Value = TamUngModel.NgayChungTu.Value;
                txtDienGiai.Text = TamUngModel.DienGiai;
                txtMaNhanVien.Text = srvrNhanVien.ObjectValue.MaDoiTuong;
                txtMaNhanVien.Tag = srvrNhanVien.ObjectValue.Id;
                txtTenNhanVien.Text = srvrNhanVien.ObjectValue.Ten;


                // The bound list is cleared and refilled item by item rather than replaced, so
                // WList stays bound to the same object.
                dataSource.Clear();
                if (CheckResultIsSuccess(nrvrDetail))
                {
                    foreach (ViewTamUngChiTiet item in nrvrDetail.ObjectValue)
                    {
                        dataSource.Add(item);
                    }
                }
                TinhTong();
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the header and one detail line per grid row, then inserts them together. The
        /// document number is computed again through TaoSoChungTu here, so the saved value comes
        /// from the service's current maximum at save time, not from txtSoChungTu.
        /// </summary>
        private bool CreateNewData()
        {
            try
            {
                Guid id = Guid.NewGuid();
                TamUngModel = new TamUng()
                {
                    Id = id,
                    ChiNhanh_Id = this.currentChiNhanhId,
                    SoChungTu = TaoSoChungTu(),
                    NgayChungTu = txtNgayChungTu.Value,
                    NhanVienLap_Id = int.Parse(txtMaNhanVien.Tag.ToString()),
                    DienGiai = txtDienGiai.Text.Trim(),
                    NgayTao = DateTime.Now,
                    NgaySua = DateTime.Now,
                    NguoiTao_Id = this.currentNguoiDungId,
                    NguoiSua_Id = this.currentNguoiDungId,

                    TongTamUng = txtTongTamUng.Value != null ? Convert.ToDecimal(txtTongTamUng.Value) : 0,
                    TongDaChi = txtTongDaChiLuong.Value != null ? Convert.ToDecimal(txtTongDaChiLuong.Value) : 0
                };

                List<TamUngChiTiet> listTamUngChiTiet = new List<TamUngChiTiet>();
                TamUngChiTiet dt;
                Row dr;
                // Grid rows start at 1 because row 0 is the header. Each line keeps the Id
                // generated when it was added to the grid and takes the header's branch, date and
                // new Id.
                for (int i = 1; i <= WList.Rows.Count - 1; i++)
                {
                    dr = WList.Rows[i];
                    dt = new TamUngChiTiet()
                    {
                        Id = Guid.Parse((dr["Id"]).ToString()),
                        ChiNhanh_Id = TamUngModel.ChiNhanh_Id,
                        NgayChungTu = txtNgayChungTu.Value,
                        TamUng_Id = id,
                        NhanVien_Id = int.Parse(dr["NhanVien_Id"].ToString()),
                        SoTien = decimal.Parse(dr["SoTien"].ToString()),
                        DaChi = decimal.Parse(dr["DaChi"].ToString()),
                    };
                    listTamUngChiTiet.Add(dt);
                }

                ServiceObjectRepsonse<TamUng> srvr = _QuanLyLuongService.InsertTamUng(TamUngModel, listTamUngChiTiet);
                if (!CheckResultIsSuccess(srvr))
                {
                    ShowWarning(srvr.Description);
                    return false;
                }
                // The Guid returned by the service becomes the open document, so a later Save goes
                // down the update path.
                cFrm_Guid = srvr.ObjectValue.Id;
                EnableControl = true;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mutates the loaded TamUngModel in place and sends the full current set of grid lines, so
        /// the service receives the whole detail list rather than only changed rows. Any exception,
        /// such as an unparsable cell, is shown and yields false.
        /// </summary>
        private bool UpdateData()
        {
            try
            {
                TamUngModel.SoChungTu = txtSoChungTu.Text.Trim();
                TamUngModel.NgayChungTu = txtNgayChungTu.Value;
                TamUngModel.NhanVienLap_Id = int.Parse(txtMaNhanVien.Tag.ToString());
                TamUngModel.DienGiai = txtDienGiai.Text.Trim();
                TamUngModel.NgaySua = DateTime.Now;
                TamUngModel.NguoiSua_Id = this.currentNguoiDungId;

                TamUngModel.TongTamUng = txtTongTamUng.Value != null ? Convert.ToDecimal(txtTongTamUng.Value) : 0;
                TamUngModel.TongDaChi = txtTongDaChiLuong.Value != null ? Convert.ToDecimal(txtTongDaChiLuong.Value) : 0;

                List<TamUngChiTiet> listTamUngChiTiet = new List<TamUngChiTiet>();
                TamUngChiTiet dt;
                // Same row walk as in CreateNewData, but lines are tied to the existing header Id.
                for (int i = 1; i <= WList.Rows.Count - 1; i++)
                {
                    var dr = WList.Rows[i];
                    dt = new TamUngChiTiet()
                    {
                        Id = Guid.Parse((dr["Id"]).ToString()),
                        ChiNhanh_Id = TamUngModel.ChiNhanh_Id,
                        NgayChungTu = txtNgayChungTu.Value,
                        TamUng_Id = TamUngModel.Id,
                        NhanVien_Id = int.Parse(dr["NhanVien_Id"].ToString()),
                        SoTien = decimal.Parse(dr["SoTien"].ToString()),
                        DaChi = decimal.Parse(dr["DaChi"].ToString()),
                    };
                    listTamUngChiTiet.Add(dt);
                }

                ServiceObjectRepsonse<TamUng> srvr = _QuanLyLuongService.UpdateTamUng(TamUngModel, listTamUngChiTiet);
                if (!CheckResultIsSuccess(srvr))
                {
                    ShowWarning(srvr.Description);
                    return false;
                }
                cFrm_Guid = srvr.ObjectValue.Id;
                EnableControl = true;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tổng thu, tổng chi
        /// </summary>
        private void TinhTong()
        {
            // Tổng tạm ứng
            txtTongTamUng.Value = Math.Round(SumColGrid(WList, "SoTien"), 0);
            // Tổng đã trả
            txtTongDaChiLuong.Value = Math.Round(SumColGrid(WList, "DaChi"), 0);
        }

        /// <summary>
        /// Nếu gặp lỗi, reset dữ liệu
        /// </summary>
        private void Empty()
        {
            // Returns the form to a blank view with no current or previous document, so Cancel has
            // nothing to restore afterwards.
            cFrm_Guid = Guid.Empty;
            cFrm_OldGuid = Guid.Empty;
            this.cFrm_Task = FormTask.ViewData;

            txtSoChungTu.Text = "";
            txtNgayChungTu.Value = DateTime.Now;
            txtDienGiai.Text = "";
            txtMaNhanVien.Text = "";
            txtMaNhanVien.Tag = null;
            txtTenNhanVien.Text = "";

            lblMaChiNhanh.Text = "";
            dataSource.Clear();
        }
        #endregion

        /// <summary>
        /// Regenerates the number from the current date; the button is enabled only between Add and
        /// the first successful save.
        /// </summary>
        private void cmdRefreshSoCT_Click(object sender, EventArgs e)
        {
            txtSoChungTu.Text = TaoSoChungTu();
        }

        private void cmdAddRow_Click(object sender, EventArgs e)
        {
            // Opens the picker limited to employees. On OK, an employee already in the list is
            // only selected, and a new one is appended with zero amounts.
            WIN_PROJECT.DoiTuongs.Frm_ChonDoiTuong frm_Chon = new WIN_PROJECT.DoiTuongs.Frm_ChonDoiTuong();
            frm_Chon.pLoaiDoiTuong = Models.Enum.LoaiDoiTuong.NhanVien;
            DialogResult result = frm_Chon.ShowDialog();
            if (result == DialogResult.OK)
            {
                ViewNhanVien nv = frm_Chon.pReturnValue as ViewNhanVien;
                var x = dataSource.Where(p => p.NhanVien_Id == nv.Id).FirstOrDefault();
                if (x != null)
                {
                    // Nếu có rồi thì ko thêm, mà nhảy tới rồi đứng luôn
                    int vitri = dataSource.IndexOf(x);

                    WList.Refresh();
                    // dataSource index + 1 gives the grid row because of the header row.
                    WList.Select(vitri + 1, 6);
                    return;
                }
                else
                {
                    ViewTamUngChiTiet vtuct = new ViewTamUngChiTiet()
                    {
                        Id = Guid.NewGuid(),
                        NhanVien_Id = nv.Id,
                        MaNhanVien = nv.MaNhanVien,
                        TenNhanVien = nv.TenNhanVien,
                        SoTien = 0,
                        DaChi = 0
                    };
                    dataSource.Add(vtuct);

                    // đứng dòng trống
                    WList.Select(WList.Rows.Count - 1, 6);
                }
            }
            // Totals are recomputed even when the picker was cancelled or an existing row was
            // selected; in those cases nothing has changed.
            TinhTong();
        }

        private void cmdDelRow_Click(object sender, EventArgs e)
        {
            // Ignores the call when there are no data lines or the cursor is on the header.
            if (WList.Rows.Count == 1) return;
            if (WList.Row <= 0) return;

            // The cast assumes the DaChi cell holds a decimal. Lines with any paid amount are
            // protected from removal.
            decimal tamung = (decimal)WList[WList.Row, "DaChi"];
            if (tamung > 0)
            {
                ShowWarning("Dòng dữ liệu tạm ứng này đã được chi tiền, không thể xóa dòng!");
                return;
            }
            WList.RemoveItem(WList.Row);
            TinhTong();
        }

        private void WList_BeforeFilter(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Only acts on data rows. While the form is in view state, edits to every column except
        /// SoTien are cancelled.
        /// </summary>
        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (WList.Rows.Count <= 1 || WList.Row <= 0) return;
            string sCot = WList.Cols[e.Col].Name;

            if (sCot != "SoTien" && EnableControl)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Any edit to a data row refreshes both totals from the grid.
        /// </summary>
        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            if (WList.Rows.Count <= 1) return;
            if (WList.Row <= 0) return;
            string col = WList.Cols[e.Col].Name;

            switch (col)
            {
                case "SoTien":

                    break;
            }
            TinhTong();
        }
        /// <summary>
        /// Strips Vietnamese diacritics for the export: FormD splits letters into base plus
        /// combining marks, the regex removes the marks, and đ/Đ, which do not decompose, are
        /// mapped to d/D separately. For example, "Nguyễn" becomes "Nguyen".
        /// </summary>
        public string convertToUnSign3(string s)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("\\p{IsCombiningDiacriticalMarks}+");
            string temp = s.Normalize(NormalizationForm.FormD);
            return regex.Replace(temp, String.Empty).Replace('\u0111', 'd').Replace('\u0110', 'D');
        }

        /// <summary>
        /// Exports the saved document's lines into a copy of a spreadsheet template and opens the
        /// result. It works from the stored data, not from unsaved grid edits.
        /// </summary>
        private void mnuInDanhSachCK_Click(object sender, System.EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty) return;
            try
            {
                Aspose.Cells.Workbook wb = new Aspose.Cells.Workbook();
                string sFilePath = "DanhSachChuyenKhoan.xls";
                string sFileDepath = "DanhSachChuyenKhoan_Temp.xls";
                // The template is opened by a path relative to the current working directory,
                // while the output is saved under the application's startup folder.
                wb.Open(sFilePath);

                Aspose.Cells.Worksheet sheet = wb.Worksheets[0];
                Aspose.Cells.Cells cells = sheet.Cells;

                if (System.IO.File.Exists(sFileDepath))
                {
                    System.IO.File.Delete(sFileDepath);
                }

                ServiceObjectRepsonse<TamUng> srvrTamUng = _QuanLyLuongService.GetTamUngById(cFrm_Guid);
                if (!CheckResultIsSuccess(srvrTamUng))
                {
                    ShowWarning("Không tìm thấy chứng từ này!");
                    return;
                }
                ServiceObjectRepsonse<List<ViewTamUngChiTiet>> nrvrDetail = _QuanLyLuongService.GetListTamUngChiTiet(cFrm_Guid);
                // Row 2 (zero-based) is the template line. Each employee gets a new row inserted
                // below it and formatted by copying the template.
                int index1 = 2;//index dong bat dau
                int index2 = index1;
                foreach (ViewTamUngChiTiet vtuct in nrvrDetail.ObjectValue)
                {
                    // Each line triggers its own lookup for the employee's name, account number,
                    // ID number, code and job title.
                    DoiTuong doituong = _DoiTuongService.GetNhanVienById(vtuct.NhanVien_Id).ObjectValue;

                    // For the first item index2 becomes 3, so row 3 is inserted and copied from
                    // row 2. Its cells are addressed as "A4" etc. because letter addresses are
                    // one-based, and the sequence number written is 3 - 2 = 1.
                    cells.InsertRow(++index2);
                    cells.CopyRow(cells, index1, index2);
                    //Dien vao file excel
                    cells["A" + (index2 + 1)].PutValue(index2 - index1);
                    cells["B" + (index2 + 1)].PutValue(convertToUnSign3(doituong.Ten ?? ""));
                    cells["C" + (index2 + 1)].PutValue(doituong.SoTaiKhoan ?? "");
                    cells["D" + (index2 + 1)].PutValue(vtuct.SoTien);
                    cells["E" + (index2 + 1)].PutValue(convertToUnSign3(srvrTamUng.ObjectValue.DienGiai ?? ""));
                    cells["F" + (index2 + 1)].PutValue(doituong.CMND ?? "");
                    cells["G" + (index2 + 1)].PutValue(doituong.MaDoiTuong ?? "");
                    cells["H" + (index2 + 1)].PutValue(convertToUnSign3(doituong.ChucDanh ?? ""));
                }
                // Removes the template row once all lines are written, shifting the filled rows up
                // by one.
                cells.DeleteRow(index1); //Xoa dong dau tien

                Aspose.Cells.PageSetup pageSetup = sheet.PageSetup;
                pageSetup.BottomMargin = 0.00;
                pageSetup.LeftMargin = 0.00;
                pageSetup.RightMargin = 0.00;
                pageSetup.TopMargin = 0.00;
                pageSetup.HeaderMargin = 0.00;
                pageSetup.FooterMargin = 0.00;

                // Saved in the older binary format under the startup folder and then opened with
                // the file's associated program.
                wb.Save(System.Windows.Forms.Application.StartupPath + "\\" + sFileDepath, Aspose.Cells.FileFormatType.Excel97To2003);
                System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + "\\" + sFileDepath);
            } catch(System.Runtime.InteropServices.COMException Ex) {
                ShowWarning(Ex.Message);
            } 
            catch (Exception Ex)
            {
                ShowWarning(Ex.Message);
            }
        }

        private void cmdLapPhieuChi_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the cash-vs-receipt voucher form in add mode, prefilled from this saved document
        /// with the cash payment type. The only change in the bank variant below is the voucher
        /// type.
        /// </summary>
        private void cmdChiTienMat_Click(object sender, EventArgs e)
        {
            if (this.cFrm_Guid == Guid.Empty || this.TamUngModel == null) return;
            if (!CheckAllowChiNhanh(this.TamUngModel.ChiNhanh_Id.Value)) return;


            ThuChi.Frm_ChungTuQuy frm = new ThuChi.Frm_ChungTuQuy();
            frm.cFrm_Task = FormTask.AddNew;
            frm.cfrm_TamUngForAdd_Guid = this.cFrm_Guid;
            frm.cfrm_LoaiCTQForAdd = LoaiCTQ.Chi_ThanhToanTamUng_TienMat;
            frm.ShowDialog();
        }

        /// <summary>
        /// Same flow as the cash payment, but the voucher type is bank payment. Both require a
        /// saved document in a branch the user may act on.
        /// </summary>
        private void cmdChiTienNH_Click(object sender, EventArgs e)
        {
            if (this.cFrm_Guid == Guid.Empty || this.TamUngModel == null) return;
            if (!CheckAllowChiNhanh(this.TamUngModel.ChiNhanh_Id.Value)) return;

            ThuChi.Frm_ChungTuQuy frm = new ThuChi.Frm_ChungTuQuy();
            frm.cFrm_Task = FormTask.AddNew;
            frm.cfrm_TamUngForAdd_Guid = this.cFrm_Guid;
            frm.cfrm_LoaiCTQForAdd = LoaiCTQ.Chi_ThanhToanTamUng_NganHang;
            frm.ShowDialog();
        }
    }
}
