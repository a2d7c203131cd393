/*
 * Holds a settings panel for connecting to hardware over a direct COM link, OPC or DDE, and copies
 * each user edit into public fields that the host reads back. The connection-type combo box drives
 * the layout: its selected index decides which of the COM, OPC and DDE tab pages is enabled and
 * shown. Each text box, combo box, check box and color picker has a change handler that writes its
 * value to a field, so those fields only hold what the controls reported. Hide and CleanupRestore
 * work as a pair: Hide detaches port tab pages and remembers them, and CleanupRestore disposes the
 * detached ones that were never put back.
 */
namespace EvviVan {
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using LineCtrls;
    
    // Hardware configuration inputs
    public class HardwareConnectionControl : System.Windows.Forms.UserControl {
        
        /// <summary>
        /// Selected index of the COM port combo box, copied by OnComPortChanged; it is -1 while
        /// nothing is selected.
        /// </summary>
        public int comPortIndex;
        
        /// <summary>
        /// Selected index of the module number combo box, whose only designer item is "1", so it is
        /// 0 or -1.
        /// </summary>
        public int moduleNumberIndex;

        /// <summary>
        /// Selected index of the port number combo box, copied by OnEasyPortNumberChanged.
        /// </summary>
        public int easyPortNumberIndex;
        
        /// <summary>
        /// OPC server and item names for ports 1 to 4 stay null until the matching text box raises
        /// its first TextChanged event.
        /// </summary>
        public string opcServer1;
        
        public string opcItem1;
        
        public string opcServer2;
        
        public string opcItem2;
        
        public string opcServer3;
        
        public string opcItem3;
        
        public string opcServer4;
        
        public string opcItem4;
        
        /// <summary>
        /// Per-port DDE settings come in groups of four: topic and item text, a packed address from
        /// the three digit combos, and the FPC mode flag.
        /// </summary>
        public string ddeTopic1;
        
        public string ddeItem1;
        
        /// <summary>
        /// Packed address for port 1, written only by OnDdeAddressChanged as hundreds, tens and
        /// ones from three combo boxes.
        /// </summary>
        public int ddeAddress1;
        
        public bool ddeFpcMode1;
        
        public string ddeTopic2;
        
        public string ddeItem2;
        
        public int ddeAddress2;
        
        public bool ddeFpcMode2;
        
        public string ddeTopic3;
        
        public string ddeItem3;
        
        public int ddeAddress3;
        
        public bool ddeFpcMode3;
        
        public string ddeTopic4;
        
        public string ddeItem4;
        
        public int ddeAddress4;
        
        public bool ddeFpcMode4;
        
        /// <summary>
        /// Index into the two-entry voltage range list: 0 is the 0 to 10 V entry and 1 is the -10
        /// to 10 V entry.
        /// </summary>
        public int voltageRangeIndex;
        
        public bool invertDigitalSignal;
        
        /// <summary>
        /// Starts true to match the event buffer check box, which the designer creates already
        /// checked.
        /// </summary>
        public bool enableEventBuffer = true;

        /// <summary>
        /// The member values line up with the connection-type combo box indices that
        /// IsOpcConnection and IsDdeConnection test as the literals 1 and 2.
        /// </summary>
        private enum ConnectionType {
            COM = 0,
            OPC = 1,
            DDE = 2
        }

        /// <summary>
        /// Copied from the combo box by UpdateConnectionType; at most one of useOpc and useDde is
        /// true, and both false means the COM path.
        /// </summary>
        public bool useOpc;
        
        public bool useDde;
        
        private bool reservedFlag1;
        
        private bool reservedFlag2;
        
        public System.Drawing.Color displayColor1;
        
        /// <summary>
        /// True for index 0, and also for -1 when nothing is selected, because it is simply the
        /// case where neither OPC nor DDE matches.
        /// </summary>
        private bool IsComConnection {
            get {
                return (((IsOpcConnection == false) 
                            & (IsDdeConnection == false)));
            }
        }
        
        /// <summary>
        /// Compares against index 1, the OPC entry in the connection-type combo box.
        /// </summary>
        private bool IsOpcConnection {
            get {
                return (connectionTypeComboBox.SelectedIndex == 1);
            }
        }
        
        /// <summary>
        /// Compares against index 2, the DDE entry in the connection-type combo box.
        /// </summary>
        private bool IsDdeConnection {
            get {
                return (connectionTypeComboBox.SelectedIndex == 2);
            }
        }

        /// <summary>
        /// Two 256-entry int arrays; the constructor zeroes entries 1 to 255 and entry 0 keeps the
        /// zero it gets when the array is created.
        /// </summary>
        private int[] inputValues = new int[256];

        private int[] outputValues = new int[256];
        
        /// <summary>
        /// Packed color in the low three bytes as red, green, blue from least significant upward,
        /// set by OnConnectedColorChanged.
        /// </summary>
        public int connectedColorRgb;

        public int disconnectedColorRgb;

        public System.Drawing.Color displayColor2;

        /// <summary>
        /// Holds the same activate callback that the constructor also hands to both color pickers.
        /// </summary>
        private LineCtrls.ActivateCallBackDelegate LockDialogOPC;

        private ApplicationWindow mainWindow;

        /// <summary>
        /// While true, OnDdeAddressChanged skips recomputing every address, so the address combos
        /// can be filled without touching the stored values.
        /// </summary>
        private bool isUpdating = false;

        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        private LineCtrls.ColorPicker connectedColorPicker;
        
        private LineCtrls.ColorPicker disconnectedColorPicker;
        
        private System.Windows.Forms.ComboBox comPortComboBox;
        
        private System.Windows.Forms.ComboBox easyPortNumberComboBox;
        
        private System.Windows.Forms.ComboBox moduleNumberComboBox;
        
        private System.Windows.Forms.GroupBox connectorColorGroupBox;
        
        private System.Windows.Forms.Button detectEasyPortsButton;
        
        private System.Windows.Forms.CheckBox invertSignalCheckBox;
        
        private System.Windows.Forms.Label label3;
        
        private System.Windows.Forms.Label easyPortNumberLabel;
        
        private System.Windows.Forms.Label label1;
        
        private System.Windows.Forms.Label noConnectionLabel;
        
        private System.Windows.Forms.Label connectionEstablishedLabel;
        
        /// <summary>
        /// Busy state is checked by UpdateConnectionType to keep the detect button and module combo
        /// disabled during a run.
        /// </summary>
        private System.ComponentModel.BackgroundWorker detectWorker;
        
        private System.Windows.Forms.ProgressBar detectProgressBar;
        
        /// <summary>
        /// Port pages in this control and in ddePortsTabControl can be detached by Hide and later
        /// disposed by CleanupRestore.
        /// </summary>
        private System.Windows.Forms.TabControl opcPortsTabControl;
        
        private System.Windows.Forms.TabPage opcPort1Page;
        
        private System.Windows.Forms.TabPage opcPort2Page;
        
        private System.Windows.Forms.Label opcItemLabel1;
        
        private System.Windows.Forms.Label opcServerLabel1;
        
        private System.Windows.Forms.Button browseOpcItemButton1;
        
        private System.Windows.Forms.Button browseOpcServerButton1;
        
        private System.Windows.Forms.TextBox opcItemTextBox1;
        
        private System.Windows.Forms.TextBox opcServerTextBox1;
        
        private System.Windows.Forms.Label opcItemLabel2;
        
        private System.Windows.Forms.Label opcServerLabel2;
        
        private System.Windows.Forms.Button browseOpcItemButton2;
        
        private System.Windows.Forms.Button browseOpcServerButton2;
        
        private System.Windows.Forms.TextBox opcItemTextBox2;
        
        private System.Windows.Forms.TextBox opcServerTextBox2;
        
        private System.Windows.Forms.TabPage opcPort3Page;
        
        private System.Windows.Forms.TabPage opcPort4Page;
        
        private System.Windows.Forms.Label opcItemLabel3;
        
        private System.Windows.Forms.Label opcServerLabel3;
        
        private System.Windows.Forms.Button browseOpcItemButton3;
        
        private System.Windows.Forms.Button browseOpcServerButton3;
        
        private System.Windows.Forms.TextBox opcItemTextBox3;
        
        private System.Windows.Forms.TextBox opcServerTextBox3;
        
        private System.Windows.Forms.Label opcItemLabel4;
        
        private System.Windows.Forms.Label opcServerLabel4;
        
        private System.Windows.Forms.Button browseOpcItemButton4;
        
        private System.Windows.Forms.Button browseOpcServerButton4;
        
        private System.Windows.Forms.TextBox opcItemTextBox4;
        
        private System.Windows.Forms.TextBox opcServerTextBox4;
        
        private System.Windows.Forms.ComboBox voltageRangeComboBox;
        
        private System.Windows.Forms.GroupBox voltageRangeGroupBox;
        
        private System.Windows.Forms.TabControl connectionTabControl;
        
        private System.Windows.Forms.TabPage comPage;
        
        private System.Windows.Forms.TabPage opcPage;
        
        private System.Windows.Forms.TabPage ddePage;
        
        private System.Windows.Forms.TabControl ddePortsTabControl;
        
        private System.Windows.Forms.TabPage ddePort1Page;
        
        private System.Windows.Forms.TabPage ddePort2Page;
        
        private System.Windows.Forms.TabPage ddePort3Page;
        
        private System.Windows.Forms.Label connectViaLabel;
        
        /// <summary>
        /// Its SelectedIndexChanged event is the only path into UpdateConnectionType, so the page
        /// enabling follows this box alone.
        /// </summary>
        private System.Windows.Forms.ComboBox connectionTypeComboBox;
        
        private System.Windows.Forms.ComboBox ddeLowComboBox1;
        
        private System.Windows.Forms.ComboBox ddeMidComboBox1;
        
        private System.Windows.Forms.ComboBox ddeHighComboBox1;
        
        private System.Windows.Forms.Label ddeItemLabel1;
        
        private System.Windows.Forms.TextBox ddeItemTextBox1;
        
        private System.Windows.Forms.ComboBox ddeLowComboBox2;
        
        private System.Windows.Forms.ComboBox ddeMidComboBox2;
        
        private System.Windows.Forms.ComboBox ddeHighComboBox2;
        
        private System.Windows.Forms.Label ddeItemLabel2;
        
        private System.Windows.Forms.TextBox ddeItemTextBox2;
        
        private System.Windows.Forms.ComboBox ddeLowComboBox3;
        
        private System.Windows.Forms.ComboBox ddeMidComboBox3;
        
        private System.Windows.Forms.ComboBox ddeHighComboBox3;
        
        private System.Windows.Forms.Label ddeItemLabel3;
        
        private System.Windows.Forms.TextBox ddeItemTextBox3;
        
        private System.Windows.Forms.Label ddeServerLabel;
        
        private System.Windows.Forms.TextBox ddeServerTextBox;
        
        private System.Windows.Forms.CheckBox ddeFpcModeCheckBox1;
        
        private System.Windows.Forms.TabPage ddePort4Page;
        
        private System.Windows.Forms.ComboBox ddeLowComboBox4;
        
        private System.Windows.Forms.ComboBox ddeMidComboBox4;
        
        private System.Windows.Forms.ComboBox ddeHighComboBox4;
        
        private System.Windows.Forms.Label ddeItemLabel4;
        
        private System.Windows.Forms.TextBox ddeItemTextBox4;
        
        private System.Windows.Forms.CheckBox ddeFpcModeCheckBox2;
        
        private System.Windows.Forms.CheckBox ddeFpcModeCheckBox3;
        
        private System.Windows.Forms.CheckBox ddeFpcModeCheckBox4;
        
        private System.Windows.Forms.Label label2;
        
        private System.Windows.Forms.TextBox ddeTopicTextBox4;
        
        private System.Windows.Forms.Label ddeTopicLabel1;
        
        private System.Windows.Forms.TextBox ddeTopicTextBox1;
        
        private System.Windows.Forms.Label ddeTopicLabel2;
        
        private System.Windows.Forms.TextBox ddeTopicTextBox2;
        
        private System.Windows.Forms.Label ddeTopicLabel3;
        
        private System.Windows.Forms.TextBox ddeTopicTextBox3;
        
        private System.Windows.Forms.Button changeDdeServerButton;
        
        private System.Windows.Forms.CheckBox eventBufferCheckBox;

        /// Constructor
        ///////////////////////////////////////////////////////////////////////////////
        public HardwareConnectionControl(LineCtrls.ActivateCallBackDelegate activateCallback, ApplicationWindow mwnd) {
            // This call is required by the Designer.
            InitializeComponent();
            
            // Clears entries 1 to 255 of the input array; a new int array is already all zeros, so
            // the values do not change.
            for (int i = 1; (i 
                        < 256); i++) {
                inputValues[i] = 0;
            }
            
            for (int j = 1; (j 
                        < 256); j++) {
                outputValues[j] = 0;
            }
            
            // Must run after InitializeComponent, which creates the two color pickers; before that
            // these fields are null and the assignment would throw.
            this.connectedColorPicker.ActivateCallBack = activateCallback;
            this.disconnectedColorPicker.ActivateCallBack = activateCallback;
            LockDialogOPC = activateCallback;
            // Stores the owning window; nothing else in this class reads it.
            mainWindow = mwnd;
        }

        ///////////////////////////////////////////////////////////////////////////////
        private void UpdateConnectionType() {
            // Any exception is swallowed, so steps that already ran stay applied and later ones
            // are skipped.
            try {
                useOpc = IsOpcConnection;
                useDde = IsDdeConnection;
                // Each page's direct child controls get an Enabled value; controls nested deeper
                // follow their parent container, so the OPC port tabs inherit this setting.
                foreach (Control opcControl in this.opcPage.Controls) opcControl.Enabled = useOpc;
                foreach (Control ddeControl in this.ddePage.Controls) ddeControl.Enabled = useDde;
                // COM controls are enabled only when neither OPC nor DDE is chosen, which matches
                // IsComConnection, including the -1 index case.
                foreach (Control comControl in this.comPage.Controls) comControl.Enabled = ((useOpc == false) 
                            & (useDde == false));
                // This check comes after the COM enabling above and overrides it: during a
                // detection run the button and module box stay disabled even on the COM path.
                if (detectWorker.IsBusy == true) {
                    detectEasyPortsButton.Enabled = false;
                    moduleNumberComboBox.Enabled = false;
                }
                // Brings the page of the chosen type to the front, with COM as the fallback when
                // neither flag is set.
                if (useOpc == true) connectionTabControl.SelectedTab = this.opcPage;
                else if (useDde == true) connectionTabControl.SelectedTab = this.ddePage;
                else connectionTabControl.SelectedTab = this.comPage;
            }
            catch {
            }
        }

        ///////////////////////////////////////////////////////////////////////////////
        private void OnConnectionTypeChanged(object sender, System.EventArgs e) {
            // Recomputes the flags, enabling and visible tab whenever the user picks another
            // connection type.
            UpdateConnectionType();
        }
        
        ///////////////////////////////////////////////////////////////////////////////
        public void Setup(bool opc, bool dde, bool option3, bool option4, bool option5, int comPort, int portNumber, int moduleNumber, string[] opcServers, string[] opcItems, string dde_server, string[] ddeTopics, string[] ddeItems, int[] ddeAddresses, bool[] ddeFpcModes, bool invert, int connectedColor, int disconnectedColor, int range_mode) {
            // not used anymore
        }

        #region "DDE v1 (Old and Unsupported)"
        
        ///////////////////////////////////////////////////////////////////////////////
        private int GetDdeHundreds(int DdeAddr) {
            // Integer division already drops the remainder, so 534 gives 5; Convert.ToInt32 does
            // not change the value.
            return (Convert.ToInt32(DdeAddr / 100));
        }
        
        ///////////////////////////////////////////////////////////////////////////////
        private int GetDdeTens(int DdeAddr) {
            // Subtracts the hundreds and divides by 10: 534 gives 534 - 500 = 34, then 34 / 10 =
            // 3.
            return (Convert.ToInt32(((DdeAddr - (GetDdeHundreds(DdeAddr) * 100)) / 10)));
        }
        
        ///////////////////////////////////////////////////////////////////////////////
        private int GetDdeOnes(int DdeAddr) {
            // Subtracts hundreds and tens and keeps the rest: 534 gives 534 - 500 - 30 = 4;
            // dividing by 1 does not change it.
            return (Convert.ToInt32(((DdeAddr - (GetDdeHundreds(DdeAddr) * 100) - (GetDdeTens(DdeAddr) * 10)) 
                            / 1)));
        }
        #endregion
        
        ///////////////////////////////////////////////////////////////////////////////
        private void OnDetectEasyPortsClick(object sender, System.EventArgs e) {
        }

        ///////////////////////////////////////////////////////////////////////////////
        private void OnComPortChanged(object sender, System.EventArgs e) {
            // Fires on every index change, including changes made from code, so the field follows
            // the combo box.
            comPortIndex = comPortComboBox.SelectedIndex;
        }

        ///////////////////////////////////////////////////////////////////////////////
        private void OnModuleNumberChanged(object sender, System.EventArgs e) {
            moduleNumberIndex = moduleNumberComboBox.SelectedIndex;
        }

        ///////////////////////////////////////////////////////////////////////////////
        private void OnEasyPortNumberChanged(object sender, System.EventArgs e) {
            easyPortNumberIndex = easyPortNumberComboBox.SelectedIndex;
        }

        ///////////////////////////////////////////////////////////////////////////////
        private void OnOpcServerTextChanged(object sender, System.EventArgs e) {
            // Four text boxes share this handler, and the sender reference picks the field to
            // update; a sender that matches none of them changes nothing.
            if ((sender == opcServerTextBox1)) opcServer1 = opcServerTextBox1.Text;
            if ((sender == opcServerTextBox2)) opcServer2 = opcServerTextBox2.Text;
            if ((sender == opcServerTextBox3)) opcServer3 = opcServerTextBox3.Text;
            if ((sender == opcServerTextBox4)) opcServer4 = opcServerTextBox4.Text;
        }
        
        ///////////////////////////////////////////////////////////////////////////////
        private void OnOpcItemTextChanged(object sender, System.EventArgs e) {
            // Same routing as the server handler, with the sender reference picking which of the
            // four item fields gets the text.
            if ((sender == opcItemTextBox1)) opcItem1 = opcItemTextBox1.Text;
            if ((sender == opcItemTextBox2)) opcItem2 = opcItemTextBox2.Text;
            if ((sender == opcItemTextBox3)) opcItem3 = opcItemTextBox3.Text;
            if ((sender == opcItemTextBox4)) opcItem4 = opcItemTextBox4.Text;
        }
        
        ///////////////////////////////////////////////////////////////////////////////
        private void OnUnusedEvent(object sender, System.EventArgs e) {
        }
        
        ///////////////////////////////////////////////////////////////////////////////
        private void OnDdeTopicTextChanged(object sender, System.EventArgs e) {
            // Routes by sender to the topic field of the matching port.
            if ((sender == ddeTopicTextBox1)) ddeTopic1 = ddeTopicTextBox1.Text;
            if ((sender == ddeTopicTextBox2)) ddeTopic2 = ddeTopicTextBox2.Text;
            if ((sender == ddeTopicTextBox3)) ddeTopic3 = ddeTopicTextBox3.Text;
            if ((sender == ddeTopicTextBox4)) ddeTopic4 = ddeTopicTextBox4.Text;
        }
        
        ///////////////////////////////////////////////////////////////////////////////
        private void OnDdeItemTextChanged(object sender, System.EventArgs e) {
            // Routes by sender to the DDE item field of the matching port.
            if ((sender == ddeItemTextBox1)) ddeItem1 = ddeItemTextBox1.Text;
            if ((sender == ddeItemTextBox2)) ddeItem2 = ddeItemTextBox2.Text;
            if ((sender == ddeItemTextBox3)) ddeItem3 = ddeItemTextBox3.Text;
            if ((sender == ddeItemTextBox4)) ddeItem4 = ddeItemTextBox4.Text;
        }
        
        ///////////////////////////////////////////////////////////////////////////////
        private void OnInvertSignalChanged(object sender, System.EventArgs e) {
            // The check box is hidden in the designer, so this only runs when its Checked value is
            // set from code.
            invertDigitalSignal = invertSignalCheckBox.Checked;
        }

        ///////////////////////////////////////////////////////////////////////////////
        private void OnConnectedColorChanged(object sender, System.EventArgs e) {
            // Packs red into bits 0 to 7, green into bits 8 to 15 and blue into bits 16 to 23, the
            // same layout as a Win32 COLORREF; red 255, green 128, blue 0 gives 255 + 32768 =
            // 33023.
            connectedColorRgb = ((connectedColorPicker.color.R 
                        | (connectedColorPicker.color.G << 8)) 
                        | (connectedColorPicker.color.B << 16));
        }

        ///////////////////////////////////////////////////////////////////////////////
        private void OnDisconnectedColorChanged(object sender, System.EventArgs e) {
            // Packs the same way as the connected color: blue 255 alone gives 255 << 16 =
            // 16711680.
            disconnectedColorRgb = ((disconnectedColorPicker.color.R 
                        | (disconnectedColorPicker.color.G << 8)) 
                        | (disconnectedColorPicker.color.B << 16));
        }
        
        ///////////////////////////////////////////////////////////////////////////////
        private void OnDetectWorkerDoWork(object sender, DoWorkEventArgs e) {
        }

        ///////////////////////////////////////////////////////////////////////////////
        private void OnDetectWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
        }
        
        ///////////////////////////////////////////////////////////////////////////////
        private void OnDetectWorkerProgress(object sender, ProgressChangedEventArgs e) {
        }

        ///////////////////////////////////////////////////////////////////////////////
        private string GetOpcServerName(string ServerName) {
            // Returns its argument unchanged.
            return ServerName;
        }
        
        ///////////////////////////////////////////////////////////////////////////////
        private string GetOpcItemName(string ServerName, string ItemName) {
            // Returns the item name unchanged; the server argument is not read.
            return ItemName;
        }

        ///////////////////////////////////////////////////////////////////////////////
        private void OnBrowseOpcServerClick(object sender, System.EventArgs e) {
        }

        ///////////////////////////////////////////////////////////////////////////////
        private void OnBrowseOpcItemClick(object sender, System.EventArgs e) {
        }
        
        ///////////////////////////////////////////////////////////////////////////////
        private void OnVoltageRangeChanged(object sender, System.EventArgs e) {
            // Copies the combo box index into the field; -1 while nothing is selected.
            voltageRangeIndex = voltageRangeComboBox.SelectedIndex;
        }

        /// <summary>
        /// Pages taken out by Hide, each kept here only once so CleanupRestore can dispose the ones
        /// that are still detached.
        /// </summary>
        List<TabPage> restore = new List<TabPage>();
        /// <summary>
        /// Hack. Provides a possibility to switch displayed pages and works beyond visibility.
        /// visible = false and enable = false are not appropriate as there can be global switches toggling this.
        /// </summary>
        void Hide(TabPage page) {
            // Removing a page from TabPages detaches it without disposing it, which is why the
            // reference is kept in restore.
            if (opcPortsTabControl.TabPages.Contains(page)) {
                opcPortsTabControl.TabPages.Remove(page);
                if (restore.Contains(page) == false)
                    restore.Add(page);
            }
            // Checked separately from the OPC control, so a page is removed from whichever ports
            // tab control holds it.
            if (ddePortsTabControl.TabPages.Contains(page)) {
                ddePortsTabControl.TabPages.Remove(page);
                if (restore.Contains(page) == false)
                    restore.Add(page);
            }
        }

        /// <summary> Selects the tab page of the given connection type.</summary>
        public void _fd3e_(ComponentPropertiesDialog.StartTab tab) {
            // Only the OPC and DDE values change the visible page; any other StartTab leaves the
            // selection as it is. Neither the connection-type combo box nor the use flags change,
            // and any exception is swallowed.
            try {
                if (tab == ComponentPropertiesDialog.StartTab.OPC) this.connectionTabControl.SelectedTab = this.opcPage;
                if (tab == ComponentPropertiesDialog.StartTab.DDE) this.connectionTabControl.SelectedTab = this.ddePage;
            }
            catch {
            }
        }

        /// <summary> Disposes the removed tab pages.</summary>
        public void CleanupRestore() {
            // Pages that were put back into a tab control are taken off the list first, so only
            // pages that are still detached get disposed.
            try {
                foreach (TabPage page in opcPortsTabControl.TabPages)
                    if (restore.Contains(page)) restore.Remove(page);
                foreach (TabPage page in ddePortsTabControl.TabPages)
                    if (restore.Contains(page)) restore.Remove(page);
                // Disposes each remaining detached page; the list keeps its references afterward,
                // and any exception ends the loop without a report.
                foreach (TabPage page in restore) page.Dispose();
            }
            catch { }
        }

        #region "DDE v2 - address combo boxes"
        
        //We only need one event handler, because the combo boxes are decimal and we don't have to manage
        //different cable connections
        ///////////////////////////////////////////////////////////////////////////////
        private void OnDdeAddressChanged(object sender, System.EventArgs e) {
            // Any exception from the checks below is swallowed and leaves the addresses unchanged.
            try {
                // The three combos of one port share this handler, and the sender decides which
                // port's address is rebuilt from all three of its boxes.
                if (isUpdating == false) {
                    //We need the try catch, because for example sometimes the selected index of the 
                    //100 is 5 and the ddeHighComboBox1.SelectedIndex is -1
                    if (((sender == ddeHighComboBox1) 
                                || ((sender == ddeMidComboBox1) 
                                || (sender == ddeLowComboBox1))))
                        ddeAddress1 = ((((ddeHighComboBox1.SelectedIndex + 1) * 100) 
                                    + (ddeMidComboBox1.SelectedIndex * 10)) 
                                    + ddeLowComboBox1.SelectedIndex);
                    // High index +1 maps back to the shown digit 1 to 8, so high index 2 ("3"),
                    // mid index 5 and low index 1 give 300 + 50 + 1 = 351; a full selection ranges
                    // from 100 to 871.
                    if (((sender == ddeHighComboBox2) 
                                || ((sender == ddeMidComboBox2) 
                                || (sender == ddeLowComboBox2))))
                        ddeAddress2 = ((((ddeHighComboBox2.SelectedIndex + 1) * 100) 
                                    + (ddeMidComboBox2.SelectedIndex * 10)) 
                                    + ddeLowComboBox2.SelectedIndex);
                    // An unselected box adds its -1 index into the sum: high index 0, mid index 0
                    // and low -1 give 100 + 0 - 1 = 99.
                    if (((sender == ddeHighComboBox3) 
                                || ((sender == ddeMidComboBox3) 
                                || (sender == ddeLowComboBox3))))
                        ddeAddress3 = ((((ddeHighComboBox3.SelectedIndex + 1) * 100) 
                                    + (ddeMidComboBox3.SelectedIndex * 10)) 
                                    + ddeLowComboBox3.SelectedIndex);
                    // Port 4 follows the same formula, reading only the port 4 boxes.
                    if (((sender == ddeHighComboBox4) 
                                || ((sender == ddeMidComboBox4) 
                                || (sender == ddeLowComboBox4))))
                        ddeAddress4 = ((((ddeHighComboBox4.SelectedIndex + 1) * 100) 
                                    + (ddeMidComboBox4.SelectedIndex * 10)) 
                                    + ddeLowComboBox4.SelectedIndex);
                }
            }
            catch {
            }
        }
        
        ///////////////////////////////////////////////////////////////////////////////
        private void OnDdeFpcModeChanged(object sender, System.EventArgs e) {
            // Routes by sender to the FPC flag of the matching port; the four check boxes are
            // hidden in the designer.
            if ((sender == ddeFpcModeCheckBox1)) ddeFpcMode1 = ddeFpcModeCheckBox1.Checked;
            if ((sender == ddeFpcModeCheckBox2)) ddeFpcMode2 = ddeFpcModeCheckBox2.Checked;
            if ((sender == ddeFpcModeCheckBox3)) ddeFpcMode3 = ddeFpcModeCheckBox3.Checked;
            if ((sender == ddeFpcModeCheckBox4)) ddeFpcMode4 = ddeFpcModeCheckBox4.Checked;
        }
        #endregion
        
        ///////////////////////////////////////////////////////////////////////////////
        private void OnChangeDdeServerClick(object sender, System.EventArgs e) {
        }

        private void OnEventBufferChanged(object sender, EventArgs e)
        {
            // Mirrors the check box; the field starts true to match its initial checked state.
            enableEventBuffer = eventBufferCheckBox.Checked;
        }

        
        ///////////////////////////////////////////////////////////////////////////////
        protected override void Dispose(bool disposing) {
            // The components container is disposed only during explicit disposal, not when the
            // call comes from a finalizer, and the base class always runs afterward.
            if ((disposing 
                        && (components != null))) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region "Component Designer generated code"
        
        ///////////////////////////////////////////////////////////////////////////////
        private void InitializeComponent() {
            this.comPortComboBox = new System.Windows.Forms.ComboBox();
            this.detectProgressBar = new System.Windows.Forms.ProgressBar();
            this.easyPortNumberLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.detectEasyPortsButton = new System.Windows.Forms.Button();
            this.easyPortNumberComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.moduleNumberComboBox = new System.Windows.Forms.ComboBox();
            this.connectorColorGroupBox = new System.Windows.Forms.GroupBox();
            this.noConnectionLabel = new System.Windows.Forms.Label();
            this.connectionEstablishedLabel = new System.Windows.Forms.Label();
            this.disconnectedColorPicker = new LineCtrls.ColorPicker();
            this.connectedColorPicker = new LineCtrls.ColorPicker();
            this.opcPortsTabControl = new System.Windows.Forms.TabControl();
            this.opcPort1Page = new System.Windows.Forms.TabPage();
            this.opcItemLabel1 = new System.Windows.Forms.Label();
            this.opcServerLabel1 = new System.Windows.Forms.Label();
            this.browseOpcItemButton1 = new System.Windows.Forms.Button();
            this.browseOpcServerButton1 = new System.Windows.Forms.Button();
            this.opcItemTextBox1 = new System.Windows.Forms.TextBox();
            this.opcServerTextBox1 = new System.Windows.Forms.TextBox();
            this.opcPort2Page = new System.Windows.Forms.TabPage();
            this.opcItemLabel2 = new System.Windows.Forms.Label();
            this.opcServerLabel2 = new System.Windows.Forms.Label();
            this.browseOpcItemButton2 = new System.Windows.Forms.Button();
            this.browseOpcServerButton2 = new System.Windows.Forms.Button();
            this.opcItemTextBox2 = new System.Windows.Forms.TextBox();
            this.opcServerTextBox2 = new System.Windows.Forms.TextBox();
            this.opcPort3Page = new System.Windows.Forms.TabPage();
            this.opcItemLabel3 = new System.Windows.Forms.Label();
            this.opcServerLabel3 = new System.Windows.Forms.Label();
            this.browseOpcItemButton3 = new System.Windows.Forms.Button();
            this.browseOpcServerButton3 = new System.Windows.Forms.Button();
            this.opcItemTextBox3 = new System.Windows.Forms.TextBox();
            this.opcServerTextBox3 = new System.Windows.Forms.TextBox();
            this.opcPort4Page = new System.Windows.Forms.TabPage();
            this.opcItemLabel4 = new System.Windows.Forms.Label();
            this.opcServerLabel4 = new System.Windows.Forms.Label();
            this.browseOpcItemButton4 = new System.Windows.Forms.Button();
            this.browseOpcServerButton4 = new System.Windows.Forms.Button();
            this.opcItemTextBox4 = new System.Windows.Forms.TextBox();
            this.opcServerTextBox4 = new System.Windows.Forms.TextBox();
            this.invertSignalCheckBox = new System.Windows.Forms.CheckBox();
            this.detectWorker = new System.ComponentModel.BackgroundWorker();
            this.voltageRangeComboBox = new System.Windows.Forms.ComboBox();
            this.voltageRangeGroupBox = new System.Windows.Forms.GroupBox();
            this.connectionTabControl = new System.Windows.Forms.TabControl();
            this.comPage = new System.Windows.Forms.TabPage();
            this.eventBufferCheckBox = new System.Windows.Forms.CheckBox();
            this.opcPage = new System.Windows.Forms.TabPage();
            this.ddePage = new System.Windows.Forms.TabPage();
            this.changeDdeServerButton = new System.Windows.Forms.Button();
            this.ddeServerLabel = new System.Windows.Forms.Label();
            this.ddeServerTextBox = new System.Windows.Forms.TextBox();
            this.ddePortsTabControl = new System.Windows.Forms.TabControl();
            this.ddePort1Page = new System.Windows.Forms.TabPage();
            this.ddeTopicLabel1 = new System.Windows.Forms.Label();
            this.ddeTopicTextBox1 = new System.Windows.Forms.TextBox();
            this.ddeFpcModeCheckBox1 = new System.Windows.Forms.CheckBox();
            this.ddeLowComboBox1 = new System.Windows.Forms.ComboBox();
            this.ddeMidComboBox1 = new System.Windows.Forms.ComboBox();
            this.ddeHighComboBox1 = new System.Windows.Forms.ComboBox();
            this.ddeItemLabel1 = new System.Windows.Forms.Label();
            this.ddeItemTextBox1 = new System.Windows.Forms.TextBox();
            this.ddePort2Page = new System.Windows.Forms.TabPage();
            this.ddeTopicLabel2 = new System.Windows.Forms.Label();
            this.ddeTopicTextBox2 = new System.Windows.Forms.TextBox();
            this.ddeFpcModeCheckBox2 = new System.Windows.Forms.CheckBox();
            this.ddeLowComboBox2 = new System.Windows.Forms.ComboBox();
            this.ddeMidComboBox2 = new System.Windows.Forms.ComboBox();
            this.ddeHighComboBox2 = new System.Windows.Forms.ComboBox();
            this.ddeItemLabel2 = new System.Windows.Forms.Label();
            this.ddeItemTextBox2 = new System.Windows.Forms.TextBox();
            this.ddePort3Page = new System.Windows.Forms.TabPage();
            this.ddeTopicLabel3 = new System.Windows.Forms.Label();
            this.ddeTopicTextBox3 = new System.Windows.Forms.TextBox();
            this.ddeFpcModeCheckBox3 = new System.Windows.Forms.CheckBox();
            this.ddeLowComboBox3 = new System.Windows.Forms.ComboBox();
            this.ddeMidComboBox3 = new System.Windows.Forms.ComboBox();
            this.ddeHighComboBox3 = new System.Windows.Forms.ComboBox();
            this.ddeItemLabel3 = new System.Windows.Forms.Label();
            this.ddeItemTextBox3 = new System.Windows.Forms.TextBox();
            this.ddePort4Page = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.ddeTopicTextBox4 = new System.Windows.Forms.TextBox();
            this.ddeFpcModeCheckBox4 = new System.Windows.Forms.CheckBox();
            this.ddeLowComboBox4 = new System.Windows.Forms.ComboBox();
            this.ddeMidComboBox4 = new System.Windows.Forms.ComboBox();
            this.ddeHighComboBox4 = new System.Windows.Forms.ComboBox();
            this.ddeItemLabel4 = new System.Windows.Forms.Label();
            this.ddeItemTextBox4 = new System.Windows.Forms.TextBox();
            this.connectViaLabel = new System.Windows.Forms.Label();
            this.connectionTypeComboBox = new System.Windows.Forms.ComboBox();
            this.connectorColorGroupBox.SuspendLayout();
            this.opcPortsTabControl.SuspendLayout();
            this.opcPort1Page.SuspendLayout();
            this.opcPort2Page.SuspendLayout();
            this.opcPort3Page.SuspendLayout();
            this.opcPort4Page.SuspendLayout();
            this.voltageRangeGroupBox.SuspendLayout();
            this.connectionTabControl.SuspendLayout();
            this.comPage.SuspendLayout();
            this.opcPage.SuspendLayout();
            this.ddePage.SuspendLayout();
            this.ddePortsTabControl.SuspendLayout();
            this.ddePort1Page.SuspendLayout();
            this.ddePort2Page.SuspendLayout();
            this.ddePort3Page.SuspendLayout();
            this.ddePort4Page.SuspendLayout();
            this.SuspendLayout();
            // 
            // comPortComboBox
            // 
            this.comPortComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comPortComboBox.DropDownHeight = 250;
            this.comPortComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comPortComboBox.FormattingEnabled = true;
            this.comPortComboBox.IntegralHeight = false;
            this.comPortComboBox.Location = new System.Drawing.Point(154, 24);
            this.comPortComboBox.Name = "comPortComboBox";
            this.comPortComboBox.Size = new System.Drawing.Size(194, 21);
            this.comPortComboBox.TabIndex = 1;
            this.comPortComboBox.SelectedIndexChanged += new System.EventHandler(this.OnComPortChanged);
            // 
            // detectProgressBar
            // 
            this.detectProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.detectProgressBar.Location = new System.Drawing.Point(356, 51);
            this.detectProgressBar.Maximum = 255;
            this.detectProgressBar.Name = "detectProgressBar";
            this.detectProgressBar.Size = new System.Drawing.Size(145, 15);
            this.detectProgressBar.TabIndex = 5;
            this.detectProgressBar.Visible = false;
            // 
            // easyPortNumberLabel
            // 
            this.easyPortNumberLabel.AutoSize = true;
            this.easyPortNumberLabel.Location = new System.Drawing.Point(6, 54);
            this.easyPortNumberLabel.Name = "easyPortNumberLabel";
            this.easyPortNumberLabel.Size = new System.Drawing.Size(112, 13);
            this.easyPortNumberLabel.TabIndex = 3;
            this.easyPortNumberLabel.Text = "~EasyPortPortNumber";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "~SerialCOMPortNumber";
            // 
            // detectEasyPortsButton
            // 
            this.detectEasyPortsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.detectEasyPortsButton.Location = new System.Drawing.Point(356, 22);
            this.detectEasyPortsButton.Name = "detectEasyPortsButton";
            this.detectEasyPortsButton.Size = new System.Drawing.Size(145, 23);
            this.detectEasyPortsButton.TabIndex = 2;
            this.detectEasyPortsButton.Text = "~ButtonDetectEasyPorts";
            this.detectEasyPortsButton.UseVisualStyleBackColor = true;
            this.detectEasyPortsButton.Click += new System.EventHandler(this.OnDetectEasyPortsClick);
            // 
            // easyPortNumberComboBox
            // 
            this.easyPortNumberComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.easyPortNumberComboBox.FormattingEnabled = true;
            this.easyPortNumberComboBox.Location = new System.Drawing.Point(154, 51);
            this.easyPortNumberComboBox.Name = "easyPortNumberComboBox";
            this.easyPortNumberComboBox.Size = new System.Drawing.Size(79, 21);
            this.easyPortNumberComboBox.TabIndex = 4;
            this.easyPortNumberComboBox.SelectedIndexChanged += new System.EventHandler(this.OnEasyPortNumberChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(128, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "~EasyPortModuleNumber";
            // 
            // moduleNumberComboBox
            // 
            this.moduleNumberComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.moduleNumberComboBox.FormattingEnabled = true;
            this.moduleNumberComboBox.Items.AddRange(new object[] {
                        "1"});
            this.moduleNumberComboBox.Location = new System.Drawing.Point(154, 78);
            this.moduleNumberComboBox.Name = "moduleNumberComboBox";
            this.moduleNumberComboBox.Size = new System.Drawing.Size(55, 21);
            this.moduleNumberComboBox.TabIndex = 7;
            this.moduleNumberComboBox.SelectedIndexChanged += new System.EventHandler(this.OnModuleNumberChanged);
            // 
            // connectorColorGroupBox
            // 
            this.connectorColorGroupBox.Controls.Add(this.noConnectionLabel);
            this.connectorColorGroupBox.Controls.Add(this.connectionEstablishedLabel);
            this.connectorColorGroupBox.Controls.Add(this.disconnectedColorPicker);
            this.connectorColorGroupBox.Controls.Add(this.connectedColorPicker);
            this.connectorColorGroupBox.Location = new System.Drawing.Point(3, 216);
            this.connectorColorGroupBox.Name = "connectorColorGroupBox";
            this.connectorColorGroupBox.Size = new System.Drawing.Size(345, 77);
            this.connectorColorGroupBox.TabIndex = 2;
            this.connectorColorGroupBox.TabStop = false;
            this.connectorColorGroupBox.Text = "~LabelConnectorColor";
            // 
            // noConnectionLabel
            // 
            this.noConnectionLabel.AutoSize = true;
            this.noConnectionLabel.Location = new System.Drawing.Point(6, 54);
            this.noConnectionLabel.Name = "noConnectionLabel";
            this.noConnectionLabel.Size = new System.Drawing.Size(124, 13);
            this.noConnectionLabel.TabIndex = 2;
            this.noConnectionLabel.Text = "~NoEasyPortConnection";
            // 
            // connectionEstablishedLabel
            // 
            this.connectionEstablishedLabel.AutoSize = true;
            this.connectionEstablishedLabel.Location = new System.Drawing.Point(6, 27);
            this.connectionEstablishedLabel.Name = "connectionEstablishedLabel";
            this.connectionEstablishedLabel.Size = new System.Drawing.Size(164, 13);
            this.connectionEstablishedLabel.TabIndex = 0;
            this.connectionEstablishedLabel.Text = "~EasyPortConnectionEstablished";
            // 
            // disconnectedColorPicker
            // 
            this.disconnectedColorPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.disconnectedColorPicker.color = System.Drawing.Color.Black;
            this.disconnectedColorPicker.Location = new System.Drawing.Point(211, 46);
            this.disconnectedColorPicker.Name = "disconnectedColorPicker";
            this.disconnectedColorPicker.Size = new System.Drawing.Size(128, 21);
            this.disconnectedColorPicker.TabIndex = 3;
            this.disconnectedColorPicker.ValueChanged += new System.EventHandler(this.OnDisconnectedColorChanged);
            // 
            // connectedColorPicker
            // 
            this.connectedColorPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.connectedColorPicker.color = System.Drawing.Color.Black;
            this.connectedColorPicker.Location = new System.Drawing.Point(211, 19);
            this.connectedColorPicker.Name = "connectedColorPicker";
            this.connectedColorPicker.Size = new System.Drawing.Size(128, 21);
            this.connectedColorPicker.TabIndex = 1;
            this.connectedColorPicker.ValueChanged += new System.EventHandler(this.OnConnectedColorChanged);
            // 
            // opcPortsTabControl
            // 
            this.opcPortsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.opcPortsTabControl.Controls.Add(this.opcPort1Page);
            this.opcPortsTabControl.Controls.Add(this.opcPort2Page);
            this.opcPortsTabControl.Controls.Add(this.opcPort3Page);
            this.opcPortsTabControl.Controls.Add(this.opcPort4Page);
            this.opcPortsTabControl.Location = new System.Drawing.Point(5, 12);
            this.opcPortsTabControl.Name = "opcPortsTabControl";
            this.opcPortsTabControl.SelectedIndex = 0;
            this.opcPortsTabControl.Size = new System.Drawing.Size(495, 90);
            this.opcPortsTabControl.TabIndex = 7;
            // 
            // opcPort1Page
            // 
            this.opcPort1Page.Controls.Add(this.opcItemLabel1);
            this.opcPort1Page.Controls.Add(this.opcServerLabel1);
            this.opcPort1Page.Controls.Add(this.browseOpcItemButton1);
            this.opcPort1Page.Controls.Add(this.browseOpcServerButton1);
            this.opcPort1Page.Controls.Add(this.opcItemTextBox1);
            this.opcPort1Page.Controls.Add(this.opcServerTextBox1);
            this.opcPort1Page.Location = new System.Drawing.Point(4, 22);
            this.opcPort1Page.Name = "opcPort1Page";
            this.opcPort1Page.Padding = new System.Windows.Forms.Padding(3);
            this.opcPort1Page.Size = new System.Drawing.Size(487, 64);
            this.opcPort1Page.TabIndex = 0;
            this.opcPort1Page.Text = "Port 1";
            this.opcPort1Page.UseVisualStyleBackColor = true;
            // 
            // opcItemLabel1
            // 
            this.opcItemLabel1.AutoSize = true;
            this.opcItemLabel1.Location = new System.Drawing.Point(6, 40);
            this.opcItemLabel1.Name = "opcItemLabel1";
            this.opcItemLabel1.Size = new System.Drawing.Size(84, 13);
            this.opcItemLabel1.TabIndex = 10;
            this.opcItemLabel1.Text = "~OPCItemName";
            // 
            // opcServerLabel1
            // 
            this.opcServerLabel1.AutoSize = true;
            this.opcServerLabel1.Location = new System.Drawing.Point(6, 11);
            this.opcServerLabel1.Name = "opcServerLabel1";
            this.opcServerLabel1.Size = new System.Drawing.Size(95, 13);
            this.opcServerLabel1.TabIndex = 7;
            this.opcServerLabel1.Text = "~OPCServerName";
            // 
            // browseOpcItemButton1
            // 
            this.browseOpcItemButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseOpcItemButton1.Location = new System.Drawing.Point(348, 35);
            this.browseOpcItemButton1.Name = "browseOpcItemButton1";
            this.browseOpcItemButton1.Size = new System.Drawing.Size(133, 23);
            this.browseOpcItemButton1.TabIndex = 12;
            this.browseOpcItemButton1.Text = "~ButtonBrowse";
            this.browseOpcItemButton1.UseVisualStyleBackColor = true;
            this.browseOpcItemButton1.Click += new System.EventHandler(this.OnBrowseOpcItemClick);
            // 
            // browseOpcServerButton1
            // 
            this.browseOpcServerButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseOpcServerButton1.Location = new System.Drawing.Point(348, 6);
            this.browseOpcServerButton1.Name = "browseOpcServerButton1";
            this.browseOpcServerButton1.Size = new System.Drawing.Size(133, 23);
            this.browseOpcServerButton1.TabIndex = 9;
            this.browseOpcServerButton1.Text = "~ButtonBrowse";
            this.browseOpcServerButton1.UseVisualStyleBackColor = true;
            this.browseOpcServerButton1.Click += new System.EventHandler(this.OnBrowseOpcServerClick);
            // 
            // opcItemTextBox1
            // 
            this.opcItemTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.opcItemTextBox1.Location = new System.Drawing.Point(128, 37);
            this.opcItemTextBox1.Name = "opcItemTextBox1";
            this.opcItemTextBox1.Size = new System.Drawing.Size(214, 20);
            this.opcItemTextBox1.TabIndex = 11;
            this.opcItemTextBox1.TextChanged += new System.EventHandler(this.OnOpcItemTextChanged);
            // 
            // opcServerTextBox1
            // 
            this.opcServerTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.opcServerTextBox1.Location = new System.Drawing.Point(128, 8);
            this.opcServerTextBox1.Name = "opcServerTextBox1";
            this.opcServerTextBox1.Size = new System.Drawing.Size(214, 20);
            this.opcServerTextBox1.TabIndex = 8;
            this.opcServerTextBox1.TextChanged += new System.EventHandler(this.OnOpcServerTextChanged);
            // 
            // opcPort2Page
            // 
            this.opcPort2Page.Controls.Add(this.opcItemLabel2);
            this.opcPort2Page.Controls.Add(this.opcServerLabel2);
            this.opcPort2Page.Controls.Add(this.browseOpcItemButton2);
            this.opcPort2Page.Controls.Add(this.browseOpcServerButton2);
            this.opcPort2Page.Controls.Add(this.opcItemTextBox2);
            this.opcPort2Page.Controls.Add(this.opcServerTextBox2);
            this.opcPort2Page.Location = new System.Drawing.Point(4, 22);
            this.opcPort2Page.Name = "opcPort2Page";
            this.opcPort2Page.Padding = new System.Windows.Forms.Padding(3);
            this.opcPort2Page.Size = new System.Drawing.Size(487, 64);
            this.opcPort2Page.TabIndex = 1;
            this.opcPort2Page.Text = "Port 2";
            this.opcPort2Page.UseVisualStyleBackColor = true;
            // 
            // opcItemLabel2
            // 
            this.opcItemLabel2.AutoSize = true;
            this.opcItemLabel2.Location = new System.Drawing.Point(6, 40);
            this.opcItemLabel2.Name = "opcItemLabel2";
            this.opcItemLabel2.Size = new System.Drawing.Size(84, 13);
            this.opcItemLabel2.TabIndex = 16;
            this.opcItemLabel2.Text = "~OPCItemName";
            // 
            // opcServerLabel2
            // 
            this.opcServerLabel2.AutoSize = true;
            this.opcServerLabel2.Location = new System.Drawing.Point(6, 11);
            this.opcServerLabel2.Name = "opcServerLabel2";
            this.opcServerLabel2.Size = new System.Drawing.Size(95, 13);
            this.opcServerLabel2.TabIndex = 13;
            this.opcServerLabel2.Text = "~OPCServerName";
            // 
            // browseOpcItemButton2
            // 
            this.browseOpcItemButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseOpcItemButton2.Location = new System.Drawing.Point(348, 35);
            this.browseOpcItemButton2.Name = "browseOpcItemButton2";
            this.browseOpcItemButton2.Size = new System.Drawing.Size(133, 23);
            this.browseOpcItemButton2.TabIndex = 18;
            this.browseOpcItemButton2.Text = "~ButtonBrowse";
            this.browseOpcItemButton2.UseVisualStyleBackColor = true;
            this.browseOpcItemButton2.Click += new System.EventHandler(this.OnBrowseOpcItemClick);
            // 
            // browseOpcServerButton2
            // 
            this.browseOpcServerButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseOpcServerButton2.Location = new System.Drawing.Point(348, 6);
            this.browseOpcServerButton2.Name = "browseOpcServerButton2";
            this.browseOpcServerButton2.Size = new System.Drawing.Size(133, 23);
            this.browseOpcServerButton2.TabIndex = 15;
            this.browseOpcServerButton2.Text = "~ButtonBrowse";
            this.browseOpcServerButton2.UseVisualStyleBackColor = true;
            this.browseOpcServerButton2.Click += new System.EventHandler(this.OnBrowseOpcServerClick);
            // 
            // opcItemTextBox2
            // 
            this.opcItemTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.opcItemTextBox2.Location = new System.Drawing.Point(128, 37);
            this.opcItemTextBox2.Name = "opcItemTextBox2";
            this.opcItemTextBox2.Size = new System.Drawing.Size(214, 20);
            this.opcItemTextBox2.TabIndex = 17;
            this.opcItemTextBox2.TextChanged += new System.EventHandler(this.OnOpcItemTextChanged);
            // 
            // opcServerTextBox2
            // 
            this.opcServerTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.opcServerTextBox2.Location = new System.Drawing.Point(128, 8);
            this.opcServerTextBox2.Name = "opcServerTextBox2";
            this.opcServerTextBox2.Size = new System.Drawing.Size(214, 20);
            this.opcServerTextBox2.TabIndex = 14;
            this.opcServerTextBox2.TextChanged += new System.EventHandler(this.OnOpcServerTextChanged);
            // 
            // opcPort3Page
            // 
            this.opcPort3Page.Controls.Add(this.opcItemLabel3);
            this.opcPort3Page.Controls.Add(this.opcServerLabel3);
            this.opcPort3Page.Controls.Add(this.browseOpcItemButton3);
            this.opcPort3Page.Controls.Add(this.browseOpcServerButton3);
            this.opcPort3Page.Controls.Add(this.opcItemTextBox3);
            this.opcPort3Page.Controls.Add(this.opcServerTextBox3);
            this.opcPort3Page.Location = new System.Drawing.Point(4, 22);
            this.opcPort3Page.Name = "opcPort3Page";
            this.opcPort3Page.Size = new System.Drawing.Size(487, 64);
            this.opcPort3Page.TabIndex = 2;
            this.opcPort3Page.Text = "Port 3";
            this.opcPort3Page.UseVisualStyleBackColor = true;
            // 
            // opcItemLabel3
            // 
            this.opcItemLabel3.AutoSize = true;
            this.opcItemLabel3.Location = new System.Drawing.Point(6, 40);
            this.opcItemLabel3.Name = "opcItemLabel3";
            this.opcItemLabel3.Size = new System.Drawing.Size(84, 13);
            this.opcItemLabel3.TabIndex = 16;
            this.opcItemLabel3.Text = "~OPCItemName";
            // 
            // opcServerLabel3
            // 
            this.opcServerLabel3.AutoSize = true;
            this.opcServerLabel3.Location = new System.Drawing.Point(6, 11);
            this.opcServerLabel3.Name = "opcServerLabel3";
            this.opcServerLabel3.Size = new System.Drawing.Size(95, 13);
            this.opcServerLabel3.TabIndex = 13;
            this.opcServerLabel3.Text = "~OPCServerName";
            // 
            // browseOpcItemButton3
            // 
            this.browseOpcItemButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseOpcItemButton3.Location = new System.Drawing.Point(348, 35);
            this.browseOpcItemButton3.Name = "browseOpcItemButton3";
            this.browseOpcItemButton3.Size = new System.Drawing.Size(133, 23);
            this.browseOpcItemButton3.TabIndex = 18;
            this.browseOpcItemButton3.Text = "~ButtonBrowse";
            this.browseOpcItemButton3.UseVisualStyleBackColor = true;
            this.browseOpcItemButton3.Click += new System.EventHandler(this.OnBrowseOpcItemClick);
            // 
            // browseOpcServerButton3
            // 
            this.browseOpcServerButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseOpcServerButton3.Location = new System.Drawing.Point(348, 6);
            this.browseOpcServerButton3.Name = "browseOpcServerButton3";
            this.browseOpcServerButton3.Size = new System.Drawing.Size(133, 23);
            this.browseOpcServerButton3.TabIndex = 15;
            this.browseOpcServerButton3.Text = "~ButtonBrowse";
            this.browseOpcServerButton3.UseVisualStyleBackColor = true;
            this.browseOpcServerButton3.Click += new System.EventHandler(this.OnBrowseOpcServerClick);
            // 
            // opcItemTextBox3
            // 
            this.opcItemTextBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.opcItemTextBox3.Location = new System.Drawing.Point(128, 37);
            this.opcItemTextBox3.Name = "opcItemTextBox3";
            this.opcItemTextBox3.Size = new System.Drawing.Size(214, 20);
            this.opcItemTextBox3.TabIndex = 17;
            this.opcItemTextBox3.TextChanged += new System.EventHandler(this.OnOpcItemTextChanged);
            // 
            // opcServerTextBox3
            // 
            this.opcServerTextBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.opcServerTextBox3.Location = new System.Drawing.Point(128, 8);
            this.opcServerTextBox3.Name = "opcServerTextBox3";
            this.opcServerTextBox3.Size = new System.Drawing.Size(214, 20);
            this.opcServerTextBox3.TabIndex = 14;
            this.opcServerTextBox3.TextChanged += new System.EventHandler(this.OnOpcServerTextChanged);
            // 
            // opcPort4Page
            // 
            this.opcPort4Page.Controls.Add(this.opcItemLabel4);
            this.opcPort4Page.Controls.Add(this.opcServerLabel4);
            this.opcPort4Page.Controls.Add(this.browseOpcItemButton4);
            this.opcPort4Page.Controls.Add(this.browseOpcServerButton4);
            this.opcPort4Page.Controls.Add(this.opcItemTextBox4);
            this.opcPort4Page.Controls.Add(this.opcServerTextBox4);
            this.opcPort4Page.Location = new System.Drawing.Point(4, 22);
            this.opcPort4Page.Name = "opcPort4Page";
            this.opcPort4Page.Size = new System.Drawing.Size(487, 64);
            this.opcPort4Page.TabIndex = 3;
            this.opcPort4Page.Text = "Port 4";
            this.opcPort4Page.UseVisualStyleBackColor = true;
            // 
            // opcItemLabel4
            // 
            this.opcItemLabel4.AutoSize = true;
            this.opcItemLabel4.Location = new System.Drawing.Point(6, 40);
            this.opcItemLabel4.Name = "opcItemLabel4";
            this.opcItemLabel4.Size = new System.Drawing.Size(84, 13);
            this.opcItemLabel4.TabIndex = 16;
            this.opcItemLabel4.Text = "~OPCItemName";
            // 
            // opcServerLabel4
            // 
            this.opcServerLabel4.AutoSize = true;
            this.opcServerLabel4.Location = new System.Drawing.Point(6, 11);
            this.opcServerLabel4.Name = "opcServerLabel4";
            this.opcServerLabel4.Size = new System.Drawing.Size(95, 13);
            this.opcServerLabel4.TabIndex = 13;
            this.opcServerLabel4.Text = "~OPCServerName";
            // 
            // browseOpcItemButton4
            // 
            this.browseOpcItemButton4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseOpcItemButton4.Location = new System.Drawing.Point(348, 35);
            this.browseOpcItemButton4.Name = "browseOpcItemButton4";
            this.browseOpcItemButton4.Size = new System.Drawing.Size(133, 23);
            this.browseOpcItemButton4.TabIndex = 18;
            this.browseOpcItemButton4.Text = "~ButtonBrowse";
            this.browseOpcItemButton4.UseVisualStyleBackColor = true;
            this.browseOpcItemButton4.Click += new System.EventHandler(this.OnBrowseOpcItemClick);
            // 
            // browseOpcServerButton4
            // 
            this.browseOpcServerButton4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseOpcServerButton4.Location = new System.Drawing.Point(348, 6);
            this.browseOpcServerButton4.Name = "browseOpcServerButton4";
            this.browseOpcServerButton4.Size = new System.Drawing.Size(133, 23);
            this.browseOpcServerButton4.TabIndex = 15;
            this.browseOpcServerButton4.Text = "~ButtonBrowse";
            this.browseOpcServerButton4.UseVisualStyleBackColor = true;
            this.browseOpcServerButton4.Click += new System.EventHandler(this.OnBrowseOpcServerClick);
            // 
            // opcItemTextBox4
            // 
            this.opcItemTextBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.opcItemTextBox4.Location = new System.Drawing.Point(128, 37);
            this.opcItemTextBox4.Name = "opcItemTextBox4";
            this.opcItemTextBox4.Size = new System.Drawing.Size(214, 20);
            this.opcItemTextBox4.TabIndex = 17;
            this.opcItemTextBox4.TextChanged += new System.EventHandler(this.OnOpcItemTextChanged);
            // 
            // opcServerTextBox4
            // 
            this.opcServerTextBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.opcServerTextBox4.Location = new System.Drawing.Point(128, 8);
            this.opcServerTextBox4.Name = "opcServerTextBox4";
            this.opcServerTextBox4.Size = new System.Drawing.Size(214, 20);
            this.opcServerTextBox4.TabIndex = 14;
            this.opcServerTextBox4.TextChanged += new System.EventHandler(this.OnOpcServerTextChanged);
            // 
            // invertSignalCheckBox
            // 
            this.invertSignalCheckBox.Location = new System.Drawing.Point(359, 276);
            this.invertSignalCheckBox.Name = "invertSignalCheckBox";
            this.invertSignalCheckBox.Size = new System.Drawing.Size(30, 17);
            this.invertSignalCheckBox.TabIndex = 3;
            this.invertSignalCheckBox.Text = "~OptionInvertDigitalSignal";
            this.invertSignalCheckBox.UseVisualStyleBackColor = true;
            this.invertSignalCheckBox.Visible = false;
            this.invertSignalCheckBox.CheckedChanged += new System.EventHandler(this.OnInvertSignalChanged);
            // 
            // detectWorker
            // 
            this.detectWorker.WorkerReportsProgress = true;
            this.detectWorker.WorkerSupportsCancellation = true;
            this.detectWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnDetectWorkerDoWork);
            this.detectWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnDetectWorkerProgress);
            this.detectWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnDetectWorkerCompleted);
            // 
            // voltageRangeComboBox
            // 
            this.voltageRangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.voltageRangeComboBox.FormattingEnabled = true;
            this.voltageRangeComboBox.Items.AddRange(new object[] {
                        "     0V ... 10 V",
                        "-10 V ... 10 V"});
            this.voltageRangeComboBox.Location = new System.Drawing.Point(6, 19);
            this.voltageRangeComboBox.Name = "voltageRangeComboBox";
            this.voltageRangeComboBox.Size = new System.Drawing.Size(144, 21);
            this.voltageRangeComboBox.TabIndex = 6;
            this.voltageRangeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnVoltageRangeChanged);
            // 
            // voltageRangeGroupBox
            // 
            this.voltageRangeGroupBox.Controls.Add(this.voltageRangeComboBox);
            this.voltageRangeGroupBox.Location = new System.Drawing.Point(354, 216);
            this.voltageRangeGroupBox.Name = "voltageRangeGroupBox";
            this.voltageRangeGroupBox.Size = new System.Drawing.Size(156, 46);
            this.voltageRangeGroupBox.TabIndex = 7;
            this.voltageRangeGroupBox.TabStop = false;
            this.voltageRangeGroupBox.Text = "~LabelVoltageRange";
            // 
            // connectionTabControl
            // 
            this.connectionTabControl.Controls.Add(this.comPage);
            this.connectionTabControl.Controls.Add(this.opcPage);
            this.connectionTabControl.Controls.Add(this.ddePage);
            this.connectionTabControl.Location = new System.Drawing.Point(0, 38);
            this.connectionTabControl.Name = "connectionTabControl";
            this.connectionTabControl.SelectedIndex = 0;
            this.connectionTabControl.Size = new System.Drawing.Size(513, 172);
            this.connectionTabControl.TabIndex = 8;
            // 
            // comPage
            // 
            this.comPage.Controls.Add(this.eventBufferCheckBox);
            this.comPage.Controls.Add(this.detectProgressBar);
            this.comPage.Controls.Add(this.label1);
            this.comPage.Controls.Add(this.easyPortNumberLabel);
            this.comPage.Controls.Add(this.label3);
            this.comPage.Controls.Add(this.comPortComboBox);
            this.comPage.Controls.Add(this.moduleNumberComboBox);
            this.comPage.Controls.Add(this.easyPortNumberComboBox);
            this.comPage.Controls.Add(this.detectEasyPortsButton);
            this.comPage.Location = new System.Drawing.Point(4, 22);
            this.comPage.Name = "comPage";
            this.comPage.Padding = new System.Windows.Forms.Padding(3);
            this.comPage.Size = new System.Drawing.Size(505, 146);
            this.comPage.TabIndex = 0;
            this.comPage.Text = "COM";
            this.comPage.UseVisualStyleBackColor = true;
            // 
            // eventBufferCheckBox
            // 
            this.eventBufferCheckBox.AutoSize = true;
            this.eventBufferCheckBox.Checked = true;
            this.eventBufferCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.eventBufferCheckBox.Location = new System.Drawing.Point(9, 109);
            this.eventBufferCheckBox.Name = "eventBufferCheckBox";
            this.eventBufferCheckBox.Size = new System.Drawing.Size(153, 17);
            this.eventBufferCheckBox.TabIndex = 8;
            this.eventBufferCheckBox.Text = "~OptionEnableEventBuffer";
            this.eventBufferCheckBox.UseVisualStyleBackColor = true;
            this.eventBufferCheckBox.CheckedChanged += new System.EventHandler(this.OnEventBufferChanged);
            // 
            // opcPage
            // 
            this.opcPage.Controls.Add(this.opcPortsTabControl);
            this.opcPage.Location = new System.Drawing.Point(4, 22);
            this.opcPage.Name = "opcPage";
            this.opcPage.Padding = new System.Windows.Forms.Padding(3);
            this.opcPage.Size = new System.Drawing.Size(505, 146);
            this.opcPage.TabIndex = 1;
            this.opcPage.Text = "OPC";
            this.opcPage.UseVisualStyleBackColor = true;
            // 
            // ddePage
            // 
            this.ddePage.Controls.Add(this.changeDdeServerButton);
            this.ddePage.Controls.Add(this.ddeServerLabel);
            this.ddePage.Controls.Add(this.ddeServerTextBox);
            this.ddePage.Controls.Add(this.ddePortsTabControl);
            this.ddePage.Location = new System.Drawing.Point(4, 22);
            this.ddePage.Name = "ddePage";
            this.ddePage.Size = new System.Drawing.Size(505, 146);
            this.ddePage.TabIndex = 2;
            this.ddePage.Text = "DDE";
            this.ddePage.UseVisualStyleBackColor = true;
            // 
            // changeDdeServerButton
            // 
            this.changeDdeServerButton.Location = new System.Drawing.Point(263, 8);
            this.changeDdeServerButton.Name = "changeDdeServerButton";
            this.changeDdeServerButton.Size = new System.Drawing.Size(237, 23);
            this.changeDdeServerButton.TabIndex = 11;
            this.changeDdeServerButton.Text = "~ButtonChangeGlobalDDEServerName";
            this.changeDdeServerButton.UseVisualStyleBackColor = true;
            this.changeDdeServerButton.Click += new System.EventHandler(this.OnChangeDdeServerClick);
            // 
            // ddeServerLabel
            // 
            this.ddeServerLabel.AutoSize = true;
            this.ddeServerLabel.Location = new System.Drawing.Point(6, 13);
            this.ddeServerLabel.Name = "ddeServerLabel";
            this.ddeServerLabel.Size = new System.Drawing.Size(96, 13);
            this.ddeServerLabel.TabIndex = 9;
            this.ddeServerLabel.Text = "~DDEServerName";
            // 
            // ddeServerTextBox
            // 
            this.ddeServerTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ddeServerTextBox.Location = new System.Drawing.Point(108, 10);
            this.ddeServerTextBox.Name = "ddeServerTextBox";
            this.ddeServerTextBox.ReadOnly = true;
            this.ddeServerTextBox.Size = new System.Drawing.Size(149, 20);
            this.ddeServerTextBox.TabIndex = 10;
            // 
            // ddePortsTabControl
            // 
            this.ddePortsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ddePortsTabControl.Controls.Add(this.ddePort1Page);
            this.ddePortsTabControl.Controls.Add(this.ddePort2Page);
            this.ddePortsTabControl.Controls.Add(this.ddePort3Page);
            this.ddePortsTabControl.Controls.Add(this.ddePort4Page);
            this.ddePortsTabControl.Location = new System.Drawing.Point(5, 37);
            this.ddePortsTabControl.Name = "ddePortsTabControl";
            this.ddePortsTabControl.SelectedIndex = 0;
            this.ddePortsTabControl.Size = new System.Drawing.Size(495, 102);
            this.ddePortsTabControl.TabIndex = 8;
            // 
            // ddePort1Page
            // 
            this.ddePort1Page.Controls.Add(this.ddeTopicLabel1);
            this.ddePort1Page.Controls.Add(this.ddeTopicTextBox1);
            this.ddePort1Page.Controls.Add(this.ddeFpcModeCheckBox1);
            this.ddePort1Page.Controls.Add(this.ddeLowComboBox1);
            this.ddePort1Page.Controls.Add(this.ddeMidComboBox1);
            this.ddePort1Page.Controls.Add(this.ddeHighComboBox1);
            this.ddePort1Page.Controls.Add(this.ddeItemLabel1);
            this.ddePort1Page.Controls.Add(this.ddeItemTextBox1);
            this.ddePort1Page.Location = new System.Drawing.Point(4, 22);
            this.ddePort1Page.Name = "ddePort1Page";
            this.ddePort1Page.Padding = new System.Windows.Forms.Padding(3);
            this.ddePort1Page.Size = new System.Drawing.Size(487, 76);
            this.ddePort1Page.TabIndex = 0;
            this.ddePort1Page.Text = "Port 1";
            this.ddePort1Page.UseVisualStyleBackColor = true;
            // 
            // ddeTopicLabel1
            // 
            this.ddeTopicLabel1.AutoSize = true;
            this.ddeTopicLabel1.Location = new System.Drawing.Point(6, 16);
            this.ddeTopicLabel1.Name = "ddeTopicLabel1";
            this.ddeTopicLabel1.Size = new System.Drawing.Size(92, 13);
            this.ddeTopicLabel1.TabIndex = 13;
            this.ddeTopicLabel1.Text = "~DDETopicName";
            // 
            // ddeTopicTextBox1
            // 
            this.ddeTopicTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ddeTopicTextBox1.Location = new System.Drawing.Point(115, 13);
            this.ddeTopicTextBox1.Name = "ddeTopicTextBox1";
            this.ddeTopicTextBox1.Size = new System.Drawing.Size(172, 20);
            this.ddeTopicTextBox1.TabIndex = 14;
            this.ddeTopicTextBox1.TextChanged += new System.EventHandler(this.OnDdeTopicTextChanged);
            // 
            // ddeFpcModeCheckBox1
            // 
            this.ddeFpcModeCheckBox1.AutoSize = true;
            this.ddeFpcModeCheckBox1.Location = new System.Drawing.Point(309, 15);
            this.ddeFpcModeCheckBox1.Name = "ddeFpcModeCheckBox1";
            this.ddeFpcModeCheckBox1.Size = new System.Drawing.Size(172, 17);
            this.ddeFpcModeCheckBox1.TabIndex = 12;
            this.ddeFpcModeCheckBox1.Text = "~OptionDDEFPCAddressMode";
            this.ddeFpcModeCheckBox1.UseVisualStyleBackColor = true;
            this.ddeFpcModeCheckBox1.Visible = false;
            this.ddeFpcModeCheckBox1.CheckedChanged += new System.EventHandler(this.OnDdeFpcModeChanged);
            // 
            // ddeLowComboBox1
            // 
            this.ddeLowComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddeLowComboBox1.FormattingEnabled = true;
            this.ddeLowComboBox1.Items.AddRange(new object[] {
                        "0",
                        "1"});
            this.ddeLowComboBox1.Location = new System.Drawing.Point(432, 39);
            this.ddeLowComboBox1.Name = "ddeLowComboBox1";
            this.ddeLowComboBox1.Size = new System.Drawing.Size(44, 21);
            this.ddeLowComboBox1.TabIndex = 11;
            this.ddeLowComboBox1.Visible = false;
            this.ddeLowComboBox1.SelectedIndexChanged += new System.EventHandler(this.OnDdeAddressChanged);
            // 
            // ddeMidComboBox1
            // 
            this.ddeMidComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddeMidComboBox1.FormattingEnabled = true;
            this.ddeMidComboBox1.Items.AddRange(new object[] {
                        "0",
                        "1",
                        "2",
                        "3",
                        "4",
                        "5",
                        "6",
                        "7"});
            this.ddeMidComboBox1.Location = new System.Drawing.Point(382, 39);
            this.ddeMidComboBox1.Name = "ddeMidComboBox1";
            this.ddeMidComboBox1.Size = new System.Drawing.Size(44, 21);
            this.ddeMidComboBox1.TabIndex = 10;
            this.ddeMidComboBox1.Visible = false;
            this.ddeMidComboBox1.SelectedIndexChanged += new System.EventHandler(this.OnDdeAddressChanged);
            // 
            // ddeHighComboBox1
            // 
            this.ddeHighComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddeHighComboBox1.FormattingEnabled = true;
            this.ddeHighComboBox1.Items.AddRange(new object[] {
                        "1",
                        "2",
                        "3",
                        "4",
                        "5",
                        "6",
                        "7",
                        "8"});
            this.ddeHighComboBox1.Location = new System.Drawing.Point(332, 39);
            this.ddeHighComboBox1.Name = "ddeHighComboBox1";
            this.ddeHighComboBox1.Size = new System.Drawing.Size(44, 21);
            this.ddeHighComboBox1.TabIndex = 9;
            this.ddeHighComboBox1.Visible = false;
            this.ddeHighComboBox1.SelectedIndexChanged += new System.EventHandler(this.OnDdeAddressChanged);
            // 
            // ddeItemLabel1
            // 
            this.ddeItemLabel1.AutoSize = true;
            this.ddeItemLabel1.Location = new System.Drawing.Point(6, 42);
            this.ddeItemLabel1.Name = "ddeItemLabel1";
            this.ddeItemLabel1.Size = new System.Drawing.Size(63, 13);
            this.ddeItemLabel1.TabIndex = 6;
            this.ddeItemLabel1.Text = "~DDELabel";
            // 
            // ddeItemTextBox1
            // 
            this.ddeItemTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ddeItemTextBox1.Location = new System.Drawing.Point(115, 39);
            this.ddeItemTextBox1.Name = "ddeItemTextBox1";
            this.ddeItemTextBox1.Size = new System.Drawing.Size(173, 20);
            this.ddeItemTextBox1.TabIndex = 7;
            this.ddeItemTextBox1.TextChanged += new System.EventHandler(this.OnDdeItemTextChanged);
            // 
            // ddePort2Page
            // 
            this.ddePort2Page.Controls.Add(this.ddeTopicLabel2);
            this.ddePort2Page.Controls.Add(this.ddeTopicTextBox2);
            this.ddePort2Page.Controls.Add(this.ddeFpcModeCheckBox2);
            this.ddePort2Page.Controls.Add(this.ddeLowComboBox2);
            this.ddePort2Page.Controls.Add(this.ddeMidComboBox2);
            this.ddePort2Page.Controls.Add(this.ddeHighComboBox2);
            this.ddePort2Page.Controls.Add(this.ddeItemLabel2);
            this.ddePort2Page.Controls.Add(this.ddeItemTextBox2);
            this.ddePort2Page.Location = new System.Drawing.Point(4, 22);
            this.ddePort2Page.Name = "ddePort2Page";
            this.ddePort2Page.Padding = new System.Windows.Forms.Padding(3);
            this.ddePort2Page.Size = new System.Drawing.Size(487, 76);
            this.ddePort2Page.TabIndex = 1;
            this.ddePort2Page.Text = "Port 2";
            this.ddePort2Page.UseVisualStyleBackColor = true;
            // 
            // ddeTopicLabel2
            // 
            this.ddeTopicLabel2.AutoSize = true;
            this.ddeTopicLabel2.Location = new System.Drawing.Point(6, 16);
            this.ddeTopicLabel2.Name = "ddeTopicLabel2";
            this.ddeTopicLabel2.Size = new System.Drawing.Size(92, 13);
            this.ddeTopicLabel2.TabIndex = 14;
            this.ddeTopicLabel2.Text = "~DDETopicName";
            // 
            // ddeTopicTextBox2
            // 
            this.ddeTopicTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ddeTopicTextBox2.Location = new System.Drawing.Point(115, 13);
            this.ddeTopicTextBox2.Name = "ddeTopicTextBox2";
            this.ddeTopicTextBox2.Size = new System.Drawing.Size(173, 20);
            this.ddeTopicTextBox2.TabIndex = 15;
            this.ddeTopicTextBox2.TextChanged += new System.EventHandler(this.OnDdeTopicTextChanged);
            // 
            // ddeFpcModeCheckBox2
            // 
            this.ddeFpcModeCheckBox2.AutoSize = true;
            this.ddeFpcModeCheckBox2.Location = new System.Drawing.Point(309, 15);
            this.ddeFpcModeCheckBox2.Name = "ddeFpcModeCheckBox2";
            this.ddeFpcModeCheckBox2.Size = new System.Drawing.Size(172, 17);
            this.ddeFpcModeCheckBox2.TabIndex = 13;
            this.ddeFpcModeCheckBox2.Text = "~OptionDDEFPCAddressMode";
            this.ddeFpcModeCheckBox2.UseVisualStyleBackColor = true;
            this.ddeFpcModeCheckBox2.Visible = false;
            this.ddeFpcModeCheckBox2.CheckedChanged += new System.EventHandler(this.OnDdeFpcModeChanged);
            // 
            // ddeLowComboBox2
            // 
            this.ddeLowComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddeLowComboBox2.FormattingEnabled = true;
            this.ddeLowComboBox2.Items.AddRange(new object[] {
                        "0",
                        "1"});
            this.ddeLowComboBox2.Location = new System.Drawing.Point(432, 39);
            this.ddeLowComboBox2.Name = "ddeLowComboBox2";
            this.ddeLowComboBox2.Size = new System.Drawing.Size(44, 21);
            this.ddeLowComboBox2.TabIndex = 11;
            this.ddeLowComboBox2.Visible = false;
            this.ddeLowComboBox2.SelectedIndexChanged += new System.EventHandler(this.OnDdeAddressChanged);
            // 
            // ddeMidComboBox2
            // 
            this.ddeMidComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddeMidComboBox2.FormattingEnabled = true;
            this.ddeMidComboBox2.Items.AddRange(new object[] {
                        "0",
                        "1",
                        "2",
                        "3",
                        "4",
                        "5",
                        "6",
                        "7"});
            this.ddeMidComboBox2.Location = new System.Drawing.Point(382, 39);
            this.ddeMidComboBox2.Name = "ddeMidComboBox2";
            this.ddeMidComboBox2.Size = new System.Drawing.Size(44, 21);
            this.ddeMidComboBox2.TabIndex = 10;
            this.ddeMidComboBox2.Visible = false;
            this.ddeMidComboBox2.SelectedIndexChanged += new System.EventHandler(this.OnDdeAddressChanged);
            // 
            // ddeHighComboBox2
            // 
            this.ddeHighComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddeHighComboBox2.FormattingEnabled = true;
            this.ddeHighComboBox2.Items.AddRange(new object[] {
                        "1",
                        "2",
                        "3",
                        "4",
                        "5",
                        "6",
                        "7",
                        "8"});
            this.ddeHighComboBox2.Location = new System.Drawing.Point(332, 39);
            this.ddeHighComboBox2.Name = "ddeHighComboBox2";
            this.ddeHighComboBox2.Size = new System.Drawing.Size(44, 21);
            this.ddeHighComboBox2.TabIndex = 9;
            this.ddeHighComboBox2.Visible = false;
            this.ddeHighComboBox2.SelectedIndexChanged += new System.EventHandler(this.OnDdeAddressChanged);
            // 
            // ddeItemLabel2
            // 
            this.ddeItemLabel2.AutoSize = true;
            this.ddeItemLabel2.Location = new System.Drawing.Point(6, 42);
            this.ddeItemLabel2.Name = "ddeItemLabel2";
            this.ddeItemLabel2.Size = new System.Drawing.Size(63, 13);
            this.ddeItemLabel2.TabIndex = 6;
            this.ddeItemLabel2.Text = "~DDELabel";
            // 
            // ddeItemTextBox2
            // 
            this.ddeItemTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ddeItemTextBox2.Location = new System.Drawing.Point(115, 39);
            this.ddeItemTextBox2.Name = "ddeItemTextBox2";
            this.ddeItemTextBox2.Size = new System.Drawing.Size(173, 20);
            this.ddeItemTextBox2.TabIndex = 7;
            this.ddeItemTextBox2.TextChanged += new System.EventHandler(this.OnDdeItemTextChanged);
            // 
            // ddePort3Page
            // 
            this.ddePort3Page.Controls.Add(this.ddeTopicLabel3);
            this.ddePort3Page.Controls.Add(this.ddeTopicTextBox3);
            this.ddePort3Page.Controls.Add(this.ddeFpcModeCheckBox3);
            this.ddePort3Page.Controls.Add(this.ddeLowComboBox3);
            this.ddePort3Page.Controls.Add(this.ddeMidComboBox3);
            this.ddePort3Page.Controls.Add(this.ddeHighComboBox3);
            this.ddePort3Page.Controls.Add(this.ddeItemLabel3);
            this.ddePort3Page.Controls.Add(this.ddeItemTextBox3);
            this.ddePort3Page.Location = new System.Drawing.Point(4, 22);
            this.ddePort3Page.Name = "ddePort3Page";
            this.ddePort3Page.Size = new System.Drawing.Size(487, 76);
            this.ddePort3Page.TabIndex = 2;
            this.ddePort3Page.Text = "Port 3";
            this.ddePort3Page.UseVisualStyleBackColor = true;
            // 
            // ddeTopicLabel3
            // 
            this.ddeTopicLabel3.AutoSize = true;
            this.ddeTopicLabel3.Location = new System.Drawing.Point(6, 16);
            this.ddeTopicLabel3.Name = "ddeTopicLabel3";
            this.ddeTopicLabel3.Size = new System.Drawing.Size(92, 13);
            this.ddeTopicLabel3.TabIndex = 15;
            this.ddeTopicLabel3.Text = "~DDETopicName";
            // 
            // ddeTopicTextBox3
            // 
            this.ddeTopicTextBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ddeTopicTextBox3.Location = new System.Drawing.Point(115, 13);
            this.ddeTopicTextBox3.Name = "ddeTopicTextBox3";
            this.ddeTopicTextBox3.Size = new System.Drawing.Size(173, 20);
            this.ddeTopicTextBox3.TabIndex = 16;
            this.ddeTopicTextBox3.TextChanged += new System.EventHandler(this.OnDdeTopicTextChanged);
            // 
            // ddeFpcModeCheckBox3
            // 
            this.ddeFpcModeCheckBox3.AutoSize = true;
            this.ddeFpcModeCheckBox3.Location = new System.Drawing.Point(309, 15);
            this.ddeFpcModeCheckBox3.Name = "ddeFpcModeCheckBox3";
            this.ddeFpcModeCheckBox3.Size = new System.Drawing.Size(172, 17);
            this.ddeFpcModeCheckBox3.TabIndex = 14;
            this.ddeFpcModeCheckBox3.Text = "~OptionDDEFPCAddressMode";
            this.ddeFpcModeCheckBox3.UseVisualStyleBackColor = true;
            this.ddeFpcModeCheckBox3.Visible = false;
            this.ddeFpcModeCheckBox3.CheckedChanged += new System.EventHandler(this.OnDdeFpcModeChanged);
            // 
            // ddeLowComboBox3
            // 
            this.ddeLowComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddeLowComboBox3.FormattingEnabled = true;
            this.ddeLowComboBox3.Items.AddRange(new object[] {
                        "0",
                        "1"});
            this.ddeLowComboBox3.Location = new System.Drawing.Point(432, 39);
            this.ddeLowComboBox3.Name = "ddeLowComboBox3";
            this.ddeLowComboBox3.Size = new System.Drawing.Size(44, 21);
            this.ddeLowComboBox3.TabIndex = 11;
            this.ddeLowComboBox3.Visible = false;
            this.ddeLowComboBox3.SelectedIndexChanged += new System.EventHandler(this.OnDdeAddressChanged);
            // 
            // ddeMidComboBox3
            // 
            this.ddeMidComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddeMidComboBox3.FormattingEnabled = true;
            this.ddeMidComboBox3.Items.AddRange(new object[] {
                        "0",
                        "1",
                        "2",
                        "3",
                        "4",
                        "5",
                        "6",
                        "7"});
            this.ddeMidComboBox3.Location = new System.Drawing.Point(382, 39);
            this.ddeMidComboBox3.Name = "ddeMidComboBox3";
            this.ddeMidComboBox3.Size = new System.Drawing.Size(44, 21);
            this.ddeMidComboBox3.TabIndex = 10;
            this.ddeMidComboBox3.Visible = false;
            this.ddeMidComboBox3.SelectedIndexChanged += new System.EventHandler(this.OnDdeAddressChanged);
            // 
            // ddeHighComboBox3
            // 
            this.ddeHighComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddeHighComboBox3.FormattingEnabled = true;
            this.ddeHighComboBox3.Items.AddRange(new object[] {
                        "1",
                        "2",
                        "3",
                        "4",
                        "5",
                        "6",
                        "7",
                        "8"});
            this.ddeHighComboBox3.Location = new System.Drawing.Point(332, 39);
            this.ddeHighComboBox3.Name = "ddeHighComboBox3";
            this.ddeHighComboBox3.Size = new System.Drawing.Size(44, 21);
            this.ddeHighComboBox3.TabIndex = 9;
            this.ddeHighComboBox3.Visible = false;
            this.ddeHighComboBox3.SelectedIndexChanged += new System.EventHandler(this.OnDdeAddressChanged);
            // 
            // ddeItemLabel3
            // 
            this.ddeItemLabel3.AutoSize = true;
            this.ddeItemLabel3.Location = new System.Drawing.Point(6, 42);
            this.ddeItemLabel3.Name = "ddeItemLabel3";
            this.ddeItemLabel3.Size = new System.Drawing.Size(63, 13);
            this.ddeItemLabel3.TabIndex = 6;
            this.ddeItemLabel3.Text = "~DDELabel";
            // 
            // ddeItemTextBox3
            // 
            this.ddeItemTextBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ddeItemTextBox3.Location = new System.Drawing.Point(115, 39);
            this.ddeItemTextBox3.Name = "ddeItemTextBox3";
            this.ddeItemTextBox3.Size = new System.Drawing.Size(173, 20);
            this.ddeItemTextBox3.TabIndex = 7;
            this.ddeItemTextBox3.TextChanged += new System.EventHandler(this.OnDdeItemTextChanged);
            // 
            // ddePort4Page
            // 
            this.ddePort4Page.Controls.Add(this.label2);
            this.ddePort4Page.Controls.Add(this.ddeTopicTextBox4);
            this.ddePort4Page.Controls.Add(this.ddeFpcModeCheckBox4);
            this.ddePort4Page.Controls.Add(this.ddeLowComboBox4);
            this.ddePort4Page.Controls.Add(this.ddeMidComboBox4);
            this.ddePort4Page.Controls.Add(this.ddeHighComboBox4);
            this.ddePort4Page.Controls.Add(this.ddeItemLabel4);
            this.ddePort4Page.Controls.Add(this.ddeItemTextBox4);
            this.ddePort4Page.Location = new System.Drawing.Point(4, 22);
            this.ddePort4Page.Name = "ddePort4Page";
            this.ddePort4Page.Size = new System.Drawing.Size(487, 76);
            this.ddePort4Page.TabIndex = 3;
            this.ddePort4Page.Text = "Port 4";
            this.ddePort4Page.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "~DDETopicName";
            // 
            // ddeTopicTextBox4
            // 
            this.ddeTopicTextBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ddeTopicTextBox4.Location = new System.Drawing.Point(115, 13);
            this.ddeTopicTextBox4.Name = "ddeTopicTextBox4";
            this.ddeTopicTextBox4.Size = new System.Drawing.Size(173, 20);
            this.ddeTopicTextBox4.TabIndex = 1;
            this.ddeTopicTextBox4.TextChanged += new System.EventHandler(this.OnDdeTopicTextChanged);
            // 
            // ddeFpcModeCheckBox4
            // 
            this.ddeFpcModeCheckBox4.AutoSize = true;
            this.ddeFpcModeCheckBox4.Location = new System.Drawing.Point(309, 15);
            this.ddeFpcModeCheckBox4.Name = "ddeFpcModeCheckBox4";
            this.ddeFpcModeCheckBox4.Size = new System.Drawing.Size(172, 17);
            this.ddeFpcModeCheckBox4.TabIndex = 4;
            this.ddeFpcModeCheckBox4.Text = "~OptionDDEFPCAddressMode";
            this.ddeFpcModeCheckBox4.UseVisualStyleBackColor = true;
            this.ddeFpcModeCheckBox4.Visible = false;
            this.ddeFpcModeCheckBox4.CheckedChanged += new System.EventHandler(this.OnDdeFpcModeChanged);
            // 
            // ddeLowComboBox4
            // 
            this.ddeLowComboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddeLowComboBox4.FormattingEnabled = true;
            this.ddeLowComboBox4.Items.AddRange(new object[] {
                        "0",
                        "1"});
            this.ddeLowComboBox4.Location = new System.Drawing.Point(432, 39);
            this.ddeLowComboBox4.Name = "ddeLowComboBox4";
            this.ddeLowComboBox4.Size = new System.Drawing.Size(44, 21);
            this.ddeLowComboBox4.TabIndex = 7;
            this.ddeLowComboBox4.Visible = false;
            this.ddeLowComboBox4.SelectedIndexChanged += new System.EventHandler(this.OnDdeAddressChanged);
            // 
            // ddeMidComboBox4
            // 
            this.ddeMidComboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddeMidComboBox4.FormattingEnabled = true;
            this.ddeMidComboBox4.Items.AddRange(new object[] {
                        "0",
                        "1",
                        "2",
                        "3",
                        "4",
                        "5",
                        "6",
                        "7"});
            this.ddeMidComboBox4.Location = new System.Drawing.Point(382, 39);
            this.ddeMidComboBox4.Name = "ddeMidComboBox4";
            this.ddeMidComboBox4.Size = new System.Drawing.Size(44, 21);
            this.ddeMidComboBox4.TabIndex = 6;
            this.ddeMidComboBox4.Visible = false;
            this.ddeMidComboBox4.SelectedIndexChanged += new System.EventHandler(this.OnDdeAddressChanged);
            // 
            // ddeHighComboBox4
            // 
            this.ddeHighComboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddeHighComboBox4.FormattingEnabled = true;
            this.ddeHighComboBox4.Items.AddRange(new object[] {
                        "1",
                        "2",
                        "3",
                        "4",
                        "5",
                        "6",
                        "7",
                        "8"});
            this.ddeHighComboBox4.Location = new System.Drawing.Point(332, 39);
            this.ddeHighComboBox4.Name = "ddeHighComboBox4";
            this.ddeHighComboBox4.Size = new System.Drawing.Size(44, 21);
            this.ddeHighComboBox4.TabIndex = 5;
            this.ddeHighComboBox4.Visible = false;
            this.ddeHighComboBox4.SelectedIndexChanged += new System.EventHandler(this.OnDdeAddressChanged);
            // 
            // ddeItemLabel4
            // 
            this.ddeItemLabel4.AutoSize = true;
            this.ddeItemLabel4.Location = new System.Drawing.Point(6, 42);
            this.ddeItemLabel4.Name = "ddeItemLabel4";
            this.ddeItemLabel4.Size = new System.Drawing.Size(63, 13);
            this.ddeItemLabel4.TabIndex = 2;
            this.ddeItemLabel4.Text = "~DDELabel";
            // 
            // ddeItemTextBox4
            // 
            this.ddeItemTextBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ddeItemTextBox4.Location = new System.Drawing.Point(115, 39);
            this.ddeItemTextBox4.Name = "ddeItemTextBox4";
            this.ddeItemTextBox4.Size = new System.Drawing.Size(173, 20);
            this.ddeItemTextBox4.TabIndex = 3;
            this.ddeItemTextBox4.TextChanged += new System.EventHandler(this.OnDdeItemTextChanged);
            // 
            // connectViaLabel
            // 
            this.connectViaLabel.AutoSize = true;
            this.connectViaLabel.Location = new System.Drawing.Point(16, 14);
            this.connectViaLabel.Name = "connectViaLabel";
            this.connectViaLabel.Size = new System.Drawing.Size(111, 13);
            this.connectViaLabel.TabIndex = 9;
            this.connectViaLabel.Text = "~ConnectEasyPortVia";
            // 
            // connectionTypeComboBox
            // 
            this.connectionTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.connectionTypeComboBox.FormattingEnabled = true;
            this.connectionTypeComboBox.Items.AddRange(new object[] {
                        "~OptionDirectEasyPortConnection",
                        "~OptionOPCConnection",
                        "~OptionDDEConnection"});
            this.connectionTypeComboBox.Location = new System.Drawing.Point(186, 11);
            this.connectionTypeComboBox.Name = "connectionTypeComboBox";
            this.connectionTypeComboBox.Size = new System.Drawing.Size(257, 21);
            this.connectionTypeComboBox.TabIndex = 10;
            this.connectionTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnConnectionTypeChanged);
            // 
            // HardwareConnectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.connectionTypeComboBox);
            this.Controls.Add(this.connectViaLabel);
            this.Controls.Add(this.connectionTabControl);
            this.Controls.Add(this.voltageRangeGroupBox);
            this.Controls.Add(this.invertSignalCheckBox);
            this.Controls.Add(this.connectorColorGroupBox);
            this.Name = "HardwareConnectionControl";
            this.Size = new System.Drawing.Size(513, 299);
            this.connectorColorGroupBox.ResumeLayout(false);
            this.connectorColorGroupBox.PerformLayout();
            this.opcPortsTabControl.ResumeLayout(false);
            this.opcPort1Page.ResumeLayout(false);
            this.opcPort1Page.PerformLayout();
            this.opcPort2Page.ResumeLayout(false);
            this.opcPort2Page.PerformLayout();
            this.opcPort3Page.ResumeLayout(false);
            this.opcPort3Page.PerformLayout();
            this.opcPort4Page.ResumeLayout(false);
            this.opcPort4Page.PerformLayout();
            this.voltageRangeGroupBox.ResumeLayout(false);
            this.connectionTabControl.ResumeLayout(false);
            this.comPage.ResumeLayout(false);
            this.comPage.PerformLayout();
            this.opcPage.ResumeLayout(false);
            this.ddePage.ResumeLayout(false);
            this.ddePage.PerformLayout();
            this.ddePortsTabControl.ResumeLayout(false);
            this.ddePort1Page.ResumeLayout(false);
            this.ddePort1Page.PerformLayout();
            this.ddePort2Page.ResumeLayout(false);
            this.ddePort2Page.PerformLayout();
            this.ddePort3Page.ResumeLayout(false);
            this.ddePort3Page.PerformLayout();
            this.ddePort4Page.ResumeLayout(false);
            this.ddePort4Page.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
