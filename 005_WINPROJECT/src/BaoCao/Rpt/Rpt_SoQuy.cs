using CrystalDecisions.CrystalReports.Engine;

namespace WIN_PROJECT.BaoCao.Rpt
{
    /// <summary>
    /// Typed wrapper over the embedded Rpt_SoQuy.rpt layout: the cash or bank book that PrintReport.PrintSoQuy fills with the period's entries and the opening balance.
    /// </summary>
    public class Rpt_SoQuy : ReportClass
    {
        public Rpt_SoQuy()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "Rpt_SoQuy.rpt";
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
                return "WIN_PROJECT.BaoCao.Rpt.Rpt_SoQuy.rpt";
            }
            set
            {
            }
        }
    }
}
