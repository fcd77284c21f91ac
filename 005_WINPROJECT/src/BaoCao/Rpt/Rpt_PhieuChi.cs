/*
 * Binds the Rpt_PhieuChi Crystal Reports layout, which is embedded as an assembly resource, to a
 * typed ReportClass, and pairs it with an ICachedReport component that creates instances on
 * request. Rpt_PhieuChi exposes seven sections and sixteen parameter fields. Each of these
 * properties is a plain positional lookup into the report definition loaded from the resource
 * named by FullResourceName. CachedRpt_PhieuChi returns a new Rpt_PhieuChi from CreateReport and
 * fixed cache settings from its properties. A caching report source uses these to decide whether
 * and how long to keep generated pages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace WIN_PROJECT.BaoCao.Rpt
{
    /// <summary>
    /// Report document for Rpt_PhieuChi.rpt. The constructor is empty; the ReportClass base uses
    /// the resource-name overrides to find the layout.
    /// </summary>
    public class Rpt_PhieuChi: CrystalDecisions.CrystalReports.Engine.ReportClass
	{
	    public Rpt_PhieuChi()
		{
		}
		
		public override string ResourceName
		{
			get
			{
				// File name of the layout. Assigning to this property has no effect.
				return "Rpt_PhieuChi.rpt";
			}
			set
			{
			}
		}
		
		public override bool NewGenerator
		{
			get
			{
				// Always true. The empty setter discards assignments.
				return true;
			}
			set
			{
			}
		}
		
		public override string FullResourceName
		{
			get
			{
				// Must match the manifest name under which Rpt_PhieuChi.rpt is embedded. A change
				// to the file name or to the namespace has to be mirrored in this string.
				return "WIN_PROJECT.BaoCao.Rpt.Rpt_PhieuChi.rpt";
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Sections are read from ReportDefinition.Sections by index, 0 through 6. The attributes
		/// keep these properties out of the property grid and out of designer serialization.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return this.ReportDefinition.Sections[0];
			}
		}
		
		/// <summary>
		/// The two report header sections take indexes 1 and 2. Because of this, the numbers in the
		/// names no longer follow the positions: Section2 is index 3 and Section5 is index 6. Go by
		/// the index, not the name, when picking a section.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}
		
		/// <summary>
		/// Parameters are read from DataDefinition.ParameterFields by position, 0 through 15. For
		/// example, Parameter_RSoTien is entry 8, the ninth parameter. Inserting or reordering
		/// parameters in the .rpt shifts every property after that point.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RTenCongTy
		{
			get
			{
				return this.DataDefinition.ParameterFields[0];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RDiaChi
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RTieuDe
		{
			get
			{
				return this.DataDefinition.ParameterFields[2];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RNgayThang
		{
			get
			{
				return this.DataDefinition.ParameterFields[3];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RTenNganHang
		{
			get
			{
				return this.DataDefinition.ParameterFields[4];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RNguoiDaiDien
		{
			get
			{
				return this.DataDefinition.ParameterFields[5];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RDiaChiNguoiDaiDien
		{
			get
			{
				return this.DataDefinition.ParameterFields[6];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RDienGiai
		{
			get
			{
				return this.DataDefinition.ParameterFields[7];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RSoTien
		{
			get
			{
				return this.DataDefinition.ParameterFields[8];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RBangChu
		{
			get
			{
				return this.DataDefinition.ParameterFields[9];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RChungTuKemTheo
		{
			get
			{
				return this.DataDefinition.ParameterFields[10];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RSoChungTu
		{
			get
			{
				return this.DataDefinition.ParameterFields[11];
			}
		}
		
		/// <summary>
		/// The last four accessors, entries 12 through 15, depend on the .rpt defining all sixteen
		/// parameters in this order.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RNguoiLapPhieu
		{
			get
			{
				return this.DataDefinition.ParameterFields[12];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RGiamDoc
		{
			get
			{
				return this.DataDefinition.ParameterFields[13];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RKeToanTruong
		{
			get
			{
				return this.DataDefinition.ParameterFields[14];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RThuQuy
		{
			get
			{
				return this.DataDefinition.ParameterFields[15];
			}
		}
	}
	
	/// <summary>
	/// The toolbox icon is report.bmp, taken from the assembly of ExportOptions.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedRpt_PhieuChi : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
	    public CachedRpt_PhieuChi()
		{
		}
		
		/// <summary>
		/// Reports to the caching source that Rpt_PhieuChi can be cached. Assignments are ignored.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Fixed at false. The setter does nothing.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Returns the library's default cache timeout constant, and setting it has no effect.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Every call constructs a separate Rpt_PhieuChi, so parameter values set on one instance
		/// do not reach another.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			Rpt_PhieuChi rpt = new Rpt_PhieuChi();
			// Gives the new report the same Site as this component, so it uses the same container
			// services. If this component has no site, the report's Site is null.
			rpt.Site = this.Site;
			return rpt;
		}
		
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// Stays null on every path, so the library's default key is always used.
			string key = null;
			
			// The key is used to do data caching of individual pages of the report. 
			
			// The library does nothing with it but combine it with other data to come up with a final cache key.
			
			// If you return null the library constructs a default cache key based on the user request    
			return key;
		}
	}
}
