/*
 * Edits one component of a circuit, which every handler fetches again by componentId through
 * circ._f3e2_, so a removed component makes the dialog close. The constructor registers the form
 * in mainWnd.OpenDialogs and OnFormClosed removes it again. Each activation reloads all controls
 * through _f72_ unless suppressRefresh is set while a nested dialog or message box is open.
 * FillTargetList builds the target list from GetPotentialTargets and orders it with _cac_.
 * ButtonApply_Click writes layer, style, the _f2f90_ identifier and the target link between
 * circ.Lock, an undo snapshot and Unlock, and can rename linked components found by
 * FindAllConnectedPotTris. A link is one new GUID string written through SetAttribute(_f2f92_,
 * ...) on both components, and FindTarget finds the partner by equal _f2650_(_f2f92_) values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvviVan
{
	public class _caa_ : Form
	{
		bool error = true;
		/// <summary>
		/// Set while the rename prompt or the browse dialog is shown. OnActivated, raised when
		/// focus comes back, then skips _f72_, which would otherwise overwrite the text box and
		/// check boxes with the stored values.
		/// </summary>
		bool suppressRefresh = false;
		/// <summary>
		/// Only the ID is kept. Each handler fetches the component again with circ._f3e2_, and a
		/// null result there closes the dialog.
		/// </summary>
		private long componentId = 0;
		bool modified = false;

		private ApplicationWindow mainWnd = null;
		private GalriVia.FTCircuit circ = null;
		/// <summary>
		/// Owning project as returned by FindOwningProject. It can be null, and several lookups
		/// test it before use.
		/// </summary>
		private GalriVia.FTProject prj = null;

		private System.ComponentModel.IContainer components = null;
		public Button _f29_;
		public Button ButtonApply;
		public Button ButtonCancel;
		public Button ButtonOK;
		private ComboBox comboBoxLayer;
		private Label labelLayer;
		private Button buttonOpenTargetPage;
		private PointStylePicker styleCtrl;
		private TextBox textBoxId;
		private Label labelObjectId;
		private CheckBox checkBoxDisplay;
		private ComboBox comboBoxTarget;
		private GroupBox groupBox1;
		private CheckBox checkBoxDisplayTarget;
		private Button buttonBrowse;
		private CheckBox checkBoxOnlyFree;
		private GroupBox groupBoxRepresentation;

		/// <summary>
		/// Exposes the ID of the edited component to code outside the form.
		/// </summary>
		public long _f5d_
		{
			get { return componentId; }
		}

		bool firstShow = true;


		/// <summary>
		/// InitializeComponent has to run first because ReplaceHelpButton is given _f29_, which it
		/// creates. The controls are not filled here; that happens in OnActivated through _f72_.
		/// </summary>
		public _caa_(GalriVia.FTCircuit ref_circ, long id, ApplicationWindow parent_wnd)
		{
			InitializeComponent();
			GalriVia.SharedResources.ReplaceHelpButton(this, _f29_, new CancelEventHandler(OnHelpButtonClicked));

			mainWnd = parent_wnd;
			circ = ref_circ;
			prj = parent_wnd.FindOwningProject(circ);
			mainWnd.OpenDialogs.Add(this);

			componentId = id;
			return;
		}

		private void PopulateLayerList()
		{
			// A component that is no longer in circ closes the dialog instead of filling the list.
			GalriVia.FTComponent ctrl = circ._f3e2_(componentId);
			if (ctrl == null)
			{
				this.Close();
				return;
			}

			comboBoxLayer.SuspendLayout();
			comboBoxLayer.Items.Clear();

			int i;
			string d;
			// Adds entries for layers 1 to 255, so the list index is the layer number minus one. A
			// missing circ.Layers slot is created on the way, which changes circ as a side effect.
			// Example: layer 7 with description "Base" shows "7 Base" at index 6.
			for (i = 1; i < 256; i++)
			{
				if (circ.Layers[i] == null)
					circ.Layers[i] = new GalriVia.FTCircuit.DrawingLayer();
				d = (circ.Layers[i].description != null) ? circ.Layers[i].description : "";
				comboBoxLayer.Items.Add(i.ToString() + " " + d);
			}
			int layer = ctrl.GraphProps.layer;
			// Values outside 0..255 fall back to layer 1. A stored 0 passes the test and gives
			// index -1, which leaves no entry selected; ButtonApply_Click then writes 0 back.
			if (layer < 0 || layer >= 256)
				layer = 1;
			comboBoxLayer.SelectedIndex = layer - 1;

			comboBoxLayer.ResumeLayout();
			return;
		}

		/// <summary>
		/// One entry of the target combo box. compId -1 marks the blank entry that stands for no
		/// target, and the other fields feed the _cac_ ordering.
		/// </summary>
		private class TargetItem
		{
			public string descr = "";
			public string path = "";
			public string fullName = "";
			public long compId = 0;
			public string col = "";
			public string row = "";
			public GalriVia.FTConnector.Pos pos = GalriVia.FTConnector.Pos.Center;

			public TargetItem(string de, string pd, string fn, long oid, string cl, string rw, GalriVia.FTConnector.Pos fr_pos)
			{
				descr = de;
				path = pd;
				fullName = fn;
				compId = oid;
				col = cl;
				row = rw;
				pos = fr_pos;
			}

			/// <summary>
			/// The combo box shows this text, so entries from other files carry their file path
			/// after two spaces.
			/// </summary>
			public override string ToString()
			{
				return (descr + "  " + path);
			}
		}

		/// <summary>
		/// Orders TargetItem entries for Array.Sort relative to the edited component, using its
		/// identifier prefix, row, connector position and file path. A negative result places x
		/// before y.
		/// </summary>
		public class _cac_ : System.Collections.IComparer
		{
			string ID;
			string col;
			string row;
			GalriVia.FTConnector.Pos pos;
			string path = null;

			public _cac_(string text, string cl, string rw, GalriVia.FTConnector.Pos fr_pos, string pd)
			{
				ID = text;
				col = cl;
				row = rw;
				pos = fr_pos;
				path = pd;
			}

			int System.Collections.IComparer.Compare(Object x, Object y)
			{
				string textx = ((TargetItem)x).descr;
				string texty = ((TargetItem)y).descr;

				try
				{
					// FillTargetList appends two spaces to ID, so ID is not empty even for a blank
					// text box. Example: ID "K1  " matches descr "K1  [2; A]" but not "K10  [2;
					// A]" or a plain "K1" without the bracket suffix.
					if (!string.IsNullOrEmpty(ID))
					{
						// Items starting with ID come before those that do not. When both start
						// with it, the item whose row equals the source row goes first. The finer
						// rules below apply only when both items share that row.
						if (textx.StartsWith(ID) && texty.StartsWith(ID))
						{
							// Falls ein Treffer auf dem target Tri vorliegt, soll dieser nach oben
							string rowx = ((TargetItem)x).row;
							string rowy = ((TargetItem)y).row;
							if (rowx == row && rowy == row)
							{
								// Komponenten, die auf die gleiche Seite liegen wie Quelle sollen möglichst prío bekommen
								GalriVia.FTConnector.Pos posx = ((TargetItem)x).pos;
								GalriVia.FTConnector.Pos posy = ((TargetItem)y).pos;
								// When the connector positions differ, an item whose position
								// faces the source's goes first: a Center source prefers Right
								// items, Right prefers Center, Bottom prefers Top and Top prefers
								// Bottom. Other combinations, including a Left source, fall
								// through to the path rules.
								if (posx != posy)
								{
									if (pos == GalriVia.FTConnector.Pos.Center && posx == GalriVia.FTConnector.Pos.Right)
										return -1;
									else if (pos == GalriVia.FTConnector.Pos.Right && posx == GalriVia.FTConnector.Pos.Center)
										return -1;
									else if (pos == GalriVia.FTConnector.Pos.Bottom && posx == GalriVia.FTConnector.Pos.Top)
										return -1;
									else if (pos == GalriVia.FTConnector.Pos.Top && posx == GalriVia.FTConnector.Pos.Bottom)
										return -1;
									else if (pos == GalriVia.FTConnector.Pos.Center && posy == GalriVia.FTConnector.Pos.Right)
										return 1;
									else if (pos == GalriVia.FTConnector.Pos.Right && posy == GalriVia.FTConnector.Pos.Center)
										return 1;
									else if (pos == GalriVia.FTConnector.Pos.Bottom && posy == GalriVia.FTConnector.Pos.Top)
										return 1;
									else if (pos == GalriVia.FTConnector.Pos.Top && posy == GalriVia.FTConnector.Pos.Bottom)
										return 1;
									else
									{
										// noch nicht sortiert
									}
								}

								// prüfen, ob ganzer Pfad übereinstimmt
								string pathx = ((TargetItem)x).path;
								string pathy = ((TargetItem)y).path;
								// Paths are empty for items from the edited circuit, so this block
								// can decide only between two items from other files. After
								// _f2fb6_ the paths are compared with the source path. For a
								// Center or Top source the order is reversed when both sort before
								// the source path, so the nearer one comes first; otherwise it is
								// ascending. For Right or Bottom the order is ascending when both
								// sort after it, and reversed otherwise.
								if (!string.IsNullOrEmpty(pathx) && !string.IsNullOrEmpty(pathy))
								{	// erstens: besser, wenn Pfad übereinstimmt
									string srcpat = GalriVia.FTCompare._f2fb6_(path);
									string cpath = GalriVia.FTCompare._f2fb6_(pathx);
									string dpath = GalriVia.FTCompare._f2fb6_(pathy);
									int valx = String.Compare(cpath, srcpat);
									int valy = String.Compare(dpath, srcpat);
									int val = String.Compare(cpath, dpath);
									if (pos == GalriVia.FTConnector.Pos.Center || pos == GalriVia.FTConnector.Pos.Top)
									{
										if (valx < 0 && valy < 0)
											return -val;
										else
											return val;
									}
									else if (pos == GalriVia.FTConnector.Pos.Right || pos == GalriVia.FTConnector.Pos.Bottom)
									{
										if (valx > 0 && valy > 0)
											return val;
										else
											return -val;
									}
								}

								// zweitens: kürzer ist besser
								string ttx = ((TargetItem)x).fullName;
								// Reached when the paths do not decide. The order then depends on
								// the lengths of fullName, or of descr if a fullName is null.
								string tty = ((TargetItem)y).fullName;
								if (ttx != null && tty != null)
									return tty.Length - ttx.Length;
								else
									return texty.Length - textx.Length;
							}
							// falls nach Spalte oder Zeile sortiert werden soll, dann diese prüfen
							if (rowx == row)
								return -1;
							else if (rowy == row)
								return 1;
							else
							{
								// nur wenn Spalte und Zeile unbekannt sind, kommt eine Partial-Match Sortierung zum Zug
							}
						}
						else if (textx.StartsWith(ID))
							return -1;
						else if (texty.StartsWith(ID))
							return 1;
					}

					// Pairs not decided above are ordered by String.Compare on the _f2fb6_ forms
					// of their descr. An exception in any rule is swallowed, and the raw or
					// already converted texts are compared instead.
					textx = GalriVia.FTCompare._f2fb6_(textx);
					texty = GalriVia.FTCompare._f2fb6_(texty);
				}
				catch
				{
				}

				return String.Compare(textx, texty);
			}
		}

		/// <summary>
		/// Rebuilds the target list from pot_tris: a blank entry first, then one TargetItem per
		/// candidate, sorted by _cac_ against comp. The entry selected before the rebuild is kept
		/// by compId, and target counts only when nothing was selected. Exceptions are swallowed,
		/// which can leave the list partly filled.
		/// </summary>
		private void FillTargetList(GalriVia.FTComponent[] pot_tris, GalriVia.FTComponent comp, GalriVia.FTComponent target)
		{
			try
			{
				comboBoxTarget.SuspendLayout();

				// _f72_ clears the items before calling, so there target decides.
				// CheckBoxOnlyFree_CheckedChanged passes null, so the current selection survives.
				long curr_id = ((target != null) ? target.ID : -1);
				if (comboBoxTarget.SelectedItem != null && comboBoxTarget.SelectedItem is TargetItem)
					curr_id = ((TargetItem)comboBoxTarget.SelectedItem).compId;

				comboBoxTarget.Items.Clear();
				// Added before the sorted items, so the blank choice stays at index 0.
				comboBoxTarget.Items.Add(new TargetItem("", "", "", -1, "", "", GalriVia.FTConnector.Pos.Center));
				if (pot_tris != null)
				{
					TargetItem selItem = null;
					System.Collections.Generic.List<TargetItem> itemList = new System.Collections.Generic.List<TargetItem>(pot_tris.Length);
					foreach (GalriVia.FTComponent tri in pot_tris)
					{
						string desc = tri.GetAttributeValue(GalriVia.FTConst._f2f90_);
						if (desc == null) desc = "?";

						string col = "", row = "";
						// _f56a_ holds two tab-separated parts that are shown in brackets.
						// Example: "3\tB" turns desc "K1" into "K1  [3; B]" and yields row "3" and
						// col "B". Any other number of parts is shown but leaves row and col
						// empty.
						if (tri._f56a_ != null)
						{
							desc += "  [" + tri._f56a_.Replace("\t", "; ") + "]";
							string[] sa = tri._f56a_.Split('\t');
							if (sa.Length == 2)
							{
								row = sa[0];
								col = sa[1];
							}
						}

						if (!string.IsNullOrEmpty(desc))
						{
							string fullName = desc;
							string path = "";
							GalriVia.FTCircuit src_circ;
							// A candidate outside circ comes from another project file. fullName
							// gets that file's project-tree name as a prefix, and path takes its
							// _f2105_; both the display and the path rules of _cac_ use them.
							if (circ._f3e2_(tri.ID) == null)
							{	// nicht aktuelle Datei berücksichtigen
								prj._f3e2_(tri.ID, out src_circ);
								fullName = prj.ProjectTree._f327a_(src_circ) + "." + desc;
								path = src_circ._f2105_;
							}

							bool left = true, right = true, top = true, bottom = true;
							// Each call overwrites all four flags, so the result reflects the last
							// connector enumerated. With no connectors the flags stay true and the
							// position stays Center. Example: top true and bottom false gives Top.
							foreach (GalriVia.FTConnector con in tri)
								con._f2b29_(out top, out bottom, out left, out right);
							GalriVia.FTConnector.Pos fr_pos = GalriVia.FTConnector.Pos.Center;
							if (top && !bottom)
								fr_pos = GalriVia.FTConnector.Pos.Top;
							else if (bottom && !top)
								fr_pos = GalriVia.FTConnector.Pos.Bottom;
							else if (left && !right)
								fr_pos = GalriVia.FTConnector.Pos.Left;
							else if (right && !left)
								fr_pos = GalriVia.FTConnector.Pos.Right;

							TargetItem ci = new TargetItem(desc, path, fullName, tri.ID, row, col, fr_pos);

							// Matched by ID rather than by reference, because the previously
							// selected entry was removed together with the old items.
							if (curr_id == tri.ID)
								selItem = ci;

							itemList.Add(ci);
						}
					}
					TargetItem[] items = itemList.ToArray();

					// Liste sortieren (erst Path-Treffer, dann kürzere vor längeren Pfad-Designations)
					try
					{
						// The two spaces match the separator put before the bracketed row and
						// column, so only exact identifiers count as prefix hits.
						string id = textBoxId.Text + "  ";
						string row = "";
						string col = "";
						if (comp._f56a_ != null)
						{
							string[] sa = comp._f56a_.Split('\t');
							if (sa.Length == 2)
							{
								row = sa[0];
								col = sa[1];
							}
						}

						bool left = true, right = true, top = true, bottom = true;
						// The same position derivation as for each candidate, applied to the
						// edited component so _cac_ can compare against it.
						foreach (GalriVia.FTConnector con in comp)
							con._f2b29_(out top, out bottom, out left, out right);
						GalriVia.FTConnector.Pos fr_pos = GalriVia.FTConnector.Pos.Center;
						if (top && !bottom)
							fr_pos = GalriVia.FTConnector.Pos.Top;
						else if (bottom && !top)
							fr_pos = GalriVia.FTConnector.Pos.Bottom;
						else if (left && !right)
							fr_pos = GalriVia.FTConnector.Pos.Left;
						else if (right && !left)
							fr_pos = GalriVia.FTConnector.Pos.Right;

						// A failed sort is swallowed, and the items keep their candidate order.
						System.Array.Sort(items, new _cac_(id, row, col, fr_pos, circ._f2105_));
					}
					catch
					{
					}

					comboBoxTarget.Items.AddRange(items);

					// die letzt-ausgewählte Position versuchen zu ermitteln
					if (selItem != null)
						comboBoxTarget.SelectedItem = selItem;
				}

				comboBoxTarget.ResumeLayout();

				// Refreshes the open-target button and the display check box for whatever entry
				// ended up selected.
				UpdateTargetControls();
			}
			catch
			{
			}
			return;
		}

		/// <summary>
		/// Reloads every control from the component. Closes the dialog if the component no longer
		/// exists. The circuit is locked with Lock and released with Unlock at the end.
		/// </summary>
		public void _f72_()
		{
			GalriVia.FTComponent ctrl = circ._f3e2_(componentId);
			if (ctrl == null)
			{
				this.Close();
				return;
			}

			// restore content from component with id ctrl
			circ.Lock();
			GalriVia.FTCircuit._f743_(circ, prj, mainWnd._f808_);

			SuspendLayout();

			PopulateLayerList();

			// Setting Checked raises CheckedChanged only when the value changes. When it does,
			// CheckBoxOnlyFree_CheckedChanged fills the list once before the fill below.
			checkBoxOnlyFree.Checked = true;

			// The display box is checked only when the attached text component exists, is still in
			// circ and is visible.
			GalriVia.FTComponent comp = ctrl._f2651_(GalriVia.FTConst._f2f90_);
			if (comp != null && circ._f3e2_(comp.ID) != null && comp.GraphProps.visible)
				checkBoxDisplay.Checked = true;
			else
				checkBoxDisplay.Checked = false;

			comp = ctrl._f2651_(GalriVia.FTConst._f2f92_);
			if (comp != null && circ._f3e2_(comp.ID) != null && comp.GraphProps.visible)
				checkBoxDisplayTarget.Checked = true;
			else
				checkBoxDisplayTarget.Checked = false;

			string val = ctrl.GetAttributeValue(GalriVia.FTConst._f2f90_);
			// An empty or missing attribute leaves the text box as it was rather than clearing it.
			if (!string.IsNullOrEmpty(val))
				textBoxId.Text = val;

			comboBoxTarget.Items.Clear();
			GalriVia.FTObject.MediumType type = GalriVia.FTObject.MediumType.NA;
			// The medium filter applies only when the _f36d_ setting is on; otherwise NA is
			// passed.
			if (mainWnd.SharedSettings._f36d_)
				type = ctrl._f2ae0_();
			FillTargetList(GetPotentialTargets(type, checkBoxOnlyFree.Checked), ctrl, FindTarget(ctrl));

			styleCtrl.style = ctrl.GraphProps._f10fa_;

			// ResumeLayout(false) followed by PerformLayout lays the form out once, after all
			// controls have been set.
			this.ResumeLayout(false);
			this.PerformLayout();

			circ.Unlock();
		}

		private void OnActivated(object sender, EventArgs e)
		{
			try
			{
				GalriVia.FTComponent ctrl = circ._f3e2_(componentId);
				if (ctrl == null)
				{
					this.Close();
					return;
				}

				// Runs on every activation, so control texts are translated before _f72_ fills the
				// controls.
				GalriVia.SharedResources.TranslateControls(this);

				if (!suppressRefresh)
					_f72_();

				// The component is then selected and every view of circ redrawn, also when the
				// refresh was suppressed. Exceptions are swallowed.
				circ._f3fb_();
				ctrl.SelectObject();
				mainWnd.InvalidateAllViews(circ, true);
			}
			catch
			{
			}
			return;
		}

		private void ButtonOK_Click(object sender, EventArgs e)
		{
			// ButtonApply_Click sets DialogResult to Cancel when the user cancels the rename
			// prompt, and in that case the dialog stays open.
			ButtonApply_Click(sender, e);
			if (this.DialogResult == DialogResult.Cancel)
				return;
			mainWnd.Activate();
			this.Close();
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			// Closes without writing anything. Changes already applied stay in the circuit.
			mainWnd.Activate();
			this.Close();
		}

		/// <summary>
		/// Depth-first walk over connections whose far component has objectType _e133_, adding each
		/// component it reaches to comps. visited holds the connectors already followed, so a cycle
		/// in the network ends the recursion instead of looping.
		/// </summary>
		private void CollectConnected(GalriVia.FTComponent tri, Dictionary<GalriVia.FTComponent, bool> comps, Dictionary<GalriVia.FTConnector, bool> visited)
		{
			if (!comps.ContainsKey(tri))
				comps.Add(tri, true);
			foreach (GalriVia.FTConnector con in tri._f2ade_())
			{
				if ((con.connection != null) && (con.connection.component.objectType == GalriVia.FTObject.ObjectType._e133_) && !visited.ContainsKey(con))
				{
					visited.Add(con, true);
					CollectConnected(con.connection.component, comps, visited);
				}
			}
		}

		/// <summary>
		/// Returns tri together with every component reachable from it. tri is added first, so the
		/// array holds at least that element.
		/// </summary>
		private GalriVia.FTComponent[] CollectConnected(GalriVia.FTComponent tri)
		{
			Dictionary<GalriVia.FTComponent, bool> comps = new Dictionary<GalriVia.FTComponent, bool>();
			Dictionary<GalriVia.FTConnector, bool> visited = new Dictionary<GalriVia.FTConnector, bool>();

			CollectConnected(tri, comps, visited);

			if (comps.Count > 0)
			{
				GalriVia.FTComponent[] cons = new GalriVia.FTComponent[comps.Count];
				comps.Keys.CopyTo(cons, 0);
				return cons;
			}

			return null;
		}

		/// <summary>
		/// Returns the candidates linked to comp, excluding comp itself, either through its network
		/// or indirectly through shared _f2f92_ designations. If comp has neither a designation nor
		/// connectors, it returns null without locking anything. On return, lockedCircs lists only
		/// the circuits that own a result component; those stay locked for the caller and the rest
		/// are unlocked here.
		/// </summary>
		private GalriVia.FTComponent[] FindAllConnectedPotTris(GalriVia.FTComponent comp, out List<GalriVia.FTCircuit> lockedCircs)
		{
			lockedCircs = null;

			List<GalriVia.FTCircuit> related_circs = new List<GalriVia.FTCircuit>();

			try
			{
				GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> result = new GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>();
				// Collects every designation met so far. A component whose designation is in it
				// counts as linked.
				Dictionary<string, bool> dict = new Dictionary<string, bool>();

				// wir erstmal Start-designation ermitteln und diese merken
				string dsg1 = comp._f2650_(GalriVia.FTConst._f2f92_);
				if (!string.IsNullOrEmpty(dsg1))
					dict.Add(dsg1, true);

				// wenn Designations vorhanden sind oder Netzwerk vorhanden
				if (!string.IsNullOrEmpty(dsg1) || (comp._f2ade_().Count > 0))
				{
					// dann alle Komponenten sammeln
					Dictionary<GalriVia.FTComponent, GalriVia.FTCircuit> hash = GetTriConsAndLockCircs(out lockedCircs);
					try
					{
						if (hash != null)
						{
							GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent> cons = new GalriVia.FTCircuit.ComponentList<GalriVia.FTComponent>(hash.Keys);
							// zunächst die des aktuellen Wegenetzes behandeln

							GalriVia.FTComponent[] conns = CollectConnected(comp);
							if (conns != null)
							{
								foreach (GalriVia.FTComponent cn in conns)
								{
									string dsg = cn._f2650_(GalriVia.FTConst._f2f92_);
									if (!string.IsNullOrEmpty(dsg) && !dict.ContainsKey(dsg))
										dict.Add(dsg, true);

									if ((comp != cn) && cn._f26ca_)
										result.Add(cn);
									cons.Remove(cn);
								}
							}

							bool connected;
							// Repeats until a full pass over cons finds no component with a known
							// designation. Each hit adds that component and its network, removes
							// them from cons and restarts the scan through break, since cons has
							// changed. Example: comp wired to B with designation "g", and C
							// elsewhere also "g" and wired to D, gives B, C and D.
							do
							{	// alle Komponenten prüfen, ob deren Designation indirekt verknüpft ist
								connected = false;
								foreach (GalriVia.FTComponent c in cons)
								{
									string dsg = c._f2650_(GalriVia.FTConst._f2f92_);
									if (!string.IsNullOrEmpty(dsg) && dict.ContainsKey(dsg))
									{
										result.Add(c);
										cons.Remove(c);

										// dann wir die da abgehende Verbindung ermittelt und in die Liste übernommen
										GalriVia.FTComponent[] conss = CollectConnected(c);
										if (conss != null)
										{
											foreach (GalriVia.FTComponent cn in conss)
											{
												string dsg2 = cn._f2650_(GalriVia.FTConst._f2f92_);
												if (!string.IsNullOrEmpty(dsg2) && !dict.ContainsKey(dsg2))
													dict.Add(dsg2, true);

												if (((comp != cn) && (c != cn)) && cn._f26ca_)
													result.Add(cn);
												cons.Remove(cn);
											}
										}

										connected = true;
										break;
									}
								}
							} while (connected);

							// Maps each result component to its circuit through hash. Only these
							// circuits are left locked.
							foreach (GalriVia.FTComponent con in result)
							{
								if (hash.ContainsKey(con) && !related_circs.Contains(hash[con]))
									related_circs.Add(hash[con]);
							}
						}
					}
					catch
					{
					}

					foreach (GalriVia.FTCircuit cir in lockedCircs)
					{
						if (!related_circs.Contains(cir))
							cir.Unlock();
					}
					lockedCircs = related_circs;

					return result.ToArray();
				}
			}
			catch
			{
			}

			return null;
		}

		/// <summary>
		/// Collects candidate components, each mapped to its circuit, that have objectType _e133_,
		/// _f26ca_ set and an ID other than componentId. When circ belongs to the project tree,
		/// every file in the tree is locked and searched; otherwise only circ is. Each circuit
		/// locked here is listed in lockedCircs, and the caller has to Unlock it.
		/// </summary>
		private Dictionary<GalriVia.FTComponent, GalriVia.FTCircuit> GetTriConsAndLockCircs(out List<GalriVia.FTCircuit> lockedCircs)
		{
			lockedCircs = new List<GalriVia.FTCircuit>();

			Dictionary<GalriVia.FTComponent, GalriVia.FTCircuit> hash = new Dictionary<GalriVia.FTComponent, GalriVia.FTCircuit>();
			if ((prj != null) && (prj.ProjectTree != null) && prj.ProjectTree._f20a1_(circ))
			{	// Betrachtung für gesamtes Projekt
				foreach (GalriVia.FTCircuit file in prj.ProjectTree)
				{
					// All files are locked in this first loop before any is read. Each file is
					// also held with the C# lock statement while its components are enumerated.
					file.Lock();
					if (!lockedCircs.Contains(file))
						lockedCircs.Add(file);
				}
				foreach (GalriVia.FTCircuit file in prj.ProjectTree)
				{
					lock (file)
					{
						foreach (GalriVia.FTComponent con in file.Components)
						{
							if (con.ID != componentId && con.objectType == GalriVia.FTObject.ObjectType._e133_ && con._f26ca_ && !hash.ContainsKey(con))
								hash.Add(con, file);
						}
					}
				}
			}
			else
			{	// Betrachtung nur für den aktuellen Schaltplan
				circ.Lock();
				lockedCircs.Add(circ);
				lock (circ)
				{
					foreach (GalriVia.FTComponent con in circ.Components)
					{
						if (con.ID != componentId && con.objectType == GalriVia.FTObject.ObjectType._e133_ && con._f26ca_ && !hash.ContainsKey(con))
							hash.Add(con, circ);
					}
				}
			}
			return hash;
		}

		/// <summary>
		/// Delegates the lookup to circ._f104d_ with the medium filter, the free-only flag, this
		/// component's ID and the project.
		/// </summary>
		private GalriVia.FTComponent[] GetPotentialTargets(GalriVia.FTObject.MediumType type, bool only_free)
		{
			return circ._f104d_(type, only_free, componentId, prj);
		}

		/// <summary>
		/// Writes the dialog back in a fixed order: undo snapshot, layer and style, the _f2f90_
		/// identifier, the target link, the optional function-block update, the two display texts
		/// and finally the rename of linked components. The work runs with circ locked. An
		/// exception is swallowed, and _f72_ then reloads the controls from whatever was stored.
		/// </summary>
		private void ButtonApply_Click(object sender, EventArgs e)
		{
			try
			{
				GalriVia.FTComponent ctrl = circ._f3e2_(componentId);
				if (ctrl == null)
				{
					this.Close();
					return;
				}

				// The old identifier is kept so that a changed text box can be detected for the
				// rename prompt.
				string val = ctrl.GetAttributeValue(GalriVia.FTConst._f2f90_);
				if (val == null) val = "";

				// The snapshot is taken before any change, so the Cancel answer of the rename
				// prompt can restore it.
				circ.Lock();
				circ.TakeUndoSnapshot();
				ctrl.changed = true;

				// Index 0 is layer 1, matching PopulateLayerList.
				int layer = comboBoxLayer.SelectedIndex + 1;
				ctrl.GraphProps.layer = layer;
				ctrl.GraphProps._f10fa_ = styleCtrl.style;

				GalriVia.FTComponent.ComponentAttribute attr = ctrl.SetAttribute(GalriVia.FTConst._f2f90_, textBoxId.Text, "");

				// The list is unfiltered, so the chosen target is found even if it is no longer
				// free.
				GalriVia.FTComponent[] trilist = GetPotentialTargets(GalriVia.FTObject.MediumType.NA, false);

				if ((comboBoxTarget.SelectedItem != null) && comboBoxTarget.SelectedItem is TargetItem)
				{
					TargetItem ci = (TargetItem)comboBoxTarget.SelectedItem;
					// The blank entry clears the link. With no attached text component _f264d_ is
					// called; otherwise the _f2f92_ value is set to empty.
					if (ci.compId <= 0)
					{
						if (ctrl._f2651_(GalriVia.FTConst._f2f92_) == null)
							ctrl._f264d_(GalriVia.FTConst._f2f92_);
						else
							ctrl.SetAttribute(GalriVia.FTConst._f2f92_, "", "");
					}
					else if (trilist != null)
					{
						foreach (GalriVia.FTComponent tri in trilist)
						{
							if (tri.ID == ci.compId)
							{
								GalriVia.FTCircuit tri_file = circ;
								// A target outside circ is looked up in the project. tri_file then
								// names the target's circuit, so that file can be marked changed.
								GalriVia.FTComponent target_tri = circ._f3e2_(tri.ID);
								if (target_tri == null)
								{
									if (prj != null)
										target_tri = prj._f3e2_(tri.ID, out tri_file);
								}
								if (target_tri == null)
									break;
								string dsg = ctrl._f2650_(GalriVia.FTConst._f2f92_);
								// Nothing is rewritten when both sides already carry the same
								// non-empty designation, so applying again keeps an existing link.
								if (!string.IsNullOrEmpty(dsg) && (dsg == target_tri._f2650_(GalriVia.FTConst._f2f92_)))
									break;

								// wenn noch keine Designation da oder falsch...

								// dann designation neu ermitteln
								Guid guid = Guid.NewGuid();
								// A fresh GUID string goes to both sides, and FindTarget later
								// compares exactly these values. The target's circuit is locked
								// and flagged as changed around its update.
								string guid_str = guid.ToString();
								ctrl.SetAttribute(GalriVia.FTConst._f2f92_, "<?>", guid_str);

								// und zielkomponente gleichfassl updaten, indem vom Schaltplan die Designation durchgereicht wird
								lock (tri_file)
								{
									tri_file.Lock();
									tri_file.SetChangedFlag();
									tri_file._f215d_ = true;
									target_tri.SetAttribute(GalriVia.FTConst._f2f92_, "<?>", guid_str);
									tri_file.Unlock();
								}
								break;
							}
						}
					}
				}
				else
				{
					if (ctrl._f2651_(GalriVia.FTConst._f2f92_) == null)
						ctrl._f264d_(GalriVia.FTConst._f2f92_);
					else
						ctrl.SetAttribute(GalriVia.FTConst._f2f92_, "", "");
				}

				// The function-block update runs only when the _f1107_ setting is on. Every
				// circuit it adds to cache is unlocked afterwards.
				if (mainWnd.SharedSettings._f1107_)
				{	// auch den Function-Block aktualisieren (tritt nur auf, wenn FB korrekt initialisiert ist)
					try
					{
						Dictionary<GalriVia.FTComponent, bool> done = new Dictionary<GalriVia.FTComponent, bool>(trilist.Length);
						Dictionary<GalriVia.FTCircuit, bool> cache = new Dictionary<GalriVia.FTCircuit, bool>();
						ctrl._f26c4_(trilist, done, cache, circ, prj);
						foreach (GalriVia.FTCircuit fb_file in cache.Keys)
							fb_file.Unlock();
					}
					catch
					{
					}
				}

				// alle Befindlichkeiten der Anzeigekomponente einstellen, Layer und Sichtbarkeit
				try
				{
					// ermitteln, ob es bereits einen zugeordneten Potential-Text gibt
					GalriVia.FTComponent pot_text = ctrl._f2651_(GalriVia.FTConst._f2f90_);
					// An existing text component in circ only gets its visibility changed. A new
					// one is created only when the box is checked, so unchecking does not delete
					// it.
					if (pot_text != null && circ._f3e2_(pot_text.ID) != null)
					{
						GalriVia.FTComponent pot_text2 = circ._f3e2_(pot_text.ID);
						pot_text2.GraphProps.visible = checkBoxDisplay.Checked;
					}
					else if (checkBoxDisplay.Checked)
					{	// sonst ggfs. neu anlegen
						// The new text is placed through ctrl._f2670_, sized 10 by 10 and put on
						// the component's own layer or the active one, depending on KeepOwnLayer.
						// It gets the attribute ID in _f276c_.
						GalriVia.FTComponent text = new GalriVia.FTComponent(GalriVia.FTObject.ObjectType.Text, ctrl._f2a23_);
						GalriVia.FTComponent.ComponentGraphics.HorizontalAlign halign = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Left;
						GalriVia.FTComponent.ComponentGraphics.VerticalAlign valign = GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Top;
						text.GraphProps.origin = ctrl._f2670_(1, 0d, 10d, 0d, 0, 1);
						text.GraphProps.extent.Width = 10d;
						text.GraphProps.extent.Height = 10d;
						text.GraphProps.layer = circ.KeepOwnLayer ? ctrl.GraphProps.layer : circ.ActiveLayer;
						text.GraphProps.text_box = new GalriVia.FTComponent.ComponentGraphics.FTTextBox(new string[] { ctrl.designation + GalriVia.FTConst._f2f91_ }, "Arial", mainWnd.SharedSettings._f118a_, FontStyle.Regular, 0, Color.Black, halign, valign, GalriVia.FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
						text.GraphProps.text_box._f276c_ = new long[] { attr.ID };
						circ.Components.Add(text);
						ctrl._f262b_(GalriVia.FTConst._f2f90_, text);
					}
				}
				catch
				{
				}
				try
				{
					// ermitteln, ob es bereits einen zugeordneten Target-Text gibt
					long id = ctrl._f2652_(GalriVia.FTConst._f2f92_);
					// An attribute with value "<?>" is created first when none exists, so its ID
					// is available for the text component below.
					if (id <= 0)
					{	// ggfs erstmal neu anlegen
						ctrl.SetAttribute(GalriVia.FTConst._f2f92_, "<?>", "");
						id = ctrl._f2652_(GalriVia.FTConst._f2f92_);
					}
					GalriVia.FTComponent target_text = ctrl._f2651_(GalriVia.FTConst._f2f92_);
					if (target_text != null && circ._f3e2_(target_text.ID) != null)
					{
						GalriVia.FTComponent target_text2 = circ._f3e2_(target_text.ID);
						target_text2.GraphProps.visible = checkBoxDisplayTarget.Checked;
					}
					else if (checkBoxDisplayTarget.Checked)
					{	// sonst ggfs. neu anlegen
						GalriVia.FTComponent text = new GalriVia.FTComponent(GalriVia.FTObject.ObjectType.Text, ctrl._f2a23_);
						GalriVia.FTComponent.ComponentGraphics.HorizontalAlign halign = GalriVia.FTComponent.ComponentGraphics.HorizontalAlign.Left;
						GalriVia.FTComponent.ComponentGraphics.VerticalAlign valign = GalriVia.FTComponent.ComponentGraphics.VerticalAlign.Top;
						text.GraphProps.origin = ctrl._f2670_(1, 0d, 10d, 0d, 0, 1);
						text.GraphProps.extent.Width = 10d;
						text.GraphProps.extent.Height = 10d;
						text.GraphProps.layer = circ.KeepOwnLayer ? ctrl.GraphProps.layer : circ.ActiveLayer;
						text.GraphProps.text_box = new GalriVia.FTComponent.ComponentGraphics.FTTextBox(new string[] { ctrl.designation + GalriVia.FTConst._f2f93_ }, "Arial", mainWnd.SharedSettings._f118a_, FontStyle.Regular, 0, Color.Black, halign, valign, GalriVia.FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
						text.GraphProps.text_box._f276c_ = new long[] { id };
						circ.Components.Add(text);
						ctrl._f262b_(GalriVia.FTConst._f2f92_, text);
					}

					// wenn picker-display enabled, dann auch target_text am gefunden Element sichtbar einstellen
					if (checkBoxDisplayTarget.Checked)
					{
						// With the box checked, the found target's own text is made visible too,
						// so both ends of the link show it.
						GalriVia.FTComponent target = FindTarget(ctrl);
						if (target != null)
						{
							GalriVia.FTComponent target_disp_text = target._f2651_(GalriVia.FTConst._f2f92_);
							if (target_disp_text != null)
								target_disp_text.GraphProps.visible = true;
						}
					}
				}
				catch
				{
				}

				// connectierte Netzteile finden...
				List<GalriVia.FTCircuit> circs;
				// Collects the linked components and keeps their circuits locked for the rename
				// step.
				GalriVia.FTComponent[] tris = FindAllConnectedPotTris(ctrl, out circs);

				// falls Name umbenannt wurde, alle gefundenen verknüpfte Teile ebenfalls begradigen
				if (tris != null && tris.Length > 0 && val != textBoxId.Text)
				{	// Designation hat sich bei der vorhandenen Komponente verändert
					// The prompt appears only when the identifier changed and linked components
					// exist.
					int num = tris.Length;
					int cnum = circs.Count;
					suppressRefresh = true;
					// The multi-file text is used when more than one circuit is involved. #ObjNum#
					// and #FileNum# become the two counts, and each period with the whitespace
					// after it becomes a period and a line break. Example: 4 components in 2
					// circuits select the multiple text with 4 and 2 filled in.
					string s = (cnum > 1) ? GalriVia.SharedResources.TransProg("~QuestionRenameConnectedMultiple") : GalriVia.SharedResources.TransProg("~QuestionRenameConnected");
					s = s.Replace("#ObjNum#", num.ToString());
					s = s.Replace("#FileNum#", cnum.ToString());
					s = System.Text.RegularExpressions.Regex.Replace(s, @"\.\s*", "." + Environment.NewLine);
					DialogResult dr = MessageBox.Show(s, "FluidDraw Demo", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					suppressRefresh = false;

					// Cancel undoes the circuit changes through RestoreUndoSnapshot and leaves the dialog
					// open.
					if (dr == DialogResult.Cancel)
					{
						circ.RestoreUndoSnapshot();
						this.DialogResult = DialogResult.Cancel;
						if (!circs.Contains(circ))
							circs.Add(circ);
						foreach (GalriVia.FTCircuit cir in circs)
							cir.Unlock();
						circ.Unlock();
						return;
					}
					else if (dr != DialogResult.Yes)
						tris = null;
					else
					{
						// Other sheets are prepared with TakeUndoSnapshot before renaming, just as the
						// current circuit was at the start.
						foreach (GalriVia.FTCircuit cir in circs)
							if (cir != circ)
								cir.TakeUndoSnapshot();
						// Yes renames every linked component to the new identifier. No leaves tris
						// null, so the loop below adds an undo step only for circ.
						foreach (GalriVia.FTComponent tri in tris)
							tri.SetAttribute(GalriVia.FTConst._f2f90_, textBoxId.Text, "");
					}
				}

				if (prj != null)
					prj.SetChangedFlag(circ);

				ctrl._f208a_();

				if (circs == null)
					circs = new List<GalriVia.FTCircuit>(1);
				if (!circs.Contains(circ))
					circs.Add(circ);
				// Each involved circuit, with circ added, gets the changed flag and an Unlock.
				// circ always gets an undo step, and the other circuits get one only when they
				// were renamed.
				foreach (GalriVia.FTCircuit cir in circs)
				{
					if ((tris != null) || (cir == circ))
						cir.AddUndoStep("~ActionEditProperties", true);
					cir.SetChangedFlag();
					cir.Unlock();
				}
				ctrl = circ._f3e2_(ctrl.ID);
			}
			catch
			{
			}

			// Reloads the controls from the stored state, so the dialog shows what was actually
			// written.
			_f72_();
			circ.Unlock();
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			// Opens the help topic "dlg-potential" for this dialog.
			GalriVia.SharedResources.OpenHelp(this, "dlg-potential");
		}

		void OnHelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Cancel = true stops the default handling of the help button, so only
			// buttonHelp_Click runs.
			e.Cancel = true;
			buttonHelp_Click(sender, new EventArgs());
		}

		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			// Unregisters the form that the constructor added to OpenDialogs.
			mainWnd.OpenDialogs.Remove(this);
			return;
		}

		private void ButtonBrowse_Click(object sender, EventArgs e)
		{
			GalriVia.FTComponent ctrl = circ._f3e2_(componentId);
			if (ctrl == null)
			{
				this.Close();
				return;
			}

			// Keeps OnActivated from reloading while the browse dialog has focus. The flag is
			// reset at the end even after an exception.
			suppressRefresh = true;
			try
			{
				GalriVia.FTProject browsePrj = null;
				// Project-wide browsing happens only when circ belongs to the project tree;
				// otherwise an empty project is used.
				if ((prj != null) && (prj.ProjectTree != null) && prj.ProjectTree._f20a1_(circ))
					browsePrj = prj;
				else
					browsePrj = new GalriVia.FTProject("");

				GalriVia.FTObject.MediumType type = GalriVia.FTObject.MediumType.NA;
				if (mainWnd.SharedSettings._f36d_)
					type = ctrl._f2ae0_();

				// Only IDs from the current candidate list are offered, with the same medium and
				// free-only filters as the combo box.
				System.Collections.Generic.List<long> ids = new System.Collections.Generic.List<long>();
				GalriVia.FTComponent[] trilist = GetPotentialTargets(type, checkBoxOnlyFree.Checked);
				if (trilist != null)
				{
					foreach (GalriVia.FTComponent tri in trilist)
						ids.Add(tri.ID);
				}

				// The current entry preselects the browser by its combined name and ID.
				string selPath = null;
				long selId = -1;
				if ((comboBoxTarget.SelectedItem != null) && (comboBoxTarget.SelectedItem is TargetItem))
				{
					TargetItem ci = (TargetItem)comboBoxTarget.SelectedItem;
					if (ci.fullName != null)
						selPath = ci.fullName;		// kombinierten Pfad übernehmen
					selId = ci.compId;
				}

				BrowseObjectsCtrl.BrowseAttribs dlg = new BrowseObjectsCtrl.BrowseAttribs(browsePrj, circ, mainWnd.SharedSettings._f110c_, true, false, false, false, false, selPath, selId, ids.ToArray(), null);
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					if (dlg._f91c_ > 0)
					{
						// The chosen ID is resolved in circ first and then in the project. If it
						// has no entry in the list, the selection stays unchanged.
						GalriVia.FTComponent sel = circ._f3e2_(dlg._f91c_);
						if (sel == null && (prj != null) && (prj.ProjectTree != null) && prj.ProjectTree._f20a1_(circ))
						{
							GalriVia.FTCircuit src_circ;
							sel = prj._f3e2_(dlg._f91c_, out src_circ);
						}
						if (sel != null)
						{
							foreach (TargetItem ci in comboBoxTarget.Items)
							{
								if (ci.compId == sel.ID)
								{
									comboBoxTarget.SelectedItem = ci;
									break;
								}
							}
						}
					}
				}
			}
			catch
			{
			}
			suppressRefresh = false;
			return;
		}

		private void ButtonOpenTargetPage_Click(object sender, EventArgs e)
		{
			GalriVia.FTComponent ctrl = circ._f3e2_(componentId);
			if (ctrl == null)
			{
				this.Close();
				return;
			}

			// Applies first so that the link to follow is the stored one. The component is then
			// fetched again, and a missing one still closes the dialog.
			ButtonApply_Click(sender, e);

			ctrl = circ._f3e2_(componentId);
			if (ctrl == null)
			{
				this.Close();
				return;
			}

			GalriVia.FTComponent target = FindTarget(ctrl);
			if (target != null)
			{
				GalriVia.FTCircuit._f743_(circ, prj, mainWnd._f808_);
				// A visible target is highlighted with AnimatedHighlighted before mainWnd._f11f3_
				// receives it.
				if (target.GraphProps.visible)
					target.GraphProps._f2663_(GalriVia.FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);
				mainWnd._f11f3_(target);
			}

			mainWnd.Activate();
			this.Close();
			return;
		}

		/// <summary>
		/// Returns the first unfiltered candidate whose non-empty _f2f92_ designation equals c's.
		/// Returns null when c has no designation, nothing matches or an exception occurs.
		/// </summary>
		private GalriVia.FTComponent FindTarget(GalriVia.FTComponent c)
		{
			try
			{
				string dsg = c._f2650_(GalriVia.FTConst._f2f92_);
				if (string.IsNullOrEmpty(dsg))
					return null;

				// alle zum Durchkämmen...
				GalriVia.FTComponent[] trilist = GetPotentialTargets(GalriVia.FTObject.MediumType.NA, false);
				if (trilist != null)
				{
					foreach (GalriVia.FTComponent tri in trilist)
					{
						string tdsg = tri._f2650_(GalriVia.FTConst._f2f92_);
						if (!string.IsNullOrEmpty(tdsg) && (dsg == tdsg))
							return tri;
					}
				}
			}
			catch
			{
			}
			return null;
		}

		private void CheckBoxOnlyFree_CheckedChanged(object sender, EventArgs e)
		{
			GalriVia.FTComponent ctrl = circ._f3e2_(componentId);
			if (ctrl == null)
			{
				this.Close();
				return;
			}

			GalriVia.FTObject.MediumType type = GalriVia.FTObject.MediumType.NA;
			if (mainWnd.SharedSettings._f36d_)
				type = ctrl._f2ae0_();
			// Passes a null target, so the current selection is kept across the refill.
			FillTargetList(GetPotentialTargets(type, checkBoxOnlyFree.Checked), ctrl, null);
		}

		private void ComboBoxTarget_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateTargetControls();
		}

		private void UpdateTargetControls()
		{
			GalriVia.FTComponent ctrl = circ._f3e2_(componentId);
			if (ctrl == null)
			{
				this.Close();
				return;
			}

			// The open-target button is enabled only for a real target, one with compId above 0.
			// The display-target box is set automatically only while the component has no
			// designation, so an existing link keeps the user's choice.
			if ((comboBoxTarget.SelectedItem != null) && comboBoxTarget.SelectedItem is TargetItem && ((TargetItem)comboBoxTarget.SelectedItem).compId > 0)
			{
				buttonOpenTargetPage.Enabled = true;

				string desig = ctrl._f2650_(GalriVia.FTConst._f2f92_);
				if (string.IsNullOrEmpty(desig))
					checkBoxDisplayTarget.Checked = true;
			}
			else
			{
				buttonOpenTargetPage.Enabled = false;

				string desig = ctrl._f2650_(GalriVia.FTConst._f2f92_);
				if (string.IsNullOrEmpty(desig))
					checkBoxDisplayTarget.Checked = false;
			}
			return;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls. Texts starting with ~ are keys of the kind TransProg takes, and
		/// OnActivated passes the form to TranslateControls. Through AcceptButton and CancelButton,
		/// Enter triggers OK and Escape triggers Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(_caa_));
			this._f29_ = new System.Windows.Forms.Button();
			this.ButtonApply = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.comboBoxLayer = new System.Windows.Forms.ComboBox();
			this.labelLayer = new System.Windows.Forms.Label();
			this.buttonOpenTargetPage = new System.Windows.Forms.Button();
			this.textBoxId = new System.Windows.Forms.TextBox();
			this.labelObjectId = new System.Windows.Forms.Label();
			this.checkBoxDisplay = new System.Windows.Forms.CheckBox();
			this.comboBoxTarget = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxOnlyFree = new System.Windows.Forms.CheckBox();
			this.checkBoxDisplayTarget = new System.Windows.Forms.CheckBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.groupBoxRepresentation = new System.Windows.Forms.GroupBox();
			this.styleCtrl = new EvviVan.PointStylePicker();
			this.groupBox1.SuspendLayout();
			this.groupBoxRepresentation.SuspendLayout();
			this.SuspendLayout();
			// 
			// _f29_
			// 
			this._f29_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._f29_.Location = new System.Drawing.Point(334, 290);
			this._f29_.Name = "_f29_";
			this._f29_.Size = new System.Drawing.Size(75, 23);
			this._f29_.TabIndex = 10;
			this._f29_.Text = "~ButtonHelp";
			this._f29_.UseVisualStyleBackColor = true;
			this._f29_.Click += new System.EventHandler(buttonHelp_Click);
			// 
			// ButtonApply
			// 
			this.ButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonApply.Location = new System.Drawing.Point(238, 290);
			this.ButtonApply.Name = "ButtonApply";
			this.ButtonApply.Size = new System.Drawing.Size(90, 23);
			this.ButtonApply.TabIndex = 9;
			this.ButtonApply.Text = "~ButtonApply";
			this.ButtonApply.UseVisualStyleBackColor = true;
			this.ButtonApply.Click += new System.EventHandler(this.ButtonApply_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(157, 290);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 8;
			this.ButtonCancel.Text = "~ButtonCancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// ButtonOK
			// 
			this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(76, 290);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(75, 23);
			this.ButtonOK.TabIndex = 7;
			this.ButtonOK.Text = "~ButtonOK";
			this.ButtonOK.UseVisualStyleBackColor = true;
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// comboBoxLayer
			// 
			this.comboBoxLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLayer.FormattingEnabled = true;
			this.comboBoxLayer.Location = new System.Drawing.Point(98, 12);
			this.comboBoxLayer.Name = "comboBoxLayer";
			this.comboBoxLayer.Size = new System.Drawing.Size(217, 21);
			this.comboBoxLayer.TabIndex = 6;
			// 
			// labelLayer
			// 
			this.labelLayer.AutoSize = true;
			this.labelLayer.Location = new System.Drawing.Point(12, 15);
			this.labelLayer.Name = "labelLayer";
			this.labelLayer.Size = new System.Drawing.Size(66, 13);
			this.labelLayer.TabIndex = 5;
			this.labelLayer.Text = "~LabelLayer";
			// 
			// buttonOpenTargetPage
			// 
			this.buttonOpenTargetPage.Location = new System.Drawing.Point(6, 75);
			this.buttonOpenTargetPage.Name = "buttonOpenTargetPage";
			this.buttonOpenTargetPage.Size = new System.Drawing.Size(186, 23);
			this.buttonOpenTargetPage.TabIndex = 3;
			this.buttonOpenTargetPage.Text = "~ButtonOpenTargetPage";
			this.buttonOpenTargetPage.UseVisualStyleBackColor = true;
			this.buttonOpenTargetPage.Click += new System.EventHandler(this.ButtonOpenTargetPage_Click);
			// 
			// textBoxId
			// 
			this.textBoxId.Location = new System.Drawing.Point(98, 39);
			this.textBoxId.Name = "textBoxId";
			this.textBoxId.Size = new System.Drawing.Size(138, 20);
			this.textBoxId.TabIndex = 1;
			// 
			// labelObjectId
			// 
			this.labelObjectId.AutoSize = true;
			this.labelObjectId.Location = new System.Drawing.Point(12, 42);
			this.labelObjectId.Name = "labelObjectId";
			this.labelObjectId.Size = new System.Drawing.Size(56, 13);
			this.labelObjectId.TabIndex = 0;
			this.labelObjectId.Text = "~ObjectID";
			// 
			// checkBoxDisplay
			// 
			this.checkBoxDisplay.AutoSize = true;
			this.checkBoxDisplay.Location = new System.Drawing.Point(242, 41);
			this.checkBoxDisplay.Name = "checkBoxDisplay";
			this.checkBoxDisplay.Size = new System.Drawing.Size(81, 17);
			this.checkBoxDisplay.TabIndex = 2;
			this.checkBoxDisplay.Text = "~DoDisplay";
			this.checkBoxDisplay.UseVisualStyleBackColor = true;
			// 
			// comboBoxTarget
			// 
			this.comboBoxTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTarget.FormattingEnabled = true;
			this.comboBoxTarget.Location = new System.Drawing.Point(6, 19);
			this.comboBoxTarget.Name = "comboBoxTarget";
			this.comboBoxTarget.Size = new System.Drawing.Size(385, 21);
			this.comboBoxTarget.TabIndex = 0;
			this.comboBoxTarget.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTarget_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBoxOnlyFree);
			this.groupBox1.Controls.Add(this.checkBoxDisplayTarget);
			this.groupBox1.Controls.Add(this.buttonBrowse);
			this.groupBox1.Controls.Add(this.comboBoxTarget);
			this.groupBox1.Controls.Add(this.buttonOpenTargetPage);
			this.groupBox1.Location = new System.Drawing.Point(12, 65);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(397, 111);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "~LabelTarget";
			// 
			// checkBoxOnlyFree
			// 
			this.checkBoxOnlyFree.AutoSize = true;
			this.checkBoxOnlyFree.Location = new System.Drawing.Point(145, 50);
			this.checkBoxOnlyFree.Name = "checkBoxOnlyFree";
			this.checkBoxOnlyFree.Size = new System.Drawing.Size(186, 17);
			this.checkBoxOnlyFree.TabIndex = 2;
			this.checkBoxOnlyFree.Text = "~OptionDisplayOnlyFreePotentials";
			this.checkBoxOnlyFree.UseVisualStyleBackColor = true;
			this.checkBoxOnlyFree.CheckedChanged += new System.EventHandler(this.CheckBoxOnlyFree_CheckedChanged);
			// 
			// checkBoxDisplayTarget
			// 
			this.checkBoxDisplayTarget.AutoSize = true;
			this.checkBoxDisplayTarget.Location = new System.Drawing.Point(198, 79);
			this.checkBoxDisplayTarget.Name = "checkBoxDisplayTarget";
			this.checkBoxDisplayTarget.Size = new System.Drawing.Size(170, 17);
			this.checkBoxDisplayTarget.TabIndex = 4;
			this.checkBoxDisplayTarget.Text = "~OptionDisplayTargetLocation";
			this.checkBoxDisplayTarget.UseVisualStyleBackColor = true;
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(6, 46);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(133, 23);
			this.buttonBrowse.TabIndex = 1;
			this.buttonBrowse.Text = "~ButtonBrowse";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.ButtonBrowse_Click);
			// 
			// groupBoxRepresentation
			// 
			this.groupBoxRepresentation.Controls.Add(this.styleCtrl);
			this.groupBoxRepresentation.Location = new System.Drawing.Point(12, 182);
			this.groupBoxRepresentation.Name = "groupBoxRepresentation";
			this.groupBoxRepresentation.Size = new System.Drawing.Size(397, 87);
			this.groupBoxRepresentation.TabIndex = 4;
			this.groupBoxRepresentation.TabStop = false;
			this.groupBoxRepresentation.Text = "~LabelRepresentation";
			// 
			// styleCtrl
			// 
			this.styleCtrl.Location = new System.Drawing.Point(170, 19);
			this.styleCtrl.Name = "styleCtrl";
			this.styleCtrl.Size = new System.Drawing.Size(71, 55);
			this.styleCtrl.style = GalriVia.FTComponent.ComponentGraphics.ConnectorStyle.None;
			this.styleCtrl.TabIndex = 0;
			this.styleCtrl._f1f42_ = true;
			// 
			// _caa_
			// 
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(421, 325);
			this.Controls.Add(this.groupBoxRepresentation);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.textBoxId);
			this.Controls.Add(this.labelObjectId);
			this.Controls.Add(this.checkBoxDisplay);
			this.Controls.Add(this.comboBoxLayer);
			this.Controls.Add(this.labelLayer);
			this.Controls.Add(this._f29_);
			this.Controls.Add(this.ButtonApply);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "_caa_";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "~TitleElectricalPotential";
			this.Activated += new System.EventHandler(this.OnActivated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBoxRepresentation.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
