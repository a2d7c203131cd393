using System;
using System.Windows.Forms;
using GalriVia.Controls;

namespace GalriVia
{
    /// <summary>
    /// File dialog of the program: an open dialog (_f310a_) or a save dialog (_f311b_), chosen by
    /// the save flag. The preview of the selected file (bitmap from the loader, placed at _f310b_)
    /// needs the hooked Win32 dialog; the standard dialogs shown here have no preview pane.
    /// </summary>
    public class _c163_ : IDisposable
    {
        public OpenFileDialog _f310a_ = new OpenFileDialog();
        public SaveFileDialog _f311b_ = new SaveFileDialog();
        public _f3117_ _f310b_ = _f3117_.None;
        /// <summary> The user's warning flag; the caller copies it in before ShowDialog and back after (kept in the options). </summary>
        public bool _f11c9_;

        private readonly FTFileIO.GetBitmapFromFileDelegate _f3118_;
        private readonly bool _f3119_;

        public _c163_(FTFileIO.GetBitmapFromFileDelegate get_bitmap, bool save) : this(get_bitmap, save, null)
        {
        }

        public _c163_(FTFileIO.GetBitmapFromFileDelegate get_bitmap, bool save, string title)
        {
            _f3118_ = get_bitmap;
            _f3119_ = save;
            if (title != null)
            {
                _f310a_.Title = title;
                _f311b_.Title = title;
            }
        }

        public DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            FileDialog dialog = _f3119_ ? (FileDialog)_f311b_ : _f310a_;
            return owner != null ? dialog.ShowDialog(owner) : dialog.ShowDialog();
        }

        public void Dispose()
        {
            _f310a_.Dispose();
            _f311b_.Dispose();
        }
    }
}
