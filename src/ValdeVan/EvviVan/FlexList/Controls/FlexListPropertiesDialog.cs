/*
 * A modal dialog for editing the properties of a flexible list: its list definition, root object
 * and current circuit feed the object selection, column selection and appearance tab controls, and
 * its geometric and font settings are read from and written to those child controls. The
 * ListDefinition and RootObject setters push their values into the child controls. The
 * CurrentCircuitID and DrawingLayer setters re-run the circuit filter and UpdateView. UpdateView
 * rebuilds the layer combo box from a reference circuit while the updating flag makes the change
 * handlers return early. Because the setters write into child controls, InitializeComponent must
 * run before any of them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Controls
{
    public partial class FlexListPropertiesDialog : Form
    {
        #region Enums, Constants

        public enum Page
        {
            ObjectSelection,
            ColumnSelection,
            Appearance,
            DrawingProperties,
        }

        #endregion // Enums, Constants

        #region Fields, Properties

        /// <summary>
        /// Set only for the length of UpdateView, so that the combo box and geometric handlers
        /// ignore the changes UpdateView makes itself instead of recursing into it.
        /// </summary>
        private bool updating =false;                  // Aktualisierungslock

        private FlexListDefinition listDefinition;
        /// <summary>
        /// The same definition reference goes to the title and three child controls; the geometric
        /// control is not given it.
        /// </summary>
        public FlexListDefinition ListDefinition
        {
            get { return listDefinition; }
            set { listDefinition = value; 
                UpdateTitle();
                quickObjectSelectionControl.ListDefinition = listDefinition; 
                columnSelectionControl.m_ListDefinition = listDefinition;
                quickViewCustomizingControl.Definition = listDefinition;
            }
        }

        private IFlexListObject rootObject;
        /// <summary>
        /// The root object is shared with the same three child controls; DetermineReferenceCircuit
        /// and the circuit filter read its WrappedObject later.
        /// </summary>
        public IFlexListObject RootObject
        {
            get { return rootObject; }
            set { 
                rootObject = value;
                quickObjectSelectionControl.ListObject = rootObject;
                columnSelectionControl.m_SelectedObject = rootObject;
                quickViewCustomizingControl.FlexListObject = rootObject;
            }
        }

        private long currentCircuitID;
        /// <summary>
        /// The CurrentCircuit filter and the layer list both depend on this id, so the setter
        /// re-runs the filter handler directly and then refreshes the view; -1 stands for no
        /// current circuit.
        /// </summary>
        public long CurrentCircuitID
        {
            get { return currentCircuitID; }
            set { 
                currentCircuitID = value; 
                quickObjectSelectionControl_SelectedCircuitsChanged(this, EventArgs.Empty);
                UpdateView();
            }
        }

        public Keys ZoomKey
        {
            get { return quickViewCustomizingControl.ZoomKey; }
            set { quickViewCustomizingControl.ZoomKey = value; }
        }

        private int drawingLayer;
        /// <summary>
        /// Values outside 0..255 fall back to layer 1, so 300 becomes 1 while 0 is kept; layer n
        /// maps to combo index n-1 in UpdateView.
        /// </summary>
        public int DrawingLayer
        {
            get { return drawingLayer; }
            set { if (value < 0 || value > 255) drawingLayer = 1; else drawingLayer = value; UpdateView(); }
        }

        public QuickObjectSelectionControl.CircuitSelectionType CircuitSelection
        {
            get { return quickObjectSelectionControl.CircuitSelection; }
            set { quickObjectSelectionControl.CircuitSelection = value; }
        }

        public long[] SelectedCircuits
        {
            get { return quickObjectSelectionControl.SelectedCircuits; }
            set { quickObjectSelectionControl.SelectedCircuits = value; }
        }

        /// <summary>
        /// These properties keep no state of their own: they read and write the geometric child
        /// control, so they return whatever that control currently holds.
        /// </summary>
        public bool Anchor_Right
        {
            get { return geometricPropertiesControl.Anchor_Right; }
            set { geometricPropertiesControl.Anchor_Right = value; }
        }

        public bool Anchor_Bottom
        {
            get { return geometricPropertiesControl.Anchor_Bottom; }
            set { geometricPropertiesControl.Anchor_Bottom = value; }
        }

        public double ScaleX
        {
            get { return geometricPropertiesControl.ScaleX; }
            set { geometricPropertiesControl.ScaleX = value; }
        }

        public double ScaleY
        {
            get { return geometricPropertiesControl.ScaleY; }
            set { geometricPropertiesControl.ScaleY = value; }
        }

        public double RotationAngleDegrees
        {
            get { return geometricPropertiesControl.RotationAngleDegrees; }
            set { geometricPropertiesControl.RotationAngleDegrees = value; }
        }

        /// <summary>
        /// Appearance settings pass through to the preview control in the same way.
        /// </summary>
        public int BaseFontSize
        {
            get { return quickViewCustomizingControl.BaseFontSize; }
            set { quickViewCustomizingControl.BaseFontSize = value; }
        }

        public double FontSizeFactor
        {
            get { return quickViewCustomizingControl.FontSizeFactor; }
            set { quickViewCustomizingControl.FontSizeFactor = value; }
        }

        public double AdditionalLineSpaceFactor
        {
            get { return quickViewCustomizingControl.AdditionalLineSpaceFactor; }
            set { quickViewCustomizingControl.AdditionalLineSpaceFactor = value; }
        }

        public double AdditionalCellSpaceFactor
        {
            get { return quickViewCustomizingControl.AdditionalCellSpaceFactor; }
            set { quickViewCustomizingControl.AdditionalCellSpaceFactor = value; }
        }

        public int NumberOfLinesPerPage
        {
            get { return quickViewCustomizingControl.NumberOfLinesPerPage; }
            set { quickViewCustomizingControl.NumberOfLinesPerPage = value; }
        }

        #endregion

        #region Initialisierung

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="location"></param>
        /// <param name="listDefinitionToEdit"></param>
        /// <param name="rootObject"></param>
        public FlexListPropertiesDialog(Point location, FlexListDefinition listDefinitionToEdit, IFlexListObject rootObject)
        {
            // Must come first because every property setter below touches child controls created
            // here.
            InitializeComponent();
            GalriVia.SharedResources.ReplaceHelpButton(this, buttonHelp, buttonHelp_Click);
            GalriVia.SharedResources.TranslateControls(this);

            // RootObject is set before CurrentCircuitID because that setter runs the circuit
            // filter and UpdateView, and both read RootObject.
            RootObject = rootObject;
            CurrentCircuitID = -1;
            ZoomKey = Keys.Control;
            // Like CurrentCircuitID, this assignment runs UpdateView again.
            DrawingLayer = 1;
            BaseFontSize = 10;

            InitializeLocation(location);

            // A null definition is replaced by a new FlexListDefinition, so the child controls
            // always receive a non-null definition.
            InitializeListDefinition(listDefinitionToEdit);
            InitializeControls();
            // Events are wired last, so the combo box changes made by the UpdateView calls above
            // do not reach the handlers.
            InitializeEvents();
        }

        private void InitializeLocation(Point location)
        {
            // Int32.MinValue in either coordinate means no location was given, and the designer's
            // CenterScreen start position is kept.
            if (location.X != Int32.MinValue && location.Y != Int32.MinValue)
            {
                Location = location;
                // Without Manual, the form would ignore Location and centre itself.
                StartPosition = FormStartPosition.Manual;
            }
        }

        private void InitializeListDefinition(FlexListDefinition listDefinitionToEdit)
        {
            try
            {
                ListDefinition = listDefinitionToEdit ?? new FlexListDefinition();
            }
            catch (Exception)
            {
            }
        }

        private void InitializeControls()
        {
        }

        private void InitializeEvents()
        {
            comboBoxDrawingLayer.SelectedIndexChanged               += comboBoxDrawingLayer_SelectedIndexChanged;               // Änderung im DrawingProperties-Bereich registrieren
            geometricPropertiesControl.Changed                      += this.geometricPropertiesControl_Changed;                    // Änderung im GeometricProperties-Bereich registrieren
            quickObjectSelectionControl.SelectedCircuitsChanged     += quickObjectSelectionControl_SelectedCircuitsChanged;     // Die Auswahl der Stromlaufplane behandeln
            columnSelectionControl.ColumnsChanged += columnSelectionControl_ColumnsChanged;         // Änderungen in den ausgewählten Spalten behandeln
        }
               
        /// <summary>
        /// Replaces the combo items with layers 1..255, each shown as the number plus the
        /// description from circuit.Layers[i] when that index exists and has text, for example "2
        /// Walls", or "3 " when empty; Layers[0] is never read. With no reference circuit the list
        /// keeps its previous entries, for example the designer's "1".."14".
        /// </summary>
        private void PopulateLayerList()
        {
            try
            {
                GalriVia.FTCircuit circuit = DetermineReferenceCircuit();
                if (circuit == null)
                    return;

                comboBoxDrawingLayer.BeginUpdate();
                comboBoxDrawingLayer.Items.Clear();
                for (int i = 1; i < 256; i++)
                {
                    string description = "";
                    if (circuit.Layers != null && i < circuit.Layers.Length
                        && circuit.Layers[i] != null && !String.IsNullOrEmpty(circuit.Layers[i].description))
                        description = circuit.Layers[i].description;
                    comboBoxDrawingLayer.Items.Add(i.ToString() + " " + description);
                }
            }
            catch (Exception)
            {
            }
            // This sits outside the try, so the list is redrawn again even when filling it throws.
            comboBoxDrawingLayer.EndUpdate();
        }

        /// <summary>
        /// For a project root, the circuit enumerated from _f32a5_() whose ID equals
        /// CurrentCircuitID is returned. If none matches, the cast below yields null for a project.
        /// A circuit root is returned whatever the current id is, and any other root, or a null
        /// root, gives null.
        /// </summary>
        private GalriVia.FTCircuit DetermineReferenceCircuit()
        {
            try
            {
                if (RootObject != null)
                {
                    GalriVia.FTProject project = this.RootObject.WrappedObject as GalriVia.FTProject;
                    if (project != null)
                    {
                        foreach (GalriVia.FTCircuit circuit in project._f32a5_())
                            if (circuit.ID == this.CurrentCircuitID)
                                return circuit;
                    }

                    GalriVia.FTCircuit rootCircuit = this.RootObject.WrappedObject as GalriVia.FTCircuit;
                    return rootCircuit;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        #endregion

        #region Eventbehandlungsroutinen

        // Letzer Dialog wird gespeichert
        private void FlexListPropertiesDialog_Load(object sender, EventArgs e)
        {
            GalriVia.SharedResources.global_dlg_handle = this.Handle;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                GalriVia.SharedResources.OpenHelp(this, "flexlist-properties");
            }
            catch (Exception)
            {
            }
        }

        // Template bearbeiten
        private void buttonEditListTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                // The same sentinel that InitializeLocation treats as no location.
                Point location = new Point(Int32.MinValue, Int32.MinValue);
                using (FlexListDefinitionEditingDialog dialog = new FlexListDefinitionEditingDialog(
                    location, listDefinition, rootObject))
                {
                    dialog.SelectPage(FlexListDefinitionEditingDialog.EditPage.ObjectSelection);
                    // Only OK applies the edited definition; the setter then refreshes the title
                    // and all three child controls.
                    if (dialog.ShowDialog() == DialogResult.OK)
                        ListDefinition = dialog.ListDefinition;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closing with OK comes from the button's DialogResult set in InitializeComponent, not
        /// from this handler.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
        }

        private void geometricPropertiesControl_Changed(object sender, EventArgs e)
        {
            if (updating)
                return;

            // UpdateView re-checks IsScalarPoint, so OK is disabled while the geometric control
            // reports a scalar point.
            UpdateView();
        }

        private void comboBoxDrawingLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updating)
                return;

            try
            {
                // Writes the field, not the property, because the setter would call UpdateView and
                // rebuild the list; index 4 gives layer 5, and no selection (-1) gives 0.
                drawingLayer = comboBoxDrawingLayer.SelectedIndex + 1;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps the selection mode to the preview's circuit filter. SelectedCircuits passes the
        /// chosen array, and AllCircuits passes null. CurrentCircuit passes a one-element array
        /// only for a project root with an id other than -1; otherwise it passes the same null as
        /// AllCircuits.
        /// </summary>
        private void quickObjectSelectionControl_SelectedCircuitsChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.CircuitSelection == QuickObjectSelectionControl.CircuitSelectionType.SelectedCircuits)
                    quickViewCustomizingControl.SelectedCircuits = this.SelectedCircuits;
                if (CircuitSelection == QuickObjectSelectionControl.CircuitSelectionType.AllCircuits)
                    quickViewCustomizingControl.SelectedCircuits = null;
                if (CircuitSelection == QuickObjectSelectionControl.CircuitSelectionType.CurrentCircuit)
                {
                    if (this.RootObject.WrappedObject is GalriVia.FTProject && currentCircuitID != -1)
                        quickViewCustomizingControl.SelectedCircuits = new long[] { currentCircuitID };
                    else
                        quickViewCustomizingControl.SelectedCircuits = null;
                }
            }
            catch (Exception)
            {
            }
        }

        private void columnSelectionControl_ColumnsChanged(object sender, EventArgs e)
        {
            try
            {
                // Column changes only affect the preview, so only that control is refreshed.
                quickViewCustomizingControl.UpdateView();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Funktionen

        /// <summary>
        /// Rebuilds the layer list, selects DrawingLayer in it and sets whether OK is enabled. The
        /// flag is cleared after the catch, so an exception cannot leave the handlers blocked.
        /// </summary>
        public void UpdateView()
        {
            try
            {
                // Neu zeichnen vermeiden
                updating = true;

                PopulateLayerList();
                // With 255 entries, layer 7 selects index 6; with the designer's 14 entries, layer
                // 20 falls back to index 0.
                if (comboBoxDrawingLayer.Items.Count >= DrawingLayer)
                    comboBoxDrawingLayer.SelectedIndex = DrawingLayer-1;
                else
                    comboBoxDrawingLayer.SelectedIndex = 0;

                if (geometricPropertiesControl.IsScalarPoint)
                    buttonOK.Enabled = false;
                else
                    buttonOK.Enabled = true;
            }
            catch (Exception)
            {
            }

            updating = false;
        }

        /// <summary>
        /// An enum value outside the four known pages leaves the current tab selected.
        /// </summary>
        public void SelectPage(FlexListPropertiesDialog.Page page)
        {
            try
            {
                switch (page)
                {
                    case FlexListPropertiesDialog.Page.ObjectSelection:
                        tabControlTabs.SelectedTab = tabPageObjectSelection;
                        break;
                    case FlexListPropertiesDialog.Page.ColumnSelection:
                        tabControlTabs.SelectedTab = tabPageColumnSelection;
                        break;
                    case FlexListPropertiesDialog.Page.Appearance:
                        tabControlTabs.SelectedTab = tabPageAppearance;
                        break;
                    case FlexListPropertiesDialog.Page.DrawingProperties:
                        tabControlTabs.SelectedTab = tabPageDrawingProperties;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs from the ListDefinition setter: the title defaults to the translated fixed key and
        /// is replaced by the translated list name when the definition has one.
        /// </summary>
        private void UpdateTitle()
        {
            try
            {
                // Titel ändern (entspricht dann auch dem Namen des Registerblatts)
     			string text = GalriVia.SharedResources.TransProg("~TileObjectProperties");
				if (ListDefinition != null && !String.IsNullOrEmpty(ListDefinition.Name))
                    text = GalriVia.SharedResources.TransProg(ListDefinition.Name, true);
                this.Text = text;
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
