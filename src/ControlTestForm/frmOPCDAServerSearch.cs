/*
 * Wraps the OPC DA server search control in a fixed dialog and returns the chosen server URL. The
 * constructor hooks the control's error event and remembers the preselected server. Load makes the
 * control's OK and Cancel buttons the form's accept and cancel buttons, forwards the preselection
 * and fills the server list. Communication errors close the dialog with Abort, and FormClosing
 * reads the URL of the control's selected server into SelectedServer.
 */
using System;
using System.Windows.Forms;


namespace ControlTestForm {
    public partial class frmOPCDAServerSearch : Form {
        /// <summary>
        /// Clone of the control's last error, taken when the error event fires and still readable
        /// after the dialog has closed.
        /// </summary>
        public OPCDAServerSearchControl.OPCDAServerSearchControl.cLastError LastError;

        private string m_selectedServerUrl;
        private string m_preselectServerUrl;

        /// <summary>
        /// searchcontrol property to expose the underlying control
        /// </summary>
        public OPCDAServerSearchControl.OPCDAServerSearchControl searchcontrol {
            get { return opcdaSearchControl; }
        }

        /// <summary>
        /// property to give access to the selected server URL
        /// </summary>
        public string SelectedServer {
            get {
                return m_selectedServerUrl;
            }
            set {
                m_selectedServerUrl = value;
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public frmOPCDAServerSearch( string formText, string preselectedServer ) {
            InitializeComponent();

            opcdaSearchControl.EventError
                += new EventHandler<OPCDAServerSearchControl.OPCDAServerSearchControl.EventArgs_EventError>(opcdaSearchControl_EventError);

            this.Text = formText;
            m_preselectServerUrl = preselectedServer;
        }

        /// <summary>
        /// On Form_Load set the state of form and refresh the host server list (= create entries in user interface)
        /// </summary>
        private void frmOPCDAServerSearch_Load( object sender, EventArgs e ) {
            try {
                // The casts let Enter and Escape on the form trigger the buttons that live inside
                // the user control.
                this.AcceptButton = (IButtonControl)opcdaSearchControl.ButtonOK;
                this.CancelButton = (IButtonControl)opcdaSearchControl.ButtonCancel;

                // A null or empty argument leaves the control's own preselection untouched; any
                // value is set before RefreshServerList runs.
                if( !string.IsNullOrEmpty( m_preselectServerUrl ) )
                    opcdaSearchControl.m_preselectServerUrl = m_preselectServerUrl;

                opcdaSearchControl.RefreshServerList();

            } catch( Exception ex ) {
                FormException( ex, "frmServerSearch_Load" );
            }
        }

        void opcdaSearchControl_EventError
            (object sender,
              OPCDAServerSearchControl.OPCDAServerSearchControl.EventArgs_EventError e) {

            // save the latest error; may be important for problem identification
            LastError = opcdaSearchControl.LastError.Clone();

            // SOAP, COM and connection errors close the dialog with DialogResult.Abort, swallowing
            // any exception from closing; other types are only recorded.
            switch( e.ErrType ) {
                case OPCDAServerSearchControl.OPCDAServerSearchControl.ErrorType.ErrorInSOAPCommunication:
                case OPCDAServerSearchControl.OPCDAServerSearchControl.ErrorType.OPCCOMError:
                case OPCDAServerSearchControl.OPCDAServerSearchControl.ErrorType.ErrorInConnection:
                    try { this.DialogResult = DialogResult.Abort; this.Close(); } catch { }
                    break;

                default: break;
            }
        }

        public static void FormException( Exception ex, string functionName ) {
        }

        private void cmdCancel_Click( object sender, EventArgs e ) {
            Close();
        }

        private void frmOPCDAServerSearch_FormClosing( object sender, FormClosingEventArgs e ) {
            // With no server selected the result is null, so callers get null rather than a value
            // set earlier through the property.
            if( opcdaSearchControl.SelectedServer != null ) {

                m_selectedServerUrl = opcdaSearchControl.SelectedServer.URL;

            } else {
                m_selectedServerUrl = null;
            }
        }
    }
}
