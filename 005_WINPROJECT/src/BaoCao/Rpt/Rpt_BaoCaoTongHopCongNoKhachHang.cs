using CrystalDecisions.CrystalReports.Engine;

namespace WIN_PROJECT.BaoCao.Rpt
{
    /// <summary>
    /// Typed wrapper over the embedded Rpt_BaoCaoTongHopCongNoKhachHang.rpt layout: the customer debt summary that Frm_BaoCaoTongHopCongNoKhachHang prints, one row per customer and branch.
    /// </summary>
    public class Rpt_BaoCaoTongHopCongNoKhachHang : ReportClass
    {
        public Rpt_BaoCaoTongHopCongNoKhachHang()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "Rpt_BaoCaoTongHopCongNoKhachHang.rpt";
            }
            set
            {
            }
        }

        public override bool NewGenerator
        {
            get
            {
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
                return "WIN_PROJECT.BaoCao.Rpt.Rpt_BaoCaoTongHopCongNoKhachHang.rpt";
            }
            set
            {
            }
        }
    }
}
