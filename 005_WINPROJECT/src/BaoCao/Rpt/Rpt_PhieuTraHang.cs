using CrystalDecisions.CrystalReports.Engine;

namespace WIN_PROJECT.BaoCao.Rpt
{
    /// <summary>
    /// Typed wrapper over the embedded Rpt_PhieuTraHang.rpt layout: the customer return note that PrintReport.PrintPhieuTraHang fills with the returned lines and the branch header.
    /// </summary>
    public class Rpt_PhieuTraHang : ReportClass
    {
        public Rpt_PhieuTraHang()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "Rpt_PhieuTraHang.rpt";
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
                return "WIN_PROJECT.BaoCao.Rpt.Rpt_PhieuTraHang.rpt";
            }
            set
            {
            }
        }
    }
}
