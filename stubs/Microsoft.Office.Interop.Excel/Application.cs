// Stand-in for Excel's interop assembly (Excel is a host program, not here): a workbook opened in the
// application keeps its path, and the application whether it is visible; nothing is shown.
namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
        public bool Visible { get; set; }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
            object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null,
            object Origin = null, object Delimiter = null, object Editable = null, object Notify = null,
            object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            return new Workbook(Filename);
        }
    }

    public class Workbook
    {
        internal Workbook(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }
    }
}
