/*
 * Lets the user choose a byte count with a track bar and a spin box that mirror each other. Each
 * public setter stores its value and calls UpdateControls, which redraws both controls and the
 * three labels from the stored fields. UpdateControls sets the _updating flag while it writes, so
 * the controls' own change events are ignored. Only a change made by the user goes through
 * OnValueChangedByUser, which stores the new size, redraws and raises SpinControlValueChanged. The
 * track bar works in TrackSteps steps of ScaleMax, and the spin box works in FileUnits with two
 * decimals.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace TalviVel.Cdp.Client.Components
{
    /// <summary>
    /// Picks a size in bytes on a scale from 0 to ScaleMax: a track bar and a spin box in
    /// FileUnits, with the minimum, maximum and suggested sizes shown beneath. A size moved by the
    /// user raises SpinControlValueChanged.
    /// </summary>
    internal class MemorySizer : UserControl
    {
        public delegate void SpinControlValueChangedEvent();
        public event SpinControlValueChangedEvent SpinControlValueChanged;

        /// <summary>
        /// The track bar's range is 0..TrackSteps, so one step stands for ScaleMax / TrackSteps
        /// bytes.
        /// </summary>
        private const int TrackSteps = 1000;

        private long _valueMin;
        private long _valueMax;
        private long _scaleMax;
        private long _valueSelected;
        private long _valueSuggested;
        private Helpers.FileUnits _fileUnits = Helpers.FileUnits.GigaBytes;
        /// <summary>
        /// True while UpdateControls writes to the controls, so their change handlers don't treat
        /// the written values as user input.
        /// </summary>
        private bool _updating;

        private TrackBar trkSize;
        private NumericUpDown nudSize;
        private Label lblUnits;
        private Label lblMinValue;
        private Label lblMaxValue;
        private Label lblSuggestedValue;

        public MemorySizer()
        {
            InitializeComponent();
            UpdateControls();
        }

        public long ValueMin
        {
            get { return _valueMin; }
            set { _valueMin = value; UpdateControls(); }
        }

        public long ValueMax
        {
            get { return _valueMax; }
            set { _valueMax = value; UpdateControls(); }
        }

        public long ScaleMax
        {
            get { return _scaleMax; }
            set { _scaleMax = value; UpdateControls(); }
        }

        public long ValueSelected
        {
            get { return _valueSelected; }
            set { _valueSelected = value; UpdateControls(); }
        }

        /// <summary>
        /// Setting the suggestion also moves a selection that lies outside ValueMin..ValueMax to
        /// the suggestion, held within that range.
        /// </summary>
        public long ValueSuggested
        {
            get { return _valueSuggested; }
            set
            {
                _valueSuggested = value;
                // Example: with ValueMin 10, ValueMax 100 and ValueSelected 5, a suggestion of 150
                // selects 100. An inverted range leaves the selection as it is.
                if ((_valueSelected < _valueMin || _valueSelected > _valueMax) && _valueMin <= _valueMax)
                {
                    _valueSelected = Math.Min(Math.Max(_valueSuggested, _valueMin), _valueMax);
                }
                UpdateControls();
            }
        }

        public Helpers.FileUnits FileUnits
        {
            get { return _fileUnits; }
            set { _fileUnits = value; UpdateControls(); }
        }

        public Label LblMaxValue
        {
            get { return lblMaxValue; }
        }

        private double Magnitude
        {
            get
            {
                double magnitude = Helpers.GetFileUnitsMagnitude(_fileUnits);
                // A zero magnitude is read as 1, so the divisions and products below never divide
                // by zero.
                return magnitude == 0 ? 1 : magnitude;
            }
        }

        private void UpdateControls()
        {
            // Nothing is drawn until InitializeComponent has created the controls.
            if (nudSize == null)
                return;

            _updating = true;
            try
            {
                decimal selected = (decimal)Math.Round(Math.Max(0, _valueSelected) / Magnitude, 2);
                // The maximum is raised to at least the selection first, because NumericUpDown
                // rejects a Value above its Maximum. A negative selection shows as 0.
                nudSize.Maximum = Math.Max((decimal)Math.Round(_scaleMax / Magnitude, 2), selected);
                nudSize.Value = selected;
                lblUnits.Text = Helpers.GetFileUnitsLabel(_fileUnits);

                // Example: ScaleMax 200 and ValueSelected 50 give step 250. The result is held
                // within 0..TrackSteps.
                trkSize.Value = _scaleMax <= 0 ? 0 : (int)Math.Min(TrackSteps, Math.Max(0, _valueSelected * (double)TrackSteps / _scaleMax));

                lblMinValue.Text = string.Format(CultureInfo.CurrentCulture, "Minimum: {0}", Helpers.GetFileSize(_valueMin, _fileUnits));
                lblMaxValue.Text = string.Format(CultureInfo.CurrentCulture, "Maximum: {0}", Helpers.GetFileSize(_valueMax, _fileUnits));
                lblSuggestedValue.Text = string.Format(CultureInfo.CurrentCulture, "Suggested: {0}", Helpers.GetFileSize(_valueSuggested, _fileUnits));
            }
            finally
            {
                _updating = false;
            }
        }

        private void OnValueChangedByUser(long newValue)
        {
            _valueSelected = newValue;
            UpdateControls();
            if (SpinControlValueChanged != null)
                SpinControlValueChanged();
        }

        private void nudSize_ValueChanged(object sender, EventArgs e)
        {
            if (!_updating)
                OnValueChangedByUser((long)((double)nudSize.Value * Magnitude));
        }

        private void trkSize_Scroll(object sender, EventArgs e)
        {
            if (!_updating)
                OnValueChangedByUser((long)(_scaleMax * (double)trkSize.Value / TrackSteps));
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Keeps both inner controls enabled or disabled together with the sizer.
            trkSize.Enabled = nudSize.Enabled = this.Enabled;
        }

        private void InitializeComponent()
        {
            this.trkSize = new TrackBar();
            this.nudSize = new NumericUpDown();
            this.lblUnits = new Label();
            this.lblMinValue = new Label();
            this.lblMaxValue = new Label();
            this.lblSuggestedValue = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.trkSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSize)).BeginInit();
            this.SuspendLayout();
            // 
            // trkSize
            // 
            this.trkSize.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.trkSize.Location = new Point(0, 0);
            this.trkSize.Maximum = TrackSteps;
            this.trkSize.Name = "trkSize";
            this.trkSize.Size = new Size(260, 45);
            this.trkSize.TabIndex = 0;
            this.trkSize.TickFrequency = 100;
            this.trkSize.Scroll += new EventHandler(this.trkSize_Scroll);
            // 
            // nudSize
            // 
            this.nudSize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.nudSize.DecimalPlaces = 2;
            this.nudSize.Location = new Point(266, 4);
            this.nudSize.Name = "nudSize";
            this.nudSize.Size = new Size(80, 20);
            this.nudSize.TabIndex = 1;
            this.nudSize.ValueChanged += new EventHandler(this.nudSize_ValueChanged);
            // 
            // lblUnits
            // 
            this.lblUnits.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblUnits.Location = new Point(350, 7);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new Size(30, 15);
            // 
            // lblMinValue
            // 
            this.lblMinValue.Location = new Point(3, 46);
            this.lblMinValue.Name = "lblMinValue";
            this.lblMinValue.Size = new Size(125, 15);
            // 
            // lblMaxValue
            // 
            this.lblMaxValue.Location = new Point(130, 46);
            this.lblMaxValue.Name = "lblMaxValue";
            this.lblMaxValue.Size = new Size(125, 15);
            // 
            // lblSuggestedValue
            // 
            this.lblSuggestedValue.Location = new Point(257, 46);
            this.lblSuggestedValue.Name = "lblSuggestedValue";
            this.lblSuggestedValue.Size = new Size(125, 15);
            // 
            // MemorySizer
            // 
            this.Controls.Add(this.trkSize);
            this.Controls.Add(this.nudSize);
            this.Controls.Add(this.lblUnits);
            this.Controls.Add(this.lblMinValue);
            this.Controls.Add(this.lblMaxValue);
            this.Controls.Add(this.lblSuggestedValue);
            this.Name = "MemorySizer";
            this.Size = new Size(385, 64);
            ((System.ComponentModel.ISupportInitialize)(this.trkSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSize)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
