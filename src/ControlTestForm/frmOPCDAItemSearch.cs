/*
 * Hosts the OPC DA item search control as a fixed-size dialog and exposes what the user picked
 * after it closes. The constructor subscribes to the control's error event and hands it the server
 * URL, preselected path and writeable-items flag. Communication errors close the dialog with
 * DialogResult.Abort. FormClosing copies the selected path and data type into fields and then
 * releases the control's OPC resources, so the public getters still work after the dialog is gone.
 */
#region "custom using"

using System;
using System.Windows.Forms;

#endregion


namespace ControlTestForm {
    public partial class frmOPCDAItemSearch : Form {
        #region "member variables"

        private OPCDAItemSearchControl.OPCDAItemSearchControl.DataType m_SelectedItemDataType;
        private string m_SelectedItemName;
        private string m_SelectedItemType;
        private string m_ServerURL;

        /// <summary>
        /// Copy of the control's LastError taken in the error handler, kept on the form so callers
        /// can inspect it after an Abort close.
        /// </summary>
        public OPCDAItemSearchControl.OPCDAItemSearchControl.cLastError LastError;

        #endregion

        #region "properties"

        public OPCDAItemSearchControl.OPCDAItemSearchControl searchcontrol {
            get { return opcdaITEMSearchControl1; }
        }

        /// <summary>
        /// property to indicate if the control has some miscellaneous error states
        /// </summary>
        public bool Error {
            get;
            set;
        }

        /// <summary>
        /// The setter only changes the backing field; it is not passed to the control and is
        /// overwritten with the control's path when the form closes.
        /// </summary>
        public string SelectedItemPath {
            get {
                return m_SelectedItemName;
            }
            set {
                m_SelectedItemName = value;
            }
        }

        public string SelectedItemType2 {
            get {
                return m_SelectedItemType;
            }
        }

        public OPCDAItemSearchControl.OPCDAItemSearchControl.DataType SelectedItemDataType {
            get {
                return m_SelectedItemDataType;
            }
        }

        #endregion

        #region "constructor"

        public frmOPCDAItemSearch(string formText, string serverURL, string preselectedItemName, bool showWriteableItems) {
            InitializeComponent();

            // Subscribed first, so the handler is already in place before any of the settings
            // below are applied to the control.
            opcdaITEMSearchControl1.EventError
                += new EventHandler<OPCDAItemSearchControl.OPCDAItemSearchControl.EventArgs_EventError>(opcdaSearchControl_EventError);

            Text = formText;
            m_ServerURL = serverURL;
            opcdaITEMSearchControl1.ServerURL = serverURL;
            opcdaITEMSearchControl1.PreselectedItemPath = preselectedItemName;
            opcdaITEMSearchControl1.ShowWriteableItems = showWriteableItems;
        }

        #endregion

        #region "events"

        void opcdaSearchControl_EventError
            ( object sender,
              OPCDAItemSearchControl.OPCDAItemSearchControl.EventArgs_EventError e ) {
            // save the latest error
            LastError = opcdaITEMSearchControl1.LastError.Clone();

            // SOAP, COM and connection errors end the dialog as Abort and swallow any exception
            // from closing; every other error type only updates LastError.
            switch( e.ErrType ) {
                case OPCDAItemSearchControl.OPCDAItemSearchControl.ErrorType.ErrorInSOAPCommunication:
                case OPCDAItemSearchControl.OPCDAItemSearchControl.ErrorType.OPCCOMError:
                case OPCDAItemSearchControl.OPCDAItemSearchControl.ErrorType.ErrorInConnection:
                    try { this.DialogResult = DialogResult.Abort; this.Close(); } catch { }
                    break;

                default: break;
            }
        }

        private void frmOPCDAItemSearch_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                // Values are captured before DisposeOPC; if any step throws, the remaining fields
                // keep their earlier values.
                m_SelectedItemName = opcdaITEMSearchControl1.SelectedItemPath;
                m_SelectedItemDataType = opcdaITEMSearchControl1.ItemDataType;
                m_SelectedItemType = opcdaITEMSearchControl1.ItemDataType.ToString();
                opcdaITEMSearchControl1.DisposeOPC();
            } catch { }
        }

        #endregion

        #region "buttons"

        private void cmdCancel_Click( object sender, EventArgs e ) {
            Close();
        }

        #endregion

        private void frmOPCDAItemSearch_Load(object sender, EventArgs e) {

        }
    }
}
