using System;
using System.Windows.Forms;
using GalriVia.Controls;

namespace GalriVia
{
    /// <summary>
    /// File dialog of the program: an open dialog (OpenDialog) or a save dialog (SaveDialog), chosen by
    /// the save flag. The preview of the selected file (bitmap from the loader, placed at _f310b_)
    /// needs the hooked Win32 dialog; the standard dialogs shown here have no preview pane.
    /// </summary>
    public class ProgramFileDialog : IDisposable
    {
        public OpenFileDialog OpenDialog = new OpenFileDialog();
        public SaveFileDialog SaveDialog = new SaveFileDialog();
        public _f3117_ _f310b_ = _f3117_.None;
        /// <summary> The user's warning flag; the caller copies it in before ShowDialog and back after (kept in the options). </summary>
        public bool _f11c9_;

        private readonly FTFileIO.GetBitmapFromFileDelegate _f3118_;
        private readonly bool _f3119_;

        public ProgramFileDialog(FTFileIO.GetBitmapFromFileDelegate get_bitmap, bool save) : this(get_bitmap, save, null)
        {
        }

        public ProgramFileDialog(FTFileIO.GetBitmapFromFileDelegate get_bitmap, bool save, string title)
        {
            _f3118_ = get_bitmap;
            _f3119_ = save;
            if (title != null)
            {
                OpenDialog.Title = title;
                SaveDialog.Title = title;
            }
        }

        public DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            FileDialog dialog = _f3119_ ? (FileDialog)SaveDialog : OpenDialog;
            return owner != null ? dialog.ShowDialog(owner) : dialog.ShowDialog();
        }

        public void Dispose()
        {
            OpenDialog.Dispose();
            SaveDialog.Dispose();
        }
    }
}
