/*
 * Binds the Rpt_PhieuBaoGia Crystal Reports layout, which is embedded in the assembly as a
 * resource, to a typed ReportClass, and adds a component that hands out new instances of it for
 * report caching. Rpt_PhieuBaoGia finds its layout through FullResourceName. It exposes seven
 * sections and twelve parameter fields as properties, and each one reads one fixed position in the
 * loaded definition. CachedRpt_PhieuBaoGia implements ICachedReport: a caching report source calls
 * CreateReport to get a fresh instance and reads the cache settings from properties that return
 * fixed values.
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
    /// Report document for Rpt_PhieuBaoGia.rpt. The empty constructor leaves all loading to the
    /// ReportClass base, which locates the layout through the resource-name properties below.
    /// </summary>
    public class Rpt_PhieuBaoGia: CrystalDecisions.CrystalReports.Engine.ReportClass
	{
	    public Rpt_PhieuBaoGia()
		{
		}
		
		public override string ResourceName
		{
			get
			{
				// Short file name of the layout. The setter throws away any assigned value, so the
				// name is fixed for this class.
				return "Rpt_PhieuBaoGia.rpt";
			}
			set
			{
			}
		}
		
		public override bool NewGenerator
		{
			get
			{
				// Fixed at true. Assignments are ignored, as with the other overridden properties.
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
				// Namespace-qualified manifest resource name of the embedded .rpt. If the file is
				// renamed or its namespace moves, this string has to change to match.
				return "WIN_PROJECT.BaoCao.Rpt.Rpt_PhieuBaoGia.rpt";
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Section accessors index ReportDefinition.Sections by position, 0 through 6. Only the
		/// index ties a property to a section; the name does not. The attributes hide them from the
		/// property grid and from designer serialization.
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
		public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2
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
		/// Parameter accessors read DataDefinition.ParameterFields by position.
		/// Parameter_RNgayThang is entry 0 and Parameter_RTongCong is entry 11, the twelfth. If
		/// parameters are reordered in the .rpt, each property returns whatever field now sits at
		/// its slot.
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
		public CrystalDecisions.Shared.IParameterField Parameter_RNguoiLapPhieu
		{
			get
			{
				return this.DataDefinition.ParameterFields[8];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RMST
		{
			get
			{
				return this.DataDefinition.ParameterFields[9];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RTienThue
		{
			get
			{
				return this.DataDefinition.ParameterFields[10];
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_RTongCong
		{
			get
			{
				return this.DataDefinition.ParameterFields[11];
			}
		}
	}
	
	/// <summary>
	/// The toolbox icon is the report.bmp resource taken from the assembly that holds
	/// ExportOptions.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedRpt_PhieuBaoGia : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
	    public CachedRpt_PhieuBaoGia()
		{
		}
		
		/// <summary>
		/// Tells the caching report source that this report may be cached. The setter ignores
		/// assignments, so this always reads true.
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
		/// Always false, and assignments are ignored.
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
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			get
			{
				// Uses the library's default timeout constant rather than a value chosen for this
				// report.
				return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Builds a new Rpt_PhieuBaoGia on every call, so each caller gets its own document and its
		/// own parameter values.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			Rpt_PhieuBaoGia rpt = new Rpt_PhieuBaoGia();
			// Gives the report this component's Site so it joins the same container and its
			// services. When this component is not sited, the report's Site is null as well.
			rpt.Site = this.Site;
			return rpt;
		}
		
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// Starts as null and is never reassigned, so the default cache key always applies.
			string key = null;
			
			// The key is used to do data caching of individual pages of the report. 
			
			// The library does nothing with it but combine it with other data to come up with a final cache key.
			
			// If you return null the library constructs a default cache key based on the user request    
			return key;
		}
	}
}
