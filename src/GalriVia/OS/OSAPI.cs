/*
 * Win32 common-dialog notification and message codes, shell and folder view mode numbers, and
 * SetWindowPos insert-after values, all as explicit numbers.
 */
using System;

namespace GalriVia.OS
{
    #region Enum: CommonDialogNotification

    /// <summary>
    /// CDN_FIRST is 2^32 − 601 (4294967296 − 601 = 4294966695), which exceeds int range, so the
    /// enum needs the long base type. CDN_INITDONE shares that value, and each later code is one
    /// less.
    /// </summary>
    public enum CommonDialogNotification : long
    {
        CDN_FIRST = 4294966695u,

        CDN_INITDONE = 4294966695u,

        CDN_SELCHANGE = 4294966694u,

        CDN_FOLDERCHANGE = 4294966693u,

        CDN_SHAREVIOLATION = 4294966692u,

        CDN_HELP = 4294966691u,

        CDN_FILEOK = 4294966690u,

        CDN_TYPECHANGE = 4294966689u
    }
    #endregion

    #region Enum: CommonDialogMessage
    public enum CommonDialogMessage
    {
        /// <summary>
        /// 0x464 is WM_USER (0x400) plus 100; CDM_GETSPEC shares it and the later messages count up
        /// by one.
        /// </summary>
        CDM_FIRST = 0x464,

        CDM_GETSPEC = 0x464,

        CDM_GETFILEPATH = 0x465,

        CDM_GETFOLDERPATH = 0x466,

        CDM_GETFOLDERIDLIST = 0x467,

        CDM_SETCONTROLTEXT = 0x468,

        CDM_HIDECONTROL = 0x469,

        CDM_SETDEFEXT = 0x46a
    }
    #endregion

    #region Enum: ShellViewMode

    public enum ShellViewMode
    {
        Default = 0x7028,

        Icon = 0x7029,

        SmallIcon = 0x702a,

        List = 0x702b,

        Details = 0x702c,

        Thumbnails = 0x702d,

        Title = 0x702e,

        Thumbstrip = 0x702f
    }
    #endregion

    #region Enum: FolderViewMode
    /// <summary>
    /// Icons, List, Details and Thumbnails carry the same numbers as the matching ShellViewMode
    /// members.
    /// </summary>
    public enum FolderViewMode
    {
        Icons = 28713,

        List = 28715,

        Details = 28716,

        Thumbnails = 28717,

        Tiles = 28718
    }
    #endregion

    #region Enum: WindowInsertAfter
    public enum WindowInsertAfter
    {
        /// <summary>
        /// HWND_TOP and HWND_BOTTOM take the implicit values 0 and 1.
        /// </summary>
        HWND_TOP,

        HWND_BOTTOM,

        HWND_TOPMOST = -1,

        HWND_NOTOPMOST = -2
    }
    #endregion
}
