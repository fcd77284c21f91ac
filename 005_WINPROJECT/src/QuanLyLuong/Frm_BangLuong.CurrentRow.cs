/*
 * Tells whether an item is the one in the grid's selected row by comparing Ids.
 */
using WIN_PROJECT.Untils;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Document;
using System;
using System.Windows.Forms;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Services;
namespace WIN_PROJECT.QuanLyLuong
{
	public partial class Frm_BangLuong : BaseForm
	{
		/// <summary>
		/// The selected row's Id cell must hold text that parses as a Guid.
		/// </summary>
		private bool IsCurrentRow(ViewBangLuongChiTiet x) => (x.Id == Guid.Parse(WList.Rows[WList.Row]["Id"].ToString()));
	}
}
