// Stand-in for Crystal Reports' WinForms viewer (a report renderer, not available here): instead of
// the rendered layout it shows the report's name in a strip at the top (where a toolbar would be),
// its data in a grid and its parameters (name = value) in a list.
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType
    {
        None
    }

    public class CrystalReportViewer : UserControl
    {
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false
        };
        private readonly ListBox parameters = new ListBox { Dock = DockStyle.Left, Width = 300, IntegralHeight = false };
        private readonly Label title = new Label { Dock = DockStyle.Top, Height = 36, TextAlign = ContentAlignment.MiddleLeft };
        private object reportSource;

        public CrystalReportViewer()
        {
            Controls.Add(grid);
            Controls.Add(parameters);
            Controls.Add(title);
        }

        public int ActiveViewIndex { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowLogo { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }
        public bool ReuseParameterValuesOnRefresh { get; set; }
        public ParameterFields ParameterFieldInfo { get; } = new ParameterFields();

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                ShowReport();
            }
        }

        // Shown again when the control first appears, so that fields added to ParameterFieldInfo
        // after the source was set are listed too.
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ShowReport();
        }

        private void ShowReport()
        {
            var report = reportSource as ReportDocument;
            title.Text = report?.GetType().Name;
            grid.DataSource = report?.DataSource;
            parameters.Items.Clear();
            if (report != null)
                foreach (DictionaryEntry p in report.ParameterValues)
                    parameters.Items.Add(p.Key + " = " + p.Value);
            foreach (var field in ParameterFieldInfo)
                parameters.Items.Add(field.Name + " = " + string.Join(", ",
                    field.CurrentValues.OfType<ParameterDiscreteValue>().Select(v => v.Value)));
        }
    }
}
