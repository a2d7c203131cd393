/*
 * Double-buffers the panel and counts its paints in update_cnt. Each UpdateTimer tick invalidates
 * the control but not its children, and background erasing is skipped.
 */
using System;
using System.Windows.Forms;
using GalriVia;

namespace FluidDrawP5Demo
{
public partial class ShipView : GalriVia.FTPlcUserControl
{
	int update_cnt;

	public ShipView()
	{
		InitializeComponent();
		FTCompatibility.SetDoubleBuffered(DoubleBufferPanel, true);
	}


	protected override void OnPaintBackground(PaintEventArgs e)
	{
		// no background
	}


	private void OnUpdateTimer(object sender, EventArgs e)
	{
		Invalidate(false);
	}

	void DoubleBufferPanel_Paint(object sender, PaintEventArgs e)
	{
		update_cnt++;
	}
}
}
