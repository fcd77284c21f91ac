/*
 * Maintains bank records (DoiTuong entries typed LoaiDoiTuong.NganHang) through a read-only grid
 * and a detail panel of text boxes. Load checks the view right, switches to browse mode and fills
 * the grid from DoiTuongService; moving the grid cursor loads the chosen record into the panel
 * through ShowData. Add and Edit switch EnableControl to false (edit mode), and Save sends the
 * panel to CreateNewData when cFrm_Id is 0, or to UpdateData otherwise, going back to browse mode
 * only when _Saved comes back true. cFrm_Id holds the shown record's id, cFrm_OldId the record
 * that Cancel restores, and the bound dataSource list is patched in place after each insert,
 * update or delete rather than reloaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Services;
using WIN_PROJECT.Document;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;

namespace WIN_PROJECT.DoiTuongs
{
    public partial class Frm_NganHang : BaseForm
    {
        private DoiTuongService _DoiTuongService;
        /// <summary>
        /// Record last loaded by ShowData or returned by an insert; UpdateData edits it in place
        /// and Delete passes it to the service, so it has to match cFrm_Id. Add and a successful
        /// Delete set it to null.
        /// </summary>
        private DoiTuong DoiTuongModel;
        /// <summary>
        /// List bound to the grid; GetListDoiTuong replaces it, while insert, update and delete
        /// patch it so the grid changes without another service call.
        /// </summary>
        private BindingList<ViewNganHang> dataSource = new SortableBindingList<ViewNganHang>();
        /// <summary>
        /// Seeded from the clock's tick count cast to int; only RandomMaDoiTuong draws from it.
        /// </summary>
        private Random rand = new Random((int)DateTime.Now.Ticks);
       
        /// <summary>
        /// True means browse mode and false means edit mode; the EnableControl setter keeps the
        /// toolbar and fields in step with it.
        /// </summary>
        private bool _EnableControl;
        /// <summary>
        /// cmdSave_Click clears this before saving, and only the success paths of CreateNewData and
        /// UpdateData set it.
        /// </summary>
        private bool _Saved;

        /// <summary>
        /// Function code used when no code was assigned to cFrm_MaChucNang before Load.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "NGAN_HANG";
        public Frm_NganHang()
        {
            InitializeComponent();
            this.KeyPreview = true;
            _DoiTuongService = new DoiTuongService();
        }

        /// <summary>
        /// Also run by Refresh. Without the view right it warns and disposes the form, returning
        /// before any service call fills the grid.
        /// </summary>
        private void Frm_NganHang_Load(object sender, EventArgs e)
        {
            this.cFrm_MaChucNang = !string.IsNullOrEmpty(this.cFrm_MaChucNang) ? this.cFrm_MaChucNang : cFrm_BaseMaChucNang;
            this.GetQuyenNguoiDung();
            if (!this.isXem)
            {
               this.ShowWarning(this.GetLanguage(LangConfigType.NOT_HAVE_ACCESS));
                this.Dispose();
                return;
            }
            this.EnableControl = true;
            // Records are edited only through the text boxes, never in grid cells.
            this.WList.AllowEditing = false;
            this.GetListDoiTuong();
        }

        /// <summary>
        /// The setter switches the whole form between modes. Add, Edit, Delete and Export also need
        /// their permission flags, Save and Cancel get the opposite value, and the text boxes are
        /// read-only in browse mode. The grid is turned off while editing so a row change can't run
        /// ShowData and overwrite fields being typed.
        /// </summary>
        private bool EnableControl
        {
            get
            {
                return this._EnableControl;
            }
            set
            {
                this._EnableControl = value;
                this.cmdAdd.Enabled = value && this.isThem;
                this.cmdEdit.Enabled = value && this.isSua;
                this.cmdDel.Enabled = value && this.isXoa;
                this.cmdRefresh.Enabled = value;
                this.cmdPrint.Enabled = value;
                this.cmdExportExcel.Enabled = value && this.isXuatExcel;
                this.cmdQuit.Enabled = value;
                this.cmdSave.Enabled = !value;
                this.cmdUnSave.Enabled = !value;
                this.WList.Enabled = value;
                this.txtMa.ReadOnly = value;
                this.txtTen.ReadOnly = value;
                this.txtDiaChi.ReadOnly = value;
                this.txtDienThoai.ReadOnly = value;
                this.txtFax.ReadOnly = value;
                
            }
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            this.Frm_NganHang_Load(sender, e);
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {
            
        }

        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Keeps the shown record in cFrm_OldId so Cancel can bring it back, and sets cFrm_Id to 0
        /// so Save takes the insert path.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (this.cFrm_Id != 0) this.cFrm_OldId = this.cFrm_Id;
            this.cFrm_Id = 0;
            this.DoiTuongModel = null;
            this.ClearControls(this.panelDetails);
            this.EnableControl = false;
            // A generated code is filled in, but the box is editable in edit mode, so the user can
            // still replace it.
            this.txtMa.Text = this.RandomMaDoiTuong();
            this.txtTen.Focus();
           
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Needs a loaded record; DoiTuongModel is kept, and UpdateData writes the edits into
            // it.
            if (cFrm_Id == 0) return;
            this.cFrm_OldId = this.cFrm_Id;
            this.EnableControl = false;
        }
        
        private void cmdSave_Click(object sender, EventArgs e)
        {
            this._Saved = false;
            if (this.cFrm_Id == 0)
                this.CreateNewData();
            else
                this.UpdateData();
            // On a validation or service failure _Saved stays false, so the form stays in edit
            // mode with the user's input intact.
            if (this._Saved)
                this.EnableControl = true;
               
        }

        /// <summary>
        /// Clears the panel and reloads cFrm_OldId from the service; when it is 0, for example Add
        /// with nothing selected before, the panel simply stays empty.
        /// </summary>
        private void cmdUnSave_Click(object sender, EventArgs e)
        {
           
            this.ClearControls(this.panelDetails);
            if (cFrm_OldId != 0)
                this.ShowData(cFrm_OldId);
            this.EnableControl = true;
           
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0) return;
            cFrm_OldId = cFrm_Id;
            // Stops here when the user declines the confirmation, with nothing changed.
            if (!this.ShowConfirm(this.GetLanguage(LangConfigType.CONFIRM_DELETE)))
                return;
            var response = this._DoiTuongService.DeleteNganHang(this.DoiTuongModel);

            if (!this.CheckResultIsSuccess(response))
            {
                this.ShowWarning(response.Description);
                return;
            }
            // Ids are unique in the list, so SingleOrDefault finds the single row bound to the
            // deleted record.
            var item = this.dataSource.SingleOrDefault(p => p.Id == this.DoiTuongModel.Id);
            this.dataSource.Remove(item);
            this.WList.Refresh();
            this.cFrm_Id = 0;
            this.DoiTuongModel = null;
            this.ClearControls(this.panelDetails);
            // Runs the row-change handler again so the row now under the grid cursor is loaded,
            // giving cFrm_Id and DoiTuongModel a real record again; with no data rows left, Row is
            // 0 or less and the panel stays cleared.
            this.WList_RowColChange(sender,e);
        }

        private void Frm_NganHang_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks only in edit mode; declining the prompt cancels the close.
            if (!this.EnableControl && !this.ShowConfirm(this.GetLanguage(LangConfigType.WARNING_CLOSE_WINDOW)))
                e.Cancel = true;
        }

        /// <summary>
        /// Works because KeyPreview is on. Each shortcut checks its button's Enabled flag, so keys
        /// follow the same mode and permission rules as the toolbar. Ctrl is tested before Shift,
        /// so Ctrl+Shift+Delete doesn't delete.
        /// </summary>
        private void Frm_NganHang_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.N:
                        if (this.cmdAdd.Enabled)
                            this.cmdAdd_Click(sender, e);
                        break;

                    case Keys.S:
                        if (this.cmdSave.Enabled)
                            this.cmdSave_Click(sender, e);
                        break;
                }
            }
            else if (e.Shift)
            {
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        if (this.cmdDel.Enabled)
                            this.cmdDel_Click(sender, e);
                        break;
                }
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.F2:
                        if (this.cmdEdit.Enabled)
                            this.cmdEdit_Click(sender, e);
                        break;

                    case Keys.F5:
                        if (this.cmdRefresh.Enabled)
                            this.cmdRefresh_Click(sender, e);
                        break;

                    case Keys.F12:
                        if (this.cmdPrint.Enabled)
                            this.cmdPrint_Click(sender, e);
                        break;

                    case Keys.Escape:
                        // In edit mode Cancel is on, so the prompt appears; if declined, the
                        // else-if also fails because EnableControl false turned Quit off, and
                        // nothing happens. In browse mode Cancel is off, so Escape quits.
                        if (this.cmdUnSave.Enabled && this.ShowConfirm(this.GetLanguage(LangConfigType.WARNING_UNSAVE)))
                            this.cmdUnSave_Click(sender, e);
                        else if (this.cmdQuit.Enabled)
                            this.cmdQuit_Click(sender, e);
                        break;
                }
            }
        }

        private void WList_RowColChange(object sender, EventArgs e)
        {
            // GetListDoiTuong clears isLoaded while it rebinds, so events raised by the rebinding
            // don't load records halfway through.
            if (!this.isLoaded)
                return;
            // Row 0 or below means the header row or no selection.
            if (this.WList.Row <= 0) return;
            // Reads the hidden Id column, which GetListDoiTuong keeps in the grid for this lookup.
            this.ShowData(int.Parse(this.WList.Rows[this.WList.Row]["Id"].ToString()));
        }

        #region Functions

        private void GetListDoiTuong()
        {
            // Set back to true on every way out: the failure branch, and after the try block for
            // both success and exception.
            this.isLoaded = false;
            try
            {
                var response = this._DoiTuongService.GetListNganHang();

                if (!this.CheckResultIsSuccess(response))
                {
                    this.ShowWarning(response.Description);
                    this.isLoaded = true;
                    return;
                }

                // Copies each service record into the grid view shape, renaming MaDoiTuong and Ten
                // to MaNganHang and TenNganHang.
                this.dataSource =
                   new SortableBindingList<ViewNganHang>(
                       response.ObjectValue.Select(p =>
                       {
                           ViewNganHang doiTuong = new ViewNganHang();
                           doiTuong.Id = p.Id;
                           doiTuong.MaNganHang = p.MaDoiTuong;
                           doiTuong.TenNganHang = p.Ten;
                           doiTuong.DiaChi = p.DiaChi;
                           doiTuong.DienThoai = p.DienThoai;
                           doiTuong.Fax = p.Fax;
                           return doiTuong;
                       }).ToList());
                this.WList.DataSource = dataSource;
                // Column names come from the ViewNganHang properties, so renaming one of them
                // breaks these lookups.
                this.WList.Cols["Id"].Visible = false;
                this.WList.Cols["MaNganHang"].Width = 100;
                this.WList.Cols["TenNganHang"].Width = 200;
                this.WList.Cols["DienThoai"].Width = 100;
                this.WList.Cols["Fax"].Width = 100;
            }
            catch (Exception ex)
            {
                this.ShowWarning(ex.Message);

            }
            this.isLoaded = true;
        }

        /// <summary>
        /// Builds "B" plus nine digits: rand.Next(999999999) gives 0 to 999999998; for 4521 the
        /// padded text "0000000000004521" keeps its last nine characters, "000004521", giving
        /// "B000004521". It draws again, with one service call per try, until the service answers
        /// Success for the code.
        /// </summary>
        private string RandomMaDoiTuong()
        {
            string maDoiTuong = "";
            while (true)
            {
                int autoNumber = rand.Next(999999999);
                maDoiTuong = "000000000000" + autoNumber;
                maDoiTuong = maDoiTuong.Substring(maDoiTuong.Length - 9);
                maDoiTuong = "B" + maDoiTuong;
                var response = this._DoiTuongService.CheckMaDoiTuongIsNotExist(maDoiTuong, 0);
                if (response.StatusCode == Common.Response.ServiceResponseStatusCode.Success)
                {
                    break;
                }
            }
            return maDoiTuong;
        }

        private void ShowData(int DoiTuongId)
        {
            // Fetches the record from the service instead of reading the grid row; on failure it
            // warns and leaves DoiTuongModel, cFrm_Id and the fields unchanged.
            var response = this._DoiTuongService.GetNganHangById(DoiTuongId);

            if (!this.CheckResultIsSuccess(response))
            {
                this.ShowWarning(response.Description);
                return;
            }
            this.DoiTuongModel = response.ObjectValue;
            // Edit, Delete and the next Save rely on these two being set together.
            this.cFrm_Id = this.DoiTuongModel.Id;
            this.txtMa.Text = this.DoiTuongModel.MaDoiTuong;
            this.txtTen.Text = this.DoiTuongModel.Ten;
            this.txtDiaChi.Text = this.DoiTuongModel.DiaChi;
            this.txtDienThoai.Text = this.DoiTuongModel.DienThoai;
            this.txtFax.Text = this.DoiTuongModel.Fax;
        }


        /// <summary>
        /// Only code and name are required; whitespace-only text counts as empty, and focus moves
        /// to the first empty box.
        /// </summary>
        private bool CheckValid()
        {
            if (this.txtMa.Text.Trim() == "")
            {
                this.ShowWarning("Chưa nhập mã ngân hàng");
                this.txtMa.Focus();
                return false;
            }
            if (this.txtTen.Text.Trim() == "")
            {
                this.ShowWarning("Chưa nhập tên ngân hàng");
                this.txtTen.Focus();
                return false;
            }
           
            return true;
        }

        private void CreateNewData()
        {
            try
            {
                if (!this.CheckValid()) return;
                // Creator and modifier are both the current user, and both stamps use the current
                // time; CMND is sent as an empty string.
                DoiTuong modelToSave = new DoiTuong()
                {
                    Ten = this.txtTen.Text.Trim(),
                    MaDoiTuong = this.txtMa.Text.Trim(),
                    LoaiDoiTuong = (int)LoaiDoiTuong.NganHang,
                    DiaChi = this.txtDiaChi.Text.Trim(),
                    DienThoai = this.txtDienThoai.Text.Trim(),
                    Fax = this.txtFax.Text.Trim(),
                    CMND = "",
                    ChiNhanh_Id = currentChiNhanhId,
                    HienThi = true,
                    NgayTao = DateTime.Now,
                    NgaySua = DateTime.Now,
                    NguoiTao_Id = currentNguoiDungId,
                    NguoiSua_Id = currentNguoiDungId,
                };

                var response = this._DoiTuongService.InsertNganHang(modelToSave);

                if (!this.CheckResultIsSuccess(response))
                {
                    this.ShowWarning(response.Description);
                    return;
                }
                // The id returned by the service makes the next Save take the update path.
                cFrm_Id = response.ObjectValue.Id;
                this.DoiTuongModel = response.ObjectValue;
                this._Saved = true;
                this.dataSource.Add(new ViewNganHang()
                {
                    Id = response.ObjectValue.Id,
                    TenNganHang = response.ObjectValue.Ten,
                    MaNganHang = response.ObjectValue.MaDoiTuong,
                    DiaChi = response.ObjectValue.DiaChi,
                    DienThoai = response.ObjectValue.DienThoai,
                    Fax = response.ObjectValue.Fax,
                });
                // Loads the saved record into DoiTuongModel, which a following Edit or Delete uses.
                this.ShowData(cFrm_Id);
               
            }
            catch (Exception ex)
            {
                this.ShowWarning(ex.Message);
            }
        }

        private void UpdateData()
        {
            try
            {
                if (!this.CheckValid()) return;
                // Update data
                this.DoiTuongModel.Ten = this.txtTen.Text.Trim();
                this.DoiTuongModel.MaDoiTuong = this.txtMa.Text.Trim();
                this.DoiTuongModel.LoaiDoiTuong = (int)LoaiDoiTuong.NganHang;
                this.DoiTuongModel.DiaChi = this.txtDiaChi.Text.Trim();
                this.DoiTuongModel.DienThoai = this.txtDienThoai.Text.Trim();
                this.DoiTuongModel.Fax = this.txtFax.Text.Trim();
                this.DoiTuongModel.HienThi = true;
                this.DoiTuongModel.NgaySua = DateTime.Now;
                this.DoiTuongModel.NguoiSua_Id = this.currentNguoiDungId;

                var response = this._DoiTuongService.UpdateNganHang(this.DoiTuongModel);

                if (!this.CheckResultIsSuccess(response))
                {
                    this.ShowWarning(response.Description);
                    return;
                }

                // Copies back what the service returned, so the grid row shows the stored values;
                // Refresh repaints it.
                var item = this.dataSource.SingleOrDefault(p => p.Id == this.DoiTuongModel.Id);
                item.Id = response.ObjectValue.Id;
                item.TenNganHang = response.ObjectValue.Ten;
                item.MaNganHang = response.ObjectValue.MaDoiTuong;
                item.DiaChi = response.ObjectValue.DiaChi;
                item.DienThoai = response.ObjectValue.DienThoai;
                item.Fax = response.ObjectValue.Fax;
                this.WList.Refresh();
                this._Saved = true;
               
            }
            catch (Exception ex)
            {
                this.ShowWarning(ex.Message);
            }
        }
        #endregion
       
    }
}
