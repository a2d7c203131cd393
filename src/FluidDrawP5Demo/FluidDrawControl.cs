/*
 * Puts the FTPlcUserControl drawing surface on a designer-built panel and adds two entry points.
 * EditComponent finds the circuit that holds a given component and passes both to _f1bf8_ in
 * component-edit mode. ImageScreenShot reads an image from DrawPanel. SBBar supplies the bar
 * argument for the imported user32 ShowScrollBar.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using GalriVia;

namespace FluidDrawP5Demo
{
	/// <summary>
	/// Scroll bar argument of ShowScrollBar (user32).
	/// </summary>
	public enum SBBar
	{
		/// <summary>
		/// These values match the Win32 SB_ constants that ShowScrollBar expects, so they must not
		/// be renumbered.
		/// </summary>
		SB_HORZ = 0,
		SB_VERT = 1,
		SB_CTL = 2,
		SB_BOTH = 3
	}

	public partial class FluidDrawControl : FTPlcUserControl
	{
        #region DLLImport 

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowScrollBar(IntPtr hWnd, SBBar bar, bool visible); 
        #endregion

        public FluidDrawControl()
        {
            InitializeComponent();
        }

        public void EditComponent(FTComponent component)
        {
            if (component == null)
            {
                return;
            }
            // The mode is set before the search, so a component that no circuit holds still leaves
            // the control in EDIT_COMP and changes nothing else.
            if (this.GetEditMode() != FTEdit.EditMode.EDIT_COMP)
            {
                this.SetEditMode(FTEdit.EditMode.EDIT_COMP);
            }
            for (int i = 0; i < this.GetComponentNrCircuits(); i++)
            {
                FTCircuit circuit = this.SelectIndexCircuits(i);
                GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>.Enumerator enumerator =
                    circuit.Components.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current == component)
                    {
                        this._f1bf8_(circuit, component, FTComponent.ComponentSubParts.All, -1);
                        // Returning here stops at the first circuit that holds the component, so
                        // later circuits are not scanned.
                        return;
                    }
                }
            }
        }

        void DoubleBufferPanel_Paint(object sender, PaintEventArgs e)
        {
        }

        public System.Drawing.Image ImageScreenShot
        {
            // Each read calls DrawPanel._f23d5_ again; nothing is cached here.
            get { return DrawPanel._f23d5_(); }
        }      
	}
}
