using CrystalDecisions.CrystalReports.Engine;

namespace WIN_PROJECT.BaoCao.Rpt
{
    /// <summary>
    /// Typed wrapper over the embedded Rpt_PhieuDeNghi.rpt layout: the print-job request without prices that PrintReport.PrintPhieuDeNghi fills with the request's lines, the branch header and the staff names.
    /// </summary>
    public class Rpt_PhieuDeNghi : ReportClass
    {
        public Rpt_PhieuDeNghi()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "Rpt_PhieuDeNghi.rpt";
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
                return "WIN_PROJECT.BaoCao.Rpt.Rpt_PhieuDeNghi.rpt";
            }
            set
            {
            }
        }
    }
}
