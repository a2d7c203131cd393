namespace EvviVan {
    public partial class LibraryWindow : System.Windows.Forms.Form {
        private void _ff_()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager a = new System.ComponentModel.ComponentResourceManager(typeof(LibraryWindow));
            this._f7e9_ = new System.Windows.Forms.Panel();
            this.Tabs = new ClosableTabControl();
            this._f7f8_ = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._f7f9_ = new System.Windows.Forms.ToolStripMenuItem();
            this._f7fa_ = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this._f640_ = new System.Windows.Forms.ToolTip(this.components);
            this._f7eb_ = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this._f7f1_ = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this._f7fe_ = new System.Windows.Forms.ToolStripMenuItem();
            this._f7fb_ = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this._f7f5_ = new System.Windows.Forms.ToolStripMenuItem();
            this._f7f6_ = new System.Windows.Forms.ToolStripMenuItem();
            this._f7f7_ = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemShowAllSymbols = new System.Windows.Forms.ToolStripMenuItem();
            this._f7ef_ = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemAddExistingSymbolFiles = new System.Windows.Forms.ToolStripMenuItem();
            this._f7ee_ = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this._f7f2_ = new System.Windows.Forms.ToolStripMenuItem();
            this._f7f3_ = new System.Windows.Forms.ToolStripMenuItem();
            this._f7f4_ = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._f7ec_ = new System.Windows.Forms.ToolStripMenuItem();
            this._f7ed_ = new System.Windows.Forms.ToolStripMenuItem();
            this._f7fd_ = new System.Windows.Forms.ToolStripSeparator();
            this._f7fc_ = new System.Windows.Forms.ToolStripMenuItem();
            this._f7f0_ = new LibraryWindow._c15_();
            // Layout is suspended on every container before it is set up, and resumed only after
            // all children and docking are set. This way the dock order is worked out once and not
            // after each property.
            this._f7e9_.SuspendLayout();
            this._f7f8_.SuspendLayout();
            this._f7eb_.SuspendLayout();
            this.SuspendLayout();
            //
            // _f7e9_
            //
            this._f7e9_.Controls.Add(this.Tabs);
            // This strip holds only the file tabs. Its height of 40 is the space the symbol panel
            // below it gives up.
            this._f7e9_.Dock = System.Windows.Forms.DockStyle.Top;
            this._f7e9_.Location = new System.Drawing.Point(0, 0);
            this._f7e9_.Name = "_f7e9_";
            this._f7e9_.Size = new System.Drawing.Size(492, 40);
            this._f7e9_.TabIndex = 1;
            //
            // Tabs
            //
            this.Tabs._f1e2b_ = EvviVan.Properties.Resources.close;
            // The tab context menu is separate from the form's symbol menu. Right-clicking a tab
            // offers file actions, not symbol actions.
            this.Tabs.ContextMenuStrip = this._f7f8_;
            this.Tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            // OwnerDrawFixed lets the tab control draw each tab itself, close image included. With
            // OwnerDrawFixed every tab has the same ItemSize.
            this.Tabs.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            // The image list gives the tabs their state icon. Its one key is "lock.gif", which a
            // locked library file can show.
            this.Tabs.ImageList = this.imageList1;
            // The width of 10 only matters for fixed-width sizing. The height of 22 sets the tab
            // row height inside the 40-pixel strip.
            this.Tabs.ItemSize = new System.Drawing.Size(10, 22);
            this.Tabs.Location = new System.Drawing.Point(0, 0);
            this.Tabs.Name = "Tabs";
            // SelectedIndex 0 is set before any tabs exist. Code that reads the selected tab has
            // to handle the case where there are no tabs.
            this.Tabs.SelectedIndex = 0;
            this.Tabs.ShowToolTips = true;
            this.Tabs.Size = new System.Drawing.Size(492, 40);
            this.Tabs.TabIndex = 1;
            this.Tabs.TabStop = false;
            this.Tabs.TabCloseClicked += new ClosableTabControl.TabCloseEventHandler(this._f7e8_);
            this.Tabs.SelectedIndexChanged += new System.EventHandler(this._f7c9_);
            this.Tabs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._f7b9_);
            this.Tabs.MouseDown += new System.Windows.Forms.MouseEventHandler(this._f7e2_);
            //
            // _f7f8_
            //
            this._f7f8_.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._f7f9_,
            this._f7fa_});
            this._f7f8_.Name = "_f7f8_";
            this._f7f8_.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this._f7f8_.Size = new System.Drawing.Size(199, 48);
            // Opening can cancel this menu or change its items to fit the tab under the mouse
            // before it shows.
            this._f7f8_.Opening += new System.ComponentModel.CancelEventHandler(this._f7e3_);
            //
            // _f7f9_
            //
            this._f7f9_.Image = global::EvviVan.Properties.Resources.close;
            this._f7f9_.Name = "_f7f9_";
            this._f7f9_.Size = new System.Drawing.Size(198, 22);
            this._f7f9_.Text = "~MenuItemCloseFile";
            this._f7f9_.Click += new System.EventHandler(this._f7df_);
            //
            // _f7fa_
            //
            this._f7fa_.Name = "_f7fa_";
            this._f7fa_.Size = new System.Drawing.Size(198, 22);
            // This item uses the same text key as the rename item in the symbol menu. The two are
            // told apart only by their Click handlers.
            this._f7fa_.Text = "~MenuItemRenameFile";
            this._f7fa_.Click += new System.EventHandler(this._f7e0_);
            //
            // imageList1
            //
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(a.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "lock.gif");
            //
            // _f7eb_
            //
            this._f7eb_.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemCopy,
            this.MenuItemPaste,
            this.MenuItemDelete,
            this._f7f1_,
            this.toolStripSeparator4,
            this._f7fe_,
            this._f7fb_,
            this.toolStripSeparator5,
            this.MenuItemView,
            this.MenuItemShowAllSymbols,
            this._f7ef_,
            this.MenuItemAddExistingSymbolFiles,
            this._f7ee_,
            this.toolStripSeparator3,
            this._f7f2_,
            this._f7f3_,
            this._f7f4_,
            this.toolStripSeparator1,
            this._f7ec_,
            this._f7ed_,
            this._f7fd_,
            this._f7fc_});
            this._f7eb_.Name = "_f7eb_";
            this._f7eb_.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // The symbol menu handles both Opening and Closing. Opening can set which items are
            // enabled for the current selection, and Closing can keep the menu open, for example
            // while a submenu item is being picked.
            this._f7eb_.Size = new System.Drawing.Size(279, 392);
            this._f7eb_.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this._f7de_);
            this._f7eb_.Opening += new System.ComponentModel.CancelEventHandler(this._f7c6_);
            //
            // MenuItemCopy
            //
            this.MenuItemCopy.Image = ((System.Drawing.Image)(a.GetObject("MenuItemCopy.Image")));
            this.MenuItemCopy.Name = "MenuItemCopy";
            this.MenuItemCopy.Size = new System.Drawing.Size(278, 22);
            this.MenuItemCopy.Text = "~MenuItemCopy";
            this.MenuItemCopy.Click += new System.EventHandler(this._f7c1_);
            //
            // MenuItemPaste
            //
            this.MenuItemPaste.Image = ((System.Drawing.Image)(a.GetObject("MenuItemPaste.Image")));
            this.MenuItemPaste.Name = "MenuItemPaste";
            this.MenuItemPaste.Size = new System.Drawing.Size(278, 22);
            this.MenuItemPaste.Text = "~MenuItemPaste";
            this.MenuItemPaste.Click += new System.EventHandler(this._f7c3_);
            //
            // MenuItemDelete
            //
            this.MenuItemDelete.Image = global::EvviVan.Properties.Resources.delete;
            this.MenuItemDelete.Name = "MenuItemDelete";
            this.MenuItemDelete.Size = new System.Drawing.Size(278, 22);
            this.MenuItemDelete.Text = "~MenuItemDelete";
            this.MenuItemDelete.Click += new System.EventHandler(this._f7c2_);
            //
            // _f7f1_
            //
            this._f7f1_.Name = "_f7f1_";
            this._f7f1_.Size = new System.Drawing.Size(278, 22);
            this._f7f1_.Text = "~MenuItemRenameFile";
            this._f7f1_.Click += new System.EventHandler(this._f7b5_);
            //
            // toolStripSeparator4
            //
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(275, 6);
            //
            // _f7fe_
            //
            this._f7fe_.Name = "_f7fe_";
            this._f7fe_.Size = new System.Drawing.Size(278, 22);
            this._f7fe_.Text = "~MenuItemComponentDescription";
            this._f7fe_.Click += new System.EventHandler(this._f7e6_);
            //
            // _f7fb_
            //
            this._f7fb_.Name = "_f7fb_";
            this._f7fb_.Size = new System.Drawing.Size(278, 22);
            this._f7fb_.Text = "~ButtonOpenTargetPage";
            this._f7fb_.Click += new System.EventHandler(this._f7b6_);
            //
            // toolStripSeparator5
            //
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(275, 6);
            //
            // MenuItemView
            //
            this.MenuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._f7f5_,
            this._f7f6_,
            this._f7f7_});
            this.MenuItemView.Name = "MenuItemView";
            this.MenuItemView.Size = new System.Drawing.Size(278, 22);
            this.MenuItemView.Text = "~MenuItemView";
            //
            // _f7f5_
            //
            this._f7f5_.Name = "_f7f5_";
            this._f7f5_.Size = new System.Drawing.Size(242, 22);
            this._f7f5_.Text = "~MenuItemSymbolSizeLarge";
            this._f7f5_.Click += new System.EventHandler(this._f7db_);
            //
            // _f7f6_
            //
            this._f7f6_.Name = "_f7f6_";
            this._f7f6_.Size = new System.Drawing.Size(242, 22);
            this._f7f6_.Text = "~MenuItemSymbolSizeMedium";
            this._f7f6_.Click += new System.EventHandler(this._f7dc_);
            //
            // _f7f7_
            //
            this._f7f7_.Name = "_f7f7_";
            this._f7f7_.Size = new System.Drawing.Size(242, 22);
            this._f7f7_.Text = "~MenuItemSymbolSizeSmall";
            this._f7f7_.Click += new System.EventHandler(this._f7dd_);
            //
            // MenuItemShowAllSymbols
            //
            this.MenuItemShowAllSymbols.Name = "MenuItemShowAllSymbols";
            this.MenuItemShowAllSymbols.Size = new System.Drawing.Size(278, 22);
            this.MenuItemShowAllSymbols.Text = "~MenuItemShowAllSymbols";
            this.MenuItemShowAllSymbols.Click += new System.EventHandler(this._f7e4_);
            //
            // _f7ef_
            //
            this._f7ef_.Name = "_f7ef_";
            this._f7ef_.Size = new System.Drawing.Size(275, 6);
            //
            // MenuItemAddExistingSymbolFiles
            //
            this.MenuItemAddExistingSymbolFiles.Name = "MenuItemAddExistingSymbolFiles";
            this.MenuItemAddExistingSymbolFiles.Size = new System.Drawing.Size(278, 22);
            this.MenuItemAddExistingSymbolFiles.Text = "~MenuItemAddExistingSymbolFiles";
            this.MenuItemAddExistingSymbolFiles.Click += new System.EventHandler(this._f7d9_);
            //
            // _f7ee_
            //
            this._f7ee_.Name = "_f7ee_";
            this._f7ee_.Size = new System.Drawing.Size(278, 22);
            this._f7ee_.Text = "~MenuItemCopyToOtherLibrary";
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(275, 6);
            //
            // _f7f2_
            //
            this._f7f2_.Name = "_f7f2_";
            this._f7f2_.Size = new System.Drawing.Size(278, 22);
            this._f7f2_.Text = "~MenuItemCreateNewSubFolder";
            this._f7f2_.Click += new System.EventHandler(this._f7ca_);
            //
            // _f7f3_
            //
            this._f7f3_.Name = "_f7f3_";
            this._f7f3_.Size = new System.Drawing.Size(278, 22);
            this._f7f3_.Text = "~MenuItemRemoveSubFolder";
            this._f7f3_.Click += new System.EventHandler(this._f7cc_);
            //
            // _f7f4_
            //
            this._f7f4_.Name = "_f7f4_";
            this._f7f4_.Size = new System.Drawing.Size(278, 22);
            this._f7f4_.Text = "~MenuItemRenameSubFolder";
            this._f7f4_.Click += new System.EventHandler(this._f7d2_);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(275, 6);
            //
            // _f7ec_
            //
            this._f7ec_.Name = "_f7ec_";
            this._f7ec_.Size = new System.Drawing.Size(278, 22);
            this._f7ec_.Text = "~MenuItemExpandAllTreeViewNodes";
            this._f7ec_.Click += new System.EventHandler(this._f7c4_);
            //
            // _f7ed_
            //
            this._f7ed_.Name = "_f7ed_";
            this._f7ed_.Size = new System.Drawing.Size(278, 22);
            this._f7ed_.Text = "~MenuItemCollapseAllTreeViewNodes";
            this._f7ed_.Click += new System.EventHandler(this._f7c5_);
            //
            // _f7fd_
            //
            this._f7fd_.Name = "_f7fd_";
            this._f7fd_.Size = new System.Drawing.Size(275, 6);
            //
            // _f7fc_
            //
            this._f7fc_.Name = "_f7fc_";
            this._f7fc_.Size = new System.Drawing.Size(278, 22);
            this._f7fc_.Text = "~OptionWindowAlwaysOnTop";
            this._f7fc_.Click += new System.EventHandler(this._f7e5_);
            //
            // _f7f0_
            //
            this._f7f0_.AllowDrop = true;
            this._f7f0_.AutoScroll = true;
            // AutoScrollMinSize keeps a scroll area of at least 50 by 50. Code that sizes the
            // symbol layout can raise it so all symbols can be scrolled into view.
            this._f7f0_.AutoScrollMinSize = new System.Drawing.Size(50, 50);
            this._f7f0_.BackColor = System.Drawing.SystemColors.Window;
            this._f7f0_.Dock = System.Windows.Forms.DockStyle.Fill;
            this._f7f0_.Location = new System.Drawing.Point(0, 40);
            this._f7f0_.Name = "_f7f0_";
            this._f7f0_.Size = new System.Drawing.Size(492, 426);
            this._f7f0_.TabIndex = 2;
            this._f7f0_.DragDrop += new System.Windows.Forms.DragEventHandler(this._f7d7_);
            this._f7f0_.DragEnter += new System.Windows.Forms.DragEventHandler(this._f7d3_);
            this._f7f0_.DragOver += new System.Windows.Forms.DragEventHandler(this._f7d8_);
            this._f7f0_.Paint += new System.Windows.Forms.PaintEventHandler(this._f7af_);
            this._f7f0_.MouseClick += new System.Windows.Forms.MouseEventHandler(this._f7b0_);
            this._f7f0_.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this._f7b1_);
            // MouseDown, MouseMove and MouseUp together run the press, drag and release sequence
            // on the symbol panel. MouseClick and MouseDoubleClick are handled apart from that.
            this._f7f0_.MouseDown += new System.Windows.Forms.MouseEventHandler(this._f735_);
            this._f7f0_.MouseLeave += new System.EventHandler(this._f7bc_);
            this._f7f0_.MouseHover += new System.EventHandler(this._f7bb_);
            this._f7f0_.MouseMove += new System.Windows.Forms.MouseEventHandler(this._f73a_);
            this._f7f0_.MouseUp += new System.Windows.Forms.MouseEventHandler(this._f741_);
            // The panel's Resize and the form's Resize share one handler. A change of either size
            // leads to the same relayout.
            this._f7f0_.Resize += new System.EventHandler(this._f7a1_);
            //
            // LibraryWindow
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(492, 466);
            // The form-level menu is the symbol menu. Right-clicks anywhere but on the tab strip
            // reach it.
            this.ContextMenuStrip = this._f7eb_;
            // The order in which controls are added counts for docking. The one added last, the
            // Top panel, is docked first and takes its 40 pixels. The Fill panel added here then
            // gets the rest, 466 - 40 = 426, which matches its size and its Y location of 40.
            this.Controls.Add(this._f7f0_);
            this.Controls.Add(this._f7e9_);
            this.DoubleBuffered = true;
            // A fixed tool window cannot be resized by dragging its border. ResizeBegin and
            // ResizeEnd still fire when the window is moved.
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LibraryWindow";
            this.ShowIcon = false;
            // The window is kept out of the taskbar, so it is reached only from the main program.
            this.ShowInTaskbar = false;
            // A leading "~" marks a text key, as do the other "~" texts in this method. These keys
            // are swapped for localized text at run time.
            this.Text = "~TitleComponentLibrary";
            this.Activated += new System.EventHandler(this._f7ba_);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this._f7c0_);
            this.Load += new System.EventHandler(this._f718_);
            this.ResizeBegin += new System.EventHandler(this._f79e_);
            this.ResizeEnd += new System.EventHandler(this._f7a0_);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._f7b7_);
            this.Resize += new System.EventHandler(this._f7a1_);
            // ResumeLayout(false) resumes without forcing a layout pass now. Layout runs on the
            // form's own first show.
            this._f7e9_.ResumeLayout(false);
            this._f7f8_.ResumeLayout(false);
            this._f7eb_.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A shared static lock object. Every instance of this form locks on the same object.
        /// </summary>
        private static object _f6ee_ = new object();

        public class _c15_ : System.Windows.Forms.Panel
        {
            public _c15_()
            {
                // UserPaint, AllPaintingInWmPaint and DoubleBuffer are set together so the symbol
                // panel draws in one buffered pass without flicker. UpdateStyles applies the
                // change to a handle that may already exist.
                this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
                              System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
                              System.Windows.Forms.ControlStyles.DoubleBuffer, true);
                this.UpdateStyles();
            }

            /// <summary>
            /// This is a public way in to the protected OnMouseWheel. Other code can pass wheel
            /// events to this panel so it scrolls even when it does not have focus.
            /// </summary>
            public void _f313_(System.Windows.Forms.MouseEventArgs e)
            {
                base.OnMouseWheel(e);
            }

            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                base.WndProc(ref m);
                // Message 526 is WM_MOUSEHWHEEL, the horizontal wheel message. The base handler
                // runs first, then Result is set to 1 to mark the message as handled, so Windows
                // does not pass it on to the parent window again.
                if (m.Msg == 526)
                    m.Result = (System.IntPtr)1;
            }
        }

        public class _c21_ : System.Windows.Forms.Panel
        {
            protected override System.Windows.Forms.CreateParams CreateParams
            {
                get
                {
                    var a = base.CreateParams;
                    // 0x20 is WS_EX_TRANSPARENT. With it, windows underneath this panel are
                    // painted first, so this panel can draw over them without covering them.
                    a.ExStyle |= 0x20;
                    return a;
                }
            }

            /// <summary>
            /// Left empty on purpose. Filling the background would paint over what shows through
            /// from below, which would undo the transparent style set in CreateParams.
            /// </summary>
            protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
            {
            }
        }

        /// <summary>
        /// The editing states of the symbol panel. NormalMode is 0, so a field that has not been
        /// set yet starts in NormalMode.
        /// </summary>
        private enum EditMode
        {
            NormalMode = 0,
            _e3_ = 1,
            _e4_ = 2,
            _e6_ = 3,
            _ea_ = 4,
            _e47_ = 5,
            SelectMode = _e3_,
            SelectRectangle = _e3_,
            CircuitMode = _e4_,
            MoveCircuits = _e4_,
            DragSymbolMode = _e6_,
            DragNodeMode = _ea_,
            DragNode = _ea_,
            ContextMenu = _e47_
        }

        /// <summary>
        /// A delegate that matches a method taking one int. It can be used to move a progress-bar
        /// update onto the UI thread through Invoke.
        /// </summary>
        public delegate void SetProgressBarValueDelegate(int val);
    }
}
