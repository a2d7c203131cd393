/*
 * Applies everything entered in the component properties dialog to one component of the circuit
 * `circ`, and records the edit as one undoable step. The handler finds the component by `o_num`
 * and locks the circuit. It then asks the user about duplicate designations or attribute names and
 * takes an undo snapshot before writing any field. Fields are copied in a fixed order: designation
 * and designating-system data, terminal strip rows, geometry, z-order, image, variant
 * configurations, colours, label, attributes, layer and sensors. After that it renames references
 * when the designation changed, adds the undo step and unlocks. Every exit after `circ.Lock()` has
 * a matching `circ.Unlock()`, and `in_update` makes sure `circ._f21c0_()` is called at most once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Management; 
using System.Windows.Forms;
using Microsoft.Win32;
using GalriVia;

namespace EvviVan
{
	public partial class AttributesEditForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Has three ways out. It closes the form when the component is gone. It returns without
		/// writing any field when the user declines a duplicate. Otherwise it applies everything
		/// and refreshes the dialog. The changed flags at 30–31 are set before the duplicate
		/// questions, so a declined question still leaves the circuit and component marked as
		/// changed.
		/// </summary>
		private void ok_button_Click(object sender, System.EventArgs e)
		{
			// Set at the start of applying the dialog. The duplicate-question returns below clear
			// it again, together with the matching circ.Unlock call.
			is_in_updating = true;
			// A null result means no component with `o_num` is in the circuit any more; the form
			// closes before any lock is taken, so no `Unlock` is owed on that path.
			FTComponent component=circ.find_component(o_num);
			if(component==null)
			{
				Close();
				return;
			}
			// From here on, every return must call `circ.Unlock()`: the two decline paths do so at
			// 51 and 72, and the normal path does so at 1011.
			this.circ.Lock();
			this.circ.SetChangedFlag();
			component.changed=true;
			// The designation before editing is kept for three later uses: rewriting keyword names
			// at 782, the label text comparison at 857 and the reference rename at 986.
			string old_component_designation=component.designation;
			DialogResult dlg_result;
			// The designation duplicate check runs only for non-nut components when the
			// designating-system combo is at index 0 or the cd number box is empty. With another
			// system and a number entered, any designation is accepted without asking.
			if(!component.IsNut)
				if(this.components_designating_system_combo_box.SelectedIndex==0 || cd_num_tb.Text.Length<1)
			{
				foreach(FTComponent comp in this.circ.Components)
				{
					// A match counts only for an ordinary component other than the edited one.
					// Hoses paired with a distributor or collector are skipped, in either
					// direction, so a hose "V1" next to a distributor "V1" raises no question.
					// Components whose external line closer points at this component's ID are
					// skipped too.
					if(!comp.IsNut && !comp.IsBus && !comp.IsConnectComponent && comp.objectType!=FTObject.ObjectType.Cable && 
						(!(comp.IsDistributor || comp.IsCollector) || !component.IsHose)
						&& (!(component.IsDistributor || component.IsCollector) || !comp.IsHose)
						&& (!comp.line_closer.is_external || comp.line_closer.part_id!=component.ID)
						&& !object.ReferenceEquals(comp,component)
						&& comp.designation==this.components_designation_textbox.Text)
					{
						// The flag is true only while the message box is open and is back to false
						// before any branch continues; it is tested again at 1014.
						is_questioning_duplicated_nums=true;
						dlg_result=MessageBox.Show(SharedResources.TransProg("~QuestionAcceptDuplicatedIdentificationLabel"),"FluidDraw Demo", MessageBoxButtons.YesNo,MessageBoxIcon.Question);
						is_questioning_duplicated_nums=false;
						// Yes accepts the duplicate and ends the scan at the first match, so the
						// user is asked at most once. No releases the lock, clears
						// `is_in_updating` and returns with nothing written to the component.
						if(dlg_result==DialogResult.Yes)
							break;
						circ.Unlock();
						is_in_updating=false;
						return;
					}
				}
			}
			// Collects the non-empty names from column 0 of the attributes grid. The second
			// occurrence of a name triggers the question, so rows "A", "B", "A" ask at the third
			// row. Null or empty names are never added and never count as duplicates.
			System.Collections.Generic.List<string> att_nums = new List<string>();
			foreach(DataGridViewRow row in attributes_data_grid_view.Rows)
			{
				DataGridViewCell cell=row.Cells[0];
				string num=(string)cell.Value;
				if(num!=null && num.Length>0)
				{
					if(att_nums.Contains(num))
					{
						is_questioning_duplicated_nums=true;
						// Switches to the attributes tab before asking, so the grid with the
						// repeated names is the one in view.
						c_tabs.SelectedTab=attributes_tab_page;
						dlg_result=MessageBox.Show(SharedResources.TransProg("~QuestionAcceptDuplicatedAttributeName"),"FluidDraw Demo", MessageBoxButtons.YesNo,MessageBoxIcon.Question);
						is_questioning_duplicated_nums=false;
						if(dlg_result==DialogResult.Yes)
							break;
						circ.Unlock();
						is_in_updating=false;
						return;
					}
					att_nums.Add(num);
				}
			}
			// Passes true when the designation text changed or the component is one of the four
			// shape types whose primitives are rebuilt further down; otherwise it passes false.
			this.circ.TakeUndoSnapshot(component.designation!=this.components_designation_textbox.Text || component.objectType==FTObject.ObjectType._e138_ || component.objectType==FTObject.ObjectType._e135_ || component.objectType==FTObject.ObjectType._e137_ || component.objectType==FTObject.ObjectType._e136_);
			#region set parameters
			component._f64d_=this.components_graph_option_chk.Checked;
			component.DKI.part_nr=this.components_part_number_textbox.Text;
			component.designation=this.components_designation_textbox.Text;
			// External connectors take the designation typed in the box. If the designation is
			// replaced again at 141 for an external line closer, these connectors keep the value
			// set here.
			foreach(FTConnector conn in component)
				if(conn.conn_data !=null && conn.conn_data.is_external_connector)
					conn.designation=component.designation;
			component.DKI.description=this.components_description_textbox.Text;
			if(c_tabs.TabPages.Contains(tp_component_designation))
			{
				// Combo index 2 stores `cd_id` and the number in `line_closer` and clears
				// `_f2700_`/`_f2701_`. Index 1 does the reverse. Any other index clears both
				// pairs. So at most one pair ever holds the number.
				if(components_designating_system_combo_box.SelectedIndex==2)
				{
					component.line_closer.part_id=this.cd_id;
					component.line_closer.part_nr=cd_num_tb.Text;
					component._f2700_=0;
					component._f2701_=null;
				}
				else if(components_designating_system_combo_box.SelectedIndex==1)
				{
					component.line_closer.part_id=0;
					component.line_closer.part_nr=null;
					component.line_closer.part_name=null;
					component._f2700_=this.cd_id;
					component._f2701_=cd_num_tb.Text;
				}
				else
				{
					component.line_closer.part_id=0;
					component.line_closer.part_nr=null;
					component.line_closer.part_name=null;
					component._f2700_=0;
					component._f2701_=null;
				}
				component.line_closer.dist_from_row_lbl=cd_ctrl.cd_lbl_1.Text;
				component.line_closer.dist_from_col_lbl=cd_ctrl.cd_lbl_2.Text;
				component.line_closer.dist_from_page_lbl=cd_ctrl.cd_lbl_3.Text;
				component.line_closer.dist_from_cell_lbl=cd_ctrl.cd_lbl_4.Text;
				// With the default box checked, both format fields get the same value. Otherwise
				// each takes the text of its own format box.
				if(cd_ctrl.cd_default.Checked)
					component.line_closer.dist_from_ref_fmt=component.line_closer._f2a63_="\0";
				else
				{
					component.line_closer.dist_from_ref_fmt=cd_ctrl.cd_fmt_1.Text;
					component.line_closer._f2a63_=cd_ctrl.cd_fmt_2.Text;
				}
				component.line_closer.disable_autonum=cd_ctrl.cd_disable_autonum.Checked;
				component.line_closer.disable_part_nr_check=cd_ctrl.cd_disable_partnum_check.Checked;
				component.line_closer.enable_override=cd_ctrl.cd_enable_override.Checked;
				// `is_external` is true for any designating-system index above 0. The chain below
				// has no branch for index 0, so `designating_system` keeps its previous value in
				// that case.
				component.line_closer.is_external=cd_ctrl.cd_designating_system.SelectedIndex>0;
				component.line_closer.enable_editing=cd_ctrl.cd_chk_editable.Checked;

				// Non-external connectors copy the editing flag that was just stored on
				// `line_closer`, so component and pins agree.
				foreach (FTConnector conn in component)
					if (conn.conn_data != null && !conn.conn_data.is_external_connector)
						conn.conn_data.enable_editing = component.line_closer.enable_editing;
							
				if(cd_ctrl.cd_designating_system.SelectedIndex==1)
					component.line_closer.designating_system=FTComponent.DesignatingSystem._e16b_;
				else if(cd_ctrl.cd_designating_system.SelectedIndex==2)
					component.line_closer.designating_system=FTComponent.DesignatingSystem.Electric;
				else if(cd_ctrl.cd_designating_system.SelectedIndex==3)
					component.line_closer.designating_system=FTComponent.DesignatingSystem.UserDefined;
				// For an external designation, the text from `cd_ctrl` replaces the value set at
				// 83. The rename at 986 compares against this final value.
				if(component.line_closer.is_external)
					component.designation=cd_ctrl.cd_designation;
			}
			// The type-change block is guarded by an empty catch, so a failure here skips only
			// this block and the rest of the dialog is still applied.
			try
			{
				if(this.chkCompTypeChanged.Visible)
				{
					// Checking the box when `_f2ac6_` is missing or its `_f2a10_` is false creates
					// `_f2ac6_` if needed and sets `_f2a0d_`. When `_f2ae5_()` finds no connector,
					// it adds one named "E" at (0,0), marked external, on the first layer,
					// creating a "default" layer if there are none. That connector is then hidden.
					if(this.chkCompTypeChanged.Checked && (component._f2ac6_==null || 
						!component._f2ac6_._f2a10_))
					{
						if(component._f2ac6_==null)
							component._f2ac6_= new FTComponent._c134_();
						component._f2ac6_._f2a0d_=true;
						if(component._f2ae5_()==null)
						{
							FTConnector new_conn=new FTConnector(FTObject.MediumType._e1d4_);
							new_conn._f2b08_="E"; new_conn.GraphProps._f2af3_=new PointD(0.0,0.0);
							new_conn.conn_data=new FTConnector._c144_(); new_conn.conn_data.is_external_connector=true; new_conn.conn_data.description="~ElectricContact";
							if(component.GraphProps.Layers.Length<1)
								component.GraphProps.AddLayer("default");
							FTComponent.ComponentGraphics.GraphicsLayer graph_layer=component.GraphProps.Layers[0];
							component.AddConnector(graph_layer,new_conn);
						}
						FTConnector temp_conn=component._f2ae5_();
						if(temp_conn!=null)
							temp_conn.GraphProps.visible=false;
					}
					else if(!chkCompTypeChanged.Checked && component._f2ac6_!=null && component._f2ac6_._f2a10_)
					{
						component._f2ac6_._f2a0d_=false;
						FTConnector co=component._f2ae5_();
						if(co!=null)
						{
							component._f2ada_(co);
							circ.Components._f2005_.Add(co.ID);
						}
					}
				}
			}
			catch
			{
			}
			#endregion
			#region terminal strip
			// Keeps a copy of the old terminals for the deletion pass at 297, then allocates
			// `Rows.Count - 1` slots because the grid's new-row placeholder is skipped. For
			// example, 4 grid rows give 3 terminals.
			if(component.TerminalStrip!=null)
			{
				System.Collections.Generic.List<FTCircuit> temp_circs=new System.Collections.Generic.List<FTCircuit>();
				System.Collections.Generic.List<FTCircuit> updated_circs=new System.Collections.Generic.List<FTCircuit>();
				Hashtable circs_actions=new Hashtable();
				System.Collections.Generic.List<FTComponent.ComponentTerminalStrip.TerminalStripPin> terminals=new System.Collections.Generic.List<FTComponent.ComponentTerminalStrip.TerminalStripPin>(component.TerminalStrip.terminals);
				// Saves the scroll position of the terminals grid; any exception while reading it
				// is ignored.
				try { terminals_last_first_row=terminals_dgv.FirstDisplayedScrollingRowIndex; } catch {}
				int term_index=0;
				component.TerminalStrip.terminals=new FTComponent.ComponentTerminalStrip.TerminalStripPin[terminals_dgv.Rows.Count - 1];
				foreach(DataGridViewRow row in terminals_dgv.Rows)
					if(!row.IsNewRow)
					{
						// Column layout: 1 is the terminal number, 2 the level, 3 and 4 the left
						// and right connections. `row.Tag` holds the ID of the terminal component
						// as a long.
						DataGridViewTextBoxCell nr=(DataGridViewTextBoxCell)row.Cells[1];
						FTComponent.ComponentTerminalStrip.TerminalStripPin term=new FTComponent.ComponentTerminalStrip.TerminalStripPin();
						component.TerminalStrip.terminals[term_index++]=term;
						if(nr.Value!=null)
							term.designation=nr.Value.ToString();
						if(row.Tag!=null)
						{
							term.comp_id=(long)row.Tag;
							// Looks in this circuit first, then in the project; the `out` argument
							// replaces `found_circ` with the circuit that actually holds the
							// terminal.
							FTCircuit found_circ=circ;
							FTComponent found_comp=circ.find_component(term.comp_id);
							if(found_comp==null && prj!=null)
								found_comp=prj.find_component(term.comp_id,out found_circ);
							if(found_comp!=null && found_comp.objectType==FTObject.ObjectType.Terminal)
							{
								if(nr.Value!=null && nr.Value.ToString()!=found_comp.Terminal.designation)
								{
									// Each change is preceded by `updated_circs_add` for the
									// owning circuit. Those lists drive the single undo step and
									// unlock per circuit after the loop. The new number is also
									// written as attribute `FTConst._f2f8a_`.
									updated_circs_add(temp_circs,updated_circs,circs_actions,found_circ,"~ActionEditComponentProperties");
									found_comp.Terminal.designation=nr.Value.ToString();
									found_comp.SetAttribute(FTConst._f2f8a_,found_comp.Terminal.designation,"");
								}
								// `parent_id` holds the strip's current designation, already
								// updated above, so renaming the strip re-parents every listed
								// terminal.
								if(found_comp.Terminal.parent_id!=component.designation)
								{
									updated_circs_add(temp_circs,updated_circs,circs_actions,found_circ,null);
									found_comp.Terminal.parent_id=component.designation;
								}
								DataGridViewComboBoxCell le=(DataGridViewComboBoxCell)row.Cells[2];
								if(le.Value!=null)
								{
									try
									{
										// Level text that is not an integer is dropped by the
										// empty catch, and the terminal keeps its level.
										int new_level=int.Parse(le.Value.ToString());
										if(new_level!=found_comp.Terminal.level)
										{
											updated_circs_add(temp_circs,updated_circs,circs_actions,found_circ,null);
											found_comp.Terminal.level=new_level;
										}
									}
									catch
									{
									}
								}
								// The combo cell's `Tag` carries the list of `PinConnectData` it
								// offers. The entry whose `ToString()` equals the shown value is
								// chosen, and nothing changes when its id equals the current
								// `conn_a_id`. A positive id sets id, number and component text;
								// any other id clears all three.
								DataGridViewComboBoxCell left_comp_cb=(DataGridViewComboBoxCell)row.Cells[3];
								if(left_comp_cb.Value!=null && left_comp_cb.Tag!=null)
									foreach(PinConnectData pc in (System.Collections.Generic.List<PinConnectData>)left_comp_cb.Tag)
										if(pc.ToString()==left_comp_cb.Value.ToString() && found_comp.Terminal.conn_a_id!=pc.id)
										{
											updated_circs_add(temp_circs,updated_circs,circs_actions,found_circ,null);
											if(pc.id>0)
											{
												found_comp.Terminal.conn_a_id=pc.id;
												found_comp.Terminal.conn_a_nr=pc.designation;
												FTConnector conn_a=found_circ.find_connector(pc.id);
												if(conn_a==null && prj!=null)
												{
													FTCircuit temp_c=found_circ;
													conn_a=prj.find_connector(pc.id,out temp_c);
													// For a connector outside the terminal's circuit,
													// the text comes from the project-wide full
													// designation. For a connector in the same circuit
													// it is "O" plus component ID, a dot and the
													// connector field, so ID 42 with pin "1" gives
													// "O42.1".
													found_comp.Terminal.conn_a_comp=FTCircuit._get_full_des(prj,conn_a,temp_c);
													break;
												}
												if(conn_a==null)
													break;
												found_comp.Terminal.conn_a_comp="O"+conn_a.component.ID+"."+conn_a._f2b08_;
												break;
											}
											found_comp.Terminal.conn_a_id=0;
											found_comp.Terminal.conn_a_nr=null;
											found_comp.Terminal.conn_a_comp=null;
											break;
										}
								// Same selection and update as the left side, applied to the
								// `conn_b` fields.
								DataGridViewComboBoxCell right_comp_cb=(DataGridViewComboBoxCell)row.Cells[4];
								if(right_comp_cb.Value!=null && right_comp_cb.Tag!=null)
									foreach (PinConnectData pc in (System.Collections.Generic.List<PinConnectData>)right_comp_cb.Tag)
										if(pc.ToString()==right_comp_cb.Value.ToString() && found_comp.Terminal.conn_b_id!=pc.id)
										{
											updated_circs_add(temp_circs,updated_circs,circs_actions,found_circ,null);
											if(pc.id>0)
											{
												found_comp.Terminal.conn_b_id=pc.id;
												found_comp.Terminal.conn_b_nr=pc.designation;
												FTConnector conn_b=found_circ.find_connector(pc.id);
												if(conn_b==null && prj!=null)
												{
													FTCircuit temp_c=found_circ;
													conn_b=prj.find_connector(pc.id,out temp_c);
													found_comp.Terminal.conn_b_comp=FTCircuit._get_full_des(prj,conn_b,temp_c);
													break;
												}
												if(conn_b==null)
													break;
												found_comp.Terminal.conn_b_comp="O"+conn_b.component.ID+"."+conn_b._f2b08_;
												break;
											}
											found_comp.Terminal.conn_b_id=0;
											found_comp.Terminal.conn_b_nr=null;
											found_comp.Terminal.conn_b_comp=null;
											break;
										}
							}
						}
					}
				//remove deleted terminals
				foreach(FTComponent.ComponentTerminalStrip.TerminalStripPin old_term in terminals)
				{
					bool term_found=false;
					foreach(FTComponent.ComponentTerminalStrip.TerminalStripPin new_term in component.TerminalStrip.terminals)
						if(old_term.comp_id==new_term.comp_id)
						{
							term_found=true;
							break;
						}
					if(!term_found)
					{
						FTCircuit found_circ=circ;
						FTComponent found_comp=circ.find_component(old_term.comp_id);
						if(found_comp==null && prj!=null)
							found_comp=prj.find_component(old_term.comp_id,out found_circ);
						if(found_comp!=null && found_comp.objectType==FTObject.ObjectType.Terminal)
						{
							updated_circs_add(temp_circs,updated_circs,circs_actions,found_circ,"~ActionDeleteObjects");
							circs_actions[found_circ]="~ActionDeleteObjects";
							found_circ._f208f_(found_comp);
						}
					}
				}
				// One undo step per touched circuit, labelled with the last action stored for it
				// in `circs_actions`.
				foreach(FTCircuit circ_in_temp in updated_circs)
					circ_in_temp.AddUndoStep((string)circs_actions[circ_in_temp],true);
				// Every circuit collected in temp_circs gets the closing Unlock call, matching
				// the entries added by updated_circs_add.
				foreach(FTCircuit circ_in_temp in temp_circs)
					circ_in_temp.Unlock();
			}
			#endregion
			if(component._e139_!=null)
				component._e139_._f18f7_=(int)this.component_autonum_length_numeric_up_down.Value;
			if(component.objectType==FTObject.ObjectType._e133_)
				component.GraphProps.orientation=this.cg_connector_style.style;
			double n_width;
			// Commas become dots before parsing with `number_format`, so "1,5" reads as 1.5.
			// Unparsable text falls back to 1.0 for width and height and 0.0 for rotation, which
			// the later comparisons treat as "no scaling" or "no turn" only when the stored values
			// match.
			if(! double.TryParse(this.components_graph_width_textbox.Text.Replace(',','.'),System.Globalization.NumberStyles.Float,number_format,out n_width))
			   n_width=1.0;
			double n_height;
			if(! double.TryParse(this.components_graph_height_textbox.Text.Replace(',','.'),System.Globalization.NumberStyles.Float,number_format,out n_height))
				n_height=1.0;
			double n_rot;
			if(! double.TryParse(this.components_graph_rot_textbox.Text.Replace(',','.'),System.Globalization.NumberStyles.Float,number_format,out n_rot))
				n_rot=0.0;
			double n_light_x=parse_coord(cg_light_x_textbox.Text,cg_light_x_cb);
			double n_light_y=parse_coord(cg_light_y_textbox.Text,cg_light_y_cb);
			double n_width_rx=parse_coord(cg_width_rx_textbox.Text,cg_width_rx_cb);
			double n_height_ry=parse_coord(cg_height_ry_textbox.Text,cg_height_ry_cb);
			// Calls `_f28bf_` on the first layer for three shape types; any failure is ignored.
			if(component.objectType==FTObject.ObjectType._e135_ || component.objectType==FTObject.ObjectType._e137_ || 
				component.objectType==FTObject.ObjectType._e136_)
			{
				try
				{
					component.GraphProps.Layers[0]._f28bf_();
				}
				catch
				{
				}
			}
			// Both angle boxes are parsed before the radii are touched, so a bad angle text ends
			// the block in the catch with the shape unchanged. The radii are rewritten only when
			// the boxes differ from the stored `cg_first_w`/`old_height_ry` by more than 1e-8.
			if(component.objectType==FTObject.ObjectType._e137_)
			{
				try
				{
					FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] shapes=component.GraphProps.Layers[0].Primitives;
					double begin_angle=0.0;
					double end_angle=0.0;
					double r1=shapes[0].r1;
					double ry=shapes[0]._f2797_;
					begin_angle=double.Parse(cg_b_textbox.Text.Replace(',','.'),number_format);
					end_angle=double.Parse(cg_e_textbox.Text.Replace(',','.'),number_format);
					bool cw=cg_cw_chk.Checked;
					if(!FTCompare.IsNear(cg_first_w,n_width_rx,1E-8) || !FTCompare.IsNear(old_height_ry,n_height_ry,1E-8))
					{
						shapes[0].r1=r1=n_width_rx;
						shapes[0]._f2797_=ry=n_height_ry;
					}
					FTComponent.ComponentGraphics.GraphicsLayer.Primitive new_shape=new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
					// An arc is built only for a real range: not both angles zero and not equal.
					// Begin 0 and end 90 make an arc, while 45 and 45 make the full shape. The
					// circular variant is used when `r1` and `ry` agree within 1e-8, the
					// elliptical one, with the old rotation, otherwise.
					if((begin_angle!=0.0 || end_angle!=0.0) && begin_angle!=end_angle)
					{
						if(FTCompare.IsNear(r1,ry,1E-8))
							new_shape._f27b4_(new PointD(shapes[0].x1,shapes[0].y1),r1,begin_angle,end_angle,shapes[0].thickness,shapes[0].color,shapes[0]._f20b0_,shapes[0].style,GalriVia.LineCapStyle.CAP_NONE,GalriVia.LineCapStyle.CAP_NONE,cw);
						else
							new_shape._f27b5_(new PointD(shapes[0].x1,shapes[0].y1),r1,ry,begin_angle,end_angle,shapes[0].Rotation,shapes[0].thickness,shapes[0].color,shapes[0]._f20b0_,shapes[0].style,GalriVia.LineCapStyle.CAP_NONE,GalriVia.LineCapStyle.CAP_NONE,cw);
						// The old primitive is passed to `_f28bc_` and the new one is added at
						// index 0, carrying over the first shape's centre, thickness, colours and
						// style.
						component.GraphProps.Layers[0]._f28bc_(shapes[0]);
						component.GraphProps.AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] {new_shape},0);
						shapes[0].StartAngle=begin_angle;
						shapes[0].end=end_angle;
					}
					else
					{
						if(FTCompare.IsNear(r1,ry,1E-8))
							new_shape._f27b2_(new PointD(shapes[0].x1,shapes[0].y1),r1,shapes[0].thickness,shapes[0].color,shapes[0]._f20b0_,shapes[0].style,cw);
						else
							new_shape._f27b3_(new PointD(shapes[0].x1,shapes[0].y1),r1,ry,shapes[0].Rotation,shapes[0].thickness,shapes[0].color,shapes[0]._f20b0_,shapes[0].style,cw);
						component.GraphProps.Layers[0]._f28bc_(shapes[0]);
						component.GraphProps.AddPrimitives(new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] {new_shape},0);
					}
				}
				catch
				{
				}
			}
			// A connected component is rotated and scaled through its top group parent, so the
			// whole group turns together.
			FTComponent target_comp=component;
			if(component.IsConnected)
				target_comp=component.GetTopGroupParent();
			// The boxes hold target values, so the change is taken as a difference and ratios.
			// With rotation 30 and box 90, `diff_angle` is 60. With `_f0_` at 2 and width box 1,
			// `kx` is 0.5 and `_f0_` ends at 1.
			double diff_angle=n_rot-component.GraphProps.rotation;
			double kx=n_width/component.GraphProps._f0_;
			double ky=n_height/component.GraphProps._f1_;
			// Each geometry branch below calls `circ._f21c0_()` only if `in_update` is still
			// false, so it runs at most once. `_f211d_` at 834 runs only when it has been called.
			bool in_update=false;
			bool set_origin=false;
			// Origin work is needed when the size or radius boxes changed, and for `_e138_` also
			// when the two position boxes differ from `cg_second_h`/`old_top_cy`.
			if(!FTCompare.IsNear(cg_first_w,n_width_rx,1E-8) || !FTCompare.IsNear(old_height_ry,n_height_ry,1E-8))
				set_origin=true;
			if(component.objectType==FTObject.ObjectType._e138_)
				if(!FTCompare.IsNear(cg_second_h,n_light_x,1E-8) || !FTCompare.IsNear(old_top_cy,n_light_y,1E-8))
					set_origin=true;
			if(set_origin)
			{
				if(!in_update)
				{
					this.circ._f21c0_();
					in_update=true;
				}
				if(component.objectType==FTObject.ObjectType._e135_)
				{
					try
					{
						FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] shapes=component.GraphProps.Layers[0].Primitives;
						if(!FTCompare.IsNear(cg_first_w,n_width_rx,1E-8) || !FTCompare.IsNear(old_height_ry,n_height_ry,1E-8))
						{
							// Keeps the centre fixed while resizing: shrinking a width from 10 to
							// 6 moves `x1` right by 2.
							shapes[0].x1+=(shapes[0].w-n_width_rx)/2.0;
							shapes[0].y1+=(shapes[0].h-n_height_ry)/2.0;
							shapes[0].w=n_width_rx;
							shapes[0].h=n_height_ry;
						}
						component.GraphProps.extent=new FTSize(n_width_rx,n_height_ry);
					}
					catch
					{
					}
				}
				else if(component.objectType!=FTObject.ObjectType._e137_ && component.objectType==FTObject.ObjectType._e138_)
				{
					// The four boxes are read as two end points, (light x, light y) and (width,
					// height). Length and angle come from their difference, with the y axis
					// pointing up and the angle kept in 0–360. For example, (0,0) to (3,-4) gives
					// radius 5 and about 53.13 degrees.
					double cx=(n_light_x+n_width_rx)/2.0;
					double cy=(n_light_y+n_height_ry)/2.0;
					double dw=n_width_rx-n_light_x;
					double dh=n_height_ry-n_light_y;
					double radius=Math.Sqrt(dw*dw+dh*dh);
					double angle=Math.Atan2(-dh,dw)/Math.PI*180.0;
					if(angle<0.0)
						angle+=360.0;
					FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] shapes=component.GraphProps.Layers[0].Primitives;
					double w_diff=component.GraphProps.extent.Width - shapes[0].w;
					// The shape is centred on its own origin, so it spans -radius/2 to radius/2,
					// and the extent keeps any extra width beyond the shape. The light values are
					// rewritten as the new top-left origin for the move that follows.
					n_light_x=cx-radius/2.0-w_diff/2.0;
					n_light_y=cy-component.GraphProps.extent.Height/2.0;
					component.GraphProps.rotation=angle;
					shapes[0].x1=-radius/2.0;
					shapes[0].x2=radius/2.0;
					component.GraphProps.extent=new FTSize(radius+w_diff,component.GraphProps.extent.Height);
				}
			}
			// The move is the difference between the target and the current origin. The same delta
			// goes to the graphics via `_f2749_` and to the component via `_f2a4f_`.
			if(component.objectType==FTObject.ObjectType._e138_)
			{
				if(!FTCompare.IsNear(cg_second_h,n_light_x,1E-8) || !FTCompare.IsNear(old_top_cy,n_light_y,1E-8))
				{
					if(!in_update)
					{
						this.circ._f21c0_();
						in_update=true;
					}
					double x_diff=n_light_x-component.GraphProps.origin.X;
					double y_diff=n_light_y-component.GraphProps.origin.Y;
					component.GraphProps._f2749_(x_diff,y_diff);
					component._f2a4f_(x_diff,y_diff);
				}
			}
			else
			{
				// Other types move when the origin differs by more than 1e-8. For an `_e137_`
				// whose first layer is a circle, the boxes give the shape's centre position
				// (origin plus half extent plus `x1`), so the delta is measured from that point.
				if(!FTCompare.IsNear(component.GraphProps.origin.X,n_light_x,1E-8) || !FTCompare.IsNear(component.GraphProps.origin.Y,n_light_y,1E-8))
				{
					if(!in_update)
					{
						this.circ._f21c0_();
						in_update=true;
					}
					double x_diff=n_light_x-component.GraphProps.origin.X;
					double y_diff=n_light_y-component.GraphProps.origin.Y;
					if(component.objectType==FTObject.ObjectType._e137_)
					{
						FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] shapes=component.GraphProps.Layers[0].Primitives;
						if(shapes!=null && component.GraphProps.Layers[0].graph_type==FTComponent.ComponentGraphics._f2725_.Circle)
						{
							x_diff=n_light_x-(component.GraphProps.origin.X+component.GraphProps.extent.Width/2+shapes[0].x1);
							y_diff=n_light_y-(component.GraphProps.origin.Y+component.GraphProps.extent.Height/2+shapes[0].y1);
						}
					}
					component.GraphProps._f2749_(x_diff,y_diff);
					component._f2a4f_(x_diff,y_diff);
				}
				// Rotation and both zoom factors are applied together whenever any of them differs
				// from "no change".
				if(!FTCompare.AlmostEqual(diff_angle,0.0f) || !FTCompare.AlmostEqual(kx,1.0f) || !FTCompare.AlmostEqual(ky,1.0f))
				{
					if(!in_update)
					{
						this.circ._f21c0_();
						in_update=true;
					}
					target_comp.GraphProps.rotation+=diff_angle;
					target_comp.GraphProps._f0_*=kx;
					target_comp.GraphProps._f1_*=ky;
					// Components with GroupChildren entries use their own transform; the others rotate
					// and scale around their extent centre.
					if(target_comp.GroupChildren!=null && target_comp.GroupChildren.Count>0)
						target_comp._f2a40_(kx,ky,diff_angle,circ.Components);
					else
					{
						double attr_x=target_comp.GraphProps.origin.X + target_comp.GraphProps.extent.Width/2;
						double attr_y=target_comp.GraphProps.origin.Y + target_comp.GraphProps.extent.Height/2;
						target_comp._f2a4c_(kx,ky,diff_angle,attr_x,attr_y,circ.Components);
					}
				}
			}
			// Only these six types get a z-location, taken from the radio buttons; with neither
			// foreground nor background checked it falls back to Symbols.
			if(component.objectType==FTObject.ObjectType.Bitmap || component.objectType==FTObject.ObjectType._e135_ || 
				component.objectType==FTObject.ObjectType._e137_ || component.objectType==FTObject.ObjectType._e138_ ||
				component.objectType==FTObject.ObjectType._e136_ || component.objectType==FTObject.ObjectType.Text)
			{
				if(this.radio_option_z_foreground.Checked)
					component.GraphProps._f272d_=FTComponent.ComponentGraphics.ZLocation.Foreground;
				else if(this.radio_option_z_background.Checked)
					component.GraphProps._f272d_=FTComponent.ComponentGraphics.ZLocation.Background;
				else
					component.GraphProps._f272d_=FTComponent.ComponentGraphics.ZLocation.Symbols;
			}
			component.GraphProps._f271f_=FTComponent.ComponentGraphics._f271d_._e13e_;
			if(component.objectType==FTObject.ObjectType.Bitmap)
			{
				string new_file_name=components_img_control.Text;
				if(new_file_name.Length>0)
				{
					bool is_external=components_img_control_cb.Checked;
					try
					{
						// An internal image is looked up in the shared image store first. If the
						// store has no entry and the file exists, it is copied to a temporary file
						// and that copy is used. If the file does not exist, a warning is shown.
						// External images keep their own path.
						if(!is_external)
						{
							SharedResources._c121_ img_info=GalriVia.SharedResources._f25c3_(new_file_name,false);
							if(img_info!=null)
								new_file_name=img_info.file_name;
							else if(File.Exists(new_file_name))
							{
								string temp_file=Path.GetTempFileName();
								File.Copy(new_file_name,temp_file,true);
								new_file_name=temp_file;
							}
							else MessageBox.Show(new_file_name+"\n"+GalriVia.SharedResources.TransProg("~MessageFailedToLoadFile"),"FluidDraw Demo",
								MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
						}
						if(File.Exists(new_file_name))
						{
							Size img_size;
							using(System.Drawing.Bitmap bmp=new Bitmap(new_file_name))
								img_size=bmp.Size;
							// Rebuilds the first layer with one image primitive centred on the
							// origin, with the extent equal to the pixel size. The real extent is
							// read before and after so the old position can be restored.
							component.GraphProps.Layers[0]._f2765_();
							GalriVia.RectangleD old_extent=component.GraphProps.GetRealExtent();
							FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] shapes=new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[1];
							shapes[0]._f27b1_(new_file_name,new PointD(-img_size.Width/2,-img_size.Height/2),
								new FTSize(img_size),is_external);
							component.GraphProps.extent=new FTSize(img_size);
							component.GraphProps.Layers[0]._f2891_();
							component.GraphProps.AddPrimitives(shapes,0,1);
							component.GraphProps.Layers[0]._f2765_();
							GalriVia.RectangleD new_extent=component.GraphProps.GetRealExtent();
							if(component.GroupParent!=null)//group
							{
								// In a group, the zoom is divided by the larger growth ratio so
								// the image stays within its old bounds: 100×50 to 200×200 gives
								// ratios 2 and 4, so a zoom of 1 becomes 0.25. Each zoom then
								// keeps at least 0.01 in size with its sign kept, and a zoom of
								// exactly 0 becomes -0.01.
								double kx2=new_extent.Width/old_extent.Width;
								double ky2=new_extent.Height/old_extent.Height;
								double k=Math.Max(kx2,ky2);
								component.GraphProps._f0_/=k;
								component.GraphProps._f1_/=k;
								if(component.GraphProps._f0_>0.0)
									component.GraphProps._f0_=Math.Max(component.GraphProps._f0_,0.01);
								else
									component.GraphProps._f0_=Math.Min(component.GraphProps._f0_,-0.01);
								if(component.GraphProps._f1_>0.0)
									component.GraphProps._f1_=Math.Max(component.GraphProps._f1_,0.01);
								else
									component.GraphProps._f1_=Math.Min(component.GraphProps._f1_,-0.01);
								new_extent=component.GraphProps.GetRealExtent();
							}
							// Moves the image so that its new top-left corner lands on the old
							// one.
							component.GraphProps._f2749_(old_extent.Left - new_extent.Left,old_extent.Top - new_extent.Top);
							this.circ.SetChangedFlag();
						}
					}
					catch
					{
					}
				}
			}

			// Runs only when the variant layer count was changed and the variants tab is shown.
			// Configures the component as a directional valve, adds any components returned by
			// `_f29b2_` to the circuit, and refreshes the top group parent.
			if(this.chk_var_layer_before_changed>0 && c_tabs.TabPages.Contains(tp_pneu_variants))
			{	
				if(!in_update)
				{
					this.circ._f21c0_();
					in_update=true;
				}
				component._f261a_.SetParameter("posNoActuated",0);
				prepare_switching_pos(component,this.chk_var_layer_before_changed,true);
				component.DKI.sym_name="CONFDV";
				if(component._f2ac6_==null)
					component._f2ac6_=new FTComponent._c134_();
				component._f2ac6_._fe85_="directional-valve";
				FTComponent[] new_comps=component._f29b2_(mainWindow.SharedSettings._f1187_,true,circ._f1dc5_,circ._f808_);
				if(new_comps!=null)
					circ.Components.AddRange(new_comps);
				if(component.GroupParent!=null)
					component.GetTopGroupParent()._f2a49_();
			}
			if(c_tabs.TabPages.Contains(tp_cyl_variants))
			{	
				if(!in_update)
				{
					this.circ._f21c0_();
					in_update=true;
				}
				try
				{
					// Sets the trend bar to the stroke position as a share of the stroke length,
					// clamped to 0–1. Position 50 mm of 200 mm with a maximum of 100 gives 25. A
					// zero length skips the division.
					if (cyl_length > 0.0)
					{
						double pos=cyl_pos_mm / cyl_length;
						if(pos<0.0)
							pos=0.0;
						if(pos>1.0)
							pos=1.0;
						this.cv_variants_trend_bar.Value=(int)(cv_variants_trend_bar.Maximum*pos);
					}
				}
				catch
				{
				}
				prepare_cylinder(component,true);
				component.DKI.sym_name="CONFCYL";
				if(component._f2ac6_==null)
					component._f2ac6_=new FTComponent._c134_();
				component._f2ac6_._fe85_="cylinder";
				if(component.GroupParent!=null)
					component.GetTopGroupParent()._f2a49_();
			}
			try
			{
				// Symbol variants are applied only when both the tab and its changed marker exist.
				if(this.TabPageSymbolVariants!=null && this.chk_sym_var_changed!=null)
					this.prepare_switching_symbols(component);
			}
			catch
			{
			}
			if(components_graph_contour_on_chk.Checked)
				component.GraphProps.color=cg_color.color;
			else
				component.GraphProps.color=System.Drawing.Color.Transparent;
			// For the four shape types, line style and thickness go on the first primitive, and
			// caps are copied only from visible cap controls. The contour colour is then moved
			// from the component onto the primitive, leaving the component colour transparent.
			if(component.objectType==FTObject.ObjectType._e138_ || component.objectType==FTObject.ObjectType._e135_ || 
				component.objectType==FTObject.ObjectType._e137_ || component.objectType==FTObject.ObjectType._e136_)
			{
				FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] shapes=component.GraphProps.Layers[0].Primitives;
				shapes[0].style=cg_line_style.style;
				shapes[0].thickness=cg_thickness.thickness;
				if(component.objectType==FTObject.ObjectType._e138_ || component.objectType==FTObject.ObjectType._e137_ || component.objectType==FTObject.ObjectType._e136_)
				{
					if(cg_start_cap.Visible)
						shapes[0]._f265c_=cg_start_cap.cap;
					if(cg_end_cap.Visible)
						shapes[0]._f265d_=cg_end_cap.cap;
				}
				if(component.objectType==FTObject.ObjectType._e138_)
				{
					component.GraphProps.color=System.Drawing.Color.Transparent;
					shapes[0].color=cg_color.color;
				}
				if(component.objectType==FTObject.ObjectType._e135_ || component.objectType==FTObject.ObjectType._e137_ || component.objectType==FTObject.ObjectType._e136_)
				{
					component.GraphProps.color=System.Drawing.Color.Transparent;
					shapes[0].color=cg_color.color;
					bool need_transparent=false;
					// An unchecked fill is transparent, except for `_e137_` with a shadow, where
					// it is black during the bounds computation below and reset to transparent at
					// 708.
					if(cg_fill_color_on_chk.Checked)
					{
						if(cg_fill_color.Enabled)
				        	shapes[0]._f20b0_=cg_fill_color.color;
						else if(cg_color.Enabled)
							shapes[0]._f20b0_=component.GraphProps.color;
					}
					else
					{
						shapes[0]._f20b0_=System.Drawing.Color.Transparent;
						if(component.objectType==FTObject.ObjectType._e137_ && cg_shadow_chk.Checked)
						{
							shapes[0]._f20b0_=System.Drawing.Color.Black;
							need_transparent=true;
						}
					}
					if(component.objectType==FTObject.ObjectType._e137_)
					{
						// To measure the shape's true bounds, rotation, zoom and offset are
						// cleared and the extent is set to twice each radius. The shape is
						// re-measured with `_f2765_`, and the old rotation and zoom are restored
						// afterwards.
						double old_rotation=component.GraphProps.rotation;
						double old_x_zoom=component.GraphProps._f0_;
						double old_y_zoom=component.GraphProps._f1_;
						FTSize old_extent=component.GraphProps.extent;
						component.GraphProps.rotation=0.0;
						component.GraphProps._f0_=component.GraphProps._f1_=1.0;
						component.GraphProps.extent=new FTSize(2.0*shapes[0].r1,2.0*shapes[0]._f2797_);
						double prev_x1=shapes[0].x1;
						double prev_y1=shapes[0].y1;
						shapes[0].x1=0.0;
						shapes[0].y1=0.0;
						component.GraphProps.Layers[0]._f2765_();
						GalriVia.RectangleD bounds_extent=component.GraphProps.GetRealExtent();
						if(need_transparent)
							shapes[0]._f20b0_=System.Drawing.Color.Transparent;
						// Places the shape so the centre of its measured bounds sits at the centre
						// of the component's origin and extent.
						double new_circ_x1=component.GraphProps.origin.X+component.GraphProps.extent.Width/2.0-bounds_extent.Left-bounds_extent.Width/2.0;
						double new_circ_y1=component.GraphProps.origin.Y+component.GraphProps.extent.Height/2.0-bounds_extent.Top-bounds_extent.Height/2.0;
						shapes[0].x1=new_circ_x1;
						shapes[0].y1=new_circ_y1;
						component.GraphProps.rotation=old_rotation;
						component.GraphProps._f0_=old_x_zoom;
						component.GraphProps._f1_=old_y_zoom;
						// When the measured bounds differ from the current extent, the graphics
						// are shifted by the change in centre position, so the visible shape does
						// not jump. The extent then takes the measured size.
						if(! FTCompare.IsNear(component.GraphProps.extent,new FTSize(bounds_extent.Width,bounds_extent.Height),1E-8))
						{
							if(!in_update)
							{
								component.GraphProps.extent=old_extent;
								this.circ._f21c0_();
								in_update=true;
							}
							component.GraphProps._f2749_(prev_x1+old_extent.Width/2.0-new_circ_x1-bounds_extent.Width/2.0,prev_y1+old_extent.Height/2.0-new_circ_y1-bounds_extent.Height/2.0);
						}
						component.GraphProps.extent=new FTSize(bounds_extent.Width,bounds_extent.Height);
						if(component.GroupParent!=null)//group
							component.GetTopGroupParent()._f2a49_();
					}
					// A checked shadow is applied only when its radius control is enabled. An
					// unchecked shadow passes null with factor 1.0.
					if(cg_shadow_chk.Checked)
					{
						if(cg_shadow_rad.Enabled)
							component.GraphProps.Layers[0]._f2876_(cg_shadow_rad._f446b_,circ._f1dc5_,!shapes[0]._f27a6_);
					}
					else
						component.GraphProps.Layers[0]._f2876_((GalriVia._c1a3_)null,1.0,!shapes[0]._f27a6_);
				}
			}
			if(component.GraphProps.text_box!=null)
			{
				Font n_font=components_lbl_font_tb.Font;
				// Whether the label was empty is captured before the lines are overwritten; it
				// decides the re-layout at 816.
				bool empty_label=component.GraphProps.text_box.Lines==null || component.GraphProps.text_box.Lines.Length<1;
				// Tabs become spaces and the label is split on "\n" only, so the stored lines
				// follow the text box's lines.
				component.GraphProps.text_box.Lines=string.Join("\n",components_lbl_tb.Lines).Replace("\t"," ").Split(new char[] {'\n'});
				component.GraphProps.text_box._f2767_=null;
				component.GraphProps.text_box.color=components_lbl_color.Color;
				component.GraphProps.text_box._fade_=n_font.Style;
				component.GraphProps.text_box.font_name=n_font.Name;
				component.GraphProps.text_box.height=n_font.Size;
				// The label's font height, name and style are also written to the shared settings.
				mainWindow.SharedSettings._f1194_=component.GraphProps.text_box.height;
				mainWindow.SharedSettings._f10f6_=component.GraphProps.text_box.font_name;
				mainWindow.SharedSettings._f10f7_=component.GraphProps.text_box._fade_;
				component.GraphProps.text_box.is_dynamic=this.components_lbl_is_dynamic.Checked;
				if(component.GraphProps.text_box.is_dynamic)
				{
					bool dyn_string_changed=false;
					try
					{
						// A line counts as unchanged when it equals the stored keyword or the
						// keyword ends with "." plus the line, so stored "V1.Pressure" matches the
						// line "Pressure". A different line count, or an exception, marks the
						// whole set as changed.
						if(component.GraphProps.text_box.keyword_names!=null && component.GraphProps.text_box.keyword_names.Length==components_lbl_tb.Lines.Length)
						{
							for(int i=0;i<component.GraphProps.text_box.keyword_names.Length;i++)
								if(component.GraphProps.text_box.keyword_names[i]!=components_lbl_tb.Lines[i] && 
									!component.GraphProps.text_box.keyword_names[i].EndsWith("."+components_lbl_tb.Lines[i]))
							{
								dyn_string_changed=true;
								break;
							}
						}
						else dyn_string_changed=true;
					}
					catch
					{
						dyn_string_changed=true;
					}
					if(dyn_string_changed)
					{
						// Changed keywords take the raw lines, and an empty box gives one empty
						// keyword. Names that start with the old designation and a dot are moved
						// to the new one, so "V1.Flow" becomes "V2.Flow" after renaming V1 to V2.
						component.GraphProps.text_box.keyword_names=components_lbl_tb.Lines;
						if(component.GraphProps.text_box.keyword_names.Length<1)
							component.GraphProps.text_box.keyword_names=new string[] {""};
						else
							for(int i=0;i<component.GraphProps.text_box.keyword_names.Length;i++)
								if(component.GraphProps.text_box.keyword_names[i].StartsWith(old_component_designation+"."))
								component.GraphProps.text_box.keyword_names[i]=component.designation+component.GraphProps.text_box.keyword_names[i].Substring(old_component_designation.Length);
					}
					try
					{
						if(component.GraphProps.text_box.keyword_names.Length>0)
						{
							// The id array is reallocated only when its length differs from the
							// keyword count. Keywords absent from `AttribLinkIDs` keep whatever id
							// the slot already held.
							if(component.GraphProps.text_box.kw_ids==null || component.GraphProps.text_box.keyword_names.Length!=component.GraphProps.text_box.kw_ids.Length)
								component.GraphProps.text_box.kw_ids=new long[component.GraphProps.text_box.keyword_names.Length];
							for(int i=0;i<component.GraphProps.text_box.keyword_names.Length;i++)
								if (AttribLinkIDs.ContainsKey(component.GraphProps.text_box.keyword_names[i]))
									component.GraphProps.text_box.kw_ids[i]=AttribLinkIDs[component.GraphProps.text_box.keyword_names[i]];
						}
					}
					catch
					{
					}
				}
				else
					component.GraphProps.text_box.keyword_names=null;
				// Each checked radio sets the alignment in turn; with none checked, the previous
				// alignment stays.
				if(lbl_align_left.Checked)
					component.GraphProps.text_box.horizontal_alignment=FTComponent.ComponentGraphics.HorizontalAlign.Left;
				if(lbl_align_center.Checked)
					component.GraphProps.text_box.horizontal_alignment=FTComponent.ComponentGraphics.HorizontalAlign.Center;
				if(lbl_align_right.Checked)
					component.GraphProps.text_box.horizontal_alignment=FTComponent.ComponentGraphics.HorizontalAlign.Right;
				if(lbl_vert_align_top.Checked)
					component.GraphProps.text_box.vertical_alignment=FTComponent.ComponentGraphics.VerticalAlign.Top;
				if(lbl_vert_align_center.Checked)
					component.GraphProps.text_box.vertical_alignment=FTComponent.ComponentGraphics.VerticalAlign.Center;
				if(lbl_vert_align_bottom.Checked)
					component.GraphProps.text_box.vertical_alignment=FTComponent.ComponentGraphics.VerticalAlign.Bottom;
                component.GraphProps.text_box.italic=this.lbl_italic.Checked;
				component.GraphProps.text_box.wrap=!this.components_lbl_no_wrap.Checked;
				// Only static labels are re-laid-out, and only when wrapping is on or the label
				// was empty before. The component is passed alone in a one-element list to
				// `FTCircuit._f2131_`.
				if(!component.GraphProps.text_box.is_dynamic)
					if(component.GraphProps.text_box.wrap || empty_label)
				{
					FTCircuit.ComponentList<FTComponent> comps=new FTCircuit.ComponentList<FTComponent>(1,circ._f1dc5_);
					comps.Add(component);
					SharedResources.LanguageColumn  pcons=SharedResources.GetLanguageColumn(circ,prj);
					FTCircuit._f2131_(comps,circ,prj,pcons,null);
					component.GraphProps._f2740_();
				}
				// "None" clears the tooltip; a selected language entry sets it; any other
				// selection leaves the old tooltip.
				if(components_lbl_tooltip_none.Checked)
					component.GraphProps.text_box.tooltip=null;
				else if(components_lbl_tooltip_cb.SelectedItem!=null && components_lbl_tooltip_cb.SelectedItem is GalriVia.DkiDatabase.LanguageEntry)
				{
					GalriVia.DkiDatabase.LanguageEntry si=(GalriVia.DkiDatabase.LanguageEntry)components_lbl_tooltip_cb.SelectedItem;
					component.GraphProps.text_box.tooltip=si._f1fc4_;
				}
			}
			// Matches the `_f21c0_` call made earlier by whichever geometry step ran first.
			if(in_update)
				circ._f211d_(null,new SetStatusTextDelegate(mainWindow._f134c_),component);
			// The display mode comes from the project designation format when that option is on,
			// otherwise from the two SharedSettings settings.
			bool display_num_mode=false;
			DesignationFormat df;
			if(SharedResources._f24ff_(SharedResources._f24f9_._c137_))
			{
				df=circ.GetDesignationFormat(prj);
				display_num_mode=component._f29c3_(df);
			}
			else
				display_num_mode=component._f29c3_(mainWindow.SharedSettings._f11ab_,mainWindow.SharedSettings._f11ac_);
			try
			{
				// An existing label component in this circuit only has its visibility switched.
				// Without one, and with display checked, a label is created by `_f262e_` unless
				// the label text already equals the old designation plus `FTConst._f2f84_`. When
				// `circ._f200a_` is set, the label is created through `prj_route_form`, locked
				// around the call. Otherwise it is created in this circuit. Errors are ignored.
				FTComponent label_comp=component._f262c_;
				if(label_comp!=null && circ.find_component(label_comp.ID)!=null)
				{
					FTComponent co=circ.find_component(label_comp.ID);
					co.GraphProps.visible=components_attributes_display.Checked;
				}
				else if(components_attributes_display.Checked)
				{
					if(component.GraphProps.text_box==null ||
						!this.components_lbl_tb.Text.Equals(old_component_designation + FTConst._f2f84_))
					{
						if(circ._f200a_)
						{
							if(prj_route_form!=null)
							{
								prj_route_form.Lock();
								FTComponent labe=prj_route_form.find_component(included_in_circs_id);
								if(labe!=null)
									component._f262e_(labe,prj_route_form,display_num_mode,mainWindow.SharedSettings._f1185_);
								prj_route_form.Unlock();
								prj_route_form.SetChangedFlag();
							}
						}
						else
							component._f262e_(null,circ,display_num_mode,mainWindow.SharedSettings._f1185_);
					}
				}
			}
			catch
			{
			}
			// User-data rows for attributes the component does not yet have are copied into the
			// attributes grid. A checkbox cell and an empty text cell are added only when that
			// grid has more columns than two. The `Tag` moves to the copy, so the row is handled
			// once by the two store calls below.
			foreach(DataGridViewRow row in user_data_grid_view.Rows)
			{
				try
				{
					if(row.Tag!=null && row.Tag is FTComponent.ComponentAttribute)
					{
						string att_id=((FTComponent.ComponentAttribute)row.Tag).id;
						FTComponent.ComponentAttribute att_info=component.DKI.GetAttribute(att_id);
						if(att_info==null)
						{
							DataGridViewTextBoxCell t1=new DataGridViewTextBoxCell(); t1.Value=row.Cells[0].Value; t1.Tag=row.Cells[0].Tag;
							DataGridViewTextBoxCell t2=new DataGridViewTextBoxCell(); t2.Value=row.Cells[1].Value; t2.Tag=row.Cells[1].Tag;
							DataGridViewCheckBoxCell t3=new DataGridViewCheckBoxCell();
							if (row.Cells.Count > 2)
							{
								t3.Value = row.Cells[2].Value;
								t3.Tag = row.Cells[2].Tag;
							}
							DataGridViewTextBoxCell t4=new DataGridViewTextBoxCell(); t4.Value="";
							DataGridViewRow n_row=new DataGridViewRow();
							n_row.Cells.Add(t1);
							n_row.Cells.Add(t2);
							if (user_data_grid_view.ColumnCount > n_row.Cells.Count)
							{
								n_row.Cells.Add(t3);
								n_row.Cells.Add(t4);
							}
							n_row.Tag=row.Tag;
							row.Tag=null;
							attributes_data_grid_view.Rows.Add(n_row);
						}
					}
				}
				catch
				{
				}
			}
			// Both grids are written to the component only after the copy above, so the moved rows
			// are stored with the attributes.
			circ._f24c0_(component,attributes_data_grid_view,-1,mainWindow.SharedSettings._f1189_);
			circ._f24c2_(component,user_data_grid_view,-1,mainWindow.SharedSettings._f1189_);
			// The `else` belongs to the inner `if`. An empty part number writes nothing. A part
			// number with an existing DKI attribute updates it under its translated name.
			// Otherwise `component.SetAttribute` adds it. The description at 926 follows the same
			// rule.
			if(!string.IsNullOrEmpty(component.DKI.part_nr))
				if(component.DKI.GetAttribute(FTConst._f2f5b_)!=null)
			{
				string prefix=circ._f212a_(prj);
				component.DKI.SetAttribute(FTConst._f2f5b_,GalriVia.SharedResources.TranslateTo(FTConst._f2f5b_,prefix),component.DKI.part_nr,"");
			}
			else
				component.SetAttribute(FTConst._f2f5b_,component.DKI.part_nr,component._f2650_(FTConst._f2f5b_));
			if(!string.IsNullOrEmpty(component.DKI.description))
				if(component.DKI.GetAttribute(FTConst._f2f60_)!=null)
			{
				string prefix=circ._f212a_(prj);
				component.DKI.SetAttribute(FTConst._f2f60_,GalriVia.SharedResources.TranslateTo(FTConst._f2f60_,prefix),component.DKI.description,"");
			}
			else
				component.SetAttribute(FTConst._f2f60_,component.DKI.description,component._f2650_(FTConst._f2f60_));
			// The combo is zero-based and layers start at 1. Components returned by `_f2ad6_` that
			// shared the old layer move with the component.
			int os_layer=layer_cb.SelectedIndex+1;
			int comp_layer=component.GraphProps.layer;
			component.GraphProps.layer=os_layer;
			FTCircuit.ComponentList<FTComponent> candidate_comps=component._f2ad6_();
			if(candidate_comps!=null && candidate_comps.Count>0)
				foreach(FTComponent one in candidate_comps)
					if(one.GraphProps.layer==comp_layer)
						one.GraphProps.layer=os_layer;
			try
			{
				// Each visible sensor group control writes its settings to the component; any
				// failure is ignored.
				if(c_tabs.TabPages.Contains(tp_components_sensors))
					foreach(Control constrol in components_sensors_list_panel.Controls)
						if(constrol is SensorGroupCtrl)
					{
						SensorGroupCtrl sgc=(SensorGroupCtrl)constrol;
						if(sgc.Visible)
							sgc._f3a40_(component,mainWindow.SharedSettings._f1185_,mainWindow.SharedSettings._f1187_,cd_ctrl.cd_chk_editable.Checked,mainWindow.SharedSettings._f11ab_,mainWindow.SharedSettings._f11ac_);
					}
			}
			catch
			{
			}
			// Rebuilds the sensor list from scratch. A slot is added only when its button has text
			// and its combo is past index 0. With no slot filled, `_f3911_` stays null.
			component._f3911_=null;
			System.Collections.Generic.List<FTComponent.SensorData> sens_sels_list=new System.Collections.Generic.List<FTComponent.SensorData>();
			if(device_wq_sensor_in_btn_ctrl.Text.Length>0 && device_wq_wherefrom_combo_box.SelectedIndex>0)
			{
				FTComponent.SensorData wtf=(FTComponent.SensorData)device_wq_wherefrom_combo_box.SelectedItem;
				sens_sels_list.Add(new FTComponent.SensorData(FTComponent.SensorData.SensorType.DeviceWQSensorIn,device_wq_sensor_in_btn_ctrl.Text,wtf.id));
			}
			if(device_wq_sensor_out_btn_ctrl.Text.Length>0 && device_wq_whereto_combo_box.SelectedIndex>0)
			{
				FTComponent.SensorData wtf=(FTComponent.SensorData)device_wq_whereto_combo_box.SelectedItem;
				sens_sels_list.Add(new FTComponent.SensorData(FTComponent.SensorData.SensorType.DeviceWQSensorOut,device_wq_sensor_out_btn_ctrl.Text,wtf.id));
			}
			if(device_position_sensor_1_choice_btn_ctrl.Text.Length>0 && device_position_sensor_1_combo_box.SelectedIndex>0)
			{
				FTComponent.SensorData wtf=(FTComponent.SensorData)device_position_sensor_1_combo_box.SelectedItem;
				sens_sels_list.Add(new FTComponent.SensorData(FTComponent.SensorData.SensorType.DevicePosSensor1,device_position_sensor_1_choice_btn_ctrl.Text,wtf.id));
			}
			if(device_position_sensor_2_choice_btn_ctrl.Text.Length>0 && device_position_sensor_2_combo_box.SelectedIndex>0)
			{
				FTComponent.SensorData wtf=(FTComponent.SensorData)device_position_sensor_2_combo_box.SelectedItem;
				sens_sels_list.Add(new FTComponent.SensorData(FTComponent.SensorData.SensorType.DevicePosSensor2,device_position_sensor_2_choice_btn_ctrl.Text,wtf.id));
			}
			if(device_position_sensor_3_choice_btn_ctrl.Text.Length>0 && device_position_sensor_3_combo_box.SelectedIndex>0)
			{
				FTComponent.SensorData wtf=(FTComponent.SensorData)device_position_sensor_3_combo_box.SelectedItem;
				sens_sels_list.Add(new FTComponent.SensorData(FTComponent.SensorData.SensorType.DevicePosSensor3,device_position_sensor_3_choice_btn_ctrl.Text,wtf.id));
			}
			if(sens_sels_list.Count>0)
				component._f3911_=sens_sels_list;
			string old_circuit_description=circ.description;
			// After a rename, references are replaced in the circuit under both the bare
			// designation and the "circuit description." prefixed form, and in the project tree
			// under its path. When the project designation format option is off, `is_external` is
			// also reset.
			if(old_component_designation!=component.designation)
			{
				if(!SharedResources._f24ff_(SharedResources._f24f9_._c137_))
					component.line_closer.is_external=false;
              	FTCircuit._f2163_(this.circ.Components,old_component_designation,component.designation);
                FTCircuit._f2163_(this.circ.Components, old_circuit_description + "." + old_component_designation, old_circuit_description + "." + component.designation);
				if(prj!=null)
				{
					string path=prj.ProjectTree._f327a_(circ);
					if(path!=null)
                        prj.ProjectTree._f2163_(path + "." + old_component_designation, path + "." + component.designation);
				}
			}
			if (prj != null && prj.ProjectTree != null)
                prj.SetChangedFlag(circ);
			// Records the whole edit as one step, matching the snapshot taken at 79.
			circ.AddUndoStep("~ActionEditComponentProperties",true);
			circ._f21c5_();
			try
			{
                // For a bitmap on a layer below 1, clears `_f25da_` on `circ._f210e_`; any
                // exception is ignored.
                if (component.objectType == FTObject.ObjectType.Bitmap && component.GraphProps.layer < 1)
                    circ._f210e_._f25da_ = false;
			}
			catch
			{
            }
            // Releases the lock taken at 29, then calls `_f208a_`.
            circ.Unlock();
            circ._f208a_();
			// The attributes grid is cleared and the symbol-variant view refreshed only when no
			// duplicate question is open.
			components_lbl_tb.Lines=null;
			if(!is_questioning_duplicated_nums)
			{
				attributes_data_grid_view.Rows.Clear();
				components_sym_var_on_grid_view_selection_changed();
			}
			UpdateAllObjsPropertiesVisibility(component);
		}
	}
}
