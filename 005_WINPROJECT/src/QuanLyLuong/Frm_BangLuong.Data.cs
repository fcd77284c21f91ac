/*
 * Turns the salary sheet form into saved records and builds the per-employee rows shown in the
 * grid. UpdateData copies the header controls and each grid row, together with that row's advance,
 * allowance and unpaid-leave lists from dataSource, into entity lists, then sends them all to the
 * service in one call. CreateNewDataSourceItem seeds a row for an employee and runs a chain of
 * InitDataSourceItem_* methods. These fetch service data and recompute the amounts that depend on
 * each changed value. TinhTong sums grid columns into the header totals, and Empty resets form
 * state and the row list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.QuanLyLuong
{
	public partial class Frm_BangLuong : BaseForm
	{
		/// <summary>
		/// Returns true only when the service reports success. Any exception, such as a blank cell
		/// failing to parse or a missing employee Tag, is caught and shown as a warning, and the
		/// method returns false with nothing saved.
		/// </summary>
		private bool UpdateData()
		{
			try
			{
				#region ============ BANG LUONG ============
				BangLuongModel.SoChungTu = txtSoChungTu.Text.Trim();
				BangLuongModel.NgayChungTu = txtNgayChungTu.Value;
				// The creator's id is read from the Tag set when an employee was picked. A null
				// Tag throws here and aborts the save.
				BangLuongModel.NhanVienLap_Id = int.Parse(txtMaNhanVien.Tag.ToString());

				BangLuongModel.DienGiai = txtDienGiai.Text.Trim();

				BangLuongModel.SoNgayCongTieuChuan = txtSoNgayCongTieuChuan.Value;
				BangLuongModel.SoNgayCongDatChuyenCan = txtSoNgayCongDatChuyenCan.Value;
				BangLuongModel.HeSoCongChuNhat = txtHeSoCongChuNhat.Value;
				BangLuongModel.SoGioNgayCong = txtSoGioNgayCong.Value;
				BangLuongModel.TyLeBaoHiem_NhanVien = txtTyLeBaoHiem_NhanVien.Value;

				BangLuongModel.NgaySua = DateTime.Now;
				BangLuongModel.NguoiSua_Id = currentNguoiDungId;

				// Empty totals are stored as 0 rather than left null.
				BangLuongModel.TongThuNhap = txtTongThuNhap.Value == null ? 0 : Convert.ToDecimal(txtTongThuNhap.Value);
				BangLuongModel.TongTamUng = txtTongTamUng.Value == null ? 0 : Convert.ToDecimal(txtTongTamUng.Value);
				BangLuongModel.TongThucLinh = txtTongThucLinh.Value == null ? 0 : Convert.ToDecimal(txtTongThucLinh.Value);
				BangLuongModel.TongDaChiLuong = txtTongDaChiLuong.Value == null ? 0 : Convert.ToDecimal(txtTongDaChiLuong.Value);
				#endregion

				#region ============ BANG LUONG CHI TIET ============
				var lstBangLuongChiTiet = new List<BangLuongChiTiet>();
				var lstBangLuongChiTiet_TamUng = new List<BangLuongChiTietTamUng>();
				var lstBangLuongChiTiet_PhuCapTangLuong = new List<BangLuongChiTietPhuCapTangLuong>();
				var lstBangLuongChiTiet_NghiKhongPhep = new List<BangLuongChiTietNghiKhongPhep>();
				// Row 0 is skipped and grid row r is read alongside dataSource[r - 1], so the
				// grid's data rows and dataSource must keep the same order and count.
				for (int r = 1; r <= WList.Rows.Count - 1; r++)
				{
					var row = WList.Rows[r];
					// The row's own Id is reused, so a detail keeps its identity across saves.
					// Each numeric cell goes through ToString and decimal.Parse, so a null or
					// empty cell throws and fails the whole save.
					BangLuongChiTiet chiTiet = new BangLuongChiTiet
					{
						Id = Guid.Parse(row["Id"].ToString()),
						ChiNhanh_Id = BangLuongModel.ChiNhanh_Id,
						NgayChungTu = txtNgayChungTu.Value,
						BangLuong_Id = BangLuongModel.Id,
						NhanVien_Id = int.Parse(row["NhanVien_Id"].ToString()),
						LuongCoBan = decimal.Parse(row["LuongCoBan"].ToString()),
						PhuCap = decimal.Parse(row["PhuCap"].ToString()),
						TongLuong = decimal.Parse(row["TongLuong"].ToString()),
						DonGiaCong = decimal.Parse(row["DonGiaCong"].ToString()),
						SoNgayNghi = decimal.Parse(row["SoNgayNghi"].ToString()),
						SoNgayNghiCoPhep = decimal.Parse(row["SoNgayNghiCoPhep"].ToString()),
						SoPhutVaoTreRaSom = decimal.Parse(row["SoPhutVaoTreRaSom"].ToString()),
						SoCongVaoTreRaSom = decimal.Parse(row["SoCongVaoTreRaSom"].ToString()),
						NgayCong = decimal.Parse(row["NgayCong"].ToString()),
						TienLuongThucTe = decimal.Parse(row["TienLuongThucTe"].ToString()),
						TienChuyenCan = decimal.Parse(row["TienChuyenCan"].ToString()),
						CongChuNhat = decimal.Parse(row["CongChuNhat"].ToString()),
						TienCongChuNhat = decimal.Parse(row["TienCongChuNhat"].ToString()),
						PhuCapTangLuong = decimal.Parse(row["PhuCapTangLuong"].ToString()),
						GiamTru = decimal.Parse(row["GiamTru"].ToString()),
						GhiChuGiamTru = row["GhiChuGiamTru"].ToString(),
						TongThuNhap = decimal.Parse(row["TongThuNhap"].ToString()),
						TamUng = decimal.Parse(row["TamUng"].ToString()),
						ThuongDoanhSo = decimal.Parse(row["ThuongDoanhSo"].ToString()),
						TyLeThuong = decimal.Parse(row["TyLeThuong"].ToString()),
						TongDoanhSo = decimal.Parse(row["TongDoanhSo"].ToString()),
						TienBaoHiem = decimal.Parse(row["TienBaoHiem"].ToString()),
						TienBaoHiem_NhanVien = decimal.Parse(row["TienBaoHiem_NhanVien"].ToString()),
						ThucLinh = decimal.Parse(row["ThucLinh"].ToString()),
						DaChiLuong = decimal.Parse(row["DaChiLuong"].ToString()),
					};
					lstBangLuongChiTiet.Add(chiTiet);

					#region Update danh sách tạm ứng - BangLuongChietTiet_TamUng
					// A null child list is replaced in the dataSource item itself, not just
					// locally, so later saves see an empty list too.
					if (dataSource[r - 1].lstChiTietTamUng == null) dataSource[r - 1].lstChiTietTamUng = new List<ViewBangLuongChiTietTamUng>();
					foreach (ViewBangLuongChiTietTamUng tamung in dataSource[r - 1].lstChiTietTamUng)
					{
						// Each advance is linked both to the sheet (BangLuong_Id) and to the
						// detail row just built (chiTiet.Id).
						BangLuongChiTietTamUng tamUng = new BangLuongChiTietTamUng
						{
							Id = tamung.Id,
							ChiNhanh_Id = BangLuongModel.ChiNhanh_Id,
							BangLuong_Id = BangLuongModel.Id,
							BangLuongChiTiet_Id = chiTiet.Id,
							ChungTuQuy_Id = tamung.ChungTuQuy_Id,
							ChungTuQuyChiTiet_Id = tamung.ChungTuQuyChiTiet_Id,
							NhanVien_Id = tamung.NhanVien_Id,
							SoTien = tamung.SoTien,
							DienGiai = tamung.DienGiai
						};
						lstBangLuongChiTiet_TamUng.Add(tamUng);
					}
					#endregion

					#region Update danh sách phụ cấp tăng lương - BangLuongChietTiet_PhuCapTangLuong
					if (dataSource[r - 1].lstChiTietPhuCapTangLuong == null) dataSource[r - 1].lstChiTietPhuCapTangLuong = new List<ViewBangLuongChiTietPhuCapTangLuong>();
					foreach (ViewBangLuongChiTietPhuCapTangLuong pctl in dataSource[r - 1].lstChiTietPhuCapTangLuong)
					{
						BangLuongChiTietPhuCapTangLuong pCTangLuong = new BangLuongChiTietPhuCapTangLuong
						{
							Id = pctl.Id,
							ChiNhanh_Id = BangLuongModel.ChiNhanh_Id,
							BangLuong_Id = BangLuongModel.Id,
							BangLuongChiTiet_Id = chiTiet.Id,
							PhuCapTangLuong_Id = pctl.PhuCapTangLuong_Id,
							NhanVien_Id = pctl.NhanVien_Id,
							LoaiPhuCap_Id = pctl.LoaiPhuCap,
							SoTien = pctl.SoTien,
							DienGiai = pctl.DienGiai
						};
						lstBangLuongChiTiet_PhuCapTangLuong.Add(pCTangLuong);
					}
					#endregion

					#region Update danh sách nghỉ không phép - BangLuongChiTiet_NghiKhongPhep
					if (dataSource[r - 1].lstChiTietNghiKhongPhep == null) dataSource[r - 1].lstChiTietNghiKhongPhep = new List<ViewBangLuongChiTietNghiKhongPhep>();
					foreach (ViewBangLuongChiTietNghiKhongPhep nkp in dataSource[r - 1].lstChiTietNghiKhongPhep)
					{
						BangLuongChiTietNghiKhongPhep _NKP = new BangLuongChiTietNghiKhongPhep
						{
							Id = nkp.Id,
							ChiNhanh_Id = BangLuongModel.ChiNhanh_Id,
							BangLuong_Id = BangLuongModel.Id,
							BangLuongChiTiet_Id = chiTiet.Id,
							NghiKhongPhep_Id = nkp.NghiKhongPhep_Id,
							NhanVien_Id = nkp.NhanVien_Id,
							SoNgayNghi = nkp.SoNgayNghi,
							IsCoPhep = nkp.IsCoPhep,
							GhiChu = nkp.GhiChu
						};
						lstBangLuongChiTiet_NghiKhongPhep.Add(_NKP);
					}
					#endregion
				}

				// The header and all four lists travel in one call, so the service receives the
				// complete sheet at once.
				var result = _QuanLyLuongService.UpdateBangLuong(BangLuongModel, lstBangLuongChiTiet, lstBangLuongChiTiet_TamUng, lstBangLuongChiTiet_PhuCapTangLuong, lstBangLuongChiTiet_NghiKhongPhep);
				if (!CheckResultIsSuccess(result))
				{
					ShowWarning(result.Description);
					return false;
				}
				// The id returned by the service becomes the form's current record id, and the
				// controls are then locked.
				cFrm_Guid = result.ObjectValue.Id;

				DisableControl = true;
				#endregion
			}
			catch (Exception ex)
			{
				ShowWarning(ex.Message);
				return false;
			}

			return true;
		}

		// Tinh tong
		private void TinhTong()
		{
			// The grid is refreshed before summing so the totals reflect current row values. Each
			// total is rounded to a whole number with Math.Round's default midpoint mode, e.g.
			// 1234.5 becomes 1234 and 1235.5 becomes 1236.
			WList.Refresh();
			txtTongThuNhap.Value = Math.Round(SumColGrid(WList, "TongThuNhap"), 0);
			txtTongTamUng.Value = Math.Round(SumColGrid(WList, "TamUng"), 0);
			txtTongThucLinh.Value = Math.Round(SumColGrid(WList, "ThucLinh"), 0);
			txtTongDaChiLuong.Value = Math.Round(SumColGrid(WList, "DaChiLuong"), 0);
		}

		private void Empty()
		{
			// Clearing both ids and the task puts the form back in a no-record state before the
			// fields are blanked.
			cFrm_Guid = Guid.Empty;
			cFrm_OldGuid = Guid.Empty;
			cFrm_Task = FormTask.Empty;


			txtSoChungTu.Text = "";
			txtNgayChungTu.Value = DateTime.Now;
			txtDienGiai.Text = "";
			txtSoNgayCongTieuChuan.Value = 0;
			txtSoNgayCongTieuChuan.Value = 0;
			txtHeSoCongChuNhat.Value = 0;
			// 7.5 hours per workday is the same fallback
			// InitDataSourceItem_PhuCapTangLuong_ChuaThamChieu uses when this field is zero.
			txtSoGioNgayCong.Value = 7.5m;
			txtTyLeBaoHiem_NhanVien.Value = 0;

			txtMaNhanVien.Text = "";
			txtMaNhanVien.Tag = null;
			txtTenNhanVien.Text = "";

			lblMaChiNhanh.Text = "";

			// Removes every detail item, so the grid's rows and dataSource start empty together.
			dataSource.Clear();
		}

		private void cmdRefreshSoCT_Click(object sender, EventArgs e)
		{
			txtSoChungTu.Text = TaoSoChungTu();
		}

		/// <summary>
		/// The new row gets a fresh Guid, zero amounts and NgayCong equal to the standard workdays.
		/// The Init steps below then fill and recompute it.
		/// </summary>
		private ViewBangLuongChiTiet CreateNewDataSourceItem(ViewNhanVien nv)
		{
			ViewBangLuongChiTiet dataSourceItem = new ViewBangLuongChiTiet
			{
				Id = Guid.NewGuid(),
				NhanVien_Id = nv.Id,
				MaNhanVien = nv.MaNhanVien,
				TenNhanVien = nv.TenNhanVien,

				LuongCoBan = 0,
				DonGiaCong = 0,
				PhuCap = 0,
				TongLuong = 0,

				SoNgayNghiCoPhep = 0,
				SoNgayNghi = 0,
				SoPhutVaoTreRaSom = 0,
				SoCongVaoTreRaSom = 0,
				NgayCong = txtSoNgayCongTieuChuan.Value,
				TienLuongThucTe = 0,
				TienChuyenCan = 0,
				CongChuNhat = 0,
				TienCongChuNhat = 0,

				GiamTru = 0,
				GhiChuGiamTru = "",

				TongThuNhap = 0,
				ThuongDoanhSo = 0,
				TyLeThuong = 0,
				TongDoanhSo = 0,

				TamUng = 0,
				ThucLinh = 0,

				lstChiTietTamUng = new List<ViewBangLuongChiTietTamUng>()
			};

			// Order matters: base salary comes first so DonGiaCong exists before the day-count and
			// Sunday pay steps multiply by it. Each step also recomputes the totals that depend on
			// what it changed.
			InitDataSourceItem_LuongCoBan_PhuCap_TienBaoHiem(dataSourceItem);
			InitDataSourceItem_NghiVang_ChuaThamChieu(dataSourceItem);
			InitDataSourceItem_PhuCapTangLuong_ChuaThamChieu(dataSourceItem);
			InitDataSourceItem_TamUng_ChuaThamChieu(dataSourceItem);
			InitDataSourceItem_Tinh_TienChuyenCan(dataSourceItem);
			InitDataSourceItem_Tinh_ThuongDoanhSo(dataSourceItem);

			return dataSourceItem;
		}

		public void InitDataSourceItem_LuongCoBan_PhuCap_TienBaoHiem(ViewBangLuongChiTiet dataSourceItem)
		{
			// When the employee has no base-salary record, LuongCoBan, PhuCap and TienBaoHiem keep
			// their current values (zero for a new row). TongLuong and the employee insurance
			// share are recomputed either way.
			var lcbResult = _QuanLyLuongService.GetLuongCoBanById(dataSourceItem.NhanVien_Id);
			var lcb = lcbResult.ObjectValue;
			// Nếu có record trong TL_LuongCoBan thì lấy, không thì thôi
			if (lcbResult.ObjectValue != null)
			{
				dataSourceItem.LuongCoBan = lcb.LuongCoBan;
				dataSourceItem.PhuCap = lcb.PhuCap;
				dataSourceItem.TienBaoHiem = lcb.TienBaoHiem;
			}
			InitDataSourceItem_Tinh_TongLuong(dataSourceItem);
			InitDataSourceItem_Tinh_TienBaoHiem_NhanVien(dataSourceItem);
		}

		public void InitDataSourceItem_NghiVang_ChuaThamChieu(ViewBangLuongChiTiet dataSourceItem)
		{
			// Fetches the employee's leave records not yet referenced by a sheet and splits them
			// by IsCoPhep. For example, unpaid 1 and 2 days plus paid 0.5 give SoNgayNghi 3 and
			// SoNgayNghiCoPhep 0.5. With no records, the counts stay unchanged but NgayCong is
			// still recomputed.
			var ngvResult = _QuanLyLuongService.GetNghiKhongPhepChuaThamChieuByNhanVien(currentChiNhanhId, dataSourceItem.NhanVien_Id);
			var ngvList = ngvResult.ObjectValue;
			if (ngvList != null && ngvList.Any())
			{
				dataSourceItem.SoNgayNghi = ngvList.Where(x => !x.IsCoPhep).Sum(x => x.SoNgayNghi);
				dataSourceItem.SoNgayNghiCoPhep = ngvList.Where(x => x.IsCoPhep).Sum(x => x.SoNgayNghi);
				dataSourceItem.lstChiTietNghiKhongPhep = ngvResult.ObjectValue;
			}

			InitDataSourceItem_Tinh_NgayCong(dataSourceItem);
		}
		public void InitDataSourceItem_PhuCapTangLuong_ChuaThamChieu(ViewBangLuongChiTiet dataSourceItem)
		{
			// Falling back to 7.5 hours keeps the minute-to-workday division below from dividing
			// by zero.
			decimal soGioNgayCong = txtSoGioNgayCong.Value;
			if (soGioNgayCong == 0) soGioNgayCong = 7.5m;
			var ptlResult = _QuanLyLuongService.GetPhuCapTangLuongChuaThamChieuByNhanVien(currentChiNhanhId, dataSourceItem.NhanVien_Id);
			var ptlList = ptlResult.ObjectValue;
			if (ptlList != null && ptlList.Any())
			{
				// Late and early minutes are counted only on records whose Thu is not "Sunday".
				// Sunday records add only to CongChuNhat.
				dataSourceItem.SoPhutVaoTreRaSom = ptlList.Where(x => x.Thu != "Sunday").Sum(x => x.SoPhutTre + x.SoPhutVeSom);
				// For example, 90 minutes with 7.5 hours per day gives (90 / 60) / 7.5 = 0.2
				// workday, rounded to 2 decimals away from zero.
				dataSourceItem.SoCongVaoTreRaSom = Math.Round((dataSourceItem.SoPhutVaoTreRaSom / 60m) / soGioNgayCong, 2, MidpointRounding.AwayFromZero); // Cong ngay = (Phút / 60) / số giờ ngày công
				// CongChuNhat and PhuCapTangLuong are summed over every record, Sunday or not.
				dataSourceItem.CongChuNhat = Math.Round(ptlList.Sum(x => x.CongChuNhat), 2, MidpointRounding.AwayFromZero);
				dataSourceItem.PhuCapTangLuong = ptlList.Sum(x => x.SoTien);
				dataSourceItem.lstChiTietPhuCapTangLuong = ptlResult.ObjectValue;
			}

			InitDataSourceItem_Tinh_NgayCong(dataSourceItem);
			InitDataSourceItem_Tinh_TienCongChuNhat(dataSourceItem);
			InitDataSourceItem_Tinh_TongThuNhap(dataSourceItem);
		}

		public void InitDataSourceItem_TamUng_ChuaThamChieu(ViewBangLuongChiTiet dataSourceItem)
		{
			var tuResult = _QuanLyLuongService.GetTamUngChuaThamChieuByNhanVien(currentChiNhanhId, dataSourceItem.NhanVien_Id);
			var tuList = tuResult.ObjectValue;
			if (tuList != null && tuList.Any())
			{
				// TamUng is the sum of all unreferenced advances, and ThucLinh is recomputed from
				// it next.
				dataSourceItem.TamUng = tuList.Sum(x => x.SoTien);
				dataSourceItem.lstChiTietTamUng = tuResult.ObjectValue;
			}

			InitDataSourceItem_Tinh_ThucLinh(dataSourceItem);
		}

		public void InitDataSourceItem_Tinh_NgayCong(ViewBangLuongChiTiet dataSourceItem)
		{
			// Only unpaid absence and late/early workdays are deducted; paid leave is not. For
			// example, 26 - 2 - 0.2 = 23.8.
			dataSourceItem.NgayCong = txtSoNgayCongTieuChuan.Value - dataSourceItem.SoNgayNghi - dataSourceItem.SoCongVaoTreRaSom;

			// Both actual pay and the attendance bonus depend on NgayCong, so both are recomputed.
			InitDataSourceItem_Tinh_TienLuongThucTe(dataSourceItem);
			InitDataSourceItem_Tinh_TienChuyenCan(dataSourceItem);
		}
		public void InitDataSourceItem_Tinh_TongLuong(ViewBangLuongChiTiet dataSourceItem)
		{
			// TongLuong is base salary plus allowance. Every change to either flows on to
			// DonGiaCong, then actual pay and Sunday pay.
			dataSourceItem.TongLuong = dataSourceItem.LuongCoBan + dataSourceItem.PhuCap;
			InitDataSourceItem_Tinh_DonGiaCong(dataSourceItem);
		}
		public void InitDataSourceItem_Tinh_DonGiaCong(ViewBangLuongChiTiet dataSourceItem)
		{
			// For example, 8,000,000 / 26 gives 307692.307..., which becomes 307692.31. The
			// standard workdays must be non-zero, since decimal division by zero throws
			// DivideByZeroException.
			dataSourceItem.DonGiaCong = Math.Round(dataSourceItem.TongLuong / txtSoNgayCongTieuChuan.Value, 2, MidpointRounding.AwayFromZero);	//Đơn giá công tối đa 2 chữ số sau dấu phẩy
			InitDataSourceItem_Tinh_TienLuongThucTe(dataSourceItem);
			InitDataSourceItem_Tinh_TienCongChuNhat(dataSourceItem);
		}
		public void InitDataSourceItem_Tinh_TienLuongThucTe(ViewBangLuongChiTiet dataSourceItem)
		{
			// For example, 307692.31 × 23.8 = 7323076.978, which rounds to 7323077.
			dataSourceItem.TienLuongThucTe = Math.Round((dataSourceItem.DonGiaCong * dataSourceItem.NgayCong), 0, MidpointRounding.AwayFromZero);		//Tiền lương thực tế tối đa 0 chữ số sau dấu phẩy
			InitDataSourceItem_Tinh_TongThuNhap(dataSourceItem);
		}
		public void InitDataSourceItem_Tinh_TienChuyenCan(ViewBangLuongChiTiet dataSourceItem)
		{
			// The branch's attendance amount is the default. It is replaced by the employee type's
			// amount, with null read as 0, when the employee has a non-zero LoaiNhanVien_Id and
			// that type is found.
			var result = new ClientService().GetChiNhanhById(currentChiNhanhId);
			var cn = result.ObjectValue;
			decimal tienChuyenCan = cn.TienChuyenCan ?? 0;
			var nv = _DoiTuongService.GetNhanVienById(dataSourceItem.NhanVien_Id).ObjectValue;
			if (nv != null && (nv.LoaiNhanVien_Id ?? 0) != 0)
			{
				var lp = _LookupService.GetLoaiNhanVienById(nv.LoaiNhanVien_Id.Value).ObjectValue;
				if (lp != null)
					tienChuyenCan = lp.TienChuyenCan ?? 0;
			}

			// The bonus is all or nothing: with a threshold of 24, an employee with 23.8 workdays
			// gets 0, and one with exactly 24 gets the full amount.
			dataSourceItem.TienChuyenCan = dataSourceItem.NgayCong >= txtSoNgayCongDatChuyenCan.Value ? tienChuyenCan : 0;
			InitDataSourceItem_Tinh_TongThuNhap(dataSourceItem);
		}
		public void InitDataSourceItem_Tinh_ThuongDoanhSo(ViewBangLuongChiTiet dataSourceItem)
		{
			// Without a configuration record, the threshold and rate stay 0, so any sales figure
			// qualifies but the bonus computes to 0.
			decimal doanhSoVuot = 0;	//Mức đạt được thưởng
			decimal tyLeThuong = 0;	//%
			decimal tongDoanhSo = 0;
			decimal thuongDoanhSo = 0;

			var dstdsResult = _QuanLyLuongService.GetCauHinhThuongDoanhSoById(dataSourceItem.NhanVien_Id);
			if (dstdsResult.ObjectValue != null)
			{
				tyLeThuong = dstdsResult.ObjectValue.TyLeThuong;
				doanhSoVuot = dstdsResult.ObjectValue.MucDoanhSo;
			}

			tongDoanhSo = GetTongDoanhSo(dataSourceItem.NhanVien_Id);
			// Reaching the threshold exactly qualifies. For example, sales of 50,000,000 at rate 2
			// against a 40,000,000 threshold give 50,000,000 × 2 / 100 = 1,000,000, rounded to a
			// whole number.
			if (tongDoanhSo >= doanhSoVuot) thuongDoanhSo = Math.Round((tongDoanhSo * tyLeThuong) / 100, 0, MidpointRounding.AwayFromZero);

			dataSourceItem.TongDoanhSo = tongDoanhSo;
			dataSourceItem.TyLeThuong = tyLeThuong;
			dataSourceItem.ThuongDoanhSo = thuongDoanhSo;

			InitDataSourceItem_Tinh_TongThuNhap(dataSourceItem);
		}
	}
}
