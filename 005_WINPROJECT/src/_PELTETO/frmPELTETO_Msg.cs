/*
 * Builds, sends and records one text message to a customer, or shows one already sent. Load
 * branches on cFrm_Task: VIEW reads the saved message and its lines, and any other task looks up
 * the request or delivery note, then its customer, then fills the template and loads brand names
 * and balance from the gateway. Saving needs the _Config and brand list that the new-message path
 * loaded, and _ThamSo from that same step. Saving sends one request for all numbers, stores the
 * outcome either way, then reloads the form as VIEW of what was stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELTETO.Helper;
using PELTETO.Helper.Request;
using PELTETO.Helper.Rsp;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT._PELTETO
{
    /// <summary>
    /// The SMS dialog. ADD (a request, DeNghiId) or EDIT (a delivery note, GiaoHangId): writes a "goods available"
    /// message to the customer's phone numbers, sends it through the gateway (PELTETO.Helper) with the account of
    /// PELTETOConfig and saves it with its lines, the gateway's id or its error. VIEW (cFrm_Guid = SMSMsg.Id) shows
    /// a message that was sent.
    /// </summary>
    public partial class frmPELTETO_Msg : BaseForm
    {
        public frmPELTETO_Msg()
        {
            InitializeComponent();
            this._SMSMsgService = new SMSMsgService();
            this._Gateway = new PELTETO.Helper.Services();
        }
        /// <summary>
        /// Set by the caller before the form opens; if both are set, InitNewMessage uses the
        /// request, but every saved line carries both ids.
        /// </summary>
        public Guid DeNghiId = Guid.Empty;
        public Guid GiaoHangId = Guid.Empty;
        // {0} the customer's name, {1} the number of the request or delivery note.
        const string NoiDungMauCoHang = "Kinh gui Quy khach {0}: hang cua phieu {1} da co, moi Quy khach den nhan hang. Tran trong cam on!";
        SMSMsgService _SMSMsgService;
        PELTETO.Helper.Services _Gateway;
        /// <summary>
        /// Null until GetPELTETOConfig succeeds; cmdSave refuses to send while it is null.
        /// </summary>
        PELTETOConfig _Config;
        /// <summary>
        /// The customer name and document number that filled the template; they are saved as
        /// ThamSo1 and ThamSo2 of every line.
        /// </summary>
        string[] _ThamSo = new string[0];

        private void frmPELTETO_Msg_Load(object sender, EventArgs e)
        {
            // ADD, EDIT and any other task all build a new message.
            if (this.cFrm_Task == FormTask.VIEW) this.ShowData(this.cFrm_Guid);
            else this.InitNewMessage();
        }

        /// <summary>
        /// The document's number and customer, the customer's phone numbers, the message from the template, and the
        /// account's brand names and balance from the gateway.
        /// </summary>
        private void InitNewMessage()
        {
            string soChungTu = null;
            int? khachHangId = null;
            // If both ids are empty or the lookup returns null, document and customer stay null
            // and their boxes stay blank.
            if (this.DeNghiId != Guid.Empty)
            {
                var dn = new DeNghiService().GetDeNghiById(this.DeNghiId).ObjectValue;
                if (dn != null) { soChungTu = dn.SoChungTu; khachHangId = dn.KhachHang_Id; }
            }
            else if (this.GiaoHangId != Guid.Empty)
            {
                var gh = new GiaoHangService().GetGiaoHangById(this.GiaoHangId).ObjectValue;
                if (gh != null) { soChungTu = gh.SoChungTu; khachHangId = gh.KhachHang_Id; }
            }
            var kh = khachHangId.HasValue ? new DoiTuongService().GetKhachHangById(khachHangId.Value).ObjectValue : null;
            txtChungTu.Text = soChungTu;
            txtKhachHang.Text = kh?.Ten;
            // Blank numbers are dropped and the rest trimmed and comma-joined: " 0901 " with a
            // blank DienThoai2 gives "0901".
            txtPhone.Text = string.Join(",", new[] { kh?.DienThoai, kh?.DienThoai2 }.Where(p => !string.IsNullOrWhiteSpace(p)).Select(p => p.Trim()));
            _ThamSo = new[] { kh?.Ten, soChungTu };
            // The string[] is passed as the params object[], so {0} gets the name and {1} the
            // number; a null value leaves an empty gap.
            txtNoiDung.Text = string.Format(NoiDungMauCoHang, _ThamSo);
            // Editing is enabled before the config and gateway calls, so a failure there still
            // leaves the text editable, but the empty brand list then blocks saving.
            this.EnableControl(true);

            var rConfig = _SMSMsgService.GetPELTETOConfig();
            if (!CheckResultIsSuccess(rConfig)) { ShowWarning(rConfig.Description); return; }
            _Config = rConfig.ObjectValue;
            try
            {
                var rBrand = _Gateway.GetListBrandname(_Config.ApiKey, _Config.SecretKey);
                var rBalance = _Gateway.GetBalance(_Config.ApiKey, _Config.SecretKey);
                // Both calls must succeed; the warning shows the brand call's code if that call
                // failed, otherwise the balance call's code, and nothing is bound.
                if (rBrand.CodeResponse != CodeResultRsp.Request_Thanh_Cong || rBalance.CodeResponse != CodeResultRsp.Request_Thanh_Cong)
                {
                    ShowWarning("Cổng SMS từ chối: " + ThongBaoLoi(rBrand.CodeResponse != CodeResultRsp.Request_Thanh_Cong ? rBrand.CodeResponse : rBalance.CodeResponse));
                    return;
                }
                cboBrandName.DisplayMember = "Brandname";
                // DisplayMember is set before binding so items show their Brandname; a null list
                // binds as empty, which leaves SelectedItem null.
                cboBrandName.DataSource = rBrand.ListBrandName ?? new List<BrandnameModel>();
                // N0 prints the balance with group separators and no decimals.
                txtSoDu.Text = rBalance.Balance.ToString("N0");
            }
            catch (Exception ex)
            {
                ShowWarning("Không kết nối được cổng SMS: " + ex.Message);
            }
        }

        /// <summary>
        /// Shows a saved message: its brand name, send time, the gateway's id or error, the phone numbers of its
        /// lines, the document they belong to, and the text (no balance).
        /// </summary>
        private void ShowData(Guid id)
        {
            var rMsg = _SMSMsgService.GetSMSMsgById(id);
            if (!CheckResultIsSuccess(rMsg)) { ShowWarning(rMsg.Description); return; }
            var msg = rMsg.ObjectValue;
            // A failed detail read gives an empty list, so the phone, document and customer boxes
            // come out blank.
            var lines = _SMSMsgService.GetListSMSMsgChiTiet(id).ObjectValue ?? new List<WIN_PROJECT.Document.ViewSMSMsgChiTiet>();
            // The bound list must be dropped before Items can be changed by hand; the single
            // string item then shows the saved brand name.
            cboBrandName.DataSource = null;
            cboBrandName.Items.Clear();
            cboBrandName.Items.Add(msg.BrandName ?? "");
            cboBrandName.SelectedIndex = 0;
            // A saved message has no balance, so the box is cleared.
            txtSoDu.Text = "";
            txtNgayGui.Text = msg.NgayGui.ToString("dd/MM/yyyy HH:mm");
            txtESMSID.Text = msg.ESMSID;
            txtThongBaoLoi.Text = msg.ThongBaoLoi;
            txtPhone.Text = string.Join(",", lines.Select(p => p.Phone));
            // Both come from the first line: its request number, otherwise its delivery note
            // number, and ThamSo1, the name stored at send time.
            txtChungTu.Text = lines.Select(p => p.PhieuDeNghi ?? p.PhieuGiaoHang).FirstOrDefault();
            txtKhachHang.Text = lines.Select(p => p.ThamSo1).FirstOrDefault();
            txtNoiDung.Text = msg.NoiDungGoc;
            this.EnableControl(false);
        }

        /// <summary>
        /// Only Save, the brand box and the phone and text boxes follow the flag; the other boxes
        /// keep their own state.
        /// </summary>
        private void EnableControl(bool value)
        {
            cmdSave.Enabled = value;
            cboBrandName.Enabled = value;
            txtPhone.ReadOnly = !value;
            txtNoiDung.ReadOnly = !value;
        }

        static string ThongBaoLoi(CodeResultRsp code)
        {
            // Gives the code's integer value, " - " and the enum member's name.
            return (int)code + " - " + code;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Commas, semicolons and spaces all separate numbers; empty parts are dropped and
            // repeats removed, so "0901, 0902;0901" gives 0901 and 0902.
            var phones = txtPhone.Text.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).Distinct().ToList();
            // After ShowData the combo holds a plain string, so this cast gives null there.
            var brand = cboBrandName.SelectedItem as BrandnameModel;
            if (_Config == null || brand == null) { ShowWarning("Chưa chọn Brand name!"); return; }
            if (phones.Count == 0) { ShowWarning("Chưa nhập số điện thoại!"); return; }
            if (string.IsNullOrWhiteSpace(txtNoiDung.Text)) { ShowWarning("Chưa nhập nội dung tin nhắn!"); return; }

            // One timestamp is used for both NgayTao and NgayGui; IsGuiNgay is always true here.
            var now = DateTime.Now;
            var msg = new SMSMsg
            {
                Id = Guid.NewGuid(), ChiNhanh_Id = currentChiNhanhId, Type = brand.Type, BrandName = brand.Brandname,
                NoiDungGoc = txtNoiDung.Text, NgayTao = now, NguoiTao_Id = currentNguoiDungId, IsGuiNgay = true, NgayGui = now
            };
            Cursor = Cursors.WaitCursor;
            try
            {
                // A single request carries every number comma-joined, with one content and brand;
                // SmsType is the brand's Type cast to the gateway's enum.
                var rsp = _Gateway.SendMessage(new SendMessageRequest
                {
                    ApiKey = _Config.ApiKey, SecretKey = _Config.SecretKey, SmsType = (SMSType)brand.Type,
                    Phone = string.Join(",", phones), Content = txtNoiDung.Text, Brandname = brand.Brandname
                });
                // Exactly one of ESMSID and ThongBaoLoi gets set, and the message is saved in
                // either case; the closing notice tests ThongBaoLoi for null.
                if (rsp.CodeResult == CodeResultRsp.Request_Thanh_Cong) msg.ESMSID = rsp.SMSID;
                else msg.ThongBaoLoi = ThongBaoLoi(rsp.CodeResult);
            }
            catch (Exception ex)
            {
                // An exception's text is stored as the error, so the attempt is still saved.
                msg.ThongBaoLoi = ex.Message;
            }
            Cursor = Cursors.Default;

            // One line per distinct number with LineIndex 0, 1, … in typed order; all lines share
            // the text, the template and both parameters, and point back through SMSMsg_Id.
            var lines = phones.Select((p, i) => new SMSMsgChiTiet
            {
                Id = Guid.NewGuid(), LineIndex = i, SMSMsg_Id = msg.Id, ChiNhanh_Id = currentChiNhanhId, Phone = p,
                NoiDungTemplate = NoiDungMauCoHang, NoiDungChiTiet = txtNoiDung.Text,
                DeNghi_Id = DeNghiId != Guid.Empty ? DeNghiId : (Guid?)null,
                GiaoHang_Id = GiaoHangId != Guid.Empty ? GiaoHangId : (Guid?)null,
                ThamSo1 = _ThamSo.ElementAtOrDefault(0), ThamSo2 = _ThamSo.ElementAtOrDefault(1)
            }).ToList();
            // If the save fails, the warning shows and the form stays in its new-message state
            // with Save enabled.
            var rSave = _SMSMsgService.Insert(msg, lines);
            if (!CheckResultIsSuccess(rSave)) { ShowWarning(rSave.Description); return; }

            // Switching to VIEW and reloading shows what was stored, and EnableControl(false)
            // disables Save so a second click cannot send the same text again.
            this.cFrm_Guid = msg.Id;
            this.cFrm_Task = FormTask.VIEW;
            this.ShowData(msg.Id);
            if (msg.ThongBaoLoi == null) ShowInfo("Đã gửi SMS, mã tin nhắn: " + msg.ESMSID);
            else ShowWarning("Gửi SMS không thành công: " + msg.ThongBaoLoi);
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
