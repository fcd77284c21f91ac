// Stand-in for Crystal Reports' engine (a report renderer, not available here): a report keeps the
// data source and the parameter values it is given, for the viewer stand-in to show; there is no
// layout to render and no printer here.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using CrystalDecisions.Shared;

[assembly: InternalsVisibleTo("CrystalDecisions.Windows.Forms")]

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        // What the viewer shows: the data table and the parameter values by name, in the order set.
        internal DataTable DataSource { get; private set; }
        internal OrderedDictionary ParameterValues { get; } = new OrderedDictionary();

        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        public DataDefinition DataDefinition { get; } = new DataDefinition();
        public PrintOptions PrintOptions { get; } = new PrintOptions();

        public void SetDataSource(DataTable dataTable)
        {
            DataSource = dataTable;
        }

        public void SetParameterValue(string name, object val)
        {
            ParameterValues[name] = val;
        }

        // No printer here: printing does nothing.
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
        }

        public void Close()
        {
            DataSource = null;
            ParameterValues.Clear();
        }
    }

    // Base of the generated report wrappers, which override the names of their embedded layouts.
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }
        public bool DissociatePageSizeAndPrinterPaperSize { get; set; }
        public PaperOrientation PaperOrientation { get; set; }
        public PaperSize PaperSize { get; set; }
    }

    // The wrappers index sections and parameter fields by position in a layout that is not loaded
    // here, so each position's object is made the first time it is asked for.
    public class ReportDefinition
    {
        public Sections Sections { get; } = new Sections();
    }

    public class Section
    {
    }

    public class Sections
    {
        private readonly List<Section> items = new List<Section>();

        public Section this[int index]
        {
            get
            {
                while (items.Count <= index) items.Add(new Section());
                return items[index];
            }
        }
    }

    public class DataDefinition
    {
        public ParameterFieldDefinitions ParameterFields { get; } = new ParameterFieldDefinitions();
    }

    public class ParameterFieldDefinition : IParameterField
    {
    }

    public class ParameterFieldDefinitions
    {
        private readonly List<ParameterFieldDefinition> items = new List<ParameterFieldDefinition>();

        public ParameterFieldDefinition this[int index]
        {
            get
            {
                while (items.Count <= index) items.Add(new ParameterFieldDefinition());
                return items[index];
            }
        }
    }
}
