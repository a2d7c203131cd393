/*
 * Context-menu and selection commands for a circuit window: ungrouping, rotating and mirroring the
 * selected components, inserting cross-reference text objects, and going from a selected object to
 * the objects it refers to. Each command works on the circuit held in _f288_ and on the current
 * selection. Commands that change the circuit finish by adding an undo step, setting the changed
 * flag and invalidating the views. Methods that take only_check return whether the command
 * applies, without changing anything. ContextMenuItem_Click stores component IDs in each inserted
 * text, and JumpToReference later looks up targets by those IDs. Most of the small handlers pass
 * the click straight on to ParentWnd.
 */
namespace EvviVan
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;
  using System.ComponentModel;
  using System.Windows.Forms.Design;
  using FTDefault = GalriVia.SharedResources;
  using FTCompBuffer = GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>;
  using System.Drawing.Imaging;
  using GalriVia;
  using System.Management;

  public partial class CircuitWindow : System.Windows.Forms.Form
  {
    /// <summary>
    /// Dissolves every selected group and returns true once a non-empty selection was handled.
    /// Returns false when there is no circuit or nothing is selected.
    /// </summary>
    public bool UngroupObjects(bool only_check)
    {
      if (_f288_ != null)
      {
        List<FTComponent> list_comp = _f288_._f24ba_();
        if (list_comp.Count > 0)
        {
          // In check mode any non-empty selection counts, even one that holds no group at all.
          if (only_check)
            return true;
          // Only components that have children and whose _f2a36_ is false are ungrouped. Other
          // selected components are left as they are, but the undo step below is still recorded
          // for them.
          foreach (FTComponent comp in list_comp)
            if (comp.GroupChildren != null && comp.GroupChildren.Count > 0 && !comp._f2a36_)
            {
              // Before a cross-reference group is split, the first text line of its start and
              // finish parts is stored as a "Reference" or "Target" attribute. That way the text
              // survives as data once the group is gone.
              if (comp.is_cross_reference_object)
              {
                FTComponent start_comp = comp._f29cd_();
                FTComponent finish_comp = comp._f29ce_();

                if (start_comp != null)
                {
                  if (!start_comp.GraphProps.text_box._f2775_)
                  {
                    // This null check comes after text_box was already read one line above, so it
                    // cannot prevent a null text_box failing there. Only an empty or missing
                    // Lines falls back to "".
                    string sref = start_comp.GraphProps.text_box != null &&
                      start_comp.GraphProps.text_box.Lines != null &&
                      start_comp.GraphProps.text_box.Lines.Length > 0 ?
                      start_comp.GraphProps.text_box.Lines[0] : "";
                    start_comp.SetAttribute("Reference", sref, "");
                    start_comp.GraphProps.text_box._f276a_ = new string[] { "Reference" };
                    // With _f2775_ set and _f276a_ naming the attribute, the check above skips
                    // this part on any later ungroup, so its attribute is not overwritten by the
                    // displayed line.
                    start_comp.GraphProps.text_box._f2775_ = true;
                  }
                  // An existing Label is kept. Only a missing one is filled from the group's
                  // _f26c8_.
                  if (start_comp.GetAttributeValue("Label") == null)
                    start_comp.SetAttribute("Label", comp._f26c8_, "");
                }

                if (finish_comp != null)
                {
                  if (!finish_comp.GraphProps.text_box._f2775_)
                  {
                    string s_target = finish_comp.GraphProps.text_box != null &&
                      finish_comp.GraphProps.text_box.Lines != null && finish_comp.GraphProps.text_box.Lines.Length > 0 ?
                      finish_comp.GraphProps.text_box.Lines[0] : "";
                    finish_comp.SetAttribute("Target", s_target, "");
                    finish_comp.GraphProps.text_box._f276a_ = new string[] { "Target" };
                    finish_comp.GraphProps.text_box._f2775_ = true;
                  }
                  if (finish_comp.GetAttributeValue("Label") == null)
                    finish_comp.SetAttribute("Label", comp._f26c8_, "");
                }
              }

              foreach (FTComponent child in comp.GroupChildren)
              {
                // Clearing GroupParent and _f2706_ leaves each child as a free component before
                // the group itself is deleted below.
                child.GroupParent = null;
                child.GraphProps._f2706_ = null;
                if (comp.is_cross_reference_object && child.GraphProps.text_box != null &&
                  child.GraphProps.text_box._f2775_)
                {
                  string s1 = child.GetAttributeValue("Reference");
                  string s2 = child.GetAttributeValue("Target");

                  // Only an attribute that exists with an empty value gets the translated default
                  // text. A missing attribute (null) is left missing.
                  if (s1 != null && s1.Length < 1)
                    child.SetAttribute("Reference", FTDefault.TransProg("~LabelText"), "Text");
                  if (s2 != null && s2.Length < 1)
                    child.SetAttribute("Target", FTDefault.TransProg("~LabelTargetText"), "Target Text");
                }
              }

              if (comp.DKI != null)
              {
                try
                {
                  // The group's DKI data moves to the first attribute whose _f2a18_ component has
                  // a text box. The break stops after that one, so any later attributes keep their
                  // links.
                  foreach (FTComponent.ComponentAttribute atr in comp.DKI)
                    if (atr != null && atr._f2a18_ != null)
                    {
                      FTComponent real_text = atr._f2a18_;
                      if (real_text.GraphProps.text_box != null)
                      {
                        atr._f2a18_ = null;
                        real_text.DKI = comp.DKI;
                        real_text._f2ad1_ = comp._f2ad1_;
                        real_text._f64d_ = comp._f64d_;
                        real_text.designation = comp.designation;
                        // The displayed entry becomes the designation plus _f2f84_ only when the
                        // text box shows exactly one entry. With more entries, the array is left
                        // unchanged.
                        if (real_text.GraphProps.text_box._f276a_.Length == 1)
                          real_text.GraphProps.text_box._f276a_[0] = real_text.designation + FTConst._f2f84_;
                        real_text.OwnerObject = null;
                        try
                        {
                          // Exceptions from this inner loop are swallowed so that a failure here
                          // does not stop the transfer already done. The break below still runs.
                          foreach (FTComponent child in comp._f2a3e_)
                            child._f64d_ = false;
                        }
                        catch
                        {
                        }

                        break;
                      }
                    }
                }
                catch
                {
                }
              }

              // The group component is deleted only after its children and data have been moved
              // off it.
              _f288_.Delete(comp);
            }
          // A single undo step covers every group dissolved in this call.
          _f288_.AddUndoStep("~ActionUnGroupObjects", true);
          _f288_.SetChangedFlag();
          _f288_._f208a_();
          InvalidateAllViews(false);
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Rotates each selected component by deg about its own centre, so each one turns in place
    /// rather than around the centre of the whole selection. Returns true if anything was selected.
    /// </summary>
    public bool RotateObjects(double deg)
    {
      if (_f288_ != null)
      {
        // _f24b9_ runs before the selection is read from _f24b8_.
        _f288_._f24b9_();
        FTCompBuffer list_comp = _f288_._f24b8_();
        if (list_comp.Count > 0)
        {
          // An angle within FTCompare's tolerance of zero still returns true, but nothing is
          // turned.
          if (FTCompare.AlmostEqual(deg, 0))
            return true;

          _f288_._f21c0_();

          // A component whose OwnerObject owner is also selected is skipped, because turning the owner
          // already moves it. Turning it again would apply the angle twice. Components attached to
          // a line are always turned on their own.
          foreach (FTComponent comp in list_comp)
            if (comp.OwnerObject == null ||
              (comp.OwnerObject is FTComponent &&
              !list_comp.Contains(((FTComponent)comp.OwnerObject).GetTopGroupParent())) ||
              (comp.OwnerObject is FTConnector &&
              !list_comp.Contains(((FTConnector)comp.OwnerObject).component.GetTopGroupParent())) ||
              comp.OwnerObject is FTLine)
            {
              // The centre is the middle of the component's box. For example, origin (100, 40)
              // with extent 20×10 gives a centre of (110, 45).
              double center_x = comp.GraphProps.origin.X + comp.GraphProps.extent.Width / 2;
              double center_y = comp.GraphProps.origin.Y + comp.GraphProps.extent.Height / 2;

              comp._f29c6_(deg, center_x, center_y, true);

              // Groups pass the angle down to their children. A single component turns its own
              // attached items about the same centre it used. Scale factors of 1 mean no scaling.
              if (comp.GroupChildren != null && comp.GroupChildren.Count > 0)
                comp._f2a40_(1, 1, deg, _f288_.Components);
              else
                comp._f2a4c_(1, 1, deg, center_x, center_y, _f288_.Components);
            }

          // The second pass works on SelectedCircuitComponents. A line is turned only when both
          // ends sit on components inside the same group, since that line moves together with the
          // group.
          list_comp = _f288_.SelectedCircuitComponents();
          foreach (FTComponent comp in list_comp)
          {
            foreach (FTConnector conn in comp)
              if (conn.connection != null && conn.line != null &&
                comp.GroupParent != null && conn.connection.component.GroupParent == comp.GroupParent)
                conn.line._f2680_(deg);
          }

          // _f211d_ runs once per component, after all geometry has changed, and reports through
          // ParentWnd._f134c_.
          foreach (FTComponent comp in list_comp)
            _f288_._f211d_(null, new SetStatusTextDelegate(ParentWnd._f134c_), comp);

          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Mirrors each selected component about its own centre. For example, (-1, 1) flips left to
    /// right and (1, -1) flips top to bottom. Returns true if anything was selected.
    /// </summary>
    public bool MirrorObjects(double scale_x, double scale_y)
    {
      if (_f288_ != null)
      {
        _f288_._f24b9_();
        FTCompBuffer list_comp = _f288_._f24b8_();
        if (list_comp.Count > 0)
        {
          // The command does nothing unless at least one factor differs from 1. For example, (-1,
          // 1) passes this check because scale_x is not 1.
          if (FTCompare.AlmostEqual(scale_x, 1.0f) && FTCompare.AlmostEqual(scale_y, 1))
            return true;

          // The snapshot is taken before any change so that AddUndoStep at the end records the
          // mirror as one step.
          _f288_.TakeUndoSnapshot();
          _f288_._f21c0_();

          // This filter has no FTLine clause. Components owned by a line match none of the
          // conditions and are not mirrored here.
          foreach (FTComponent comp in list_comp)
            if (comp.OwnerObject == null ||
              (comp.OwnerObject is FTComponent &&
              !list_comp.Contains(((FTComponent)comp.OwnerObject).GetTopGroupParent())) ||
              (comp.OwnerObject is FTConnector &&
              !list_comp.Contains(((FTConnector)comp.OwnerObject).component.GetTopGroupParent())))
            {
              double center_x = comp.GraphProps.origin.X + comp.GraphProps.extent.Width / 2;
              double center_y = comp.GraphProps.origin.Y + comp.GraphProps.extent.Height / 2;

              comp._f29c4_(scale_x, scale_y, center_x, center_y, true);

              // The angle is 0 here, so groups and attached items are only scaled.
              if (comp.GroupChildren != null && comp.GroupChildren.Count > 0)
                comp._f2a40_(scale_x, scale_y, 0, _f288_.Components);
              else
                comp._f2a4c_(scale_x, scale_y, 0, center_x, center_y, _f288_.Components);
            }

          list_comp = _f288_.SelectedCircuitComponents();
          foreach (FTComponent comp in list_comp)
          {
            // Lines whose both ends are inside the same group are mirrored with the same factors
            // so that they stay joined.
            foreach (FTConnector conn in comp)
              if (conn.connection != null && conn.line != null &&
                comp.GroupParent != null && conn.connection.component.GroupParent == comp.GroupParent)
                conn.line._f267f_(scale_x, scale_y);
          }

          foreach (FTComponent comp in list_comp)
            _f288_._f211d_(null, new SetStatusTextDelegate(ParentWnd._f134c_), comp);

          _f288_.AddUndoStep("~ActionMirrorObjects", true);
          _f288_.SetChangedFlag();
          InvalidateAllViews(false);
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// This handler runs JumpToReference directly, in action mode rather than check mode.
    /// </summary>
    void ContextMenuStraightLine_Click(object sender, EventArgs e)
    {
      JumpToReference(false);
    }

    /// <summary>
    /// The menu item's Tag holds a component ID as a boxed long. Any other Tag does nothing, and a
    /// cast or lookup failure is swallowed.
    /// </summary>
    void ContextMenuOrthogonalLine_Click(object sender, EventArgs e)
    {
      try
      {
        ToolStripMenuItem item = (ToolStripMenuItem)sender;
        if (item.Tag != null && item.Tag is long)
        {
          long cmp_id = (long)item.Tag;
          FTComponent cmp = _f288_._f3e2_(cmp_id);

          FTProject prj = ParentWnd.FindOwningProject(_f288_);
          // If the ID is not in this circuit, the search moves to every circuit of the owning
          // project. This happens only when the project has a ProjectTree.
          if (cmp == null && prj != null && prj.ProjectTree != null)
          {
            FTCircuit other_crt;
            cmp = prj._f3e2_(cmp_id, out other_crt);
          }

          if (cmp != null)
            ParentWnd._f11f3_(cmp);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Inserts a cross-reference text next to the component named by the parent menu item's Tag.
    /// The text points at the component named by this item's Tag, which may be in another circuit
    /// of the project.
    /// </summary>
    void ContextMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        ToolStripMenuItem item = (ToolStripMenuItem)sender;
        if (item.Tag != null && item.Tag is long &&
          item.OwnerItem.Tag != null && item.OwnerItem.Tag is long)
        {
          long main_cmp_id = (long)item.OwnerItem.Tag;
          // The main component is looked up in this circuit only. The target may come from the
          // project search, and other_crt then names the circuit it was found in.
          FTComponent main_cmp = _f288_._f3e2_(main_cmp_id);

          long cmp_id = (long)item.Tag;
          FTCircuit other_crt = _f288_;
          FTComponent cmp = _f288_._f3e2_(cmp_id);
          FTProject prj = ParentWnd.FindOwningProject(_f288_);
          if (cmp == null && prj != null && prj.ProjectTree != null)
            cmp = prj._f3e2_(cmp_id, out other_crt);

          if (cmp != null && main_cmp != null)
          {
            // вставка обьекта перекрестной ссылки            
            FTComponent.ComponentGraphics.HorizontalAlign symb_halign = FTComponent.ComponentGraphics.HorizontalAlign.Left;
            FTComponent.ComponentGraphics.VerticalAlign symb_valign = FTComponent.ComponentGraphics.VerticalAlign.Center;

            // The new text object starts at 10×10. Its position is then chosen from the main
            // component's box.
            FTComponent symb_text = new FTComponent(FTObject.ObjectType.Text);
            symb_text.GraphProps.extent.Width = 10;
            symb_text.GraphProps.extent.Height = 10;

            RectangleD main_rect = main_cmp.GraphProps._f2751_();

            // By default the text sits 10 units right of the box, centred vertically. For example,
            // a box with Left 100, Top 50, Width 40 and Height 20 gives (150, 60).
            symb_text.GraphProps.origin = new PointD(main_rect.Right + 10, main_rect.Top + main_rect.Height / 2);
            // The first connector linked to the target decides the side. With the same box, Left
            // gives (90, 60) right-aligned, Top gives (120, 30), and Bottom gives (120, 80), both
            // centred. Any other side keeps the default.
            foreach (FTConnector main_conn in main_cmp)
              if (main_conn._f2b00_ != null && main_conn._f2b00_._f2aea_ == cmp_id)
              {
                if (main_conn.GetSide() == FTConnector.Pos.Left)
                {
                  symb_halign = FTComponent.ComponentGraphics.HorizontalAlign.Right;
                  symb_text.GraphProps.origin = new PointD(main_rect.Left - 10, main_rect.Top + main_rect.Height / 2);
                }
                if (main_conn.GetSide() == FTConnector.Pos.Top)
                {
                  symb_halign = FTComponent.ComponentGraphics.HorizontalAlign.Center;
                  symb_text.GraphProps.origin = new PointD(main_rect.Left + main_rect.Width / 2, main_rect.Top - 20);
                }
                if (main_conn.GetSide() == FTConnector.Pos.Bottom)
                {
                  symb_halign = FTComponent.ComponentGraphics.HorizontalAlign.Center;
                  symb_text.GraphProps.origin = new PointD(main_rect.Left + main_rect.Width / 2, main_rect.Bottom + 10);
                }

                break;
              }

            double font_size = ParentWnd.SharedSettings._f118a_;
            // One pass in collection order moves the text below any text-bearing component it
            // would overlap. The text's height is taken as font_size and its width as 50.
            // Components checked before a move are not checked again.
            foreach (FTComponent diag_cmp in _f288_.Components)
              if (diag_cmp.GraphProps.text_box != null)
              {
                RectangleD cmp_rect = diag_cmp.GraphProps.GetRealExtent();
                // For example, text at Y 60 with font_size 10, next to a box with Top 65 and
                // Bottom 75: 70 > 61 and 60 < 79, so Y becomes 79.
                if (symb_text.GraphProps.origin.Y + font_size > cmp_rect.Top - 4 &&
                  symb_text.GraphProps.origin.Y < cmp_rect.Bottom + 4 &&
                  symb_text.GraphProps.origin.X + 50 > cmp_rect.Left &&
                  symb_text.GraphProps.origin.X < cmp_rect.Right)
                  symb_text.GraphProps.origin.Y = cmp_rect.Bottom + 4;
              }

            symb_text.GraphProps.layer = main_cmp.GraphProps.layer;
            string[] str = new string[1];
            // With a project that has a circuit list, the text becomes the circuit name from
            // _f327a_, a dot, the designation, and the _f2f87_ suffix. JumpToReference removes
            // that suffix again to find the designation.
            if (prj != null && prj.ProjectTree != null)
              str[0] = prj.ProjectTree._f327a_(other_crt) + "." + cmp.designation + FTConst._f2f87_;
            else
              str[0] = cmp.designation + FTConst._f2f87_;
            symb_text.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(str, "Arial", font_size, FontStyle.Regular,
              0, Color.Black, symb_halign, symb_valign,
              FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
            // The target's ID is stored in the text box. JumpToReference prefers these IDs over
            // parsing the text when it looks up targets.
            symb_text.GraphProps.text_box._f276c_ = new long[] { cmp_id };
            symb_text.is_cross_reference_object = true;
            symb_text.GraphProps._f2663_(FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);

            // The text is owned by the main component and listed in its _f2ad3_, which is created
            // on first use.
            symb_text.OwnerObject = main_cmp;
            if (main_cmp._f2ad3_ == null)
              main_cmp._f2ad3_ = new List<FTComponent>();
            main_cmp._f2ad3_.Add(symb_text);

            // TakeUndoSnapshot is called before the text is added. The undo step is recorded after it is
            // added.
            _f288_.TakeUndoSnapshot();
            _f288_.Components.Add(symb_text);
            _f288_.AddUndoStep("~MenuItemInsertCrossReference", true);
            _f288_.SetChangedFlag();
            ParentWnd.CheckCurrentMenuCommands();
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Finds the object or objects the single selected (or hovered) item refers to and passes each
    /// one to ParentWnd._f11f3_. With only_check set, it returns true as soon as one target exists.
    /// Any exception makes it return false.
    /// </summary>
    public bool JumpToReference(bool only_check)
    {
      try
      {
        FTCompBuffer list_comp = null;
        FTCompBuffer list = _f288_._f24ba_(2);
        // When the selection is one group, its _f2a0e_ children with a positive connection ID are
        // examined. The first one found becomes the item to resolve. If two of them point at
        // different IDs, the result is ambiguous and false is returned.
        if (list != null && list.Count == 1 && list[0].GroupChildren != null)
        {
          long cmp_id = 0;
          foreach (FTComponent line in list[0].GroupChildren)
            if (line._f2a0e_)
            {
              FTConnector conn = line._f2ae5_();
              if (conn != null && conn._f2b00_ != null && conn._f2b00_._f82_ > 0)
                if (cmp_id < 1)
                {
                  cmp_id = conn._f2b00_._f82_;
                  list_comp = new FTCompBuffer();
                  list_comp.Add(line);
                }
                else if (cmp_id != conn._f2b00_._f82_)
                  return false;
            }
        }

        // Without such a group, the selection from _f24bd_(3) is used.
        if (list_comp == null)
          list_comp = _f288_._f24bd_(3);

        // An empty selection falls back to the top group of the last hovered component, but only
        // while _f201d_ is set.
        if (list_comp.Count < 1 && _f288_._f201d_ && last_hover_comp != null)
          list_comp.Add(last_hover_comp.GetTopGroupParent());

        if (list_comp != null && list_comp.Count == 1)
        {
          FTComponent symb_comp = list_comp[0];

          // A component with a non-empty _f26c8_ is matched by that value. In check mode this
          // returns true without looking for matches.
          if (!string.IsNullOrEmpty(symb_comp._f26c8_))
          {
            if (only_check)
              return true;

            // _f544_ runs before matching. The list must hold more than one entry, because the
            // selected component itself is skipped.
            _f544_();
            try
            {
              FTComponent[] list_sel_cmp = ParentWnd._f11f2_(_f288_);
              if (list_sel_cmp != null && list_sel_cmp.Length > 1)
              {
                string s = symb_comp._f26c8_;
                foreach (FTComponent cmp in list_sel_cmp)
                  if (!ReferenceEquals(symb_comp, cmp))
                    if (cmp._f26c8_ == s)
                    {
                      // Each match is always passed to _f11f3_. It is highlighted only when _f367_
                      // returns true for it.
                      if (_f367_(cmp))
                        cmp.GraphProps._f2663_(FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);
                      ParentWnd._f11f3_(cmp);
                    }
              }
            }
            catch { }
          }
          else
          {
            FTComponent start_comp = null;
            FTComponent finish_comp = null;
            // A group with at least two children supplies start and finish parts. A plain text
            // object acts as its own finish part.
            if (symb_comp.GroupChildren != null && symb_comp.GroupChildren.Count >= 2)
            {
              start_comp = symb_comp._f29cd_();
              finish_comp = symb_comp._f29ce_();
            }
            else if (symb_comp.GraphProps.text_box != null)
              finish_comp = symb_comp;

            FTProject prj = ParentWnd.FindOwningProject(_f288_);
            if (finish_comp != null)
            {
              string ref_val = "";
              if (start_comp != null)
              {
                ref_val = start_comp.GetAttributeValue("Reference");
                // The reference starts as the start part's attribute. If that part's text was
                // never converted to an attribute, its first text line is used instead.
                if (!start_comp.GraphProps.text_box._f2775_)
                  ref_val = start_comp.GraphProps.text_box != null &&
                    start_comp.GraphProps.text_box.Lines != null &&
                    start_comp.GraphProps.text_box.Lines.Length > 0 ?
                    start_comp.GraphProps.text_box.Lines[0] : "";
              }
              try
              {
                if (finish_comp != null && finish_comp.GraphProps.text_box != null &&
                  finish_comp.GraphProps.text_box._f276a_ != null && finish_comp.GraphProps.text_box._f276a_.Length > 0 &&
                  !string.IsNullOrEmpty(finish_comp.GraphProps.text_box._f276a_[0]))
                {
                  string s = finish_comp.GraphProps.text_box._f276a_[0];
                  // A finish text ending in _f2f89_, _f2f87_ or _f2f93_ overrides the value above,
                  // with the suffix removed. The suffixes are tested in that order, and the first
                  // match wins.
                  if (s.EndsWith(FTConst._f2f89_))
                    ref_val = s.Substring(0, s.Length - FTConst._f2f89_.Length);
                  else if (s.EndsWith(FTConst._f2f87_))
                    ref_val = s.Substring(0, s.Length - FTConst._f2f87_.Length);
                  else if (s.EndsWith(FTConst._f2f93_))
                    ref_val = s.Substring(0, s.Length - FTConst._f2f93_.Length);
                }
              }
              catch
              {
              }
              FTComponent[] all_refs = null;
              // Stored IDs, when present, decide the lookup. The reference string is used only
              // when there are none.
              if (symb_comp.GraphProps.text_box != null && symb_comp.GraphProps.text_box._f276c_ != null)
                all_refs = FTCircuit._fb58_(symb_comp.GraphProps.text_box._f276c_, _f288_, prj);
              else
                all_refs = FTCircuit._fb58_(ref_val, _f288_, prj);

              if (all_refs != null)
              {
                foreach (FTComponent ref_comp in all_refs)
                  if (ref_comp != null && !ReferenceEquals(symb_comp, ref_comp))
                  {
                    if (only_check)
                      return true;

                    // _f743_ runs before each target is highlighted and passed on.
                    FTCircuit._f743_(_f288_, prj, ParentWnd._f808_);

                    if (_f367_(ref_comp))
                      ref_comp.GraphProps._f2663_(FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);
                    ParentWnd._f11f3_(ref_comp);
                  }
              }
            }
            else
            {
              // Components of type _e133_ with _f26ca_ set are matched with related components
              // that have the same non-empty _f2f92_ value. An empty own value returns false.
              if (symb_comp.objectType == FTObject.ObjectType._e133_ && symb_comp._f26ca_)
              {
                try
                {
                  string asref = symb_comp._f2650_(FTConst._f2f92_);
                  if (string.IsNullOrEmpty(asref))
                    return false;

                  FTComponent[] refs = _f288_._f104d_(FTObject.MediumType.NA, false, symb_comp.ID, prj);
                  if (refs != null)
                  {
                    foreach (FTComponent _ref in refs)
                    {
                      string sref = _ref._f2650_(FTConst._f2f92_);
                      if (!string.IsNullOrEmpty(sref) && asref == sref)
                      {
                        if (only_check)
                          return true;

                        FTCircuit._f743_(_f288_, prj, ParentWnd._f808_);

                        if (_f367_(_ref))
                          _ref.GraphProps._f2663_(FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);
                        ParentWnd._f11f3_(_ref);
                      }
                    }
                  }
                }
                catch
                {
                }
              }
              else
              {
                // Otherwise the component's connector is resolved to its partner connector, and
                // the partner's component is the target.
                FTConnector conn = symb_comp._f2ae5_();
                if (conn != null)
                {
                  // move from line to corresponding component
                  FTCircuit other_crt = _f288_;
                  FTConnector conn2 = null;
                  if (prj != null)
                  {
                    FTObject o = null;
                    // For _f2a0e_ items, the partner is looked up by the stored connection ID
                    // _f82_. For others, it is looked up by the connector's own ID.
                    if (symb_comp._f2a0e_)
                    {
                      if (conn._f2b00_ != null)
                        o = prj._f21dc_(conn._f2b00_._f82_, out other_crt);
                    }
                    else
                    {
                      FTConnector[] find_conn = prj._f21db_(conn.ID, out other_crt);
                      if (find_conn != null && find_conn.Length == 1)
                        o = find_conn[0];
                      else if (find_conn != null && find_conn.Length > 1 && symb_comp._f2acf_ != null)
                      {
                        FTCircuit.ComponentList<FTComponent> items_of_other = other_crt._f24b7_(1, false);
                        if (items_of_other != null && items_of_other.Count == 1 && items_of_other[0].OwnerObject == conn)
                        {
                          if (only_check)
                            return true;

                          ParentWnd._f1546_(other_crt, items_of_other[0]);
                        }
                      }
                    }
                    if (o != null && o is FTConnector)
                      conn2 = (FTConnector)o;
                  }
                  else
                  {
                    if (symb_comp._f2a0e_)
                    {
                      if (conn._f2b00_ != null)
                        conn2 = _f288_._f3f8_(conn._f2b00_._f82_);
                    }
                    else
                    {
                      FTConnector[] find_conn = _f288_._f21db_(conn.ID);
                      if (find_conn != null && find_conn.Length == 1)
                        conn2 = find_conn[0];
                      else if (find_conn != null && find_conn.Length > 1 && symb_comp._f2acf_ != null)
                      {
                        FTCircuit.ComponentList<FTComponent> items_of_other = _f288_._f24b7_(1, false);
                        if (items_of_other != null && items_of_other.Count == 1 && items_of_other[0].OwnerObject == conn)
                        {
                          if (only_check)
                            return true;

                          ParentWnd._f1546_(_f288_, items_of_other[0]);
                        }
                      }
                    }
                  }

                  if (conn2 != null && conn2.component != null)
                  {
                    if (only_check)
                      return true;

                    ParentWnd._f11f3_(conn2.component);
                  }
                }
              }
            }
          }
        }
        else
        {
          // If the selection does not give exactly one item, a single item owned by a connector
          // leads to that connector's component.
          FTCompBuffer list2 = _f288_._f24b7_(2, false);
          if (list2 != null && list2.Count == 1)
          {
            FTComponent cmp = list2[0];
            if (cmp.OwnerObject != null && cmp.OwnerObject is FTConnector)
            {
              FTConnector conn = (FTConnector)cmp.OwnerObject;
              if (conn.component != null)
              {
                if (only_check)
                  return true;

                ParentWnd._f11f3_(conn.component);
              }
            }
          }
          else
          {
            // Failing that, a single selected connector with a connection record leads to the
            // component of the connector it is linked to.
            List<FTConnector> list3 = _f288_._f24b1_(2);
            if (list3 != null && list3.Count == 1)
            {
              FTConnector conn = list3[0];
              if (conn._f2b00_ != null)
              {
                FTConnector conn2 = null;
                FTProject prj = ParentWnd.FindOwningProject(_f288_);
                // The project-wide lookup is used only when ProjectTree contains this circuit.
                // Otherwise the connection is found in this circuit alone.
                if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(_f288_))
                {
                  FTCircuit other_crt = _f288_;
                  FTObject o = prj._f21dc_(conn._f2b00_._f82_, out other_crt);
                  if (o != null && o is FTConnector)
                    conn2 = (FTConnector)o;
                }
                else
                  conn2 = _f288_._f3f8_(conn._f2b00_._f82_);

                if (conn2 != null && conn2.component != null)
                {
                  if (only_check)
                    return true;

                  ParentWnd._f11f3_(conn2.component);
                }
              }
            }
          }
        }
      }
      catch
      {
      }

      return false;
    }

    /// <summary>
    /// These layout, edit and alignment handlers pass sender and event arguments unchanged to a
    /// ParentWnd method. All of the work happens there.
    /// </summary>
    private void ContextMenuLayoutCommandA_Click(object sender, EventArgs e)
    {
      ParentWnd._f1449_(sender, e);
    }

    private void ContextMenuLayoutCommandB_Click(object sender, EventArgs e)
    {
      ParentWnd._f144b_(sender, e);
    }

    private void ContextMenuConnectorLayoutCommand_Click(object sender, EventArgs e)
    {
      ParentWnd._f1459_(sender, e);
    }

    private void ContextMenuLayoutCommandC_Click(object sender, EventArgs e)
    {
      ParentWnd._f144a_(sender, e);
    }

    private void ContextMenuRelatedObjects_Click(object sender, EventArgs e)
    {
      // This handler calls this window's own _f63b_ in action mode rather than going through
      // ParentWnd.
      _f63b_(false);
    }

    private void ContextMenuLayoutCommandD_Click(object sender, EventArgs e)
    {
      ParentWnd._f144c_(sender, e);
    }

    private void ContextMenuEditCommand_Click(object sender, EventArgs e)
    {
      ParentWnd._f974_(sender, e);
    }

    private void ContextMenuEditCommandA_Click(object sender, EventArgs e)
    {
      ParentWnd._f7c1_(sender, e);
    }

    private void ContextMenuEditCommandC_Click(object sender, EventArgs e)
    {
      ParentWnd._f7c3_(sender, e);
    }

    private void ContextMenuEditCommandB_Click(object sender, EventArgs e)
    {
      ParentWnd._f7c2_(sender, e);
    }

    private void ContextMenuAlignLeftSides_Click(object sender, EventArgs e)
    {
      ParentWnd._f1446_(sender, e);
    }

    private void ContextMenuAlignBottomSides_Click(object sender, EventArgs e)
    {
      ParentWnd._f1447_(sender, e);
    }

    private void ContextMenuAlignRightSides_Click(object sender, EventArgs e)
    {
      ParentWnd._f1448_(sender, e);
    }

    private void ContextMenuAlignTopSides_Click(object sender, EventArgs e)
    {
      ParentWnd._f1443_(sender, e);
    }

    private void ContextMenuAlignHorizontalCenters_Click(object sender, EventArgs e)
    {
      ParentWnd._f1444_(sender, e);
    }

    private void ContextMenuAlignVerticalCenters_Click(object sender, EventArgs e)
    {
      ParentWnd._f1445_(sender, e);
    }

    private void ContextMenuCenterHorizontally_Click(object sender, EventArgs e)
    {
      ParentWnd._f148b_(sender, e);
    }

    private void ContextMenuCenterVertically_Click(object sender, EventArgs e)
    {
      ParentWnd._f148c_(sender, e);
    }

    private void ContextMenuSpaceEqually_Click(object sender, EventArgs e)
    {
      ParentWnd._f148d_(sender, e);
    }

    private void ContextMenuAlignBackgrounds_Click(object sender, EventArgs e)
    {
      ParentWnd._f148a_(sender, e);
    }

    void ContextMenuAlignHorzConnectors_Click(object sender, EventArgs e)
    {
      ParentWnd._f145b_(sender, e);
    }

    void ContextMenuAlignVertConnectors_Click(object sender, EventArgs e)
    {
      ParentWnd._f145c_(sender, e);
    }

    /// <summary>
    /// Sets the check marks for the line style before the line menu opens. A line with _f265a_ set
    /// counts as straight, and any other line counts as orthogonal.
    /// </summary>
    private void ContextMenuStripLine_Opening(object sender, CancelEventArgs e)
    {
      try
      {
        List<FTLine> list = _f288_._f24af_(-1);
        if (list != null && list.Count > 0)
        {
          bool ortho = false, straight = false;
          foreach (FTLine line in list)
          {
            if (line.GraphProps._f265a_)
              straight = true;
            else
              ortho = true;
            // Once both kinds have been seen, the result cannot change, so the scan stops.
            if (ortho && straight)
              break;
          }
          // Only a selection of one kind gets a check mark. A mixed selection, or no selected
          // line, clears both.
          if (straight && !ortho)
          {
            ContextMenuOrthogonalLine.Checked = false;
            ContextMenuStraightLine.Checked = true;
          }
          else if (ortho && !straight)
          {
            ContextMenuStraightLine.Checked = false;
            ContextMenuOrthogonalLine.Checked = true;
          }
          else
            ContextMenuOrthogonalLine.Checked =
              ContextMenuStraightLine.Checked = false;
        }
        else
          ContextMenuOrthogonalLine.Checked =
            ContextMenuStraightLine.Checked = false;
      }
      catch
      {
      }
      // Translation runs outside the try, so the items are translated even when reading the lines
      // fails.
      FTDefault.TranslateControls(contextMenuStripLine.Items);
    }

    private void contextMenuStripConnector_Opening(object sender, CancelEventArgs e)
    {
      // Translation runs first, before the terminator items are shown or hidden.
      FTDefault.TranslateControls(contextMenuStripConnector.Items);

      try
      {
        List<FTConnector> list = _f288_._f24b1_(1);
        // The else below belongs to the medium test. When the selection is not exactly one
        // connector, the terminator menu keeps its previous enabled state.
        if (list != null && list.Count == 1)
          if (list[0]._f1d51_ == FTObject.MediumType.Pneumatic || list[0]._f1d51_ == FTObject.MediumType.Hydraulic)
          {
            FTConnector conn = list[0];
            // Hydraulic connectors hide all five terminator choices. Pneumatic ones show them, and
            // TerminatorS0 is enabled only when _f2afd_ allows it for this circuit.
            if (conn._f1d51_ == FTObject.MediumType.Hydraulic)
              TerminatorS1.Visible = TerminatorS0.Visible = TerminatorS2.Visible =
                TerminatorS3.Visible = TerminatorS4.Visible = false;
            else
            {
              TerminatorS1.Visible = TerminatorS0.Visible = TerminatorS2.Visible =
                TerminatorS3.Visible = TerminatorS4.Visible = true;
              TerminatorS0.Enabled = conn._f2afd_(_f288_._f1dc5_, true);
            }
            ConnectorContextMenuTerminator.Enabled = true;
          }
          else
            ConnectorContextMenuTerminator.Enabled = false;
      }
      catch
      {
        // Any exception while reading the selection leaves the terminator menu disabled.
        ConnectorContextMenuTerminator.Enabled = false;
      }
    }
  }//форма 
}
