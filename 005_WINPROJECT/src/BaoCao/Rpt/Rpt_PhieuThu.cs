using CrystalDecisions.CrystalReports.Engine;

namespace WIN_PROJECT.BaoCao.Rpt
{
    /// <summary>
    /// Typed wrapper over the embedded Rpt_PhieuThu.rpt layout: the receipt voucher (or bank credit note) that PrintReport.PrintPhieuThu fills from parameters alone.
    /// </summary>
    public class Rpt_PhieuThu : ReportClass
    {
        public Rpt_PhieuThu()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "Rpt_PhieuThu.rpt";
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
                return "WIN_PROJECT.BaoCao.Rpt.Rpt_PhieuThu.rpt";
            }
            set
            {
            }
        }
    }
}
