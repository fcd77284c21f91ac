/*
 * Windows Forms screen for keeping one output invoice: a header panel of buyer and invoice fields,
 * plus a grid of item rows bound to a list. Load checks the view right and sets up the grid
 * columns. It then either shows the saved record in cFrm_Guid or starts a new one, prefilled from
 * a delivery note when GiaoHangId is set. The EnableControl setter switches between view mode
 * (true) and edit mode (false). The grid's BeforeEdit and the value-changed handlers read it, so
 * cell edits and automatic total recalculation happen only while editing. Totals flow one way:
 * line amount, then goods total, then tax, then grand total. Save copies the controls and grid
 * rows into models and hands them to the service's insert or update.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Services;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Document;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.BaoCao;

namespace WIN_PROJECT.XuatHD
{
    public partial class Frm_XuatHoaDon : BaseForm
    {
        /// <summary>
        /// Fallback function code. Load uses it only when the caller has not already set
        /// cFrm_MaChucNang, before GetQuyenNguoiDung runs.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "XUAT_HOA_DON";
        private readonly XuatHoaDonService _XuatHoaDonService;
        private readonly DoiTuongService _DoiTuongService;
        /// <summary>
        /// Header of the record on screen. It is null after cmdAdd_Click until CreateNewData builds
        /// it. Edit, Delete, Update and Print all work from it, and Edit and Delete return early
        /// while it is null.
        /// </summary>
        private XuatHoaDon XuatHoaDonModel;
        /// <summary>
        /// Load replaces this instance with a new list and binds that to WList. Code that runs
        /// after Load adds to and clears the bound list, while saving reads the rows back from the
        /// grid itself.
        /// </summary>
        private SortableBindingList<ViewXuatHoaDonChiTiet> dataSource = new SortableBindingList<ViewXuatHoaDonChiTiet>();
        /// <summary>
        /// Backing store for EnableControl. True means view mode and false means edit mode.
        /// </summary>
        private bool _EnableControl;
        /// <summary>
        /// Set by the caller before showing (Frm_GiaoHang, with cFrm_Task EDIT); with no invoice Id
        /// the form opens a new invoice made from this delivery note.
        /// </summary>
        public Guid GiaoHangId = System.Guid.Empty;
        public Frm_XuatHoaDon()
        {
            // Controls must exist before anything else touches them, so InitializeComponent runs
            // first.
            InitializeComponent();
            _XuatHoaDonService = new XuatHoaDonService();
            _DoiTuongService = new DoiTuongService();
        }
        /// <summary>
        /// Fills customer fields from the delivery note's customer and resets the invoice fields to
        /// the same defaults Empty uses. It then appends one row per delivery detail, numbered from
        /// 1, with unit "m2", quantity from SoM2, and price and amount copied across. Load calls it
        /// right after cmdAdd_Click, so the form is already empty, in edit mode and bound to a
        /// fresh list.
        /// </summary>
        public void InsertFromGiaoHang(Guid GiaoHangId)
        {
            GiaoHangService _GiaoHangService = new GiaoHangService();
            Models.Base.GiaoHang _GiaoHang = _GiaoHangService.GetGiaoHangById(GiaoHangId).ObjectValue;
            List<ViewGiaoHangChiTiet> dataGH = _GiaoHangService.GetListGiaoHangChiTiet(GiaoHangId).ObjectValue;

            // A delivery note with no customer is looked up with id 0.
            DoiTuong _Khach = _DoiTuongService.GetKhachHangById(_GiaoHang.KhachHang_Id ?? 0).ObjectValue;
            txtMaKH.Text = _Khach.MaDoiTuong;
            txtMaKH.Tag = _Khach.Id;
            txtTenKH.Text = _Khach.Ten;

            txtNguoiMuaHnag.Text = "";
            txtTenDoiTuong.Text = _Khach.Ten;
            txtDiaChi.Text = _Khach.DiaChi;
            txtMaSoThue.Text = _Khach.MST;
            txtSoTaiKhoan.Text = "";
            txtSoHoaDon.Text = "";
            txtSoSeri.Text = "CT/16P";
            txtNgayHoaDon.Value = DateTime.Now;
            txtThueSuat.Value = 10;
            txtHTTT.Text = "TM/CK";
            int stt = 1;
            foreach (var item in dataGH)
            {
                dataSource.Add(new ViewXuatHoaDonChiTiet()
                {
                    Id = Guid.NewGuid(),
                    STT = stt.ToString(),
                    TenHangHoa = item.TenChatLieu,
                    TenDVT = "m2",
                    SoLuong = item.SoM2,
                    DonGia = item.DonGia,
                    ThanhTien = Math.Round(item.TienHang, 0),
                    IsGiamTru = false
                });
                stt++;
            }
            // Totals are rebuilt from the grid rows just added, then tax and grand total follow
            // from the default rate of 10.
            TinhTongTienHang();

        }
        private void Frm_XuatHoaDon_Load(object sender, System.EventArgs e)
        {
            // A function code supplied by the caller takes priority over the fallback.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            // Without the view right, the form warns and disposes itself before any data is
            // loaded.
            if (!isXem)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.NoAllowed));
                Dispose();
                return;
            }
            // The form starts in view mode. ShowData below therefore sets field values without
            // triggering the recalculation handlers.
            EnableControl = true;

            List<ViewXuatHoaDonChiTiet> _dataSource = new List<ViewXuatHoaDonChiTiet>();
            // The grid builds its columns from the bound item type. The Cols["..."] lookups below
            // depend on those property names.
            dataSource = new SortableBindingList<ViewXuatHoaDonChiTiet>(_dataSource);
            WList.DataSource = dataSource;


            WList.Cols["RowIndex"].Visible = false;
            WList.Cols["Id"].Visible = false;

            WList.Cols["STT"].Width = 40;
            WList.Cols["TenHangHoa"].Width = 300;
            WList.Cols["TenDVT"].Width = 80;
            WList.Cols["SoLuong"].Width = 80;
            WList.Cols["DonGia"].Width = 100;
            WList.Cols["ThanhTien"].Width = 100;
            WList.Cols["IsGiamTru"].Width = 50;

            // Boolean type makes the deduction column show as a checkbox. The formats show
            // quantity with up to three decimals and money with none.
            WList.Cols["IsGiamTru"].DataType = Type.GetType("System.Boolean");
            WList.Cols["SoLuong"].DataType = Type.GetType("System.Decimal");
            WList.Cols["SoLuong"].Format = "###,###,##0.###";
            WList.Cols["DonGia"].DataType = Type.GetType("System.Decimal");
            WList.Cols["DonGia"].Format = "###,###,##0";
            WList.Cols["ThanhTien"].DataType = Type.GetType("System.Decimal");
            WList.Cols["ThanhTien"].Format = "###,###,##0";


            // An existing record is shown first. Only when it loads does an Edit task switch
            // straight into edit mode.
            if (cFrm_Guid != System.Guid.Empty)
            {
                if (!ShowData(cFrm_Guid)) return;
                if (cFrm_Task == Models.Enum.FormTask.Edit) cmdEdit_Click(sender, e);

            }
            else
            {
                // cmdAdd_Click must run before InsertFromGiaoHang, because its call to Empty would
                // otherwise wipe the prefilled fields and rows.
                if (cFrm_Task == Models.Enum.FormTask.Add || GiaoHangId != Guid.Empty)
                {
                    cmdAdd_Click(sender, e);
                    if (GiaoHangId != Guid.Empty) InsertFromGiaoHang(GiaoHangId);
                }
                    
            }

        }
        /// <summary>
        /// In view mode, Add, Edit and Delete also need the user's rights flags, and every input is
        /// locked. Edit mode reverses this: it unlocks inputs and Save/Cancel, and disables the
        /// toolbar actions, including Quit. The document number box is not touched here and stays
        /// read-only from the designer.
        /// </summary>
        private Boolean EnableControl
        {
            set
            {
                _EnableControl = value;
                this.cmdAdd.Enabled = value && isThem;
                this.cmdEdit.Enabled = value && isSua;
                this.cmdDel.Enabled = value && isXoa;
                this.cmdRefresh.Enabled = value;
                this.cmdPrint.Enabled = value;
                this.cmdQuit.Enabled = value;
                this.cmdSave.Enabled = !value;
                this.cmdUnSave.Enabled = !value;
                this.txtNgayChungTu.Enabled = !value;
                this.txtNguoiMuaHnag.ReadOnly = value;
                this.cmdChonKH.Enabled = !value;
                this.cmdXoaKH.Enabled = !value;
                this.txtTenDoiTuong.ReadOnly = value;
                this.txtDiaChi.ReadOnly = value;
                this.txtMaSoThue.ReadOnly = value;
                this.txtSoTaiKhoan.ReadOnly = value;
                this.txtSoHoaDon.ReadOnly = value;
                this.txtSoSeri.ReadOnly = value;
                this.txtNgayHoaDon.Enabled = !value;
                this.txtThueSuat.ReadOnly = value;
                this.txtHTTT.ReadOnly = value;
                this.txtNgayThanhToan.ReadOnly = value;
                this.txtThangCongNo.ReadOnly = value;
                this.txtGhiChu.ReadOnly = value;

                this.cmdAddHangHoa.Enabled = !value;
                this.cmdInsertHangHoa.Enabled = !value;
                this.cmdDelHangHoa.Enabled = !value;
                this.txtTongTienHang.ReadOnly = value;
                this.txtTongTienThue.ReadOnly = value;
                this.txtTongThanhTien.ReadOnly = value;
                
            }
            get { return this._EnableControl; }
        }
        private void cmdAdd_Click(object sender, System.EventArgs e)
        {
            // The previous record's id is kept so that cancelling can return to it.
            if (cFrm_Guid != System.Guid.Empty) cFrm_OldGuid = cFrm_Guid;
            cFrm_Guid = System.Guid.Empty;
            this.XuatHoaDonModel = null;
            this.Empty();
            EnableControl = false;
            // The task is still None at this point, so txtNgayChungTu_ValueChanged does not number
            // the document. The number is generated explicitly below instead.
            txtNgayChungTu.Value = DateTime.Now;
            string _SoChungTu = TaoSoChungTu();
            // An empty result means the service call failed. The form is then left in edit mode
            // with no number and the task not set to Add.
            if (_SoChungTu.Trim() == "")
            {
                this.ShowWarning("Có lỗi khi tạo mới số chứng từ, vui lòng kiểm tra lại hoặc liên hệ người quản trị");
                return;
            }
            txtSoChungTu.Text = _SoChungTu;
            lblMaChiNhanh.Text = Session.currentChiNhanh.Ma;
            cmdRefreshSoCT.Enabled = true;
            txtSoChungTu.Focus();
            // Setting the Add task last lets later date changes renumber the new document through
            // txtNgayChungTu_ValueChanged.
            cFrm_Task = Models.Enum.FormTask.Add;
        }

        private void cmdEdit_Click(object sender, System.EventArgs e)
        {

            if (this.cFrm_Guid == Guid.Empty || XuatHoaDonModel == null) return;
            // Editing stops here when CheckAllowChiNhanh rejects the record's branch.
            if (!CheckAllowChiNhanh(XuatHoaDonModel.ChiNhanh_Id.Value)) return;
            cFrm_OldGuid = cFrm_Guid;
            EnableControl = false;
            cFrm_Task = Models.Enum.FormTask.Edit;
        }

        private bool CheckValid()
        {
            // Three rules must hold before saving: a document number, a buyer name or unit name,
            // and at least one item row.
            if (txtSoChungTu.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập số chứng từ. Vui lòng kiểm tra lại.");
                txtSoChungTu.Focus();
                return false;
            }
            if (txtNguoiMuaHnag.Text.Trim() == "" && txtTenDoiTuong.Text.Trim() == "")
            {
                ShowWarning("Bạn phải Người mua hàng hoặc Tên đơn vị!");
                cmdChonKH.Focus();
                return false;
            }
            // A count of 1 means only the grid's header row is present.
            if (WList.Rows.Count == 1)
            {
                ShowWarning("Chưa nhập thông tin hàng hóa để xuất hóa đơn.");
                cmdAddHangHoa.Focus();
                return false;
            }
            

            return true;
        }
        private void cmdSave_Click(object sender, System.EventArgs e)
        {
            if (!CheckValid()) return;
            // An empty cFrm_Guid means the record was never saved, so it is inserted; otherwise
            // the loaded record is updated.
            if (cFrm_Guid == System.Guid.Empty)
            {
                if (this.CreateNewData())
                {
                    EnableControl = true;
                    // Once saved, the document number can no longer be regenerated.
                    cmdRefreshSoCT.Enabled = false;
                    this.cFrm_Task = Models.Enum.FormTask.None;
                }
                else
                {
                    // On failure the form stays in edit mode, so the user can correct the data and
                    // save again.
                    this.ShowWarning("Có lỗi! Không lưu được chứng từ. Vui lòng thử lại hoặc liên hệ người quản trị.");
                }
            }else
            {
                if(UpdateData())
                {
                    EnableControl = true;
                    this.cFrm_Task = Models.Enum.FormTask.None;
                }else
                {
                    this.ShowWarning("Có lỗi! Không lưu được chứng từ. Vui lòng thử lại hoặc liên hệ người quản trị.");
                }
            }
        }

        private void cmdUnSave_Click(object sender, System.EventArgs e)
        {
            // Nhấn nút KHÔNG LƯU
            this.ClearControls(this.panelInfo);
            // The grid rows are discarded too. With no earlier record to return to, the form stays
            // blank.
            dataSource.Clear();
            if (cFrm_OldGuid != Guid.Empty)
            {
                cFrm_Guid = cFrm_OldGuid;
                // ShowData runs while the form is still in edit mode. Its final assignment of the
                // stored totals wins over the recalculations this triggers.
                ShowData(cFrm_Guid);
            }
            EnableControl = true;
            this.cFrm_Task = Models.Enum.FormTask.None;
        }

        private void cmdDel_Click(object sender, System.EventArgs e)
        {
            if (this.cFrm_Guid == Guid.Empty || XuatHoaDonModel == null) return;
            if (!CheckAllowChiNhanh(XuatHoaDonModel.ChiNhanh_Id.Value)) return;
            // Remembered before the confirmation, so a later cancel can return to this record.
            this.cFrm_OldGuid = this.cFrm_Guid;
            if (!ShowConfirm(GetLanguage(Common.Language.LangConfigType.ConfirmDelete))) return;
            Common.Response.ServiceResponse result = this._XuatHoaDonService.DeleteXuatHoaDon(XuatHoaDonModel);
            if (!CheckResultIsSuccess(result))
            {
                this.ShowWarning(result.Description);
                return;
            }
            // After a successful delete the form is blanked, but EnableControl is not changed.
            this.cFrm_Task = Models.Enum.FormTask.None;
            this.Empty();
        }
        /// <summary>
        /// Resets the record id, task, totals and every header field, and restores the defaults for
        /// series, tax rate 10 and payment method. It then clears the bound rows.
        /// </summary>
        private void Empty()
        {
            this.cFrm_Guid = System.Guid.Empty;
            this.cFrm_Task = Models.Enum.FormTask.None;

            txtTongTienHang.Value = 0;
            txtTongTienThue.Value = 0;
            txtTongThanhTien.Value = 0;

            txtSoChungTu.Text = "";
            txtNgayChungTu.Value = DateTime.Now;
            txtMaKH.Text = "";
            txtMaKH.Tag = null;
            txtTenKH.Text = "";
            txtNguoiMuaHnag.Text = "";
            txtTenDoiTuong.Text = "";
            txtDiaChi.Text = "";
            txtMaSoThue.Text = "";
            txtSoTaiKhoan.Text = "";
            txtThangCongNo.Text = "";
            txtNgayThanhToan.Text = "";
            txtGhiChu.Text = "";

            txtSoHoaDon.Text = "";
            txtSoSeri.Text = "CT/16P";
            txtNgayHoaDon.Value = DateTime.Now;
            txtThueSuat.Value = 10;
            txtHTTT.Text = "TM/CK";

            lblMaChiNhanh.Text = "";

            dataSource.Clear();
        }
        private void cmdRefresh_Click(object sender, System.EventArgs e)
        {
            // Refresh reruns the whole Load. That rechecks rights, rebinds a new empty list and
            // reloads cFrm_Guid if one is set.
            this.Frm_XuatHoaDon_Load(sender, e);
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {
            // Only a saved record can be printed. The data printed is XuatHoaDonModel plus the
            // item rows stored by the service, not unsaved grid edits.
            if (this.cFrm_Guid == Guid.Empty) return;
            this.Cursor = Cursors.WaitCursor;
            Common.Response.ServiceObjectRepsonse<string> _Kq = this.PrinHoaDon(XuatHoaDonModel);
            if (!CheckResultIsSuccess(_Kq))
            {
                this.ShowWarning(string.IsNullOrEmpty(_Kq.Description) ? "Có lỗi xảy ra!" : _Kq.Description);
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Builds a Crystal report from the stored item rows and header values, and shows it in a
        /// modal viewer. The result is marked Success only after the viewer closes. Null data
        /// returns a description without setting a status, and any exception becomes SystemError
        /// with its message.
        /// </summary>
        public Common.Response.ServiceObjectRepsonse<string> PrinHoaDon(XuatHoaDon data)
        {
            Common.Response.ServiceObjectRepsonse<string> _Kq = new Common.Response.ServiceObjectRepsonse<string>();
            try
            {
                if (data == null)
                {
                    _Kq.Description = ("Không có dữ liệu!");
                    return _Kq;
                }

                // Item rows are fetched again by invoice id rather than taken from the grid.
                List<ViewXuatHoaDonChiTiet> _XHDCT = _XuatHoaDonService.GetListXuatHoaDonChiTiet(data.Id).ObjectValue;
                List<XuatHoaDonCT> _DSTemp = new List<XuatHoaDonCT>();
                foreach (var item in _XHDCT)
                {
                    _DSTemp.Add(new XuatHoaDonCT()
                    {
                        Stt = item.STT,
                        MaHang = "",
                        TenHang = item.TenHangHoa,
                        DonViTinh = item.TenDVT,
                        SoLuong = item.SoLuong,
                        DonGia = item.DonGia,
                        ThanhTien = item.ThanhTien
                    });
                }
                // The report takes a DataTable, so the typed list is converted first.
                DataTable _DataTable = PrintReport.LINQToDataTable<XuatHoaDonCT>(_DSTemp);
                CrystalDecisions.CrystalReports.Engine.ReportClass _Report = new Rpt_XuatHoaDon();
                Frm_ViewReport _FrmViewReport = new Frm_ViewReport();
                _Report.SetDataSource(_DataTable);
                // The invoice date is passed as separate day, month and year strings.
                _Report.SetParameterValue("RNgay", data.NgayHoaDon.Value.ToString("dd"));
                _Report.SetParameterValue("RThang", data.NgayHoaDon.Value.ToString("MM"));
                _Report.SetParameterValue("RNam", data.NgayHoaDon.Value.ToString("yyyy"));
                _Report.SetParameterValue("RNguoiMuaHang", data.NguoiMuaHang);
                _Report.SetParameterValue("RTenDonVi", data.TenDoiTuong);
                _Report.SetParameterValue("RDiaChi", data.DiaChi);
                // The tax code is padded with spaces and cut to exactly 14 characters, one per box
                // parameter R1 to R14. "12345" becomes "12345" followed by nine spaces, and longer
                // codes lose everything past the 14th character.
                string _MST = (data.MaSoThue.Trim() + "                    ").Substring(0,14);
                _Report.SetParameterValue("R1", _MST[0].ToString());
                _Report.SetParameterValue("R2",  _MST[1].ToString());
                _Report.SetParameterValue("R3", _MST[2].ToString());
                _Report.SetParameterValue("R4", _MST[3].ToString());
                _Report.SetParameterValue("R5", _MST[4].ToString());
                _Report.SetParameterValue("R6", _MST[5].ToString());
                _Report.SetParameterValue("R7", _MST[6].ToString());
                _Report.SetParameterValue("R8", _MST[7].ToString());
                _Report.SetParameterValue("R9", _MST[8].ToString());
                _Report.SetParameterValue("R10", _MST[9].ToString());
                _Report.SetParameterValue("R11", _MST[10].ToString());
                _Report.SetParameterValue("R12", _MST[11].ToString());
                _Report.SetParameterValue("R13", _MST[12].ToString());
                _Report.SetParameterValue("R14", _MST[13].ToString());

                _Report.SetParameterValue("RPTTT", data.PTTT);
                _Report.SetParameterValue("RSoTaiKhoan", data.SoTaiKhoan);
                _Report.SetParameterValue("RVAT", data.ThueSuat);
                _Report.SetParameterValue("RTienHang", data.TienHang);
                _Report.SetParameterValue("RTienThue", data.TienThue);
                _Report.SetParameterValue("RTongCong", data.TongCong);
                // The amount in words comes from MonneyChar.ToString, and only its first letter is
                // upper-cased. Empty text gives an empty parameter.
                string _BangChu = MonneyChar.ToString(data.TongCong.Value);
                if (_BangChu.Length > 0) _Report.SetParameterValue("RBangChu", _BangChu[0].ToString().ToUpper() + _BangChu.Substring(1));
                else _Report.SetParameterValue("RBangChu", "");

                _FrmViewReport.ReportViewer.ReportSource = _Report;
                // Clearing the field info and reusing values keeps the viewer from asking for the
                // parameters already set above.
                _FrmViewReport.ReportViewer.ParameterFieldInfo.Clear();
                _FrmViewReport.ReportViewer.ReuseParameterValuesOnRefresh = true;
                // ShowDialog blocks until the viewer is closed, and the viewer is disposed right
                // after.
                _FrmViewReport.ShowDialog();
                _FrmViewReport.Dispose();
                _Kq.StatusCode = Common.Response.ServiceResponseStatusCode.Success;

                return _Kq;
            }
            catch (Exception ex)
            {
                _Kq.Description = ex.Message;
                _Kq.StatusCode = Common.Response.ServiceResponseStatusCode.SystemError;
            }
            return _Kq;
        }

        private void cmdExportExcel_Click(object sender, EventArgs e)
        {

        }

        private void cmdQuit_Click(object sender, System.EventArgs e)
        {
            // Dispose closes the form at once, dropping any edit in progress.
            this.Dispose();
        }   
        /// <summary>
        /// Builds "XHD-" followed by the document date as yyMMdd, a dash, and the highest number
        /// stored for that date plus one, zero-padded to five digits. A stored maximum of 41 gives
        /// "0000042", of which the last five characters "00042" are kept. Returns empty text when
        /// the service call fails, and callers treat that as an error.
        /// </summary>
        private string TaoSoChungTu()
        {
            string _Kq = "";
            _Kq = "XHD-" + txtNgayChungTu.Value.ToString("yyMMdd") + "-";
            Common.Response.ServiceValueResponse<int> _MaxNumber = _XuatHoaDonService.SelectSoChungTuXuatHoaDonMax(txtNgayChungTu.Value);
            if (!CheckResultIsSuccess(_MaxNumber)) return "";

            int _Num = _MaxNumber.ObjectValue + 1;
            string _SoNum = "00000" + _Num.ToString();
            // Only the last five digits are kept.
            _SoNum = _SoNum.Substring(_SoNum.Length-5);
            _Kq += _SoNum;
            return _Kq;
        }

        private void txtNgayChungTu_ValueChanged(object sender, EventArgs e)
        {
            // Renumbering happens only for an unsaved document in the Add task. Saved documents
            // keep their number when the date changes, and so does a record being shown by
            // ShowData.
            if (cFrm_Guid == Guid.Empty && cFrm_Task == Models.Enum.FormTask.Add)
            {
                string _SoChungTu = TaoSoChungTu();
                if (_SoChungTu.Trim() == "")
                {
                    this.ShowWarning("Có lỗi khi tạo mới số chứng từ, vui lòng kiểm tra lại hoặc liên hệ người quản trị");
                    return;
                }
                txtSoChungTu.Text = _SoChungTu;
            }
        }

        private void cmdAddHangHoa_Click(object sender, EventArgs e)
        {
            // Each new row gets its own Guid, which becomes the detail row's Id on save.
            dataSource.Add(new ViewXuatHoaDonChiTiet()
            {
                Id = Guid.NewGuid(),
                STT = "",
                TenHangHoa = "",
                TenDVT = "",
                SoLuong = 0,
                DonGia = 0,
                ThanhTien = 0,
                IsGiamTru=false
            });
            // Moves the cursor to the new last row, at column 3, ready for typing.
            WList.Select(WList.Rows.Count - 1, 3);
        }

        private void cmdDelHangHoa_Click(object sender, EventArgs e)
        {
            // Nothing happens when only the header row exists or no data row is selected. Grid row
            // 0 is the header.
            if (WList.Rows.Count == 1) return;
            if (!(WList.Row > 0)) return;
            if (!ShowConfirm("Bạn có chắc muốn dòng đang chọn ra khỏi danh sách ?")) return;

            // Removing the grid row removes the bound item. Totals are then rebuilt, and the STT
            // values of the remaining rows are left as they are.
            WList.RemoveItem(WList.Row);

            TinhTongTienHang();
        }

        /// <summary>
        /// Loads the header, customer, branch and item rows, and copies them into the controls.
        /// Returns false with a warning if the header is not found or any step throws. If only the
        /// item rows fail to load, the grid is left empty but the method still returns true.
        /// </summary>
        private bool ShowData(Guid Id)
        {
            try
            {
                if (Id == System.Guid.Empty) return false;
                Common.Response.ServiceObjectRepsonse<XuatHoaDon> _Response = _XuatHoaDonService.GetXuatHoaDonById(Id);
                if (!CheckResultIsSuccess(_Response))
                {
                    this.ShowWarning("Không tìm thấy chứng từ này!");
                    return false;
                }
                XuatHoaDonModel = _Response.ObjectValue;
                Common.Response.ServiceObjectRepsonse<DoiTuong> _ResponseDoiTuong = _DoiTuongService.GetKhachHangById(XuatHoaDonModel.KhoaDoiTuong.Value);
                Common.Response.ServiceObjectRepsonse<List<ViewXuatHoaDonChiTiet>> _ResponseDetail = _XuatHoaDonService.GetListXuatHoaDonChiTiet(Id);
                ClientService _ClientService = new ClientService();
                Common.Response.ServiceObjectRepsonse<ChiNhanh> _ChiNhanh = _ClientService.GetChiNhanhById(XuatHoaDonModel.ChiNhanh_Id.Value);
                // The branch code in the status bar is taken from the record's branch, not the
                // session's.
                lblMaChiNhanh.Text = _ChiNhanh.ObjectValue.Ma;
                //Gán dữ liệu
                txtSoChungTu.Text = XuatHoaDonModel.SoChungTu;
                txtNgayChungTu.Value = XuatHoaDonModel.NgayChungTu.Value;
                txtMaKH.Text = _ResponseDoiTuong.ObjectValue.MaDoiTuong;
                txtMaKH.Tag = _ResponseDoiTuong.ObjectValue.Id;
                txtTenKH.Text = _ResponseDoiTuong.ObjectValue.Ten;
                txtNguoiMuaHnag.Text = XuatHoaDonModel.NguoiMuaHang;
                txtTenDoiTuong.Text = XuatHoaDonModel.TenDoiTuong;
                txtDiaChi.Text = XuatHoaDonModel.DiaChi;
                txtMaSoThue.Text = XuatHoaDonModel.MaSoThue;
                txtSoTaiKhoan.Text = XuatHoaDonModel.SoTaiKhoan;
                txtThangCongNo.Text = XuatHoaDonModel.ThangCongNo;
                txtNgayThanhToan.Text = XuatHoaDonModel.NgayThanhToan;
                txtGhiChu.Text = XuatHoaDonModel.GhiChu;

                txtSoHoaDon.Text = XuatHoaDonModel.SoHoaDon;
                txtSoSeri.Text = XuatHoaDonModel.SoSeri;
                txtNgayHoaDon.Value = XuatHoaDonModel.NgayHoaDon.Value;
                txtThueSuat.Value = XuatHoaDonModel.ThueSuat.Value;
                txtHTTT.Text = XuatHoaDonModel.PTTT;



                // Rows are replaced rather than appended, so reloading never duplicates items.
                dataSource.Clear();
                if (CheckResultIsSuccess(_ResponseDetail))
                {
                    foreach (ViewXuatHoaDonChiTiet _XHDCT in _ResponseDetail.ObjectValue)
                    {
                        dataSource.Add(_XHDCT);
                    }
                }
                // Stored totals are assigned last. If the form is in edit mode (as from
                // cmdUnSave_Click), they overwrite whatever the value-changed handlers
                // recalculated while the fields above were set.
                txtTongTienHang.Value = XuatHoaDonModel.TienHang.Value;
                txtTongTienThue.Value = XuatHoaDonModel.TienThue.Value;
                txtTongThanhTien.Value = XuatHoaDonModel.TongCong.Value;

            }
            catch (Exception ex)
            {
                this.ShowWarning(ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds a new header with a fresh Id and the current branch from the controls, and builds
        /// one detail per grid data row. It then inserts everything through the service. On success
        /// it stores the returned Id in cFrm_Guid and returns to view mode.
        /// </summary>
        private bool CreateNewData()
        {
            try
            {
                
                Guid _Id = Guid.NewGuid();
                XuatHoaDonModel = new XuatHoaDon()
                {
                    Id = _Id,
                    ChiNhanh_Id = this.currentChiNhanhId,
                    SoChungTu = TaoSoChungTu(),
                    NgayChungTu = txtNgayChungTu.Value,
                    KhoaDoiTuong = 0,
                    NguoiMuaHang =txtNguoiMuaHnag.Text,
                    TenDoiTuong = txtTenDoiTuong.Text,
                    DiaChi = txtDiaChi.Text,
                    MaSoThue = txtMaSoThue.Text,
                    SoTaiKhoan = txtSoTaiKhoan.Text.Trim(),
                    SoHoaDon=txtSoHoaDon.Text,

                    SoSeri = txtSoSeri.Text,
                    NgayHoaDon = txtNgayHoaDon.Value,
                    ThueSuat= Convert.ToInt32(txtThueSuat.Value),
                    PTTT = txtHTTT.Text,
                    ThangCongNo = txtThangCongNo.Text.Trim(),
                    NgayThanhToan = txtNgayThanhToan.Text.Trim(),
                    GhiChu = txtGhiChu.Text.Trim(),
                    TienHang = (decimal)txtTongTienHang.Value,
                    TienThue = (decimal)txtTongTienThue.Value,
                    TongCong = (decimal)txtTongThanhTien.Value
                };
                // The customer key stays 0 unless a customer was picked, in which case the picked
                // Id held in the Tag is used.
                if (txtMaKH.Tag != null)
                {
                    XuatHoaDonModel.KhoaDoiTuong = int.Parse(txtMaKH.Tag.ToString());
                }

                List<XuatHoaDonChiTiet> _ListXuatHoaDonChiTiet = new List<XuatHoaDonChiTiet>();
                // Data rows start at grid index 1, after the header. RowIndex records each row's
                // grid position, so the saved order matches the screen.
                for (int i = 1; i <= WList.Rows.Count - 1; i++)
                {
                    Row _Row = WList.Rows[i];
                    XuatHoaDonChiTiet _XuatHoaDonChiTiet = new XuatHoaDonChiTiet()
                    {
                        Id = Guid.Parse(_Row["Id"].ToString()),
                        ChiNhanh_Id = XuatHoaDonModel.ChiNhanh_Id,
                        XuatHoaDon_Id = _Id,
                        STT = _Row["STT"].ToString(),
                        RowIndex = i,
                        TenHangHoa = _Row["TenHangHoa"].ToString(),
                        TenDVT = _Row["TenDVT"].ToString(),
                        SoLuong = decimal.Parse(_Row["SoLuong"].ToString()),
                        DonGia = decimal.Parse(_Row["DonGia"].ToString()),
                        ThanhTien = decimal.Parse(_Row["ThanhTien"].ToString()),
                        IsGiamTru = Convert.ToBoolean(_Row["IsGiamTru"])
                    };
                    _ListXuatHoaDonChiTiet.Add(_XuatHoaDonChiTiet);
                }


                Common.Response.ServiceObjectRepsonse<XuatHoaDon> _Response = _XuatHoaDonService.InsertXuatHoaDon(XuatHoaDonModel, _ListXuatHoaDonChiTiet);
                if (!CheckResultIsSuccess(_Response))
                {
                    this.ShowWarning(_Response.Description);
                    return false;
                }
                // From here on cFrm_Guid is set, so the next save goes through UpdateData.
                cFrm_Guid = _Response.ObjectValue.Id;
                EnableControl = true;

            }
            catch (Exception ex)
            {
                this.ShowWarning(ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Updates the loaded header in place, keeping its Id, branch and document number. It then
        /// sends the full set of grid rows as the new details. The customer key is reset to 0 and
        /// taken from the Tag only when a customer is selected.
        /// </summary>
        private bool UpdateData()
        {
            try
            {

                
                XuatHoaDonModel.NgayChungTu = txtNgayChungTu.Value;
                XuatHoaDonModel.KhoaDoiTuong = 0;
                XuatHoaDonModel.NguoiMuaHang = txtNguoiMuaHnag.Text;
                XuatHoaDonModel.TenDoiTuong = txtTenDoiTuong.Text;
                XuatHoaDonModel.DiaChi = txtDiaChi.Text;
                XuatHoaDonModel.MaSoThue = txtMaSoThue.Text.Trim();
                XuatHoaDonModel.SoTaiKhoan = txtSoTaiKhoan.Text;
                XuatHoaDonModel.SoHoaDon = txtSoHoaDon.Text;
                XuatHoaDonModel.SoSeri = txtSoSeri.Text;
                XuatHoaDonModel.NgayHoaDon = txtNgayHoaDon.Value;
                XuatHoaDonModel.ThueSuat = Convert.ToInt32(txtThueSuat.Value);
                XuatHoaDonModel.PTTT = txtHTTT.Text;
                XuatHoaDonModel.ThangCongNo = txtThangCongNo.Text.Trim();
                XuatHoaDonModel.NgayThanhToan = txtNgayThanhToan.Text.Trim();
                XuatHoaDonModel.GhiChu = txtGhiChu.Text.Trim();
                XuatHoaDonModel.TienHang = (decimal)txtTongTienHang.Value;
                XuatHoaDonModel.TienThue = (decimal)txtTongTienThue.Value;
                XuatHoaDonModel.TongCong = (decimal)txtTongThanhTien.Value;
                if (txtMaKH.Tag != null)
                {
                    XuatHoaDonModel.KhoaDoiTuong = int.Parse(txtMaKH.Tag.ToString());
                }

                List<XuatHoaDonChiTiet> _ListXuatHoaDonChiTiet = new List<XuatHoaDonChiTiet>();
                // Same mapping as in CreateNewData, but tied to the existing invoice Id.
                for (int i = 1; i <= WList.Rows.Count - 1; i++)
                {
                    Row _Row = WList.Rows[i];
                    XuatHoaDonChiTiet _XuatHoaDonChiTiet = new XuatHoaDonChiTiet()
                    {
                        Id = Guid.Parse(_Row["Id"].ToString()),
                        ChiNhanh_Id = XuatHoaDonModel.ChiNhanh_Id,
                        XuatHoaDon_Id = XuatHoaDonModel.Id,
                        STT = _Row["STT"].ToString(),
                        RowIndex = i,
                        TenHangHoa = _Row["TenHangHoa"].ToString(),
                        TenDVT = _Row["TenDVT"].ToString(),
                        SoLuong = decimal.Parse(_Row["SoLuong"].ToString()),
                        DonGia = decimal.Parse(_Row["DonGia"].ToString()),
                        ThanhTien = decimal.Parse(_Row["ThanhTien"].ToString()),
                        IsGiamTru = Convert.ToBoolean(_Row["IsGiamTru"])
                    };
                    _ListXuatHoaDonChiTiet.Add(_XuatHoaDonChiTiet);
                }


                Common.Response.ServiceObjectRepsonse<XuatHoaDon> _Response = _XuatHoaDonService.UpdateXuatHoaDon(XuatHoaDonModel, _ListXuatHoaDonChiTiet);
                if (!CheckResultIsSuccess(_Response))
                {
                    this.ShowWarning(_Response.Description);
                    return false;
                }
                cFrm_Guid = _Response.ObjectValue.Id;
                EnableControl = true;

            }
            catch (Exception ex)
            {
                this.ShowWarning(ex.Message);
                return false;
            }
            return true;
        }

        private void cmdChonKH_Click(object sender, EventArgs e)
        {
            // Opens the picker limited to customers. Only an OK result changes the form.
            WIN_PROJECT.DoiTuongs.Frm_ChonDoiTuong _Frm = new DoiTuongs.Frm_ChonDoiTuong();
            _Frm.pLoaiDoiTuong = Models.Enum.LoaiDoiTuong.KhachHang;
            System.Windows.Forms.DialogResult _Result = _Frm.ShowDialog();
            if (_Result == System.Windows.Forms.DialogResult.OK)
            {
                var _Task = _Frm.pReturnValue as WIN_PROJECT.Document.ViewKhachHang;
                txtMaKH.Text = _Task.MaKhachHang.Trim();
                // The Tag holds the picked Id, which CreateNewData and UpdateData later parse as
                // the customer key.
                txtMaKH.Tag = _Task.Id;
                txtTenKH.Text = _Task.TenKhachHang.Trim();
                txtTenDoiTuong.Text = _Task.TenKhachHang.Trim();
                txtDiaChi.Text = _Task.DiaChi;

                Common.Response.ServiceObjectRepsonse<DoiTuong> _Response = _DoiTuongService.GetKhachHangById(_Task.Id);
                // The tax code is not in the picker's row, so the customer is looked up again to
                // get it.
                txtMaSoThue.Text = _Response.ObjectValue.MST;
            }
        }

        private void cmdXoaKH_Click(object sender, EventArgs e)
        {
            // Clearing the Tag makes the next save store customer key 0. The buyer name field is
            // left untouched.
            txtMaKH.Text = "";
            txtMaKH.Tag = null;
            txtTenKH.Text = "";
            txtTenDoiTuong.Text = "";
            txtDiaChi.Text = "";
            txtMaSoThue.Text = "";
        }

        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            // Only quantity or price edits recalculate the line amount. Any edit, including a
            // hand-typed amount or the deduction flag, rebuilds the totals.
            string _ColumName = WList.Cols[e.Col].Name;
            if (_ColumName == "SoLuong" || _ColumName == "DonGia")
            {
                TinhTienHang(e.Row);

            }
            TinhTongTienHang();

        }
        private void TinhTienHang(int row)
        {
            // Amount equals quantity times price, rounded to whole units. For example, 2.345 ×
            // 10,001 = 23,452.345, which becomes 23,452.
            decimal _ThanhTien = Math.Round(decimal.Parse(WList[row, "SoLuong"].ToString()) * decimal.Parse(WList[row, "DonGia"].ToString()),0);
            WList[row, "ThanhTien"] = _ThanhTien;
        }
        private void TinhTongTienHang()
        {
            decimal _TongTienHang = 0;
            // Visible rows with the deduction flag are subtracted and other visible rows are
            // added, while hidden rows are skipped. Rows of 1,000,000 and a flagged 200,000 give
            // 800,000.
            for (int i = WList.Rows.Fixed; i <= WList.Rows.Count - 1; i++)
            {
                if (WList.Rows[i].Visible && !Convert.ToBoolean(WList.Rows[i]["IsGiamTru"]) ) _TongTienHang += Convert.ToDecimal(WList.Rows[i]["ThanhTien"]);
                else if (WList.Rows[i].Visible && Convert.ToBoolean(WList.Rows[i]["IsGiamTru"]) ) _TongTienHang -= Convert.ToDecimal(WList.Rows[i]["ThanhTien"]);
            }
            txtTongTienHang.Value = Math.Round(_TongTienHang, 0);
            TinhTienThue();
        }
        private void TinhTienThue()
        {
            // Tax equals goods total times the whole-number rate over 100, rounded half to even.
            // 123,455 at 10 gives 12,345.5, which rounds to 12,346.
            txtTongTienThue.Value = Math.Round((decimal)txtTongTienHang.Value * Convert.ToInt32(txtThueSuat.Value)/100, 0);
            TinhTong();
        }
        private void TinhTong()
        {
            // The grand total is goods plus tax, so 800,000 plus 80,000 gives 880,000.
            txtTongThanhTien.Value = Math.Round((decimal)txtTongTienHang.Value + (decimal)txtTongTienThue.Value, 0);

        }

        private void cmdRefreshSoCT_Click(object sender, EventArgs e)
        {
            // The button is enabled only between cmdAdd_Click and a successful first save. An
            // empty result here means the service call failed.
            txtSoChungTu.Text = TaoSoChungTu();
        }

        private void txtThueSuat_ValueChanged(object sender, EventArgs e)
        {
            // Recalculation runs only in edit mode, so values loaded in view mode stay as stored.
            // A change to the rate or to the goods total recomputes tax and then the grand total.
            if (EnableControl == false) TinhTienThue();
        }

        private void txtTongTienHang_ValueChanged(object sender, EventArgs e)
        {
            if (EnableControl == false) TinhTienThue();
        }

        private void txtTongTienThue_ValueChanged(object sender, EventArgs e)
        {
            // A hand-typed tax changes only the grand total.
            if (EnableControl == false) TinhTong();
        }

        private void cmdInsertHangHoa_Click(object sender, EventArgs e)
        {
            // Needs at least one data row selected, because the blank row goes before it.
            if (WList.Rows.Count == 1) return;
            if (!(WList.Row > 0)) return;

            // Grid rows are offset by the header row. Selecting grid row 3 inserts at list index
            // 2, so the new blank row appears as grid row 3 and the old one moves to row 4.
            int _Row = WList.Row - 1;

            dataSource.Insert(_Row,new ViewXuatHoaDonChiTiet()
            {
                Id = Guid.NewGuid(),
                STT = "",
                TenHangHoa = "",
                TenDVT = "",
                SoLuong = 0,
                DonGia = 0,
                ThanhTien = 0,
                IsGiamTru = false
            });
            // The cursor goes to the new row at column 3.
            WList.Select(_Row + 1, 3);
        }

        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Cells are read-only in view mode because every edit is cancelled here.
            if (EnableControl) { e.Cancel = true; }
        }
        private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }
    }
}
