/*
 * Two public enums: a three-member position choice with None as 0, and explicit numeric IDs for
 * file dialog controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Reflection.Emit;

namespace GalriVia.Controls
{
    #region Enum: AttachPosition
    public enum _f3117_
    {
        None,

        Right,

        Bottom
    }
    #endregion

    #region Enum: FileDialogControlId
    /// <summary>
    /// Members are out of numeric order, e.g. ComboFileName 1148 comes before ComboFileType 1136;
    /// ButtonOpen 1 and ButtonCancel 2 match the standard IDOK and IDCANCEL values.
    /// </summary>
    public enum FileDialogControlId
    {
        ButtonOpen = 1,

        ButtonCancel = 2,

        ButtonHelp = 1038,

        GroupFolder = 1088,

        LabelFileType = 1089,

        LabelFileName = 1090,

        LabelLookIn = 1091,

        FileList = 1121,

        LeftToolBar = 1184,

        ComboFileName = 1148,

        ComboFileType = 1136,

        ComboFolder = 1137,

        CheckBoxReadOnly = 1040
    }
    #endregion
}
