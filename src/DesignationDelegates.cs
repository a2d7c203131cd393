/*
 * Delegate types for callbacks that receive a designating system, a parent form or an ID string.
 */
using System.Windows.Forms;

public delegate void DesignationSystemChangedCallbackDelegate(GalriVia.FTComponent.DesignatingSystem designatingSystem);

public delegate void OpenDesgOptsCallBackDelegate(Form ParentDlg);

public delegate void UpdateFullComponentIDPreviewDelegate(string id);
