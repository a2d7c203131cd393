/*
 * Builds the component context menu of a circuit window each time it opens, and adds components to
 * a user database when one of its entries is clicked. ContextMenuStripComponent_Opening resets the
 * menu's dynamic entries and fills Online Services from catalog data for a single selected part.
 * It then lists the user database files and collects, for the selected or hovered components,
 * related components found anywhere in the owning project, from which it builds matching Goto and
 * Insert Cross Reference submenus. It also decides whether Delete applies to the hovered object.
 * Each user database entry carries its file path in its Tag, which UserDbMenuItem_Click reads to
 * load the XML database, append a row per component of a cloned circuit, and write symbol circuits
 * into a .lib project beside it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using GalriVia;

namespace EvviVan
{
    public partial class CircuitWindow : Form
    {
        // The hovered object that the delete item of the context menu removes during a simulation.
        GalriVia.FTComponent _f2b9_;
        /// <summary>
        /// Runs before the menu shows. Every dynamic entry is rebuilt here because the items keep
        /// their drop-downs, texts, tags and enabled states from the previous opening.
        /// </summary>
        private void ContextMenuStripComponent_Opening(object sender, CancelEventArgs e)
        {
            // Opening is refused only when all three hold: ParentWnd._f10e9_ is set, the circuit's
            // _f2023_ is not None, and an object is under the mouse.
            if (ParentWnd._f10e9_ && _f288_._f2023_ != FTCircuit._f2022_.None && temp_object != null)
            {
                e.Cancel = true; // simulation is running -> don´t open
                return;
            }
            // Cleared first so the CheckCurrentMenuCommands call below sees no hovered component.
            // It is set again further down only when the hovered object stands in for an empty
            // selection.
            last_hover_comp = null;
            ParentWnd.CheckCurrentMenuCommands(); // update forms

            // When SharedResources._f24ff_ rejects this flag, the Online Services entry is hidden
            // and none of the catalog lookup runs.
            if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6))
                ContextMenuOnlineServices.Visible = false;
            else
            {
                // Becomes true only for a single selected component with a part number, when
                // either the supplier test passes or a catalog article with that part number is
                // found.
                bool web_search_isVisible = false;
                try
                {
                    if (_f2a1_ != null)
                    {
                        // WebLinks is reset on every opening so that links from an earlier
                        // component cannot remain when the lookup below finds nothing.
                        _f2a1_.WebLinks = null;
                        GalriVia.FTCircuit.ComponentList<FTComponent> list = _f288_._f24bc_(2);
                        // Catalog data is used only when _f24bc_(2) yields exactly one component;
                        // none or several leave the entry disabled.
                        if (list != null && list.Count == 1)
                        {
                            FTComponent comp = list[0];                        
                            if (comp.DKI != null)
                            {
                                string part_nr = comp.DKI.part_nr;
                                if(!string.IsNullOrEmpty(part_nr))
                                {
                                    // The project's language, not the interface language, is given
                                    // to _f2a1_ and to the catalog lookup below.
                                    String language = _f288_._f212a_(ParentWnd.FindOwningProject(_f288_));
                                    _f2a1_._f1fa8_ = language;                                
                                    _f2a1_.PartNumber = part_nr;
                                    string supplier = comp.GetAttributeValue(FTConst._f2f58_);
                                    // The supplier test accepts an empty supplier attribute or the
                                    // fixed supplier name in any letter case, since the value is
                                    // upper-cased before the comparison.
                                    _f2a1_._f1faa_ = string.IsNullOrEmpty(supplier) || supplier.ToUpper() == "ZALLEVIA";
                                    web_search_isVisible = _f2a1_._f1faa_;
                                    string article_nr = comp.DKI._f133c_;
                                    if (!string.IsNullOrEmpty(article_nr))
                                    {
                                        int index = 0;
                                        // ParentWnd._f1336_ returns catalog files plus an index
                                        // into them. A null array or an index of 0 skips the
                                        // article search.
                                        GalriVia.FTFileIO.CatalogFile[] pgp_key_ring_array = ParentWnd._f1336_(article_nr, language, out index);                                    
                                        if (pgp_key_ring_array != null && index != 0) 
                                        {
                                            GalriVia.FTFileIO.CatalogFile pgp_key_ring = pgp_key_ring_array[index];                                        
                                            // Part numbers are compared upper-cased, so a part
                                            // number 'ab-12' matches only an article whose _f37dc_
                                            // is 'AB-12'. The first match supplies the web links
                                            // and enables the entry even when the supplier test
                                            // failed.
                                            foreach (GalriVia.FTFileIO.CatalogArticle a in pgp_key_ring.list)
                                                if (a._f37dc_ == part_nr.ToUpper())
                                                {
                                                    _f2a1_.WebLinks = a._f14c5_;
                                                    web_search_isVisible = true;
                                                    break;
                                                }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Enabled, not Visible, follows the result. An exception anywhere in this
                    // block leaves the entry's enabled state and drop-down as they were at the
                    // last opening.
                    ContextMenuOnlineServices.Enabled = web_search_isVisible;
                    if (web_search_isVisible)
                    {
                        // The drop-down is rebuilt from _f2a1_._f1faf_() only when the entry is
                        // enabled, after the language, PartNumber and WebLinks were set above.
                        ContextMenuOnlineServices.DropDownItems.Clear();
                        ContextMenuOnlineServices.DropDownItems.AddRange(_f2a1_._f1faf_());
                    }
                }
                catch { }
            }
            // Resetting the texts to the translated base strings matters because a
            // single-component result later appends the designation with +=. Without the reset,
            // each opening would add another suffix.
            ContextMenuAddToUserDb.DropDownItems.Clear(); // clear UserDB list
            ContextMenuItemGotoObject.DropDownItems.Clear(); // clear Goto list
            ContextMenuItemGotoObject.Text = GalriVia.SharedResources.TransProg("~MenuItemGotoObject");
            ContextMenuItemGotoObject.Enabled = false;
            ContextMenuItemGotoObject.Tag = null;
            ContextMenuItemInsertCrossReference.DropDownItems.Clear(); // clear Cross reference list
            ContextMenuItemInsertCrossReference.Text = GalriVia.SharedResources.TransProg("~MenuItemInsertCrossReference");
            ContextMenuItemInsertCrossReference.Enabled = false;
            ContextMenuItemInsertCrossReference.Tag = null;
            // Translation runs over all menu items after the reset and before the designation
            // suffixes are appended.
            GalriVia.SharedResources.TranslateControls(contextMenuComponent.Items);

            // The user database list, the goto and cross-reference lists and the delete decision
            // are all built while holding the lock on FTProject._f3292_, so other code locking the
            // same object waits until the menu is built.
            lock (GalriVia.FTProject._f3292_)
            {
                #region user databases

                try
                {
                    // Without any configured database file, the Add to user database entry is
                    // disabled. This method never sets it back to enabled.
                    if (ParentWnd.UserDataBaseOptions != null && ParentWnd.UserDataBaseOptions.DataBaseFiles != null && ParentWnd.UserDataBaseOptions.DataBaseFiles.Count > 0)
                    {
                        // The loop stops after storing the entry at index 64, so at most 65
                        // database files are listed.
                        ToolStripItem[] userdb_menu_array = new ToolStripItem[ParentWnd.UserDataBaseOptions.DataBaseFiles.Count];
                        int udb_index = 0;
                        foreach (string s in ParentWnd.UserDataBaseOptions.DataBaseFiles)
                        {
                            ToolStripMenuItem mi = new ToolStripMenuItem();
                            mi.Text = Path.GetFileNameWithoutExtension(s) + "...";
                            mi.ToolTipText = s;
                            mi.Tag = s; // store file path
                            // The shared click handler tells the files apart only by the Tag path
                            // set on the line above.
                            mi.Click += new EventHandler(UserDbMenuItem_Click);
                            userdb_menu_array[udb_index] = mi;
                            if (udb_index++ >= 64) break;
                        }
                        ContextMenuAddToUserDb.DropDownItems.AddRange(userdb_menu_array);
                    }
                    else ContextMenuAddToUserDb.Enabled = false;
                }
                catch { }

                #endregion

                #region goto and crossref items

                try
                {
                    // find selected components
                    FTCircuit.ComponentList<FTComponent> list = _f288_._f24bb_(-1);
                    // An empty selection falls back to the hovered object only when _f288_._f201d_
                    // holds. Its top group parent is searched, not the hovered member itself.
                    if (list.Count < 1 && _f288_._f201d_ && temp_object != null)
                    {
                        // add last mouse position cmp, if no comp is selected
                        list.Add(temp_object.GetTopGroupParent());
                        // Refreshing the menu commands a second time lets them see
                        // last_hover_comp, which was null during the first call.
                        last_hover_comp = temp_object;
                        ParentWnd.CheckCurrentMenuCommands(); // update forms
                    }

                    FTConnector connector = null;
                    // If there is still no component, exactly one selected connector stands in:
                    // its component is searched, and connector is kept so that the pin loop later
                    // follows only that pin's reference.
                    if (list == null || list.Count < 1)
                    {
                        // get selected connectors
                        List<FTConnector> lconn = _f288_._f24b1_(2);
                        if (lconn != null && lconn.Count == 1)
                        {
                            connector = lconn[0];
                            list = new FTCircuit.ComponentList<FTComponent>();
                            list.Add(connector.component);
                        }
                    }
                    if (list != null && list.Count > 0)
                    {
                        // prepare dictionary with designation keys (used to find goto/gotof)
                        FTProject project = ParentWnd.FindOwningProject(_f288_);
                        // A circuit that belongs to no project is wrapped in a temporary FTProject
                        // whose tree node holds only this circuit. This gives the scan and the
                        // _f21db_/_f21dc_ lookups below a project to work on.
                        if (project == null)
                        {
                            FTTreeNode node = new FTTreeNode(null);
                            node.AddComponent(_f288_);
                            project = new FTProject(node);
                        }
                        // dict_desig maps a key to every component bearing it; a key is either a
                        // plain designation or the compound key built below. dict_cmpid_fileref
                        // maps a component ID to its circuit, which gives the sheet name in labels
                        // and decides which components may become targets.
                        // dict_cmpid_desig_plus_short_key holds each component's compound key.
                        Dictionary<string, List<FTComponent>> dict_desig = new Dictionary<string, List<FTComponent>>();
                        Dictionary<long, FTCircuit> dict_cmpid_fileref = new Dictionary<long, FTCircuit>();
                        Dictionary<long, string> dict_cmpid_desig_plus_short_key = new Dictionary<long, string>();
                        // Every circuit in the project tree is scanned, so targets can lie on
                        // other sheets.
                        foreach (FTCircuit file_ref in project.ProjectTree)
                        {
                            // Only components passing _f367_, with a designation not starting with
                            // '?', and with neither _f2a3f_ nor _f2a36_ set are indexed. Any other
                            // component can never be offered as a target.
                            foreach (FTComponent cmp_ref in file_ref.Components)
                                if (_f367_(cmp_ref) && cmp_ref.designation != null &&
                                    !cmp_ref.designation.StartsWith("?") && !cmp_ref._f2a3f_ && !cmp_ref._f2a36_)
                                {
                                    // A compound key is built only when AutoDesignation._f2a67_ is
                                    // set and _f2a62_ is non-empty. The component is then indexed
                                    // under both the compound key and its plain designation.
                                    if (cmp_ref.AutoDesignation._f2a67_ && !string.IsNullOrEmpty(cmp_ref.AutoDesignation._f2a62_))
                                    {
                                        // A failure while computing the short keys drops only this
                                        // component's compound key; the plain designation entry
                                        // below is still added.
                                        try
                                        {
                                            string cr_short_key_1 = cmp_ref._f2a73_(file_ref, project);
                                            string cr_short_key_2 = cmp_ref._f2a74_(file_ref, project);
                                            string cr_short_key_3 = cmp_ref._f2a72_(file_ref, project);
                                            string cr_ref_key = cmp_ref.AutoDesignation._f2a60_;
                                            // Null parts become empty strings, so the key always
                                            // has five fields.
                                            if (cr_short_key_1 == null) cr_short_key_1 = "";
                                            if (cr_short_key_2 == null) cr_short_key_2 = "";
                                            if (cr_short_key_3 == null) cr_short_key_3 = "";
                                            if (cr_ref_key == null) cr_ref_key = "";
                                            // Fields are joined with a null character, so as long
                                            // as no part contains one, parts ('AB','C') and
                                            // ('A','BC') give different keys. Example: _f2a62_
                                            // 'K1', empty ref key and short keys 'X','Y','' give
                                            // 'K1\0\0X\0Y\0'.
                                            string shortkey_refkey = cmp_ref.AutoDesignation._f2a62_ + "\0" +
                                                cr_ref_key + "\0" + cr_short_key_1 + "\0" +
                                                cr_short_key_2 + "\0" + cr_short_key_3;
                                            if (!dict_desig.ContainsKey(shortkey_refkey)) dict_desig.Add(
                                                shortkey_refkey, new List<FTComponent>());
                                            dict_desig[shortkey_refkey].Add(cmp_ref);
                                            // dict_cmpid_fileref may be written twice for a
                                            // component, both times with the same circuit.
                                            dict_cmpid_fileref[cmp_ref.ID] = file_ref;
                                            dict_cmpid_desig_plus_short_key[cmp_ref.ID] = shortkey_refkey;
                                        }
                                        catch { }
                                    }
                                    if (!dict_desig.ContainsKey(cmp_ref.designation)) dict_desig.Add(
                                        cmp_ref.designation, new List<FTComponent>());
                                    dict_desig[cmp_ref.designation].Add(cmp_ref);
                                    dict_cmpid_fileref[cmp_ref.ID] = file_ref;
                                }
                        }

                        // The plain lists hold one parent entry per searched component, for Goto
                        // and for Insert Cross Reference. The _sel lists end up holding the target
                        // items of the last component that had any, and are used when only one
                        // component produced entries.
                        List<ToolStripMenuItem> list_goto_menu = new List<ToolStripMenuItem>();
                        List<ToolStripMenuItem> list_goto_menu_f = new List<ToolStripMenuItem>();
                        List<ToolStripItem> list_subitem_goto_sel = new List<ToolStripItem>();
                        List<ToolStripItem> list_subitem_goto_sel_f = new List<ToolStripItem>();
                        int index = 0;
                        foreach (FTComponent cmp in list)
                        {
                            // Components with _f2a34_ set, or with an empty or '?'-prefixed
                            // designation, get no entries but still count toward the limit below.
                            if (!cmp._f2a34_ && !string.IsNullOrEmpty(cmp.designation) &&
                                !cmp.designation.StartsWith("?"))
                            {
                                // Candidates come from four sources: the same designation, the
                                // same compound key, connectors that project._f21db_ returns for
                                // the ID of cmp._f2ae5_(), and connectors found by ID through pin
                                // and Terminal references. Duplicates and cmp itself are removed
                                // later.
                                List<FTComponent> iref_list = new List<FTComponent>();
                                if (dict_desig.ContainsKey(cmp.designation))
                                    iref_list.AddRange(dict_desig[cmp.designation]);
                                if (dict_cmpid_desig_plus_short_key.ContainsKey(cmp.ID))
                                {
                                    string dpsk = dict_cmpid_desig_plus_short_key[cmp.ID];
                                    if (dpsk != null && dict_desig.ContainsKey(dpsk))
                                        iref_list.AddRange(dict_desig[dpsk]);
                                }
                                // Each source has its own try/catch, so a failing lookup only
                                // loses that source's candidates.
                                try
                                {
                                    FTConnector iref = cmp._f2ae5_();
                                    if (iref != null)
                                    {
                                        // file_ref_2 only receives the out parameter; the circuit
                                        // used for labels comes from dict_cmpid_fileref instead.
                                        FTCircuit file_ref_2 = _f288_;
                                        FTConnector[] sheet_ex_ex = project._f21db_(iref.ID,
                                            out file_ref_2);
                                        if (sheet_ex_ex != null && sheet_ex_ex.Length > 0)
                                        {
                                            foreach (FTConnector sec in sheet_ex_ex)
                                                iref_list.Add(sec.component);
                                        }
                                    }
                                }
                                catch { }
                                try
                                {
                                    // Enumerating cmp yields its connectors. When a single
                                    // connector was selected, only that pin is followed, and a
                                    // reference ID of zero or less means there is no reference.
                                    foreach (FTConnector pin in cmp)
                                        if (connector == null || pin == connector)
                                            if (pin._f2b00_ != null && pin._f2b00_._f82_ > 0)
                                            {
                                                FTCircuit file_ref_2 = _f288_;
                                                FTObject obj = project._f21dc_(pin._f2b00_._f82_,
                                                    out file_ref_2);
                                                // Only FTConnector results count; any other object
                                                // with that ID is ignored.
                                                if (obj != null && obj is FTConnector)
                                                {
                                                    FTConnector cref = (FTConnector)obj;
                                                    iref_list.Add(cref.component);
                                                }
                                            }
                                }
                                catch { }
                                try
                                {
                                    // The Terminal's two IDs, _f2630_ and _f2636_, are resolved
                                    // the same way, each only when greater than zero.
                                    if (cmp.Terminal != null)
                                    {
                                        if (cmp.Terminal._f2630_ > 0)
                                        {
                                            FTCircuit file_ref_2 = _f288_;
                                            FTObject obj = project._f21dc_(cmp.Terminal._f2630_,
                                                out file_ref_2);
                                            if (obj != null && obj is FTConnector)
                                            {
                                                FTConnector ref1 = (FTConnector)obj;
                                                iref_list.Add(ref1.component);
                                            }
                                        }
                                        if (cmp.Terminal._f2636_ > 0)
                                        {
                                            FTCircuit file_ref_2 = _f288_;
                                            FTObject obj = project._f21dc_(cmp.Terminal._f2636_,
                                                out file_ref_2);
                                            if (obj != null && obj is FTConnector)
                                            {
                                                FTConnector ref2 = (FTConnector)obj;
                                                iref_list.Add(ref2.component);
                                            }
                                        }
                                    }
                                }
                                catch { }
                                // Only components with at least one target get a parent entry.
                                if (iref_list.Count > 0)
                                {
                                    List<ToolStripItem> list_m_goto_item = new List<ToolStripItem>();
                                    List<ToolStripItem> list_m_goto_item_f = new List<ToolStripItem>();
                                    int max_count = 0;
                                    // IDs are marked before filtering, so a component reached
                                    // through several sources is considered once, and a component
                                    // rejected once is not tested again.
                                    Dictionary<long, bool> already_added_id = new Dictionary<long, bool>();
                                    foreach (FTComponent iref in iref_list)
                                        if (!already_added_id.ContainsKey(iref.ID))
                                        {
                                            already_added_id.Add(iref.ID, true);
                                            // Targets must differ from cmp and pass the same tests
                                            // as the index scan. Requiring an entry in
                                            // dict_cmpid_fileref also drops components found by ID
                                            // lookups that lie outside the indexed set.
                                            if (iref.ID != cmp.ID && _f367_(iref) && !iref._f2a3f_ &&
                                                !iref._f2a36_ && dict_cmpid_fileref.ContainsKey(iref.ID))
                                            {
                                                FTCircuit file_ref_2 = dict_cmpid_fileref[iref.ID];
                                                if (file_ref_2 != null)
                                                {
                                                    // Label example: a target with _f26ff_ false,
                                                    // designation 'K1' and _f56a_ 'a\tb', on a circuit
                                                    // whose _f2105_ is 'S2', reads '--> K1 [a; b] S2'.
                                                    // With _f26ff_ true the arrow is omitted.
                                                    string ss = "";
                                                    if (!iref._f26ff_) ss += "--> ";
                                                    ss += iref.designation + " ";
                                                    if (iref._f56a_ != null)
                                                        ss += "[" + iref._f56a_.Replace("\t", "; ") + 
                                                            "] " + file_ref_2._f2105_;
                                                    else ss += file_ref_2._f2105_;
                                                    // The tooltip starts with the translated
                                                    // '~PrimarySymbol' text plus ': ' only for targets
                                                    // without _f26ff_, followed by the catalog
                                                    // description when present.
                                                    string tt = iref._f26ff_ ? "" :
                                                        SharedResources.TransProg("~PrimarySymbol") + ": ";
                                                    if (iref.DKI.description != null) tt += iref.DKI.description;
                                                    // Two items are built per target with the same text,
                                                    // tooltip, image and ID Tag: mi goes to the Goto
                                                    // list with ContextMenuOrthogonalLine_Click, and
                                                    // mi_2 to the cross-reference list with
                                                    // ContextMenuItem_Click. Separate items are needed
                                                    // because a ToolStripItem can have only one owner
                                                    // collection.
                                                    ToolStripMenuItem mi = new ToolStripMenuItem();
                                                    mi.Text = ss;
                                                    mi.ToolTipText = tt;
                                                    mi.Tag = iref.ID;  // store current comp ID
                                                    mi.Click += new EventHandler(this.ContextMenuOrthogonalLine_Click);
                                                    try
                                                    {
                                                        // The icon side is twice the item height minus 2,
                                                        // for example 42 pixels for a 22-pixel item. The
                                                        // scale fits the larger side of _f2751_() into it,
                                                        // shrunk by 1%, and ImageScaling None keeps that
                                                        // size. A drawing failure leaves the item without an
                                                        // image.
                                                        int si = mi.Height * 2 - 2;
                                                        double ju = si / Math.Max(iref.
                                                            GraphProps._f2751_().Width,
                                                            iref.GraphProps._f2751_().Height);
                                                        mi.Image = iref.GetBitmap(null, si, si, ju * 0.99);
                                                        mi.ImageScaling = ToolStripItemImageScaling.None;
                                                    }
                                                    catch { mi.Image = null; }
                                                    list_m_goto_item.Add(mi);
                                                    ToolStripMenuItem mi_2 = new ToolStripMenuItem();
                                                    mi_2.Text = ss;
                                                    mi_2.ToolTipText = tt;
                                                    mi_2.Tag = iref.ID;  // store current comp ID
                                                    mi_2.Image = mi.Image;
                                                    mi_2.ImageScaling = ToolStripItemImageScaling.None;
                                                    mi_2.Click += new EventHandler(this.ContextMenuItem_Click);
                                                    list_m_goto_item_f.Add(mi_2);
                                                    // The check runs before the increment, so at most 65
                                                    // targets are listed per component.
                                                    if (max_count++ >= 64) break;
                                                }
                                            }
                                        }
                                    // The _sel lists are assigned before sorting but refer to the
                                    // same List objects, so the single-component flat view is
                                    // sorted as well.
                                    if (list_m_goto_item.Count > 0)
                                    {
                                        list_subitem_goto_sel = list_m_goto_item;
                                        list_subitem_goto_sel_f = list_m_goto_item_f;                                        
                                        // Parent entries carry the searched component's
                                        // designation and ID, and its targets become their
                                        // drop-down.
                                        ToolStripMenuItem cmp_item_goto = new ToolStripMenuItem();
                                        cmp_item_goto.Tag = cmp.ID;
                                        cmp_item_goto.Text = cmp.designation;
                                        list_goto_menu.Add(cmp_item_goto);                                        
                                        // Sort items
                                        try
                                        {
                                            // Sorting uses _c1b_ as the comparer; if it throws,
                                            // the items keep their collection order.
                                            list_m_goto_item.Sort(new _c1b_());
                                        }
                                        catch { }
                                        cmp_item_goto.DropDownItems.AddRange(
                                            list_m_goto_item.ToArray());
                                        ToolStripMenuItem cmp_item_gotof = new ToolStripMenuItem();
                                        cmp_item_gotof.Tag = cmp.ID;
                                        cmp_item_gotof.Text = cmp.designation;
                                        list_goto_menu_f.Add(cmp_item_gotof);                                        
                                        // Sort items
                                        try
                                        {
                                            list_m_goto_item_f.Sort(new _c1b_());
                                        }
                                        catch { }
                                        cmp_item_gotof.DropDownItems.AddRange(
                                            list_m_goto_item_f.ToArray());
                                    }
                                }
                            }
                            // The check runs before the increment, so the loop ends after the 65th
                            // component whether or not it produced entries.
                            if (index++ >= 64) break;
                        }
                        // With one component, its targets are placed directly under Goto and
                        // Insert Cross Reference, whose texts get the designation in quotes and
                        // whose Tag becomes the component ID. With several components, each gets
                        // its own submenu. Both entries are enabled only when at least one target
                        // exists.
                        if (list_goto_menu.Count > 0)
                        {
                            if (list_goto_menu.Count == 1 && list_subitem_goto_sel.Count > 0)
                            {
                                ContextMenuItemGotoObject.DropDownItems.AddRange(list_subitem_goto_sel.ToArray());
                                ContextMenuItemGotoObject.Text += " '" + list_goto_menu[0].Text +
                                    "'";
                                ContextMenuItemGotoObject.Tag = list_goto_menu[0].Tag;
                                ContextMenuItemInsertCrossReference.DropDownItems.AddRange(list_subitem_goto_sel_f.ToArray());
                                ContextMenuItemInsertCrossReference.Text += " '" + list_goto_menu_f[0].Text + "'";
                                ContextMenuItemInsertCrossReference.Tag = list_goto_menu_f[0].Tag;
                            }
                            else
                            {
                                ContextMenuItemGotoObject.DropDownItems.AddRange(list_goto_menu.ToArray());
                                ContextMenuItemInsertCrossReference.DropDownItems.AddRange(list_goto_menu_f.ToArray());
                            }
                            ContextMenuItemGotoObject.Enabled = true;
                            ContextMenuItemInsertCrossReference.Enabled = true;
                        }
                    }

                    #region delete component

                    // _f2b9_ is cleared on every opening. Delete is enabled and the hovered object
                    // stored only when nothing is selected, _f2023_ is not None and the hovered
                    // object has type _e13c_. When components are in list or _f2023_ is None,
                    // Delete keeps its previous enabled state.
                    _f2b9_ = null;
                    if (list == null || list.Count == 0)
                        if (_f288_._f2023_ != FTCircuit._f2022_.None)
                            if (temp_object != null && temp_object.objectType == FTObject.ObjectType._e13c_)
                            {
                                ContextMenuDelete.Enabled = true;
                                _f2b9_ = temp_object;
                            }
                            else ContextMenuDelete.Enabled = false;

                    #endregion

                }                
                catch { } 

                #endregion

            }
        }
        
        /// <summary>
        /// Nothing happens on closing; e.Cancel is left unset, so every close proceeds.
        /// </summary>
        private void ContextMenuStripComponent_Closing(Object sender,
            ToolStripDropDownClosingEventArgs e)
        {}

        /// <summary>
        /// For each component of a cloned copy of the circuit, may write a symbol circuit into the
        /// .lib project beside the database, then appends one row to the database's '~Products'
        /// table. Any exception stops the run and is shown in a message box. Rows saved before that
        /// stay in the file, because the file is rewritten after each row.
        /// </summary>
        private void UserDbMenuItem_Click(Object sender, EventArgs e)
        {
            #region add components to user database

            try
            {
                // make connect language string
                string language = _f288_._f212a_(ParentWnd.FindOwningProject(_f288_));
                // The supplier attribute name is computed in both the interface language and the
                // project's language, so a supplier stored under either translation is found by
                // the lookup further down.
                string default_supplier_lang = SharedResources.TransProg(FTConst._f2f58_);
                string default_supplier = SharedResources.TranslateTo(
                    FTConst._f2f58_, language);
                // The Tag holds the database path set when the menu was built.
                string userdb_file = (string)((ToolStripMenuItem)sender).Tag;
                DataSet userdb_ds = new DataSet();
                // DTD processing is prohibited and no resolver is set, so reading the database
                // fetches no DTD or external entities.
                XmlReaderSettings reader_settings = new XmlReaderSettings();
                reader_settings.DtdProcessing = DtdProcessing.Prohibit;
                reader_settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(userdb_file, reader_settings))
                    userdb_ds.ReadXml(reader, XmlReadMode.Auto);
                // A database without a '~Products' table leaves this null; the first column access
                // then throws, ending the run in the catch below.
                DataTable userdb_products_t = userdb_ds.Tables["~Products"];
                bool show_dupl_message = false;
                FTProject userdb_pgp_key_ring = null;
                // The symbol library lives beside the database with the extension replaced; for
                // example, 'parts.xml' becomes 'parts.lib'.
                string pgp_key_ring_path = Path.ChangeExtension(userdb_file, ".lib");
                // The components processed below come from a new FTCircuit built on
                // _f288_.Clone(true, true, true), obtained through _f24be_ after _f24b9_ runs on
                // it.
                FTCircuit clon_circuit = new FTCircuit(ParentWnd._f808_, _f288_.Clone(true, true, true));
                clon_circuit._f24b9_();
                FTCircuit.ComponentList<FTComponent> comp_list =  clon_circuit._f24be_();
                // Collects one circuit per written symbol; these are handed to the library window
                // at the end.
                List<FTCircuit> container_file_list = new List<FTCircuit>(comp_list.Count);
                foreach (FTComponent icomp in comp_list)
                {
                    FTComponent symbol_comp = icomp;
                    // Only components without a text box go through symbol selection and .lib
                    // writing; components with one still get a database row.
                    if (icomp.GraphProps.text_box == null)
                    {
                        #region find symbol component

                        // For _f2a34_ components, the symbol is the single member of _f2a3e_ that
                        // has no OwnerObject and neither _f2a34_ nor _f2a3f_ set. The first such
                        // member is taken, and a second one resets the choice to icomp and stops.
                        // With none or several, icomp itself is used and marked with _f2a33_.
                        if (icomp._f2a34_)
                        {
                            foreach (FTComponent pcomp in icomp._f2a3e_)
                                if (pcomp.OwnerObject == null && !pcomp._f2a34_ && !pcomp._f2a3f_)
                                {
                                    if (symbol_comp != icomp)
                                    {
                                        symbol_comp = icomp;
                                        break;
                                    }
                                    symbol_comp = pcomp;
                                }
                            if (symbol_comp == icomp) icomp._f2a33_ = true;
                        }

                        #endregion

                        #region create new sym in pgp_key_ring_path

                        // When the component names a symbol the .lib already holds, the user
                        // chooses. Yes passes the existing entry found by _f3280_ to _f3285_
                        // before writing. No skips the symbol for this component only; its
                        // database row is still written.
                        bool user_confirm_oim = true;
                        if (!string.IsNullOrEmpty(symbol_comp.DKI.sym_name))
                        {
                            string sym_path = symbol_comp.DKI.sym_name;
                            // The library project is looked up with ComponentLibraryWindow._f725_
                            // first, with _f71b_ as the fallback.
                            userdb_pgp_key_ring = ParentWnd.ComponentLibraryWindow._f725_(pgp_key_ring_path);
                            if (userdb_pgp_key_ring == null)
                                userdb_pgp_key_ring = ParentWnd.ComponentLibraryWindow._f71b_(pgp_key_ring_path);
                            if (userdb_pgp_key_ring != null)
                            {
                                if (userdb_pgp_key_ring.ProjectTree._f20a1_(sym_path))
                                {
                                    DialogResult res = MessageBox.Show(SharedResources.TransProg(
                                        "~QuestionDataBaseOverrideSymbolName").Replace(
                                        "#SymbolName#", sym_path), "FluidDraw Demo", 
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (res == DialogResult.Yes) userdb_pgp_key_ring._f3285_(
                                        userdb_pgp_key_ring.ProjectTree._f3280_(sym_path));
                                    else user_confirm_oim = false;
                                }
                            }
                        }
                       
                        if (user_confirm_oim)
                        {
                            // either create new symbol 'sym_path' and store under 'pgp_key_ring_path'
                            // or open pgp_key_ring (if exists)
                            userdb_pgp_key_ring = ParentWnd.ComponentLibraryWindow._f725_(pgp_key_ring_path);
                            if (userdb_pgp_key_ring == null)
                                userdb_pgp_key_ring = ParentWnd.ComponentLibraryWindow._f71b_(pgp_key_ring_path);
                            // If neither call yields a project, a new one is created for the path,
                            // with an empty root named after the file and marked as a directory
                            // project, and is saved through FTFileIO._f3893_. On failure an error
                            // is shown and the in-memory project is kept; on success it is
                            // reopened with _f71b_.
                            if (userdb_pgp_key_ring == null)
                            {
                                userdb_pgp_key_ring = new FTProject(pgp_key_ring_path);
                                if (userdb_pgp_key_ring != null)
                                {
                                    userdb_pgp_key_ring.ProjectTree = new FTTreeNode(null);                                    
                                    userdb_pgp_key_ring.ProjectTree.text = Path.GetFileNameWithoutExtension(
                                        pgp_key_ring_path);
                                    userdb_pgp_key_ring.project_is_directory = true;
                                    if (!new GalriVia.FTFileIO(ParentWnd._f808_)
                                        { _f2532_ = "FluidDraw Demo", _f13b6_ = ApplicationWindow._f10a8_}._f3893_(
                                        pgp_key_ring_path, userdb_pgp_key_ring, 
                                        ParentWnd.SharedSettings._f114f_, null))
                                        MessageBox.Show(pgp_key_ring_path + "\n" + SharedResources.TransProg(
                                            "~MessageFailedToSaveFile"), "FluidDraw Demo", 
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    else userdb_pgp_key_ring = ParentWnd.ComponentLibraryWindow._f71b_(pgp_key_ring_path);
                                }
                            }
                            if (userdb_pgp_key_ring != null)
                            {
                                // A symbol without a name is named after the component ID; for
                                // example, ID 1234 gives '1234'. The symbol column of the database
                                // row receives this same name.
                                if (string.IsNullOrEmpty(symbol_comp.DKI.sym_name))
                                    symbol_comp.DKI.sym_name = symbol_comp.ID.ToString();
                                // The symbol circuit holds the members of icomp._f2a3e_, icomp
                                // itself, each connector's _f2b02_ component not already present
                                // (each added once), and icomp._f262c_ when present. Its component
                                // list is then replaced by the result of _f21c2_(false, true).
                                FTCircuit file_ref = new FTCircuit(ParentWnd._f808_);
                                file_ref.file_name = symbol_comp.DKI.sym_name;
                                file_ref.Components.AddRange(icomp._f2a3e_);
                                file_ref.Components.Add(icomp);
                                FTCircuit.ComponentList<FTComponent> list = new FTCircuit.ComponentList<FTComponent>();
                                foreach (FTComponent comp in file_ref.Components)
                                {
                                    foreach (FTConnector conn in comp)
                                        if (conn._f2b02_ != null && !list.Contains(conn._f2b02_))
                                            if (!file_ref.Components.Contains(conn._f2b02_))
                                                list.Add(conn._f2b02_);
                                }
                                if (list.Count > 0)
                                    file_ref.Components.AddRange(list);
                                if (icomp._f262c_ != null)
                                    file_ref.Components.Add(icomp._f262c_);
                                file_ref.Components = file_ref._f21c2_(false, true);
                                container_file_list.Add(file_ref);
                            }
                        }
                        #endregion
                    }                    

                    #region store component & part number string and link to the sym in database
                    // Has the Part number cell already been created?
                    if (symbol_comp.DKI.part_nr != null && symbol_comp.DKI.part_nr.Length > 0)
                    {
                        // The part number and symbol columns are added only when this component
                        // has a value, so a fresh database gains them on first use.
                        // DataColumnCollection.Add(name) creates them as string columns.
                        if (!userdb_products_t.Columns.Contains(FTConst._f2f5b_))
                            userdb_products_t.Columns.Add(FTConst._f2f5b_);
                    }
                    // Has the symbol file path cell already been created?
                    if (symbol_comp.DKI.sym_name != null && symbol_comp.DKI.sym_name.Length > 0)
                    {
                        if (!userdb_products_t.Columns.Contains(FTConst._f2f5a_))
                            userdb_products_t.Columns.Add(FTConst._f2f5a_);
                    }

                    // The supplier is looked up under the project-language name, then the
                    // interface-language name, then the untranslated constant, and is empty if
                    // missing everywhere. It is stored back under the constant name, so the column
                    // loop below finds it under one name.
                    string supplier_ = symbol_comp.GetAttributeValue(default_supplier);
                    if (supplier_ == null) supplier_ = symbol_comp.GetAttributeValue(default_supplier_lang);
                    if (supplier_ == null) supplier_ = symbol_comp.GetAttributeValue(FTConst._f2f58_);
                    if (supplier_ == null) supplier_ = "";
                    symbol_comp.SetAttribute(FTConst._f2f58_, supplier_, "");

                    // add columns for all other attribute-cells
                    if (symbol_comp.objectType == FTObject.ObjectType.Bitmap ||
                        symbol_comp.objectType == FTObject.ObjectType._e137_ ||
                        symbol_comp.objectType == FTObject.ObjectType._e138_ ||
                        symbol_comp.objectType == FTObject.ObjectType._e136_ ||
                        symbol_comp.objectType == FTObject.ObjectType._e135_ ||
                        symbol_comp.objectType == FTObject.ObjectType.Component ||
                        symbol_comp.objectType == FTObject.ObjectType._e134_ ||
                        symbol_comp.objectType == FTObject.ObjectType.Text)
                    {
                        // For the listed object types, each attribute adds a column named by its
                        // id when it has one, otherwise by its name, except the two translated
                        // supplier names, which would duplicate the supplier column. Other types
                        // add no columns.
                        foreach (FTComponent.ComponentAttribute iterator in symbol_comp._f2a5e_)
                            if (iterator.id != null)
                            {
                                if (!userdb_products_t.Columns.Contains(iterator.id))
                                    userdb_products_t.Columns.Add(iterator.id);
                            }
                            else if (!userdb_products_t.Columns.Contains(iterator.name) && 
                                iterator.name != default_supplier && 
                                iterator.name != default_supplier_lang)
                                userdb_products_t.Columns.Add(iterator.name);
                    }
                    // One value is collected per column in column order, because
                    // Rows.Add(object[]) assigns values by position.
                    List<object> sections_ = new List<object>();
                    foreach (DataColumn pRow in userdb_products_t.Columns)
                    {
                        string str = pRow.ToString();

                        if (str == FTConst._f2f5b_)
                        {
                            string part_nr = symbol_comp.DKI.part_nr;
                            if (part_nr == null || part_nr.Length < 1) part_nr = "?";
                            // The array is matched in order against the table's two-column primary
                            // key (supplier, part number). The loop step increments suffix before
                            // building the name, so if 'A1' is taken the next try is 'A1_2', then
                            // 'A1_3'. The warning appears once per click and names the first
                            // colliding number.
                            for (int suffix = 1; 
                                userdb_products_t.Rows.Contains(new string[2] { supplier_, part_nr }); 
                                suffix++, part_nr = symbol_comp.DKI.part_nr + "_" + suffix)
                                if (!show_dupl_message)
                                {
                                    show_dupl_message = true;
                                    MessageBox.Show(SharedResources.TransProg(
                                        "~MessageDataBaseWarningDuplicatedPartNumbers").Replace(
                                        "#PartNumber#", part_nr), "FluidDraw Demo", 
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                }
                            sections_.Add(part_nr);
                        }
                        // Store symbol path in database
                        else if (str == FTConst._f2f5a_)
                        {
                            // The symbol column receives the name set above, or an empty string.
                            string symbol_path = symbol_comp.DKI.sym_name;
                            if (symbol_path == null) symbol_path = "";
                            sections_.Add(symbol_path);
                        }
                        // store all other attributes
                        else
                        {
                            // For any other column, the first attribute with a non-null value that
                            // matches wins. The supplier column matches the supplier attribute and
                            // also registers that supplier in the supplier table when not yet
                            // present; otherwise the column is compared with the attribute id,
                            // then its name. Unmatched columns get an empty value.
                            string value = "";
                            foreach (FTComponent.ComponentAttribute attr in symbol_comp._f2a5e_)
                            {
                                if (attr.value != null)
                                {
                                    // store supplier name from component attributes (and store
                                    // eventually in list '~Supplier')
                                    if (str == FTConst._f2f58_ && attr.name == FTConst._f2f58_) 
                                    {
                                        value = attr.value;
                                        // The supplier table is found by the constant's name and
                                        // needs a primary key on the supplier name for
                                        // Rows.Contains. The new row fills only its SupplierName
                                        // column.
                                        DataTable suppliers_table = userdb_ds.Tables[FTConst._f2f58_];
                                        if (suppliers_table.Rows.Contains(attr.value)) break;
                                        object[] array_2 = new object[suppliers_table.Columns.Count];
                                        array_2[suppliers_table.Columns[FTConst.SupplierName].Ordinal] =
                                            attr.value;
                                        suppliers_table.Rows.Add(array_2);
                                        break;
                                    }
                                    if (str == attr.id)
                                    {
                                        value = attr.value;
                                        break;
                                    }
                                    if (str == attr.name)
                                    {
                                        value = attr.value;
                                        break;
                                    }
                                }
                            }
                            // The value is converted to the column's type, and text that does not
                            // parse becomes 0; for example, 'abc' in a double column is stored as
                            // 0. double.TryParse reads the current culture's number format.
                            if (pRow.DataType == typeof(string))
                                sections_.Add(value);
                            else if (pRow.DataType == typeof(double))
                            {
                                double result = 0;
                                double.TryParse(value, out result);
                                sections_.Add(result);
                            }
                            else if (pRow.DataType == typeof(int))
                            {
                                int result= 0;
                                int.TryParse(value, out result);
                                sections_.Add(result);
                            }
                        }
                    }

                    // The row is added and the whole file is rewritten with its schema after each
                    // component, so a later failure keeps the earlier rows.
                    userdb_products_t.Rows.Add(sections_.ToArray());
                    userdb_ds.WriteXml(userdb_file, XmlWriteMode.WriteSchema);

                    #endregion

                }
                // Symbol circuits are handed to ComponentLibraryWindow._f7d6_ with the library
                // tree only when any were built and the library project is the same object that
                // ComponentLibraryWindow._f723_ returns.
                if (userdb_pgp_key_ring != null && userdb_pgp_key_ring.ProjectTree != null)
                    if (container_file_list.Count > 0 && userdb_pgp_key_ring == ParentWnd.ComponentLibraryWindow._f723_())
                        ParentWnd.ComponentLibraryWindow._f7d6_(container_file_list, userdb_pgp_key_ring.ProjectTree);
            }
            catch (Exception ex)
            {
                // Any exception, including one from a malformed database file, ends the whole run
                // and is reported with the window title as the caption.
                MessageBox.Show(ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            #endregion
        }
    }
}
