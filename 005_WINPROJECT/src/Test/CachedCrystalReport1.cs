/*
 * Supplies Crystal Reports' report caching with a CrystalReport1 instance and fixed cache
 * settings. The cache properties always return constants and ignore assigned values, and
 * CreateReport builds a fresh report for each call.
 */
using System;
using System.Resources;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;


namespace WIN_PROJECT.Test
{
	/// <summary>
	/// Summary description for CachedCrystalReport1.
	/// </summary>
	[System.Drawing.ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
	public class CachedCrystalReport1 : System.ComponentModel.Component, ICachedReport
	{
		public CachedCrystalReport1() {}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(
			System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get{ return true; }
			// The setter discards the value, so the report stays cacheable whatever is assigned.
			set{}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(
			 System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			// Always false; assignments are ignored, so logon info is never shared.
			get { return false; }
			set { }
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(
			 System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			// Always the shared default timeout; the setter does not change it.
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set { }
		}

	  public virtual ReportDocument CreateReport()
	  {
		CrystalReport1 report = new CrystalReport1();
		// Passes on this component's site so the new report shares its hosting container.
		report.Site = this.Site;
		return report;
	  }

	  public virtual string GetCustomizedCacheKey(RequestContext request)
	  {
		// Returns null for every request, so no per-request cache key is given.
		String key = null;
		return key;
	  }
	}
}
