/*
 * Grid cells in this column keep a time of day as short time text in the current culture, and the
 * user edits it in a spin-button time picker. When editing starts, TimeCell reads the stored text
 * and puts its hour and minute on 1 January 1970 in TimeEditingControl. The control turns the
 * picker's value back into short time text. On each change it marks the cell dirty, so the grid
 * commits the new text. Seconds are always dropped.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace TalviVel.Cdp.Client.Controls.Wizards.Configure
{
    /// <summary>
    /// A grid column whose cells hold a time of day as its short time text ("4:30 PM") and are
    /// edited with a time picker.
    /// </summary>
    public class TimeColumn : DataGridViewColumn
    {
        public TimeColumn()
            : base(new TimeCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // A null template is let through; any other template must have a type that
                // TimeCell can be assigned to, or an InvalidCastException is thrown.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(TimeCell)))
                {
                    throw new InvalidCastException("Must be a TimeCell");
                }
                base.CellTemplate = value;
            }
        }
    }

    public class TimeCell : DataGridViewTextBoxCell
    {
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The grid builds its editing control from EditType, which names TimeEditingControl.
            TimeEditingControl ctl = DataGridView.EditingControl as TimeEditingControl;
            DateTime time;
            // NoCurrentDateDefault keeps today's date out of a time-only string, and only the hour
            // and minute are used. For example, "4:30 PM" becomes 1970-01-01 16:30.
            if (this.Value != null && DateTime.TryParse(this.Value.ToString(), CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out time))
            {
                ctl.Value = new DateTime(1970, 1, 1, time.Hour, time.Minute, 0);
            }
            else
            {
                // A null or unparsable value opens the picker at midnight.
                ctl.Value = new DateTime(1970, 1, 1, 0, 0, 0);
            }
        }

        public override Type EditType
        {
            get { return typeof(TimeEditingControl); }
        }

        public override Type ValueType
        {
            // Values are held as text, not as DateTime, so each one stays in the format it was
            // written in.
            get { return typeof(string); }
        }

        public override object DefaultNewRowValue
        {
            // New rows start at midnight in short time form, such as "12:00 AM" under an en-US
            // culture.
            get { return new DateTime(1970, 1, 1, 0, 0, 0).ToShortTimeString(); }
        }
    }

    internal class TimeEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private DataGridView _dataGridView;
        private bool _valueChanged;
        private int _rowIndex;

        public TimeEditingControl()
        {
            this.Format = DateTimePickerFormat.Time;
            this.ShowUpDown = true;
        }

        public object EditingControlFormattedValue
        {
            get { return this.Value.ToShortTimeString(); }
            set
            {
                DateTime time;
                // This parse uses the current culture; a value that is not a string, or does not
                // parse, leaves the picker as it was.
                if (value is string && DateTime.TryParse((string)value, out time))
                {
                    this.Value = new DateTime(1970, 1, 1, time.Hour, time.Minute, 0);
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        public int EditingControlRowIndex
        {
            get { return _rowIndex; }
            set { _rowIndex = value; }
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Arrow, Home, End and page keys stay with the picker so it can move between and step
            // its fields; any other key goes to the picker only when the grid does not want it.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public DataGridView EditingControlDataGridView
        {
            get { return _dataGridView; }
            set { _dataGridView = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return _valueChanged; }
            set { _valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // Marking the cell dirty tells the grid there is an edit to commit; without a grid
            // attached, only the flag is set.
            _valueChanged = true;
            if (this.EditingControlDataGridView != null)
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
