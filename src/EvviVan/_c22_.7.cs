using System;
using System.Windows.Forms;

namespace EvviVan
{
	// Handlers of the component dialog that the designer (_c22_.Designer.cs) wires and that had
	// no body: the preview refresh and the valve and cylinder options.
	public partial class _c22_
	{
		/// <summary>Draws the preview anew from the edited component (_f83b_).</summary>
		public void _f973_() { _f83b_(); }
		private void _f973_(object sender, EventArgs e) { _f83b_(); }

		// Valve options: a side's external supply can be chosen only with a pilot or a spring
		// on that side, the dominant signal only where _f858_ allows it; the preview follows
		// (_f86e_), as in the option set-up of _c22__.cs.
		private void _f965_(object sender, EventArgs e)
		{
			_fa37_.Enabled = _fa2d_.Checked || _fa35_.Checked;
			_fa3a_.Enabled = _f858_();
			_f86e_();
		}
		private void _f966_(object sender, EventArgs e)
		{
			_fa37_.Enabled = _fa2d_.Checked || _fa35_.Checked;
			_f86e_();
		}
		private void _f967_(object sender, EventArgs e)
		{
			_fa36_.Enabled = _fa2c_.Checked || _fa34_.Checked;
			_fa3a_.Enabled = _f858_();
			_f86e_();
		}
		private void _f968_(object sender, EventArgs e)
		{
			_fa36_.Enabled = _fa2c_.Checked || _fa34_.Checked;
			_f86e_();
		}
		private void _f969_(object sender, EventArgs e)
		{
			if (!_fa37_.Enabled)
				_fa37_.Checked = false;
		}
		private void _f96a_(object sender, EventArgs e)
		{
			if (!_fa36_.Enabled)
				_fa36_.Checked = false;
		}
		private void _f970_(object sender, EventArgs e)
		{
			if (!_fa3a_.Checked)
				_fa39_.Checked = _fa38_.Checked = false;
			_fa39_.Enabled = _fa38_.Enabled = _fa3a_.Checked;
			_f86e_();
		}
		private void _f971_(object sender, EventArgs e)
		{
			if (!_fa3a_.Enabled)
				_fa3a_.Checked = false;
		}
		/// <summary>Cylinder cushioning: its two sides can be chosen only with cushioning on.</summary>
		private void _f972_(object sender, EventArgs e)
		{
			if (!_fa51_.Checked)
				_fa50_.Checked = _fab3_.Checked = false;
			_fa50_.Enabled = _fab3_.Enabled = _fa51_.Checked;
			_f973_();
		}

		// The terminal grid's handlers are the ones ComponentProperties.cs names after that grid.
		private void _f99b_(object sender, DataGridViewDataErrorEventArgs e) { dataGridViewUserLab_DataError(sender, e); }
		/// <summary>Unlinks the selected terminal rows (~MenuItemDelete).</summary>
		private void _f99c_(object sender, EventArgs e) { dataGridViewUserLab_CellPainting(sender, e); }
		private void _f999_(object sender, EventArgs e) { toolStripButtonDKIUp_Click(sender, e); }
		private void _f99a_(object sender, EventArgs e) { toolStripButtonDKIDown_Click(sender, e); }
	}
}
