/*
 * A base form for the application's windows. Its constructor takes the user, branch and unit ids
 * from Session, and GetQuyenNguoiDung fills the permission flags for the feature code in
 * cFrm_MaChucNang. It also offers shared helpers: a period-lock check, branch combo binding and
 * reading, document folder paths, message boxes, control reset, lenient number parsing and sums
 * over C1FlexGrid columns. Service results are judged by reflecting on their StatusCode property,
 * so any response type works. The only state the helpers share is the Session data, the permission
 * flags and the isLoaded flag that the combo builders toggle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Models;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Services.HETHONG;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using C1.Win.C1FlexGrid;

namespace WIN_PROJECT.Untils
{
    public class BaseForm : Form
    {
        /// <summary>
        /// Feature code that GetQuyenNguoiDung passes to the permission lookup, so a derived form
        /// must set it before calling that method.
        /// </summary>
        public string cFrm_MaChucNang = "";
        /// <summary>
        /// Permission flags stay false until GetQuyenNguoiDung sets them.
        /// </summary>
        public bool isThem = false;
        public bool isXem = false;
        public bool isSua = false;
        public bool isXoa = false;
        public bool isXuatExcel = false;

        public int cFrm_Id = 0;
        public int cFrm_OldId = 0;

        public Guid cFrm_Guid = Guid.Empty;
        public Guid cFrm_OldGuid = Guid.Empty;

        public List<Guid> cFrm_GuidDH_List = new List<Guid>();

        public FormTask cFrm_Task = FormTask.ADD;
        public bool isLoaded = false;

        /// <summary>
        /// Snapshots of the session ids, taken once in the constructor; a later change to Session
        /// is not seen here.
        /// </summary>
        public int currentNguoiDungId;
        public int currentChiNhanhId;
        public int currentDonViId;

        private readonly ChucNangService _ChucNangService;
        public BaseForm()
        {
            // A missing session entry gives 0 instead of throwing, so the form can still be built
            // before anyone logs in.
            currentNguoiDungId = Session.currentNguoiDung != null ? Session.currentNguoiDung.Id : 0;
            currentChiNhanhId = Session.currentChiNhanh != null ? Session.currentChiNhanh.Id : 0;
            currentDonViId = Session.currentDonVi != null ? Session.currentDonVi.Id : 0;
            _ChucNangService = new ChucNangService();
        }

        // Many forms end with Dispose(), also as dialogs. Mono's ShowDialog disables the other open forms and enables
        // them again only in OnFormClosed, which a dialog disposed before it closed never reaches, so its caller stayed
        // disabled; on .NET they are enabled once the modal loop ends. Such a dialog is closed here first.
        protected override void Dispose(bool disposing)
        {
            if (disposing && Modal && Application.OpenForms.Cast<Form>().Contains(this))
                OnFormClosed(new FormClosedEventArgs(CloseReason.None));
            base.Dispose(disposing);
        }

        /// <summary>
        /// Finds the branch's latest locked period and returns true, after warning the user, when
        /// the document's month falls in or before it.
        /// </summary>
        public bool IsKhoaSo(int ChiNhanh_Id, DateTime NgayChungTu)
        {
            using (var context = new QUARIRELEntities())
            {
                string cNam_Thang = "";
                // Sorting NamThang descending as text puts the latest period first, as long as it
                // is stored in the same yyyyMM form used below.
                var listKhoaSo = context.KhoaSoes.Where(x => x.ChiNhanh_Id == ChiNhanh_Id && x.IsKhoaSo == true).OrderByDescending(x => x.NamThang).ToList();
                if (listKhoaSo != null && listKhoaSo.Any())
                    cNam_Thang = listKhoaSo[0].NamThang;
                else cNam_Thang = "";
                // With no lock record the empty string sorts before any yyyyMM text, so nothing
                // counts as locked. With a lock at some month, documents in that month and every
                // earlier month are blocked, while later months pass.
                if (String.Compare(cNam_Thang, NgayChungTu.ToString("yyyyMM")) >= 0)
                {
                    ShowWarning("Kỳ hiện tại đã được khóa sổ, không thể chỉnh sửa dữ liệu!");
                    return true;
                }

                return false;
            }
        }

        public bool CheckAllowChiNhanh(int ChiNhanhId)
        {
            if (Session.currentChiNhanh.Id != ChiNhanhId)
            {
                ShowWarning("Lỗi: Không được xử lý chứng từ của chi nhánh khác.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Binds the full branch list, including any entry with Id 0, and preselects the session
        /// branch. isLoaded is false while binding and is set true again afterwards, even if
        /// binding threw.
        /// </summary>
        public void BuildComboChiNhanhWithAll(ComboBox cbo)
        {
            isLoaded = false;
            try
            {
                cbo.DataSource = Session.currentListChiNhanh;
                cbo.DisplayMember = "Ma";
                cbo.ValueMember = "Id";
                cbo.SelectedValue = currentChiNhanhId;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        public void BuildComboChiNhanhNotWithAll(ComboBox cbo)
        {
            isLoaded = false;
            try
            {
                // Entries with Id 0 are left out, so the user must pick one real branch.
                cbo.DataSource = Session.currentListChiNhanh.Where(x => x.Id != 0).ToList();
                cbo.DisplayMember = "Ma";
                cbo.ValueMember = "Id";
                cbo.SelectedValue = currentChiNhanhId;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Turns the combo's selection into branch ids. A real branch such as 5 gives [5], and 0
        /// expands to every non-zero Id in Session.currentListChiNhanh.
        /// </summary>
        public List<int> GetValueComboChiNhanh(ComboBox cbo)
        {
            List<int> list = new List<int>();
            int value = int.Parse(cbo.SelectedValue.ToString());
            if (value != 0)
                list.Add(value);
            else list = Session.currentListChiNhanh.Where(x => x.Id != 0).Select(x => x.Id).ToList();
            return list;
        }

        public void GetQuyenNguoiDung()
        {
            // User id 1 gets every permission without a lookup.
            if (currentNguoiDungId == 1)
            {
                isXem = true;
                isSua = true;
                isThem = true;
                isXoa = true;
                isXuatExcel = true;
            }
            else
            {
                var result = _ChucNangService.GetQuyenNguoiDung(currentNguoiDungId, cFrm_MaChucNang);
                // On a failed lookup the flags keep their earlier values, which are false on a new
                // form.
                if (CheckResultIsSuccess(result))
                {
                    NguoiDungChucNang quyen = result.ObjectValue;

                    // A null permission value counts as denied.
                    isXem = quyen.Xem.HasValue ? quyen.Xem.GetValueOrDefault() : false;
                    isThem = quyen.Them.HasValue ? quyen.Them.GetValueOrDefault() : false;
                    isSua = quyen.Sua.HasValue ? quyen.Sua.GetValueOrDefault() : false;
                    isXoa = quyen.Xoa.HasValue ? quyen.Xoa.GetValueOrDefault() : false;
                    isXuatExcel = quyen.XuatExcel.HasValue ? quyen.XuatExcel.GetValueOrDefault() : false;
                }
            }
        }
        /// <summary>
        /// Builds root\yyyy\MM-yyyy\dd-MM-yyyy\SoChungTu, with the root taken from the branch's
        /// ThuMucGocChuaFile. The {4} placeholder puts that root first even though it is the last
        /// argument.
        /// </summary>
        public string CreateThuMucLuuFilePath(int ChiNhanh_Id, DateTime NgayThang, string SoChungTu)
        {
            ClientService _ClientService = new ClientService();
            ChiNhanh _ChiNhanh = _ClientService.GetChiNhanhById(ChiNhanh_Id).ObjectValue;
            return string.Format("{4}\\{0}\\{1}\\{2}\\{3}", NgayThang.ToString("yyyy"), NgayThang.ToString("MM-yyyy"), NgayThang.ToString("dd-MM-yyyy"), SoChungTu, _ChiNhanh.ThuMucGocChuaFile);
        }

        public void OpenThuMucLuuFile(int ChiNhanh_Id, DateTime NgayThang, string SoChungTu)
        {
            // The path is built outside the try, so an error while loading the branch goes to the
            // caller and not to the warning below.
            string Folder = CreateThuMucLuuFilePath(ChiNhanh_Id, NgayThang, SoChungTu);
            try
            {
                // Creates the folder before opening it, so the shell never gets a missing path.
                if (!System.IO.Directory.Exists(Folder))
                    System.IO.Directory.CreateDirectory(Folder);
                System.Diagnostics.ProcessStartInfo obji = new System.Diagnostics.ProcessStartInfo();
                obji.FileName = Folder;
                // UseShellExecute with the open verb hands the folder to the system shell, which
                // shows it in the file manager.
                obji.UseShellExecute = true;
                obji.Verb = "open";
                System.Diagnostics.Process.Start(obji);
            }
            catch (Exception)
            {
                ShowWarning("Lỗi: không mở được thư mục lưu file: " + Folder);
            }
        }

        /// <summary>
        /// Reads a public property by name through reflection, so callers need not know the
        /// concrete type.
        /// </summary>
        public object GetValueOfProperty(object obj, string nameProperty)
        {
            return obj.GetType().GetProperty(nameProperty).GetValue(obj, null);
        }

        public bool CheckResultIsSuccess(object obj)
        {
            // Null counts as failure. The StatusCode value is unboxed straight to
            // ServiceResponseStatusCode, so the property must hold that enum type.
            if (obj != null && (ServiceResponseStatusCode)GetValueOfProperty(obj, "StatusCode") == ServiceResponseStatusCode.Success)
                return true;
            return false;
        }

        public void ShowWarning(string message)
        {
            // An empty message is replaced by the localized generic error text.
            if (string.IsNullOrEmpty(message)) message = GetLanguage(LangConfigType.ShowError);
            MessageBox.Show(message, "WIN - Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                           MessageBoxDefaultButton.Button1);
        }
        public void ShowInfo(string message)
        {

            MessageBox.Show(message, "WIN - Info", MessageBoxButtons.OK, MessageBoxIcon.Information,
                           MessageBoxDefaultButton.Button1);
        }

        public bool ShowConfirm(string message)
        {
            // An empty prompt falls back to the localized confirmation text. Only a Yes answer
            // returns true.
            if (string.IsNullOrEmpty(message)) message = GetLanguage(LangConfigType.ShowMessConfirm);
            if (MessageBox.Show(message, "WIN - Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                           MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                return true;
            return false;
        }

        /// <summary>
        /// Resets known input controls to their empty state. Any other control is treated as a
        /// container and its children are cleared recursively, so passing the form clears every
        /// nested input. Children of matched controls are not visited.
        /// </summary>
        public void ClearControls(Control ctrl)
        {
            if (ctrl is C1.Win.C1Input.C1NumericEdit)
            {
                C1.Win.C1Input.C1NumericEdit ctrls = (C1.Win.C1Input.C1NumericEdit)ctrl;
                ctrls.Value = 0;
            }
            else if (ctrl is TextBox)
            {
                ctrl.Text = "";
                // Tag is cleared as well, so any value stored there alongside the text does not
                // outlive the reset.
                ctrl.Tag = null;
            }
            else if (ctrl is NumericUpDown)
            {
                NumericUpDown ctrls = (NumericUpDown)ctrl;
                // Minimum is used because 0 may be outside the control's allowed range.
                ctrls.Value = ctrls.Minimum;
            }
            else if (ctrl is PictureBox)
            {
                PictureBox ctrls = (PictureBox)ctrl;
                ctrls.Image = null;
            }
            else if (ctrl is CheckBox)
            {
                CheckBox ctrls = (CheckBox)ctrl;
                ctrls.Checked = false;
            }
            else
            {
                foreach (Control child in ctrl.Controls)
                {
                    ClearControls(child);
                }
            }
        }

        public string GetLanguage(LangConfigType message)
        {
            return LangConfig.GetLanguage(message);
        }

        /// <summary>
        /// Reads the leading number from free text. Digits and the first dot are kept, spaces are
        /// skipped, and parsing stops at the first other character. For example, "1 234.5kg" gives
        /// 1234.5, "12.3.4" stops at the second dot and gives 12.3, and "-5" or "" give 0.
        /// </summary>
        public decimal Val(string value)
        {
            string valueChild = string.Empty;
            foreach (var item in value)
            {
                if (Char.IsNumber(item) || ((item.Equals('.')) && valueChild.Count(x => x.Equals('.')) == 0))
                    valueChild += item;
                else if (!item.Equals(' '))
                    return string.IsNullOrEmpty(valueChild) ? 0 : Convert.ToDecimal(valueChild);
            }
            return string.IsNullOrEmpty(valueChild) ? 0 : Convert.ToDecimal(valueChild);
        }
        /// <summary>
        /// Sums a column over the visible data rows only, starting after the fixed header rows. The
        /// cast unboxes, so each cell must hold a decimal.
        /// </summary>
        public decimal SumColGrid(C1FlexGrid obj, string nColName)
        {
            decimal sum = 0;
            for (int i1 = obj.Rows.Fixed; i1 <= obj.Rows.Count - 1; i1++)
            {
                if (obj.Rows[i1].Visible) sum += (decimal)obj.Rows[i1][nColName];
            }
            return sum;
        }
        /// <summary>
        /// Counts a value only when the group Guid differs from the previous visible row's, so
        /// repeated adjacent rows of one group add once. With groups A,A,B,A and values 10,10,5,10,
        /// the sum is 10+5+10 = 25.
        /// </summary>
        public decimal SumColGridGroupByGuid(C1FlexGrid obj, string nColName, string nColNameGroup)
        {
            decimal sum = 0;
            Guid guid = Guid.Empty;
            for (int i1 = obj.Rows.Fixed; i1 <= obj.Rows.Count - 1; i1++)
            {
                if (obj.Rows[i1].Visible)
                {
                    // The group cell's text must parse as a Guid, or Guid.Parse throws.
                    Guid cGuid = Guid.Parse(obj.Rows[i1][nColNameGroup].ToString().Trim());
                    if (cGuid != guid)
                        sum += (decimal)obj.Rows[i1][nColName];
                    guid = cGuid;
                }
            }
            return sum;
        }

        /// <summary>
        /// These overloads add a visible row's value only when its condition cell equals nValueIf.
        /// Convert.ToDecimal accepts any convertible numeric cell, and a null cell counts as 0.
        /// </summary>
        public decimal SumColGridIf(C1FlexGrid obj, string nColName, string nColNameIf, decimal nValueIf)
        {
            decimal sum = 0;
            for (int i1 = obj.Rows.Fixed; i1 <= obj.Rows.Count - 1; i1++)
            {
                if (obj.Rows[i1].Visible && System.Convert.ToDecimal(obj.Rows[i1][nColNameIf]) == nValueIf)
                    sum += System.Convert.ToDecimal(obj.Rows[i1][nColName]);
            }
            return sum;
        }

        public decimal SumColGridIf(C1FlexGrid obj, string nColName, string nColNameIf, Guid nValueIf)
        {
            decimal sum = 0;
            for (int i1 = obj.Rows.Fixed; i1 <= obj.Rows.Count - 1; i1++)
            {
                // The condition cell's text is trimmed and parsed, so padded Guid strings still
                // match.
                if (obj.Rows[i1].Visible && Guid.Parse(obj.Rows[i1][nColNameIf].ToString().Trim()) == nValueIf)
                    sum += System.Convert.ToDecimal(obj.Rows[i1][nColName]);
            }
            return sum;
        }

        public decimal SumColGridIf(C1FlexGrid obj, string nColName, string nColNameIf, bool nValueIf)
        {
            decimal sum = 0;
            for (int i1 = obj.Rows.Fixed; i1 <= obj.Rows.Count - 1; i1++)
            {
                // Convert.ToBoolean turns the condition cell into a bool, so a checkbox column can
                // be compared directly.
                if (obj.Rows[i1].Visible && System.Convert.ToBoolean(obj.Rows[i1][nColNameIf]) == nValueIf)
                    sum += System.Convert.ToDecimal(obj.Rows[i1][nColName]);
            }
            return sum;
        }

        public decimal SumColGridIf(C1FlexGrid obj, string nColName, string nColNameIf, string nValueIf)
        {
            decimal sum = 0;
            for (int i1 = obj.Rows.Fixed; i1 <= obj.Rows.Count - 1; i1++)
            {
                // Only the cell text is trimmed; nValueIf is compared as given, so it must have no
                // padding.
                if (obj.Rows[i1].Visible && obj.Rows[i1][nColNameIf].ToString().Trim() == nValueIf)
                    sum += System.Convert.ToDecimal(obj.Rows[i1][nColName]);
            }
            return sum;
        }

    }
}
