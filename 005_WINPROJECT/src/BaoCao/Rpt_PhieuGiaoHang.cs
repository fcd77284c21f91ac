using CrystalDecisions.CrystalReports.Engine;

namespace WIN_PROJECT.BaoCao
{
    /// <summary>
    /// Typed wrapper over the embedded Rpt_PhieuGiaoHang.rpt layout: the delivery note that PrintReport.PrintPhieuGiaoHang fills with the note's lines and the branch header.
    /// </summary>
    public class Rpt_PhieuGiaoHang : ReportClass
    {
        public Rpt_PhieuGiaoHang()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "Rpt_PhieuGiaoHang.rpt";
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
                return "WIN_PROJECT.BaoCao.Rpt_PhieuGiaoHang.rpt";
            }
            set
            {
            }
        }
    }
}
