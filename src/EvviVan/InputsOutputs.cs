/*
 * Lets a user edit the names of up to 32 inputs and 32 outputs of a component, plus the circuit
 * page it relates to. Setup reads each LabelIn/LabelOut parameter from c._f261a_, fills the
 * matching text box, hides rows whose parameter is absent and shrinks the input group to its last
 * shown row. ExportSettings takes the texts from the controls Setup filled and writes them back to
 * the same parameters and to the in/out entries, so Setup must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan {
  public class InputsOutputs : UserControl {
    /// <summary>
    /// Indexed by parameter number: Inputs[i] is the box beside label Ii and holds the LabelIn{i}
    /// value, and Outputs[i] does the same for LabelOut{i}.
    /// </summary>
    TextBox[] Inputs, Outputs;
    Label[] lInputs, lOutputs;

    private System.ComponentModel.IContainer components = null;
    private GroupBox groupBox1;
    private GroupBox groupBox2;
    private Panel panel1;
    private ComboBox cbCircuitPages;
    public CheckBox checkManual;
    private Label label1;
    private TextBox tInput0, tInput1, tInput2, tInput3, tInput4, tInput5, tInput6, tInput7,
      tInput8, tInput9, tInput10, tInput11, tInput12, tInput13, tInput14, tInput15,
      tInput16, tInput17, tInput18, tInput19, tInput20, tInput21, tInput22, tInput23,
      tInput24, tInput25, tInput26, tInput27, tInput28, tInput29, tInput30, tInput31;
    private TextBox tOutput0, tOutput1, tOutput2, tOutput3, tOutput4, tOutput5, tOutput6, tOutput7,
      tOutput8, tOutput9, tOutput10, tOutput11, tOutput12, tOutput13, tOutput14, tOutput15,
      tOutput16, tOutput17, tOutput18, tOutput19, tOutput20, tOutput21, tOutput22, tOutput23,
      tOutput24, tOutput25, tOutput26, tOutput27, tOutput28, tOutput29, tOutput30, tOutput31;
    private Label labelI0, labelI1, labelI2, labelI3, labelI4, labelI5, labelI6, labelI7,
      labelI8, labelI9, labelI10, labelI11, labelI12, labelI13, labelI14, labelI15,
      labelI16, labelI17, labelI18, labelI19, labelI20, labelI21, labelI22, labelI23,
      labelI24, labelI25, labelI26, labelI27, labelI28, labelI29, labelI30, labelI31;
    private Label labelQ0, labelQ1, labelQ2, labelQ3, labelQ4, labelQ5, labelQ6, labelQ7,
      labelQ8, labelQ9, labelQ10, labelQ11, labelQ12, labelQ13, labelQ14, labelQ15,
      labelQ16, labelQ17, labelQ18, labelQ19, labelQ20, labelQ21, labelQ22, labelQ23,
      labelQ24, labelQ25, labelQ26, labelQ27, labelQ28, labelQ29, labelQ30, labelQ31;

    public InputsOutputs() {
      InitializeComponent();
      // The order follows screen rows, not field names, so each box sits beside the label of the
      // same index. For example, Inputs[1] is tInput8 at y 45 beside labelI1 at y 48, and
      // Inputs[8] is tInput1 at y 226 beside labelI8. Tops also rise with the index, which Setup
      // relies on to size the group.
      Inputs = new TextBox[] {
        tInput0,tInput8,tInput7,tInput6,tInput5,tInput4,tInput3,tInput2,tInput1,
        tInput9,tInput10,tInput11,tInput12,tInput13,tInput14,tInput15,tInput16,
        tInput31,tInput30,tInput29,tInput28,tInput27,tInput26,tInput25,tInput24,
        tInput23,tInput22,tInput21,tInput20,tInput19,tInput18,tInput17,
      };
      Outputs = new TextBox[] { 
        tOutput0,tOutput8,tOutput7,tOutput6,tOutput5,tOutput4,tOutput3,
        tOutput2,tOutput1,tOutput9,tOutput10,tOutput11,tOutput12,tOutput13,
        tOutput14,tOutput15,tOutput16,tOutput31,tOutput30,
        tOutput29,tOutput28,tOutput27,tOutput26,tOutput25,tOutput24,
        tOutput23,tOutput22,tOutput21,tOutput20,tOutput19,tOutput18,tOutput17 };
      lInputs = new Label[] {
        labelI0,labelI1,labelI2,labelI3,labelI4,labelI5,
        labelI6,labelI7,labelI8,labelI9,labelI10,labelI11,labelI12,labelI13,
        labelI14,labelI15,labelI16,labelI17,labelI18,labelI19,labelI20,labelI21,
        labelI22,labelI23,labelI24,labelI25,labelI26,labelI27,labelI28,labelI29,
        labelI30,labelI31
      };
      lOutputs = new Label[] {
        labelQ0,labelQ1,labelQ2,labelQ3,labelQ4,labelQ5,labelQ6,
        labelQ7,labelQ8,labelQ9,labelQ10,labelQ11,labelQ12,labelQ13,
        labelQ14,labelQ15,labelQ16,labelQ17,labelQ18,labelQ19,
        labelQ20,labelQ21,labelQ22,labelQ23,labelQ24,labelQ25,
        labelQ26,labelQ27,labelQ28,labelQ29,labelQ30,labelQ31 };
    }

    /// <summary>
    /// Combo item for one circuit: the list shows Hint through ToString, while Pagina is the value
    /// matched on load and stored on export.
    /// </summary>
    public class CircAdapt {
      public String Pagina;
      String Hint;
      public CircAdapt(FTCircuit circ) {
        Pagina = circ._f2106_;
        Hint = circ._f2105_;
      }
      public override String ToString() { return Hint; }
    }
    public void Setup(FTComponent c, FTProject prj) {
      try {
        int ht = 0;
        // When _f26cb_ is set, the page selector is hidden and ExportSettings skips the page
        // parameter; the check box is hidden in both branches.
        if (c._f26cb_) {
          cbCircuitPages.Visible = false;
          label1.Visible = false;
          checkManual.Visible = false;
        } else {
          cbCircuitPages.Text = c._f261a_.GetStringParameter("related_grafcet_pages");
          checkManual.Visible = false;
        }
        cbCircuitPages.Items.Clear();
        if (prj != null) {
          List<CircAdapt> Pag = new List<CircAdapt>();
          foreach (FTCircuit cir in prj.ProjectTree) {
            CircAdapt ca = new CircAdapt(cir);
            cbCircuitPages.Items.Add(ca);
            // An item is selected only on exactly one match; with none, or with two circuits
            // sharing the stored value, the combo keeps the raw stored text.
            if (cir._f2106_ == cbCircuitPages.Text)
              Pag.Add(ca);
          }
          if (Pag.Count == 1)
            cbCircuitPages.SelectedItem = Pag[0];
        }
        // ht ends as the Top of the last present row, and since Tops rise with the index, that is
        // the lowest shown box. Rows hidden between shown ones leave gaps.
        for (int i = 0; i < Inputs.Length; i++) {
          String lab = "LabelIn" + i;
          if (c._f261a_._f9b9_(lab) != null) {
            String tx = c._f261a_.GetStringParameter(lab);
            Inputs[i].Text = tx;
            ht = Inputs[i].Top;
          }
          else {
            Inputs[i].Visible = false;
            lInputs[i].Visible = false;
          }
        }
        // Example: with LabelIn0..LabelIn7 present, ht = 201 and the height is 201 + 19 + 20 =
        // 240, the lowest box's Top plus the first box's top margin and height. With no input
        // present, ht stays 0 and the height is 39.
        groupBox1.Height = ht + Inputs[0].Top + Inputs[0].Height;
        ht = 0;
        for (int i = 0; i < Outputs.Length; i++) {
          string lab = "LabelOut" + i;
          if (c._f261a_._f9b9_(lab) != null) {
            String tx = c._f261a_.GetStringParameter(lab);
            Outputs[i].Text = tx;
            ht = Inputs[i].Top;
          }
          else {
            Outputs[i].Visible = false;
            lOutputs[i].Visible = false;
          }
        }
        groupBox2.Height = ht + Inputs[0].Top + Inputs[0].Height;
      }
      catch {
        return;
      }
    }
    public void ExportSettings(FTComponent c) {
      try {
        if (!c._f26cb_) {
          String rel = cbCircuitPages.Text;
          // Stores the circuit's Pagina rather than the displayed Hint; typed text that matches no
          // item is stored as typed.
          if (cbCircuitPages.SelectedItem != null && cbCircuitPages.SelectedItem is CircAdapt)
            rel = ((CircAdapt)cbCircuitPages.SelectedItem).Pagina;
          c._f261a_.SetParameter("related_grafcet_pages", rel);
        }

        for (int i = 0; i < Inputs.Length; i++) {
          string lab = "LabelIn" + i;
          // Only parameters that already exist are written, so rows hidden in Setup are left
          // untouched.
          if (c._f261a_._f9b9_(lab) != null) {
            c._f261a_.SetParameter(lab, Inputs[i].Text);
            // The entry named in{i}, when present, also gets the new text.
            var ent = c._f261a_._f9b9_("in" + i);
            if (ent != null )
              ent._f9d2_ = Inputs[i].Text;
          }
        }
        for (int i = 0; i < Outputs.Length; i++) {
          string lab = "LabelOut" + i;
          if (c._f261a_._f9b9_(lab) != null) {
            c._f261a_.SetParameter(lab, Outputs[i].Text);
            var ent = c._f261a_._f9b9_("out" + i);
            if (ent != null)
              ent._f9d2_ = Outputs[i].Text;
          }
        }
      }
      catch {
        return;
      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Every box gets the same 188 by 20 size; only position, name and tab order vary.
    /// </summary>
    private static void SetupBox(TextBox box, string name, int x, int y, int tabIndex) {
      box.Location = new Point(x, y);
      box.Name = name;
      box.Size = new Size(188, 20);
      box.TabIndex = tabIndex;
    }

    private static void SetupLabel(Label label, string name, int y, int width, int tabIndex, string text) {
      label.AutoSize = true;
      label.Location = new Point(6, y);
      label.Name = name;
      label.Size = new Size(width, 13);
      label.TabIndex = tabIndex;
      label.Text = text;
    }

    /// <summary>
    /// Both groups are built 858 pixels tall to hold all 32 rows. panel1 scrolls them, and Setup
    /// later cuts the input group down to the shown rows.
    /// </summary>
    private void InitializeComponent() {
      this.groupBox1 = new GroupBox();
      this.tInput17 = new TextBox();
      this.labelI31 = new Label();
      this.tInput18 = new TextBox();
      this.labelI30 = new Label();
      this.tInput19 = new TextBox();
      this.labelI29 = new Label();
      this.tInput20 = new TextBox();
      this.labelI28 = new Label();
      this.tInput21 = new TextBox();
      this.labelI27 = new Label();
      this.tInput22 = new TextBox();
      this.labelI26 = new Label();
      this.tInput23 = new TextBox();
      this.labelI25 = new Label();
      this.tInput25 = new TextBox();
      this.labelI23 = new Label();
      this.tInput26 = new TextBox();
      this.labelI22 = new Label();
      this.tInput27 = new TextBox();
      this.labelI21 = new Label();
      this.tInput28 = new TextBox();
      this.labelI20 = new Label();
      this.tInput29 = new TextBox();
      this.labelI19 = new Label();
      this.tInput30 = new TextBox();
      this.labelI18 = new Label();
      this.tInput31 = new TextBox();
      this.labelI17 = new Label();
      this.tInput24 = new TextBox();
      this.labelI24 = new Label();
      this.tInput16 = new TextBox();
      this.labelI16 = new Label();
      this.tInput15 = new TextBox();
      this.labelI15 = new Label();
      this.tInput14 = new TextBox();
      this.labelI14 = new Label();
      this.tInput13 = new TextBox();
      this.labelI13 = new Label();
      this.tInput12 = new TextBox();
      this.labelI12 = new Label();
      this.tInput11 = new TextBox();
      this.labelI11 = new Label();
      this.tInput10 = new TextBox();
      this.labelI10 = new Label();
      this.tInput9 = new TextBox();
      this.labelI9 = new Label();
      this.tInput2 = new TextBox();
      this.labelI7 = new Label();
      this.tInput3 = new TextBox();
      this.labelI6 = new Label();
      this.tInput4 = new TextBox();
      this.labelI5 = new Label();
      this.tInput5 = new TextBox();
      this.labelI4 = new Label();
      this.tInput6 = new TextBox();
      this.labelI3 = new Label();
      this.tInput7 = new TextBox();
      this.labelI2 = new Label();
      this.tInput8 = new TextBox();
      this.labelI1 = new Label();
      this.tInput1 = new TextBox();
      this.labelI8 = new Label();
      this.tInput0 = new TextBox();
      this.labelI0 = new Label();
      this.label1 = new Label();
      this.groupBox2 = new GroupBox();
      this.tOutput17 = new TextBox();
      this.labelQ31 = new Label();
      this.tOutput18 = new TextBox();
      this.labelQ30 = new Label();
      this.tOutput19 = new TextBox();
      this.labelQ29 = new Label();
      this.tOutput20 = new TextBox();
      this.labelQ28 = new Label();
      this.tOutput21 = new TextBox();
      this.labelQ27 = new Label();
      this.tOutput22 = new TextBox();
      this.labelQ26 = new Label();
      this.tOutput23 = new TextBox();
      this.labelQ25 = new Label();
      this.tOutput25 = new TextBox();
      this.labelQ23 = new Label();
      this.tOutput26 = new TextBox();
      this.labelQ22 = new Label();
      this.tOutput27 = new TextBox();
      this.labelQ21 = new Label();
      this.tOutput28 = new TextBox();
      this.labelQ20 = new Label();
      this.tOutput29 = new TextBox();
      this.labelQ19 = new Label();
      this.tOutput30 = new TextBox();
      this.labelQ18 = new Label();
      this.tOutput31 = new TextBox();
      this.labelQ17 = new Label();
      this.tOutput24 = new TextBox();
      this.labelQ24 = new Label();
      this.tOutput16 = new TextBox();
      this.labelQ16 = new Label();
      this.tOutput15 = new TextBox();
      this.labelQ15 = new Label();
      this.tOutput14 = new TextBox();
      this.labelQ14 = new Label();
      this.tOutput13 = new TextBox();
      this.labelQ13 = new Label();
      this.tOutput12 = new TextBox();
      this.labelQ12 = new Label();
      this.tOutput11 = new TextBox();
      this.labelQ11 = new Label();
      this.tOutput10 = new TextBox();
      this.labelQ10 = new Label();
      this.tOutput9 = new TextBox();
      this.labelQ9 = new Label();
      this.tOutput2 = new TextBox();
      this.labelQ7 = new Label();
      this.tOutput3 = new TextBox();
      this.labelQ6 = new Label();
      this.tOutput4 = new TextBox();
      this.labelQ5 = new Label();
      this.tOutput5 = new TextBox();
      this.labelQ4 = new Label();
      this.tOutput6 = new TextBox();
      this.labelQ3 = new Label();
      this.tOutput7 = new TextBox();
      this.labelQ2 = new Label();
      this.tOutput8 = new TextBox();
      this.labelQ1 = new Label();
      this.tOutput1 = new TextBox();
      this.labelQ8 = new Label();
      this.tOutput0 = new TextBox();
      this.labelQ0 = new Label();
      this.panel1 = new Panel();
      this.cbCircuitPages = new ComboBox();
      this.checkManual = new CheckBox();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.AddRange(new Control[] {
        this.tInput17, this.labelI31, this.tInput18, this.labelI30,
        this.tInput19, this.labelI29, this.tInput20, this.labelI28,
        this.tInput21, this.labelI27, this.tInput22, this.labelI26,
        this.tInput23, this.labelI25, this.tInput25, this.labelI23,
        this.tInput26, this.labelI22, this.tInput27, this.labelI21,
        this.tInput28, this.labelI20, this.tInput29, this.labelI19,
        this.tInput30, this.labelI18, this.tInput31, this.labelI17,
        this.tInput24, this.labelI24, this.tInput16, this.labelI16,
        this.tInput15, this.labelI15, this.tInput14, this.labelI14,
        this.tInput13, this.labelI13, this.tInput12, this.labelI12,
        this.tInput11, this.labelI11, this.tInput10, this.labelI10,
        this.tInput9, this.labelI9, this.tInput2, this.labelI7,
        this.tInput3, this.labelI6, this.tInput4, this.labelI5,
        this.tInput5, this.labelI4, this.tInput6, this.labelI3,
        this.tInput7, this.labelI2, this.tInput8, this.labelI1,
        this.tInput1, this.labelI8, this.tInput0, this.labelI0 });
      this.groupBox1.Location = new Point(3, 3);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new Size(234, 858);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "~Inputs";
      // 
      // input boxes and labels
      // 
      SetupBox(this.tInput17, "tInput17", 34, 823, 63);
      SetupLabel(this.labelI31, "labelI31", 826, 22, 62, "I31");
      SetupBox(this.tInput18, "tInput18", 34, 797, 61);
      SetupLabel(this.labelI30, "labelI30", 800, 22, 60, "I30");
      SetupBox(this.tInput19, "tInput19", 34, 771, 59);
      SetupLabel(this.labelI29, "labelI29", 774, 22, 58, "I29");
      SetupBox(this.tInput20, "tInput20", 34, 745, 57);
      SetupLabel(this.labelI28, "labelI28", 748, 22, 56, "I28");
      SetupBox(this.tInput21, "tInput21", 34, 719, 55);
      SetupLabel(this.labelI27, "labelI27", 722, 22, 54, "I27");
      SetupBox(this.tInput22, "tInput22", 34, 693, 53);
      SetupLabel(this.labelI26, "labelI26", 696, 22, 52, "I26");
      SetupBox(this.tInput23, "tInput23", 34, 667, 51);
      SetupLabel(this.labelI25, "labelI25", 670, 22, 50, "I25");
      SetupBox(this.tInput25, "tInput25", 34, 616, 47);
      SetupLabel(this.labelI23, "labelI23", 619, 22, 46, "I23");
      SetupBox(this.tInput26, "tInput26", 34, 590, 45);
      SetupLabel(this.labelI22, "labelI22", 593, 22, 44, "I22");
      SetupBox(this.tInput27, "tInput27", 34, 564, 43);
      SetupLabel(this.labelI21, "labelI21", 567, 22, 42, "I21");
      SetupBox(this.tInput28, "tInput28", 34, 538, 41);
      SetupLabel(this.labelI20, "labelI20", 541, 22, 40, "I20");
      SetupBox(this.tInput29, "tInput29", 34, 512, 39);
      SetupLabel(this.labelI19, "labelI19", 515, 22, 38, "I19");
      SetupBox(this.tInput30, "tInput30", 34, 486, 37);
      SetupLabel(this.labelI18, "labelI18", 489, 22, 36, "I18");
      SetupBox(this.tInput31, "tInput31", 34, 460, 35);
      SetupLabel(this.labelI17, "labelI17", 463, 22, 34, "I17");
      SetupBox(this.tInput24, "tInput24", 34, 641, 49);
      SetupLabel(this.labelI24, "labelI24", 644, 22, 48, "I24");
      SetupBox(this.tInput16, "tInput16", 34, 434, 33);
      SetupLabel(this.labelI16, "labelI16", 437, 22, 32, "I16");
      SetupBox(this.tInput15, "tInput15", 34, 408, 31);
      SetupLabel(this.labelI15, "labelI15", 411, 22, 30, "I15");
      SetupBox(this.tInput14, "tInput14", 34, 382, 29);
      SetupLabel(this.labelI14, "labelI14", 385, 22, 28, "I14");
      SetupBox(this.tInput13, "tInput13", 34, 356, 27);
      SetupLabel(this.labelI13, "labelI13", 359, 22, 26, "I13");
      SetupBox(this.tInput12, "tInput12", 34, 330, 25);
      SetupLabel(this.labelI12, "labelI12", 333, 22, 24, "I12");
      SetupBox(this.tInput11, "tInput11", 34, 304, 23);
      SetupLabel(this.labelI11, "labelI11", 307, 22, 22, "I11");
      SetupBox(this.tInput10, "tInput10", 34, 278, 21);
      SetupLabel(this.labelI10, "labelI10", 281, 22, 20, "I10");
      SetupBox(this.tInput9, "tInput9", 34, 252, 19);
      SetupLabel(this.labelI9, "labelI9", 255, 16, 18, "I9");
      SetupBox(this.tInput2, "tInput2", 34, 201, 15);
      SetupLabel(this.labelI7, "labelI7", 204, 16, 14, "I7");
      SetupBox(this.tInput3, "tInput3", 34, 175, 13);
      SetupLabel(this.labelI6, "labelI6", 178, 16, 12, "I6");
      SetupBox(this.tInput4, "tInput4", 34, 149, 11);
      SetupLabel(this.labelI5, "labelI5", 152, 16, 10, "I5");
      SetupBox(this.tInput5, "tInput5", 34, 123, 9);
      SetupLabel(this.labelI4, "labelI4", 126, 16, 8, "I4");
      SetupBox(this.tInput6, "tInput6", 34, 97, 7);
      SetupLabel(this.labelI3, "labelI3", 100, 16, 6, "I3");
      SetupBox(this.tInput7, "tInput7", 34, 71, 5);
      SetupLabel(this.labelI2, "labelI2", 74, 16, 4, "I2");
      SetupBox(this.tInput8, "tInput8", 34, 45, 3);
      SetupLabel(this.labelI1, "labelI1", 48, 16, 2, "I1");
      SetupBox(this.tInput1, "tInput1", 34, 226, 17);
      SetupLabel(this.labelI8, "labelI8", 229, 16, 16, "I8");
      SetupBox(this.tInput0, "tInput0", 34, 19, 1);
      SetupLabel(this.labelI0, "labelI0", 22, 16, 0, "I0");
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new Point(9, 12);
      this.label1.Name = "label1";
      this.label1.Size = new Size(110, 13);
      this.label1.TabIndex = 2;
      this.label1.Text = "~RelatedCircuitPages";
      // 
      // groupBox2
      // 
      this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.groupBox2.Controls.AddRange(new Control[] {
        this.tOutput17, this.labelQ31, this.tOutput18, this.labelQ30,
        this.tOutput19, this.labelQ29, this.tOutput20, this.labelQ28,
        this.tOutput21, this.labelQ27, this.tOutput22, this.labelQ26,
        this.tOutput23, this.labelQ25, this.tOutput25, this.labelQ23,
        this.tOutput26, this.labelQ22, this.tOutput27, this.labelQ21,
        this.tOutput28, this.labelQ20, this.tOutput29, this.labelQ19,
        this.tOutput30, this.labelQ18, this.tOutput31, this.labelQ17,
        this.tOutput24, this.labelQ24, this.tOutput16, this.labelQ16,
        this.tOutput15, this.labelQ15, this.tOutput14, this.labelQ14,
        this.tOutput13, this.labelQ13, this.tOutput12, this.labelQ12,
        this.tOutput11, this.labelQ11, this.tOutput10, this.labelQ10,
        this.tOutput9, this.labelQ9, this.tOutput2, this.labelQ7,
        this.tOutput3, this.labelQ6, this.tOutput4, this.labelQ5,
        this.tOutput5, this.labelQ4, this.tOutput6, this.labelQ3,
        this.tOutput7, this.labelQ2, this.tOutput8, this.labelQ1,
        this.tOutput1, this.labelQ8, this.tOutput0, this.labelQ0 });
      this.groupBox2.Location = new Point(263, 3);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new Size(234, 858);
      this.groupBox2.TabIndex = 35;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "~Outputs";
      // 
      // output boxes and labels
      // 
      SetupBox(this.tOutput17, "tOutput17", 39, 824, 63);
      SetupLabel(this.labelQ31, "labelQ31", 831, 27, 62, "Q31");
      SetupBox(this.tOutput18, "tOutput18", 39, 798, 61);
      SetupLabel(this.labelQ30, "labelQ30", 805, 27, 60, "Q30");
      SetupBox(this.tOutput19, "tOutput19", 39, 772, 59);
      SetupLabel(this.labelQ29, "labelQ29", 779, 27, 58, "Q29");
      SetupBox(this.tOutput20, "tOutput20", 39, 746, 57);
      SetupLabel(this.labelQ28, "labelQ28", 753, 27, 56, "Q28");
      SetupBox(this.tOutput21, "tOutput21", 39, 720, 55);
      SetupLabel(this.labelQ27, "labelQ27", 727, 27, 54, "Q27");
      SetupBox(this.tOutput22, "tOutput22", 39, 694, 53);
      SetupLabel(this.labelQ26, "labelQ26", 701, 27, 52, "Q26");
      SetupBox(this.tOutput23, "tOutput23", 39, 668, 51);
      SetupLabel(this.labelQ25, "labelQ25", 675, 27, 50, "Q25");
      SetupBox(this.tOutput25, "tOutput25", 39, 616, 47);
      SetupLabel(this.labelQ23, "labelQ23", 620, 27, 46, "Q23");
      SetupBox(this.tOutput26, "tOutput26", 39, 590, 45);
      SetupLabel(this.labelQ22, "labelQ22", 594, 27, 44, "Q22");
      SetupBox(this.tOutput27, "tOutput27", 39, 564, 43);
      SetupLabel(this.labelQ21, "labelQ21", 568, 27, 42, "Q21");
      SetupBox(this.tOutput28, "tOutput28", 39, 538, 41);
      SetupLabel(this.labelQ20, "labelQ20", 542, 27, 40, "Q20");
      SetupBox(this.tOutput29, "tOutput29", 39, 512, 39);
      SetupLabel(this.labelQ19, "labelQ19", 516, 27, 38, "Q19");
      SetupBox(this.tOutput30, "tOutput30", 39, 486, 37);
      SetupLabel(this.labelQ18, "labelQ18", 490, 27, 36, "Q18");
      SetupBox(this.tOutput31, "tOutput31", 39, 460, 35);
      SetupLabel(this.labelQ17, "labelQ17", 464, 27, 34, "Q17");
      SetupBox(this.tOutput24, "tOutput24", 39, 642, 49);
      SetupLabel(this.labelQ24, "labelQ24", 649, 27, 48, "Q24");
      SetupBox(this.tOutput16, "tOutput16", 39, 434, 33);
      SetupLabel(this.labelQ16, "labelQ16", 438, 27, 32, "Q16");
      SetupBox(this.tOutput15, "tOutput15", 39, 408, 31);
      SetupLabel(this.labelQ15, "labelQ15", 415, 27, 30, "Q15");
      SetupBox(this.tOutput14, "tOutput14", 39, 382, 29);
      SetupLabel(this.labelQ14, "labelQ14", 389, 27, 28, "Q14");
      SetupBox(this.tOutput13, "tOutput13", 39, 356, 27);
      SetupLabel(this.labelQ13, "labelQ13", 363, 27, 26, "Q13");
      SetupBox(this.tOutput12, "tOutput12", 39, 330, 25);
      SetupLabel(this.labelQ12, "labelQ12", 337, 27, 24, "Q12");
      SetupBox(this.tOutput11, "tOutput11", 39, 304, 23);
      SetupLabel(this.labelQ11, "labelQ11", 311, 27, 22, "Q11");
      SetupBox(this.tOutput10, "tOutput10", 39, 278, 21);
      SetupLabel(this.labelQ10, "labelQ10", 285, 27, 20, "Q10");
      SetupBox(this.tOutput9, "tOutput9", 39, 252, 19);
      SetupLabel(this.labelQ9, "labelQ9", 259, 21, 18, "Q9");
      SetupBox(this.tOutput2, "tOutput2", 39, 200, 15);
      SetupLabel(this.labelQ7, "labelQ7", 204, 21, 14, "Q7");
      SetupBox(this.tOutput3, "tOutput3", 39, 174, 13);
      SetupLabel(this.labelQ6, "labelQ6", 178, 21, 12, "Q6");
      SetupBox(this.tOutput4, "tOutput4", 39, 148, 11);
      SetupLabel(this.labelQ5, "labelQ5", 152, 21, 10, "Q5");
      SetupBox(this.tOutput5, "tOutput5", 39, 122, 9);
      SetupLabel(this.labelQ4, "labelQ4", 126, 21, 8, "Q4");
      SetupBox(this.tOutput6, "tOutput6", 39, 96, 7);
      SetupLabel(this.labelQ3, "labelQ3", 100, 21, 6, "Q3");
      SetupBox(this.tOutput7, "tOutput7", 39, 70, 5);
      SetupLabel(this.labelQ2, "labelQ2", 74, 21, 4, "Q2");
      SetupBox(this.tOutput8, "tOutput8", 39, 44, 3);
      SetupLabel(this.labelQ1, "labelQ1", 48, 21, 2, "Q1");
      SetupBox(this.tOutput1, "tOutput1", 39, 226, 17);
      SetupLabel(this.labelQ8, "labelQ8", 233, 21, 16, "Q8");
      SetupBox(this.tOutput0, "tOutput0", 39, 18, 1);
      SetupLabel(this.labelQ0, "labelQ0", 22, 21, 0, "Q0");
      // 
      // panel1
      // 
      this.panel1.AutoScroll = true;
      this.panel1.Controls.Add(this.groupBox1);
      this.panel1.Controls.Add(this.groupBox2);
      this.panel1.Location = new Point(6, 35);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(534, 257);
      this.panel1.TabIndex = 36;
      // 
      // cbCircuitPages
      // 
      this.cbCircuitPages.FormattingEnabled = true;
      this.cbCircuitPages.Location = new Point(145, 9);
      this.cbCircuitPages.Name = "cbCircuitPages";
      this.cbCircuitPages.Size = new Size(217, 21);
      this.cbCircuitPages.TabIndex = 37;
      // 
      // checkManual
      // 
      this.checkManual.AutoSize = true;
      this.checkManual.Location = new Point(382, 11);
      this.checkManual.Name = "checkManual";
      this.checkManual.Size = new Size(122, 17);
      this.checkManual.TabIndex = 38;
      this.checkManual.Text = "~OptionSwitchedOn";
      this.checkManual.UseVisualStyleBackColor = true;
      // 
      // InputsOutputs
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.checkManual);
      this.Controls.Add(this.cbCircuitPages);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.label1);
      this.Name = "InputsOutputs";
      this.Size = new Size(545, 302);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

  }
}
