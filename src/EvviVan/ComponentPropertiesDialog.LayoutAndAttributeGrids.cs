/*
 * Gives the component property dialog its layout and attribute grid helpers. It relabels the
 * coordinate fields for circles and lines, hides tab pages, grows the form to fit the selected
 * tab, and moves the text box when optional buttons are toggled. It fills the attribute grids
 * _f9eb_ and _f9e9_, handles OK, Cancel and apply-and-show, opens circuit settings, and marks
 * other circuits changed with undo snapshots. The methods share circ, prj, mainWindow and _f5a_
 * from the constructor; the _f80a_ flag removes the linked check box column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace EvviVan
{
  public partial class ComponentPropertiesDialog : Form
  {
    #region Methods

    /// <summary>
    /// Relabels the coordinate labels and group boxes for the shape of c. A circle gets center
    /// cx/cy and radius rx/ry labels, and a line gets start and end captions with x/y labels. Any
    /// other object type leaves every label unchanged.
    /// </summary>
    void SetupCoordinateLabels(GalriVia.FTComponent c)
    {
      if (c.objectType == GalriVia.FTObject.ObjectType._e137_)   // if it's a circle
      {
        _fa73_.Text = GalriVia.SharedResources.TransProg("~LabelCircleCenter") + " cx";
        _fa72_.Text = GalriVia.SharedResources.TransProg("~LabelCircleCenter") + " cy";
        _fa69_.Text = GalriVia.SharedResources.TransProg("~LabelRadius") + " rx";
        _fa68_.Text = GalriVia.SharedResources.TransProg("~LabelRadius") + " ry";
      }
      else if (c.objectType == GalriVia.FTObject.ObjectType._e138_)    // else if it's a line
      {
        _fa71_.Text = GalriVia.SharedResources.TransProg("~LineStartPoint");
        _fa67_.Text = GalriVia.SharedResources.TransProg("~LineEndPoint");

        _fa73_.Text = GalriVia.SharedResources.TransProg("                    x");
        _fa72_.Text = GalriVia.SharedResources.TransProg("                    y");
        _fa69_.Text = GalriVia.SharedResources.TransProg("                    x");
        _fa68_.Text = GalriVia.SharedResources.TransProg("                    y");
      }
    }


    /// <summary>
    /// Records page in _f5f_ while removing it from the tab control. A page that is not shown is
    /// ignored, and the Contains check keeps it listed once.
    /// </summary>
    void HideTabPage(TabPage page)
    {
      if (tabControlProperties.TabPages.Contains(page))
      {
        tabControlProperties.TabPages.Remove(page);
        if (!_f5f_.Contains(page)) _f5f_.Add(page);
      }
    }

    /// <summary>
    /// Only grows the form: with _f824_ = 400 and a selected tab 360 high, i = 40, so the form and
    /// the tab control each grow 40 pixels. When i ≤ 0 or there is no selected tab, nothing
    /// changes. Exceptions are swallowed.
    /// </summary>
    void AdjustHeightToTab()
    {
      try
      {
        if (tabControlProperties.SelectedTab != null)
        {
          int i = _f824_ - tabControlProperties.SelectedTab.Height;
          if (i > 0)
          {
            Height += i;
            tabControlProperties.Height += i;
            Rectangle r = ClientRectangle;

            // The button row is placed _f825_ pixels above the bottom of the grown client area.
            int y = r.Height - _f825_;

            ButtonApply.Top = y;
            ButtonOK.Top = y;
            ButtonCancel.Top = y;
            _f29_.Top = y;
            // Centers _fab5_ on the button row: a 23-pixel button and a 17-pixel box give an
            // offset of 3.
            _fab5_.Top = y + (ButtonApply.Height - _fab5_.Height) / 2;
            GalriVia.SharedResources.global_dlg_handle = Handle;
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Looks the component up again by _f5a_. If it is gone from circ, the dialog closes without
    /// applying; otherwise _f90_ applies first and then mainWindow._f153e_ receives the component.
    /// </summary>
    void ApplyAndShowComponent(object sender, EventArgs e)
    {
      GalriVia.FTComponent c = circ._f3e2_(_f5a_);
      if (c == null)
      {
        Close();
        return;
      }
      _f90_(sender, e);

      mainWindow._f153e_(c);

      Close();
    }

    /// <summary>
    /// Shows or hides _fa91_ and _fa95_ with _f9fc_ and moves the rich text box to match.
    /// Exceptions are swallowed.
    /// </summary>
    void UpdateOptionalButtonsLayout()
    {
      try
      {
        int y0 = richTextBoxEditText.Top;

        if (!_f9fc_.Checked)
        {
          _fa91_.Visible = false;
          _fa95_.Visible = false;
          richTextBoxEditText.Top = _fa91_.Top;
        }
        else
        {
          _fa91_.Visible = true;
          _fa95_.Visible = true;
          // Uses the same gap below _fa91_ that separates _f9fb_'s bottom from _fa91_'s top.
          richTextBoxEditText.Top = _fa91_.Bottom + _fa91_.Top - _f9fb_.Bottom;
        }

        // Keeps the bottom edge fixed: a top moving from 120 to 90 adds 30 to the height.
        richTextBoxEditText.Height += (y0 - richTextBoxEditText.Top);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Each row's Tag is its attribute. With setup_custom_db_attribs_only, only user-defined
    /// (_f2a19_) attributes are added and _f9eb_ keeps its rows. A null list adds nothing.
    /// </summary>
    void FillAttributeGrids(List<GalriVia.FTComponent.ComponentAttribute> attribs, bool setup_custom_db_attribs_only)
    {
      // In _f80a_ mode rows carry no linked cell, so the matching column goes.
      if (_f80a_ && _f9eb_.ColumnCount > 3)
        _f9eb_.Columns.RemoveAt(2);    // remove "insert" column

      DataGridViewCellStyle greyStyle = new DataGridViewCellStyle();
      greyStyle.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
      string language = circ._f212a_(prj);

      GalriVia.SharedResources.LanguageColumn localVars = null;
      localVars = GalriVia.SharedResources.GetLanguageColumn(circ, prj);
      _f9eb_.Tag = localVars;

      int nAttribs = attribs != null ? attribs.Count : 0;
      if (!setup_custom_db_attribs_only)
        _f9eb_.Rows.Clear();

      // fill 2 DataGridViews:
      // - Attributes
      // - User-defined database
      //
      // the rows for a given attribute are tagged by the attribute itself

      for (int i = 0; i < nAttribs; i++)
      {
        // An exception while building a row drops only that attribute.
        try
        {
          bool isNotTranslatedLocked = false;
          int htAdd = 1;
          GalriVia.FTComponent.ComponentAttribute a = attribs[i];

          // In either mode, an attribute with _f2a1a_ set is skipped.
          if (setup_custom_db_attribs_only && !a._f2a19_)
          {
            continue;
          }
          else if (a._f2a1a_)
          {
            continue;
          }

          DataGridViewTextBoxCell nameCell = new DataGridViewTextBoxCell();
          string name = a.name;

          GalriVia.SharedResources._f25af_(name);

          // A name still starting with "~" is translated to the circuit's language, greyed, and
          // made read-only once it lands in _f9eb_.
          if (name.StartsWith("~"))  // not translated?
          {
            name = GalriVia.SharedResources.TranslateTo(name, language);

            nameCell.Style = greyStyle;
            isNotTranslatedLocked = true;
          }
          // The Tag keeps the raw name while Value shows the translated one.
          nameCell.Tag = a.name;

          if (localVars != null && localVars.Translations.ContainsKey(name))
          {
            name = localVars.Translations[name];
            nameCell.Style.BackColor = Color.FromKnownColor(KnownColor.Info);
          }
          nameCell.Value = name;

          DataGridViewTextBoxCell valueCell = new DataGridViewTextBoxCell();

          string value = a.value.ToString();

          GalriVia.SharedResources._f25b0_(value);

          valueCell.Tag = value;

          if (localVars != null && localVars.Translations.ContainsKey(value))
          {
            value = localVars.Translations[value];
            valueCell.Style.BackColor = Color.FromKnownColor(KnownColor.Info);
          }
          valueCell.Value = value;

          // A 170-character value gives 170 / 80 + 1 = 3, tripling the row height. Comments step
          // at 50 characters, and the larger factor wins.
          if (value != null && value.Length > 80)
            htAdd = Math.Max(htAdd, value.Length / 80 + 1);

          DataGridViewCheckBoxCell linkedCell = new DataGridViewCheckBoxCell();
          // Checked only if the linked object exists, is visible and is still found in circ by its
          // ID.
          linkedCell.Value = a._f2a18_ != null && a._f2a18_.GraphProps.visible && circ._f3e2_(a._f2a18_.ID) != null;

          DataGridViewTextBoxCell commentCell = new DataGridViewTextBoxCell();
          commentCell.Value = a.comment;

          GalriVia.SharedResources._f25b1_(a.comment);

          if (a.comment != null && a.comment.Length > 50)
            htAdd = Math.Max(htAdd, a.comment.Length / 50 + 1);

          DataGridViewRow row = new DataGridViewRow();
          row.Tag = a;
          row.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
          if (htAdd > 1)
            row.Height *= htAdd;

          row.Cells.Add(nameCell);
          row.Cells.Add(valueCell);
          // Cells are name, value, then linked unless _f80a_; only _f9eb_ rows get the comment
          // cell.
          if (!_f80a_)
            row.Cells.Add(linkedCell);

          if (a._f2a19_)   // user defined?
            _f9e9_.Rows.Add(row);
          else
          {
            row.Cells.Add(commentCell);
            _f9eb_.Rows.Add(row);
            if (isNotTranslatedLocked)
              nameCell.ReadOnly = true;
          }
        }
        catch
        {
        }
      }

    }

    void ButtonCancel_Click(object sender, EventArgs e)
    {
      mainWindow.Activate();
      Close();
    }

    /// <summary>
    /// The dialog closes only if _f4d_ is true after _f90_ runs.
    /// </summary>
    void ButtonOK_Click(object sender, EventArgs e)
    {
      _f90_(sender, e);
      if (_f4d_)
      {
        mainWindow.Activate();
        Close();
      }
    }

    /// <summary>
    /// Opens the circuit's own settings when it does not inherit. Otherwise it opens its tree
    /// node's settings, or the global options when no node is found. _f59_ is true during the call.
    /// </summary>
    public void OpenCircuitProperties(Form ParentDlg)
    {
      _f59_ = true;

      if (!circ._f2025_.inherit)
      {
        mainWindow.OpenCircuitProps(circ, CircuitSettingsDialog.StartTab._e7a_, null, ParentDlg);
      }
      else
      {
        GalriVia.FTTreeNode tn = circ._f2125_(prj);
        if (tn != null)
        {
          mainWindow._f142b_(mainWindow.FindOwningProject(circ), tn, null, CircuitSettingsDialog.StartTab._e7a_, ParentDlg);
        }
        else
        {
          mainWindow.ShowSettingsDialog(ParentDlg, OptionsDialog.StartPage._e71_);
        }
      }

      _f59_ = false;
    }

    /// <summary>
    /// For Electric, removes the third entry of _faa9_, first moving a selection on it to index 0.
    /// For any other system, it adds "~SubSymbol" when fewer than three entries exist. Repeated
    /// calls change nothing further.
    /// </summary>
    public void SetDesignatingSystem(GalriVia.FTComponent.DesignatingSystem designatingSystem)
    {
      if (designatingSystem == GalriVia.FTComponent.DesignatingSystem.Electric)
      {
        if (_faa9_.SelectedIndex == 2)
          _faa9_.SelectedIndex = 0;

        if (_faa9_.Items.Count <= 2)
        {
          return;
        }
        _faa9_.Items.RemoveAt(2);
      }
      else
      {
        if (_faa9_.Items.Count < 3)
          _faa9_.Items.Add(GalriVia.SharedResources.TransProg("~SubSymbol"));
      }
    }

    /// <summary>
    /// Acts only on circuits other than circ. The lists work as sets: a circuit is locked and
    /// flagged once, and it gets one undo snapshot when undo_str is given. The first string stored
    /// per circuit is kept.
    /// </summary>
    void MarkCircuitChanged(List<GalriVia.FTCircuit> changedCircuits, List<GalriVia.FTCircuit> undoCircuits, Hashtable undoStrings, GalriVia.FTCircuit term_circ, string undo_str)
    {
      if (term_circ != circ)
      {
        if (!changedCircuits.Contains(term_circ))
        {
          term_circ.Lock();
          term_circ.SetChangedFlag();
          changedCircuits.Add(term_circ);
        }
        if (undo_str != null && !undoCircuits.Contains(term_circ))
        {
          undoCircuits.Add(term_circ);

          if (!undoStrings.ContainsKey(term_circ))
            undoStrings[term_circ] = undo_str;

          term_circ.TakeUndoSnapshot();
        }
      }
    }


    /// <summary>
    /// Evaluates a boolean DataTable expression as a computed column on one row; "3 &gt; 2 AND 1 =
    /// 1" gives true. An invalid expression raises an exception to the caller.
    /// </summary>
    static bool Evaluate(string expression)
    {
      DataTable loDataTable = new DataTable();
      DataColumn loDataColumn = new DataColumn("Eval", typeof(bool), expression);
      loDataTable.Columns.Add(loDataColumn);
      loDataTable.Rows.Add(0);
      return (bool)loDataTable.Rows[0]["Eval"];
    }

    #endregion //Methods
  }
}
