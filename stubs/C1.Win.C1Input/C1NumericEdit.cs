// Stand-in for C1.Win.C1Input.C1NumericEdit, the C1 numeric edit box (not served here), written from
// the program's use of it: a TextBox whose Value is a number, boxed as a decimal (or as DataType when
// that is set to another type), shown with CustomFormat when FormatType is CustomFormat. Typed text is
// taken when the box is left (or Enter is pressed); text set by code is taken at once. ValueChanged is
// raised whenever the value changes. Buttons, calculator and visual styles are plain settings.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public enum FormatTypeEnum { DefaultFormat, CustomFormat, Integer }

    [Flags]
    public enum DropDownControlButtonFlags { None = 0, UpDown = 1, DropDown = 2 }

    public enum VisualStyle { Custom, System, Office2007Blue }

    public class Calculator
    {
        public Color BackColor { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public VisualStyle VisualStyleBaseStyle { get; set; }
    }

    public class C1NumericEdit : TextBox, ISupportInitialize
    {
        private decimal _value;
        private bool _showing;
        private FormatTypeEnum _formatType;
        private string _customFormat;

        public C1NumericEdit() { ShowValue(); }

        public event EventHandler ValueChanged;

        public Type DataType { get; set; } = typeof(decimal);
        public FormatTypeEnum FormatType { get => _formatType; set { _formatType = value; ShowValue(); } }
        public string CustomFormat { get => _customFormat; set { _customFormat = value; ShowValue(); } }
        public DropDownControlButtonFlags VisibleButtons { get; set; }
        public Color BorderColor { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public VisualStyle VisualStyleBaseStyle { get; set; }
        public Calculator Calculator { get; } = new Calculator();

        /// <summary>The number; null and DBNull are taken as 0.</summary>
        public object Value
        {
            get => DataType == null || DataType == typeof(decimal) ? _value : Convert.ChangeType(_value, DataType, CultureInfo.CurrentCulture);
            set => SetValue(value == null || value is DBNull ? 0m
                : value is string s ? decimal.Parse(s, NumberStyles.Any, CultureInfo.CurrentCulture) : Convert.ToDecimal(value, CultureInfo.CurrentCulture));
        }

        public void BeginInit() { }
        public void EndInit() => ShowValue();

        private void SetValue(decimal v)
        {
            if (_formatType == FormatTypeEnum.Integer) v = Math.Round(v, 0);
            bool changed = v != _value;
            _value = v;
            ShowValue();
            if (changed) OnValueChanged(EventArgs.Empty);
        }

        protected virtual void OnValueChanged(EventArgs e) => ValueChanged?.Invoke(this, e);

        private void ShowValue()
        {
            _showing = true;
            try
            {
                Text = _formatType == FormatTypeEnum.CustomFormat && !string.IsNullOrEmpty(_customFormat) ? _value.ToString(_customFormat, CultureInfo.CurrentCulture)
                    : _formatType == FormatTypeEnum.Integer ? _value.ToString("0", CultureInfo.CurrentCulture)
                    : _value.ToString(CultureInfo.CurrentCulture);
            }
            finally { _showing = false; }
        }

        /// <summary>Takes the text as the value; text that is no number is put back to the value.</summary>
        private void Commit()
        {
            var s = Text.Trim();
            if (s.Length == 0) SetValue(0m);
            else if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out var v)) SetValue(v);
            else ShowValue();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!_showing && !Focused) Commit();
        }

        protected override void OnLeave(EventArgs e)
        {
            Commit();
            base.OnLeave(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) Commit();
            base.OnKeyDown(e);
        }
    }
}
