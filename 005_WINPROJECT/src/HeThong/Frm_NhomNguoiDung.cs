/*
 * A WinForms screen lists user groups (code and name) from UserService in a C1FlexGrid and edits
 * the selected one in a detail panel. Load shows a warning and disposes the form when isXem is
 * false; otherwise it fills the grid list. Selecting a row calls ShowData, which loads the full
 * record and sets cFrm_Id. The EnableControl property switches between browse mode and edit mode.
 * A cFrm_Id of zero makes Save insert, and cFrm_OldId holds the record to show again when an edit
 * is cancelled.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.OleDb;

using WIN_PROJECT.Common;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models;
using WIN_PROJECT.Services;
using WIN_PROJECT.Services.HETHONG;
using C1.Win.C1FlexGrid;
using System.ComponentModel;

namespace WIN_PROJECT.HeThong
{
	public class Frm_NhomNguoiDung : Untils.BaseForm
	{
		/// <summary>
		/// Function code used at load when cFrm_MaChucNang is empty.
		/// </summary>
		private readonly String cFrm_BaseMaChucNang = "NHOM_NGUOI_DUNG";
		
		private UserService _UserService;
		private NhomNguoiDung NhomNguoiDungModel;
		/// <summary>
		/// Grid source. It is replaced by a SortableBindingList on each reload, and add, update and
		/// delete change it in place so the grid follows without a reload.
		/// </summary>
		private BindingList<ViewNhomNguoiDung> dataSource = new BindingList<ViewNhomNguoiDung>();
		/// <summary>
		/// Backing field for EnableControl; true means browse mode.
		/// </summary>
		private bool _EnableControl;
		
		#region Khoi tao, Load, properties
		
		public Frm_NhomNguoiDung()
		{
			InitializeComponent();
			// Lets the form's KeyDown see shortcuts before the focused control does.
			this.KeyPreview = true;
			
			_UserService = new UserService();
		}

		private void Frm_NhomNguoiDung_Load(object sender, EventArgs e)
		{
			cFrm_MaChucNang = !String.IsNullOrEmpty(cFrm_MaChucNang)? cFrm_MaChucNang : cFrm_BaseMaChucNang;
			
			GetQuyenNguoiDung();
			if (!this.isXem)
			{
				ShowWarning(GetLanguage(LangConfigType.Language_KhongCoQuyenTruyCap));
				this.Dispose();
			}
			else
			{
				
				// Resets to browse mode with no current record (cFrm_Id 0) before the list is
				// reloaded.
				this.EnableControl = true;
				this.WList.AllowEditing = false;				
				ClearControls(panelDetails);
				
				cFrm_Id = 0;
				NhomNguoiDungModel = null;
				GetListNhomNguoiDung();
			}
		}
		
		/// <summary>
		/// True means browse mode: toolbar actions are on only where both this value and the
		/// matching flag (isThem, isSua, isXoa, isXuatExcel) allow. False means edit mode: only
		/// Save and UnSave work, and the grid is disabled so the selection cannot change mid-edit.
		/// </summary>
		private Boolean EnableControl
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
				this.WList.Enabled = value;
				
				// ReadOnly follows the value, so the text boxes are editable only in edit mode.
				txtMa.ReadOnly = value;
								
				txtTen.ReadOnly = value;
			}
		}
		#endregion Khoi tao, Load, properties
		
		#region Button Event
		
		void cmdQuit_Click(object sender, EventArgs e)
		{
			this.Dispose();
		}

		void cmdRefresh_Click(object sender, EventArgs e)
		{
			// Refresh reruns the whole Load, including the isXem check, and drops the current
			// selection.
			Frm_NhomNguoiDung_Load(sender, e);
		}

		void cmdPrint_Click(object sender, EventArgs e)
		{
			
		}

		void cmdExportExcel_Click(object sender, EventArgs e)
		{
			
		}

		void cmdAdd_Click(object sender, EventArgs e)
		{
			// Keeps the shown record's id so UnSave can redisplay it; if nothing is shown,
			// cFrm_OldId keeps its earlier value.
			if(cFrm_Id != 0) cFrm_OldId = cFrm_Id;
			cFrm_Id = 0;			
			NhomNguoiDungModel = null;
			
			ClearControls(panelDetails);
			this.EnableControl = false;
			
			txtTen.Focus();
		}

		void cmdEdit_Click(object sender, EventArgs e)
		{
			// Edit needs a loaded record; NhomNguoiDungModel is kept so UpdateData changes that
			// object.
			if (cFrm_Id == 0) return;
			
			cFrm_OldId = cFrm_Id;
			this.EnableControl = false;
		}

		void cmdSave_Click(object sender, EventArgs e)
		{
			if (cFrm_Id == 0)
				CreateNewData();
			else
				UpdateData();
		}

		void cmdUnSave_Click(object sender, EventArgs e)
		{
			// Cancel: for example, with Id 7 shown, Add then UnSave sets cFrm_OldId to 7, and
			// ShowData(7) reloads it from the service.
			ClearControls(panelDetails);
			
			if(cFrm_OldId != 0) ShowData(cFrm_OldId);
			this.EnableControl = true;
		}

		void cmdDel_Click(object sender, EventArgs e)
		{
			if (cFrm_Id == 0) return;
			
			cFrm_OldId = cFrm_Id;
			if(!ShowConfirm(GetLanguage(LangConfigType.Language_CauHoiXoaDuLieu))) return;
			
			var kq = _UserService.DeleteNhomNguoiDung(NhomNguoiDungModel);
			if(!CheckResultIsSuccess(kq))
			{
				ShowWarning(kq.Description);
			}
			else
			{
				// After a successful delete, the matching grid item is removed. WList_RowColChange
				// then loads whatever row the grid now has selected.
				var item = dataSource.SingleOrDefault(p => p.Id == NhomNguoiDungModel.Id);
				dataSource.Remove(item);
				
				WList.Refresh();
				
				cFrm_Id = 0;	
				NhomNguoiDungModel = null;
				
				ClearControls(panelDetails);
				WList_RowColChange(sender, e);
			}
		}

		void Frm_NhomNguoiDung_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing while in edit mode asks for confirmation, and declining cancels the close.
			if(!this.EnableControl)
			{
				if(!ShowConfirm(GetLanguage(LangConfigType.Language_CauHoi_ThoatXem))) e.Cancel = true;
			}
		}

		void Frm_NhomNguoiDung_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl shortcuts, Shift+Delete and plain keys each fire only when their button is
			// enabled, so shortcuts follow the same mode and permission rules.
			if(e.Control)
			{
				switch (e.KeyCode)
				{
					case Keys.N:
						if(cmdAdd.Enabled) cmdAdd_Click(sender, e);
						break;
					case Keys.S:
						if(cmdSave.Enabled) cmdSave_Click(sender, e);
						break;
					default: break;
				}
			}
			else if(e.Shift)
			{
				switch (e.KeyCode)
				{
					case Keys.Delete:
						if(cmdDel.Enabled) cmdDel_Click(sender, e);
						break;
					default: break;
				}
			}
			else
			{
				switch (e.KeyCode)
				{
					case Keys.F2:
						if(cmdEdit.Enabled) cmdEdit_Click(sender, e);
						break;
					case Keys.F5:
						if(cmdRefresh.Enabled) cmdRefresh_Click(sender, e);
						break;
					case Keys.F12:
						if(cmdPrint.Enabled) cmdPrint_Click(sender, e);
						break;
					case Keys.Escape:
						// In edit mode, a confirmed Escape cancels the edit, while a declined one
						// does nothing because cmdQuit is then disabled. In browse mode, Escape
						// closes the form.
						if(cmdUnSave.Enabled && ShowConfirm(GetLanguage(LangConfigType.Language_CauHoi_ThoatNhap))) cmdUnSave_Click(sender, e);
						else if(cmdQuit.Enabled) cmdQuit_Click(sender, e);
						break;
					default: break;
				}
			}
		}
		#endregion Button Event
		
		void WList_RowColChange(object sender, EventArgs e)
		{
			// Skipped while the list is binding (isLoaded false) and when the row is 0 or less.
			// The hidden Id column supplies the key.
			if(!isLoaded || WList.Row <= 0) return;
			ShowData(Int32.Parse(WList.Rows[WList.Row]["Id"].ToString()));
		}

		#region Xu ly du lieu
		
		private void GetListNhomNguoiDung()
		{
			// isLoaded stays false while binding so RowColChange events do not call ShowData; it
			// is set back on every exit path.
			isLoaded = false;
			try
			{
				var kq = _UserService.GetListNhomNguoiDung();
				if(!CheckResultIsSuccess(kq))
				{
					ShowWarning(kq.Description);
					isLoaded = true;
					return;
				}
				
				dataSource = new SortableBindingList<ViewNhomNguoiDung>(kq.ObjectValue.Select(p => new ViewNhomNguoiDung{
				                                                                                            	Id = p.Id,
				                                                                                            	Ma = p.Ma,
				                                                                                            	Ten = p.Ten
				                                                                                            }).ToList());
				WList.DataSource = dataSource;
				// Hidden from view but still read by WList_RowColChange.
				WList.Cols["Id"].Visible = false;
			}
			catch(Exception ex)
			{
				ShowWarning(ex.Message);
			}
			
			isLoaded = true;
		}
		
		/// <summary>
		/// On failure, the previous model, cFrm_Id and field text are left unchanged.
		/// </summary>
		private void ShowData(Int32 NhomNguoiDungId)
		{
			var kq = _UserService.GetNhomNguoiDungById(NhomNguoiDungId);
			if(!CheckResultIsSuccess(kq))
			{
				ShowWarning(kq.Description);
				return;
			}
			
			NhomNguoiDungModel = kq.ObjectValue;
			
			cFrm_Id = NhomNguoiDungModel.Id;
			
			txtMa.Text = NhomNguoiDungModel.Ma;
			txtTen.Text = NhomNguoiDungModel.Ten;
		}
		
		private void CreateNewData()
		{
			try
			{
				// This local shadows the field, which stays null until ShowData at the end sets
				// it.
				NhomNguoiDung NhomNguoiDungModel = new NhomNguoiDung
				{
					Ma = txtMa.Text.Trim(),
					Ten = txtTen.Text.Trim(),
					NgayTao = DateTime.Now,
					NgaySua = DateTime.Now,
					NguoiTao_Id = currentNguoiDungId,
					NguoiSua_Id = currentNguoiDungId
				};
				var kq = _UserService.InsertNhomNguoiDung(NhomNguoiDungModel);
				if(!CheckResultIsSuccess(kq))
				{
					ShowWarning(kq.Description);
					return;
				}
				// The new id comes from the service response. The item is added to the grid list,
				// browse mode resumes, and ShowData reloads the saved record.
				cFrm_Id = kq.ObjectValue.Id;
												
				dataSource.Add(new ViewNhomNguoiDung{
				               	Id = kq.ObjectValue.Id,
				               	Ma = kq.ObjectValue.Ma,
				               	Ten = kq.ObjectValue.Ten
				               });
							
				EnableControl = true;
				
				ShowData(cFrm_Id);
			}
			catch(Exception ex)
			{
				ShowWarning(ex.Message);
			}
		}
		
		private void UpdateData()
		{
			try
			{
				// Changes the model that ShowData loaded, using trimmed text.
				NhomNguoiDungModel.Ma = txtMa.Text.Trim();
				NhomNguoiDungModel.Ten = txtTen.Text.Trim();
				NhomNguoiDungModel.NgaySua = DateTime.Now;
				NhomNguoiDungModel.NguoiSua_Id = currentNguoiDungId;
				
				var kq = _UserService.UpdateNhomNguoiDung(NhomNguoiDungModel);
				if(!CheckResultIsSuccess(kq))
				{
					ShowWarning(kq.Description);
					return;
				}
				
				// Updates the matching grid item in place; Refresh repaints it.
				var item = dataSource.SingleOrDefault(p=> p.Id == NhomNguoiDungModel.Id);
				item.Id = kq.ObjectValue.Id;
				item.Ma = kq.ObjectValue.Ma;
				item.Ten = kq.ObjectValue.Ten;
				WList.Refresh();
				
				EnableControl = true;
			}
			catch(Exception ex)
			{
				ShowWarning(ex.Message);
			}
		}
		#endregion Xu ly du lieu
		
		#region Designer
		
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.ToolStrip toolStripMenu;
		private System.Windows.Forms.ToolStripButton cmdAdd;
		private System.Windows.Forms.ToolStripSeparator sepAdd;
		private System.Windows.Forms.ToolStripButton cmdEdit;
		private System.Windows.Forms.ToolStripSeparator sepEdit;
		private System.Windows.Forms.ToolStripButton cmdSave;
		private System.Windows.Forms.ToolStripSeparator sepSave;
		private System.Windows.Forms.ToolStripButton cmdUnSave;
		private System.Windows.Forms.ToolStripSeparator sepUnSave;
		private System.Windows.Forms.ToolStripButton cmdDel;
		private System.Windows.Forms.ToolStripSeparator sepDel;
		private System.Windows.Forms.ToolStripButton cmdRefresh;
		private System.Windows.Forms.ToolStripSeparator sepRefresh;
		private System.Windows.Forms.ToolStripButton cmdPrint;
		private System.Windows.Forms.ToolStripButton cmdQuit;
		private System.Windows.Forms.ToolStripSeparator sepPrint;
		private System.Windows.Forms.ToolStripButton cmdExportExcel;
		private System.Windows.Forms.ToolStripSeparator sepExportExcel;
		private System.Windows.Forms.Panel panelDetails;
		private System.Windows.Forms.TextBox txtTen;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.TextBox txtMa;
		private System.Windows.Forms.Label label2;
		private C1.Win.C1FlexGrid.C1FlexGrid WList;
		
		/// <summary>
		/// Disposes designer components before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds the toolbar, detail panel and grid and wires their events; Print and Export Excel
		/// are hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_NhomNguoiDung));
			this.toolStripMenu = new System.Windows.Forms.ToolStrip();
			this.cmdAdd = new System.Windows.Forms.ToolStripButton();
			this.sepAdd = new System.Windows.Forms.ToolStripSeparator();
			this.cmdEdit = new System.Windows.Forms.ToolStripButton();
			this.sepEdit = new System.Windows.Forms.ToolStripSeparator();
			this.cmdSave = new System.Windows.Forms.ToolStripButton();
			this.sepSave = new System.Windows.Forms.ToolStripSeparator();
			this.cmdUnSave = new System.Windows.Forms.ToolStripButton();
			this.sepUnSave = new System.Windows.Forms.ToolStripSeparator();
			this.cmdDel = new System.Windows.Forms.ToolStripButton();
			this.sepDel = new System.Windows.Forms.ToolStripSeparator();
			this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
			this.sepRefresh = new System.Windows.Forms.ToolStripSeparator();
			this.cmdPrint = new System.Windows.Forms.ToolStripButton();
			this.cmdQuit = new System.Windows.Forms.ToolStripButton();
			this.sepPrint = new System.Windows.Forms.ToolStripSeparator();
			this.cmdExportExcel = new System.Windows.Forms.ToolStripButton();
			this.sepExportExcel = new System.Windows.Forms.ToolStripSeparator();
			this.panelDetails = new System.Windows.Forms.Panel();
			this.txtMa = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtTen = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.toolStripMenu.SuspendLayout();
			this.panelDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStripMenu
			// 
			this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
			this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			                                  	this.cmdAdd,
			                                  	this.sepAdd,
			                                  	this.cmdEdit,
			                                  	this.sepEdit,
			                                  	this.cmdSave,
			                                  	this.sepSave,
			                                  	this.cmdUnSave,
			                                  	this.sepUnSave,
			                                  	this.cmdDel,
			                                  	this.sepDel,
			                                  	this.cmdRefresh,
			                                  	this.sepRefresh,
			                                  	this.cmdPrint,
			                                  	this.cmdQuit,
			                                  	this.sepPrint,
			                                  	this.cmdExportExcel,
			                                  	this.sepExportExcel});
			this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
			this.toolStripMenu.Name = "toolStripMenu";
			this.toolStripMenu.Size = new System.Drawing.Size(784, 25);
			this.toolStripMenu.TabIndex = 2;
			this.toolStripMenu.Text = "toolStrip1";
			// 
			// cmdAdd
			// 
			this.cmdAdd.Image = ((System.Drawing.Image)(resources.GetObject("cmdAdd.Image")));
			this.cmdAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(82, 22);
			this.cmdAdd.Text = "Thêm mới";
			this.cmdAdd.ToolTipText = "[Ctrl+N] - Thêm mới";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// sepAdd
			// 
			this.sepAdd.Name = "sepAdd";
			this.sepAdd.Size = new System.Drawing.Size(6, 25);
			// 
			// cmdEdit
			// 
			this.cmdEdit.Image = ((System.Drawing.Image)(resources.GetObject("cmdEdit.Image")));
			this.cmdEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.Size = new System.Drawing.Size(46, 22);
			this.cmdEdit.Text = "Sửa";
			this.cmdEdit.ToolTipText = "[F2] - Sửa";
			this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
			// 
			// sepEdit
			// 
			this.sepEdit.Name = "sepEdit";
			this.sepEdit.Size = new System.Drawing.Size(6, 25);
			// 
			// cmdSave
			// 
			this.cmdSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdSave.Image")));
			this.cmdSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(93, 22);
			this.cmdSave.Text = "Lưu thay đổi";
			this.cmdSave.ToolTipText = "[Ctrl + S] - Lưu thay đổi";
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// sepSave
			// 
			this.sepSave.Name = "sepSave";
			this.sepSave.Size = new System.Drawing.Size(6, 25);
			// 
			// cmdUnSave
			// 
			this.cmdUnSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdUnSave.Image")));
			this.cmdUnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdUnSave.Name = "cmdUnSave";
			this.cmdUnSave.Size = new System.Drawing.Size(82, 22);
			this.cmdUnSave.Text = "Không lưu";
			this.cmdUnSave.Click += new System.EventHandler(this.cmdUnSave_Click);
			// 
			// sepUnSave
			// 
			this.sepUnSave.Name = "sepUnSave";
			this.sepUnSave.Size = new System.Drawing.Size(6, 25);
			// 
			// cmdDel
			// 
			this.cmdDel.Image = ((System.Drawing.Image)(resources.GetObject("cmdDel.Image")));
			this.cmdDel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdDel.Name = "cmdDel";
			this.cmdDel.Size = new System.Drawing.Size(47, 22);
			this.cmdDel.Text = "Xóa";
			this.cmdDel.ToolTipText = "[Shift + Delete] - Xóa";
			this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
			// 
			// sepDel
			// 
			this.sepDel.Name = "sepDel";
			this.sepDel.Size = new System.Drawing.Size(6, 25);
			// 
			// cmdRefresh
			// 
			this.cmdRefresh.Image = ((System.Drawing.Image)(resources.GetObject("cmdRefresh.Image")));
			this.cmdRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdRefresh.Name = "cmdRefresh";
			this.cmdRefresh.Size = new System.Drawing.Size(74, 22);
			this.cmdRefresh.Text = "Làm mới";
			this.cmdRefresh.ToolTipText = "[F5] - Làm mới";
			this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
			// 
			// sepRefresh
			// 
			this.sepRefresh.Name = "sepRefresh";
			this.sepRefresh.Size = new System.Drawing.Size(6, 25);
			// 
			// cmdPrint
			// 
			this.cmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrint.Image")));
			this.cmdPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdPrint.Name = "cmdPrint";
			this.cmdPrint.Size = new System.Drawing.Size(37, 22);
			this.cmdPrint.Text = "In";
			this.cmdPrint.ToolTipText = "[F12] - In";
			this.cmdPrint.Visible = false;
			this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
			// 
			// cmdQuit
			// 
			this.cmdQuit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.cmdQuit.Image = ((System.Drawing.Image)(resources.GetObject("cmdQuit.Image")));
			this.cmdQuit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdQuit.Name = "cmdQuit";
			this.cmdQuit.Size = new System.Drawing.Size(58, 22);
			this.cmdQuit.Text = "Thoát";
			this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
			// 
			// sepPrint
			// 
			this.sepPrint.Name = "sepPrint";
			this.sepPrint.Size = new System.Drawing.Size(6, 25);
			this.sepPrint.Visible = false;
			// 
			// cmdExportExcel
			// 
			this.cmdExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("cmdExportExcel.Image")));
			this.cmdExportExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdExportExcel.Name = "cmdExportExcel";
			this.cmdExportExcel.Size = new System.Drawing.Size(80, 22);
			this.cmdExportExcel.Text = "Xuất Excel";
			this.cmdExportExcel.Visible = false;
			this.cmdExportExcel.Click += new System.EventHandler(this.cmdExportExcel_Click);
			// 
			// sepExportExcel
			// 
			this.sepExportExcel.Name = "sepExportExcel";
			this.sepExportExcel.Size = new System.Drawing.Size(6, 25);
			this.sepExportExcel.Visible = false;
			// 
			// panelDetails
			// 
			this.panelDetails.Controls.Add(this.txtMa);
			this.panelDetails.Controls.Add(this.label2);
			this.panelDetails.Controls.Add(this.txtTen);
			this.panelDetails.Controls.Add(this.label1);
			this.panelDetails.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelDetails.Location = new System.Drawing.Point(0, 25);
			this.panelDetails.Name = "panelDetails";
			this.panelDetails.Size = new System.Drawing.Size(354, 415);
			this.panelDetails.TabIndex = 4;
			// 
			// txtMa
			// 
			this.txtMa.Location = new System.Drawing.Point(132, 36);
			this.txtMa.Name = "txtMa";
			this.txtMa.Size = new System.Drawing.Size(207, 20);
			this.txtMa.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Mã nhóm người dùng:";
			// 
			// txtTen
			// 
			this.txtTen.Location = new System.Drawing.Point(132, 62);
			this.txtTen.Name = "txtTen";
			this.txtTen.Size = new System.Drawing.Size(207, 20);
			this.txtTen.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 65);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(114, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Tên nhóm người dùng:";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Location = new System.Drawing.Point(0, 440);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(784, 22);
			this.statusStrip1.TabIndex = 5;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// WList
			// 
			this.WList.AllowFiltering = true;
			this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
			this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
			this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.WList.ExtendLastCol = true;
			this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
			this.WList.Location = new System.Drawing.Point(354, 25);
			this.WList.Name = "WList";
			this.WList.Rows.DefaultSize = 19;
			this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			this.WList.Size = new System.Drawing.Size(430, 415);
			this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
			this.WList.TabIndex = 25;
			this.WList.RowColChange += new System.EventHandler(this.WList_RowColChange);
			// 
			// Frm_NhomNguoiDung
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 462);
			this.Controls.Add(this.WList);
			this.Controls.Add(this.panelDetails);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStripMenu);
			this.KeyPreview = true;
			this.Name = "Frm_NhomNguoiDung";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DANH MỤC NHÓM NGƯỜI DÙNG";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_NhomNguoiDung_FormClosing);
			this.Load += new System.EventHandler(this.Frm_NhomNguoiDung_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_NhomNguoiDung_KeyDown);
			this.toolStripMenu.ResumeLayout(false);
			this.toolStripMenu.PerformLayout();
			this.panelDetails.ResumeLayout(false);
			this.panelDetails.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion Designer
	}
}
