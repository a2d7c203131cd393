using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvviVan
{
    public partial class CircuitWindow : System.Windows.Forms.Form
    {
        //------------ Methods ---------------

		private void _f400_(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
			// Only user-initiated closes ask the main window for confirmation; other close reasons
			// skip both the confirmation and this cleanup.
			if(e.CloseReason == CloseReason.UserClosing)
            {
                if (!ParentWnd._f13af_(this)) //cur sim window closing
                {
                    e.Cancel = true;
                }
                else
                {
                    if (_f2a2_ != null) _f2a2_.Dispose();
                    _f2a2_ = null;

                    //stop any sim that is on for the circuit
                    ParentWnd._f16a5_(_f288_.file_name);

                    // Cleared only after its file name has been used to stop the simulation, so
                    // the order of these steps matters.
                    _f288_ = null;
                }
            }
			}
			catch{}
		}
		private void _f401_(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			//remove from sims list
			ParentWnd.Sheets.Remove(this);
			ParentWnd._f1333_();
			ParentWnd._f1416_();
			ParentWnd._f143f_(true);
			ParentWnd.CheckCurrentMenuCommands();

			this._f288_ = null;
			_f2a2_ = null;
			// Called only once the last simulation window has closed.
			if(ParentWnd.Sheets.Count < 1)	ParentWnd._f10bb_();
			if(!ParentWnd._f10ec_)	GC.Collect();
		}

        //! cuts out any objects which have been marked as deleted in the form
        public void _f402_()
        {
            // Marked components are gathered first so that Components is not changed while it is
            // being enumerated.
            GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> obj_list = new GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>();
            foreach (GalriVia.FTComponent el in _f288_.Components)
            {
                if (el.GraphProps._f271a_) obj_list.Add(el);
            }
            // With nothing marked, no action is recorded and the views are not redrawn.
            if (obj_list.Count > 0)
            {
                // Called before the removals, with AddUndoStep after them, so that the whole cut is
                // recorded as one undoable move action.
                _f288_.TakeUndoSnapshot();
                foreach (GalriVia.FTComponent el in obj_list)
                {
                    _f288_.Components.Remove(el);
                }
                _f288_.AddUndoStep("~ActionMoveObjects", true);

                _f288_.SetChangedFlag();
                InvalidateAllViews(false);
            }
        }
	}
}
