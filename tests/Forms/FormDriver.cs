using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WIN_PROJECT.HeThong;
using Xunit;

namespace WIN_PROJECT.Tests.Forms
{
    // Drives the program's forms as a user does (under Xvfb): logs in through Frm_DangNhap, opens forms from
    // Frm_Main's menu, clicks toolbar buttons, and answers the message boxes of BaseForm.ShowWarning / ShowConfirm
    // from a WinForms timer, which ticks inside the box's modal loop. Dispose closes every form and the timer.
    // The form tests share the collection "Forms": Session is static and each test drives forms on its own thread.
    sealed class FormDriver : IDisposable
    {
        readonly Timer _timer = new Timer { Interval = 50 };
        Form _answered, _main;
        public readonly List<string> Messages = new List<string>();
        // Dialogs (pickers, the report viewer) that a step opens modally, each handed once to the action queued for its type.
        readonly List<KeyValuePair<Type, Action<Form>>> _dialogs = new List<KeyValuePair<Type, Action<Form>>>();
        readonly HashSet<Form> _handed = new HashSet<Form>();

        public FormDriver()
        {
            _timer.Tick += (s, e) =>
            {
                // Mono's message box is a MessageBoxForm that paints its text itself (field msgbox_text). Every box is
                // answered Yes: ShowConfirm's question is accepted, ShowWarning ignores the answer.
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !_handed.Contains(f) && _dialogs.Any(d => d.Key == f.GetType()));
                if (dialog != null)
                {
                    var act = _dialogs.First(d => d.Key == dialog.GetType());
                    _dialogs.Remove(act);
                    _handed.Add(dialog);
                    // Run from the dialog's own loop once the tick is over, so the action may open further dialogs. An
                    // action that fails closes its dialog and leaves its error in Messages, rather than hang the test.
                    dialog.BeginInvoke((Action)(() =>
                    {
                        try { act.Value(dialog); }
                        catch (Exception ex) { Messages.Add(act.Key.Name + ": " + ex); dialog.Close(); }
                    }));
                    return;
                }
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f != _answered);
                if (box == null) return;
                _answered = box;
                Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                box.DialogResult = DialogResult.Yes;
            };
            _timer.Start();
        }

        // The next form of type T that shows is handed to the action (which closes it, as the user would).
        public void OnDialog<T>(Action<T> act) where T : Form => _dialogs.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));

        // A form's own event handler, as its control raises it (grid cell buttons and cell edits).
        public static void Raise(Form form, string handler, object sender, EventArgs e) =>
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new[] { sender, e });

        // The grid row whose column holds the value, made current.
        public static void SelectRow(C1.Win.C1FlexGrid.C1FlexGrid grid, string col, object value) =>
            grid.Row = Enumerable.Range(1, grid.Rows.Count - 1).Single(r => Equals(grid[r, col], value));

        public static Control Find(Control parent, string name) => parent.Controls.Find(name, true).Single();

        // The login form with the first branch picked, as it opens; on success the main window, as Program.Main.
        public bool Login(string user, string password)
        {
            using (var login = new Frm_DangNhap())
            {
                Find(login, "txtTenDangNhap").Text = user;
                Find(login, "txtMatKhau").Text = password;
                if (!login.DangNhap()) return false;
            }
            _main?.Dispose();
            _main = new Frm_Main();
            return true;
        }

        // The main window opens the form from its menu. (Mono keeps a form that disposed itself in its Load in
        // OpenForms, so the new form is the one that was not there before.)
        public T Open<T>(string menu, string item) where T : Form
        {
            var before = Application.OpenForms.OfType<T>().ToList();
            Click(menu, item);
            return Application.OpenForms.OfType<T>().Except(before).Single();
        }

        // The main window shows the user control from its menu in its own client area. The window is shown first, as
        // Program.Main runs it, so that the control is created and loads.
        public T Show<T>(string menu, string item) where T : UserControl
        {
            _main.Show();
            Click(menu, item);
            return _main.Controls.OfType<T>().Single();
        }

        void Click(string menu, string item)
        {
            var top = (ToolStripMenuItem)_main.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == menu);
            top.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick();
        }

        public static ToolStripItem Button(Form form, string name) => ((ToolStrip)Find(form, "toolStripMenu")).Items[name];

        // open() shows a dialog of type T (ShowDialog): act drives it inside its modal loop, from a timer of its own so
        // that the message boxes it raises are still answered, and closes it if it is still open; what act threw is
        // thrown here once open() has returned.
        public static void Dialog<T>(Action open, Action<T> act) where T : Form
        {
            Exception error = null;
            bool shown = false;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && x.Modal);
                    if (f == null) return;
                    timer.Stop();
                    shown = true;
                    try { act(f); }
                    catch (Exception ex) { error = ex; }
                    if (!f.IsDisposed && f.Visible) f.Close();
                };
                timer.Start();
                open();
            }
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            if (!shown) throw new InvalidOperationException(typeof(T).Name + " was not shown as a dialog.");
        }

        // What a report viewer shows: the report's name, then its parameters as "name = value".
        public static List<string> Report(Form viewer) =>
            new[] { Find(viewer, "ReportViewer").Controls.OfType<Label>().Single().Text }
                .Concat(Find(viewer, "ReportViewer").Controls.OfType<ListBox>().Single().Items.Cast<string>()).ToList();

        // A double click on a grid row, as on the row's cells.
        public static void DoubleClick(C1.Win.C1FlexGrid.C1FlexGrid grid, int row)
        {
            grid.Select(row, grid.Col > 0 ? grid.Col : 1);
            foreach (var name in new[] { "OnDoubleClick", "OnMouseDoubleClick" })
                typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0) });
        }

        // Types text into a grid cell as a user does: the cell is made current, its editor opened, filled and closed
        // (or left open, as when the user clicks a toolbar button next).
        public static void EditCell(C1.Win.C1FlexGrid.C1FlexGrid grid, int row, string col, string text, bool leaveOpen = false)
        {
            grid.Select(row, grid.Cols[col].Index);
            var view = grid.Controls.OfType<DataGridView>().Single();
            Assert.True(view.BeginEdit(true), "the cell " + col + " takes no input");
            view.EditingControl.Text = text;
            if (!leaveOpen) view.EndEdit();
        }

        public void Dispose()
        {
            _timer.Dispose();
            foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            _main?.Dispose();
        }
    }
}
