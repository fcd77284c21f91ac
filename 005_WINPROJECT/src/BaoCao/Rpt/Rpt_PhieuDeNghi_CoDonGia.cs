/*
 * Binds the Rpt_PhieuDeNghi_CoDonGia Crystal Reports layout, which is embedded in the assembly, to
 * a typed ReportClass, and adds an ICachedReport component that produces new instances of it.
 * Rpt_PhieuDeNghi_CoDonGia exposes six sections and twelve parameter fields, each read by fixed
 * position from the loaded definition. CachedRpt_PhieuDeNghi_CoDonGia hands a caching report
 * source a fresh report from CreateReport, along with fixed cache settings. Section and parameter
 * positions are specific to this layout and do not line up with the similarly named properties of
 * the other report classes.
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
    /// Report document for Rpt_PhieuDeNghi_CoDonGia.rpt. The empty constructor relies on the base
    /// class and the resource-name overrides to load the layout.
    /// </summary>
    public class Rpt_PhieuDeNghi_CoDonGia: CrystalDecisions.CrystalReports.Engine.ReportClass
	{
	    public Rpt_PhieuDeNghi_CoDonGia()
		{
		}
		
		public override string ResourceName
		{
			get
			{
				// Fixed file name of the layout. Assignments are discarded.
				return "Rpt_PhieuDeNghi_CoDonGia.rpt";
			}
			set
			{
			}
		}
		
		public override bool NewGenerator
		{
			get
			{
				// Returns true whatever is assigned.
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
				// Must equal the embedded resource's manifest name. It has to be updated together
				// with any rename of the .rpt file or of the namespace.
				return "WIN_PROJECT.BaoCao.Rpt.Rpt_PhieuDeNghi_CoDonGia.rpt";
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Positional accessors into ReportDefinition.Sections, indexes 0 through 5. This layout
		/// has one header section, so Section5 here is index 5. In Rpt_PhieuBaoGia, a property with
		/// the same name reads index 6.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return this.ReportDefinition.Sections[0];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}
		
		/// <summary>
		/// Parameters are read from DataDefinition.ParameterFields by position. Entries 0 through 7
		/// carry the same names and slots as in Rpt_PhieuBaoGia. From entry 8 the names differ, and
		/// Parameter_RDienThoaiNguoiLap is entry 11, the last of twelve.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RNgayThang
		{
			get
			{
				return this.DataDefinition.ParameterFields[0];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RThanhTienBangChu
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RTenChiNhanh
		{
			get
			{
				return this.DataDefinition.ParameterFields[2];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RDiaChi
		{
			get
			{
				return this.DataDefinition.ParameterFields[3];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RDienThoai
		{
			get
			{
				return this.DataDefinition.ParameterFields[4];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RFax
		{
			get
			{
				return this.DataDefinition.ParameterFields[5];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_REmail
		{
			get
			{
				return this.DataDefinition.ParameterFields[6];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RWebsite
		{
			get
			{
				return this.DataDefinition.ParameterFields[7];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RNhanVienThietKe
		{
			get
			{
				return this.DataDefinition.ParameterFields[8];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RNhanVienKinhDoanh
		{
			get
			{
				return this.DataDefinition.ParameterFields[9];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RNguoiLap
		{
			get
			{
				return this.DataDefinition.ParameterFields[10];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RDienThoaiNguoiLap
		{
			get
			{
				return this.DataDefinition.ParameterFields[11];
			}
		}
	}
	
	/// <summary>
	/// The toolbox icon is the report.bmp resource from the assembly of ExportOptions.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedRpt_PhieuDeNghi_CoDonGia : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
	    public CachedRpt_PhieuDeNghi_CoDonGia()
		{
		}
		
		/// <summary>
		/// Always true, which marks the report as cacheable. The setter ignores assignments.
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
		/// Always false. Assignments are ignored.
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
		/// Uses the library's default timeout constant.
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
		/// Creates a new report each time, so no document or parameter state is shared between
		/// callers.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			Rpt_PhieuDeNghi_CoDonGia rpt = new Rpt_PhieuDeNghi_CoDonGia();
			// Copies this component's Site to the report so both sit in the same container. A null
			// Site carries over as null.
			rpt.Site = this.Site;
			return rpt;
		}
		
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// Never reassigned, so the library always falls back to its default key.
			string key = null;
			
			// The key is used to do data caching of individual pages of the report. 
			
			// The library does nothing with it but combine it with other data to come up with a final cache key.
			
			// If you return null the library constructs a default cache key based on the user request    
			return key;
		}
	}
}
