/*
 * Provides the caching hooks that Crystal Reports uses through ICachedReport for Rpt_XuatHoaDon.
 * It says whether the report may be cached, for how long, and under which key, and CreateReport
 * builds a fresh report instance. All of its settings are fixed: the property setters are empty
 * and discard any assigned value.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace WIN_PROJECT.XuatHD
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedRpt_XuatHoaDon : Component, ICachedReport
    {
        public CachedRpt_XuatHoaDon()
        {
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Always reports the report as cacheable, whatever is assigned through the setter.
                return true;
            }
            set
            {
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Database logon info is never shared between instances; the setter cannot change
                // this.
                return false;
            }
            set
            {
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default cache timeout.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        public virtual ReportDocument CreateReport()
        {
            // Builds a new report on every call and gives it this component's Site, so the report
            // belongs to the same design container.
            Rpt_XuatHoaDon result = new Rpt_XuatHoaDon();
            result.Site = this.Site;
            return result;
        }
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returning null supplies no customized cache key.
            string result = null;
            return result;
        }
    }
}
