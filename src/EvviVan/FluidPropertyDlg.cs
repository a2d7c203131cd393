/*
 * Lets the user edit shared properties of several selected circuit objects (components and lines)
 * in one dialog. FluidPropertyDlg_Load walks the selection and, for each property, lets the first
 * object that has it set the control while any later object with a different value leaves the
 * control indeterminate, blank or at a "no value" marker. Controls that no object supplied are
 * hidden, and tabs without matching objects are removed through RemoveTabPage. ButtonOK_Click
 * reads back only the controls left in a definite state and writes them to the objects, found
 * again by ID in the circuit, in two passes under circ.Lock. FluidPropertyDlg_Activated picks the
 * opening tab from flags that Load sets, and FluidPropertyDlg_FormClosed disposes the removed tab
 * pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObjectType = GalriVia.FTObject.ObjectType;
using GraphicsLayer = GalriVia.FTComponent.ComponentGraphics.GraphicsLayer;
using Primitive = GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive;
using PrimitiveType = GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive.ShapeType;

namespace EvviVan
{
    public partial class FluidPropertyDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owning window. It supplies the project lookup, the shared settings passed into the apply
        /// calls, and the callbacks wired into the electric contact control.
        /// </summary>
        private ApplicationWindow parentWnd;
        private GalriVia.FTCircuit circ;
        private GalriVia.FTProject prj;
        /// <summary>
        /// Selection passed to the constructor. Load reads properties straight from these objects.
        /// ButtonOK_Click looks each one up again by ID in circ, writes to what that lookup
        /// returns, and skips an object the circuit no longer holds.
        /// </summary>
        private GalriVia.FTObject[] selectedObjects;
        /// <summary>
        /// Font shared by every selected text box, or null when they differ or none has a text box.
        /// ButtonOK_Click changes fonts only while this is non-null, and buttonFont_Click replaces
        /// it when the user confirms the font dialog.
        /// </summary>
        private Font font;
        /// <summary>
        /// Set by ValidateTextBox when any numeric box holds an out-of-range or unparsable value,
        /// and reset at the start of textBox_TextChanged. It drives ButtonOK.Enabled.
        /// </summary>
        private bool error;
        /// <summary>
        /// These four flags are set during Load, read once by FluidPropertyDlg_Activated to choose
        /// the first visible tab, and then cleared.
        /// </summary>
        private bool selectRepresentationTab;
        private bool selectTerminalTab;
        private bool selectElectricContactTab;
        private bool selectDrawingTab;
        /// <summary>
        /// ID of the terminal strip named in comboBoxTerminalStrip, or -1 when the name did not
        /// resolve. Activated rebuilds the strip list from it only while it is above zero.
        /// </summary>
        private long terminalStripId = -1L;
        /// <summary>
        /// Tab pages taken out of tabControl by RemoveTabPage. They are no longer part of the
        /// form's control tree, so FormClosed disposes them by hand.
        /// </summary>
        private List<TabPage> removedTabPages = new List<TabPage>();

        /// <summary>
        /// Stores the circuit, its owning project and the selection. Load depends on these fields,
        /// so the dialog has to be built through this constructor before it is shown.
        /// </summary>
        public FluidPropertyDlg(ApplicationWindow parent_wnd, GalriVia.FTCircuit ref_circ, GalriVia.FTObject[] objects)
        {
            // Must run first, because every following line touches controls that
            // InitializeComponent creates.
            InitializeComponent();
            GalriVia.SharedResources.TranslateControls(this);
            // The form's title-bar help request is routed to FluidPropertyDlg_HelpButtonClicked,
            // which cancels it and opens the same help as buttonHelp.
            GalriVia.SharedResources.ReplaceHelpButton(this, buttonHelp, new System.ComponentModel.CancelEventHandler(FluidPropertyDlg_HelpButtonClicked));
            lineThicknessControl.Widths = GalriVia.SharedResources.thickness_list();
            parentWnd = parent_wnd;
            circ = ref_circ;
            // The project can be null. Later lookups through prj test it for null before they use
            // it.
            prj = parentWnd.FindOwningProject(circ);
            selectedObjects = objects;
        }

        /// <summary>
        /// Three object kinds count as shapes. For these, line colour, fill colour, fill mode and
        /// hatching are read and written on layer 0 of the graphics, and mostly only when that
        /// layer holds exactly one primitive.
        /// </summary>
        private static bool IsShape(GalriVia.FTComponent comp)
        {
            return comp.objectType == ObjectType._e135_ || comp.objectType == ObjectType._e137_ || comp.objectType == ObjectType._e136_;
        }

        /// <summary>
        /// Graphic objects are bitmaps plus the vector kinds. In Load and in the second apply pass
        /// they take the z-location branch instead of the symbol, terminal and text-box branch.
        /// </summary>
        private static bool IsGraphic(GalriVia.FTComponent comp)
        {
            return comp.objectType == ObjectType.Bitmap || comp.objectType == ObjectType._e138_ || IsShape(comp) || comp.objectType == ObjectType._e13a_;
        }

        /// <summary>
        /// Same set as IsGraphic minus Bitmap. These objects have a primitive list, whose first
        /// primitive supplies angles, caps, style and thickness, and ApplyPrimitiveSettings writes
        /// them back.
        /// </summary>
        private static bool IsVectorGraphic(GalriVia.FTComponent comp)
        {
            return comp.objectType == ObjectType._e138_ || IsShape(comp) || comp.objectType == ObjectType._e13a_;
        }

        /// <summary>
        /// Arcs and closed circles or ellipses share the start and end angle fields.
        /// ApplyPrimitiveSettings converts between the closed and the arc form depending on the
        /// entered angles.
        /// </summary>
        private static bool IsArcLike(PrimitiveType kind)
        {
            return kind == PrimitiveType.Arc || kind == PrimitiveType.EllipticalArc || kind == PrimitiveType.Circle || kind == PrimitiveType.Ellipse;
        }

        /// <summary>
        /// Only open primitive kinds have start and end caps to edit. Closed circles and ellipses
        /// are excluded.
        /// </summary>
        private static bool HasCaps(PrimitiveType kind)
        {
            return kind == PrimitiveType.Arc || kind == PrimitiveType.EllipticalArc || kind == PrimitiveType.Line || kind == PrimitiveType.Polyline;
        }

        /// <summary>
        /// A label counts as visible only when it exists, is flagged visible and can still be found
        /// in circ by its ID. A label reference the circuit no longer holds therefore counts as
        /// hidden.
        /// </summary>
        private bool IsLabelVisible(GalriVia.FTComponent label)
        {
            return label != null && label.GraphProps.visible && circ._f3e2_(label.ID) != null;
        }

        /// <summary>
        /// Fills comboBoxLayer with one entry per layer 1 to 255, so entry index = layer - 1. Any
        /// exception stops the fill and is swallowed, which can leave a shorter list.
        /// </summary>
        private void PopulateLayerList()
        {
            comboBoxLayer.SuspendLayout();
            try
            {
                comboBoxLayer.Items.Clear();
                // Layer 0 is never listed. Load maps a layer to SelectedIndex = layer - 1 and
                // ButtonOK_Click maps back with SelectedIndex + 1, so layer 5 is entry 4 and entry
                // 4 writes layer 5.
                for (int layerIndex = 1; layerIndex < 256; layerIndex++)
                {
                    // A missing layer slot is filled with a new DrawingLayer, which changes the
                    // circuit's layer table, so that every entry has a description to read.
                    if (circ.Layers[layerIndex] == null)
                        circ.Layers[layerIndex] = new GalriVia.FTCircuit.DrawingLayer();
                    // A null description shows as the number followed by a space, for example "7
                    // ".
                    string description = circ.Layers[layerIndex].description != null ? circ.Layers[layerIndex].description : "";
                    comboBoxLayer.Items.Add(layerIndex.ToString() + " " + description);
                }
            }
            catch
            {
            }
            // Placed after the try/catch so the combo box resumes layout even when the fill
            // throws.
            comboBoxLayer.ResumeLayout();
        }

        /// <summary>
        /// Finds the first selected component with a valid electric contact and shows that contact
        /// in electricContactControl. Returns true when one was found, which keeps the electric
        /// contact tab and makes it the preferred tab; returns false otherwise or on any exception.
        /// </summary>
        private bool SetupElectricContact()
        {
            try
            {
                // Callbacks let the embedded control open component properties and set the circuit
                // view through the owning window.
                electricContactControl.open_component_properties_callback = new LabelCtrl.OpenCompPropsDelegate(parentWnd._f4ed_);
                electricContactControl.set_circuit_view_callback = new LabelCtrl.SetCircuitViewCallBackDelegate(parentWnd._f554_);
                // The control's own apply action is routed to ButtonOK_Click, and its apply
                // buttons are hidden, so the dialog's OK button is the only way to apply contact
                // changes.
                electricContactControl.button_apply_callback = new LabelCtrl.ButtonApply_ClickDelegate(ButtonOK_Click);
                electricContactControl.ShowApplyButtons = false;
                GalriVia.FTComponent firstComponent = null;
                GalriVia.FTConnector firstConnector = null;
                bool sameDesignation = true;
                // Only components for which HasElectricContact holds and whose contact connector
                // passes IsValidContact take part in the scan.
                foreach (GalriVia.FTObject obj in selectedObjects)
                {
                    if (obj is GalriVia.FTComponent)
                    {
                        GalriVia.FTComponent comp = (GalriVia.FTComponent)obj;
                        if (HasElectricContact(comp))
                        {
                            GalriVia.FTConnector connector = GetContactConnector(comp);
                            if (IsValidContact(connector))
                            {
                                if (firstComponent == null)
                                {
                                    // The first matching component is cloned, and the control is
                                    // later given the clone's connector rather than the selected
                                    // component's own. Later matches are only compared by
                                    // designation.
                                    firstComponent = comp.Clone(false, false, false);
                                    GalriVia.FTConnector cloneConnector = GetContactConnector(firstComponent);
                                    // firstConnector is set only if the clone's contact is also
                                    // valid. Otherwise the tab is removed after the scan.
                                    if (IsValidContact(cloneConnector))
                                        firstConnector = cloneConnector;
                                }
                                else if (connector.designation != firstConnector.designation)
                                    sameDesignation = false;
                            }
                        }
                    }
                }
                // Both a clone and a valid connector on it are required before the control is
                // shown.
                if (firstComponent != null && firstConnector != null)
                {
                    // When the selected contacts carry different designations, the clone's
                    // designation is cleared so the control shows none of them.
                    if (!sameDesignation)
                        firstConnector.designation = null;
                    // curr_con_id is cleared here and set by SetLabel to the contact shown; ButtonOK_Click
                    // applies the contact only when the control holds a connector.
                    electricContactControl.curr_con_id = 0L;
                    electricContactControl.prj = parentWnd.FindOwningProject(circ);
                    electricContactControl.circ = circ;
                    // Points the control at the clone's component by ID. ButtonOK_Click later
                    // repoints it at each live component before it writes.
                    electricContactControl.set_id_to_component = firstConnector.component.ID;
                    electricContactControl.tools = parentWnd._f10ad_;
                    electricContactControl.Visible = true;
                    electricContactControl.SetLabel(firstConnector, null);
                    // Returning true makes Load set selectElectricContactTab, which Activated
                    // gives priority over every other tab.
                    return true;
                }
            }
            catch
            {
            }
            // Reached when no valid contact was found or an exception was swallowed; Load then
            // removes the electric contact tab.
            return false;
        }

        /// <summary>
        /// Rebuilds the strip list and selects the given designation when it is listed. Setting
        /// SelectedIndex raises comboBoxTerminalStrip_SelectedIndexChanged, which refreshes
        /// terminalStripId and the properties button.
        /// </summary>
        private void PopulateTerminalStrips(string designation)
        {
            comboBoxTerminalStrip.SuspendLayout();
            comboBoxTerminalStrip.Items.Clear();
            List<string> strips = new List<string>();
            // _f2059_ fills strips and returns the index of the given designation in that list, or
            // a negative value when it is not listed.
            int selectedIndex = GalriVia.FTCircuit._f2059_(prj, circ, designation, -1L, strips);
            foreach (string strip in strips)
                comboBoxTerminalStrip.Items.Add(strip);
            // A listed name is selected by index. Otherwise only Text is set, leaving
            // SelectedIndex negative.
            if (selectedIndex >= 0)
                comboBoxTerminalStrip.SelectedIndex = selectedIndex;
            else
                comboBoxTerminalStrip.Text = designation;
            comboBoxTerminalStrip.ResumeLayout();
            // This only disables the button. It is enabled again in
            // comboBoxTerminalStrip_SelectedIndexChanged once an entry is chosen.
            if (comboBoxTerminalStrip.SelectedIndex < 0)
                buttonTerminalStripProperties.Enabled = false;
        }

        /// <summary>
        /// Copies the selection's shared values into the controls. Each property has a value and a
        /// Set flag: the first object that has the property sets both the value and the control,
        /// and a later object with a different value turns the control indeterminate, blank,
        /// cleared or a "no value" marker, which ButtonOK_Click then skips. After the loop, unset
        /// properties hide their controls and the counters decide which tabs remain.
        /// </summary>
        private void FluidPropertyDlg_Load(object sender, EventArgs e)
        {
            double scaleX = 1d;
            bool scaleXSet = false;
            double scaleY = 1d;
            bool scaleYSet = false;
            double rotation = 0d;
            bool rotationSet = false;
            bool partsLists = true;
            bool partsListsSet = false;
            bool tubeLists = true;
            bool tubeListsSet = false;
            bool wiringLists = true;
            bool wiringListsSet = false;
            bool showDesignation = true;
            bool showDesignationSet = false;
            bool frame = false;
            bool frameSet = false;
            double arcStart = 0d;
            bool arcStartSet = false;
            double arcEnd = 0d;
            bool arcEndSet = false;
            GalriVia.LineStyle lineStyle = GalriVia.LineStyle.STY_STDLINE;
            bool lineStyleSet = false;
            GalriVia.LineCapStyle startCap = GalriVia.LineCapStyle.CAP_NONE;
            bool startCapSet = false;
            GalriVia.LineCapStyle endCap = GalriVia.LineCapStyle.CAP_NONE;
            bool endCapSet = false;
            Color lineColor = Color.Black;
            bool lineColorSet = false;
            Color fillColor = Color.Transparent;
            bool fillColorSet = false;
            bool sectorFill = false;
            bool fillModeSet = false;
            // Default thickness is the same _f252d_ value that buttonReset_Click restores.
            double thickness = GalriVia.SharedResources._f252d_;
            bool thicknessSet = false;
            bool filled = false;
            bool filledSet = false;
            int layer = -1;
            bool layerSet = false;
            GalriVia.FTComponent.ComponentGraphics.ZLocation zLocation = GalriVia.FTComponent.ComponentGraphics.ZLocation.Symbols;
            bool zLocationSet = false;
            // Cleared so that a font is kept only if the selection supplies one and all text boxes
            // agree.
            font = null;
            bool fontSet = false;
            // The translated caption carries a "#" placeholder that is replaced with "<-->".
            radioButtonReverse.Text = radioButtonReverse.Text.Replace("#", "<-->");
            // Terminal direction summary: 1 when every terminal has _f1d71_ false, -1 when every
            // one has it true, 0 when mixed or no terminal. The sign is the reverse of the codes
            // ButtonOK_Click uses, but in both places radioButtonExtInt stands for _f1d71_ true.
            int direction = 0;
            bool directionSet = false;
            bool directionArrow = false;
            bool directionArrowSet = false;
            bool terminalDesignation = false;
            bool terminalDesignationSet = false;
            bool targetDescription = false;
            bool targetDescriptionSet = false;
            string stripDesignation = "";
            bool stripDesignationSet = false;
            // Replaced with the first shape's Hatching, which can be null, before HatchEqual
            // compares later shapes against it.
            GraphicsLayer._c12e_ hatching = new GraphicsLayer._c12e_();
            bool hatchingSet = false;
            GalriVia.FTComponent.ComponentGraphics.RepresentationStyle representation = GalriVia.FTComponent.ComponentGraphics.RepresentationStyle.Normal;
            bool representationSet = false;
            // These counts decide after the loop which tabs stay and which tab is preselected.
            int symbolCount = 0;
            int electricCount = 0;
            int partCount = 0;
            int terminalCount = 0;
            int identCount = 0;
            GalriVia.FTComponent.DesignatingSystem designatingSystem = GalriVia.FTComponent.DesignatingSystem.None;
            bool designatingSystemSet = false;
            // The identification control is set up only when SharedResources._f24ff_ accepts
            // _c137_. The same test gates collection of identification data further down.
            if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._c137_))
            {
                // The control is given a new _c137_ and two TextBoxes that are not placed on the
                // form, then trimmed with HideUnneededControls.
                detailedDesignationControl.Setup(new GalriVia.FTComponent._c137_(), "", -1L, circ, prj, null, new TextBox(), new TextBox(), parentWnd._f10ad_, null, null);
                detailedDesignationControl.HideUnneededControls();
            }
            bool defaultAffixes = false;
            bool defaultAffixesSet = false;
            // "\0" is the value that marks inherited prefix and suffix, both when Load compares
            // affixes and when ButtonOK_Click writes them.
            string prefix = "\0";
            string suffix = "\0";
            bool display = false;
            bool displaySet = false;
            bool defaultFunction = false;
            bool defaultFunctionSet = false;
            bool defaultLocation = false;
            bool defaultLocationSet = false;
            bool defaultProduct = false;
            bool defaultProductSet = false;
            string function = "";
            string location = "";
            string product = "";
            int componentCount = 0;
            int graphicCount = 0;
            // Must run before the loop, which sets comboBoxLayer.SelectedIndex for the first layer
            // it meets.
            PopulateLayerList();
            // A fill-mode button image shorter than the button height minus 2 is stretched to a
            // square of the button height. At the designer height of 25, a 16-pixel image is
            // redrawn at 25 by 25.
            if (radioButtonPie.Image != null && radioButtonPie.Height - 2 > radioButtonPie.Image.Height)
                radioButtonPie.Image = new Bitmap(radioButtonPie.Image, radioButtonPie.Height, radioButtonPie.Height);
            if (radioButtonSector.Image != null && radioButtonSector.Height - 2 > radioButtonSector.Image.Height)
                radioButtonSector.Image = new Bitmap(radioButtonSector.Image, radioButtonSector.Height, radioButtonSector.Height);
            // Every representation option is enabled first. After the loop, part and electric
            // options are switched off when not all selected symbols support them, and then Setup
            // is called.
            representationControl.EnableSymbol = true;
            representationControl.EnableSimplified = true;
            representationControl.EnableDetailed = true;
            representationControl.EnableNormal = true;
            foreach (GalriVia.FTObject obj in selectedObjects)
            {
                if (obj is GalriVia.FTComponent)
                {
                    componentCount++;
                    GalriVia.FTComponent comp = (GalriVia.FTComponent)obj;
                    // The first layer selects entry layer - 1. A different layer later clears the
                    // selection to -1, and ButtonOK_Click leaves layers untouched while nothing is
                    // selected.
                    if (!layerSet)
                    {
                        layer = comp.GraphProps.layer;
                        comboBoxLayer.SelectedIndex = layer - 1;
                        layerSet = true;
                    }
                    else if (layer != comp.GraphProps.layer)
                        comboBoxLayer.SelectedIndex = -1;
                    // Scales and rotation are shown with "{0:G}" in the en-US NumberFormat. A
                    // later value that is not NearlyEqual blanks the box, and an empty box means
                    // "leave unchanged" in ButtonOK_Click. For example, scales 1 and 1.5 leave
                    // textBoxScaleX empty.
                    if (!scaleXSet)
                    {
                        scaleX = comp.GraphProps._f0_;
                        textBoxScaleX.Text = string.Format(NumberFormat, "{0:G}", scaleX);
                        scaleXSet = true;
                    }
                    else if (!GalriVia.FTCompare.NearlyEqual(scaleX, comp.GraphProps._f0_))
                        textBoxScaleX.Text = "";
                    if (!scaleYSet)
                    {
                        scaleY = comp.GraphProps._f1_;
                        textBoxScaleY.Text = string.Format(NumberFormat, "{0:G}", scaleY);
                        scaleYSet = true;
                    }
                    else if (!GalriVia.FTCompare.NearlyEqual(scaleY, comp.GraphProps._f1_))
                        textBoxScaleY.Text = "";
                    if (!rotationSet)
                    {
                        rotation = comp.GraphProps.rotation;
                        textBoxRotation.Text = string.Format(NumberFormat, "{0:G}", rotation);
                        rotationSet = true;
                    }
                    else if (!GalriVia.FTCompare.NearlyEqual(rotation, comp.GraphProps.rotation))
                        textBoxRotation.Text = "";
                    // Text components take part only when ShowsInPartsList accepts them. The inner
                    // test also requires a top-level object on a layer other than 0 that is
                    // neither a functional diagram nor a terminal and has _f2a3f_ false.
                    if (comp.objectType != ObjectType.Text || ShowsInPartsList(comp))
                    {
                        if (comp.OwnerObject == null && comp.GraphProps.layer != 0 && comp.objectType != ObjectType.FunctionalDiagram && comp.objectType != ObjectType.Terminal && !comp._f2a3f_)
                        {
                            if (!partsListsSet)
                            {
                                checkBoxPartsLists.Checked = partsLists = comp._f64d_;
                                partsListsSet = true;
                            }
                            else if (partsLists != comp._f64d_)
                                checkBoxPartsLists.CheckState = CheckState.Indeterminate;
                        }
                    }
                    // The display-designation checkbox considers only non-text components under
                    // the same layer and type limits as the parts-list check.
                    if (comp.objectType != ObjectType.Text && comp.GraphProps.layer != 0 && comp.objectType != ObjectType.FunctionalDiagram && comp.objectType != ObjectType.Terminal && !comp._f2a3f_)
                    {
                        // A designation starting with "?" counts only if the component's label
                        // _f262c_ exists and is visible.
                        if (!comp.designation.StartsWith("?") || comp._f262c_ != null && comp._f262c_.GraphProps.visible)
                        {
                            bool visible = IsLabelVisible(comp._f262c_);
                            // A top-level component with no visible label still counts as showing
                            // its designation when its own text box has _f2775_ set and holds
                            // exactly one line equal to the designation followed by _f2f84_.
                            if (!visible && comp.OwnerObject == null && comp.GraphProps.text_box != null && comp.GraphProps.text_box._f2775_ && comp.GraphProps.text_box.Lines != null && comp.GraphProps.text_box.Lines.Length == 1 && comp.GraphProps.text_box.Lines[0].Equals(comp.designation + GalriVia.FTConst._f2f84_))
                                visible = true;
                            if (!showDesignationSet)
                            {
                                checkBoxDisplayDesignation.Checked = showDesignation = visible;
                                showDesignationSet = true;
                            }
                            else if (showDesignation != visible)
                                checkBoxDisplayDesignation.CheckState = CheckState.Indeterminate;
                        }
                    }
                    // Shapes keep their line colour on their single primitive, other components in
                    // GraphProps.color. A shape with no primitive array or more than one primitive
                    // leaves lineColor at its Black default. The checkbox is ticked unless the
                    // colour is Transparent.
                    if (!lineColorSet)
                    {
                        if (IsShape(comp))
                        {
                            Primitive[] primitives = comp.GraphProps.Layers[0].Primitives;
                            if (primitives != null && comp.GraphProps.Layers[0].get_prim_count == 1)
                                colorWellLine.color = lineColor = primitives[0]._f24eb_;
                        }
                        else
                            colorWellLine.color = lineColor = comp.GraphProps.color;
                        checkBoxLineColor.Checked = !GalriVia.FTCompare.ColorEqual(lineColor, Color.Transparent);
                        lineColorSet = true;
                    }
                    else if (IsShape(comp))
                    {
                        Primitive[] primitives = comp.GraphProps.Layers[0].Primitives;
                        if (primitives != null && comp.GraphProps.Layers[0].get_prim_count == 1 && !GalriVia.FTCompare.ColorEqual(primitives[0]._f24eb_, lineColor))
                        {
                            colorWellLine.color = Color.Black;
                            checkBoxLineColor.CheckState = CheckState.Indeterminate;
                        }
                    }
                    else if (!GalriVia.FTCompare.ColorEqual(comp.GraphProps.color, lineColor))
                    {
                        colorWellLine.color = Color.Black;
                        checkBoxLineColor.CheckState = CheckState.Indeterminate;
                    }
                    // Fill colour is read only from shapes with one primitive. A mismatch shows
                    // Transparent and sets the checkbox to indeterminate.
                    if (IsShape(comp))
                    {
                        Primitive[] primitives = comp.GraphProps.Layers[0].Primitives;
                        if (primitives != null && comp.GraphProps.Layers[0].get_prim_count == 1)
                        {
                            if (!fillColorSet)
                            {
                                colorWellFill.color = fillColor = primitives[0]._f20b0_;
                                checkBoxFillColor.Checked = !GalriVia.FTCompare.ColorEqual(fillColor, Color.Transparent);
                                fillColorSet = true;
                            }
                            else if (!GalriVia.FTCompare.ColorEqual(primitives[0]._f20b0_, fillColor))
                            {
                                colorWellFill.color = Color.Transparent;
                                checkBoxFillColor.CheckState = CheckState.Indeterminate;
                            }
                        }
                    }
                    // Fill mode exists only for _e137_ objects. With mixed modes both radio
                    // buttons are cleared, and ButtonOK_Click, seeing neither checked, leaves the
                    // mode unchanged.
                    if (comp.objectType == ObjectType._e137_)
                    {
                        Primitive[] primitives = comp.GraphProps.Layers[0].Primitives;
                        if (primitives != null && comp.GraphProps.Layers[0].get_prim_count == 1)
                        {
                            if (!fillModeSet)
                            {
                                radioButtonSector.Checked = sectorFill = primitives[0]._f27a6_;
                                radioButtonPie.Checked = !radioButtonSector.Checked;
                                fillModeSet = true;
                            }
                            else if (sectorFill != primitives[0]._f27a6_)
                            {
                                radioButtonPie.Checked = false;
                                radioButtonSector.Checked = false;
                            }
                        }
                    }
                    // The first shape's hatching fills the hatching control through
                    // _f279d_(circ._f1dc5_) and ticks the checkbox when non-null. A later shape
                    // whose hatching differs by HatchEqual resets the control to default settings
                    // and sets the checkbox to indeterminate.
                    if (IsShape(comp))
                    {
                        GraphicsLayer graphicsLayer = comp.GraphProps.Layers[0];
                        if (graphicsLayer != null)
                        {
                            if (!hatchingSet)
                            {
                                hatching = graphicsLayer.Hatching;
                                if (graphicsLayer.Hatching != null)
                                {
                                    hatchingControl.Settings = graphicsLayer.Hatching._f279d_(circ._f1dc5_);
                                    checkBoxHatching.Checked = true;
                                }
                                hatchingSet = true;
                            }
                            else if (!GalriVia.FTCompare.HatchEqual(graphicsLayer.Hatching, hatching))
                            {
                                hatchingControl.Settings = new GalriVia.HatchingSettings();
                                checkBoxHatching.CheckState = CheckState.Indeterminate;
                            }
                        }
                    }
                    // Identification data is collected only with the _c137_ feature, and only from
                    // top-level, visible components whose _f2a1e_ is null. Fewer than two such
                    // components remove the identification tab.
                    if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._c137_) && comp.OwnerObject == null && comp._f2a1e_ == null && comp.GraphProps.visible)
                    {
                        identCount++;
                        // Combo index mapping: 1 is _e16b_, 2 Electric, 3 UserDefined, 0 any other
                        // system or _f2a67_ false, and 4 marks mixed systems. ButtonOK_Click
                        // applies the reverse mapping only below 4.
                        GalriVia.FTComponent.DesignatingSystem system = comp.AutoDesignation.designating_system;
                        if (!designatingSystemSet)
                        {
                            designatingSystem = system;
                            if (comp.AutoDesignation._f2a67_)
                            {
                                if (system == GalriVia.FTComponent.DesignatingSystem._e16b_)
                                    detailedDesignationControl.comboBoxDesignationSystem.SelectedIndex = 1;
                                else if (system == GalriVia.FTComponent.DesignatingSystem.Electric)
                                    detailedDesignationControl.comboBoxDesignationSystem.SelectedIndex = 2;
                                else if (system == GalriVia.FTComponent.DesignatingSystem.UserDefined)
                                    detailedDesignationControl.comboBoxDesignationSystem.SelectedIndex = 3;
                                else
                                    detailedDesignationControl.comboBoxDesignationSystem.SelectedIndex = 0;
                            }
                            else
                                detailedDesignationControl.comboBoxDesignationSystem.SelectedIndex = 0;
                            designatingSystemSet = true;
                        }
                        else if (designatingSystem != system)
                            detailedDesignationControl.comboBoxDesignationSystem.SelectedIndex = 4;
                        // Prefix and suffix both equal to "\0" mean inherited affixes, shown as a
                        // ticked inherit checkbox with the text boxes left as they are. Otherwise
                        // the actual affixes are shown.
                        if (!defaultAffixesSet)
                        {
                            defaultAffixes = comp.AutoDesignation._f2a61_ == "\0" && comp.AutoDesignation._f2a63_ == "\0";
                            if (!defaultAffixes)
                            {
                                detailedDesignationControl.textBoxPrefix.Text = prefix = comp.AutoDesignation._f2a61_;
                                detailedDesignationControl.textBoxPostfix.Text = suffix = comp.AutoDesignation._f2a63_;
                            }
                            detailedDesignationControl.checkBoxInheritPrefixPostfix.Checked = defaultAffixes;
                            defaultAffixesSet = true;
                        }
                        else
                        {
                            bool isDefault = comp.AutoDesignation._f2a61_ == "\0" && comp.AutoDesignation._f2a63_ == "\0";
                            // Two kinds of mismatch: a different inherit flag sets the checkbox to
                            // indeterminate; the same flag with different texts also sets it to
                            // indeterminate and blanks both boxes. Components that all inherit
                            // compare "\0" with "\0" and so never mismatch.
                            if (defaultAffixes != isDefault)
                                detailedDesignationControl.checkBoxInheritPrefixPostfix.CheckState = CheckState.Indeterminate;
                            else if (comp.AutoDesignation._f2a61_ != prefix || comp.AutoDesignation._f2a63_ != suffix)
                            {
                                detailedDesignationControl.checkBoxInheritPrefixPostfix.CheckState = CheckState.Indeterminate;
                                detailedDesignationControl.textBoxPrefix.Text = "";
                                detailedDesignationControl.textBoxPostfix.Text = "";
                            }
                        }
                        // _f2419_ is shown in checkBoxSuppressInherited and written back from it
                        // by ButtonOK_Click.
                        if (!displaySet)
                        {
                            display = comp.AutoDesignation._f2419_;
                            detailedDesignationControl.checkBoxSuppressInherited.Checked = display;
                            displaySet = true;
                        }
                        else if (display != comp.AutoDesignation._f2419_)
                            detailedDesignationControl.checkBoxSuppressInherited.CheckState = CheckState.Indeterminate;
                        // Installation, location and circuit follow the affix pattern: an inherit
                        // flag plus a text that is shown only when not inherited, with mismatched
                        // texts blanked.
                        if (!defaultFunctionSet)
                        {
                            defaultFunction = comp.AutoDesignation._f2a64_;
                            detailedDesignationControl.checkBoxInheritInstallation.Checked = defaultFunction;
                            if (!defaultFunction)
                                detailedDesignationControl.textBoxInstallation.Text = function = comp.AutoDesignation._f667_;
                            defaultFunctionSet = true;
                        }
                        else if (defaultFunction != comp.AutoDesignation._f2a64_)
                            detailedDesignationControl.checkBoxInheritInstallation.CheckState = CheckState.Indeterminate;
                        else if (comp.AutoDesignation._f667_ != function)
                        {
                            detailedDesignationControl.checkBoxInheritInstallation.CheckState = CheckState.Indeterminate;
                            detailedDesignationControl.textBoxInstallation.Text = "";
                        }
                        if (!defaultLocationSet)
                        {
                            defaultLocation = comp.AutoDesignation._f2a65_;
                            detailedDesignationControl.checkBoxInheritLocation.Checked = defaultLocation;
                            if (!defaultLocation)
                                detailedDesignationControl.textBoxLocation.Text = location = comp.AutoDesignation._f668_;
                            defaultLocationSet = true;
                        }
                        else if (defaultLocation != comp.AutoDesignation._f2a65_)
                            detailedDesignationControl.checkBoxInheritLocation.CheckState = CheckState.Indeterminate;
                        else if (comp.AutoDesignation._f668_ != location)
                        {
                            detailedDesignationControl.checkBoxInheritLocation.CheckState = CheckState.Indeterminate;
                            detailedDesignationControl.textBoxLocation.Text = "";
                        }
                        if (!defaultProductSet)
                        {
                            defaultProduct = comp.AutoDesignation._f2a66_;
                            detailedDesignationControl.checkBoxInheritCircuit.Checked = defaultProduct;
                            if (!defaultProduct)
                                detailedDesignationControl.textBoxCircuit.Text = product = comp.AutoDesignation._f669_;
                            defaultProductSet = true;
                        }
                        else if (defaultProduct != comp.AutoDesignation._f2a66_)
                            detailedDesignationControl.checkBoxInheritCircuit.CheckState = CheckState.Indeterminate;
                        else if (comp.AutoDesignation._f669_ != product)
                        {
                            detailedDesignationControl.checkBoxInheritCircuit.CheckState = CheckState.Indeterminate;
                            detailedDesignationControl.textBoxCircuit.Text = "";
                        }
                    }
                    // Graphics are counted for the drawing-tab choice. Every graphic kind except
                    // _e13a_ supplies a z-location, and mixed z-locations clear both radio
                    // buttons.
                    if (IsGraphic(comp))
                    {
                        graphicCount++;
                        if (comp.objectType != ObjectType._e13a_)
                        {
                            if (!zLocationSet)
                            {
                                zLocation = comp.GraphProps._f272d_;
                                if (zLocation == GalriVia.FTComponent.ComponentGraphics.ZLocation.Background)
                                    radioButtonBackground.Checked = true;
                                else
                                    radioButtonForeground.Checked = true;
                                zLocationSet = true;
                            }
                            else if (comp.GraphProps._f272d_ != zLocation)
                            {
                                radioButtonForeground.Checked = false;
                                radioButtonBackground.Checked = false;
                            }
                        }
                        // Angles, caps, style, thickness and fill state of a vector graphic come
                        // from its first primitive alone.
                        if (IsVectorGraphic(comp))
                        {
                            Primitive[] primitives = comp.GraphProps.Layers[0].Primitives;
                            Primitive first = primitives[0];
                            // Arc angles are read only for _e137_ objects whose first primitive is
                            // arc-like, so closed circles and ellipses also show their stored
                            // start and end values.
                            if (comp.objectType == ObjectType._e137_ && IsArcLike(first.ShapeKind))
                            {
                                if (!arcStartSet)
                                {
                                    arcStart = first.StartAngle;
                                    textBoxArcStart.Text = string.Format(NumberFormat, "{0:G}", arcStart);
                                    arcStartSet = true;
                                }
                                else if (!GalriVia.FTCompare.NearlyEqual(first.StartAngle, arcStart))
                                    textBoxArcStart.Text = "";
                                if (!arcEndSet)
                                {
                                    arcEnd = first.end;
                                    textBoxArcEnd.Text = string.Format(NumberFormat, "{0:G}", arcEnd);
                                    arcEndSet = true;
                                }
                                else if (!GalriVia.FTCompare.NearlyEqual(first.end, arcEnd))
                                    textBoxArcEnd.Text = "";
                            }
                            // Caps are read only for the three listed kinds with an open first
                            // primitive. CAP_NO_VALUE marks a mismatch, and ApplyPrimitiveSettings
                            // skips a cap holding that marker.
                            if ((comp.objectType == ObjectType._e138_ || comp.objectType == ObjectType._e137_ || comp.objectType == ObjectType._e136_) && HasCaps(first.ShapeKind))
                            {
                                if (!startCapSet)
                                {
                                    lineCapStart.cap = startCap = first._f265c_;
                                    startCapSet = true;
                                }
                                else if (first._f265c_ != startCap)
                                    lineCapStart.cap = GalriVia.LineCapStyle.CAP_NO_VALUE;
                                if (!endCapSet)
                                {
                                    lineCapEnd.cap = endCap = first._f265d_;
                                    endCapSet = true;
                                }
                                else if (first._f265d_ != endCap)
                                    lineCapEnd.cap = GalriVia.LineCapStyle.CAP_NO_VALUE;
                            }
                            // STY_NO_VALUE and a thickness of -1 mark mixed values.
                            // ApplyPrimitiveSettings and the line branch of ButtonOK_Click write
                            // style only when it is not STY_NO_VALUE and thickness only when it is
                            // 0 or more.
                            if (!lineStyleSet)
                            {
                                lineStyleControl.style = lineStyle = first.style;
                                lineStyleSet = true;
                            }
                            else if (first.style != lineStyle)
                                lineStyleControl.style = GalriVia.LineStyle.STY_NO_VALUE;
                            if (!thicknessSet)
                            {
                                lineThicknessControl.thickness = thickness = first.thickness;
                                thicknessSet = true;
                            }
                            else if (first.thickness != thickness)
                                lineThicknessControl.thickness = -1d;
                            // filledSet is set only by shapes, and after the loop it alone decides
                            // whether the fill colour and hatching controls are shown.
                            if (IsShape(comp))
                            {
                                if (!filledSet)
                                {
                                    checkBoxFillColor.Checked = filled = !GalriVia.FTCompare.ColorEqual(first._f20b0_, Color.Transparent);
                                    filledSet = true;
                                }
                                else if (!GalriVia.FTCompare.ColorEqual(first._f20b0_, Color.Transparent) != filled)
                                    checkBoxFillColor.CheckState = CheckState.Indeterminate;
                            }
                        }
                    }
                    else
                    {
                        // Non-graphic components: symbols are counted, with parts among them being
                        // those whose _f2a3f_ is true.
                        if (comp.objectType == ObjectType.Component)
                        {
                            symbolCount++;
                            if (comp._f2a3f_)
                                partCount++;
                            // The break ends the loop after the first connector, so only that
                            // connector's medium decides whether the component counts as electric.
                            // A component whose first connector is not electric is not counted
                            // even if a later one is.
                            foreach (GalriVia.FTConnector connector in comp)
                            {
                                if (connector._f1d51_ == GalriVia.FTObject.MediumType.Electric)
                                    electricCount++;
                                break;
                            }
                            // Mixed representations show Undefined, which ButtonOK_Click treats as
                            // "leave unchanged".
                            if (!representationSet)
                            {
                                representation = comp.GraphProps.representation;
                                representationControl.style = representation;
                                representationSet = true;
                            }
                            else if (representation != comp.GraphProps.representation)
                                representationControl.style = GalriVia.FTComponent.ComponentGraphics.RepresentationStyle.Undefined;
                        }
                        // Terminals without a Terminal object are neither counted nor read.
                        if (comp.objectType == ObjectType.Terminal && comp.Terminal != null)
                        {
                            terminalCount++;
                            if (!directionSet)
                            {
                                direction = comp.Terminal._f1d71_ ? -1 : 1;
                                directionSet = true;
                            }
                            else if (direction > 0 && comp.Terminal._f1d71_ || direction < 0 && !comp.Terminal._f1d71_)
                                direction = 0;
                            if (!directionArrowSet)
                            {
                                checkBoxDirectionArrow.Checked = directionArrow = comp.Terminal._f657_;
                                directionArrowSet = true;
                            }
                            else if (directionArrow != comp.Terminal._f657_)
                                checkBoxDirectionArrow.CheckState = CheckState.Indeterminate;
                            // Terminal designation and target description visibility are taken
                            // from the labels that _f2651_ returns for the two FTConst keys.
                            bool designationVisible = IsLabelVisible(comp._f2651_(GalriVia.FTConst._f2f8a_));
                            if (!terminalDesignationSet)
                            {
                                checkBoxTerminalDesignation.Checked = terminalDesignation = designationVisible;
                                terminalDesignationSet = true;
                            }
                            else if (terminalDesignation != designationVisible)
                                checkBoxTerminalDesignation.CheckState = CheckState.Indeterminate;
                            bool descriptionVisible = IsLabelVisible(comp._f2651_(GalriVia.FTConst._f2f8c_));
                            if (!targetDescriptionSet)
                            {
                                checkBoxTargetDescription.Checked = targetDescription = descriptionVisible;
                                targetDescriptionSet = true;
                            }
                            else if (targetDescription != descriptionVisible)
                                checkBoxTargetDescription.CheckState = CheckState.Indeterminate;
                            // The common strip designation, or "" when terminals differ. It
                            // preselects the strip list after the loop.
                            if (!stripDesignationSet)
                            {
                                stripDesignation = comp.Terminal._f2a81_ != null ? comp.Terminal._f2a81_ : "";
                                stripDesignationSet = true;
                            }
                            else if (comp.Terminal._f2a81_ != stripDesignation)
                                stripDesignation = "";
                        }
                        // The font comes from the first text box through _f25ba_. A later text box
                        // differing in name, size or style sets it to null, and once null it stays
                        // null because the comparison runs only while font is non-null.
                        if (comp.GraphProps.text_box != null)
                        {
                            if (!fontSet)
                            {
                                font = GalriVia.SharedResources._f25ba_(null, comp.GraphProps.text_box.font_name, comp.GraphProps.text_box.height, comp.GraphProps.text_box._fade_);
                                fontSet = true;
                            }
                            else if (font != null)
                            {
                                if (font.Name != comp.GraphProps.text_box.font_name || font.Size != comp.GraphProps.text_box.height || font.Style != comp.GraphProps.text_box._fade_)
                                    font = null;
                            }
                            if (!frameSet)
                            {
                                checkBoxFrame.Checked = frame = comp.GraphProps.text_box._f651_;
                                frameSet = true;
                            }
                            else if (frame != comp.GraphProps.text_box._f651_)
                                checkBoxFrame.CheckState = CheckState.Indeterminate;
                        }
                    }
                }
                // Lines share the layer, parts-list, designation, colour, style and thickness
                // controls with components but read them from GraphProps rather than from
                // primitives. The parts-list value is taken from every line, with no filter.
                if (obj is GalriVia.FTLine)
                {
                    GalriVia.FTLine line = (GalriVia.FTLine)obj;
                    if (!layerSet)
                    {
                        layer = line.GraphProps.layer;
                        comboBoxLayer.SelectedIndex = layer - 1;
                        layerSet = true;
                    }
                    else if (layer != line.GraphProps.layer)
                        comboBoxLayer.SelectedIndex = -1;
                    if (!partsListsSet)
                    {
                        checkBoxPartsLists.Checked = partsLists = line._f64d_;
                        partsListsSet = true;
                    }
                    else if (partsLists != line._f64d_)
                        checkBoxPartsLists.CheckState = CheckState.Indeterminate;
                    if (!line.designation.StartsWith("?"))
                    {
                        bool visible = IsLabelVisible(line._f262c_);
                        if (!showDesignationSet)
                        {
                            checkBoxDisplayDesignation.Checked = showDesignation = visible;
                            showDesignationSet = true;
                        }
                        else if (showDesignation != visible)
                            checkBoxDisplayDesignation.CheckState = CheckState.Indeterminate;
                    }
                    // Tube-list and wiring-list checkboxes both read
                    // display_in_tube_or_wiring_lists and are chosen by the line's _f263e_ and
                    // _f263b_ flags.
                    if (line._f263e_)
                    {
                        if (!tubeListsSet)
                        {
                            checkBoxTubeLists.Checked = tubeLists = line.display_in_tube_or_wiring_lists;
                            tubeListsSet = true;
                        }
                        else if (tubeLists != line.display_in_tube_or_wiring_lists)
                            checkBoxTubeLists.CheckState = CheckState.Indeterminate;
                    }
                    if (line._f263b_)
                    {
                        if (!wiringListsSet)
                        {
                            checkBoxWiringLists.Checked = wiringLists = line.display_in_tube_or_wiring_lists;
                            wiringListsSet = true;
                        }
                        else if (wiringLists != line.display_in_tube_or_wiring_lists)
                            checkBoxWiringLists.CheckState = CheckState.Indeterminate;
                    }
                    if (!lineColorSet)
                    {
                        colorWellLine.color = lineColor = line.GraphProps.color;
                        checkBoxLineColor.Checked = !GalriVia.FTCompare.ColorEqual(lineColor, Color.Transparent);
                        lineColorSet = true;
                    }
                    else if (!GalriVia.FTCompare.ColorEqual(line.GraphProps.color, lineColor))
                    {
                        colorWellLine.color = Color.Black;
                        checkBoxLineColor.CheckState = CheckState.Indeterminate;
                    }
                    if (!lineStyleSet)
                    {
                        lineStyleControl.style = lineStyle = line.GraphProps.style;
                        lineStyleSet = true;
                    }
                    else if (line.GraphProps.style != lineStyle)
                        lineStyleControl.style = GalriVia.LineStyle.STY_NO_VALUE;
                    if (!thicknessSet)
                    {
                        lineThicknessControl.thickness = thickness = line.GraphProps.thickness;
                        thicknessSet = true;
                    }
                    else if (line.GraphProps.thickness != thickness)
                        lineThicknessControl.thickness = -1d;
                }
            }
            // After the loop, any control that no object supplied a value for is hidden.
            if (!scaleXSet)
                textBoxScaleX.Visible = false;
            if (!scaleYSet)
                textBoxScaleY.Visible = false;
            if (!scaleXSet && !scaleYSet)
                groupBoxScale.Visible = false;
            if (!rotationSet)
            {
                textBoxRotation.Visible = false;
                labelRotation.Visible = false;
                labelDegrees.Visible = false;
            }
            if (!partsListsSet)
                checkBoxPartsLists.Visible = false;
            if (!tubeListsSet)
                checkBoxTubeLists.Visible = false;
            if (!wiringListsSet)
                checkBoxWiringLists.Visible = false;
            // Hidden and set to indeterminate so that ButtonOK_Click does not apply it.
            if (!showDesignationSet)
            {
                checkBoxDisplayDesignation.Visible = false;
                checkBoxDisplayDesignation.CheckState = CheckState.Indeterminate;
            }
            if (!layerSet)
                comboBoxLayer.Visible = false;
            // The font dialog opens at the shared font, when one was found.
            if (!fontSet)
                buttonFont.Visible = false;
            else
                fontDialog.Font = font;
            if (!frameSet)
                checkBoxFrame.Visible = false;
            if (!filledSet)
            {
                checkBoxHatching.Visible = false;
                checkBoxFillColor.Visible = false;
                groupBoxHatching.Visible = false;
                groupBoxFillColor.Visible = false;
                hatchingControl.Visible = false;
                colorWellFill.Visible = false;
            }
            if (!fillModeSet)
            {
                groupBoxFillMode.Visible = false;
                radioButtonSector.Visible = false;
                radioButtonPie.Visible = false;
            }
            // The arc group is shown only when both angles were read.
            if (!arcStartSet || !arcEndSet)
                groupBoxArc.Visible = false;
            if (!zLocationSet)
                groupBoxZLocation.Visible = false;
            if (!lineStyleSet)
            {
                labelLineStyle.Visible = false;
                lineStyleControl.Visible = false;
            }
            if (!thicknessSet)
            {
                labelLineWidth.Visible = false;
                lineThicknessControl.Visible = false;
            }
            if (!startCapSet)
            {
                labelLineStartCap.Visible = false;
                lineCapStart.Visible = false;
            }
            if (!endCapSet)
            {
                labelLineEndCap.Visible = false;
                lineCapEnd.Visible = false;
            }
            // Wells and the hatching control are enabled only for the Checked state, so an
            // indeterminate checkbox also leaves its control disabled.
            colorWellLine.Enabled = checkBoxLineColor.CheckState == CheckState.Checked;
            colorWellFill.Enabled = checkBoxFillColor.CheckState == CheckState.Checked;
            hatchingControl.Enabled = checkBoxHatching.CheckState == CheckState.Checked;
            // With no components (lines only), the scale and rotation area has no use, so the
            // colour and line controls move up by the gap between groupBoxScale and
            // checkBoxLineColor and the form shrinks. At the designer positions that gap is 131 -
            // 51 = 80, the parts-list offset is 22 - 14 = 8, and the form loses 88 pixels.
            if (componentCount < 1)
            {
                int partsListOffset = tabPageDrawingProperties.Top - checkBoxPartsLists.Top;
                int scaleOffset = checkBoxLineColor.Top - groupBoxScale.Top;
                checkBoxLineColor.Top = groupBoxScale.Top;
                colorWellLine.Top -= scaleOffset;
                groupBoxLineColor.Top -= scaleOffset;
                labelLineStyle.Top -= scaleOffset;
                labelLineWidth.Top -= scaleOffset;
                lineStyleControl.Top -= scaleOffset;
                lineThicknessControl.Top -= scaleOffset;
                buttonReset.Top -= scaleOffset;
                buttonReset.Left = checkBoxFillColor.Left;
                this.Height -= partsListOffset + scaleOffset;
            }
            // Without symbols the representation tab is removed. Otherwise part options need every
            // symbol to be a part, electric views need every component counted as electric, and
            // Setup runs after those switches.
            if (symbolCount < 1)
                RemoveTabPage(tabPageRepresentation);
            else
            {
                if (symbolCount != partCount)
                    representationControl.EnablePartOptions = false;
                if (electricCount != componentCount)
                {
                    representationControl.EnableElectricView = false;
                    representationControl.EnableElectricSymbol = false;
                }
                representationControl.Setup();
                if (symbolCount == componentCount)
                    selectRepresentationTab = true;
            }
            // The terminal tab is kept only for terminals. Its strip list and direction buttons
            // are filled from the collected values, and mixed directions (0) check neither
            // direction button.
            if (terminalCount < 1)
                RemoveTabPage(tabPageTerminal);
            else
            {
                PopulateTerminalStrips(stripDesignation);
                if (direction > 0)
                    radioButtonIntExt.Checked = true;
                else if (direction < 0)
                    radioButtonExtInt.Checked = true;
                if (terminalCount == componentCount)
                    selectTerminalTab = true;
            }
            if (SetupElectricContact())
                selectElectricContactTab = true;
            else
                RemoveTabPage(tabPageElectricContact);
            // Identification details are offered only for two or more eligible components.
            if (identCount < 2)
                RemoveTabPage(tabPageIdent);
            // Also true when the selection holds only lines, since both counts are then 0.
            if (graphicCount == componentCount)
                selectDrawingTab = true;
        }

        /// <summary>
        /// Reads every control that holds a definite value into a value and Set pair, each in its
        /// own try so one failing control does not stop the rest. The first pass over the selection
        /// then applies colours, fill, list flags, designation display, representation, terminal
        /// and contact settings and transforms. Status updates follow for transformed components,
        /// and a second pass applies layer, z-order, primitives, font, frame, hatching and
        /// auto-designation. The whole method runs inside circ.Lock.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // Lock is entered here and again before the first pass; the two Unlock calls at the
            // end pair with them.
            circ.Lock();
            double rotation = 0d;
            bool rotationSet = false;
            double scaleX = 1d;
            bool scaleXSet = false;
            double scaleY = 1d;
            bool scaleYSet = false;
            Color lineColor = Color.Transparent;
            bool lineColorSet = false;
            Color fillColor = Color.Transparent;
            bool fillColorSet = false;
            bool sectorFill = false;
            bool fillModeSet = false;
            GalriVia.HatchingSettings hatching = new GalriVia.HatchingSettings();
            bool hatchingSet = false;
            GalriVia.FTComponent.DesignatingSystem designatingSystem = GalriVia.FTComponent.DesignatingSystem.None;
            bool designatingSystemSet = false;
            bool defaultAffixes = false;
            bool defaultAffixesSet = false;
            bool display = false;
            bool displaySet = false;
            bool defaultFunction = false;
            bool defaultFunctionSet = false;
            bool defaultLocation = false;
            bool defaultLocationSet = false;
            bool defaultProduct = false;
            bool defaultProductSet = false;
            GalriVia.FTComponent.ComponentGraphics.RepresentationStyle representation = GalriVia.FTComponent.ComponentGraphics.RepresentationStyle.Undefined;
            bool representationSet = false;
            bool applyElectricContact = false;
            int direction = 0;
            bool directionSet = false;
            bool directionArrow = true;
            bool directionArrowSet = false;
            bool partsLists = true;
            bool partsListsSet = false;
            bool tubeLists = true;
            bool tubeListsSet = false;
            bool wiringLists = true;
            bool wiringListsSet = false;
            bool showDesignation = true;
            bool showDesignationSet = false;
            bool frame = false;
            bool frameSet = false;
            try
            {
                // An empty box leaves the value unchanged. Commas become dots and parsing uses
                // en-US NumberFormat, so "1,5" reads as 1.5; a parse failure leaves the Set flag
                // false.
                if (textBoxScaleX.Text.Length > 0)
                {
                    scaleX = double.Parse(textBoxScaleX.Text.Replace(',', '.'), NumberFormat);
                    scaleXSet = true;
                }
            }
            catch
            {
            }
            try
            {
                if (textBoxScaleY.Text.Length > 0)
                {
                    scaleY = double.Parse(textBoxScaleY.Text.Replace(',', '.'), NumberFormat);
                    scaleYSet = true;
                }
            }
            catch
            {
            }
            try
            {
                if (textBoxRotation.Text.Length > 0)
                {
                    rotation = double.Parse(textBoxRotation.Text.Replace(',', '.'), NumberFormat);
                    rotationSet = true;
                }
            }
            catch
            {
            }
            try
            {
                // Indeterminate checkboxes mark values that differed across the selection and are
                // not applied.
                if (checkBoxPartsLists.CheckState != CheckState.Indeterminate)
                {
                    partsLists = checkBoxPartsLists.Checked;
                    partsListsSet = true;
                }
            }
            catch
            {
            }
            try
            {
                if (checkBoxTubeLists.CheckState != CheckState.Indeterminate)
                {
                    tubeLists = checkBoxTubeLists.Checked;
                    tubeListsSet = true;
                }
            }
            catch
            {
            }
            try
            {
                if (checkBoxWiringLists.CheckState != CheckState.Indeterminate)
                {
                    wiringLists = checkBoxWiringLists.Checked;
                    wiringListsSet = true;
                }
            }
            catch
            {
            }
            try
            {
                if (checkBoxDisplayDesignation.CheckState != CheckState.Indeterminate)
                {
                    showDesignation = checkBoxDisplayDesignation.Checked;
                    showDesignationSet = true;
                }
            }
            catch
            {
            }
            try
            {
                if (checkBoxFrame.CheckState != CheckState.Indeterminate)
                {
                    frame = checkBoxFrame.Checked;
                    frameSet = true;
                }
            }
            catch
            {
            }
            try
            {
                if (checkBoxLineColor.CheckState != CheckState.Indeterminate)
                {
                    // An unticked line-colour checkbox applies Transparent to components. The line
                    // branch of the second pass turns Transparent into Black.
                    lineColor = checkBoxLineColor.Checked ? colorWellLine.color : Color.Transparent;
                    lineColorSet = true;
                }
            }
            catch
            {
            }
            try
            {
                if (checkBoxFillColor.CheckState != CheckState.Indeterminate)
                {
                    fillColor = checkBoxFillColor.Checked ? colorWellFill.color : Color.Transparent;
                    fillColorSet = true;
                }
            }
            catch
            {
            }
            try
            {
                // Neither button checked means mixed fill modes, which are left unchanged.
                if (radioButtonPie.Checked || radioButtonSector.Checked)
                {
                    sectorFill = radioButtonSector.Checked;
                    fillModeSet = true;
                }
            }
            catch
            {
            }
            try
            {
                if (checkBoxHatching.CheckState != CheckState.Indeterminate)
                {
                    // An unticked hatching checkbox passes null as the hatching in the second
                    // pass.
                    hatching = checkBoxHatching.Checked ? hatchingControl.Settings : null;
                    hatchingSet = true;
                }
            }
            catch
            {
            }
            try
            {
                // Index 4 (mixed) is skipped. Indices 1 to 3 map back to systems, and any other
                // index below 4, including -1, applies None.
                if (detailedDesignationControl.comboBoxDesignationSystem.SelectedIndex < 4)
                {
                    designatingSystem = GalriVia.FTComponent.DesignatingSystem.None;
                    if (detailedDesignationControl.comboBoxDesignationSystem.SelectedIndex == 1)
                        designatingSystem = GalriVia.FTComponent.DesignatingSystem._e16b_;
                    else if (detailedDesignationControl.comboBoxDesignationSystem.SelectedIndex == 2)
                        designatingSystem = GalriVia.FTComponent.DesignatingSystem.Electric;
                    else if (detailedDesignationControl.comboBoxDesignationSystem.SelectedIndex == 3)
                        designatingSystem = GalriVia.FTComponent.DesignatingSystem.UserDefined;
                    designatingSystemSet = true;
                }
            }
            catch
            {
            }
            try
            {
                if (detailedDesignationControl.checkBoxSuppressInherited.CheckState != CheckState.Indeterminate)
                {
                    display = detailedDesignationControl.checkBoxSuppressInherited.Checked;
                    displaySet = true;
                }
            }
            catch
            {
            }
            try
            {
                if (detailedDesignationControl.checkBoxInheritPrefixPostfix.CheckState != CheckState.Indeterminate)
                {
                    defaultAffixes = detailedDesignationControl.checkBoxInheritPrefixPostfix.Checked;
                    defaultAffixesSet = true;
                }
            }
            catch
            {
            }
            try
            {
                if (detailedDesignationControl.checkBoxInheritInstallation.CheckState != CheckState.Indeterminate)
                {
                    defaultFunction = detailedDesignationControl.checkBoxInheritInstallation.Checked;
                    defaultFunctionSet = true;
                }
            }
            catch
            {
            }
            try
            {
                if (detailedDesignationControl.checkBoxInheritLocation.CheckState != CheckState.Indeterminate)
                {
                    defaultLocation = detailedDesignationControl.checkBoxInheritLocation.Checked;
                    defaultLocationSet = true;
                }
            }
            catch
            {
            }
            try
            {
                if (detailedDesignationControl.checkBoxInheritCircuit.CheckState != CheckState.Indeterminate)
                {
                    defaultProduct = detailedDesignationControl.checkBoxInheritCircuit.Checked;
                    defaultProductSet = true;
                }
            }
            catch
            {
            }
            try
            {
                // Undefined marks mixed representations and is not applied.
                if (representationControl.style != GalriVia.FTComponent.ComponentGraphics.RepresentationStyle.Undefined)
                {
                    representation = representationControl.style;
                    representationSet = true;
                }
            }
            catch
            {
            }
            try
            {
                // curr_con_id is the contact connector the control was set up with (SetLabel in
                // SetupElectricContact); it stays 0 when the selection has no contact.
                if (electricContactControl.Visible && electricContactControl.curr_con_id > 0L)
                    applyElectricContact = true;
            }
            catch
            {
            }
            // Apply codes: ExtInt gives 1 and sets _f1d71_ true, IntExt gives -1 and sets it
            // false, and Reverse gives -2 and flips each terminal's own value. With no button
            // checked, direction is not applied.
            try
            {
                if (radioButtonExtInt.Checked)
                {
                    direction = 1;
                    directionSet = true;
                }
                else if (radioButtonIntExt.Checked)
                {
                    direction = -1;
                    directionSet = true;
                }
                else if (radioButtonReverse.Checked)
                {
                    direction = -2;
                    directionSet = true;
                }
            }
            catch
            {
            }
            try
            {
                if (checkBoxDirectionArrow.CheckState != CheckState.Indeterminate)
                {
                    directionArrow = checkBoxDirectionArrow.Checked;
                    directionArrowSet = true;
                }
            }
            catch
            {
            }
            // Components whose rotation or scale changed. They get their follow-up call after the
            // first pass finishes.
            System.Collections.ArrayList changedComponents = new System.Collections.ArrayList(selectedObjects.Length);
            try
            {
                circ.Lock();
                // Top-level groups already transformed, so a group is transformed once even when
                // several of its members are selected. With three members of one group selected
                // and rotation raised by 90, the group turns 90 degrees, not 270.
                System.Collections.Hashtable processedGroups = new System.Collections.Hashtable(selectedObjects.Length);
                // Used to work out the designation label when the _c137_ feature is on.
                GalriVia.DesignationFormat designationFormat = circ.GetDesignationFormat(prj);
                foreach (GalriVia.FTObject obj in selectedObjects)
                {
                    if (obj is GalriVia.FTComponent)
                    {
                        // The write goes to the object circ returns for the ID, and an ID it no
                        // longer holds is skipped.
                        GalriVia.FTComponent comp = circ._f3e2_(obj.ID);
                        if (comp != null)
                        {
                            // Entered rotation and scale are turned into changes relative to this
                            // component. A target rotation of 90 on a component at 30 gives a
                            // delta of 60; a target scale of 2 on a component at 0.5 gives a
                            // factor of 4.
                            double rotationDelta = rotationSet ? rotation - comp.GraphProps.rotation : 0d;
                            double scaleXFactor = scaleXSet ? scaleX / comp.GraphProps._f0_ : 1d;
                            double scaleYFactor = scaleYSet ? scaleY / comp.GraphProps._f1_ : 1d;
                            // Shapes have _f28bf_ called on layer 0 before any edit, and any
                            // exception there is ignored.
                            if (IsShape(comp))
                            {
                                try
                                {
                                    comp.GraphProps.Layers[0]._f28bf_();
                                }
                                catch
                                {
                                }
                            }
                            // Shapes with a single primitive receive the colour on that primitive,
                            // and other components on GraphProps.color.
                            if (lineColorSet)
                            {
                                if (IsShape(comp))
                                {
                                    Primitive[] primitives = comp.GraphProps.Layers[0].Primitives;
                                    if (primitives != null && comp.GraphProps.Layers[0].get_prim_count == 1)
                                        primitives[0]._f24eb_ = lineColor;
                                }
                                else
                                    comp.GraphProps.color = lineColor;
                            }
                            if (fillColorSet && IsShape(comp))
                            {
                                Primitive[] primitives = comp.GraphProps.Layers[0].Primitives;
                                if (primitives != null && comp.GraphProps.Layers[0].get_prim_count == 1)
                                    primitives[0]._f20b0_ = fillColor;
                            }
                            if (fillModeSet && IsShape(comp))
                            {
                                Primitive[] primitives = comp.GraphProps.Layers[0].Primitives;
                                if (primitives != null && comp.GraphProps.Layers[0].get_prim_count == 1)
                                    primitives[0]._f27a6_ = sectorFill;
                            }
                            // Same filter as in Load, plus Table objects are never changed.
                            if (partsListsSet && (comp.objectType != ObjectType.Text || ShowsInPartsList(comp)))
                            {
                                if (comp.OwnerObject == null && comp.GraphProps.layer != 0 && comp.objectType != ObjectType.FunctionalDiagram && comp.objectType != ObjectType.Terminal && comp.objectType != ObjectType.Table && !comp._f2a3f_)
                                    comp._f64d_ = partsLists;
                            }
                            // An existing label found in circ has its visibility set. Otherwise,
                            // when showing is requested and the component has no text box and no
                            // "?" designation, _f29c3_ computes a flag and _f29b2_ is called with
                            // it, but only while circ.IsLocked is false.
                            if (showDesignationSet && comp.objectType != ObjectType.Text && comp.GraphProps.layer != 0 && comp.objectType != ObjectType.FunctionalDiagram && comp.objectType != ObjectType.Terminal && comp.objectType != ObjectType.Table && !comp._f2a3f_)
                            {
                                try
                                {
                                    GalriVia.FTComponent label = comp._f262c_;
                                    if (label != null && circ._f3e2_(label.ID) != null)
                                    {
                                        GalriVia.FTComponent circuitLabel = circ._f3e2_(label.ID);
                                        circuitLabel.GraphProps.visible = showDesignation;
                                    }
                                    else if (showDesignation && comp.GraphProps.text_box == null && !comp.designation.StartsWith("?"))
                                    {
                                        bool extended;
                                        // With the _c137_ feature the designation format decides
                                        // the flag; otherwise two shared settings do.
                                        if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_._c137_))
                                            extended = comp._f29c3_(designationFormat);
                                        else
                                            extended = comp._f29c3_(parentWnd.SharedSettings._f11ab_, parentWnd.SharedSettings._f11ac_);
                                        if (!circ.IsLocked)
                                            comp._f29b2_(null, circ, extended, parentWnd.SharedSettings._f1185_);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // After the representation changes, _f2765_ is called on layer 0.
                            if (comp.objectType == ObjectType.Component && representationSet)
                            {
                                comp.GraphProps.representation = representation;
                                comp.GraphProps.Layers[0]._f2765_();
                            }
                            if (comp.objectType == ObjectType.Terminal)
                            {
                                try
                                {
                                    // direction < -1 is the Reverse code -2, which flips each
                                    // terminal's own value instead of setting a common one.
                                    if (comp.Terminal != null && directionSet)
                                    {
                                        if (direction < -1)
                                            comp.Terminal._f1d71_ = !comp.Terminal._f1d71_;
                                        else if (direction > 0)
                                            comp.Terminal._f1d71_ = true;
                                        else if (direction < 0)
                                            comp.Terminal._f1d71_ = false;
                                    }
                                    if (comp.Terminal != null && directionArrowSet)
                                        comp.Terminal._f657_ = directionArrow;
                                    if (comp.Terminal != null)
                                    {
                                        // An empty combo text falls back to the terminal's own
                                        // strip _f2a81_. _f2043_ is called for every terminal, not
                                        // only when the strip changed.
                                        string strip = comboBoxTerminalStrip.Text;
                                        if (string.IsNullOrEmpty(strip))
                                            strip = comp.Terminal._f2a81_;
                                        // The two checkboxes are read through Checked, which
                                        // WinForms also reports as true in the Indeterminate
                                        // state, so a mixed state passes true.
                                        circ._f2043_(strip, comp, prj, parentWnd.SharedSettings._f1188_, parentWnd.SharedSettings._f1185_, false, "", checkBoxTerminalDesignation.Checked, checkBoxTargetDescription.Checked);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // The single edited contact is written to every selected component
                            // that has a valid contact: the control is repointed at each connector
                            // and component before SetProperties.
                            if (applyElectricContact && HasElectricContact(comp))
                            {
                                GalriVia.FTConnector connector = GetContactConnector(comp);
                                if (IsValidContact(connector))
                                {
                                    try
                                    {
                                        electricContactControl.curr_con_id = connector.ID;
                                        electricContactControl.set_id_to_component = comp.ID;
                                        electricContactControl.SetProperties(connector.component, parentWnd.SharedSettings._f1185_, parentWnd.SharedSettings._f1188_, connector.component.AutoDesignation._f2419_, parentWnd.SharedSettings._f11ab_, parentWnd.SharedSettings._f11ac_);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            // A component counts as transformed when any delta differs from no
                            // change by more than NearlyEqual allows.
                            bool transformed = false;
                            if (!GalriVia.FTCompare.NearlyEqual(rotationDelta, 0d) || !GalriVia.FTCompare.NearlyEqual(scaleXFactor, 1d) || !GalriVia.FTCompare.NearlyEqual(scaleYFactor, 1d))
                            {
                                transformed = true;
                                GalriVia.FTComponent group = comp.GetTopGroupParent();
                                if (!processedGroups.ContainsKey(group))
                                {
                                    processedGroups.Add(group, true);
                                    // A top group that has an owner gets its scale multiplied but
                                    // its rotation left as is.
                                    if (group.OwnerObject == null)
                                        group.GraphProps.rotation += rotationDelta;
                                    group.GraphProps._f0_ *= scaleXFactor;
                                    group.GraphProps._f1_ *= scaleYFactor;
                                    // Groups with children are transformed through _f2a40_. A
                                    // single object turns and scales about the centre of its box:
                                    // origin (10, 20) and extent 40 by 10 give centre (30, 25).
                                    if (group.GroupChildren != null && group.GroupChildren.Count > 0)
                                        group._f2a40_(scaleXFactor, scaleYFactor, rotationDelta, circ.Components);
                                    else
                                    {
                                        double centerX = group.GraphProps.origin.X + group.GraphProps.extent.Width / 2d;
                                        double centerY = group.GraphProps.origin.Y + group.GraphProps.extent.Height / 2d;
                                        group._f2a4c_(scaleXFactor, scaleYFactor, rotationDelta, centerX, centerY, circ.Components);
                                    }
                                }
                            }
                            // transformed was set before the group check, so a component whose
                            // group was already handled through another member is still added.
                            if (transformed)
                                changedComponents.Add(comp);
                        }
                    }
                    if (obj is GalriVia.FTLine)
                    {
                        // Lines are looked up by ID with _f3f4_, and a missing one is skipped.
                        GalriVia.FTLine line = circ._f3f4_(obj.ID);
                        if (line != null)
                        {
                            if (partsListsSet)
                                line._f64d_ = partsLists;
                            // Both list flags write the same field, so for a line with both flags
                            // the wiring-list value, written last, wins.
                            if (line._f263e_ && tubeListsSet)
                                line.display_in_tube_or_wiring_lists = tubeLists;
                            if (line._f263b_ && wiringListsSet)
                                line.display_in_tube_or_wiring_lists = wiringLists;
                            if (showDesignationSet)
                            {
                                try
                                {
                                    GalriVia.FTComponent label = line._f262c_;
                                    if (label != null && circ._f3e2_(label.ID) != null)
                                    {
                                        GalriVia.FTComponent circuitLabel = circ._f3e2_(label.ID);
                                        circuitLabel.GraphProps.visible = showDesignation;
                                    }
                                    else if (showDesignation && !line.designation.StartsWith("?"))
                                        line._f262e_(circ, parentWnd.SharedSettings._f11ae_, parentWnd.SharedSettings._f1186_);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Called after the first pass and outside its try, once per transformed component,
            // with parentWnd._f134c_ as the status-text callback.
            foreach (GalriVia.FTComponent changed in changedComponents)
                circ._f211d_(null, new GalriVia.SetStatusTextDelegate(parentWnd._f134c_), changed);
            // Second pass over the selection, again looking each object up by ID.
            try
            {
                foreach (GalriVia.FTObject obj in selectedObjects)
                {
                    if (obj is GalriVia.FTComponent)
                    {
                        GalriVia.FTComponent comp = circ._f3e2_(obj.ID);
                        if (comp != null)
                        {
                            // Entry index + 1 gives the layer, and no selection (-1) leaves layers
                            // alone.
                            if (comboBoxLayer.SelectedIndex >= 0)
                                comp.GraphProps.layer = comboBoxLayer.SelectedIndex + 1;
                            if (IsGraphic(comp))
                            {
                                // With both radio buttons cleared (mixed), z-location is left
                                // unchanged. _e13a_ graphics receive it here even though Load does
                                // not read it from them.
                                if (radioButtonBackground.Checked)
                                    comp.GraphProps._f272d_ = GalriVia.FTComponent.ComponentGraphics.ZLocation.Background;
                                if (radioButtonForeground.Checked)
                                    comp.GraphProps._f272d_ = GalriVia.FTComponent.ComponentGraphics.ZLocation.Foreground;
                                if (IsVectorGraphic(comp))
                                    ApplyPrimitiveSettings(comp);
                            }
                            else
                            {
                                // Fonts change only when a shared or newly chosen font exists, and
                                // the values are taken from fontDialog.Font. Text boxes with
                                // _f2776_ also get the parts-list font.
                                if (comp.GraphProps.text_box != null && font != null)
                                {
                                    try
                                    {
                                        comp.GraphProps.text_box.font_name = fontDialog.Font.Name;
                                        comp.GraphProps.text_box.height = fontDialog.Font.Size;
                                        comp.GraphProps.text_box._fade_ = fontDialog.Font.Style;
                                        if (comp.GraphProps.text_box._f2776_)
                                        {
                                            comp.GraphProps.text_box.PartsListSettings.font_name = fontDialog.Font.Name;
                                            comp.GraphProps.text_box.PartsListSettings._fadd_ = fontDialog.Font.Size;
                                            comp.GraphProps.text_box.PartsListSettings._fade_ = fontDialog.Font.Style;
                                        }
                                        // The text box is re-measured from an anchor on its
                                        // aligned edge, so that edge stays in place.
                                        // Bottom-aligned text keeps its bottom, centred text its
                                        // middle; horizontally, a centred box narrowing from 40 to
                                        // 30 moves right by 20 - 15 = 5.
                                        GalriVia.PointD anchor = comp.GraphProps.origin;
                                        if (comp.GraphProps.text_box._f2774_ == GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Bottom)
                                            anchor.Y += comp.GraphProps.extent.Height;
                                        else if (comp.GraphProps.text_box._f2774_ == GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Center)
                                            anchor.Y += comp.GraphProps.extent.Height / 2d;
                                        GalriVia.RectangleD textRect = comp.GraphProps.text_box._f2781_(anchor);
                                        comp.GraphProps.origin.Y = textRect.Y;
                                        comp.GraphProps.extent.Height = textRect.Height;
                                        if (comp.GraphProps.text_box._f2773_ == GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Center)
                                            comp.GraphProps.origin.X += comp.GraphProps.extent.Width / 2d - textRect.Width / 2d;
                                        else if (comp.GraphProps.text_box._f2773_ == GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Right)
                                            comp.GraphProps.origin.X += comp.GraphProps.extent.Width - textRect.Width;
                                        comp.GraphProps.extent.Width = textRect.Width;
                                    }
                                    catch
                                    {
                                    }
                                }
                                try
                                {
                                    // Frames are applied only to components that have a text box
                                    // and only when the frame checkbox is not indeterminate.
                                    if (comp.GraphProps.text_box != null && frameSet)
                                        comp.GraphProps.text_box._f651_ = frame;
                                }
                                catch
                                {
                                }
                            }
                            // Shapes with one primitive always get _f2876_: with the chosen
                            // hatching when set, otherwise with the overload that takes no
                            // hatching. Both pass the negated sector flag _f27a6_.
                            if (IsShape(comp))
                            {
                                try
                                {
                                    Primitive[] primitives = comp.GraphProps.Layers[0].Primitives;
                                    if (hatchingSet)
                                    {
                                        if (primitives != null && comp.GraphProps.Layers[0].get_prim_count == 1)
                                            comp.GraphProps.Layers[0]._f2876_(hatching, circ._f1dc5_, !primitives[0]._f27a6_);
                                    }
                                    else if (primitives != null && comp.GraphProps.Layers[0].get_prim_count == 1)
                                        comp.GraphProps.Layers[0]._f2876_(circ._f1dc5_, !primitives[0]._f27a6_);
                                }
                                catch
                                {
                                }
                            }
                        }
                        // Auto-designation settings go only to top-level, visible components whose
                        // _f2a1e_ is null, the same set Load read from.
                        if (comp.OwnerObject == null && comp._f2a1e_ == null && comp.GraphProps.visible)
                        {
                            if (designatingSystemSet)
                            {
                                comp.AutoDesignation.designating_system = designatingSystem;
                                comp.AutoDesignation._f2a67_ = designatingSystem != GalriVia.FTComponent.DesignatingSystem.None;
                            }
                            if (defaultAffixesSet)
                            {
                                // Inherited affixes are stored as "\0", the same value Load tests
                                // for.
                                if (defaultAffixes)
                                    comp.AutoDesignation._f2a61_ = comp.AutoDesignation._f2a63_ = "\0";
                                else
                                {
                                    comp.AutoDesignation._f2a61_ = detailedDesignationControl.textBoxPrefix.Text;
                                    comp.AutoDesignation._f2a63_ = detailedDesignationControl.textBoxPostfix.Text;
                                }
                            }
                            if (displaySet)
                                comp.AutoDesignation._f2419_ = display;
                            if (defaultFunctionSet)
                            {
                                comp.AutoDesignation._f2a64_ = defaultFunction;
                                // An inherited field is stored as null, and a non-inherited field
                                // takes the text box contents.
                                comp.AutoDesignation._f667_ = defaultFunction ? null : detailedDesignationControl.textBoxInstallation.Text;
                            }
                            if (defaultLocationSet)
                            {
                                comp.AutoDesignation._f2a65_ = defaultLocation;
                                comp.AutoDesignation._f668_ = defaultLocation ? null : detailedDesignationControl.textBoxLocation.Text;
                            }
                            if (defaultProductSet)
                            {
                                comp.AutoDesignation._f2a66_ = defaultProduct;
                                comp.AutoDesignation._f669_ = defaultProduct ? null : detailedDesignationControl.textBoxCircuit.Text;
                            }
                        }
                    }
                    // Lines get layer, colour, style and thickness. Style and thickness are read
                    // straight from the controls and skipped when they hold the "no value"
                    // markers.
                    if (obj is GalriVia.FTLine)
                    {
                        GalriVia.FTLine line = circ._f3f4_(obj.ID);
                        if (line != null)
                        {
                            if (comboBoxLayer.SelectedIndex >= 0)
                                line.GraphProps.layer = comboBoxLayer.SelectedIndex + 1;
                            if (lineColorSet)
                            {
                                // A Transparent line colour (override unticked) is written to
                                // lines as Black.
                                if (GalriVia.FTCompare.ColorEqual(lineColor, Color.Transparent))
                                    line.GraphProps.color = Color.Black;
                                else
                                    line.GraphProps.color = lineColor;
                            }
                            if (lineStyleControl.style != GalriVia.LineStyle.STY_NO_VALUE)
                                line.GraphProps.style = lineStyleControl.style;
                            if (lineThicknessControl.thickness >= 0d)
                                line.GraphProps.thickness = lineThicknessControl.thickness;
                        }
                    }
                }
            }
            catch
            {
            }
            // The update is ended (the connections were adjusted per component above) and the modification is
            // closed; the modification closes last.
            circ.Unlock();
            circ.SetChangedFlag();
            circ.Unlock();
        }

        /// <summary>
        /// Writes the drawing controls into a vector graphic's primitives. Style and thickness go
        /// to every primitive whose _f27a2_ is false, caps and arc angles to the first primitive.
        /// Arc-like shapes switch between closed and arc form by the entered angles, and _e137_
        /// objects are then re-fitted to their visible extent.
        /// </summary>
        private void ApplyPrimitiveSettings(GalriVia.FTComponent comp)
        {
            Primitive[] primitives = comp.GraphProps.Layers[0].Primitives;
            for (int index = 0; index < primitives.Length; index++)
            {
                // Primitives flagged _f27a2_ keep their own style and thickness.
                if (!primitives[index]._f27a2_ && lineStyleControl.style != GalriVia.LineStyle.STY_NO_VALUE)
                    primitives[index].style = lineStyleControl.style;
                if (!primitives[index]._f27a2_ && lineThicknessControl.thickness >= 0d)
                    primitives[index].thickness = lineThicknessControl.thickness;
            }
            // Caps are written only when the first primitive is open, and CAP_NO_VALUE (mixed) is
            // skipped.
            if (HasCaps(primitives[0].ShapeKind))
            {
                if (lineCapStart.cap != GalriVia.LineCapStyle.CAP_NO_VALUE)
                    primitives[0]._f265c_ = lineCapStart.cap;
                if (lineCapEnd.cap != GalriVia.LineCapStyle.CAP_NO_VALUE)
                    primitives[0]._f265d_ = lineCapEnd.cap;
            }
            // Each angle starts at the primitive's current value and is replaced only by a box
            // that parses, so an empty or bad box keeps the stored angle.
            if (IsArcLike(primitives[0].ShapeKind))
            {
                double arcStart = primitives[0].StartAngle;
                double arcEnd = primitives[0].end;
                try
                {
                    if (textBoxArcStart.Text.Length > 0)
                        arcStart = double.Parse(textBoxArcStart.Text.Replace(',', '.'), NumberFormat);
                }
                catch
                {
                }
                try
                {
                    if (textBoxArcEnd.Text.Length > 0)
                        arcEnd = double.Parse(textBoxArcEnd.Text.Replace(',', '.'), NumberFormat);
                }
                catch
                {
                }
                // An arc needs angles that are not both zero and not equal. Start 0 and end 90
                // make an arc; 0 and 0, or 45 and 45, make a closed shape.
                if ((arcStart != 0d || arcEnd != 0d) && arcStart != arcEnd)
                {
                    // A Circle with arc angles is rebuilt as an arc with the same centre, radius,
                    // thickness, colours and style and no caps. _f28bc_ is given the old primitive
                    // and the new arc is added at index 0.
                    if (primitives[0].ShapeKind == PrimitiveType.Circle)
                    {
                        Primitive arc = default(Primitive);
                        arc._f27b4_(new GalriVia.PointD(primitives[0].x1, primitives[0].y1), primitives[0].r1, arcStart, arcEnd, primitives[0].thickness, primitives[0].color, primitives[0]._f20b0_, primitives[0].style, GalriVia.LineCapStyle.CAP_NONE, GalriVia.LineCapStyle.CAP_NONE, true);
                        comp.GraphProps.Layers[0]._f28bc_(primitives[0]);
                        comp.GraphProps.AddPrimitives(new Primitive[] { arc }, 0);
                    }
                    // An Ellipse is rebuilt the same way as an elliptical arc, keeping its second
                    // radius _f2797_ and its Rotation.
                    if (primitives[0].ShapeKind == PrimitiveType.Ellipse)
                    {
                        Primitive ellipseArc = default(Primitive);
                        ellipseArc._f27b5_(new GalriVia.PointD(primitives[0].x1, primitives[0].y1), primitives[0].r1, primitives[0]._f2797_, arcStart, arcEnd, primitives[0].Rotation, primitives[0].thickness, primitives[0].color, primitives[0]._f20b0_, primitives[0].style, GalriVia.LineCapStyle.CAP_NONE, GalriVia.LineCapStyle.CAP_NONE, true);
                        comp.GraphProps.Layers[0]._f28bc_(primitives[0]);
                        comp.GraphProps.AddPrimitives(new Primitive[] { ellipseArc }, 0);
                    }
                    // For a primitive that was already an arc, this is where the new angles are
                    // written.
                    primitives[0].StartAngle = arcStart;
                    primitives[0].end = arcEnd;
                }
                else
                {
                    // Closed angles turn an Arc back into a Circle and an EllipticalArc into an
                    // Ellipse, keeping centre, radii, colours and style.
                    if (primitives[0].ShapeKind == PrimitiveType.Arc)
                    {
                        Primitive circle = default(Primitive);
                        circle._f27b2_(new GalriVia.PointD(primitives[0].x1, primitives[0].y1), primitives[0].r1, primitives[0].thickness, primitives[0].color, primitives[0]._f20b0_, primitives[0].style, true);
                        comp.GraphProps.Layers[0]._f28bc_(primitives[0]);
                        comp.GraphProps.AddPrimitives(new Primitive[] { circle }, 0);
                    }
                    if (primitives[0].ShapeKind == PrimitiveType.EllipticalArc)
                    {
                        Primitive ellipse = default(Primitive);
                        ellipse._f27b3_(new GalriVia.PointD(primitives[0].x1, primitives[0].y1), primitives[0].r1, primitives[0]._f2797_, primitives[0].Rotation, primitives[0].thickness, primitives[0].color, primitives[0]._f20b0_, primitives[0].style, true);
                        comp.GraphProps.Layers[0]._f28bc_(primitives[0]);
                        comp.GraphProps.AddPrimitives(new Primitive[] { ellipse }, 0);
                    }
                }
                // Reread because the replacements above work through the layer, not through the
                // local array.
                primitives = comp.GraphProps.Layers[0].Primitives;
            }
            // For _e137_ objects, rotation and scale are set to identity and the extent to the
            // full ellipse box (2·r1 by 2·_f2797_) with the primitive at 0,0. The real drawn
            // extent is then measured and the primitive shifted by the difference between box
            // centre and drawn centre. Finally the transform is restored and the extent shrunk to
            // the drawn size.
            if (comp.objectType == ObjectType._e137_)
            {
                double savedRotation = comp.GraphProps.rotation;
                double savedScaleX = comp.GraphProps._f0_;
                double savedScaleY = comp.GraphProps._f1_;
                comp.GraphProps.rotation = 0d;
                comp.GraphProps._f0_ = comp.GraphProps._f1_ = 1d;
                comp.GraphProps.extent = new GalriVia.SizeD(2d * primitives[0].r1, 2d * primitives[0]._f2797_);
                primitives[0].x1 = 0d;
                primitives[0].y1 = 0d;
                comp.GraphProps.Layers[0]._f2765_();
                GalriVia.RectangleD realExtent = comp.GraphProps.GetRealExtent();
                // Offset = box centre minus drawn centre. If the box centre is at origin + 10 and
                // the drawn part spans origin + 10 to origin + 20, its centre is origin + 15 and
                // the offset is -5.
                double offsetX = comp.GraphProps.origin.X + comp.GraphProps.extent.Width / 2d - realExtent.Left - realExtent.Width / 2d;
                double offsetY = comp.GraphProps.origin.Y + comp.GraphProps.extent.Height / 2d - realExtent.Top - realExtent.Height / 2d;
                primitives[0].x1 = offsetX;
                primitives[0].y1 = offsetY;
                comp.GraphProps.rotation = savedRotation;
                comp.GraphProps._f0_ = savedScaleX;
                comp.GraphProps._f1_ = savedScaleY;
                comp.GraphProps.extent = new GalriVia.SizeD(realExtent.Width, realExtent.Height);
                // A grouped object has _f2a49_ called on its top group after its extent changed.
                if (comp.GroupParent != null)
                    comp.GetTopGroupParent()._f2a49_();
            }
        }

        /// <summary>
        /// Each of these three handlers enables its control only for the Checked state, matching
        /// the rule applied at the end of Load.
        /// </summary>
        private void checkBoxLineColor_CheckedChanged(object sender, EventArgs e)
        {
            colorWellLine.Enabled = checkBoxLineColor.CheckState == CheckState.Checked;
        }

        private void checkBoxFillColor_CheckedChanged(object sender, EventArgs e)
        {
            colorWellFill.Enabled = checkBoxFillColor.CheckState == CheckState.Checked;
        }

        private void checkBoxHatching_CheckedChanged(object sender, EventArgs e)
        {
            hatchingControl.Enabled = checkBoxHatching.CheckState == CheckState.Checked;
        }

        /// <summary>
        /// Sets the drawing controls back to defaults. On OK this applies scale 1 and rotation 0,
        /// and the 0/0 angles turn arcs into closed shapes. An unticked line colour then writes
        /// Transparent to components and Black to lines.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            textBoxScaleX.Text = textBoxScaleY.Text = "1";
            textBoxArcStart.Text = textBoxArcEnd.Text = "0";
            textBoxRotation.Text = "0";
            checkBoxPartsLists.CheckState = CheckState.Checked;
            checkBoxDisplayDesignation.CheckState = CheckState.Checked;
            checkBoxFrame.CheckState = CheckState.Unchecked;
            checkBoxFillColor.CheckState = CheckState.Unchecked;
            checkBoxHatching.CheckState = CheckState.Unchecked;
            radioButtonPie.Checked = true;
            radioButtonForeground.Checked = true;
            colorWellLine.color = Color.Transparent;
            checkBoxLineColor.CheckState = CheckState.Unchecked;
            lineStyleControl.style = GalriVia.LineStyle.STY_STDLINE;
            lineThicknessControl.thickness = GalriVia.SharedResources._f252d_;
            lineCapStart.cap = GalriVia.LineCapStyle.CAP_NONE;
            lineCapEnd.cap = GalriVia.LineCapStyle.CAP_NONE;
        }

        /// <summary>
        /// Marks a numeric box red and sets error when its value is out of range or does not parse.
        /// Empty text is accepted because it means "leave unchanged".
        /// </summary>
        private void ValidateTextBox(object sender)
        {
            TextBox textBox = (TextBox)sender;
            try
            {
                if (textBox.Text == "")
                    return;
                double value = textBox.Text.Length < 1 ? 0d : double.Parse(textBox.Text.Replace(',', '.'), NumberFormat);
                if (textBox == textBoxScaleX || textBox == textBoxScaleY)
                {
                    // Scales must have a magnitude from 0.01 to 100: 0.005 and 150 are rejected,
                    // -2 is accepted.
                    if (Math.Abs(value) < 0.01 || Math.Abs(value) > 100d)
                    {
                        textBox.ForeColor = Color.Red;
                        error = true;
                        return;
                    }
                }
                else if ((textBox == textBoxRotation || textBox == textBoxArcStart || textBox == textBoxArcEnd) && Math.Abs(value) > 360d)
                {
                    textBox.ForeColor = Color.Red;
                    error = true;
                    return;
                }
                textBox.ForeColor = Control.DefaultForeColor;
            }
            catch
            {
                textBox.ForeColor = Color.Red;
                error = true;
            }
        }

        /// <summary>
        /// All five boxes are rechecked on any edit, so correcting one box cannot re-enable OK
        /// while another box is still invalid.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            error = false;
            ValidateTextBox(textBoxScaleX);
            ValidateTextBox(textBoxScaleY);
            ValidateTextBox(textBoxRotation);
            ValidateTextBox(textBoxArcStart);
            ValidateTextBox(textBoxArcEnd);
            ButtonOK.Enabled = !error;
        }

        /// <summary>
        /// A confirmed choice replaces font, which lets ButtonOK_Click apply it even when the
        /// selection had mixed fonts. Cancel keeps the previous value.
        /// </summary>
        private void buttonFont_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = fontDialog.ShowDialog(this);
                if (result == DialogResult.OK)
                    font = GalriVia.SharedResources._f25ba_(null, fontDialog.Font.Name, fontDialog.Font.Size, fontDialog.Font.Style);
            }
            catch
            {
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            GalriVia.SharedResources.OpenHelp(this, "dialog-common-obj-props");
        }

        /// <summary>
        /// Cancels the default title-bar help handling and opens the same help topic as the help
        /// button.
        /// </summary>
        private void FluidPropertyDlg_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            buttonHelp_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Selects the first tab by priority (electric contact, representation, terminal, drawing)
        /// and clears the flags, so later activations, such as returning from a nested dialog, do
        /// not switch tabs again. It then rebuilds the strip list from terminalStripId so that it
        /// shows current strip names.
        /// </summary>
        private void FluidPropertyDlg_Activated(object sender, EventArgs e)
        {
            if (selectElectricContactTab)
                tabControl.SelectedTab = tabPageElectricContact;
            else if (selectRepresentationTab)
                tabControl.SelectedTab = tabPageRepresentation;
            else if (selectTerminalTab)
                tabControl.SelectedTab = tabPageTerminal;
            else if (selectDrawingTab)
                tabControl.SelectedTab = tabPageDrawingProperties;
            selectElectricContactTab = false;
            selectRepresentationTab = false;
            selectTerminalTab = false;
            selectDrawingTab = false;
            if (tabControl.TabPages.Contains(tabPageTerminal))
            {
                try
                {
                    if (terminalStripId > 0L)
                    {
                        GalriVia.FTComponent strip = circ._f3e2_(terminalStripId);
                        GalriVia.FTCircuit stripCircuit = circ;
                        // A strip not found in circ is looked up in the whole project, which also
                        // reports the circuit that holds it.
                        if (strip == null && prj != null)
                            strip = prj._f3e2_(terminalStripId, out stripCircuit);
                        if (strip != null && strip.designation != null)
                            PopulateTerminalStrips(strip.designation);
                        else
                            PopulateTerminalStrips("");
                    }
                }
                catch
                {
                    // A failed lookup blanks the strip name.
                    comboBoxTerminalStrip.Text = "";
                }
            }
        }

        /// <summary>
        /// Resolves the named strip through the owning window, which may change stripCircuit to the
        /// circuit holding it, and opens its properties with _f4ed_. The whole step runs inside
        /// Lock/Unlock, and exceptions are ignored.
        /// </summary>
        private void buttonTerminalStripProperties_Click(object sender, EventArgs e)
        {
            circ.Lock();
            try
            {
                GalriVia.FTCircuit stripCircuit = circ;
                GalriVia.FTComponent strip = parentWnd._f1596_(comboBoxTerminalStrip.Text, ref stripCircuit);
                if (strip != null && stripCircuit != null)
                    parentWnd._f4ed_(stripCircuit, strip);
            }
            catch
            {
            }
            circ.Unlock();
        }

        /// <summary>
        /// _f1603_ returns the new strip or null. A new strip is listed and selected by its
        /// designation.
        /// </summary>
        private void buttonCreateNewTerminalStrip_Click(object sender, EventArgs e)
        {
            GalriVia.FTComponent strip = parentWnd._f1603_(this, circ);
            if (strip != null)
                PopulateTerminalStrips(strip.designation);
        }

        /// <summary>
        /// Keeps terminalStripId matching the combo text. The name is looked up in circ, then in
        /// the project; an unknown name sets -1, and an empty text leaves the ID as it was.
        /// </summary>
        private void comboBoxTerminalStrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonTerminalStripProperties.Enabled = comboBoxTerminalStrip.SelectedIndex >= 0;
            GalriVia.FTCircuit stripCircuit = circ;
            if (!string.IsNullOrEmpty(comboBoxTerminalStrip.Text))
            {
                GalriVia.FTComponent strip = circ._f1596_(comboBoxTerminalStrip.Text, prj);
                if (strip == null && prj != null)
                    strip = prj._f1596_(comboBoxTerminalStrip.Text, out stripCircuit);
                if (strip != null)
                {
                    terminalStripId = strip.ID;
                    return;
                }
                terminalStripId = -1L;
            }
        }

        /// <summary>
        /// Pages removed from tabControl are outside the form's control tree and are not disposed
        /// with the form, so they are disposed here.
        /// </summary>
        private void FluidPropertyDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A page still found in tabControl is dropped from the list first, so it is disposed
            // only with the form.
            foreach (TabPage page in tabControl.TabPages)
            {
                if (removedTabPages.Contains(page))
                    removedTabPages.Remove(page);
            }
            foreach (TabPage page in removedTabPages)
                page.Dispose();
        }
    }
}
