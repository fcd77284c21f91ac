using CrystalDecisions.CrystalReports.Engine;

namespace WIN_PROJECT.Test
{
    /// <summary>
    /// Typed wrapper over the embedded CrystalReport1.rpt layout: the test report that CachedCrystalReport1 creates.
    /// </summary>
    public class CrystalReport1 : ReportClass
    {
        public CrystalReport1()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "CrystalReport1.rpt";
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
                return "WIN_PROJECT.Test.CrystalReport1.rpt";
            }
            set
            {
            }
        }
    }
}
