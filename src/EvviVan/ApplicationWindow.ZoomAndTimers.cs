/*
 * Connects the main window's zoom box, menu actions and several timers to background processing of
 * open circuits. A check timer reports missing symbols and connectors and flags circuit files that
 * belong to more than one project. A redraw timer refreshes every open sheet. A worker timer picks
 * at most one circuit per worker on each tick, copies its components and settings into an argument
 * object, clears the circuit's change flag and starts the worker. bw1_DoWork then runs a chain of
 * passes on that copy, checking for cancellation between steps. GetOwningProject and the shared
 * catalog article cache tie circuits to their project and accessory data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan {

   public partial class ApplicationWindow ///////////////////////////////////////////////////////////////// DrawingTool //
   : Form {

      /// <summary>
      /// Shows a zoom factor as a whole percentage in the toolbar box and always returns true. Only
      /// a DPI scale above 1.05 is divided out, so a scale of exactly 1.0 or a slightly rounded one
      /// leaves the zoom as it is.
      /// </summary>
      public bool SetZoomText( double zoom ) {
         // Example: zoom 1.5 with dpi_scale 1.25 gives 1.2, which is shown as "120 %".
         if( SharedResources.dpi_scale > 1.05 ) zoom /= SharedResources.dpi_scale;
         // The cast truncates rather than rounds, so 0.999 becomes 99 and not 100.
         int percent = (int)( zoom * 100d );
         string text = percent.ToString() + " %";
         // The text is written only when it differs, so setting the same zoom twice does not raise
         // the box's text events again. The colour is reset along with it.
         if( ToolStripComboBoxZoom.Text != text ) {
            ToolStripComboBoxZoom.ForeColor = Control.DefaultForeColor;
            ToolStripComboBoxZoom.Text = text;
         }
         return true;
      }

      /// <summary>
      /// Choosing an entry from the list applies it at once through the same call that Enter uses.
      /// </summary>
      private void ZoomCombo_SelectedIndexChanged( object sender, EventArgs e ) => _f1355_();

      /// <summary>
      /// Only the Enter key applies typed text. Marking the key as handled keeps the combo box from
      /// processing the carriage return itself.
      /// </summary>
      private void ZoomCombo_KeyPress( object sender, KeyPressEventArgs e ) {
         if( e.KeyChar == '\r' ) {
            _f1355_();
            e.Handled = true;
         }
      }

      /// <summary>
      /// Any edit restores the normal text colour, so a colour set elsewhere lasts only until the
      /// user types.
      /// </summary>
      private void ZoomCombo_TextUpdate( object sender, EventArgs e ) => ToolStripComboBoxZoom.ForeColor = Control.DefaultForeColor;

      private void NewWindow_Click( object sender, EventArgs e ) => OpenNewWindow();

      /// <summary>
      /// Opens another window on the active sheet's circuit and returns it, or null when there is
      /// no active circuit, no free index, or an exception is thrown. Each window of one circuit
      /// carries a distinct index in _f2ea_.
      /// </summary>
      private CircuitWindow OpenNewWindow() {
         CircuitWindow new_wnd = null;
         try {
            CircuitWindow wnd = ActiveSheet;
            if( wnd != null && wnd._f288_ != null ) {
               // circ_windows holds the windows that already show this circuit; their _f2ea_
               // values are the indices already taken.
               CircuitWindow[] circ_windows = _f1205_( wnd._f288_ );
               if( circ_windows != null ) {
                  // Searches the lowest unused index starting at 1. Example: windows with indices
                  // 1 and 2 give index 3. Indices above Length + MaxLRUItems - 1 are never tried.
                  for( int index = 1; index < circ_windows.Length + MaxLRUItems; index++ ) {
                     bool used = false;
                     foreach( CircuitWindow x_wnd in circ_windows )
                        if( x_wnd._f2ea_ == index ) {
                           used = true;
                           break;
                        }
                     if( !used ) {
                        new_wnd = new CircuitWindow( this, wnd._f288_ );
                        try {
                           // The index is assigned before _f2f7_ and before the window joins
                           // Sheets, so it is already set when those steps run.
                           new_wnd._f2ea_ = index;
                           new_wnd._f2f7_();
                           Sheets.Add( new_wnd );
                           new_wnd._f30b_();
                           // When the source window is maximized, it is first set back to Normal,
                           // and the new window is shown and then maximized, so that the new
                           // window ends up maximized.
                           if( wnd.WindowState == FormWindowState.Maximized ) {
                              wnd.WindowState = FormWindowState.Normal;
                              new_wnd.Show();
                              new_wnd.WindowState = FormWindowState.Maximized;
                           } else new_wnd.Show();
                           // The new window takes over the source's view mode only for _e36_; all
                           // other modes keep the default of the new window.
                           if( wnd._f2a0_ == CircuitWindow.ViewMode._e36_ ) new_wnd._f31d_( CircuitWindow.ViewMode._e36_, true );
                           break;
                        } catch {
                           new_wnd.Close();
                           break;
                        }
                     }
                  }
                  // Menu states are rechecked even when no free index was found.
                  CheckCurrentMenuCommands();
               }
            }
         } catch {
         }
         return new_wnd;
      }

      public void RefreshTimer_Tick( object state, EventArgs myEventArgs ) => _f15e1_();

      /// <summary>
      /// Runs periodic consistency checks. At most one message is shown per tick: missing symbols
      /// first, then missing connectors on a later tick, and only after that the project checks.
      /// </summary>
      public void CheckTimer_Tick( object state, EventArgs myEventArgs ) {
         // The names are copied out and the dictionary cleared before the message box is shown, so
         // each missing name is reported once.
         if( SharedResources.symbols_missing.Count > 0 ) {
            // The timer is stopped around the modal message box so that further ticks do not stack
            // up more message boxes while this one is open.
            _f126a_.Stop();
            string[] symbols = new string[SharedResources.symbols_missing.Count];
            SharedResources.symbols_missing.Keys.CopyTo( symbols, 0 );
            SharedResources.symbols_missing.Clear();
            MessageBox.Show( this, "Folgende Symbole sind nicht vorhanden:\n\n" + string.Join( "\n", symbols ) + "\n\nBitte prüfen Sie die Konfiguration und binden Sie ggf. den passenden Symbolordner ein.", _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            _f126a_.Start();
            return;
         }
         if( SharedResources.connectors_missing.Count > 0 ) {
            _f126a_.Stop();
            string[] connectors = new string[SharedResources.connectors_missing.Count];
            SharedResources.connectors_missing.Keys.CopyTo( connectors, 0 );
            SharedResources.connectors_missing.Clear();
            MessageBox.Show( this, "Folgende Anschlüsse sind nicht vorhanden:\n\n" + string.Join( "\n", connectors ) + "\n\nBitte prüfen Sie die Konfiguration und die Symbole.", _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            _f126a_.Start();
            return;
         }
         // When the active sheet has a circuit but _f2fe_() is false, the project checks wait for
         // a later tick.
         if( ActiveSheet != null && ActiveSheet._f288_ != null && !ActiveSheet._f2fe_() ) return;
         try {
            _f153f_();
         } catch {
         }
         try {
            // Project refresh and duplicate detection run only while neither of the two circuit
            // workers is busy.
            if( !_f16f4_.IsBusy && !_f16f3_.IsBusy ) {
               List<FTProject> changed_projects = new List<FTProject>();
               // changed_projects is filled by _f13c4_; the tree of each listed project is
               // rebuilt, and menu states are rechecked after that.
               if( _f13c4_( true, changed_projects ) ) {
                  foreach( FTProject prj in changed_projects ) prj_wnd.UpdateProjectTree( prj );
                  CheckCurrentMenuCommands();
               }
               try {
                  bool refresh = false;
                  // Groups circuits of file-based projects by lowercase file name, so "A.xml" and
                  // "a.XML" count as the same file.
                  Dictionary<string, List<FTCircuit>> circuits_by_file = new Dictionary<string, List<FTCircuit>>();
                  foreach( FTProject prj in Projects )
                     if( prj.ProjectTree != null ) {
                        foreach( FTCircuit circ in prj.ProjectTree )
                           if( prj.project_is_directory ) {
                              if( circ._f2104_ ) {
                                 circ._f2104_ = false;
                                 refresh = true;
                              }
                           } else {
                              string key = circ.file_name.ToLower();
                              if( !circuits_by_file.ContainsKey( key ) ) circuits_by_file.Add( key, new List<FTCircuit>() );
                              circuits_by_file[key].Add( circ );
                           }
                     }
                  bool duplicates = false;
                  List<string> duplicate_files = new List<string>();
                  // Every circuit in a group of two or more gets _f2104_ set. A lone circuit loses
                  // the flag. refresh records whether any flag changed.
                  foreach( List<FTCircuit> circs in circuits_by_file.Values )
                     if( circs.Count > 1 ) {
                        duplicate_files.Add( circs[0].file_name );
                        foreach( FTCircuit circ in circs )
                           if( !circ._f2104_ ) {
                              circ._f2104_ = true;
                              refresh = true;
                           }
                        duplicates = true;
                     } else if( circs.Count == 1 && circs[0]._f2104_ ) {
                        circs[0]._f2104_ = false;
                        refresh = true;
                     }
                  // Trees are rebuilt and the warning shown only when a flag changed on this tick,
                  // so an unchanged duplicate is not reported again on every tick.
                  if( refresh ) {
                     foreach( FTProject prj in Projects ) prj_wnd.UpdateProjectTree( prj );
                     // The list names the file name of the first circuit of each duplicate group,
                     // one per line.
                     if( duplicates ) MessageBox.Show( SharedResources.TransProg( "~MessageWarningCircuitPartOfDifferentProjects" ) + Environment.NewLine + string.Join( Environment.NewLine, duplicate_files.ToArray() ), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                  }
               } catch {
               }
            }
         } catch {
         }
      }

      /// <summary>
      /// Cancels the bw2 job when the window it was taken from has changed again, then calls
      /// _f358_(true) on every open sheet and invalidates all views of a circuit whose _f2fc_() is
      /// true.
      /// </summary>
      public void RedrawTimer_Tick( object state, EventArgs myEventArgs ) {
         if( bw2._f1244_ != null && bw2._f1244_.Changed && _f16f3_.IsBusy ) _f16f3_.CancelAsync();
         try {
            // Any exception ends the loop for this tick, so the sheets after the failing one are
            // skipped until the next tick.
            foreach( CircuitWindow x_wnd in Sheets ) {
               x_wnd._f358_( true );
               if( x_wnd._f2fc_() ) InvalidateAllViews( x_wnd._f288_, false );
            }
         } catch {
         }
      }

      /// <summary>background worker</summary>
      public void WorkerTimer_Tick( object state, EventArgs myEventArgs ) {
         // When _f2577_ is set, this writes domain-kb.xml into the folder _f2578_, clears the
         // flag, stops _fe73_, shows a message and closes the window.
         if( SharedResources._f2577_ ) {
            ComponentLibraryWindow._f7d1_();
            FTFileIO xc = new FTFileIO( _f808_ );
            xc._f380b_( Path.Combine( SharedResources._f2578_, "domain-kb.xml" ) );
            SharedResources._f2577_ = false;
            _fe73_.Stop();
            MessageBox.Show( this, SharedResources._f2578_ + Environment.NewLine + "Symbol folder has successfully been created. " + _f10a5_ + " will now quit.", _f10a5_, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
            Close();
         }
         // _f137f_ counts every tick that gets this far.
         ++_f137f_;

         // The empty lock body waits until any thread holding _f13e5_ releases it before the tick
         // goes on.
         lock( _f13e5_ ) {}

         // _f10dd_ is a one-shot request: it is cleared, _f15dd_ runs, the window is activated,
         // and no worker is dispatched on this tick.
         if( _f10dd_ ) {
            _f10dd_ = false;
            _f15dd_();
            base.Activate();
            return;
         }

         try {
            // A running job whose source window has changed again is cancelled, and its argument
            // object is marked with _f1249_ = 1 first.
            if( bw1._f1244_ != null && bw1._f1244_.Changed && _f16f4_.IsBusy ) {
               bw1._f1249_ = 1;
               _f16f4_.CancelAsync();
            }
            if( bw2._f1244_ != null && bw2._f1244_.Changed && _f16f3_.IsBusy ) {
               bw2._f1249_ = 1;
               _f16f3_.CancelAsync();
            }
         } catch {
         }

         try {
            // skip_unfocused becomes true as soon as the focused window qualifies and its worker
            // is idle, even when the same-circuit check then keeps bw1 from starting; bw2 then
            // waits for the next tick.
            bool skip_unfocused = false;

            // bw1 ... focused window
            if( ActiveSheet != null && ActiveSheet._f288_ != null )
               if( ActiveSheet._f2fe_() )
                  if( ActiveSheet.Changed || ActiveSheet._f2ff_ || _f10dc_ && ActiveSheet._f288_._f2143_( ActiveSheet._f288_.description ) != null ) // obj.att.change
                     if( !_f16f4_.IsBusy ) {
                        skip_unfocused = true;
                        // Both workers are never given the same circuit: bw1 starts only when
                        // _f16f3_ is idle or bw2 holds a different circuit.
                        if( !_f16f3_.IsBusy || ActiveSheet._f288_ != bw2.ref_circ ) { // do not process the same circuit in both workers
                           try {
                              bw1.Clear();
                              _f123c_++;
                              bw1._f1244_ = ActiveSheet;
                              FTCircuit circ = bw1._f1244_._f288_;
                              FTCircuit.ComponentList<FTComponent> items;
                              // Changed leads to a clone with the circuit's own _f1246_ setting
                              // and copies _f1246_ over. _f2ff_ alone leads to a plain clone and
                              // sets _f1251_, which makes bw1_DoWork take its short pass.
                              // Otherwise components stay null and that pass is skipped.
                              if( ActiveSheet.Changed ) {
                                 items = circ.Clone( circ._f1246_, false, false );
                                 bw1.components = items;
                                 // Array.Clone copies only the array itself; the worker gets its
                                 // own array of the same layer objects.
                                 bw1.Layers = (FTCircuit.DrawingLayer[])circ.Layers.Clone();
                                 bw1._f124e_ = circ._f124e_;
                                 bw1._f1246_ = circ._f1246_;
                              } else if( ActiveSheet._f2ff_ ) {
                                 items = circ.Clone( false, false, false );
                                 bw1.components = items;
                                 bw1.Layers = (FTCircuit.DrawingLayer[])circ.Layers.Clone();
                                 bw1._f124e_ = circ._f124e_;
                                 bw1._f1251_ = true;
                              } else {
                                 // With null components the worker only does the export of
                                 // _f124a_, and only when _f10dc_ put a value there.
                                 bw1.components = null;
                              }
                              bw1.ref_circ = circ;
                              bw1.owningProject = GetOwningProject( circ );
                              DesignationFormat df = circ.GetDesignationFormat( bw1.owningProject );
                              bw1._f11ab_ = df._f11ab_;
                              bw1._f11ac_ = df._f11ac_;
                              bw1._f124f_ = df._f124f_;
                              bw1._f1250_ = df._f1250_;
                              if( _f10dc_ ) bw1._f124a_ = circ._f2143_( circ.description );
                              // The change flag is cleared at hand-off, so this window is
                              // dispatched again only once Changed or _f2ff_ is true again.
                              circ.ResetChangedFlag();
                              _f16f4_.RunWorkerAsync( bw1 );
                           } catch {
                           }
                        }
                     }

            // bw2 ... unfocused open circuits
            if( !skip_unfocused && !_f16f3_.IsBusy ) {
               // Looks at open windows other than the active one whose circuit differs from the
               // active circuit. It starts a job only when bw1 is idle or holds a different
               // circuit. Only the first match is started, and an exception also ends the search.
               bool fct_worker_started = false;
               foreach( CircuitWindow x_wnd2 in Sheets )
                  if( !object.ReferenceEquals( x_wnd2, ActiveSheet ) )
                     if( ActiveSheet == null || x_wnd2._f288_ != ActiveSheet._f288_ )
                        if( x_wnd2._f2fe_() )
                           if( x_wnd2.Changed || x_wnd2._f2ff_ || _f10dc_ && ActiveSheet != null && x_wnd2._f288_._f2143_( ActiveSheet._f288_.description ) != null ) // obj.att.change
                              if( !_f16f4_.IsBusy || bw1._f1244_ != null && bw1._f1244_._f288_ != x_wnd2._f288_ ) {
                                 try {
                                    bw2.Clear();
                                    _f123c_++;
                                    bw2._f1244_ = x_wnd2;
                                    FTCircuit circ = bw2._f1244_._f288_;
                                    FTCircuit.ComponentList<FTComponent> items;
                                    if( x_wnd2.Changed ) {
                                       items = circ.Clone( circ._f1246_, false, false );
                                       bw2.components = items;
                                       bw2.Layers = (FTCircuit.DrawingLayer[])circ.Layers.Clone();
                                       bw2._f124e_ = circ._f124e_;
                                       bw2._f1246_ = circ._f1246_;
                                    } else if( x_wnd2._f2ff_ ) {
                                       items = circ.Clone( false, false, false );
                                       bw2.components = items;
                                       bw2.Layers = (FTCircuit.DrawingLayer[])circ.Layers.Clone();
                                       bw2._f124e_ = circ._f124e_;
                                       bw2._f1251_ = true;
                                    } else {
                                       bw2.components = null;
                                    }
                                    bw2.ref_circ = circ;
                                    bw2.owningProject = GetOwningProject( circ );
                                    DesignationFormat df = circ.GetDesignationFormat( bw2.owningProject );
                                    bw2._f11ab_ = df._f11ab_;
                                    bw2._f11ac_ = df._f11ac_;
                                    bw2._f124f_ = df._f124f_;
                                    bw2._f1250_ = df._f1250_;
                                    if( _f10dc_ ) bw2._f124a_ = circ._f2143_( circ.description );
                                    circ.ResetChangedFlag();
                                    _f16f3_.RunWorkerAsync( bw2 );
                                    fct_worker_started = true;
                                    break;
                                 } catch {
                                    break;
                                 }
                              }
               // When no open window needed bw2, one changed circuit that no open sheet shows is
               // taken from the project trees instead.
               if( !fct_worker_started ) {
                  // project without open window
                  bool started_prj_worker = false;
                  foreach( FTProject prj in Projects ) {
                     if( prj.ProjectTree != null ) {
                        foreach( FTCircuit circ in prj.ProjectTree )
                           if( circ.Changed ) {
                              // project has open circuit?
                              bool has_window = true;
                              // has_window stays true only when no open sheet shows this circuit.
                              foreach( CircuitWindow xwnd in Sheets ) {
                                 if( xwnd._f288_ == circ ) {
                                    has_window = false;
                                    break;
                                 }
                              }
                              if( has_window ) {
                                 try {
                                    bw2.Clear();
                                    ++_f123c_;
                                    // A null _f1244_ means the job has no source window. _f1251_
                                    // is not set here, so such circuits always get the full pass,
                                    // and _f124a_ is never filled for them.
                                    bw2._f1244_ = null;
                                    FTCircuit.ComponentList<FTComponent> comps = circ.Clone( false, false, false );
                                    bw2.components = comps;
                                    bw2.Layers = (FTCircuit.DrawingLayer[])circ.Layers.Clone();
                                    bw2._f124e_ = circ._f124e_;
                                    bw2.ref_circ = circ;
                                    bw2.owningProject = prj;
                                    DesignationFormat df = circ.GetDesignationFormat( prj );
                                    bw2._f11ab_ = df._f11ab_;
                                    bw2._f11ac_ = df._f11ac_;
                                    bw2._f124f_ = df._f124f_;
                                    bw2._f1250_ = df._f1250_;
                                    circ.ResetChangedFlag();
                                    _f16f3_.RunWorkerAsync( bw2 );
                                    started_prj_worker = true;
                                    break;
                                 } catch {
                                    break;
                                 }
                              }
                           }
                     }
                     if( started_prj_worker ) {
                        break;
                     }
                  }
               }
            }

            // -> bw3 list of circuits (update accessory data)
            if( !_f16f4_.IsBusy && !_f16f3_.IsBusy && !_f123e_.IsBusy )
               foreach( CircuitWindow x_wnd3 in Sheets )
                  if( x_wnd3._f2fe_() ) {
                     // The key names the accessory data file of the circuit in its owning project.
                     // A missing cache entry starts _f123e_ to load that file, and only one load
                     // starts per tick.
                     string key = x_wnd3._f288_._f212a_( GetOwningProject( x_wnd3._f288_ ) );
                     if( !CatalogArticleCache.ContainsKey( key ) ) {
                        _f123e_.RunWorkerAsync( key );
                        break;
                     } else {
                        // With data already cached, _f309_ is tried; a true result ends the loop
                        // so that at most one circuit is handled per tick.
                        if( _f309_( x_wnd3._f288_, false ) ) {
                           break;
                        }
                     }
                  }

            // modification tree structure: remove empty internal nodes
            if( !_f16f4_.IsBusy && !_f16f3_.IsBusy && !_f123e_.IsBusy )
               foreach( FTProject prj in Projects )
                  if( prj.ProjectTree != null && prj.ProjectTree._f328c_() != null )
                     RemoveResultNodes( prj, false );
         } catch {
         }
      }

      /// <summary>
      /// Removes circuits from the node returned by _f328c_ when their _f2006_ is below 1 and
      /// _f2007_ or _f2008_ is non-empty. delete_all forces _f2006_ to 0 first, so every circuit
      /// with either value is removed.
      /// </summary>
      private void RemoveResultNodes( FTProject prj, bool delete_all ) {
         // Baumstruktur bearbeiten
         try {
            // A project with a null ProjectTree throws on the next line; the catch below swallows
            // it, and nothing is removed.
            if( prj == null ) return;
            FTTreeNode project_node = prj.ProjectTree._f328c_();
            if( project_node != null ) {
               // Circuits are collected first and removed in a second loop, so the node is not
               // changed while it is being enumerated.
               List<FTCircuit> files_to_remove = new List<FTCircuit>();
               foreach( FTCircuit circ in project_node ) {
                  if( delete_all ) circ._f2006_ = 0;
                  if( circ._f2006_ < 1 ) {
                     if( !string.IsNullOrEmpty( circ._f2007_ ) || !string.IsNullOrEmpty( circ._f2008_ ) ) {
                        files_to_remove.Add( circ );
                     }
                  }
               }
               foreach( FTCircuit circ in files_to_remove ) {
                  project_node._f3285_( circ );
               }
               // The project is marked changed and _f7a2_ is called only when at least one circuit
               // was removed.
               if( files_to_remove.Count > 0 ) {
                  prj.SetChangedFlag( null );
                  ComponentLibraryWindow._f7a2_();
               }
            }
         } catch {
         }
      }

      /// <summary>
      /// Returns the first project whose tree holds the circuit, trying CurrentProject before the
      /// list, so the current project wins when several contain it. Returns null when none does or
      /// a lookup throws.
      /// </summary>
      public FTProject GetOwningProject( FTCircuit circ ) { // owning project
         try {
            FTProject prj = CurrentProject;
            if( prj != null )
               if( prj.ProjectTree != null )
                  if( prj.ProjectTree._f20a1_( circ ) )
                     return prj;
            foreach( FTProject xprj in Projects ) {
               if( xprj.ProjectTree != null )
                  if( xprj.ProjectTree._f20a1_( circ ) )
                     return xprj;
            }
         } catch {
         }
         return null;
      }
      /// <summary>
      /// Finds the project by looking up the node's ID in each tree in list order. A null node
      /// throws on node.ID, and the catch turns that into a null result.
      /// </summary>
      public FTProject GetOwningProject( FTTreeNode node ) { // owning project
         try {
            foreach( FTProject xprj in Projects ) {
               if( xprj.ProjectTree != null )
                  if( xprj.ProjectTree._f3254_( node.ID ) != null )
                     return xprj;
            }
         } catch {
         }
         return null;
      }

      /// <summary>
      /// Reapplies accessory data to a circuit synchronously under a lock on the circuit. A missing
      /// cache entry passes null data, and the null worker argument means the step cannot be
      /// cancelled.
      /// </summary>
      public void ReassignAccessoryData( FTCircuit circ ) {
         try {
            lock( circ ) {
               List<FTFileIO.CatalogArticle> acc_dh = null;
               SharedResources.LanguageColumn an = null;
               FTProject prj = GetOwningProject( circ );
               string acc_file_name = circ._f212a_( prj );
               if( CatalogArticleCache.ContainsKey( acc_file_name ) )
                  acc_dh = (List<FTFileIO.CatalogArticle>)CatalogArticleCache[acc_file_name];
               an = SharedResources.GetLanguageColumn( circ, prj );
               // The result replaces Components, and the circuit is then marked changed.
               circ.Components = FTCircuit._f2216_( circ.Components, circ, prj, acc_dh, an, acc_file_name, null );
               circ.SetChangedFlag();
            }
         } catch {
         }
      }

      /// <summary>
      /// Processes the component copy held in the argument object, sets result flags on it, and can
      /// export a circuit and project to temporary files. The same object is always returned as the
      /// result.
      /// </summary>
      private void bw1_DoWork( object sender, DoWorkEventArgs e ) {
         BackgroundWorker worker = sender as BackgroundWorker;
         _c8c_ worker_args = (_c8c_)e.Argument;
         bool cancelled = false;
         // With null components all accessory and pass work is skipped, and control goes straight
         // to the cancel and export handling.
         if( worker_args.components != null ) {
            worker_args._f1248_ = worker_args.components.Count; // acc_data_to_be_reasigned
            List<FTFileIO.CatalogArticle> acc_dh = null;
            SharedResources.LanguageColumn an = null;
            string acc_file_name = worker_args.ref_circ._f212a_( worker_args.owningProject );
            // DKI database
            lock( ReadDBLock ) {
               // ReadDBLock is used both as its own guard and as a map of lock objects per
               // accessory file. The shared DKI database is loaded once, under _f2576_.
               if( !ReadDBLock.ContainsKey( acc_file_name ) ) ReadDBLock.Add( acc_file_name, new object() );
               lock( SharedResources._f2576_ ) {
                  if( SharedResources.DKIAccessoryDB == null ) SharedResources.DKIAccessoryDB = ReadDkiDb( null, null );
               }
            }
            // Loading is serialized per file: two jobs with the same file wait for each other,
            // while different files load in parallel. The cache is checked again under its own
            // lock before adding, so a file is stored only once.
            lock( ReadDBLock[ acc_file_name ] ) {
               if( !CatalogArticleCache.ContainsKey( acc_file_name ) ) {
                  List<FTFileIO.CatalogArticle> n = ReadDkiDb( acc_file_name );
                  if( n != null ) {
                     lock( CatalogArticleCache ) {
                        if( !CatalogArticleCache.ContainsKey( acc_file_name ) ) CatalogArticleCache.Add( acc_file_name, n );
                     }
                  }
               }
            }
            // If the read returned null, nothing was cached and acc_dh stays null for every step
            // below.
            if( CatalogArticleCache.ContainsKey( acc_file_name ) ) acc_dh = (List<FTFileIO.CatalogArticle>)CatalogArticleCache[acc_file_name];
            an = SharedResources.GetLanguageColumn( worker_args.ref_circ, worker_args.owningProject );
            // The short pass for an _f2ff_ job only reassigns accessory data and runs _f222f_ and
            // _f2420_. A found cross-reference sets _f1254_.
            if( worker_args._f1251_ ) {
               // acc.att.
               worker_args.components = FTCircuit._f2216_( worker_args.components, worker_args.ref_circ, worker_args.owningProject, acc_dh, an, acc_file_name, worker );
               // Cancellation is checked after every step; the rest of the chain is skipped, and
               // no further results are written into the components.
               if( worker.CancellationPending ) { cancelled = true; } else {
                  Hashtable dic_projektkennzeichen = null;
                  bool found_xref;
                  worker_args.components = FTCircuit._f222f_( worker_args.components, worker_args.ref_circ, worker_args.owningProject, out found_xref, an, dic_projektkennzeichen, SharedSettings._f1193_, worker );
                  if( found_xref ) worker_args._f1254_ = true;
                  if( worker.CancellationPending ) { cancelled = true; } else {
                     worker_args.components = FTCircuit._f2420_( worker_args.components, worker );
                     if( worker.CancellationPending ) { cancelled = true; }
                  }
               }
            } else {
            FTProject._c1cd_ prj_index; FTObject._c127_ wires; Hashtable comp_to_files; Dictionary<long, FTCircuit> circuits_by_id;
            FTCircuit._f240c_( worker_args.ref_circ, worker_args.owningProject, out prj_index, out wires, out comp_to_files, out circuits_by_id );
            // The loop runs exactly once; it exists so that break can leave the step chain from
            // any cancellation check.
            for( int pass = 0; pass < 1; pass++ ) {
               // _f220f_ runs only for the page division mode _eaa_, and its result is stored in
               // _f1256_.
               if( worker_args.ref_circ.PageDivision._f25cb_ == PageDivisionData._f25ca_._eaa_ ) {
                  worker_args._f1256_ = FTCircuit._f220f_( worker_args.components, worker_args.ref_circ, worker );
                  if( worker.CancellationPending ) { cancelled = true; break; }
               }
               // Each step takes the previous step's list and returns the list used by the next,
               // so the order of the calls decides what each step sees.
               worker_args.components = FTCircuit._f2208_( worker_args.components, worker_args.ref_circ, _f808_, worker );
               if( worker.CancellationPending ) { cancelled = true; break; }
               worker_args.components = FTCircuit._f246f_( worker_args.components, worker );
               if( worker.CancellationPending ) { cancelled = true; break; }
               worker_args.components = FTCircuit._f246e_( worker_args.components, _f808_, worker );
               if( worker.CancellationPending ) { cancelled = true; break; }
               worker_args.components = FTCircuit._f246d_( worker_args.components, worker );
               if( worker.CancellationPending ) { cancelled = true; break; }
               // acc.occur
               bool worker_flag = worker_args._f1246_; bool worker_changed_position = false; bool power_out_mismatch_position = false;
               // Out and ref values from the steps below are turned into result flags: _f69_ for a
               // changed position, _f1254_ for most changes, _f1255_ for some wire-related ones
               // and _f1253_ for a power-out mismatch.
               bool wire_rects_modified;
               worker_args.components = FTCircuit._f2207_( worker_args.components, worker_args.ref_circ, worker_args.owningProject, acc_file_name, acc_dh, an, out wire_rects_modified, worker );
               if( worker.CancellationPending ) { cancelled = true; break; }
               if( wire_rects_modified ) worker_args._f1254_ = true;
               worker_args.components = FTCircuit._f22ba_( worker_args.components, worker_args.ref_circ, worker_args._f11ac_, worker_args.owningProject, comp_to_files, ref worker_changed_position, an, worker );
               if( worker_changed_position ) worker_args._f69_ = true;
               if( worker_changed_position ) worker_args._f1254_ = true;
               if( worker.CancellationPending ) { cancelled = true; break; }
               // The variable is reset only here; _f23e7_, _f246b_ and _f23ea_ receive the value
               // left by the step before them, so an earlier true is passed in and sets the flags
               // again.
               worker_changed_position = false;
               worker_args.components = FTCircuit._f23e3_( worker_args.components, worker_args.ref_circ, worker_args._f11ac_, worker_args.owningProject, comp_to_files, ref worker_changed_position, an, worker );
               if( worker_changed_position ) worker_args._f69_ = true;
               if( worker_changed_position ) worker_args._f1254_ = true;
               if( worker.CancellationPending ) { cancelled = true; break; }
               worker_args.components = FTCircuit._f23e7_( worker_args.components, worker_args.ref_circ, worker_args.owningProject, ref worker_changed_position, worker );
               if( worker_changed_position ) worker_args._f69_ = true;
               if( worker_changed_position ) worker_args._f1254_ = true;
               if( worker.CancellationPending ) { cancelled = true; break; }
               worker_args.components = FTCircuit._f246b_( worker_args.components, worker_args.ref_circ, SharedSettings._f1187_, ref worker_changed_position, worker, SharedSettings._f11ab_, SharedSettings._f11ac_ );
               if( worker_changed_position ) worker_args._f69_ = true;
               if( worker.CancellationPending ) { cancelled = true; break; }
               worker_args.components = FTCircuit._f23ea_( worker_args.components, worker_args.ref_circ, ref worker_changed_position, worker );
               // A position change reported here also sets _f1255_, which the earlier position
               // steps do not.
               if( worker_changed_position ) worker_args._f69_ = worker_args._f1255_ = true;
               if( worker_changed_position ) worker_args._f1254_ = true;
               if( worker.CancellationPending ) { cancelled = true; break; }
               worker_args.components = FTCircuit._f23f7_( worker_args.components, worker_args.ref_circ, worker_args.owningProject, comp_to_files, wires, prj_index,
                   ref worker_changed_position, SharedSettings._f1186_, worker );
               if( worker_changed_position ) worker_args._f69_ = worker_args._f1255_ = true;
               if( worker_changed_position ) worker_args._f1254_ = true;
               if( worker.CancellationPending ) { cancelled = true; break; }
               worker_args.components = FTCircuit._f205d_( worker_args.components, worker_args.ref_circ, worker_args.owningProject, out worker_changed_position, worker );
               if( worker_changed_position ) worker_args._f69_ = true;
               if( worker_changed_position ) worker_args._f1254_ = true;
               if( worker.CancellationPending ) { cancelled = true; break; }
               // worker_flag is loaded again from _f1246_ just before _f743_, which takes it by
               // reference.
               worker_flag = worker_args._f1246_;
               bool long_wire;
               worker_args.components = FTCircuit._f743_( worker_args.components, worker_args.ref_circ, worker_args.owningProject, wires, prj_index, comp_to_files, circuits_by_id, _f808_,
                  out worker_changed_position, out power_out_mismatch_position, out long_wire, ref worker_flag, worker );
               if( worker_changed_position ) worker_args._f69_ = true;
               if( power_out_mismatch_position ) worker_args._f1253_ = true;
               if( worker_changed_position ) worker_args._f1254_ = true;
               if( long_wire ) worker_args._f1255_ = true;
               if( worker.CancellationPending ) { cancelled = true; break; }
               // This step's out value sets _f1254_ and _f1255_ together. The _f1253_ check
               // repeats the value from _f743_.
               worker_args.components = FTCircuit._f228a_( worker_args.components, worker_args.ref_circ, worker_args.owningProject, worker, out worker_changed_position );
               if( worker_changed_position ) worker_args._f69_ = true;
               if( power_out_mismatch_position ) worker_args._f1253_ = true;
               if( worker_changed_position ) worker_args._f1254_ = worker_args._f1255_ = true;
               if( worker.CancellationPending ) { cancelled = true; break; }
               worker_args.components = FTCircuit._f2216_( worker_args.components, worker_args.ref_circ, worker_args.owningProject, acc_dh, an, acc_file_name, worker );
               if( worker.CancellationPending ) { cancelled = true; break; }
               worker_args.components = FTCircuit._f222f_( worker_args.components, worker_args.ref_circ, worker_args.owningProject, out worker_changed_position, an, comp_to_files, SharedSettings._f1193_, worker );
               if( worker_changed_position ) worker_args._f1254_ = true;
               if( worker.CancellationPending ) { cancelled = true; break; }
               worker_args.components = FTCircuit._f2420_( worker_args.components, worker );
               if( worker.CancellationPending ) { cancelled = true; break; }
               worker_args.components = FTCircuit._f2448_( worker_args.components, out worker_changed_position, worker );
               if( worker_changed_position ) worker_args._f1254_ = true;
               if( worker.CancellationPending ) { cancelled = true; break; }
               worker_args.components = FTCircuit._f22ac_( worker_args.components, out worker_changed_position, worker );
               if( worker_changed_position ) worker_args._f1254_ = true;
               if( worker.CancellationPending ) { cancelled = true; break; }
               worker_args.components = FTCircuit._f247e_( worker_args.components, worker_args.ref_circ._f1dc5_, worker );
               if( worker.CancellationPending ) { cancelled = true; break; }
               // The symbol check _f2405_ runs only when _f1123_ is on and the project has a tree.
               // A fresh _f1258_ list collects its IDs, and a true result sets _f1257_, _f1254_
               // and _f1255_.
               if( SharedSettings._f1123_ && worker_args.owningProject != null && worker_args.owningProject.ProjectTree != null ) {
                  worker_args._f1258_ = new List<long>();
                  if( FTCircuit._f2405_( FTSymbolSpecs, worker_args.components, worker_args.ref_circ, worker_args._f1258_, worker_args.owningProject, wires, prj_index, comp_to_files, worker ) ) {
                     worker_args._f1257_ = true;
                     worker_args._f1254_ = true;
                     worker_args._f1255_ = true;
                  }
               }
               // With _f1112_ on, _f2427_ runs with the page format. With it off, _f21bf_ clears
               // the flag on all components.
               if( SharedSettings._f1112_ ) {
                  // --> selective_ampacity
                  worker_args.components = FTCircuit._f2427_( worker_args.components, worker_args.ref_circ, _f10ad_, worker_args.ref_circ.PageFormat._f2607_(), worker_args.owningProject, SharedSettings._fc3f_, worker );
                  if( worker.CancellationPending ) { cancelled = true; break; }
               } else {
                  FTCircuit._f21bf_( worker_args.components ); // clear selective_ampacity flag
                  if( worker.CancellationPending ) { cancelled = true; break; }
               }
               // The last step stores its result in _f124d_ instead of replacing components; it
               // uses the layer array copied at dispatch.
               worker_args._f124d_ = FTCircuit._f2472_( worker_args.components, worker_args.ref_circ, worker_args.owningProject, wires, prj_index, circuits_by_id, worker_args.Layers, worker_args._f124e_, worker );
               if( worker.CancellationPending ) { cancelled = true; break; }
            }}
         }
         // On cancellation no export is done. Because e.Cancel is set,
         // RunWorkerCompletedEventArgs.Result throws when read, so a completion handler has to
         // check Cancelled first.
         if( cancelled ) {
            e.Cancel = true;
         } else if( worker_args._f124a_ != null ) {
            // The export runs only when there is data in _f2140_ and UndoLevel is zero or more.
            if( worker_args._f124a_._f2140_ != null && worker_args._f124a_.UndoLevel >= 0 ) {
               FTFileIO file_io = new FTFileIO( null );
               file_io._f2532_ = _f10a6_;
               file_io._f13b6_ = _f10a8_;
               // The circuit is built without a component library from _f2140_, and it takes its
               // description and _f1dc5_ from _f124a_.
               FTCircuit my_circ = new FTCircuit( (ComponentLibrary)null, worker_args._f124a_._f2140_ );
               my_circ.description = worker_args._f124a_._f2141_;
               my_circ._f1dc5_ = worker_args._f124a_._f1381_;
               if( worker.CancellationPending ) e.Cancel = true; else {
               // Path.GetTempFileName creates an empty file and returns its name. The name goes
               // into _f124b_ and is also the file written to.
               worker_args._f124b_ = my_circ.file_name = Path.GetTempFileName();
               file_io._f387d_( my_circ.file_name, my_circ, null, false, true, true, worker );
               if( worker.CancellationPending ) {
                  // A cancel during the write deletes the temporary circuit file, so it is not
                  // left behind.
                  try { if( my_circ.file_name != null && File.Exists( my_circ.file_name ) ) File.Delete( my_circ.file_name ); } catch { }
                  e.Cancel = true;
               } else {
                  if( worker_args._f124a_._f2142_ != null ) {
                     FTProject pj = new FTProject( worker_args._f124a_._f2142_ );
                     // project_is_directory marks this project as a temporary copy; it is written
                     // to a second temporary file whose name goes into _f124c_.
                     pj.project_is_directory = true; // temp.flag
                     if( worker.CancellationPending ) {
                        try { if( my_circ.file_name != null && File.Exists( my_circ.file_name ) ) File.Delete( my_circ.file_name ); } catch { }
                        e.Cancel = true;
                     } else {
                        // If the write is cancelled, both temporary files are deleted. Errors
                        // while deleting are ignored.
                        worker_args._f124c_ = pj.file_name = Path.GetTempFileName();
                        file_io._f3893_( pj.file_name, pj, true, null );
                        if( worker.CancellationPending ) {
                           try { if( my_circ.file_name != null && File.Exists( my_circ.file_name ) ) File.Delete( my_circ.file_name ); if( pj.file_name != null && File.Exists( pj.file_name ) ) File.Delete( pj.file_name ); } catch { }
                           e.Cancel = true;
                        }
                     }
                  }
               }}
            }
         }
         // The argument object is returned in every case, so the completion handler gets back the
         // same bw1 or bw2 instance that was passed in.
         e.Result = worker_args;
      }
   }
}
