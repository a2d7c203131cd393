using System;
using System.Windows.Forms;
using GalriVia;

namespace FluidDrawP5Demo
{
	public partial class ComponentObject : System.Windows.Forms.UserControl
	{

		public double PrevMaxTime1;
		public double PrevMaxTime2;

		public void Init()
		{
			FTCompatibility.SetDoubleBuffered(panel1, true);
			PrevMaxTime1 = 0;
			PrevMaxTime2 = 0;
		}
		public void EndProcess()
		{
		}

		public event GalriVia.SelectObjectDelegate SelectObject = null;

		public void UpdateProcess()
		{
		}

		private void panel_Paint(object sender, PaintEventArgs e)
		{
		}



        #region Constructors & Life Control

        public ComponentObject()
        {
            InitializeComponent();
        }
        #endregion



		#region Public Data


		/// <summary>
		/// Parsed with invariant culture so values like "0.25" read the same in every locale; blank
		/// text (nothing chosen yet, or the blank last entry) reads as 1, the unscaled speed, and
		/// non-numeric text throws.
		/// </summary>
		public double Scale { get { return String.IsNullOrWhiteSpace(comboBoxSimSpeed.Text) ? 1 : Double.Parse(comboBoxSimSpeed.Text, System.Globalization.CultureInfo.InvariantCulture); }}
		public bool SimStart { get { return checkBoxSimStart.Checked; }}
		public bool MissionControl { get { return checkBoxMissionControl.Checked; }}
		public bool CalcPressure { get { return checkBoxCalcPressure.Checked; }}
		public bool AutoScroll { get { return checkBoxAutoScroll.Checked; }}

		#endregion

	}
}
