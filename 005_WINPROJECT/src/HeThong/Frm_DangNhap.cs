/*
 * Logs a user in. The constructor fills the branch combo, and the Đăng nhập button (also Enter,
 * through AcceptButton) runs DangNhap, which checks the name, the password and the branch in that
 * order and stops at the first failure. Only after all three pass does it write to the static
 * Session and close the dialog with OK. Thoát closes it with Cancel through CancelButton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Models;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using WIN_PROJECT.Services.HETHONG;

namespace WIN_PROJECT.HeThong
{
    /// <summary>
    /// Login: user name, password (checked as UserService stores it: MD5) and branch. On success
    /// Session holds the user, the staff record, the branch, its unit and the branch list.
    /// </summary>
    public class Frm_DangNhap : Untils.BaseForm
    {
        private UserService _UserService;
        private DoiTuongService _DoiTuongService;

        public Frm_DangNhap()
        {
            InitializeComponent();
            _UserService = new UserService();
            _DoiTuongService = new DoiTuongService();

            // DangNhap later casts this DataSource back to List<ChiNhanh>, so GetList must keep
            // returning that type.
            cboChiNhanh.DataSource = new ClientService().GetList();
            cboChiNhanh.DisplayMember = "Ten";
            cboChiNhanh.ValueMember = "Id";
        }

        /// <summary>
        /// Checks the user name and password against the database and fills Session.
        /// Warns and returns false on an empty name, a wrong name or password, or no branch.
        /// </summary>
        public bool DangNhap()
        {
            string tenDangNhap = txtTenDangNhap.Text.Trim();
            if (tenDangNhap == "")
            {
                ShowWarning("Chưa nhập tên đăng nhập");
                return false;
            }
            NguoiDung nguoiDung = _UserService.GetNguoiDungByTenDangNhap(tenDangNhap);
            // The typed password is hashed before it is compared with the stored MatKhau, and it
            // is not trimmed as the name is. An unknown name and a wrong password give the same
            // message.
            if (nguoiDung == null || nguoiDung.MatKhau != Sercuriry.MD5Encrypt(txtMatKhau.Text))
            {
                ShowWarning("Tên đăng nhập hoặc mật khẩu không đúng!");
                return false;
            }
            ChiNhanh chiNhanh = cboChiNhanh.SelectedItem as ChiNhanh;
            if (chiNhanh == null)
            {
                ShowWarning("Chưa chọn chi nhánh");
                return false;
            }

            // Session is written only after every check has passed, so a failed attempt leaves any
            // earlier Session values as they were.
            Session.currentNguoiDung = nguoiDung;
            Session.currentNhanVien = _DoiTuongService.GetNhanVienById(nguoiDung.DoiTuong_Id).ObjectValue;
            Session.currentChiNhanh = chiNhanh;
            int donViId = chiNhanh.DonVi_Id;
            using (QUARIRELEntities db = new QUARIRELEntities())
            {
                // SingleOrDefault yields null when no DonVi has this Id, and it throws if more
                // than one does.
                Session.currentDonVi = db.DonVis.SingleOrDefault(x => x.Id == donViId);
            }
            // The Id 0 entry stands for "all branches" in the forms' branch combos.
            List<ChiNhanh> listChiNhanh = new List<ChiNhanh>() { new ChiNhanh() { Id = 0, Ma = "Tất cả", Ten = "Tất cả" } };
            // The resulting list holds the "Tất cả" entry first, then the branches in the combo's
            // order.
            listChiNhanh.AddRange((List<ChiNhanh>)cboChiNhanh.DataSource);
            Session.currentListChiNhanh = listChiNhanh;
            return true;
        }

        private void cmdDangNhap_Click(object sender, EventArgs e)
        {
            if (!DangNhap()) return;
            // DangNhap has already filled Session when it returns true, so the OK result signals a
            // completed login.
            DialogResult = DialogResult.OK;
            Close();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTenDangNhap;
        private System.Windows.Forms.TextBox txtMatKhau;
        private System.Windows.Forms.ComboBox cboChiNhanh;
        private System.Windows.Forms.Button cmdDangNhap;
        private System.Windows.Forms.Button cmdThoat;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTenDangNhap = new System.Windows.Forms.TextBox();
            this.txtMatKhau = new System.Windows.Forms.TextBox();
            this.cboChiNhanh = new System.Windows.Forms.ComboBox();
            this.cmdDangNhap = new System.Windows.Forms.Button();
            this.cmdThoat = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Text = "Tên đăng nhập";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 55);
            this.label2.Name = "label2";
            this.label2.Text = "Mật khẩu";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 87);
            this.label3.Name = "label3";
            this.label3.Text = "Chi nhánh";
            // 
            // txtTenDangNhap
            // 
            this.txtTenDangNhap.Location = new System.Drawing.Point(130, 20);
            this.txtTenDangNhap.Name = "txtTenDangNhap";
            this.txtTenDangNhap.Size = new System.Drawing.Size(200, 20);
            this.txtTenDangNhap.TabIndex = 0;
            // 
            // txtMatKhau
            // 
            this.txtMatKhau.Location = new System.Drawing.Point(130, 52);
            this.txtMatKhau.Name = "txtMatKhau";
            this.txtMatKhau.PasswordChar = '*';
            this.txtMatKhau.Size = new System.Drawing.Size(200, 20);
            this.txtMatKhau.TabIndex = 1;
            // 
            // cboChiNhanh
            // 
            this.cboChiNhanh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChiNhanh.Location = new System.Drawing.Point(130, 84);
            this.cboChiNhanh.Name = "cboChiNhanh";
            this.cboChiNhanh.Size = new System.Drawing.Size(200, 21);
            this.cboChiNhanh.TabIndex = 2;
            // 
            // cmdDangNhap
            // 
            this.cmdDangNhap.Location = new System.Drawing.Point(130, 120);
            this.cmdDangNhap.Name = "cmdDangNhap";
            this.cmdDangNhap.Size = new System.Drawing.Size(95, 25);
            this.cmdDangNhap.TabIndex = 3;
            this.cmdDangNhap.Text = "Đăng nhập";
            this.cmdDangNhap.Click += new System.EventHandler(this.cmdDangNhap_Click);
            // 
            // cmdThoat
            // 
            this.cmdThoat.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdThoat.Location = new System.Drawing.Point(235, 120);
            this.cmdThoat.Name = "cmdThoat";
            this.cmdThoat.Size = new System.Drawing.Size(95, 25);
            this.cmdThoat.TabIndex = 4;
            this.cmdThoat.Text = "Thoát";
            // 
            // Frm_DangNhap
            // 
            this.AcceptButton = this.cmdDangNhap;
            this.CancelButton = this.cmdThoat;
            this.ClientSize = new System.Drawing.Size(360, 165);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtTenDangNhap);
            this.Controls.Add(this.txtMatKhau);
            this.Controls.Add(this.cboChiNhanh);
            this.Controls.Add(this.cmdDangNhap);
            this.Controls.Add(this.cmdThoat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_DangNhap";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ĐĂNG NHẬP";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
