/*
 * Lists request detail lines for the printers a user handles and lets them mark lines as
 * completed, filtered by branch, printer, completion status, a date range and, optionally, a
 * production customer or delivery address. On load the form checks view rights, fills the branch,
 * printer and customer filters, then calls GetListDonHang. The inherited isLoaded flag is cleared
 * while a combo is being rebound or the list reloaded, so the change handlers that test it return
 * early instead of starting nested reloads. GetListLoaiMayIn must run before GetListDonHang,
 * because an empty printer choice expands to every id in _dataSourceMayIn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Untils;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Services;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.Sercuritys;
using Microsoft.WindowsAPICodePack.Dialogs;
using WIN_PROJECT.Services.HETHONG;

namespace WIN_PROJECT.KhoHang
{
    public partial class Frm_XuLyDeNghi : BaseForm
    {
        /// <summary>
        /// Function code used for the permission lookup when the caller has not already set
        /// cFrm_MaChucNang.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "XU_LY_DE_NGHI";
        private readonly DoiTuongService _DoiTuongService;
        private readonly DeNghiService _DeNghiService;
        private readonly LookupService _LookupService;
        private readonly UserService _UserService;
        /// <summary>
        /// Current grid rows; it is replaced on every reload, and the check-all and bulk-complete
        /// handlers read and write each item's Chon flag here rather than in the grid.
        /// </summary>
        private BindingList<ViewXuLyDeNghi> dataSource = new SortableBindingList<ViewXuLyDeNghi>();

        /// <summary>
        /// Printers the user may see, with a blank entry of Id 0 at index 0 that stands for all of
        /// them.
        /// </summary>
        List<LoaiMayIn> _dataSourceMayIn = new List<LoaiMayIn>();

        public Frm_XuLyDeNghi()
        {
            InitializeComponent();
            _DeNghiService = new DeNghiService();
            _LookupService = new LookupService();
            _UserService = new UserService();
            _DoiTuongService = new DoiTuongService();
        }

        private void Frm_XuLyDeNghi_Load(object sender, EventArgs e)
        {
            // A function code set by the caller wins; otherwise the default is used before rights
            // are read.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : this.cFrm_BaseMaChucNang;
            this.GetQuyenNguoiDung();

            // Without view rights the form warns and disposes itself instead of loading any data.
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.NotRight));
                this.Dispose();
            }
            else
            {
                mnuCapNhatXuLy.Enabled = isSua;

                // Bulk completion is shown only for the login names admin or sa, while single
                // completion follows the edit right set just above.
                if (Session.currentNguoiDung.TenDangNhap == "admin" || Session.currentNguoiDung.TenDangNhap == "sa")
                {
                    chkCheckAll.Visible = true;
                    cmdHoanTatSelected.Visible = true;
                }
                else
                {
                    chkCheckAll.Visible = false;
                    cmdHoanTatSelected.Visible = false;
                }

                ResizeFrm();
                chkIsKHSX.Checked = false;
                // Binding the branch combo raises SelectedIndexChanged; with isLoaded false its
                // handler returns, so printers and rows are loaded once below instead.
                isLoaded = false;
                ClientService _cService = new ClientService();
                List<ChiNhanh> lstCN = _cService.GetList();
                // An entry with Id 0 named All is placed first; GetValueComboChiNhanh receives
                // this combo and turns the choice into branch ids.
                lstCN.Insert(0, new ChiNhanh()
                {
                    Id = 0,
                    Ma = "All"
                });
                cboChiNhanh.DataSource = lstCN;
                cboChiNhanh.ValueMember = "Id";
                cboChiNhanh.DisplayMember = "Ma";

                isLoaded = true;
                GetListLoaiMayIn();
                LoadListKhachHang();

                // The default range runs from two days before now to now, and is only used when
                // completed lines are listed.
                this.txtDenNgay.Value = DateTime.Now;
                this.txtTuNgay.Value = DateTime.Now.AddDays(-2);
                GetListDonHang();
            }
        }

        /// <summary>
        /// Builds the customer tree from production customers only: a root node for all, one node
        /// per customer and one child per delivery address. Node tags carry "customerId|addressId"
        /// and GetListDonHang parses both halves, so every tag must keep that two-number form.
        /// </summary>
        private void LoadListKhachHang()
        {
            List<int> lstIDLoaiKH = _DoiTuongService.GetListLoaiKhachHang().ObjectValue.Select(x => x.Id).ToList();
            ServiceObjectRepsonse<List<DoiTuong>> result = _DoiTuongService.GetListKhachHang(lstIDLoaiKH);
            if (!CheckResultIsSuccess(result))
            {
                ShowWarning(result.Description);
                return;
            }
            List<DoiTuong> lstDoiTuong = result.ObjectValue.Where(x => x.IsKhachHangSanXuat == true).ToList();
            treeKH.Nodes.Clear();
            // Tag 0|0 makes GetListDonHang pass no customer and no address.
            TreeNode nd = new TreeNode();
            nd.Text = "Tất cả";
            nd.Tag = "0|0";
            treeKH.Nodes.Add(nd);
            foreach (DoiTuong obj in lstDoiTuong)
            {
                nd = new TreeNode();
                nd.Text = obj.Ten;
                // A customer node has address id 0, selecting every address of that customer; for
                // example customer 12 gets tag 12|0.
                nd.Tag = obj.Id.ToString() + "|0";
                TreeNode ndCha = nd;
                List<ViewDiaChiKhachHang> lstDCKH = _DoiTuongService.GetListDiaChiKhachHang(obj.Id).ObjectValue
                   ?? new List<ViewDiaChiKhachHang>();
                foreach (ViewDiaChiKhachHang objDiaChiKH in lstDCKH)
                {
                    nd = new TreeNode();
                    nd.Text = objDiaChiKH.DiaChi;
                    // An address node carries both ids, e.g. 12|5 for address 5 of customer 12.
                    nd.Tag = obj.Id.ToString() + "|" + objDiaChiKH.Id.ToString();
                    TreeNode ndCon = nd;
                    ndCha.Nodes.Add(ndCon);
                }
                treeKH.Nodes.Add(ndCha);
            }


        }

        /// <summary>
        /// Reloads the printer combo for the selected branch. isLoaded stays false while the combo
        /// is rebound, so its SelectedIndexChanged handler does not reload the list early; every
        /// exit path sets it back to true.
        /// </summary>
        private void GetListLoaiMayIn()
        {
            isLoaded = false;

            try
            {
                var lstIdChiNhanh = GetValueComboChiNhanh(cboChiNhanh);
                ServiceObjectRepsonse<List<LoaiMayIn>> result = _LookupService.GetListLoaiMayIn(lstIdChiNhanh);

                if (!CheckResultIsSuccess(result))
                {
                    ShowWarning(result.Description);
                    isLoaded = true;
                    return;
                }


                ServiceObjectRepsonse<NguoiDung> resultNguoiDung = _UserService.GetNguoiDungById(currentNguoiDungId);
                NguoiDung objNguoiDung = resultNguoiDung.ObjectValue;
                // The user is looked up by id and compared trimmed and lower-cased, so only the
                // login sa sees every printer of the branch.
                if (objNguoiDung.TenDangNhap.Trim().ToLower() == "sa")
                {
                    _dataSourceMayIn = result.ObjectValue.ToList();
                }
                else
                {
                    string lstidPrint = objNguoiDung.PhuTrachMayIn == null ? "" : objNguoiDung.PhuTrachMayIn;
                    // A non-sa user keeps only printers whose id is one of the "|"-separated
                    // entries in PhuTrachMayIn. A null value counts as empty, which leaves only the blank
                    // entry.
                    _dataSourceMayIn = result.ObjectValue.Where(x => lstidPrint.Split('|').Contains(x.Id.ToString())).ToList();
                }

                // Added after filtering so the blank entry always sits at index 0; for
                // PhuTrachMayIn "3|7" the combo holds ids 0, 3 and 7.
                _dataSourceMayIn.Insert(0, new LoaiMayIn()
                {
                    Id = 0,
                    Ten = ""
                });

                cboLoaiMayIn.DataSource = _dataSourceMayIn;
                cboLoaiMayIn.DisplayMember = "Ten";
                cboLoaiMayIn.ValueMember = "Id";

            }
            catch (Exception ex)
            {
                this.ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Loads detail lines for the current filters, binds them to the grid and sets column
        /// visibility, widths and formats. Any exception is shown as a warning and isLoaded is set
        /// back to true afterwards.
        /// </summary>
        private void GetListDonHang()
        {
            isLoaded = false;
            try
            {
                ServiceObjectRepsonse<List<ViewXuLyDeNghi>> result = new ServiceObjectRepsonse<List<ViewXuLyDeNghi>>();
                List<int> lstId = new List<int>();
                // Index 0 is the blank entry, so every id in _dataSourceMayIn is sent, including
                // the 0 of the blank entry; with ids 0, 3 and 7 the list is [0, 3, 7]. Otherwise
                // only the chosen printer id is sent.
                if (cboLoaiMayIn.SelectedIndex == 0)
                    lstId = this._dataSourceMayIn.Select(x => x.Id).ToList();
                else
                    lstId.Add(int.Parse(cboLoaiMayIn.SelectedValue.ToString()));

                var idKH = 0;
                var idDiaChiKH = 0;

                // The customer filter applies only while the box is checked; otherwise both ids
                // stay 0.
                if (chkIsKHSX.Checked)
                {
                    TreeNode ndSelected = treeKH.SelectedNode;
                    if (ndSelected != null && ndSelected.Tag != null)
                    {
                        // Splitting 12|5 gives customer 12 and address 5; the root tag 0|0 gives
                        // zeros.
                        string[] arrId = ndSelected.Tag.ToString().Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        idKH = int.Parse(arrId[0]);
                        idDiaChiKH = int.Parse(arrId[1]);
                    }
                }

                // The date pickers only take part for completed lines; pending lines are fetched
                // without a date range.
                if (radChuaHoanTat.Checked)
                    result = _DeNghiService.GetListDeNghiChiTiet_ChuaHoanTat(lstId, idKH, idDiaChiKH);
                else
                    result = _DeNghiService.GetListDeNghiChiTiet_DaHoanTat(lstId, txtTuNgay.Value, txtDenNgay.Value, idKH, idDiaChiKH);

                if (!CheckResultIsSuccess(result))
                {
                    this.ShowWarning(result.Description);
                    isLoaded = true;
                    return;
                }

                // A sortable list lets grid column headers sort the rows.
                this.dataSource = new SortableBindingList<ViewXuLyDeNghi>(result.ObjectValue);

                this.WList.DataSource = this.dataSource;

                // Columns are looked up by ViewXuLyDeNghi property names, so renaming a property
                // means changing these names too.
                WList.Cols["Id"].Visible = false;
                WList.Cols["MaChiNhanh"].Width = 50;
                WList.Cols["LineNo"].Visible = false;
                WList.Cols["LoaiPhieu"].Visible = false;
                WList.Cols["IdDetails"].Visible = false;
                WList.Cols["ChatLieu_Id"].Visible = false;
                WList.Cols["MaChatLieu"].Visible = false;
                WList.Cols["DuongDanThuMuc"].Visible = false;


                WList.Cols["Chon"].Caption = "";
                WList.Cols["Chon"].Width = 40;
                WList.Cols["SoChungTu"].Width = 120;
                WList.Cols["NgayChungTu"].Width = 100;
                WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";
                WList.Cols["TenKhachHang"].Width = 250;
                WList.Cols["TenNhanVienLap"].Width = 250;
                WList.Cols["ThoiGianGiaoHang"].Width = 120;
                WList.Cols["NguoiDatHang"].Width = 120;
                WList.Cols["DiaChiGiaoHang"].Width = 250;
                WList.Cols["NoiDungIn"].Width = 200;
                WList.Cols["GiaCong"].Width = 200;
                WList.Cols["TenChatLieu"].Width = 250;
                WList.Cols["GhiChu"].Width = 250;

                // Columns are typed as decimals so the format applies: 1234.5 shows as 1,234.5
                // with up to three decimals, while SoLuong shows whole numbers only.
                WList.Cols["KhoIn"].DataType = Type.GetType("System.Decimal");
                WList.Cols["KhoIn"].Format = "###,###,##0.###";
                WList.Cols["ChieuDai"].DataType = Type.GetType("System.Decimal");
                WList.Cols["ChieuDai"].Format = "###,###,##0.###";
                WList.Cols["SoM2"].DataType = Type.GetType("System.Decimal");
                WList.Cols["SoM2"].Format = "###,###,##0.###";
                WList.Cols["SoLuong"].DataType = Type.GetType("System.Decimal");
                WList.Cols["SoLuong"].Format = "###,###,##0";
            }
            catch (Exception ex)
            {
                this.ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            GetListDonHang();
        }


        /// <summary>
        /// Marks the current row's detail line as completed once the user re-enters its exact
        /// quantity.
        /// </summary>
        private void mnuCapNhatXuLy_Click(object sender, EventArgs e)
        {
            // Row 0 is the header, so a data row must be current.
            if (WList.Rows.Count > 1 && WList.Row > 0)
            {
                Guid id = Guid.Parse(WList.Rows[WList.Row]["IdDetails"].ToString());
                ServiceObjectRepsonse<DeNghiChiTiet> _result = _DeNghiService.GetDeNghiChiTietById(id);
                // The stored record is read again, so a line completed since the last reload is
                // refused.
                if (_result.ObjectValue.IsInHoanTat == true)
                {
                    this.ShowWarning("Đề nghị chi tiết này đã được hoàn tất trước đó.");
                    return;
                }

                var _resultNguoiDung = _UserService.GetNguoiDungById(currentNguoiDungId);
                var doiTuong = _DoiTuongService.GetNhanVienById(_resultNguoiDung.ObjectValue.DoiTuong_Id);

                if (!ShowConfirm("Bạn có chắc muốn hoàn tất đề nghị chi tiết đang chọn không ?")) return;


                Frm_XuLyDeNghi_CheckSoLuong child;
                // The quantity dialog reopens until the typed value matches or it is cancelled;
                // e.g. for SoLuong 500, typing 450 warns and asks again, and Cancel ends without
                // any change.
                while (true)
                {
                    child = new Frm_XuLyDeNghi_CheckSoLuong();
                    if (child.ShowDialog() == DialogResult.OK)
                    {
                        // The typed value is cast to int before comparing, so any fractional part
                        // is dropped.
                        if ((int)child.txtSoLuong.Value != _result.ObjectValue.SoLuong)
                        {
                            this.ShowWarning("Số lượng nhập không đúng, vui lòng kiểm tra lại.");
                            child.Dispose();
                        }
                        else
                            break;
                    }
                    else
                    {
                        child.Dispose();
                        return;
                    }
                }

                child.Dispose();

                var resultUpdateStatus = _DeNghiService.UpdateDeNghiChiTiet_IsInHoanTat(id, true, doiTuong.ObjectValue.Id);
                // Only a successful update reloads the list.
                if (resultUpdateStatus.StatusCode != ServiceResponseStatusCode.Success)
                {
                    this.ShowWarning("Có lỗi khi thực hiện thao tác, vui lòng liên hệ kỹ thuật viên.");
                }
                else
                {
                    this.ShowInfo("Đã hoàn tất đề nghị chi tiết này!");
                    this.GetListDonHang();
                }
            }
        }

        /// <summary>
        /// Changing printer reloads the list unless the combo is being rebound.
        /// </summary>
        private void cboLoaiMayIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isLoaded) return;
            this.GetListDonHang();
        }

        /// <summary>
        /// The date range is editable only when completed lines are listed.
        /// </summary>
        private void ResizeFrm()
        {
            if (radChuaHoanTat.Checked)
            {
                txtTuNgay.Enabled = false;
                txtDenNgay.Enabled = false;
            }
            else
            {
                txtTuNgay.Enabled = true;
                txtDenNgay.Enabled = true;
            }
        }

        /// <summary>
        /// The pending button's CheckedChanged fires whether it becomes checked or unchecked, so
        /// updating the date pickers here covers both choices.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            ResizeFrm();
            this.GetListDonHang();
        }

        /// <summary>
        /// This does not test isLoaded; it reloads on each change of the completed button.
        /// </summary>
        private void radDaHoanTat_CheckedChanged(object sender, EventArgs e)
        {
            this.GetListDonHang();
        }

        /// <summary>
        /// Opens the storage folder of the current row's request, found through its detail line and
        /// parent request by branch, document date and document number.
        /// </summary>
        private void mnuPath_Click(object sender, EventArgs e)
        {
            if (WList.Rows.Count <= 1 || WList.Row < 0) return;
            Guid id = Guid.Parse(WList.Rows[WList.Row]["IdDetails"].ToString());
            ServiceObjectRepsonse<DeNghiChiTiet> _result = _DeNghiService.GetDeNghiChiTietById(id);
            ServiceObjectRepsonse<DeNghi> objDeNghi = _DeNghiService.GetDeNghiById(_result.ObjectValue.DeNghi_Id.Value);
            OpenThuMucLuuFile(objDeNghi.ObjectValue.ChiNhanh_Id.Value, objDeNghi.ObjectValue.NgayChungTu.Value, objDeNghi.ObjectValue.SoChungTu);
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// The printer list depends on the branch, so it is rebuilt before the rows are reloaded.
        /// </summary>
        private void cboChiNhanh_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isLoaded) return;
            GetListLoaiMayIn();
            this.GetListDonHang();
        }

        /// <summary>
        /// The check box sets Chon on every item of the bound list, then Refresh repaints the grid
        /// to show the new values.
        /// </summary>
        private void chkCheckAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (ViewXuLyDeNghi obj in this.dataSource)
            {
                obj.Chon = chkCheckAll.Checked;
            }
            this.WList.Refresh();
        }

        /// <summary>
        /// Completes every checked line not yet completed, with the employee linked to the current
        /// user recorded on each, and with no quantity check.
        /// </summary>
        private void cmdHoanTatSelected_Click(object sender, EventArgs e)
        {
            // A current data row is still required even though the work uses the Chon flags.
            if (WList.Rows.Count <= 1 || WList.Row <= 0) return;
            if (!ShowConfirm("Bạn có chắc muốn hoàn tất những đề nghị chi tiết đang chọn không ?")) return;

            var _resultNguoiDung = _UserService.GetNguoiDungById(currentNguoiDungId);
            var doiTuong = _DoiTuongService.GetNhanVienById(_resultNguoiDung.ObjectValue.DoiTuong_Id);

            // Lines found already completed and updates that fail are skipped without a message,
            // and the closing info message is shown either way.
            foreach (ViewXuLyDeNghi obj in this.dataSource.Where(x => x.Chon))
            {
                Guid id = obj.IdDetails;
                ServiceObjectRepsonse<DeNghiChiTiet> _result = _DeNghiService.GetDeNghiChiTietById(id);
                if (_result.ObjectValue.IsInHoanTat == true)
                    continue;

                var resultUpdateStatus = _DeNghiService.UpdateDeNghiChiTiet_IsInHoanTat(id, true, doiTuong.ObjectValue.Id);
                if (resultUpdateStatus.StatusCode != ServiceResponseStatusCode.Success)
                    continue;
            }
            this.ShowInfo("Đã hoàn thành thao tác!");
            this.GetListDonHang();
        }

        /// <summary>
        /// Only the Chon column may be edited; edits in any other column are cancelled.
        /// </summary>
        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (WList.Rows.Count <= 1) return;
            if (WList.Cols[e.Col].Name != "Chon")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Picking a customer or address node reloads the rows with its ids.
        /// </summary>
        private void treeKH_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!isLoaded) return;
            this.GetListDonHang();
        }

        /// <summary>
        /// The customer panel is shown only while filtering by production customer, and the list is
        /// reloaded for the new state.
        /// </summary>
        private void chkIsKHSX_CheckedChanged(object sender, EventArgs e)
        {
            if (!isLoaded) return;
            panelKH.Visible = chkIsKHSX.Checked;
            this.GetListDonHang();
        }

        /// <summary>
        /// Opens the production order details of the current row's detail line in a modal dialog,
        /// which is disposed once closed.
        /// </summary>
        private void mnuOpenLSX_Click(object sender, EventArgs e)
        {
            if (WList.Rows.Count <= 1 || WList.Row <= 0) return;
            Guid id = Guid.Parse(WList.Rows[WList.Row]["IdDetails"].ToString());

            Frm_DetaiLSX frm = new Frm_DetaiLSX();
            frm.DeNghiChiTiet_Id = id;
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// A double click on a data row opens the same production order details as the context menu
        /// item.
        /// </summary>
        private void WList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (WList.Rows.Count <= 1 || WList.Row <= 0) return;
            Guid id = Guid.Parse(WList.Rows[WList.Row]["IdDetails"].ToString());

            Frm_DetaiLSX frm = new Frm_DetaiLSX();
            frm.DeNghiChiTiet_Id = id;
            frm.ShowDialog();
            frm.Dispose();
        }
    }
}
