using System;
using FluidSIMUserControls;
using System.Windows.Forms;
using CreateCircFile;
using SymbolEvaluationControls;


namespace SymbolEvaluationControls
{
    /// <summary>
    /// Double buffering reduces flicker when the list repaints.
    /// </summary>
    public class ListBoxDoubleBuffered : ListBox
    {
        public ListBoxDoubleBuffered() : base()
        {
            base.DoubleBuffered = true;

        }
    }



    /// <summary>
    /// Event arguments to communicate the index of the changed text drop down
    /// </summary>
    public class TextIndexChangedArgs : EventArgs
    {
        private int i;
        /// <summary>
        /// Index of the currently saved value
        /// </summary>
        public int TextIndex { get { return i; } }

        /// <summary>
        /// constructor 
        /// </summary>
        /// <param name="i">Selected index of the drop down</param>
        public TextIndexChangedArgs(int i)
        {
            this.i = i;
        }
    }

}
