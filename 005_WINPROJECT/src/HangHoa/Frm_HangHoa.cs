/*
 * A product catalogue form that lists items in a grid, shows the selected one in a detail panel,
 * and lets the user add, edit, copy, delete, search and export them through a service layer. The
 * EnableControl property switches between browse mode (grid and search active, details read-only)
 * and edit mode (details editable, only Save and Cancel active). cFrm_Id decides whether Save
 * inserts or updates, and cFrm_OldId remembers what to show again on Cancel. The isLoaded flag is
 * cleared while lists are rebound, so the grid row-change and filter-change handlers do nothing
 * until loading ends. After a save or delete, the grid's list is patched in place rather than
 * fetched again.
 */
using C1.Win.C1Command;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Untils;
using CommandLink = C1.Win.C1Command.CommandLink;

namespace WIN_PROJECT.HangHoa
{
    public partial class Frm_HangHoa : WIN_PROJECT.Untils.BaseForm
    {
        /// <summary>
        /// Created once in the constructor and reused for every list load, lookup, uniqueness check
        /// and save on this form.
        /// </summary>
        private HangHoaService _HangHoaService;
        private LookupService _LookupService;
        /// <summary>
        /// Function code used by Load when the caller has not already set cFrm_MaChucNang.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "HANG_HOA";
        /// <summary>
        /// The record last loaded by ShowData, which Update and Delete act on; it is null after
        /// Add, Refresh or Delete.
        /// </summary>
        private WIN_PROJECT.Models.Base.HangHoa HangHoaModel;
        private bool _EnableControl;        
        /// <summary>
        /// The full list for the selected group; Create, Update and Delete patch it in place so the
        /// grid changes without fetching again.
        /// </summary>
        BindingList<ViewHangHoa> dataSource = new Common.List.SortableBindingList<ViewHangHoa>();
        /// <summary>
        /// The subset matched by the code or name search; when a search box is empty it is the same
        /// object as dataSource.
        /// </summary>
        BindingList<ViewHangHoa> dataSourceFilter = new Common.List.SortableBindingList<ViewHangHoa>();
        /// <summary>
        /// Seeded from the low 32 bits of the clock ticks; used only by RandomMaHang.
        /// </summary>
        private Random rand = new Random((int)DateTime.Now.Ticks);

        public Frm_HangHoa()
        {
            InitializeComponent();
            this.KeyPreview = true;

            _HangHoaService = new HangHoaService();
            _LookupService = new LookupService();
        }

        /// <summary>
        /// Binds the filter combo to the groups plus a leading "Tất cả" entry with Id 0. While
        /// isLoaded is false, setting SelectedIndex raises SelectedIndexChanged without reloading
        /// the grid, because GetListHangHoa returns early; Load then fills the grid itself. If
        /// isLoaded is already false when called, nothing is bound.
        /// </summary>
        private void GetListNhomHangHoa_Filter()
        {
            if (!isLoaded) return;
            isLoaded = false;
            try
            {
                ServiceObjectRepsonse<List<ViewNhomHangHoa>> rs = _HangHoaService.GetListNhomHangHoa();
                if (!CheckResultIsSuccess(rs))
                {
                    ShowWarning(rs.Description);
                    isLoaded = true;
                    return;
                }
                var ListData = rs.ObjectValue;
                // Index 0 is the "all groups" entry, so SelectedValue 0 is what GetListHangHoa
                // passes when nothing is filtered.
                ListData.Insert(0, new ViewNhomHangHoa()
                {
                    Id = 0,
                    Ten = "Tất cả"
                });

                cboNhomHangHoaFilter.DataSource = ListData;
                cboNhomHangHoaFilter.DisplayMember = "Ten";
                cboNhomHangHoaFilter.ValueMember = "Id";
                cboNhomHangHoaFilter.SelectedIndex = 0;

            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }


        private void Frm_HangHoa_Load(object sender, EventArgs e)
        {
            // A function code set by the caller takes precedence; otherwise the fallback code
            // above applies.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;

            // Fills the permission flags (isXem, isThem, isSua, isXoa, isXuatExcel) read below and
            // in EnableControl.
            GetQuyenNguoiDung();

            // Without view permission, the form warns and disposes itself before any list is
            // loaded.
            if (!isXem)
            {
                ShowWarning(this.GetLanguage(LangConfigType.Empty));
                this.Dispose();
                return;
            }

            // Start in browse mode; this must come after the permission load, because the setter
            // combines the flags into the button states.
            this.EnableControl = true;
            WList.AllowEditing = false;
            ClearControls(panelDetails);
            // Order matters: the filter combo must be bound before GetListHangHoa, which parses
            // its SelectedValue, and each lookup loader leaves isLoaded true so that the final
            // list load is allowed to run.
            GetListNhomHangHoa();
            GetListDonViTinh();
            GetListNhomHangHoa_Filter();
            GetListHangHoa();
        }

        /// <summary>
        /// True means browse mode and false means edit mode. For example, setting false enables
        /// Save and Cancel, disables Add, Edit, Delete, Quit, the grid and the group filter, and
        /// makes the code, name and min-stock fields editable. Permission flags only gate the
        /// browse-mode buttons.
        /// </summary>
        private bool EnableControl
        {
            get { return _EnableControl; }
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

                WList.Enabled = value;
                cboNhomHangHoaFilter.Enabled = value;
                txtTimTen.ReadOnly = !value;
                txtTimMa.ReadOnly = !value;

                txtTen.ReadOnly = value;
                txtMa.ReadOnly = value;
                cboNhomHangHoa.Enabled = !value;
                chkTinhDonGiaTheoM2.Enabled = !value;
                cboDonViTinh.Enabled = !value;
                chkIsTinhTonKho.Enabled = !value;
                txtTonDinhMuc.ReadOnly = value;
            }
        }
        /// <summary>
        /// Disposes the form directly.
        /// </summary>
        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Forgets the current record and runs the whole Load sequence again, so permissions,
        /// lookups and the grid are all re-read.
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            cFrm_Id = 0;
            HangHoaModel = null;
            this.Frm_HangHoa_Load(sender, e);
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves the grid, including header cells, to the chosen .xls path and then opens that file
        /// in a visible Excel instance through Office interop. A cancelled dialog leaves FileName
        /// empty, so nothing is written. Any failure, such as Excel not being available, is shown
        /// as a warning.
        /// </summary>
        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
                dialog.Filter = "Excel Files|*.xls";
                dialog.Title = "Save an Excel file";
                dialog.ShowDialog();
                if (dialog.FileName != "")
                {
                    C1.Win.C1FlexGrid.FileFlags flags = C1.Win.C1FlexGrid.FileFlags.IncludeFixedCells;
                    WList.SaveExcel(dialog.FileName, "", flags);

                    //Open File SaveExcel in Excel
                    Microsoft.Office.Interop.Excel.Application xlApp;
                    Microsoft.Office.Interop.Excel.Workbook xlWorkbook;
                    xlApp = new Microsoft.Office.Interop.Excel.Application();
                    xlWorkbook = xlApp.Workbooks.Open(dialog.FileName);
                    xlApp.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Remembers the shown record in cFrm_OldId so Cancel can show it again. Setting cFrm_Id to
        /// 0 is what makes Save choose insert. The code gets a fresh unused random value, and both
        /// checkboxes go back to checked, as they start in the designer.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (cFrm_Id != 0)
                cFrm_OldId = cFrm_Id;

            cFrm_Id = 0;
            HangHoaModel = null;
            ClearControls(panelDetails);
            this.EnableControl = false;
            txtMa.Text = this.RandomMaHang();
            chkIsTinhTonKho.Checked = true;
            chkTinhDonGiaTheoM2.Checked = true;

            txtTen.Focus();
        }

        /// <summary>
        /// Editing needs a loaded record. Only the mode changes here; the fields already hold the
        /// record that ShowData put there.
        /// </summary>
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0)
                return;

            cFrm_OldId = cFrm_Id;
            this.EnableControl = false;

        }

        /// <summary>
        /// cFrm_Id 0 means the panel holds a new record (set by Add or Copy); any other value means
        /// a record loaded by ShowData.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0)
            {
                this.CreateNewData();
            }
            else
            {
                this.UpdateData();
            }
        }

        /// <summary>
        /// Discards the edits by fetching the remembered record again from the service. If nothing
        /// was shown before Add, cFrm_OldId is 0 and the panel stays empty.
        /// </summary>
        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            ClearControls(panelDetails);
            if (cFrm_OldId != 0)
                ShowData(cFrm_OldId);
            this.EnableControl = true;
        }

        /// <summary>
        /// Deletes HangHoaModel, the record last shown, after a confirmation. On success it removes
        /// the row from both the full and the searched lists, clears the panel, and then calls the
        /// row-change handler so the detail panel shows whichever row the grid now points at.
        /// </summary>
        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0)
                return;

            cFrm_OldId = cFrm_Id;

            if (!ShowConfirm(this.GetLanguage(LangConfigType.SureDelete)))
                return;

            ServiceResponse rsDelHangHoa = _HangHoaService.DeleteHangHoa(HangHoaModel);
            if (!CheckResultIsSuccess(rsDelHangHoa))
            {
                ShowWarning(rsDelHangHoa.Description);
                return;
            }

            var item = dataSource.SingleOrDefault(p => p.Id == HangHoaModel.Id);
            dataSource.Remove(item);
            dataSourceFilter.Remove(dataSourceFilter.SingleOrDefault(p => p.Id == HangHoaModel.Id));
            WList.Refresh();

            cFrm_Id = 0;
            HangHoaModel = null;
            ClearControls(panelDetails);
            WList_RowColChange(sender, e);
        }

        /// <summary>
        /// Only edit mode asks for confirmation; answering no cancels the close and keeps any
        /// unsaved edits.
        /// </summary>
        private void Frm_HangHoa_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.EnableControl)
            {
                if (!ShowConfirm(this.GetLanguage(LangConfigType.SureExit)))
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// KeyPreview lets the form see these keys before the focused control does. Each shortcut
        /// runs only when its button is enabled, so the same mode and permission rules apply as for
        /// clicks.
        /// </summary>
        private void Frm_HangHoa_KeyDown(object sender, KeyEventArgs e)
        {            
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.N:
                        if (cmdAdd.Enabled)
                            this.cmdAdd_Click(sender, e);
                        break;
                    case Keys.S:
                        if (cmdSave.Enabled)
                            this.cmdSave_Click(sender, e);
                        break;
                }
            }
            else if (e.Shift)
            {
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        if (cmdDel.Enabled)
                            this.cmdDel_Click(sender, e);
                        break;
                }
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.F2:
                        if (cmdEdit.Enabled)
                            this.cmdEdit_Click(sender, e);
                        break;
                    case Keys.F5:
                        if (cmdRefresh.Enabled)
                            this.cmdRefresh_Click(sender, e);
                        break;
                    case Keys.F12:
                        if (cmdPrint.Enabled)
                            this.cmdPrint_Click(sender, e);
                        break;
                    // In edit mode, Escape asks before discarding; if the answer is no, Quit is
                    // disabled in that mode, so nothing happens. In browse mode Cancel is
                    // disabled, so the confirm is skipped and the form closes.
                    case Keys.Escape:
                        if (cmdUnSave.Enabled && ShowConfirm(this.GetLanguage(LangConfigType.SureUnSave)))
                        {
                            this.cmdUnSave_Click(sender, e);
                        }
                        else if (cmdQuit.Enabled)
                            this.cmdQuit_Click(sender, e);
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the record for the newly selected grid row. This is skipped while lists are being
        /// rebound, and for row 0, which is the grid's header row. Any error while reading the Id
        /// or loading the record is ignored.
        /// </summary>
        private void WList_RowColChange(object sender, EventArgs e)
        {
            try
            {
                if (!isLoaded)
                    return;

                if (WList.Row <= 0)
                    return;

                int HangHoaId = int.Parse(WList.Rows[WList.Row]["Id"].ToString());
                ShowData(HangHoaId);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Binds the detail panel's group combo. Unlike the filter version, it has no "all" entry,
        /// so every choice is a real group id.
        /// </summary>
        private void GetListNhomHangHoa()
        {
            isLoaded = false;
            try
            {
                ServiceObjectRepsonse<List<ViewNhomHangHoa>> rs = _HangHoaService.GetListNhomHangHoa();
                if (!CheckResultIsSuccess(rs))
                {
                    ShowWarning(rs.Description);
                    isLoaded = true;
                    return;
                }
                var ListData = rs.ObjectValue;

                cboNhomHangHoa.DataSource = ListData;
                cboNhomHangHoa.DisplayMember = "Ten";
                cboNhomHangHoa.ValueMember = "Id";

            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Binds the unit combo from the lookup service; the values are unit ids, which
        /// CreateNewData and UpdateData parse from SelectedValue.
        /// </summary>
        private void GetListDonViTinh()
        {
            isLoaded = false;
            try
            {
                ServiceObjectRepsonse<List<WIN_PROJECT.Models.Base.DonViTinh>> rs = _LookupService.GetListDonViTinh();
                if (!CheckResultIsSuccess(rs))
                {
                    ShowWarning(rs.Description);
                    isLoaded = true;
                    return;
                }
                var ListData = rs.ObjectValue;

                cboDonViTinh.DataSource = ListData;
                cboDonViTinh.DisplayMember = "Ten";
                cboDonViTinh.ValueMember = "Id";
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Fetches the items for the group chosen in the filter (0 for all) into a new dataSource
        /// and binds the grid to it. isLoaded stays false during binding so row changes do not
        /// trigger ShowData.
        /// </summary>
        private void GetListHangHoa()
        {
            if (!isLoaded)
                return;

            isLoaded = false;
            try
            {
                ServiceObjectRepsonse<List<ViewHangHoa>> rs = _HangHoaService.GetListHangHoa(int.Parse(cboNhomHangHoaFilter.SelectedValue.ToString()));
                if (!CheckResultIsSuccess(rs))
                {
                    ShowWarning(rs.Description);
                    isLoaded = true;
                    return;
                }

                dataSource = new Common.List.SortableBindingList<ViewHangHoa>(rs.ObjectValue);
                WList.DataSource = dataSource;

                FormatGrid();

                // Clears the search boxes so no stale search term is shown over the newly loaded
                // list.
                txtTimMa.Text = "";
                txtTimTen.Text = "";
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Hides the id columns and sets widths, boolean check-box columns and the number format.
        /// Columns are looked up by the ViewHangHoa property names, and each rebind in this form is
        /// followed by a call here. The format shows grouping and up to four decimals, matching
        /// txtTonDinhMuc: 1234.5 appears as 1,234.5 under a culture that groups with commas.
        /// </summary>
        private void FormatGrid()
        {
            WList.Cols["Id"].Visible = false;
            WList.Cols["DonViTinh_Id"].Visible = false;
            WList.Cols["NhomHangHoa_Id"].Visible = false;
            WList.Cols["Ma"].Width = 100;
            WList.Cols["Ten"].Width = 350;
            WList.Cols["TenDonViTinh"].Width = 80;
            WList.Cols["TenNhomHangHoa"].Width = 120;
            WList.Cols["TinhDonGiaTheoM2"].Width = 70;
            WList.Cols["TinhDonGiaTheoM2"].DataType = Type.GetType("System.Boolean");

            WList.Cols["IsTinhTonKho"].Width = 70;
            WList.Cols["IsTinhTonKho"].DataType = Type.GetType("System.Boolean");

            WList.Cols["HienThi"].Width = 70;
            WList.Cols["HienThi"].DataType = Type.GetType("System.Boolean");
            WList.Cols["TonDinhMuc"].Width = 90;
            WList.Cols["TonDinhMuc"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TonDinhMuc"].Format = "###,###,##0.####";
        }

        /// <summary>
        /// Builds "HH" plus nine zero-padded digits and retries while the service reports the code
        /// taken. Example: Next returns 12345, the padded string ends in "000012345", giving
        /// "HH000012345". Next(999999999) yields 0 to 999999998, and the 11-character result always
        /// passes the six-character minimum in CheckValid.
        /// </summary>
        private string RandomMaHang()
        {
            string rd = string.Empty;
            while (true)
            {
                int i = rand.Next(999999999);
                rd = "000000000000" + i.ToString();
                rd = rd.Substring(rd.Length - 9);
                rd = "HH" + rd;

                // Id 0 means no record is excluded from the check, the same value CheckValid
                // passes for a new item.
                ServiceResponse rs = _HangHoaService.CheckMaHangHoaIsNotExist(rd, 0);
                if (rs.StatusCode == ServiceResponseStatusCode.Success)
                {
                    break;
                }
                // A taken code leaves the status Unknown; any other status is a failed check, which is told,
                // and the code is left to the save's own check.
                if (rs.StatusCode != ServiceResponseStatusCode.Unknown)
                {
                    ShowWarning(rs.Description);
                    break;
                }
            }

            return rd;
        }

        /// <summary>
        /// On success, makes the fetched record current (HangHoaModel and cFrm_Id), fills the
        /// panel, and returns to browse mode. Null flags show as unchecked and a null min stock
        /// shows as 0. On failure, the current record is left as it was.
        /// </summary>
        private void ShowData(int HangHoaId)
        {
            ServiceObjectRepsonse<WIN_PROJECT.Models.Base.HangHoa> rs = _HangHoaService.GetHangHoaById(HangHoaId);
            if (!CheckResultIsSuccess(rs))
            {
                ShowWarning(rs.Description);
                return;
            }

            this.HangHoaModel = rs.ObjectValue;
            cFrm_Id = this.HangHoaModel.Id;

            txtTen.Text = this.HangHoaModel.Ten;
            cboNhomHangHoa.SelectedValue = this.HangHoaModel.NhomHangHoa_Id;
            cboDonViTinh.SelectedValue = this.HangHoaModel.DonViTinh_Id;
            txtMa.Text = this.HangHoaModel.Ma;
            chkTinhDonGiaTheoM2.Checked = this.HangHoaModel.TinhDonGiaTheoM2 ?? false;
            chkIsTinhTonKho.Checked = this.HangHoaModel.IsTinhTonKho ?? false;
            txtTonDinhMuc.Value = this.HangHoaModel.TonDinhMuc ?? 0;

            this.EnableControl = true;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, focusing the field concerned. For
        /// example, "AB12" fails the length rule before the service is asked. The uniqueness checks
        /// exclude the current record's Id, so saving an unchanged code or name on edit does not
        /// clash with itself. Any non-Success status is reported as a duplicate.
        /// </summary>
        private bool CheckValid()
        {
            if (txtMa.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập mã hàng hóa");
                txtMa.Focus();
                return false;
            }

            if (txtMa.Text.Trim().Length < 6)
            {
                ShowWarning("Mã hàng hóa phải có chiều dài từ 6 ký tự trở lên");
                txtMa.Focus();
                return false;
            }

            ServiceResponse rsMa = _HangHoaService.CheckMaHangHoaIsNotExist(this.txtMa.Text.Trim(), this.HangHoaModel != null ? this.HangHoaModel.Id : 0);
            if (rsMa.StatusCode != ServiceResponseStatusCode.Success)
            {
                ShowWarning("Mã hàng hóa này đã tồn tại, vui lòng chọn mã khác");
                txtMa.Focus();
                return false;
            }

            if (this.txtTen.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập tên hàng hóa");
                this.txtTen.Focus();
                return false;
            }

            ServiceResponse rsTen = _HangHoaService.CheckTenHangHoaIsNotExist(this.txtTen.Text.Trim(), this.HangHoaModel != null ? this.HangHoaModel.Id : 0);
            if (rsTen.StatusCode != ServiceResponseStatusCode.Success)
            {
                ShowWarning("Tên hàng hóa này đã tồn tại, vui lòng chọn tên khác");
                txtTen.Focus();
                return false;
            }

            if (cboNhomHangHoa.SelectedIndex < 0)
            {
                ShowWarning("Chưa chọn nhóm hàng hóa");
                this.cboNhomHangHoa.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a new model from the panel, stamping creation and modification time and user, and
        /// always marking it shown. The Id comes from the service's returned object. The new grid
        /// row takes the group and unit names from the combos' text, because the model holds only
        /// their ids.
        /// </summary>
        private void CreateNewData()
        {
            try
            {
                if (!CheckValid())
                    return;

                this.HangHoaModel = new WIN_PROJECT.Models.Base.HangHoa();
                this.HangHoaModel.NgayTao = DateTime.Now;
                this.HangHoaModel.NgaySua = DateTime.Now;
                this.HangHoaModel.NguoiTao_Id = currentNguoiDungId;
                this.HangHoaModel.NguoiSua_Id = currentNguoiDungId;

                //data
                this.HangHoaModel.Ma = this.txtMa.Text.Trim();
                this.HangHoaModel.Ten = this.txtTen.Text.Trim();
                this.HangHoaModel.TinhDonGiaTheoM2 = this.chkTinhDonGiaTheoM2.Checked;
                this.HangHoaModel.DonViTinh_Id = int.Parse(this.cboDonViTinh.SelectedValue.ToString());
                this.HangHoaModel.NhomHangHoa_Id = int.Parse(this.cboNhomHangHoa.SelectedValue.ToString());
                this.HangHoaModel.IsTinhTonKho = this.chkIsTinhTonKho.Checked;
                this.HangHoaModel.TonDinhMuc = this.txtTonDinhMuc.Value;
                this.HangHoaModel.HienThi = true;


                ServiceObjectRepsonse<WIN_PROJECT.Models.Base.HangHoa> rs = _HangHoaService.InsertHangHoa(this.HangHoaModel);
                if (!CheckResultIsSuccess(rs))
                {
                    ShowWarning(rs.Description);
                    return;
                }

                cFrm_Id = rs.ObjectValue.Id;

                //Cập nhật danh sách
                dataSource.Add(new ViewHangHoa
                {
                    Id = rs.ObjectValue.Id,
                    Ma = rs.ObjectValue.Ma,
                    Ten = rs.ObjectValue.Ten,
                    DonViTinh_Id = rs.ObjectValue.DonViTinh_Id ?? 0,
                    NhomHangHoa_Id = rs.ObjectValue.NhomHangHoa_Id ?? 0,
                    TinhDonGiaTheoM2 = rs.ObjectValue.TinhDonGiaTheoM2 ?? false,
                    IsTinhTonKho = rs.ObjectValue.IsTinhTonKho ?? false,
                    TonDinhMuc = rs.ObjectValue.TonDinhMuc ?? 0,
                    HienThi = rs.ObjectValue.HienThi,
                    TenNhomHangHoa = cboNhomHangHoa.Text,
                    TenDonViTinh = cboDonViTinh.Text
                });

                this.EnableControl = true;
                // Fetches the saved record again so the panel and HangHoaModel reflect what the
                // service stored.
                this.ShowData(cFrm_Id);
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Changes the record loaded by ShowData in place and sends it to the service. The matching
        /// grid row, found by Id in dataSource, is patched with the same values and the combo
        /// texts, and Refresh repaints it.
        /// </summary>
        private void UpdateData()
        {
            try
            {
                if (!CheckValid())
                    return;

                //data
                this.HangHoaModel.Ma = this.txtMa.Text.Trim();
                this.HangHoaModel.Ten = this.txtTen.Text.Trim();
                this.HangHoaModel.TinhDonGiaTheoM2 = this.chkTinhDonGiaTheoM2.Checked;
                this.HangHoaModel.DonViTinh_Id = int.Parse(this.cboDonViTinh.SelectedValue.ToString());
                this.HangHoaModel.NhomHangHoa_Id = int.Parse(this.cboNhomHangHoa.SelectedValue.ToString());
                this.HangHoaModel.IsTinhTonKho = this.chkIsTinhTonKho.Checked;
                this.HangHoaModel.TonDinhMuc = this.txtTonDinhMuc.Value;
                this.HangHoaModel.HienThi = true;

                ServiceResponse rs = _HangHoaService.UpdateHangHoa(this.HangHoaModel);
                if (!CheckResultIsSuccess(rs))
                {
                    ShowWarning(rs.Description);
                    return;
                }

                //Cập nhật danh sách
                var item = dataSource.SingleOrDefault(p => p.Id == this.HangHoaModel.Id);
                item.Id = this.HangHoaModel.Id;
                item.Ma = this.HangHoaModel.Ma;
                item.Ten = this.HangHoaModel.Ten;
                item.DonViTinh_Id = this.HangHoaModel.DonViTinh_Id ?? 0;
                item.NhomHangHoa_Id = this.HangHoaModel.NhomHangHoa_Id ?? 0;
                item.TinhDonGiaTheoM2 = this.HangHoaModel.TinhDonGiaTheoM2 ?? false;
                item.IsTinhTonKho = this.HangHoaModel.IsTinhTonKho ?? false;
                item.TonDinhMuc = this.HangHoaModel.TonDinhMuc ?? 0;
                item.TenNhomHangHoa = cboNhomHangHoa.Text;
                item.TenDonViTinh = cboDonViTinh.Text;
                WList.Refresh();

                this.EnableControl = true;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Starts a new record through cmdAdd_Click, so it gets a fresh code and default flags, and
        /// then copies only the name, group and m2 pricing flag from the selected row. Count 1
        /// means only the header row exists. If the fetch fails, nothing happens.
        /// </summary>
        private void cmdCopyAsNew_Click(object sender, EventArgs e)
        {
            if (WList.Rows.Count == 1)
                return;

            if (WList.Row <= 0)
                return;

            int HangHoaId = int.Parse(WList.Rows[WList.Row]["Id"].ToString());
            ServiceObjectRepsonse<WIN_PROJECT.Models.Base.HangHoa> rs = _HangHoaService.GetHangHoaById(HangHoaId);
            if (CheckResultIsSuccess(rs))
            {
                WIN_PROJECT.Models.Base.HangHoa objBangGiuaDai = rs.ObjectValue;

                cmdAdd_Click(sender, e);

                txtTen.Text = objBangGiuaDai.Ten;
                cboNhomHangHoa.SelectedValue = objBangGiuaDai.NhomHangHoa_Id;
                chkTinhDonGiaTheoM2.Checked = objBangGiuaDai.TinhDonGiaTheoM2 ?? false;
            }
        }

        /// <summary>
        /// Reloads the grid for the chosen group. During loading, GetListHangHoa's isLoaded guard
        /// turns this into a no-op.
        /// </summary>
        private void cboNhomHangHoaFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetListHangHoa();
        }

        /// <summary>
        /// The code search clears the name box, so only one search term applies at a time. Matching
        /// is a case-insensitive substring test on the trimmed text: "hh00" matches "HH000012345".
        /// An empty box rebinds the full list itself.
        /// </summary>
        private void txtTimMa_TextChanged(object sender, EventArgs e)
        {
            txtTimTen.Text = "";
            if (txtTimMa.Text.Trim() == "")
            {
                dataSourceFilter = dataSource;
            }
            else
            {
                dataSourceFilter = new Common.List.SortableBindingList<ViewHangHoa>(dataSource.Where(p => p.Ma.ToUpper().Contains(txtTimMa.Text.Trim().ToUpper())).ToList());
            }

            WList.DataSource = dataSourceFilter;
            FormatGrid();
        }

        /// <summary>
        /// The name search mirrors the code search: it clears the code box and matches trimmed text
        /// case-insensitively anywhere in Ten, or shows the full list when the box is empty.
        /// </summary>
        private void txtTimTen_TextChanged(object sender, EventArgs e)
        {
            txtTimMa.Text = "";
            if (txtTimTen.Text.Trim() == "")
            {
                dataSourceFilter = dataSource;
            }
            else
            {
                dataSourceFilter = new Common.List.SortableBindingList<ViewHangHoa>(dataSource.Where(p => p.Ten.ToUpper().Contains(txtTimTen.Text.Trim().ToUpper())).ToList());
            }

            WList.DataSource = dataSourceFilter;
            FormatGrid();
        }
    }
}
