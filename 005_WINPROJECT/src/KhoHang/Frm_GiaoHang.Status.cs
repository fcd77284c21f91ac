/*
 * Event handlers for the delivery-note form that act on the record currently loaded into cFrm_Guid
 * and GiaoHangModel. They keep the debt-days and due-date fields in step, total the payments
 * linked to the note and store that total, and link unreferenced receipt lines to it. They also
 * switch the delivered and invoiced flags, build drop-down lists of linked cash vouchers and
 * requests, push a chosen tax rate into every grid row, and edit the invoice details. Many
 * handlers first return when no record is loaded, then require CheckAllowChiNhanh to pass for the
 * record's branch, before calling a service and either reloading with ShowData or updating a
 * status label directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Services.HETHONG;
using WIN_PROJECT.Untils;
using WIN_PROJECT.ThuChi;

namespace WIN_PROJECT.KhoHang
{
    public partial class Frm_GiaoHang : BaseForm
    {
        void mnuSMSDaGui_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Due date is the document date plus the day count, so 30 days gives a due date 30 days
        /// after the document date; the (int) cast drops any fractional part of the count.
        /// </summary>
        private void txtNgayCongNo_ValueChanged(object sender, EventArgs e)
        {
            // Setting the due date raises txtHanThanhToan_ValueChanged, which computes the same
            // day count back, so the two handlers settle after one round.
            txtHanThanhToan.Value = txtNgayChungTu.Value.AddDays((int)txtNgayCongNo.Value);
        }
        private void txtHanThanhToan_ValueChanged(object sender, EventArgs e)
        {
            // Both sides use .Date, so times of day are ignored: a due date 45 calendar days after
            // the document date yields 45.
            txtNgayCongNo.Value = (txtHanThanhToan.Value.Date - txtNgayChungTu.Value.Date).Days;
        }
        private void mnuCapNhatThanhToan_Click(object sender, EventArgs e)
        {
            // Recomputes the paid amount of the loaded note from its linked records and stores it
            // through the service.
            if (cFrm_Guid == Guid.Empty || GiaoHangModel == null) return;
            if (!CheckAllowChiNhanh(GiaoHangModel.ChiNhanh_Id.Value)) return;
            decimal sotien = 0;
            // Customer payment detail lines tied to this delivery note; their ThanhToan values are
            // added to the total.
            ServiceObjectRepsonse<List<ViewKhachThanhToanChiTiet>> res1 = _KhachThanhToanService.GetListKhachThanhToanChiTiet_ByGiaoHang_Id(cFrm_Guid);
            // A lookup that does not succeed stops the update, so a partial total is never stored.
            if (res1.StatusCode == ServiceResponseStatusCode.Success)
            {
                // An empty list leaves sotien unchanged.
                if (res1.ObjectValue.Any()) sotien += res1.ObjectValue.Sum(x => x.ThanhToan);
            }
            else
            {
                ShowWarning("Có lỗi khi thực hiện thao tác, vui lòng liên hệ kỹ thuật viên."); return;
            }
            // Cash voucher detail lines that reference this note are added as well; for example,
            // payments of 2,000,000 plus voucher lines of 500,000 and 300,000 store 2,800,000.
            ServiceObjectRepsonse<List<ViewChungTuQuyChiTiet>> res2 = _ChungTuQuyService.GetListChungTuQuyChiTiet_ChungTuThamChieu_Id(cFrm_Guid);
            if (res2.StatusCode == ServiceResponseStatusCode.Success)
            {
                if (res2.ObjectValue.Any()) sotien += res2.ObjectValue.Sum(x => x.SoTien);
            }
            else
            {
                ShowWarning("Có lỗi khi thực hiện thao tác, vui lòng liên hệ kỹ thuật viên."); return;
            }
            // Only the update and the reload are inside the try, so an exception there is shown as
            // a warning instead of escaping the handler.
            try
            {
                ServiceResponse res = _GiaoHangService.UpdateDaThanhToan(cFrm_Guid, sotien);
                if (!CheckResultIsSuccess(res))
                {
                    ShowWarning(res.Description); return;
                }
                // The format groups thousands with the current culture's separator and still
                // prints "0" for a zero total.
                ShowInfo("Đã cập nhật số tiền đã thanh toán của PGH này là " + sotien.ToString("###,###,###,##0"));
                // Reloads the note so the form shows the value just stored.
                ShowData(cFrm_Guid);
            }
            catch (Exception res3)
            {
                ShowWarning(res3.Message);
            }
        }
        private void cmdUpdateDaThanhToan_DropDownOpening(object sender, EventArgs e)
        {
            // The submenu is rebuilt on every opening; clearing it first stops entries from piling
            // up and empties it when no record is loaded.
            mnuDSPT.DropDownItems.Clear();
            if (cFrm_Guid == Guid.Empty || GiaoHangModel == null) return;
            ChungTuQuyService ctqservice = new ChungTuQuyService();
            // When the lookup does not succeed, the submenu simply stays empty.
            ServiceObjectRepsonse<List<ViewChungTuQuyChiTiet>> res = ctqservice.GetListChungTuQuyChiTiet_ChungTuThamChieu_Id(GiaoHangModel.Id);
            if (res.StatusCode == ServiceResponseStatusCode.Success)
            {
                foreach (ViewChungTuQuyChiTiet itm in res.ObjectValue)
                {
                    // One extra lookup per detail line fetches the voucher header, which supplies
                    // the date and number shown in the item text.
                    ChungTuQuy ctq = ctqservice.GetChungTuQuyById(itm.ChungTuQuy_Id).ObjectValue;
                    // Item text reads "date time | voucher number | amount | description".
                    ToolStripItem child = mnuDSPT.DropDownItems.Add(ctq.NgayChungTu.Value.ToString("dd/MM/yyyy HH:mm") + " | " + ctq.SoChungTu + " | " + itm.SoTien.ToString("###,###,##0") + " | " + itm.DienGiai);
                    // The lambda captures the ctq of this iteration, so each item opens its own
                    // voucher as a read-only modal dialog.
                    child.Click += (s, args) =>
                            {
                                Frm_ChungTuQuy frm = new Frm_ChungTuQuy();
                                frm.cFrm_Guid = ctq.Id;
                                frm.cFrm_Task = FormTask.View;
                                frm.ShowDialog();
                            };
                }
            }
        }
        private void mnuThamChieuPhieuThu_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || GiaoHangModel == null) return;
            if (!CheckAllowChiNhanh(GiaoHangModel.ChiNhanh_Id.Value))
                return;
            // The picker is limited to the note's customer and returns the receipt detail lines
            // the user chose.
            Frm_ChonChungTuQuyChiTietChuaThamChieu frm = new Frm_ChonChungTuQuyChiTietChuaThamChieu();
            frm.cFrm_KhachHang_Id = GiaoHangModel.KhachHang_Id.Value;
            frm.ShowDialog();
            // A null result means nothing was chosen, so no links are written.
            if (frm.cFrm_ValueReturn != null)
            {
                List<ViewChungTuQuyChiTietChuaThamChieu> lst = frm.cFrm_ValueReturn;
                foreach (ViewChungTuQuyChiTietChuaThamChieu itm in lst)
                {
                    // Each chosen receipt detail line is linked to this note, one service call per
                    // line.
                    _ChungTuQuyService.CapNhatThamChieuCTQChiTiet(itm.ChungTuQuyChiTiet_Id, GiaoHangModel.Id);
                }
            }
            // The reload runs whether or not any lines were linked.
            ShowData(cFrm_Guid);
        }
        private void cmdXNDaGiaoHang_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || GiaoHangModel == null) return;
            if (!CheckAllowChiNhanh(GiaoHangModel.ChiNhanh_Id.Value))
                return;
            // The current user is resolved to an employee record, and that record's Id is passed
            // as the person who confirmed.
            UserService userServices = new UserService();
            ServiceObjectRepsonse<NguoiDung> serNhanVien = userServices.GetNguoiDungById(currentNguoiDungId);
            ServiceObjectRepsonse<DoiTuong> serDoiTuong = _DoiTuongService.GetNhanVienById(serNhanVien.ObjectValue.DoiTuong_Id);
            if (!ShowConfirm("Bạn có chắc muốn xác nhận đã giao hàng đơn hàng đang chọn không ?")) return;
            // Passing true marks the note as delivered.
            ServiceResponse res = _GiaoHangService.UpdateGiaoHang_IsDaGiaoHang(GiaoHangModel.Id, true, serDoiTuong.ObjectValue.Id);
            if (res.StatusCode != ServiceResponseStatusCode.Success)
            {
                ShowWarning(res.Description);
                ShowWarning("Có lỗi khi thực hiện thao tác, vui lòng liên hệ kỹ thuật viên.");
                return;
            }
            ShowInfo("Đã xác nhận giao hàng đơn hàng này!");
            // The label is set locally instead of reloading the whole note.
            lblTinhTrangGiaoHang.Text = "Đã giao hàng";
        }
        private void cmdXNChuaGiaoHang_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || GiaoHangModel == null) return;
            if (!CheckAllowChiNhanh(GiaoHangModel.ChiNhanh_Id.Value))
                return;
            UserService userServices = new UserService();
            // Same employee lookup as for the delivered confirmation; it runs before the user is
            // asked to confirm.
            ServiceObjectRepsonse<NguoiDung> serNhanVien = userServices.GetNguoiDungById(currentNguoiDungId);
            ServiceObjectRepsonse<DoiTuong> serDoiTuong = _DoiTuongService.GetNhanVienById(serNhanVien.ObjectValue.DoiTuong_Id);
            if (!ShowConfirm("Bạn có chắc muốn xác nhận Chưa giao hàng đơn hàng đang chọn không ?")) return;
            // Passing false clears the delivered flag.
            ServiceResponse res = _GiaoHangService.UpdateGiaoHang_IsDaGiaoHang(GiaoHangModel.Id, false, serDoiTuong.ObjectValue.Id);
            if (res.StatusCode != ServiceResponseStatusCode.Success)
            {
                ShowWarning(res.Description);
                ShowWarning("Có lỗi khi thực hiện thao tác, vui lòng liên hệ kỹ thuật viên.");
                return;
            }
            ShowInfo("Đã xác nhận Chưa giao hàng đơn hàng này!");
            // The dotted text is the label's "not yet" placeholder.
            lblTinhTrangGiaoHang.Text = "..........";

        }
        private void cmdXNDaXuatHoaDon_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || GiaoHangModel == null) return;
            if (!CheckAllowChiNhanh(GiaoHangModel.ChiNhanh_Id.Value))
                return;
            UserService userServices = new UserService();
            ServiceObjectRepsonse<NguoiDung> serNhanVien = userServices.GetNguoiDungById(currentNguoiDungId);
            ServiceObjectRepsonse<DoiTuong> serDoiTuong = _DoiTuongService.GetNhanVienById(serNhanVien.ObjectValue.DoiTuong_Id);
            if (!ShowConfirm("Bạn có chắc muốn xác nhận đã Xuất hóa đơn cho đơn hàng đang chọn không ?")) return;
            // Passing true marks the invoice as issued, recorded against the resolved employee.
            ServiceResponse res = _GiaoHangService.UpdateGiaoHang_IsDaXuatHoaDon(GiaoHangModel.Id, true, serDoiTuong.ObjectValue.Id);
            if (res.StatusCode != ServiceResponseStatusCode.Success)
            {
                ShowWarning(res.Description);
                ShowWarning("Có lỗi khi thực hiện thao tác, vui lòng liên hệ kỹ thuật viên.");
                return;
            }
            ShowInfo("Đã xác nhận Đã xuất hóa đơn cho đơn hàng này!");
            // The label is updated locally; the note is not reloaded.
            lblTinhTrangXHD.Text = "Đã xuất hóa đơn";
        }
        private void cmdXNChuaXuatHoaDon_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || GiaoHangModel == null) return;
            if (!CheckAllowChiNhanh(GiaoHangModel.ChiNhanh_Id.Value))
                return;
            UserService userServices = new UserService();
            ServiceObjectRepsonse<NguoiDung> serNhanVien = userServices.GetNguoiDungById(currentNguoiDungId);
            ServiceObjectRepsonse<DoiTuong> serDoiTuong = _DoiTuongService.GetNhanVienById(serNhanVien.ObjectValue.DoiTuong_Id);
            if (!ShowConfirm("Bạn có chắc muốn xác nhận Chưa Xuất hóa đơn cho đơn hàng đang chọn không ?")) return;
            // Passing false clears the invoice-issued flag.
            ServiceResponse res = _GiaoHangService.UpdateGiaoHang_IsDaXuatHoaDon(GiaoHangModel.Id, false, serDoiTuong.ObjectValue.Id);
            if (res.StatusCode != ServiceResponseStatusCode.Success)
            {
                ShowWarning(res.Description);
                ShowWarning("Có lỗi khi thực hiện thao tác, vui lòng liên hệ kỹ thuật viên.");
                return;
            }
            ShowInfo("Đã xác nhận Chưa xuất hóa đơn cho đơn hàng này!");
            // Resets the label to the same dotted placeholder used for "not delivered".
            lblTinhTrangXHD.Text = "..........";
        }
        private void pDNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shared click handler for the request items built in
            // toolStripButton1_DropDownOpening; each item's Tag holds the request Id as text.
            ToolStripMenuItem itm = (ToolStripMenuItem)sender;
            Guid id = Guid.Parse(itm.Tag.ToString());
            // If a request form already shows this Id, it is restored and brought forward instead
            // of opening a second copy.
            foreach (Form of in Application.OpenForms)
            {
                if (of.GetType() == typeof(Frm_DeNghi))
                {
                    Frm_DeNghi ctf = (Frm_DeNghi)of;
                    if (ctf.cFrm_Guid == id)
                    {
                        Utilities.Restore(ctf);
                        return;
                    }

                }
            }
            // Otherwise the request opens read-only in a non-modal window.
            Frm_DeNghi frm = new Frm_DeNghi();
            frm.cFrm_Guid = id;
            frm.cFrm_Task = FormTask.View;
            frm.Show();
            frm.BringToFront();
        }
        private void toolStripButton1_DropDownOpening(object sender, EventArgs e)
        {
            // Rebuilt on each opening from the grid, so it reflects the rows currently on screen.
            toolStripButton1.DropDownItems.Clear();
            if (cFrm_Guid == Guid.Empty || GiaoHangModel == null) return;
            // The loop starts at 1 because row 0 of the grid is its header row.
            for (int i = 1; i <= WList.Rows.Count - 1; i++)
            {
                Row row = WList.Rows[i];
                // Rows with no request Id are skipped.
                if (row["DeNghi_Id"] != null && row["DeNghi_Id"].ToString().Trim() != "")
                {
                    bool found = false;
                    // Several rows can share one request; an item whose Tag matches is not added
                    // again, so rows referencing A, A and B produce two items.
                    foreach (ToolStripMenuItem itm in toolStripButton1.DropDownItems)
                    {
                        if (row["DeNghi_Id"].ToString().Trim() == itm.Tag.ToString())
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found) continue;
                    DeNghiService serDeNghi = new DeNghiService();
                    // The cell text is parsed as a Guid and the request is loaded; items are added
                    // only when a request comes back.
                    ServiceObjectRepsonse<Models.Base.DeNghi> dn = serDeNghi.GetDeNghiById(Guid.Parse(row["DeNghi_Id"].ToString().Trim()));
                    if (dn != null && dn.ObjectValue != null)
                    {
                        ToolStripMenuItem itmmnu = new ToolStripMenuItem();
                        // Item text is the request number followed by its deposit amount.
                        itmmnu.Text = dn.ObjectValue.SoChungTu + " - Đặt cọc: " + dn.ObjectValue.DatCoc.Value.ToString("##,##0");
                        itmmnu.Tag = dn.ObjectValue.Id.ToString();
                        itmmnu.Click += new System.EventHandler(pDNToolStripMenuItem_Click);
                        toolStripButton1.DropDownItems.Add(itmmnu);
                    }
                }
            }
        }
        private void cboTyLeThue_SelectedValueChanged(object sender, EventArgs e)
        {
            // Ignored until the form has finished loading, so filling the combo box during load
            // does not rewrite the rows.
            if (!isLoaded) return;
            // Also does nothing while EnableControl is true.
            if (EnableControl) return;
            // A blank rate counts as 0; otherwise the text is parsed, so "10" gives 10.
            int tyLeThue = string.IsNullOrEmpty(cboTyLeThue.Text) ? 0 : int.Parse(cboTyLeThue.Text);
            for (int i = 1; i <= WList.Rows.Count - 1; i++)
            {
                WList.Rows[i]["TyLeThue"] = tyLeThue;
                // Each row's tax is recomputed right after its rate changes, and the totals are
                // recomputed once after the loop.
                TinhTienThue(WList.Rows[i]);
            }
            TinhTong();
        }
        private void lblEditInfoXHD_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || GiaoHangModel == null) return;
            if (!CheckAllowChiNhanh(GiaoHangModel.ChiNhanh_Id.Value))
                return;
            frmEditThongTinXuatHoaDon frm = new frmEditThongTinXuatHoaDon();
            // A null flag shows as unchecked and null details as an empty box.
            frm.chkXuatHoaDon.Checked = GiaoHangModel.XuatHoaDon ?? false;
            frm.txtThongTinXHD.Text = GiaoHangModel.ThongTinXuatHoaDon ?? "";
            if (frm.ShowDialog() == DialogResult.Cancel) return;
            // The values are read before Dispose so they survive the dialog being released.
            bool isXHD = frm.chkXuatHoaDon.Checked;
            string thongtinXHD = frm.txtThongTinXHD.Text;
            frm.Dispose();
            ServiceResponse res = _GiaoHangService.UpdateGiaoHang_ThongTinXuatHoaDon(GiaoHangModel.Id, isXHD, thongtinXHD);
            if (!CheckResultIsSuccess(res))
            {
                ShowWarning(res.Description);
                return;
            }
            else
            {
                ShowInfo("Đã cập nhật thông tin xuất hóa đơn thành công!");
                // The form's own controls are updated only after the service reports success,
                // without a reload.
                chkXuatHoaDon.Checked = isXHD;
                txtThongTinXHD.Text = thongtinXHD;
            }

        }
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
