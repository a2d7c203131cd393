/*
 * Holds main window menu and toolbar handlers for terminal strips, cables, cross references,
 * display and selection filters, docked panels, update checks and background jobs. The dialog
 * openers check CanModifyProject, reuse an open dialog of the same kind for the same project or
 * circuit, and otherwise show a new one modelessly or modally according to
 * SharedResources.ModelessDialogs. _f1603_ and _f1607_ create a terminal strip or cable inside a
 * locked circuit with an undo snapshot, and _f162d_ copies a circuit for another project by saving
 * it to a temporary file and loading it back. Display toggles change a circuit setting, then
 * refresh menu state and redraw the active sheet.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using GalriVia;
using System.Collections.Generic;
using Microsoft.Win32;
using System.ComponentModel;
using System.Collections;
using System.IO;

namespace EvviVan
{
	public partial class ApplicationWindow : Form
	{
		/// <summary>
		/// Opens terminal strip management for the current project; an open one whose _f5d_ equals
		/// the project tree ID is activated instead of opening a second.
		/// </summary>
		private void _f1605_( object sender, System.EventArgs e )
		{
			if( CurrentProject != null && CurrentProject.ProjectTree != null )
			{
				if( !CanModifyProject( CurrentProject, null ))
					return;

				foreach( Form form in OpenDialogs )
					if( form is ManageTerminalStrips && (( ManageTerminalStrips )form )._f5d_ == CurrentProject.ProjectTree.ID )
					{
						form.Activate();
						return;
					}

				ManageTerminalStrips mts;
				mts = new ManageTerminalStrips( null, CurrentProject, this, false );

				if( GalriVia.SharedResources.ModelessDialogs )
				{
					mts.Show();
				}
				else
				{
					mts.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Same for the circuit on the active sheet, matched by circuit ID; the modify check is
		/// made against CurrentProject.
		/// </summary>
		private void _f1606_( object sender, System.EventArgs e )
		{
			FTCircuit circ = null;
			if( ActiveSheet != null && ActiveSheet._f288_ != null)
				circ = ActiveSheet._f288_;
			if( circ != null )
			{
				if( !CanModifyProject( CurrentProject, circ ))
					return;

				foreach( Form form in OpenDialogs )
					if( form is ManageTerminalStrips && (( ManageTerminalStrips )form )._f5d_ == circ.ID )
					{
						form.Activate();
						return;
					}

				ManageTerminalStrips mts;
				mts = new ManageTerminalStrips( circ, null, this, false );

				if( GalriVia.SharedResources.ModelessDialogs )
				{
					mts.Show();
				}
				else
				{
					mts.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Returns the new terminal strip, or null when no circuit is chosen, the user cancels or
		/// an exception occurs.
		/// </summary>
		public FTComponent _f1603_( Form _f11fe_, FTCircuit circ )
		{
			try
			{
				FTProject prj = CurrentProject;

				if( prj != null && prj.ProjectTree != null )
				{
					// With the ObjectBrowser feature the circuit comes from the project's _f32a8_,
					// replacing the circ argument; only when that gives null is the user asked to
					// pick one.
					if( SharedResources._f24ff_( SharedResources._f24f9_.ObjectBrowser ))
						circ = prj._f32a8_( true );

					if( circ == null )
					{
						BrowseObjectsCtrl.CircuitSelectionDialog browse_dlg;
						browse_dlg = new BrowseObjectsCtrl.CircuitSelectionDialog( prj, "~MessageAssignTerminalStripToCircuit", false );
						if( browse_dlg.ShowDialog( _f11fe_ ) == DialogResult.OK )
							circ = browse_dlg.SelectedCircuit;
					}
				}

				if( circ == null )
					return null;

				FTProject main_prj = FindOwningProject( circ );
				FTComponent tsew = null;
				bool created = false;
				// Both calls come before any change. Every path that reaches the dialog ends with
				// Unlock, either after AddUndoStep records the action or after RestoreUndoSnapshot discards it.
				circ.Lock();
				circ.TakeUndoSnapshot();

				tsew = new FTComponent( GalriVia.FTObject.ObjectType.TerminalStrip );
				tsew.TerminalStrip = new FTComponent._c13b_();
				tsew.GraphProps.visible = false;
				tsew.AutoDesignation._f2a67_ = true;
				tsew.AutoDesignation.designating_system = FTComponent.DesignatingSystem.Electric;
				tsew.AutoDesignation._f2a66_ = false;
				tsew.AutoDesignation._f2a64_ = false;
				tsew.AutoDesignation._f2a65_ = false;

				FTComponent[]			comps;

				// Names are checked against every terminal strip of the project tree when the
				// circuit belongs to it, otherwise against the circuit alone.
				if( main_prj != null && main_prj.ProjectTree != null && main_prj.ProjectTree._f20a1_( circ ))
					comps = main_prj.ProjectTree._f227f_();
				else
					comps = circ._f227f_();

				Hashtable		uni_table = null;

				if( comps != null && comps.Length > 0 )
				{
					// The table holds each designation and, for objects with _f2a67_ set, also
					// their _f2a62_ value.
					uni_table = new Hashtable( comps.Length );
					foreach( FTComponent t in comps )
					{
						uni_table[ t.designation ] = t;
						if( t.AutoDesignation._f2a67_ )
							uni_table[ t.AutoDesignation._f2a62_ ] = t;
					}

					// Tries X1, X2 and so on, formatted by _f2a75_, until the result is not in the
					// table; if the names for X1 and X2 are taken, it stops at i = 3. There is no
					// upper limit: the loop ends at the first free name.
					for( int i = 1;;i++ )
					{
						tsew.AutoDesignation._f2a62_ = "X" + i.ToString();
						tsew.designation = tsew._f2a75_( circ._f2025_, "", "", "" );

						if( !uni_table.ContainsKey( tsew.designation ))
							break;
					}
				}
				else
				{
					tsew.AutoDesignation._f2a62_ = "X1";
					tsew.designation = tsew._f2a75_( circ._f2025_, "", "", "" );
				}

				NewTerminalStripDlg	dlg;

				// uni_table reaches the dialog as null when there are no existing strips.
				dlg = new NewTerminalStripDlg( tsew.designation, uni_table, 8, circ._f2105_, 1000, false );

				created = false;
				if( dlg.ShowDialog( _f11fe_ ) == DialogResult.OK )
				{
					// The dialog's name replaces the proposal; _f2a69_ may turn it back into an
					// automatic designation, in which case _f2a67_ is set again.
					tsew.designation = dlg.designation;
					tsew.AutoDesignation._f2a67_ = false;

					FTComponent._c137_ un;
					un = FTComponent._c137_._f2a69_( tsew.designation, main_prj, circ, tsew.AutoDesignation, false );

					if( un != null )
					{
						tsew.AutoDesignation = un;
						tsew.AutoDesignation._f2a67_ = true;
					}

					// The strip gets _f65e_ terminals numbered as text from "1" up; a count of 3
					// gives "1", "2", "3".
					tsew.TerminalStrip.terminals = new FTComponent._c13b_._c13c_[dlg._f65e_];

					for( int j = 0;j < dlg._f65e_;j++ )
					{
						FTComponent._c13b_._c13c_ term;
						term = new FTComponent._c13b_._c13c_();
						term._f2a86_ = (j + 1).ToString();

						tsew.TerminalStrip.terminals[ j ] = term;
					}

					// After adding, components are recomputed with _f2070_ and the circuit is
					// flagged; the owning project is flagged too when the circuit is in its tree,
					// and only then is the undo step recorded.
					circ.Components.Add( tsew );
					circ._f2070_( main_prj );
					circ.SetChangedFlag();

					if( main_prj != null && main_prj.ProjectTree != null && main_prj.ProjectTree._f20a1_( circ ))
						main_prj.SetChangedFlag( circ );

					circ.AddUndoStep( "~ActionCreateNewTerminalStrip", true );
					created = true;
				}
				else
					circ.RestoreUndoSnapshot();

				circ.Unlock();

				if( created )
					return( tsew );
			}
			catch
			{
            }

			return( null );
		}

		/// <summary>
		/// Creates a cable the same way as _f1603_, using the W prefix, the cable lists from
		/// _f2282_ and the dialog with its last argument true.
		/// </summary>
		public FTComponent _f1607_( Form _f11fe_, FTCircuit circ )
		{
			try
			{
				FTProject prj = CurrentProject;

				if( prj != null && prj.ProjectTree != null )
				{
					if( SharedResources._f24ff_( SharedResources._f24f9_.ObjectBrowser ))
						circ = prj._f32a8_( true );

					if( circ == null )
					{
						BrowseObjectsCtrl.CircuitSelectionDialog browse_dlg;
						browse_dlg = new BrowseObjectsCtrl.CircuitSelectionDialog( prj, "~MessageAssignCableToCircuit", true );
						if( browse_dlg.ShowDialog( _f11fe_ ) == DialogResult.OK )
							circ = browse_dlg.SelectedCircuit;
					}
				}


				if( circ == null )
					return null;

				FTProject main_prj = FindOwningProject( circ );
				FTComponent cbew = null;
				bool created = false;
				circ.Lock();
				circ.TakeUndoSnapshot();

				cbew = new FTComponent( GalriVia.FTObject.ObjectType._e139_ );
				cbew._e139_ = new FTComponent._c140_();
				cbew.GraphProps.visible = false;
				cbew.AutoDesignation._f2a67_ = true;
				cbew.AutoDesignation.designating_system = FTComponent.DesignatingSystem.Electric;
				cbew.AutoDesignation._f2a66_ = false;
				cbew.AutoDesignation._f2a64_ = false;
				cbew.AutoDesignation._f2a65_ = false;

				FTComponent[] comps;
				if( main_prj != null && main_prj.ProjectTree != null && main_prj.ProjectTree._f20a1_( circ ))
					comps = main_prj.ProjectTree._f2282_();
				else
					comps = circ._f2282_();

				Hashtable		uni_table = null;

				if( comps != null && comps.Length > 0 )
				{
					uni_table = new Hashtable( comps.Length );
					foreach( FTComponent t in comps )
					{
						uni_table[ t.designation ] = t;
						if( t.AutoDesignation._f2a67_ )
							uni_table[ t.AutoDesignation._f2a62_ ] = t;
					}
					for( int i = 1;;i++ )
					{
						cbew.AutoDesignation._f2a62_ = "W" + i.ToString();
						cbew.designation = cbew._f2a75_( circ._f2025_, "", "", "" );

						if( !uni_table.ContainsKey( cbew.designation ))
							break;
					}
				}
				else
				{
					cbew.AutoDesignation._f2a62_ = "W1";
					cbew.designation = cbew._f2a75_( circ._f2025_, "", "", "" );
				}

				NewTerminalStripDlg	dlg;

				dlg = new NewTerminalStripDlg( cbew.designation, uni_table, 4, circ._f2105_, 100, true );

				created = false;
				if( dlg.ShowDialog( _f11fe_ ) == DialogResult.OK )
				{
					cbew.designation = dlg.designation;
					cbew.AutoDesignation._f2a67_ = false;

					FTComponent._c137_ un;

					un = FTComponent._c137_._f2a69_( cbew.designation, main_prj, circ, cbew.AutoDesignation, false );

					if( un != null )
					{
						cbew.AutoDesignation = un;
						cbew.AutoDesignation._f2a67_ = true;
					}

					// A new cable has an empty cables list, the dialog's count in _f18f7_, and
					// five attributes set to empty strings.
					cbew._e139_.cables = new List<FTComponent._c140_._c141_>();
					cbew._e139_._f18f7_ = dlg._f65e_;

					cbew.SetAttribute( FTConst._f2f58_, "", "" );
					cbew.SetAttribute( FTConst._f2f7e_, "", "" );
					cbew.SetAttribute( FTConst._f2f7f_, "", "" );
					cbew.SetAttribute( FTConst._f2f80_, "", "" );
					cbew.SetAttribute( FTConst._f2f5b_, "", "" );

					circ.Components.Add( cbew );
					circ._f2070_( main_prj );
					circ.SetChangedFlag();

					if( main_prj != null && main_prj.ProjectTree != null && main_prj.ProjectTree._f20a1_( circ ))
						main_prj.SetChangedFlag( circ );

					circ.AddUndoStep( "~ActionCreateNewCable", true );
					created = true;
				}
				else
					circ.RestoreUndoSnapshot();

				circ.Unlock();

				if( created )
					return( cbew );
			}
			catch
			{
            }

			return( null );
		}

		/// <summary>
		/// Opens the variant of terminal strip management created with true as last argument; its
		/// dialogs are matched by the negated project tree ID, which tells them apart from the
		/// other variant matched on the positive ID.
		/// </summary>
		private void _f1609_( object sender, System.EventArgs e )
		{
			FTProject prj;

			prj = CurrentProject;

			if( prj != null && prj.ProjectTree != null )
			{
				if( !CanModifyProject( prj, null ))
					return;

				foreach( Form form in OpenDialogs )
					if( form is ManageTerminalStrips && (( ManageTerminalStrips )form )._f5d_ == -prj.ProjectTree.ID )
					{
						form.Activate();
						return;
					}

                ManageTerminalStrips mts;
				mts = new ManageTerminalStrips( null, prj, this, true );

				if( GalriVia.SharedResources.ModelessDialogs )
				{
					mts.Show();
				}
				else
				{
					mts.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Circuit form of the same variant; here the modify check uses the project that owns the
		/// circuit.
		/// </summary>
		private void _f160a_( object sender, System.EventArgs e )
		{
			FTCircuit circ;

			circ = null;

			if( ActiveSheet != null && ActiveSheet._f288_ != null)
				circ = ActiveSheet._f288_;

			if( circ != null )
			{
				if( !CanModifyProject( FindOwningProject( circ ), circ ))
					return;

				foreach( Form form in OpenDialogs )
					if( form is ManageTerminalStrips && (( ManageTerminalStrips )form )._f5d_ == -circ.ID )
					{
						form.Activate();
						return;
					}

				ManageTerminalStrips mts;
				mts = new ManageTerminalStrips( circ, null, this, true );

				if( GalriVia.SharedResources.ModelessDialogs )
				{
					mts.Show();
				}
				else
				{
					mts.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Opens cross-reference management for the current project, reusing an open one matched by
		/// project tree ID.
		/// </summary>
		private void _f160b_( object sender, System.EventArgs e )
		{
			if( CurrentProject != null && CurrentProject.ProjectTree != null )
			{
				if( !CanModifyProject( CurrentProject, null ))
					return;

				foreach( Form form in OpenDialogs )
					if( form is ManageCrossReferences && (( ManageCrossReferences )form )._f5d_ == CurrentProject.ProjectTree.ID )
					{
						form.Activate();
						return;
					}

				ManageCrossReferences mts;
				mts = new ManageCrossReferences( CurrentProject, this );

				if( GalriVia.SharedResources.ModelessDialogs )
					mts.Show();
				else
					mts.ShowDialog();
			}
		}

		/// <summary>
		/// Key events go to the active sheet: _f160c_ and _f160e_ call _f546_, _f160d_ and _f160f_
		/// call _f5d3_; any exception from the sheet is dropped.
		/// </summary>
		private void _f160c_( object sender, KeyEventArgs e )
		{
			if( ActiveSheet != null )
			{
				try
				{
					ActiveSheet._f546_( sender, e );
				}
				catch
				{
                }
			}
		}
		private void _f160d_( object sender, KeyEventArgs e )
		{
			if( ActiveSheet != null )
			{
				try
				{
					ActiveSheet._f5d3_( sender, e );
				}
				catch
				{
                }
			}
		}
		private void _f160e_( object sender, KeyEventArgs e )
		{
			if( ActiveSheet != null )
			{
				try
				{
					ActiveSheet._f546_( sender, e );
				}
				catch
				{
                }
			}
		}
		private void _f160f_( object sender, KeyEventArgs e )
		{
			if( ActiveSheet != null )
			{
				try
				{
					ActiveSheet._f5d3_( sender, e );
				}
				catch
				{
                }
			}
		}

		private void _f1610_( object sender, EventArgs e )
		{
		}

		private void _f1612_( object sender, EventArgs e )
		{
		}

		private void _f1613_( object sender, System.EventArgs e )
		{
		}


		/// <summary>
		/// Works only when the feature check passes. _f10af_ toggles itself and copies its state to
		/// _f10b3_; other items must be mapped in SelectionMenuItemAssignment. After any handled
		/// click the active sheet runs _f3fc_ and all its views redraw.
		/// </summary>
		private void _f1615_( object sender, System.EventArgs e )
		{
			if( SharedResources._f24ff_( SharedResources._f24f9_.FluidDrawV6 ))
			{
				try
				{
					if( sender == _f10af_ )
					{
						_f10af_.Checked = !_f10af_.Checked;
						_f10b3_ = _f10af_.Checked;
					}
					else if( sender is ToolStripMenuItem && SelectionMenuItemAssignment.ContainsKey(( ToolStripMenuItem )sender ))
					{
						ToolStripMenuItem smi = ( ToolStripMenuItem )sender;
                        FTCircuit.ObjectTypeFilter fs = SelectionMenuItemAssignment[ smi ];

						// The All item checks or unchecks every mapped item together and sets the
						// filter to All or None.
						if( fs == FTCircuit.ObjectTypeFilter.All )
						{
							smi.Checked = !smi.Checked;
							if( smi.Checked )
								SetTypeFilter( FTCircuit.ObjectTypeFilter.All );
							else
								SetTypeFilter( FTCircuit.ObjectTypeFilter.None );

							foreach( ToolStripItem tsi in _f10ae_.DropDownItems )
							{
								if( tsi is ToolStripMenuItem && SelectionMenuItemAssignment.ContainsKey(( ToolStripMenuItem )tsi ))
									(( ToolStripMenuItem )tsi ).Checked = smi.Checked;
							}
						}
						else
						{
							// The new check state comes from the filter, not from the old check
							// mark: checked means fs was not in the filter and is now added. When
							// this leaves every mapped item checked, _f10b0_ is checked and the
							// filter set to All.
							smi.Checked = !_f10b5_( fs );

							if( smi.Checked )
								AddToTypeFilter( fs );
							else
								RemoveFromTypeFilter( fs );

							bool all = true;
							foreach( ToolStripItem tsi in _f10ae_.DropDownItems )
							{
								if(( tsi is ToolStripMenuItem ) && SelectionMenuItemAssignment.ContainsKey(( ToolStripMenuItem )tsi ) && !(( ToolStripMenuItem )tsi ).Checked )
								{
									all = false;
									break;
								}
							}
							_f10b0_.Checked = all;
							if( all )
								SetTypeFilter( FTCircuit.ObjectTypeFilter.All );
						}
					}
					if( ActiveSheet != null )
					{
						ActiveSheet._f3fc_();
						InvalidateAllViews( ActiveSheet._f288_, true );
					}
				}
				catch
				{
				}
			}
		}
		private void _f1617_( object sender, System.EventArgs e )
		{
		}

		private void _f1618_( object sender, EventArgs e )
		{
		}

		private void _f1619_( object sender, EventArgs e )
		{
		}

		private void _f161a_( object sender, EventArgs e )
		{
		}

		private void _f161b_( object sender, EventArgs e )
		{
		}

		private void _f161c_( object sender, EventArgs e )
		{
		}

		private void _f161d_( object sender, System.EventArgs e )
		{
		}

		private void _f161e_( object sender, System.EventArgs e )
		{

		}

		private void _f161f_( object sender, System.EventArgs e )
		{
		}

		private void _f1620_( object sender, System.EventArgs e )
		{
		}

		/// <summary>
		/// Each drawing command first clears _f10e3_, _f10e2_, _f10e5_ and _f10e4_; this one then
		/// calls the active sheet's _f4aa_, while _f1625_ to _f1628_ cast sender to
		/// ToolStripMenuItem for StartDrawingTool, so they must be raised from menu items.
		/// </summary>
		private void _f1624_( object sender, EventArgs e )
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
			ActiveSheet._f4aa_();
		}

		private void _f1625_( object sender, EventArgs e )
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
            StartDrawingTool(( ToolStripMenuItem )sender );
		}

		private void _f1626_( object sender, EventArgs e )
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
            StartDrawingTool(( ToolStripMenuItem )sender );
		}

		private void _f1627_( object sender, EventArgs e )
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
            StartDrawingTool(( ToolStripMenuItem )sender );
		}

		private void _f1628_( object sender, EventArgs e )
		{
			_f10e3_ = _f10e2_ = _f10e5_ = _f10e4_ = false;
            StartDrawingTool(( ToolStripMenuItem )sender );
		}

		/// <summary>
		/// An explicit menu item sets All, Individual or None; any other sender cycles All to
		/// Individual, Individual to None and None back to All.
		/// </summary>
		public void _f1629_( object sender, EventArgs e )
		{
			if( ActiveSheet != null && ActiveSheet._f288_ != null )
			{
				FTCircuit circ = ActiveSheet._f288_;

				if( sender == _f178a_ )
					circ._f2012_ = FTCircuit._f2010_.All;
				else if( sender == _f178b_ )
					circ._f2012_ = FTCircuit._f2010_.Individual;
				else if( sender == _f178c_ )
					circ._f2012_ = FTCircuit._f2010_.None;
				else
				{
					if( circ._f2012_ == FTCircuit._f2010_.All )
						circ._f2012_ = FTCircuit._f2010_.Individual;
					else if( circ._f2012_ == FTCircuit._f2010_.Individual )
						circ._f2012_ = FTCircuit._f2010_.None;
					else
						circ._f2012_ = FTCircuit._f2010_.All;
				}

				CheckCurrentMenuCommands();
				ActiveSheet.InvalidateAllViews( false );
			}
		}

		/// <summary>
		/// Same choice for connector descriptions, stored in _f2011_.
		/// </summary>
		public void _f162a_( object sender, EventArgs e )
		{
			if( ActiveSheet != null && ActiveSheet._f288_ != null  )
			{
				FTCircuit circ = ActiveSheet._f288_;

				if( sender == MenuItemDisplayConnectorDescriptionsAll )
					circ._f2011_ = FTCircuit._f2010_.All;
				else if( sender == MenuItemDisplayConnectorDescriptionsIndividual )
					circ._f2011_ = FTCircuit._f2010_.Individual;
				else if( sender == MenuItemDisplayConnectorDescriptionsNone )
					circ._f2011_ = FTCircuit._f2010_.None;
				else
				{
					if( circ._f2011_ == FTCircuit._f2010_.All )
						circ._f2011_ = FTCircuit._f2010_.Individual;
					else if( circ._f2011_ == FTCircuit._f2010_.Individual )
						circ._f2011_ = FTCircuit._f2010_.None;
					else
						circ._f2011_ = FTCircuit._f2010_.All;
				}

				FTCircuit._f2010_ conn_labels = circ._f2011_;

				// With All, extra components from each component's _f29b2_ are gathered in a
				// separate list and appended after the loop.
				if( conn_labels == FTCircuit._f2010_.All )
				{
					FTCircuit.ComponentList<FTComponent> home_pages = new FTCircuit.ComponentList<FTComponent>();

					foreach( FTComponent cmp in ActiveSheet._f288_.Components )
					{
						FTComponent[] hps = cmp._f29b2_( SharedSettings._f1187_, false, circ._f1dc5_, _f808_ );
						if( hps != null )
							home_pages.AddRange( hps );
					}
					ActiveSheet._f288_.Components.AddRange( home_pages );
				}

				// All shows every connector label _f2b02_, Individual shows only those with
				// GraphProps._f2719_ set, and None hides them all.
				foreach( FTComponent cmp in ActiveSheet._f288_.Components )
				{
					foreach( FTConnector conn in cmp )
					{
						if( conn._f2b02_ != null )
							conn._f2b02_.GraphProps.visible = conn_labels == FTCircuit._f2010_.All || conn_labels == FTCircuit._f2010_.Individual && conn._f2b02_.GraphProps._f2719_;
					}
				}
				ActiveSheet._f288_.SetChangedFlag();

				CheckCurrentMenuCommands();
				ActiveSheet.InvalidateAllViews( false );
			}
		}

		private void _f162b_( object sender, EventArgs e )
		{
			_f13f3_( CurrentProject );
		}

		/// <summary>
		/// If _f178d_ is already checked, the click only unchecks it, calls _f544_ and returns.
		/// Otherwise the connector dialog opens; on OK _f544_ runs and, while _f178d_ stays
		/// unchecked, the dialog's _f1d51_ and _f1d52_ go to _f4d2_.
		/// </summary>
		private void _f162c_( object sender, EventArgs e )
		{
			if( _f178d_.Checked )
			{
				_f178d_.Checked = false;
				ActiveSheet._f544_();
				CheckCurrentMenuCommands();
				return;
			}

			try
			{
				if( ActiveSheet != null && ActiveSheet._f288_ != null )
				{
					ConnectorDialog dlg;
					dlg = new ConnectorDialog( ActiveSheet._f299_, false, false, true, 0, SharedSettings._f1113_, SharedSettings.GridWidthPixels( ActiveSheet._f288_._f1dc5_ ),
								  FTComponent.ComponentGraphics.ConnectorStyle.Undefined, FTComponent.ComponentGraphics.ConnectorStyle.Undefined, false, false, false, false );

					if( dlg.ShowDialog( this ) == DialogResult.OK )
					{
						ActiveSheet._f544_();
						if( !_f178d_.Checked )
						{
							ActiveSheet._f4d2_( dlg._f1d51_, dlg._f1d52_ );
							ActiveSheet.InvalidateAllViews( false );
						}
						CheckCurrentMenuCommands();
					}
				}
			}
			catch
			{
			}
		}

        /// <summary>
        /// Copies a circuit for dest_prj through a temporary file; returns null silently when
        /// either modify check fails, and shows an error naming the temp file on any exception.
        /// </summary>
        public FTCircuit _f162d_( FTCircuit circ, FTProject src_prj, FTProject dest_prj )
		{
			string	tempfile;

			tempfile = "";

			try
			{
				if( !CanModifyProject( src_prj, circ ))
					return( null );

				if( !CanModifyProject( dest_prj, null ))
					return( null );

				FTFileIO	dfile_mgr = new FTFileIO( _f808_ );

				string	fn;
				long	v5;
				long	v6;

				// These values and _f215d_ are read before the save and written back after it, so
				// the source circuit keeps them whatever the save set.
				fn = circ.file_name;
				v5 = circ._f20fe_;
				v6 = circ._f20fd_;

				tempfile = Path.GetTempFileName();
				bool	qstd = circ._f215d_;

				dfile_mgr._f387d_( tempfile, circ, src_prj == null ? null : src_prj.file_name, false, true );

				circ._f215d_ = qstd;
				circ.file_name = fn;
				circ._f20fe_ = v5;
				circ._f20fd_ = v6;

				// The destination's terminal strip and cable designations are read before loading;
				// with no destination both stay null and no renaming is done.
				Dictionary<string, bool> ts_desigs = null, cable_desigs = null;
				FTCircuit	new_circ;

				if( dest_prj != null )
				{
					ts_desigs = dest_prj.GetTerminalStripDesignations();
					cable_desigs = dest_prj.GetCableBundleDesignations();
				}

				new_circ = dfile_mgr._f3830_( tempfile, dest_prj == null ? null : dest_prj.file_name );

				new_circ._f215d_ = true;

				foreach( FTComponent cmp in new_circ.Components )
				{
					if( cmp.objectType != FTObject.ObjectType.Component )
					{
						// Non-component objects whose designation starts with "?" get "?" plus
						// their own ID, in the automatic part too when _f2a67_ is set.
						if( cmp.designation.StartsWith( "?" ))
						{
							cmp.designation = "?" + cmp.ID;
							if( cmp.AutoDesignation._f2a67_ )
								cmp.AutoDesignation._f2a62_ = "?" + cmp.ID;
						}
					}
                    if( ts_desigs != null && cmp.objectType == FTObject.ObjectType.TerminalStrip )
					{
                        if( cmp.AutoDesignation._f2a67_ )
						{
							string tmp = cmp.AutoDesignation._f2a62_;
							// A clash gets a numeric suffix on the original name, not on the last
							// try: if X1 and X1_1 exist, the result is X1_2. Cables follow the
							// same rule.
							for( int j = 1; ts_desigs.ContainsKey( tmp );j++ )
								tmp = cmp.AutoDesignation._f2a62_ + "_" + j;
							cmp.AutoDesignation._f2a62_ = tmp;
						}
						else
						{
							string tmp = cmp.designation;
							for( int j = 1; ts_desigs.ContainsKey( tmp );j++ )
								tmp = cmp.designation + "_" + j;
							cmp.designation = tmp;
						}
					}
					if( cable_desigs != null && cmp.objectType == FTObject.ObjectType._e139_ )
					{
						if( cmp.AutoDesignation._f2a67_ )
						{
							string tmp = cmp.AutoDesignation._f2a62_;
							for( int j = 1; cable_desigs.ContainsKey( tmp );j++ )
								tmp = cmp.AutoDesignation._f2a62_ + "_" + j;
							cmp.AutoDesignation._f2a62_ = tmp;
						}
						else
						{
							string tmp = cmp.designation;
							for( int j = 1; cable_desigs.ContainsKey( tmp );j++ )
								tmp = cmp.designation + "_" + j;
							cmp.designation = tmp;
						}
					}
				}

				// _f743_ runs on the loaded circuit before the temp file is removed; a failed
				// delete is ignored.
				FTCircuit._f743_( new_circ, null, _f808_ );

				try
				{
					File.Delete( tempfile );
				}
				catch
				{
				}

                return( new_circ );
			}
			catch
			{
				MessageBox.Show( tempfile + "\n" + SharedResources.TransProg( "~MessageFailedToSaveFile" ), _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			return( null );
		}

		private void _f1633_( object sender, EventArgs e )
		{
			_f1634_();
		}

		/// <summary>
		/// Docked in a panel, the window toggles only when its Tag button is enabled: if visible,
		/// the panel is animated to width 0 and the button unchecked; if hidden, other forms in the
		/// panel are hidden, the panel widens to its stored width and only the matching tab button
		/// on that side is checked. Floating, a checked MenuItemViewObjectBrowser hides it and an
		/// unchecked one shows it.
		/// </summary>
		public void _f1634_()
		{
			if( obj_wnd != null )
			{
				if( obj_wnd.Parent is Panel )
				{
					Panel			panel = ( Panel )obj_wnd.Parent;
					ToolStripButton	tb = ( ToolStripButton )obj_wnd.Tag;
                        
					if( panel != null && tb != null && tb.Enabled )
					{
						if( obj_wnd.Visible )
						{
							AnimatePanelWidth( 0, panel );
							tb.Checked = false;
						}
						else
						{
							foreach( Form h in panel.Controls )
								if( h != obj_wnd )
									h.Hide();
							obj_wnd.Show();
							if( panel == _f7f0_ )
							{
								AnimatePanelWidth( LeftPanelWidth, panel );
								ObjectBrowserTab1.Checked = tb == ObjectBrowserTab1;
								CompLibTab1.Checked = tb == CompLibTab1;
								ProjectFilesTab1.Checked = tb == ProjectFilesTab1;
							}
							if( panel == RightDockPanel )
							{
								AnimatePanelWidth( RightPanelWidth, panel );
								ObjectBrowserTab2.Checked = tb == ObjectBrowserTab2;
								CompLibTab2.Checked = tb == CompLibTab2;
								ProjectFilesTab2.Checked = tb == ProjectFilesTab2;
							}
						}
					}
				}
				else
				{
					if( MenuItemViewObjectBrowser.Checked )
					{
						obj_wnd.Hide();
					}
					else
					{
						obj_wnd.Show();
					}
				}
				CheckCurrentMenuCommands();
			}
		}

		/// <summary>
		/// Calls _f10ce_ with both flags false; if it reports an update and the user answers yes,
		/// it is called again with both flags true. With no update, the error flag picks the
		/// no-connection warning over the no-update notice.
		/// </summary>
		private void _f1635_( object sender, System.EventArgs e )
		{
			try
			{
				bool error;

				if( _f10ce_( false, false, out error ))
				{
					DialogResult dr;

					dr = MessageBox.Show( SharedResources.TransProg( "~MessageNewUpdateAvailable" ) + "\n" +
									 SharedResources.TransProg( "~QuestionDownloadNewUpdateNow" ),
									 "FluidDraw Demo " + Application.ProductVersion.ToString(),
									 MessageBoxButtons.YesNo,
									 MessageBoxIcon.Question );
					if( dr == DialogResult.Yes )
						_f10ce_( true, true, out error );
				}
				else
				{
					if( error )
						MessageBox.Show( SharedResources.TransProg( "~MessageNoInternetConnectionAvailable" ),
										 "FluidDraw Demo " + Application.ProductVersion.ToString(),
										 MessageBoxButtons.OK,
										 MessageBoxIcon.Warning );
					else
						MessageBox.Show( SharedResources.TransProg( "~MessageNoUpdateAvailable" ),
										 "FluidDraw Demo " + Application.ProductVersion.ToString(),
										 MessageBoxButtons.OK,
										 MessageBoxIcon.Information );
				}
			}
			catch
			{
			}
		}

		private static void _f1636_( bool only_if_not_registered )
		{
		}

		private void _f1639_( object sender, System.EventArgs e )
        {
		}

		/// <summary>
		/// Cancels only jobs working on circ: bw1 is checked with _f16f4_ and bw2 with _f16f3_, and
		/// _f1249_ is set to 1 before each CancelAsync. _f1646_ does the same for any busy worker.
		/// </summary>
		private void _f1645_( FTCircuit circ )
		{
			try
			{
				if( bw1._f1244_ != null && bw1._f1244_._f288_ == circ && _f16f4_.IsBusy )
				{
					bw1._f1249_ = 1;
					_f16f4_.CancelAsync();
				}
				if( bw2._f1244_ != null && bw2._f1244_._f288_ == circ && _f16f3_.IsBusy )
				{
					bw2._f1249_ = 1;
					_f16f3_.CancelAsync();
				}

			}
			catch
			{
			}
		}
		private void _f1646_()
		{
			try
			{
				if( _f16f4_.IsBusy )
				{
					bw1._f1249_ = 1;
					_f16f4_.CancelAsync();
				}
				if( _f16f3_.IsBusy )
				{
					bw2._f1249_ = 1;
					_f16f3_.CancelAsync();
				}

			}
			catch
			{
			}
		}

		private void _f164b_(object sender, System.EventArgs e)
		{
		}

		private void _f164d_(object sender, System.EventArgs e)
		{
		}

		private void _f164e_(object sender, System.EventArgs e)
		{
		}

		private void _f164f_(object sender, System.EventArgs e)
		{
		}

		private void _f1650_(object sender, System.EventArgs e)
		{
		}

		private void _f1651_(object sender, System.EventArgs e)
		{
		}

		private void _f1652_(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The check mark is toggled first. Turning it off stores the current _f110a_ in _f1653_
		/// and replaces it with "XX"; turning it on restores the stored value. Either way _f1271_
		/// is called afterwards.
		/// </summary>
		private void _f1654_(object sender, System.EventArgs e)
		{
			_f178f_.Checked = !_f178f_.Checked;
			if( !_f178f_.Checked )
			{
				_f1653_ = SharedResources._f110a_;
				SharedResources._f110a_ = "XX";
			}
			else
				SharedResources._f110a_ = _f1653_;
			_f1271_();
		}

		public object _f1655_( FTCircuit circ )
		{
			return( null );
		}
	}
}
