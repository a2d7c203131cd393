/*
 * Part of the main window. It holds handlers for the connector style picker, several view toggles,
 * file and message-queue commands, closing all sheets, the database dialogs and designation
 * renumbering. Handlers that change drawing objects follow one pattern: lock the active circuit
 * (_f288_), compare the chosen setting with the selection and ask before overwriting. On Yes they
 * take an undo snapshot, change the objects, add an undo step, call _f208a_ and set the changed
 * flag. They unlock after the catch, so an exception does not leave the circuit locked. The picker
 * uses two bitmap dictionaries keyed by ConnectorStyle, built by _f14b6_, one for normal and one
 * for highlighted menu items. Nearly every handler swallows exceptions, so a failure ends the
 * action silently.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Messaging;
using System.Xml;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Collections;

namespace EvviVan
{
    public partial class ApplicationWindow : Form
    {
        #region menu event handlers - [...] top to bottom
        private void OnLineColorChanged(object sender, EventArgs e)
        {
            // One-shot guard: the handler runs only while _f15aa_ is set and clears it at once, so
            // repeated notifications are ignored until something sets it again. The flag is
            // cleared even when no sheet is open.
            if (!_f15aa_) return;
            _f15aa_ = false;
            if (ActiveSheet == null || ActiveSheet._f288_ == null) return;
            // The value to apply is the cap style in SharedSettings._f10f8_, compared with the
            // value _f15be_ returns for the components and lines it collects.
            GalriVia.LineCapStyle c = SharedSettings._f10f8_;
            ActiveSheet._f288_.Lock();
            try
            {
                GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> comps;
                List<GalriVia.FTLine> lines;
                GalriVia.LineCapStyle co = _f15be_(out comps, out lines, true);
                if (comps.Count + lines.Count > 0)
                {
                    // The question appears only when the values differ; Yes applies the new value,
                    // while No and Cancel leave the objects untouched.
                    if (c != co)
                    {
                        DialogResult answer = MessageBox.Show(GalriVia.SharedResources.TransProg("~QuestionAssignPropertiesToSelectedObjects"), _f10a6_, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (answer == DialogResult.Yes)
                        {
                            ActiveSheet._f288_.TakeUndoSnapshot(true);
                            // Only components of these four object types change. Their colour
                            // becomes transparent, and the first primitive of their first layer
                            // takes the cap style.
                            foreach (GalriVia.FTComponent com in comps)
                                if (com.objectType == GalriVia.FTObject.ObjectType._e138_ || com.objectType == GalriVia.FTObject.ObjectType._e135_ ||
                                    com.objectType == GalriVia.FTObject.ObjectType._e137_ || com.objectType == GalriVia.FTObject.ObjectType._e136_)
                                {
                                    com.GraphProps.color = Color.Transparent;
                                    GalriVia.FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] sa = com.GraphProps.Layers[0].Primitives;
                                    sa[0]._f265c_ = c;
                                }
                            // Lines change only when SharedResources._f24ff_ reports FluidDrawV6;
                            // otherwise only the components above are updated.
                            if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.FluidDrawV6))
                                foreach (GalriVia.FTLine li in lines)
                                    li.GraphProps._f265c_ = c;
                            ActiveSheet._f288_.AddUndoStep("~ActionEditProperties", true);
                            ActiveSheet._f288_._f208a_();
                            ActiveSheet._f288_.SetChangedFlag();
                        }
                    }
                }
            }
            catch
            {
            }
            // Unlock sits after the catch, so it runs whether or not the body threw.
            ActiveSheet._f288_.Unlock();
            toolStripLineEnd.Invalidate();
            toolStripLineEnd.Invalidate();
            CheckCurrentMenuCommands();
        }

        /// <summary>
        /// Returns the connector style shared by all components from _f288_._f24b4_(-1), or
        /// Undefined when there are none or two of them differ. The list is still handed out
        /// through sel_comps on an early mismatch return, and an empty list replaces it if anything
        /// throws, so callers never get null. While res is still Undefined, the next component's
        /// style is taken, so styles [Undefined, A] give A.
        /// </summary>
        private GalriVia.FTComponent.ComponentGraphics.ConnectorStyle GetSelectedTriConStyle(out GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> sel_comps)
        {
            try
            {
                GalriVia.FTComponent.ComponentGraphics.ConnectorStyle res = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Undefined;
                sel_comps = ActiveSheet._f288_._f24b4_(-1);
                if (sel_comps.Count > 0)
                    foreach (GalriVia.FTComponent comp in sel_comps)
                        if (res == GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Undefined)
                            res = comp.GraphProps._f10fa_;
                        else
                            if (res != comp.GraphProps._f10fa_)
                                return GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Undefined;
                return res;
            }
            catch
            {
            }
            sel_comps = new GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>();
            return GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.Undefined;
        }

        /// <summary>
        /// Works on a copy of the source bitmap. Pixels equal to black are recoloured to col. A 10
        /// pixel border is then cut from every side by drawing the copy at (-10, -10) onto a bitmap
        /// 20 pixels smaller in each direction, so 48 × 48 becomes 28 × 28. The dictionary keeps
        /// the cropped bitmap, which is not disposed here. If anything fails, for example with a
        /// source no larger than 20 pixels, the uncropped original is stored instead.
        /// </summary>
        private void AddTriConBitmap(Dictionary<GalriVia.FTComponent.ComponentGraphics.ConnectorStyle, Bitmap> bitmaps, GalriVia.FTComponent.ComponentGraphics.ConnectorStyle style, Bitmap ori_bmp, Color col)
        {
            //prepare tri connector bitmaps
            try
            {
                using (Bitmap bmp = new Bitmap(ori_bmp))
                {
                    for (int x = 0; x < bmp.Width; x++)
                        for (int y = 0; y < bmp.Height; y++)
                            if (GalriVia.FTCompare.ColorEqual(bmp.GetPixel(x, y), Color.Black))
                                bmp.SetPixel(x, y, col);
                    Bitmap nbmp = new Bitmap(bmp.Width - 20, bmp.Height - 20, PixelFormat.Format32bppArgb);
                    using (Graphics g = Graphics.FromImage(nbmp))
                    {
                        g.CompositingQuality = CompositingQuality.HighQuality;
                        // The target is 32-bit ARGB and cleared to transparent, so areas the drawn
                        // copy leaves transparent show the menu background.
                        g.Clear(Color.Transparent); 
                        g.DrawImage(bmp, -10, -10);
                    }
                    bitmaps.Add(style, nbmp);
                }
            }
            catch
            {
                bitmaps.Add(style, ori_bmp);
            }
        }

        /// <summary>
        /// Rebuilds the connector style drop-down from scratch, creating both bitmap dictionaries
        /// anew, sized to the number of enum values. It adds one owner-painted item per
        /// ConnectorStyle value except INTL, INTR, INTB and INTT, each tagged with its style and
        /// painted by OnTriConMenuItemPaint.
        /// </summary>
        private void _f14b6_()
        {
            _f177c_.DropDownItems.Clear();
            _f177c_.TextImageRelation = TextImageRelation.Overlay;
            ConnectionStylePicker bmps = new ConnectionStylePicker();
            tri_con_bitmaps_norm = new Dictionary<GalriVia.FTComponent.ComponentGraphics.ConnectorStyle, Bitmap>(Enum.GetValues(typeof(GalriVia.FTComponent.ComponentGraphics.ConnectorStyle)).Length);
            tri_con_bitmaps_sel = new Dictionary<GalriVia.FTComponent.ComponentGraphics.ConnectorStyle, Bitmap>(Enum.GetValues(typeof(GalriVia.FTComponent.ComponentGraphics.ConnectorStyle)).Length);
            int follower = 0;
            foreach (GalriVia.FTComponent.ComponentGraphics.ConnectorStyle item in Enum.GetValues(typeof(GalriVia.FTComponent.ComponentGraphics.ConnectorStyle)))
                switch (item)
                {
                    case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTL:
                        break;
                    case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTR:
                        break;
                    case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTB:
                        break;
                    case GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.INTT:
                        break;
                    default:
                        ToolStripMenuItem tsem = new ToolStripMenuItem();
                        tsem.Height = _f177c_.Height;
                        // Spaces instead of a label give the item some width without showing text;
                        // the picture comes from the Paint handler.
                        tsem.Text = "      ";
                        Bitmap bmp = bmps.GetBitmap(item);
                        // A style without a bitmap gets no item at all and does not advance
                        // follower.
                        if (bmp != null)
                        {
                            AddTriConBitmap(tri_con_bitmaps_norm, item, bmp, System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.MenuText));
                            AddTriConBitmap(tri_con_bitmaps_sel, item, bmp, System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.HighlightText));
                            tsem.Tag = item;
                            tsem.Paint += new PaintEventHandler(OnTriConMenuItemPaint);
                            _f177c_.DropDownItems.Add(tsem);
                            // follower counts the items added. The post-increment test is true for
                            // the third item and the second test for the seventh, so separators
                            // follow the 3rd and 7th entries; nine styles with bitmaps show as
                            // groups of 3, 4 and 2.
                            if (follower++ == 2)
                                _f177c_.DropDownItems.Add(new ToolStripSeparator());
                            if (follower == 7)
                                _f177c_.DropDownItems.Add(new ToolStripSeparator());
                        }
                        break;
                }
        }

        private void OnTriConMenuItemPaint(object sender, PaintEventArgs e)
        {
            try
            {
                ToolStripMenuItem tsem = (ToolStripMenuItem)sender;
                int w = tsem.Width;
                int hh = tsem.Height;
                // The picture is scaled to a square d pixels wide, the smaller item dimension less
                // 4. It is drawn 2 pixels from the top and offset by the bitmap's own width: a 60
                // × 24 item and a 28 pixel bitmap give d = 20 and xofs = (60 - 4 - 28) / 2 = 14.
                int d = Math.Min(w, hh) - 4;
                if (tsem.Tag is GalriVia.FTComponent.ComponentGraphics.ConnectorStyle)
                {
                    GalriVia.FTComponent.ComponentGraphics.ConnectorStyle style = (GalriVia.FTComponent.ComponentGraphics.ConnectorStyle)tsem.Tag;
                    // A highlighted item uses the bitmap recoloured to HighlightText, so the
                    // symbol contrasts with the selection colour.
                    if (tsem.Selected)
                    {
                        if (tri_con_bitmaps_sel.ContainsKey(style))
                        {
                            Bitmap bmp = tri_con_bitmaps_sel[style];
                            int xofs = (tsem.Width - 4 - bmp.Width) / 2;
                            e.Graphics.DrawImage(bmp, xofs, 2, d, d);
                        }
                    }
                    else if (tri_con_bitmaps_norm.ContainsKey(style))
                    {
                        Bitmap bmp = tri_con_bitmaps_norm[style];
                        int xofs = (tsem.Width - 4 - bmp.Width) / 2;
                        e.Graphics.DrawImage(bmp, xofs, 2, d, d);
                    }
                }
            }
            catch
            {
            }
        }

        private void OnTriConButtonPaint(object sender, PaintEventArgs e)
        {
            try
            {
                // Nothing is painted until _f14b6_ has created the dictionaries.
                if (tri_con_bitmaps_norm != null)
                {
                    ToolStripDropDownButton lsm = (ToolStripDropDownButton)sender;
                    // The translated word is drawn at the content's left edge, vertically centred.
                    // The bitmap for the current SharedSettings style is drawn 16 pixels plus its
                    // size from the right edge: an 80 × 24 button gives d = 20 and x = 80 - 16 -
                    // 20 = 44.
                    int w = lsm.Width - 16;
                    int hh = lsm.Height / 2;
                    Color frgCol = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.MenuText);
                    System.Drawing.SolidBrush brush = GalriVia.SharedResources._f25c0_(frgCol);
                    e.Graphics.DrawString(GalriVia.SharedResources.TransProg("~T-DistributorShortWord"), this.Font, brush, ((ToolStripDropDownButton)sender).ContentRectangle.X, hh - this.Font.Height / 2);
                    int d = Math.Min(lsm.Width, lsm.Height) - 4;
                    if (tri_con_bitmaps_norm.ContainsKey(SharedSettings._f10fa_))
                    {
                        Bitmap bmp = tri_con_bitmaps_norm[SharedSettings._f10fa_];
                        e.Graphics.DrawImage(bmp, w - d, 2, d, d);
                    }
                }
            }
            catch
            {
            }
        }

        private void OnTriConDropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // A clicked entry that is not a ToolStripMenuItem, or has no style tag, fails the
                // cast or the test and is ignored; only the shared setting changes here.
                ToolStripMenuItem cb = (ToolStripMenuItem)e.ClickedItem;
                if (cb.Tag is GalriVia.FTComponent.ComponentGraphics.ConnectorStyle)
                {
                    GalriVia.FTComponent.ComponentGraphics.ConnectorStyle style = (GalriVia.FTComponent.ComponentGraphics.ConnectorStyle)cb.Tag;
                    SharedSettings._f10fa_ = style;
                }
            }
            catch
            {
            }
        }

        private void OnTriConStyleChanged(object sender, EventArgs e)
        {
            try
            {
                //check whether we have to modify this to selected items
                GalriVia.FTComponent.ComponentGraphics.ConnectorStyle style = SharedSettings._f10fa_;
                // Lock is taken inside the outer try. If ActiveSheet or _f288_ is null, the outer
                // catch ends the handler before Lock, so no Unlock runs.
                ActiveSheet._f288_.Lock();
                try
                {
                    GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> comps;
                    GalriVia.FTComponent.ComponentGraphics.ConnectorStyle s = GetSelectedTriConStyle(out comps);
                    // With an empty selection nothing is asked. With mixed styles s is Undefined,
                    // so any defined chosen style differs and the question appears.
                    if (comps.Count > 0)
                    {
                        if (style != s)
                        {
                            DialogResult answer = MessageBox.Show(GalriVia.SharedResources.TransProg("~QuestionAssignPropertiesToSelectedObjects"), _f10a6_, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            if (answer == DialogResult.Yes)
                            {
                                ActiveSheet._f288_.TakeUndoSnapshot(true);
                                foreach (GalriVia.FTComponent com in comps)
                                    com.GraphProps._f10fa_ = style;
                                ActiveSheet._f288_.AddUndoStep("~ActionEditProperties", true);
                                ActiveSheet._f288_._f208a_();
                                ActiveSheet._f288_.SetChangedFlag();
                            }
                        }
                    }
                }
                catch
                {
                }
                ActiveSheet._f288_.Unlock();
            }
            catch
            {
            }
            // Invalidating _f177c_ repaints the picker in every case, whether or not the selection
            // was changed.
            _f177c_.Invalidate();
            CheckCurrentMenuCommands();
        }

        private void OnPrintClick(object sender, EventArgs e)
        {
            _f1489_(sender, e);
        }

        /// <summary>
        /// The sheet's flag is toggled and copied into SharedSettings, then every view of the
        /// circuit is invalidated; _f15d1_, _f15d5_ and _f15d6_ follow the same pattern.
        /// </summary>
        public void _f15d0_(object sender, EventArgs e)
        {
            if (ActiveSheet != null && ActiveSheet._f288_ != null)
            {
                ActiveSheet._f2dc_ = !ActiveSheet._f2dc_;
                SharedSettings._f2dc_ = ActiveSheet._f2dc_;
                InvalidateAllViews(ActiveSheet._f288_, false);
                CheckCurrentMenuCommands();
            }
        }

        public void _f15d1_(object sender, EventArgs e)
        {
            if (ActiveSheet != null && ActiveSheet._f288_ != null)
            {
                ActiveSheet._f2dd_ = !ActiveSheet._f2dd_;
                SharedSettings._f2dd_ = ActiveSheet._f2dd_;
                InvalidateAllViews(ActiveSheet._f288_, false);
                CheckCurrentMenuCommands();
            }
        }

        public void _f15d2_(object sender, EventArgs e)
        {
            if (ActiveSheet != null && ActiveSheet._f288_ != null)
            {
                // This flag lives on the circuit rather than the sheet, so toggling it marks the
                // circuit changed; nothing is copied to SharedSettings or redrawn here.
                ActiveSheet._f288_._f200b_ = !ActiveSheet._f288_._f200b_;
                ActiveSheet._f288_.SetChangedFlag();
                CheckCurrentMenuCommands();
            }
        }

        public void _f15d3_(object sender, EventArgs e)
        {
            try
            {
                // Gated on _f24ff_ reporting CurrentPathDisplay; otherwise the handler does
                // nothing, not even a menu refresh.
                if (!GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.CurrentPathDisplay))
                    return;
                if (ActiveSheet != null && ActiveSheet._f288_ != null)
                {
                    ActiveSheet._f288_._f200d_ = !ActiveSheet._f288_._f200d_;
                    ActiveSheet._f288_.SetChangedFlag();
                }
                CheckCurrentMenuCommands();
                // This call sits outside the null check, so with no active sheet it throws and the
                // catch ends the handler after the menu refresh.
                ActiveSheet.InvalidateAllViews(false);
            }
            catch
            {
            }
        }

        public void _f15d4_(object sender, EventArgs e)
        {
            try
            {
                if (ActiveSheet != null && ActiveSheet._f288_ != null)
                {
                    ActiveSheet._f288_._f200c_ = !ActiveSheet._f288_._f200c_;
                    ActiveSheet._f288_.SetChangedFlag();
                }
                CheckCurrentMenuCommands();
                ActiveSheet.InvalidateAllViews(false);
            }
            catch
            {
            }
        }

        public void _f15d5_(object sender, EventArgs e)
        {
            if (ActiveSheet != null && ActiveSheet._f288_ != null)
            {
                ActiveSheet.ShowRulers = !ActiveSheet.ShowRulers;
                SharedSettings.ShowRulers = ActiveSheet.ShowRulers;
                ActiveSheet._f32f_();
                InvalidateAllViews(ActiveSheet._f288_, false);
                CheckCurrentMenuCommands();
            }
        }

        public void _f15d6_(object sender, EventArgs e)
        {
            if (ActiveSheet != null && ActiveSheet._f288_ != null)
            {
                ActiveSheet.ShowPageDividers = !ActiveSheet.ShowPageDividers;
                SharedSettings.ShowPageDividers = ActiveSheet.ShowPageDividers;
                ActiveSheet._f32f_();
                InvalidateAllViews(ActiveSheet._f288_, false);
                CheckCurrentMenuCommands();
            }
        }

        /// <summary>
        /// Forwards to _f15d1_; the next three handlers likewise only forward, to _f15d0_, _f15d5_
        /// and _f15d6_.
        /// </summary>
        private void OnViewTripleConnectorsClick(object sender, EventArgs e)
        {
            _f15d1_(sender, e);
        }

        private void OnViewZeroLettersClick(object sender, EventArgs e)
        {
            _f15d0_(sender, e);
        }

        private void OnHideStrokesClick(object sender, EventArgs e)
        {
            _f15d5_(sender, e);
        }

        private void OnHideImagesClick(object sender, EventArgs e)
        {
            _f15d6_(sender, e);
        }

        private void OnToggleChildStateClick(object sender, EventArgs e)
        {
           ToggleChildState(sender, e);
        }

        private void ToggleChildState(object sender, EventArgs e)
        {
            if (ActiveSheet != null)
            {
                // _f4d8_ decides between _f544_ and _f4cf_, so each click switches the sheet
                // between the two states.
                if (ActiveSheet._f4d8_())
                    ActiveSheet._f544_();
                else
                    ActiveSheet._f4cf_();
                CheckCurrentMenuCommands();
            }
        }

        /// <summary>
        /// Consumes files handed over through the registry. It reads the values RegStringFile+1 to
        /// RegStringFile+MaxOpenPassedFilesItems from RegKeyOpenPassedFiles, skipping absent or
        /// empty slots. It then closes the key and deletes it under HKEY_CURRENT_USER, so the same
        /// list is not processed twice. A file ending in .TMP, in any case, is first tried as a
        /// parts list for the active sheet. Everything else, and any .TMP file that fails or yields
        /// no items, is opened as a circuit.
        /// </summary>
        private void _f15dd_()
        {
            try
            {
                Microsoft.Win32.RegistryKey k = GalriVia._c1af_.OpenSubKey(RegKeyOpenPassedFiles);
                if (k != null)
                {
                    ArrayList list = new ArrayList();
                    for (int i = 1; i <= MaxOpenPassedFilesItems; i++)
                    {
                        string file = (string)k.GetValue(RegStringFile + i.ToString());
                        if (file != null && file.Length > 0) list.Add(file);
                    }
                    k.Close();
                    try
                    {
                        // Passing false means an absent subkey raises no error; any other failure
                        // is ignored and the files are still processed.
                        Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(RegKeyOpenPassedFiles, false);
                    }
                    catch { }
                    if (list.Count > 0)
                        foreach (string fi in list)
                        {
                            bool handled = false;
                            try
                            {
                                if (fi.ToUpper().EndsWith(".TMP"))
                                    if (ActiveSheet != null && !ActiveSheet._f288_._f201d_)
                                    {
                                        string tempFile = fi;
                                        List<PartsListItem> items;
                                        // _f13d3_ may change tempFile through ref. Only a non-null
                                        // result with at least one item counts as handled, and
                                        // _f1534_ runs only when _f14da_ returns true.
                                        if (_f13d3_(ref tempFile, out items) != null && items != null && items.Count > 0)
                                        {
                                            if (_f14da_(items, ActiveSheet, true, true)) _f1534_();
                                            handled = true;
                                        }
                                    }
                            }
                            catch
                            {
                                handled = false;
                            }
                            bool alreadyOpen;
                            // The third argument is true only when a single file was passed;
                            // _f1323_ runs only for a file that was newly opened, not for one
                            // already open.
                            if (!handled && OpenCircuit(fi, out alreadyOpen, list.Count < 2, false) != null && !alreadyOpen)
                                _f1323_(fi);
                        }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Drains the message queue named _f15de_ into _f15e0_ and executes each entry as a
        /// command. _f59_ keeps a nested call from starting while a run is in progress, and _f15e0_
        /// must be non-null for anything to happen. Any failure while reading sets _f15e0_ to null,
        /// after which every later call returns at the first check.
        /// </summary>
        private void _f15e1_()
        {
            if (_f15e0_ == null) return;
            if (_f59_) return;
            _f59_ = true;
            try
            {
                // The queue object is created once, on the first call where the queue exists, with
                // an XML formatter for string bodies.
                if (MessageQueue.Exists(_f15de_) && _f15df_ == null)
                {
                    _f15df_ = new System.Messaging.MessageQueue(_f15de_);
                    _f15df_.Formatter = new System.Messaging.XmlMessageFormatter(new Type[] { typeof(string) });
                }
                if (_f15df_ != null && _f15df_.CanRead)
                {
                    System.Messaging.Message[] messages = _f15df_.GetAllMessages();
                    if (messages != null && messages.Length > 0)
                    {
                        foreach (System.Messaging.Message message in messages)
                        {
                            _f15e0_.Add(message.Body.ToString());
                        }
                        // All messages are copied into the list before Purge empties the queue.
                        _f15df_.Purge();
                    }
                }
            }
            catch
            {
                _f15e0_ = null;
            }
            if (_f15e0_ == null)
            {
                _f59_ = false;
                return;
            }

            foreach (string entry in _f15e0_)
            {
                if (!String.IsNullOrEmpty(entry))
                {
                    // An entry has the form Command=value, optionally followed by |-separated
                    // extra parts; arguments then holds all parts, the command part included.
                    // Example: OpenFile="a.circ" gives the command OpenFile and the value a.circ
                    // once the quotes are trimmed.
                    string commandLine = entry;
                    string[] arguments = null;
                    try
                    {
                        if (commandLine.Contains("|"))
                        {
                            arguments = commandLine.Split(new char[] { '|' });
                            commandLine = arguments[0];
                        }
                        string[] aa = commandLine.Split(new char[]{'='});
                        // Exactly one '=' is required, so an entry whose value itself contains '='
                        // is ignored.
                        if (aa.Length == 2)
                        {
                            string command = aa[0];
                            // Double quotes, tabs, spaces and single quotes are trimmed from both
                            // ends of the value only.
                            string val = aa[1].Trim("\"\t '".ToCharArray());
                            if (command == "OpenFile")
                            {
                                try
                                {
                                    bool alreadyOpen;
                                    if (OpenCircuit(val, out alreadyOpen, false, false) != null && !alreadyOpen)
                                        _f1323_(val);
                                }
                                catch
                                {
                                }
                            }
                            if (command == "SaveCurrentFile")
                            {
                                try
                                {
                                    // _f13b4_ must succeed first; the circuit file is then copied
                                    // into the folder given as the value, keeping its name and
                                    // overwriting an existing copy.
                                    if (ActiveSheet != null && ActiveSheet._f288_ != null && _f13b4_(ActiveSheet._f288_))
                                    {
                                        System.IO.File.Copy(ActiveSheet._f288_.file_name, Path.Combine(val, Path.GetFileName(ActiveSheet._f288_.file_name)), true);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            if (command == "SaveCurrentFileAs")
                            {
                                string target_file = val;
                                try
                                {
                                    // Here the value is the full target path rather than a folder.
                                    if (ActiveSheet != null && ActiveSheet._f288_ != null && _f13b4_(ActiveSheet._f288_))
                                        System.IO.File.Copy(ActiveSheet._f288_.file_name, target_file, true);
                                }
                                catch
                                {
                                }
                            }
                            if (command == "SaveCurrentFileInfo")
                            {
                                try
                                {
                                    if (ActiveSheet != null && ActiveSheet._f288_ != null)
                                    {
                                        // Writes a small XML file to the value path: a root
                                        // element named _f10a5_ with one circ-file child carrying
                                        // the file name, _f2106_ as the page number and the
                                        // description.
                                        XmlDocument manifestDocument = new XmlDocument();
                                        XmlElement documentElement = manifestDocument.CreateElement(_f10a5_);
                                        manifestDocument.AppendChild(documentElement);
                                        XmlElement descriptionElement = manifestDocument.CreateElement("circ-file");
                                        descriptionElement.SetAttribute("file-name", ActiveSheet._f288_.file_name);
                                        descriptionElement.SetAttribute("page-number", ActiveSheet._f288_._f2106_);
                                        descriptionElement.SetAttribute("description", ActiveSheet._f288_.description);
                                        documentElement.AppendChild(descriptionElement);
                                        manifestDocument.Save(val);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            if (command == "ExportCurrentFile" && ActiveSheet != null && ActiveSheet._f288_ != null)
                            {
                                try
                                {
                                    // Exports at resolution 300 and _fd96_ 24, over the circuit's
                                    // extent for these flags grown by 4 on each side. The format
                                    // is the target's extension in capitals without the dot, so
                                    // out.png gives PNG.
                                    int res = 300;
                                    GalriVia.FTComponent.ComponentGraphics.GraphicsLayer._c12f_ flags = new GalriVia.FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
                                    flags._f2884_ = true;
                                    flags._f2879_ = true;
                                    flags._f2889_ = ActiveSheet._f288_._f200d_;
                                    GalriVia.RectangleD ext = ActiveSheet._f288_.GetRealExtent(flags);
                                    ext.Inflate(4, 4);
                                    ExportCircuitDialog pe = new ExportCircuitDialog(null, (int)ext.Width, (int)ext.Height, ActiveSheet._f288_, -1, null, true);
                                    pe.res = res;
                                    pe._fd96_ = 24;
                                    pe.format = Path.GetExtension(val).ToUpper().TrimStart(new char[] { '.' });
                                    pe._fd8e_ = true;
                                    pe._fdb2_();
                                    _f156f_(ActiveSheet._f288_, ActiveSheet.ViewId, val, pe, ActiveSheet._f288_.description, true);
                                }
                                catch
                                {
                                }
                            }
                            if (command == "AssembleIdentCode" && arguments != null)
                            {
                                try
                                {
                                    string[] parts = arguments;
                                    // The output name is the ident code with every character other
                                    // than ASCII letters, digits, '-', '+' and '.' replaced by
                                    // '_', and its extension set to .png, so AB 12/3 becomes
                                    // AB_12_3.png. A part whose key equals RegStringFile overrides
                                    // this name, taking only the text between its first and second
                                    // '='.
                                    string f = System.Text.RegularExpressions.Regex.Replace(val, @"[^a-zA-Z0-9\-\+\.]", "_");
                                    f = Path.ChangeExtension(f, ".png");
                                    foreach (string part in parts)
                                        if (part.Contains("="))
                                        {
                                            string[] pair = part.Split(new char[] { '=' });
                                            if (pair[0] == RegStringFile)
                                                f = pair[1];
                                        }
                                    string report;
                                    GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> sel_comps = ComponentLibraryWindow.AssembleIdentCode(val, false, 1, null, out report, false);
                                    // A non-empty report is written next to the output under the
                                    // same name with .txt.
                                    if (report.Length > 0)
                                    {
                                        string reportFile = Path.ChangeExtension(f, ".txt");
                                        File.WriteAllText(reportFile, report);
                                    }
                                    // A null component list leaves an empty file at the output
                                    // path instead of a picture, replacing any earlier file of
                                    // that name.
                                    if (sel_comps != null)
                                    {
                                        GalriVia.FTCircuit circuit = new GalriVia.FTCircuit(_f808_, sel_comps);
                                        // The assembled components are placed in a new circuit and
                                        // rendered to a 1200 × 600 bitmap that is saved as PNG.
                                        using (Bitmap bmp = circuit.GetBitmap(1200, 600, 24))
                                        {
                                            bmp.Save(f, System.Drawing.Imaging.ImageFormat.Png);
                                        }
                                    }
                                    else
                                    {
                                        if (File.Exists(f)) File.Delete(f);
                                        File.Create(f).Dispose();
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // The list is cleared only after all entries have run, and the guard is released last.
            _f15e0_.Clear();
            _f59_ = false;
        }

        private void OnHelpMainClick(object sender, EventArgs e)
        {
            GalriVia.SharedResources.OpenHelp(this, 0);
        }

        private void OnHelpSecondClick(object sender, EventArgs e)
        {
            GalriVia.SharedResources.OpenHelp(this, -1);
        }

        private void OnHelpThirdClick(object sender, EventArgs e)
        {
            GalriVia.SharedResources.OpenHelp(this, -2);
        }

        private void OnCloseAllClick(object sender, EventArgs e)
        {
            //close all open windows
            ArrayList project_windows = new ArrayList();
            // Collects each circuit with _f215d_ set once, leaving out those whose owning project
            // has a tree and is directory based; only these go to ConfirmSaveForm.
            foreach (CircuitWindow circForm in Sheets)
                if (circForm._f288_._f215d_ && !project_windows.Contains(circForm._f288_))
                {
                    GalriVia.FTProject c_proj = FindOwningProject(circForm._f288_);
                    if (c_proj == null || c_proj.ProjectTree == null || !c_proj.project_is_directory)
                        project_windows.Add(circForm._f288_);
                }
            if (project_windows.Count > 0)
            {
                ConfirmSaveForm sd = new ConfirmSaveForm(project_windows);
                DialogResult res = sd.ShowDialog(this);
                // Anything but OK cancels Close All before any window closes.
                if (res != DialogResult.OK)
                    return;
                GalriVia.FTFileIO sf = new GalriVia.FTFileIO(_f808_);
                sf._f2532_ = _f10a6_;
                sf._f13b6_ = _f10a8_;
                try
                {
                    // .CIRC files, in any case, are written by FTFileIO._f387d_, and all others go
                    // through _f13b0_. The first false result or exception aborts the whole
                    // command with every window still open.
                    foreach (GalriVia.FTCircuit circ in project_windows)
                        if (Path.GetExtension(circ.file_name).ToUpperInvariant() == ".CIRC")
                        {
                            if (!sf._f387d_(circ.file_name, circ, null, false, _f11ef_))
                                return;
                        }
                        else if (!_f13b0_(circ))
                            return;
                }
                catch
                {
                    return;
                }
            }
            //close all project windows
            ArrayList windows = (ArrayList)Sheets.Clone();
            // Iterates a clone of Sheets, since closing a form may change the list it came from.
            foreach (CircuitWindow form in windows)
            {
                form._f288_._f215d_ = false;
                form.Close();
            }
        }

        private void OnStringMatrixCoordinateClick(object sender, EventArgs e)
        {
            // These toggles only flip a SharedSettings flag and refresh the menu commands; no view
            // is invalidated.
            SharedSettings._f112c_ = !SharedSettings._f112c_;
            CheckCurrentMenuCommands();
        }

        private void OnStringMatrixRowClick(object sender, EventArgs e)
        {
            SharedSettings._f112d_ = !SharedSettings._f112d_;
            CheckCurrentMenuCommands();
        }

        private void OnAbsoluteCoordinateClick(object sender, EventArgs e)
        {
            SharedSettings._f112e_ = !SharedSettings._f112e_;
            CheckCurrentMenuCommands();
        }

        private void OnStringMatrixLogicalCoordClick(object sender, EventArgs e)
        {
            SharedSettings._f112f_ = !SharedSettings._f112f_;
            CheckCurrentMenuCommands();
        }

        // jumper options
        private void OnJumpOptionDisplayClick(object sender, EventArgs e)
        {
            SharedSettings._f1130_ = !SharedSettings._f1130_;
            CheckCurrentMenuCommands();
        }

        private void OnJumpOptionNoArrowClick(object sender, EventArgs e)
        {
            SharedSettings._f1131_ = !SharedSettings._f1131_;
            CheckCurrentMenuCommands();
        }

        private void OnManageDatabaseClick(object sender, EventArgs e)
        {
            try
            {
                // With no active sheet, null is passed as the circuit.
                GalriVia.FTCircuit circ = ActiveSheet != null ? ActiveSheet._f288_ : null;
                ManageDataBase.ManageDataBaseDialog dlg = new ManageDataBase.ManageDataBaseDialog(_f808_, UserDataBaseOptions, new ManageDataBase.ManageDataBaseDialog.GetLastPathDelegate(GetInitialDirectory), new ManageDataBase.ManageDataBaseDialog.SetLastPathDelegate(RememberLastFile),
                    new ManageDataBase.ManageDataBaseDialog.AddCompLibDelegate(ComponentLibraryWindow._f71b_), new ManageDataBase.ManageDataBaseDialog.GetCompLibByFileNameDelegate(ComponentLibraryWindow._f72d_), new ManageDataBase.ManageDataBaseDialog.GetLibsDelegate(ComponentLibraryWindow._f719_), null, false, null, null,
                    _f10a6_, _f10a8_, circ, SharedSettings._f114f_, ComponentLibraryWindow._f6ca_, SharedSettings._f115d_, SharedSettings._f1172_, SharedSettings._f1171_, SharedSettings._f116f_, SharedSettings._f1170_);
                dlg.ShowDialog(this);
                // Whatever the dialog's result, _f1302_ and _f12f7_ then run and every open
                // project and sheet is marked changed.
                _f1302_();
                _f12f7_();
                foreach (GalriVia.FTProject item in Projects)
                    item.SetChangedFlag(null);
                foreach (CircuitWindow item in Sheets)
                    item._f288_.SetChangedFlag();
                CheckCurrentMenuCommands();
            }
            catch
            {
            }
        }

        private void OnEditProjectDatabaseClick(object sender, EventArgs e)
        {
            _f15f7_(null);
        }

        public void _f15f7_(string initialSelection)
        {
            try
            {
                GalriVia.FTCircuit circ = ActiveSheet != null ? ActiveSheet._f288_ : null;
                // The project variant of the same dialog: CurrentProject and true replace null and
                // false, and _f80c_ and initialSelection are passed. Unlike the handler above, it
                // is shown without an owner window.
                ManageDataBase.ManageDataBaseDialog dlg = new ManageDataBase.ManageDataBaseDialog(_f808_, UserDataBaseOptions, new ManageDataBase.ManageDataBaseDialog.GetLastPathDelegate(GetInitialDirectory), new ManageDataBase.ManageDataBaseDialog.SetLastPathDelegate(RememberLastFile),
                    new ManageDataBase.ManageDataBaseDialog.AddCompLibDelegate(ComponentLibraryWindow._f71b_), new ManageDataBase.ManageDataBaseDialog.GetCompLibByFileNameDelegate(ComponentLibraryWindow._f72d_), new ManageDataBase.ManageDataBaseDialog.GetLibsDelegate(ComponentLibraryWindow._f719_), CurrentProject, true, _f80c_, initialSelection,
                    _f10a6_, _f10a8_, circ, SharedSettings._f114f_, ComponentLibraryWindow._f6ca_, SharedSettings._f115d_, SharedSettings._f1172_, SharedSettings._f1171_, SharedSettings._f116f_, SharedSettings._f1170_);
                dlg.ShowDialog();
                SetChangedFlag();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Marks every open project and every sheet's circuit as changed. Either collection may be
        /// null, and an exception stops the loop for the remaining items.
        /// </summary>
        public void SetChangedFlag()
        {
            try
            {
                if (Projects != null)
                {
                    foreach (GalriVia.FTProject project in Projects)
                        project.SetChangedFlag(null);
                }
                if (Sheets != null)
                {
                    foreach (CircuitWindow form in Sheets)
                        form._f288_.SetChangedFlag();
                }
            }
            catch
            {
            }
        }

        private void OnReservedClick(object sender, EventArgs e)
        {
        }

        private void OnReservedForwardClick(object sender, EventArgs e)
        {
            OnReservedClick(sender, e);
        }

        private void OnRenumberPageClick(object sender, EventArgs e)
        {
            try
            {
                if (ActiveSheet != null && ActiveSheet._f288_ != null)
                {
                    // Update repaints the window before the renumbering work starts.
                    this.Update();
                    RenumberDesignationsDialog dlg = null;
                    Dictionary<string, int> counter = null;
                    // Starts with a null dialog and counter and true for a single page.
                    RenumberDesignations(ref dlg, ref counter, ActiveSheet._f288_, true);
                    CheckCurrentMenuCommands();
                }
            }
            catch
            {
            }
        }

        private void OnRenumberProjectClick(object sender, EventArgs e)
        {
            try
            {
                if (GalriVia.SharedResources._f24ff_(GalriVia.SharedResources._f24f9_.RenumberProjectDesignations))
                    if (CurrentProject != null && CurrentProject.ProjectTree != null)
                    {
                        RenumberDesignationsDialog dlg = null;
                        Dictionary<string, int> counter = null;
                        CircuitWindow form = ActiveSheet;
                        this.Update();
                        // Walks every circuit of the project tree, skipping those with _f2009_ set
                        // or without components. The same dialog and counter are passed by ref to
                        // every page, so state created for one page carries on to the next. Pages
                        // opened only for this are closed again, and a false result stops the
                        // walk.
                        foreach (GalriVia.FTCircuit circ in CurrentProject.ProjectTree)
                            if (!circ._f2009_ && circ.Components.Count > 0)
                            {
                                bool wasOpen;
                                CircuitWindow pageForm = OpenCircuit(circ.file_name, out wasOpen, true, false);
                                if (pageForm == null)
                                    continue;
                                bool proceed = RenumberDesignations(ref dlg, ref counter, circ, false);
                                if (!wasOpen)
                                    pageForm.Close();
                                if (!proceed)
                                    break;
                            }
                        // The sheet that was active before the walk is brought back to the front.
                        if (form != null) form.Activate();
                        CheckCurrentMenuCommands();
                    }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads the catalogue articles for the circuit's _f212a_ path once into
        /// CatalogArticleCache, rechecking inside the lock so two callers cannot add the same key.
        /// A null read is not cached and is retried next time. The articles, the project and its
        /// language column go to _f2216_ and then _f222f_, and _f5b7_ of the active sheet gives the
        /// result. Any exception gives false, which ends a project-wide run.
        /// </summary>
        private bool RenumberDesignations(ref RenumberDesignationsDialog PDlg, ref Dictionary<string, int> next_counter, GalriVia.FTCircuit circ, bool renumber_single_page)
        {
            try
            {
                List<GalriVia.FTFileIO.CatalogArticle> dki_list = null;
                GalriVia.FTProject proj = FindOwningProject(circ);
                string dki_path = circ._f212a_(proj);
                if (!CatalogArticleCache.ContainsKey(dki_path))
                {
                    List<GalriVia.FTFileIO.CatalogArticle> in_dki_list = ReadDkiDb(dki_path);
                    if (in_dki_list != null)
                    {
                        lock (CatalogArticleCache)
                        {
                            if (!CatalogArticleCache.ContainsKey(dki_path))
                                CatalogArticleCache.Add(dki_path, in_dki_list);
                        }
                    }
                }
                if (CatalogArticleCache.ContainsKey(dki_path))
                    dki_list = (List<GalriVia.FTFileIO.CatalogArticle>)CatalogArticleCache[dki_path];
                GalriVia.FTCircuit._f2216_(circ.Components, circ, proj, dki_list, GalriVia.SharedResources.GetLanguageColumn(circ, proj), dki_path, null);
                bool changed;
                GalriVia.FTCircuit._f222f_(circ.Components, circ, proj, out changed, GalriVia.SharedResources.GetLanguageColumn(circ, proj), null, SharedSettings._f1193_, null);
                return ActiveSheet._f5b7_(ref PDlg, ref next_counter, proj, renumber_single_page);
            }
            catch
            {
                return false;
            }
        }

        #endregion

    }
}
