/*
 * Partial members of the circuit class that scan and change its Components collection. Query
 * methods filter components by object type, layer, cross reference label or potential, find the
 * largest table page index, and resolve linked IDs in this circuit first and then across the
 * project. Change methods remove mechanical connectors, build terminal symbols, move terminals
 * between strip slots and keep their designation and label text boxes in step. Most methods catch
 * every exception and return null, false, an empty result or a partial one, so callers must check
 * the results. Two methods lock on a circuit instance.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ValdeVan.EvviVan.Table.Base;


namespace GalriVia
{
	public partial class FTCircuit
	{
		/// <summary>
		/// Index of the first user defined layer
		/// </summary>
		private const int FIRST_USER_LAYER = 256;

		/// <summary>
		/// Upper end of the user layer range whose lower end is FIRST_USER_LAYER; both values are
		/// fixed at compile time.
		/// </summary>
		private const int LAST_USER_LAYER = 1000;
		/// <summary>
		/// Object count limit: snapping is skipped for larger moves, and object tables start at this capacity.
		/// </summary>
		public const int _f20fc_ = 1000;

		/// <summary>
		/// True only when _f20ff_ equals FTConst._f2f85_. The == operator on strings compares their
		/// characters, not references, so equal text from different sources still counts as a
		/// match.
		/// </summary>
		public bool _f200a_
		{
			get { return this._f20ff_ == FTConst._f2f85_; }
		}

		/// <summary>
		/// Reports whether _f1108_ is null. The setter only ever clears it: assigning true sets
		/// _f1108_ to null, and assigning false leaves the current value in place.
		/// </summary>
		public bool _f2026_
		{
			get { return (this._f1108_ == null); }
			set
			{
				if (value) this._f1108_ = null;
			}
		}

		public void _f2028_()
		{
		}

		/// <summary>
		/// Gets the localized sub string of the assembly resource string.
		/// </summary>
		/// <param name="label"></param>
		/// <returns></returns>
		private static string _f202b_(string label)
		{
			return SharedResources._f202b_(label);
		}

		/// <summary>
		/// Checks whether all flags of <paramref name="types"/> are set in <paramref name="value"/>.
		/// </summary>
		public static bool _f10b5_(FTCircuit.ObjectTypeFilter value, FTCircuit.ObjectTypeFilter types)
		{
			// Example: value = A|B with types = A gives true, while types = A|C gives false
			// because C is not set. An empty types value always gives true.
			return (value & types) == types;
		}

		public bool _f200b_;
		public string file_name;
		public bool _f200c_;
		public bool _f200d_;
		public FTCircuit._f2013_ _f2014_;
		public long _f2006_;
		public string _f2007_;
		public string _f2008_;
		public bool _f2009_;
		public string _f2016_;
		public bool _f201d_;
		public bool _f201e_;
		public bool _f201f_;
		public FTCircuit._f2022_ _f2023_;
		public double _f2024_;
		public string _f1108_;
		public string _f667_;
		public string _f668_;
		public List<FTCircuit._cf2_> _f207e_;
		public long _f20fd_;
		public long _f20fe_;
		private string _f20ff_;
		private string _f2100_;
		public bool _f2103_;
		public bool _f2104_;
		private string _f2108_;
		public string _f2109_;
		/// <summary>
		/// The component collection scanned and changed by the search, cleanup, terminal and table
		/// methods in this file.
		/// </summary>
		public FTCircuit.ComponentList<FTComponent> Components;
		public string _f13b6_;
		public FTCircuit._s11_ _f210a_;
		public FTCircuit._s14_ _f210b_;
		public FTCircuit._f210c_ _f210d_;
		private bool _f2110_;
		private bool _f2111_;
		private bool _f2112_;
		private bool _f2113_;
		private bool _f2114_;
		public bool _f2116_;
		public bool _f2117_;

		/// <summary>
		/// Checks whether the object matches the given selection filter.
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public static bool _f202c_(FTObject obj, FTCircuit.ObjectTypeFilter type, bool SelectionActiverLayerOnly, int activeLayer)
		{
			// Type and layer filtering is applied only when the FluidDrawV6 check in
			// SharedResources passes. Otherwise the final return accepts every object
			// unconditionally.
			if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6))
			{
				try { 
				// HasFlag(All) is true only when every bit of All is set in type. Together with no
				// layer restriction, every object then matches without any type test.
				if (type.HasFlag(FTCircuit.ObjectTypeFilter.All) && SelectionActiverLayerOnly == false) return true;

				if (obj is FTComponent)
				{
					FTComponent comp = (FTComponent)obj;
					// Tests use the outermost group parent, so an object inside a group matches or
					// fails according to its group's type, owner and layer.
					comp = comp.GetTopGroupParent(); // no subcomp in a group
							
					// A layer mismatch returns false before any type flag is checked, so the layer
					// restriction wins over every flag.
					if (SelectionActiverLayerOnly == true && activeLayer != comp.GraphProps.layer) return false; // if only query active layer and don't have the same layer then no

					// Components without an owner count as main components, whether their type is
					// Component or _e134_.
					if (comp.objectType == FTObject.ObjectType.Component && comp.OwnerObject == null
						&& type.HasFlag(FTCircuit.ObjectTypeFilter.MainComponents)) return true;
					if (comp.objectType == FTObject.ObjectType._e134_ && comp.OwnerObject == null
						&& type.HasFlag(FTCircuit.ObjectTypeFilter.MainComponents)) return true;

					// A Component that has an owner counts under the SubComponents flag instead of
					// MainComponents.
					if (comp.objectType == FTObject.ObjectType.Component && comp.OwnerObject != null
						&& type.HasFlag(FTCircuit.ObjectTypeFilter.SubComponents)) return true;

					if (comp.objectType == FTObject.ObjectType.Terminal
						&& type.HasFlag(FTCircuit.ObjectTypeFilter.Terminals)) return true;

					if (comp.objectType == FTObject.ObjectType._e138_
						&& type.HasFlag(FTCircuit.ObjectTypeFilter.CADLines)) return true;
					if (comp.objectType == FTObject.ObjectType._e135_
						&& type.HasFlag(FTCircuit.ObjectTypeFilter.CADRectangles)) return true;
					if (comp.objectType == FTObject.ObjectType._e137_
						&& type.HasFlag(FTCircuit.ObjectTypeFilter.CADEllipses)) return true;
					if (comp.objectType == FTObject.ObjectType._e136_
						&& type.HasFlag(FTCircuit.ObjectTypeFilter.CADPolylines)) return true;
					if (comp.objectType == FTObject.ObjectType._e13a_
						&& type.HasFlag(FTCircuit.ObjectTypeFilter._e13a_)) return true;

					if (comp.objectType == FTObject.ObjectType.Cable
						&& type.HasFlag(FTCircuit.ObjectTypeFilter.Cable)) return true;
					
					// Texts without an owner are free text boxes. Owned texts are handled by the
					// designation block below.
					if (comp.objectType == FTObject.ObjectType.Text && comp.OwnerObject == null
						&& type.HasFlag(FTCircuit.ObjectTypeFilter.TextBoxes)) return true;

					// Owned texts take part in the designation filters only when _f2775_ is set
					// and the text box holds exactly one non-empty line.
					if (comp.objectType == FTObject.ObjectType.Text && comp.OwnerObject != null 
						&& comp.GraphProps.text_box != null
						&& comp.GraphProps.text_box._f2775_
						&& comp.GraphProps.text_box._f276a_ != null 
						&& comp.GraphProps.text_box._f276a_.Length == 1
						&& String.IsNullOrEmpty(comp.GraphProps.text_box._f276a_[0]) == false) 
					{
						// Component designation texts must end with FTConst._f2f83_. Other texts
						// owned by a component are matched only through the AttributeLinks flag
						// below, which also accepts designation texts.
						if (comp.OwnerObject is FTComponent
							&& comp.GraphProps.text_box._f276a_[0].EndsWith(FTConst._f2f83_) 
							&& type.HasFlag(FTCircuit.ObjectTypeFilter.ComponentDesignations)) return true;

						if (comp.OwnerObject is FTConnector
							&& type.HasFlag(FTCircuit.ObjectTypeFilter.ConnectorDesignations)) return true;

						if (comp.OwnerObject is FTLine
							&& type.HasFlag(FTCircuit.ObjectTypeFilter.LineDesignations)) return true;

						if (comp.OwnerObject is FTComponent
							&& type.HasFlag(FTCircuit.ObjectTypeFilter.AttributeLinks)) return true;
					}
				}

				// Connectors have no layer of their own here, so the layer of the owning component
				// is used.
				if (obj is FTConnector)
				{
					FTConnector con = (FTConnector)obj;
					
					if (SelectionActiverLayerOnly == true && activeLayer != con.component.GraphProps.layer) return false; // if only query active layer and don't have the same layer then no

					if (type.HasFlag(FTCircuit.ObjectTypeFilter.Connectors)) return true;
				}

				// Lines are matched by their own layer and the ConnectionLines flag.
				if (obj is FTLine)
				{
					FTLine line = (FTLine)obj;
							
					if (SelectionActiverLayerOnly == true && activeLayer != line.GraphProps.layer) return false; // if only query active layer and don't have the same layer then no

					if (type.HasFlag(FTCircuit.ObjectTypeFilter.ConnectionLines)) return true;
				}
				}
				catch
				{
					// Any exception during the tests makes the object count as a match.
					return true; // better return true if there is a problem
				}
				// No branch accepted the object, including FTComponent types that none of the
				// tests above cover.
				return false; // no suiting objet found --> no object returned

			}

			return true;
		}

		/// <summary>
		/// Removes all mechanical connectors from the components of the circuit.
		/// </summary>
		public void _f202d_()
		{
			try
			{
				foreach (FTComponent comp in this.Components)
				{
					// Mechanical connectors are gathered first and removed afterwards, so comp is
					// not changed while it is being enumerated.
					List<FTConnector> mechanical = new List<FTConnector>();
					foreach (FTConnector con in comp)
						if (con._f1d51_ == FTObject.MediumType.Mechanical)
							mechanical.Add(con);

					foreach (FTConnector con in mechanical)
					{
						// Removal goes through the connector's own component. The ID of each
						// removed connector is also recorded in Components._f2005_.
						con.component._f2ada_(con);
						this.Components._f2005_.Add(con.ID);
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Splits the sheet number into prefix, start number and postfix.
		/// </summary>
		public bool _f202f_(FTProject prj, out int startNumber, out string prefix, out string postfix, out int digits)
		{
			// Defaults are assigned first so every out parameter holds a value even when the
			// method returns false.
			startNumber = 1;
			prefix = "";
			postfix = "";
			digits = 0;

			if (String.IsNullOrEmpty(this._f2106_)) return false;

			try
			{
				// A plain non-negative integer is used directly. "007" gives startNumber 7 and
				// digits 3, while "0" keeps digits 0 because it is one character long. "-3" parses
				// but fails the sign test and goes on to pattern matching.
				if (Int32.TryParse(this._f2106_, out startNumber) && startNumber >= 0)
				{
					if (this._f2106_.Length > 1 && this._f2106_.StartsWith("0")) digits = this._f2106_.Length;
					return true;
				}

				// When the sheet number is not purely numeric, the start number falls back to the
				// project value plus one. That value stays if no pattern below matches.
				startNumber = prj._f32aa_() + 1;

				// Patterns are tried in order, and the last digit run is always the number. "A12b"
				// gives prefix "A", 12, postfix "b". "12-03" fails the first pattern because it
				// has two digit runs; the second gives prefix "12-", 3 and digits 2. "A1-5" needs
				// the third pattern and gives prefix "A1-", 5.
				string[] patterns = new string[]
				{
					@"^(?<pre>[^\d]*)(?<d>\d+)(?<post>[^\d]*)$",
					@"^(?<pre>\d+[^\d]+)(?<d>\d+)(?<post>[^\d]*)$",
					@"^(?<pre>[^\d]+\d+[^\d]+)(?<d>\d+)(?<post>[^\d]*)$"
				};

				foreach (string pattern in patterns)
				{
					Match match = Regex.Match(this._f2106_, pattern);
					// All three groups are named, so they are numbered 1 to 3 in order of
					// appearance, plus group 0 for the whole match.
					if (match.Success && match.Groups.Count == 4)
					{
						string number = match.Groups[2].ToString();
						prefix = match.Groups[1].ToString();
						// A digit run too large for Int32 makes Parse throw. The catch below then
						// returns false, with prefix already assigned and startNumber still
						// holding the project-based value.
						startNumber = Int32.Parse(number);
						postfix = match.Groups[3].ToString();
						if (number.Length > 1 && number.StartsWith("0")) digits = number.Length;
						return true;
					}
				}
			}
			catch { }

			return false;
		}

		public string _f110c_;
		public string _f110e_;
		public string _f110d_;
		public FTUnitLength _f211a_;
		private int UndoLevel;

		public FTComponent[] _f11f2_()
		{
			{
				try
				{
					// The list is created lazily. The method returns null, never an empty array,
					// when no cross reference object qualifies.
					ComponentList<FTComponent> list = null;
					foreach (FTComponent comp in this.Components)
						if (comp.is_cross_reference_object)
						{
							if (list == null) list = new ComponentList<FTComponent>();

							// Only cross reference objects that group at least two children, or
							// that carry a text box, are returned.
							if (comp.GroupChildren != null && comp.GroupChildren.Count >= 2) list.Add(comp);
							else if (comp.GraphProps.text_box != null) list.Add(comp);
						}

					if (list != null && list.Count > 0) return list.ToArray();
				}
				catch { }
			}
			return null;
		}

		public FTComponent[] _f11f2_(string label)
		{
			{
				try
				{
					// Same selection as the overload without parameters, limited to components
					// whose _f26c8_ equals label. The string == comparison is ordinal and
					// case-sensitive.
					ComponentList<FTComponent> list = new ComponentList<FTComponent>();
					foreach (FTComponent comp in this.Components)
						if (comp.is_cross_reference_object && comp._f26c8_ == label)
						{
							if (list == null) list = new ComponentList<FTComponent>();

							if (comp.GroupChildren != null && comp.GroupChildren.Count >= 2) list.Add(comp);
							else if (comp.GraphProps.text_box != null) list.Add(comp);
						}

					if (list != null && list.Count > 0) return list.ToArray();
				}
				catch { }
			}
			return null;
		}

		/// <summary>
		/// returns filename
		/// </summary>
		/// <returns></returns>
		public static string _f2030_(string descr)
		{
			try
			{
				// Each character that is invalid in a file name, and each space, becomes '_'.
				// ChangeExtension then replaces whatever follows the last dot. Example: "Plan
				// A/B.old" becomes "Plan_A_B.old" and then "Plan_A_B.circ". A null descr throws
				// inside the try, and null is returned.
				char[] inv = System.IO.Path.GetInvalidFileNameChars();
				foreach (char c in inv)
					descr = descr.Replace(c, '_');

				descr = descr.Replace(' ', '_');

				descr = System.IO.Path.ChangeExtension(descr, ".circ");
			}
			catch { }
			return descr;
		}

		public ComponentLibrary _f808_;

		public bool _f124e_;
		public int _f1568_;
        private FTCircuit._s16_[] directedPairs;
        public bool _f1246_;

		private FTCircuit._c102_ pending_undo_data;
		public long _f2118_;
        public bool _f211b_;
        
		public List<FTComponent.ComponentAttribute> _f2ad1_;

        public List<FTComponent> _f2031_(ComponentFilter types)
		{
			// Returns an empty list, never null, when nothing matches. An exception leaves the
			// components collected so far in the list.
			List<FTComponent> result = new List<FTComponent>();

			try
			{
				// collect components according to list
				foreach (FTComponent comp in this.Components)
					if ((types & ComponentFilter.MainComponents) == ComponentFilter.MainComponents && comp._f26ba_)
						result.Add(comp);
					else if ((types & ComponentFilter.SecondarySymbols) == ComponentFilter.SecondarySymbols && comp._f26bb_)
						result.Add(comp);
					else if ((types & ComponentFilter.SubComponents) == ComponentFilter.SubComponents && comp._f26bc_)
						result.Add(comp);
					else if ((types & ComponentFilter.TerminalStrips) == ComponentFilter.TerminalStrips && comp.objectType == FTObject.ObjectType.TerminalStrip)
						result.Add(comp);
					else if ((types & ComponentFilter.Terminals) == ComponentFilter.Terminals && comp.objectType == FTObject.ObjectType.Terminal)
						result.Add(comp);
					else if ((types & ComponentFilter.Cables) == ComponentFilter.Cables && comp.objectType == FTObject.ObjectType._e139_)
						result.Add(comp);
					else if ((types & ComponentFilter.CrossReferences) == ComponentFilter.CrossReferences && (comp.is_cross_reference_object || !string.IsNullOrEmpty(comp._f26c8_)))
						result.Add(comp);
					else if ((types & ComponentFilter.Interruptions) == ComponentFilter.Interruptions && comp._f26ca_)
						result.Add(comp);
			}
			catch
			{
			}

			return result;
		}

		public int _f203f_()
		{
			// Stays 0 when no component has a table setting with positive values, so 0 is also the
			// result for an empty circuit.
			int max = 0;

			foreach (FTComponent comp in this.Components)
			{
				// Each component has its own try, so one broken table does not stop the scan of
				// the others.
				try
				{
					// check parts list
					if (comp.objectType == FTObject.ObjectType._ea6_
						&& comp.GraphProps.text_box != null
						&& comp.GraphProps.text_box.PartsListSettings != null
						)
					{
						if (comp.GraphProps.text_box.PartsListSettings._f1b18_ > 0 && comp.GraphProps.text_box.PartsListSettings.ColumnCount > 0)
						{
                            int real_max;
							// This computes ceil(ColumnCount / _f1b18_) - 1, the zero-based index
							// of the last chunk. ColumnCount 25 with _f1b18_ 10 gives 25/10 = 2
							// with remainder 5, so 2 stays. ColumnCount 20 gives 2 with remainder
							// 0, so it becomes 1.
							real_max = comp.GraphProps.text_box.PartsListSettings.ColumnCount / comp.GraphProps.text_box.PartsListSettings._f1b18_;
							if ((comp.GraphProps.text_box.PartsListSettings.ColumnCount % comp.GraphProps.text_box.PartsListSettings._f1b18_) == 0) real_max--;

							if (real_max > max) 
								max = real_max;
						}
					}
					else if (comp.objectType == FTObject.ObjectType.Table
						&& comp.GraphProps.text_box != null
						&& comp.GraphProps.text_box.ConnectionList != null
						)
					{
						if (comp.GraphProps.text_box.ConnectionList._f1b18_ > 0 && comp.GraphProps.text_box.ConnectionList.ColumnCount > 0)
						{
							int real_max;
							real_max = comp.GraphProps.text_box.ConnectionList.ColumnCount / comp.GraphProps.text_box.ConnectionList._f1b18_;
							if ((comp.GraphProps.text_box.ConnectionList.ColumnCount % comp.GraphProps.text_box.ConnectionList._f1b18_) == 0) real_max--;

							if (real_max > max)
								max = real_max;
						}
					}
					else if (comp.objectType == FTObject.ObjectType.Table
						&& comp.GraphProps.text_box != null
						&& comp.GraphProps.text_box.CableList != null
						)
					{
						if (comp.GraphProps.text_box.CableList._f1b18_ > 0 && comp.GraphProps.text_box.CableList.ColumnCount > 0)
						{
							int real_max;
							real_max = comp.GraphProps.text_box.CableList.ColumnCount / comp.GraphProps.text_box.CableList._f1b18_;
							if ((comp.GraphProps.text_box.CableList.ColumnCount % comp.GraphProps.text_box.CableList._f1b18_) == 0) real_max--;

							if (real_max > max)
								max = real_max;
						}
					}
					else if (comp.objectType == FTObject.ObjectType.Table
						&& comp.GraphProps.text_box != null
						&& comp.GraphProps.text_box.CableMap != null
						)
					{
						if (comp.GraphProps.text_box.CableMap._f1b18_ > 0 && comp.GraphProps.text_box.CableMap.ColumnCount > 0)
						{
							int real_max;
							real_max = comp.GraphProps.text_box.CableMap.ColumnCount / comp.GraphProps.text_box.CableMap._f1b18_;
							if ((comp.GraphProps.text_box.CableMap.ColumnCount % comp.GraphProps.text_box.CableMap._f1b18_) == 0) real_max--;

							if (real_max > max)
								max = real_max;
						}
					}
					else if (comp.objectType == FTObject.ObjectType.Table
						&& comp.GraphProps.text_box != null
						&& comp.GraphProps.text_box.TerminalAssignmentDiagram != null
						)
					{
						if (comp.GraphProps.text_box.TerminalAssignmentDiagram._f1b18_ > 0 && comp.GraphProps.text_box.TerminalAssignmentDiagram.ColumnCount > 0)
						{
							int real_max;
							real_max = comp.GraphProps.text_box.TerminalAssignmentDiagram.ColumnCount / comp.GraphProps.text_box.TerminalAssignmentDiagram._f1b18_;
							if ((comp.GraphProps.text_box.TerminalAssignmentDiagram.ColumnCount % comp.GraphProps.text_box.TerminalAssignmentDiagram._f1b18_) == 0) real_max--;

							if (real_max > max)
								max = real_max;
						}
					}
					else if (comp.objectType == FTObject.ObjectType.Table
						&& comp.GraphProps.text_box != null
						&& comp.GraphProps.text_box._f2770_ != null
						)
					{
						if (comp.GraphProps.text_box._f2770_._f1b18_ > 0 && comp.GraphProps.text_box._f2770_.ColumnCount > 0)
						{
							int real_max;
							real_max = comp.GraphProps.text_box._f2770_.ColumnCount / comp.GraphProps.text_box._f2770_._f1b18_;
							if ((comp.GraphProps.text_box._f2770_.ColumnCount % comp.GraphProps.text_box._f2770_._f1b18_) == 0) real_max--;

							if (real_max > max)
								max = real_max;
						}
					}
					else if (comp.objectType == FTObject.ObjectType.Table 
						&& comp.GraphProps.text_box != null 
						&& comp.GraphProps.text_box._f276f_ != null 
						&& comp.GraphProps.text_box._f276f_._f1b18_ > 0 && comp.GraphProps.text_box._f276f_.ColumnCount > 0)
					{
						// count pages of table
						int real_max = comp.GraphProps.text_box._f276f_.ColumnCount / comp.GraphProps.text_box._f276f_._f1b18_;
						if ((comp.GraphProps.text_box._f276f_.ColumnCount % comp.GraphProps.text_box._f276f_._f1b18_) == 0) real_max--;
							
						try
						{
							// When the table can compute export start rows, their count minus one
							// replaces the arithmetic estimate above.
							Table2D table = comp.GraphProps.text_box._f276f_._f2092_;
							int[] startRows = table.CalculateStartRowsForExportOf(comp.GraphProps.text_box._f276f_._f1b18_);
							if (startRows != null && startRows.Length > 0)
								real_max = startRows.Length - 1;
						}
						catch
						{
							// exception might occur if table size does not match count of object
						}

						if (real_max > max)
							max = real_max;
					}
				}
				catch
				{ }
			}

			return max;
		}

		/// <summary>
		/// Collects the potential components of the circuit, grouped by their potential name.
		/// </summary>
		public Dictionary<string, List<FTComponent>> GetPotentialComps()
		{
			// The lock is taken on the circuit instance, the same object that _f2043_ locks while
			// it frees a strip slot.
			lock (this)
			{
				try
				{
					Dictionary<string, List<FTComponent>> result = null;
					foreach (FTComponent comp in this.Components)
						if (comp.objectType == FTObject.ObjectType._e133_ && comp._f26ca_)
						{
							string potential = comp._f2650_(FTConst._f2f92_);
							if (!String.IsNullOrEmpty(potential))
							{
								if (result == null) result = new Dictionary<string, List<FTComponent>>();

								List<FTComponent> list;
								if (!result.TryGetValue(potential, out list))
								{
									list = new List<FTComponent>(1);
									result.Add(potential, list);
								}

								// A component is listed once per key even if it is reached twice.
								// Keys use the default case-sensitive string comparer.
								if (!list.Contains(comp)) list.Add(comp);
							}
						}

					// Returns null instead of an empty dictionary, and also returns null after any
					// exception, discarding partial results.
					if (result != null && result.Count > 0) return result;
				}
				catch { }

				return null;
			}
		}

        /// <summary>
        /// Updates list of position of terminals in terminal strips.
        /// </summary>
        /// <param name="stripId">Terminal strip identifier</param>
        /// <param name="term"></param>
        /// <param name="prj"></param>
        public void _f2043_(string stripId, FTComponent term, FTProject prj, double designationFontSize, double labelFontSize,
                            bool incrementDesignation, string designation, bool showDesignation, bool showLabel)
        {
            // Slot bookkeeping runs only when the strip ID actually changes. The text box handling
            // below runs on every call.
            if (term.Terminal._f2a81_ != stripId)
            {
                term.Terminal._f2a81_ = stripId;
                FTCircuit terminalCircuit = this;
                // The old strip is looked up in this circuit first. The project-wide search runs
                // only when the project tree confirms that this circuit belongs to it, and it
                // reports which circuit holds the strip.
                FTComponent oldStrip = terminalCircuit._f21d7_(term.ID);
                if (oldStrip == null && prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(terminalCircuit))
                    oldStrip = prj._f21d7_(term.ID, out terminalCircuit);

                if (oldStrip != null && terminalCircuit != null)
                {
                    lock (terminalCircuit)
                    {
                        // The counter is incremented before the comparison, so the slot position
                        // is one-based. Freeing the third slot sets its designation to "3", clears
                        // the terminal ID and _f95_, and sets _f2a87_.
                        int index = 0;
                        foreach (FTComponent._c13b_._c13c_ slot in oldStrip.TerminalStrip.terminals)
                        {
                            index++;
                            if (slot._f7c_ == term.ID)
                            {
                                slot._f7c_ = 0;
                                slot._f2a87_ = true;
                                slot._f95_ = null;
                                slot._f2a86_ = index.ToString();
                                break;
                            }
                        }
                    }
                }

                FTCircuit stripCircuit = this;
                // The new strip is searched the same way: locally first, then across the project,
                // and stripCircuit follows the circuit where it was found.
                FTComponent strip = stripCircuit._f1596_(stripId, prj);
                if (strip == null && prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(stripCircuit))
                    strip = prj._f1596_(stripId, out stripCircuit);
                if (strip != null && stripCircuit != null)
                {
                    // A negative result means the strip offered no slot. In that case the position
                    // and slot data are left unchanged.
                    int pos = strip.TerminalStrip._f2a89_(term.Terminal);
                    if (pos >= 0)
                    {
                        // The slot index is zero-based and the terminal position is one-based:
                        // slot 4 gives position 5.
                        term.Terminal.position = pos + 1;
                        if (incrementDesignation == false)
                        {
                            // An empty slot designation is first filled with the position, so slot
                            // 4 yields designation "5". The terminal then takes the slot's
                            // designation.
                            if (String.IsNullOrEmpty(strip.TerminalStrip.terminals[pos]._f2a86_))
                                strip.TerminalStrip.terminals[pos]._f2a86_ = term.Terminal.position.ToString();
                            term.Terminal.designation = strip.TerminalStrip.terminals[pos]._f2a86_;
                        }
                        // The slot is then marked occupied by this terminal's ID.
                        strip.TerminalStrip.terminals[pos]._f2a87_ = false;
                        strip.TerminalStrip.terminals[pos]._f7c_ = term.ID;
                    }

                    if (incrementDesignation)
                    {
                        // The lazy first group makes the last digit run the one incremented:
                        // "X1-09" becomes "X1-10", and "X9" becomes "X10". Designation without
                        // digits stays as is.
                        Match match = Regex.Match(designation, @"^(.*?)(\d+)(\D*)$");
                        int designationNumber;
                        if (match.Success && match.Groups.Count > 2 &&
                            Int32.TryParse(match.Groups[2].ToString(), out designationNumber))
                            designation = match.Groups[1].ToString() + (designationNumber + 1) + match.Groups[3].ToString();
                        term.Terminal.designation = designation;
                    }

                    // The changed flag is set on the circuit that holds the new strip, which may
                    // be a different circuit from this one.
                    stripCircuit.SetChangedFlag();
                }

            } // if changed termnal

            // Rotations up to 45, from 270, or between 135 and 225 count as bottom_or_top. For
            // example 180 does and 90 does not, and this choice sets the text placement below.
            bool bottom_or_top = term.GraphProps.rotation <= 45 || term.GraphProps.rotation >= 270;
            bottom_or_top = bottom_or_top || (term.GraphProps.rotation >= 135 && term.GraphProps.rotation <= 225);


            try
            {
                // The designation attribute is written even when the text is hidden, so the
                // attribute always matches the terminal designation.
                FTComponent.ComponentAttribute attr = term.SetAttribute(FTConst._f2f8a_, term.Terminal.designation, "");

                if (showDesignation)
                {
                    // search for existing textbox
                    FTComponent text = term._f2651_(FTConst._f2f8a_);

                    if (text == null)
                    {
                        // A text box is created only once. Later calls find it through _f2651_
                        // because it is registered under the same key at _f262b_.
                        text = new FTComponent(FTObject.ObjectType.Text, term._f2a23_);

                        FTComponent.ComponentGraphics.HorizontalAlign hAlign = FTComponent.ComponentGraphics.HorizontalAlign.Left;
                        FTComponent.ComponentGraphics.VerticalAlign vAlign = FTComponent.ComponentGraphics.VerticalAlign.Bottom;

                        if (bottom_or_top)
                        {
                            // The origin comes from term._f2670_ and is then shifted by fixed
                            // offsets. The non-bottom_or_top case also centers the text
                            // horizontally.
                            text.GraphProps.origin = term._f2670_(1, 0, 0, 0, 0, 1);
                            text.GraphProps.origin.Offset(-2, -6);
                        }
                        else
                        {
                            text.GraphProps.origin = term._f2670_(0.5, 0, 0, 0, 0, -1);
                            hAlign = FTComponent.ComponentGraphics.HorizontalAlign.Center;
                            vAlign = FTComponent.ComponentGraphics.VerticalAlign.Bottom;

                            text.GraphProps.origin.Offset(-15, -10);
                        }

                        text.GraphProps.extent.Width = 10;
                        text.GraphProps.extent.Height = 10;

                        text.GraphProps.layer = term.GraphProps.layer;

                        // The constructor's initial line is replaced below by the terminal
                        // designation, so only the font, alignment and type given here persist.
                        text.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(new String[] { term.designation + FTConst._f2f8b_}, "Arial",
                            designationFontSize, FontStyle.Regular, 0, Color.Black, hAlign, vAlign, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
                                                        
                    }
                    else
                        text.GraphProps.visible = true;

                    // The text is linked to the attribute's ID and its line is refreshed on every
                    // call, replacing any earlier link.
                    text.GraphProps.text_box._f276c_ = new long[] { attr.ID };
                    text.GraphProps.text_box.Lines = new string[] { term.Terminal.designation };

                    // The Contains check keeps repeated calls from adding the same text object to
                    // Components twice.
                    if (!this.Components.Contains(text))
                        this.Components.Add(text);

                    term._f262b_(FTConst._f2f8a_, text);

                    text.GraphProps._f2740_(); // update Graphics
                }
                else
                {
                    // Hiding, rather than deleting, keeps the text box and its position for when
                    // it is shown again.
                    FTComponent text = term._f2651_(FTConst._f2f8a_);
                    if (text != null)
                        text.GraphProps.visible = false;
                }
            }
            catch { }
            // The label block has its own try, so a failure in the designation block does not skip
            // it. It mirrors that block using _f2f8c_ and Terminal._f2a83_.
            try
            {
                FTComponent.ComponentAttribute attr = term.SetAttribute(FTConst._f2f8c_, term.Terminal._f2a83_, "");

                if (showLabel)
                {
                    // search for existing textbox
                    FTComponent text = term._f2651_(FTConst._f2f8c_);

                    if (text == null)
                    {
                        text = new FTComponent(FTObject.ObjectType.Text, term._f2a23_);

                        FTComponent.ComponentGraphics.HorizontalAlign hAlign = FTComponent.ComponentGraphics.HorizontalAlign.Right;
                        FTComponent.ComponentGraphics.VerticalAlign vAlign = FTComponent.ComponentGraphics.VerticalAlign.Top;

                        if (bottom_or_top)
                        {
                            text.GraphProps.origin = term._f2670_(0, 0, -10, 0, 0, 1);
                            text.GraphProps.origin.Offset(-5, 0);
                        }
                        else
                        {
                            text.GraphProps.origin = term._f2670_(0.5, 1, 0, 10, 0, 1);
                            hAlign = FTComponent.ComponentGraphics.HorizontalAlign.Center;
                            vAlign = FTComponent.ComponentGraphics.VerticalAlign.Top;

                            text.GraphProps.origin.Offset(-5, -5);
                        }

                        text.GraphProps.extent.Width = 10;
                        text.GraphProps.extent.Height = 10;

                        text.GraphProps.layer = term.GraphProps.layer;

                        text.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox(new String[] { term.designation + FTConst._f2f8d_}, "Arial",
                            labelFontSize, FontStyle.Regular, 0, Color.Black, hAlign, vAlign, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
                    }
                    else
                        text.GraphProps.visible = true;

                    text.GraphProps.text_box._f276c_ = new long[] { attr.ID };
                    text.GraphProps.text_box.Lines = new string[] { term.Terminal._f2a83_ };

                    if (!this.Components.Contains(text))
                        this.Components.Add(text);

                    term._f262b_(FTConst._f2f8c_, text);

                    text.GraphProps._f2740_(); // update Graphics
                }
                else
                {
                    FTComponent text = term._f2651_(FTConst._f2f8c_);
                    if (text != null)
                        text.GraphProps.visible = false;
                }
            }
            catch { }
        }

        public static FTComponent[] _fb58_(long[] links, FTCircuit circ, FTProject prj)
		{
			// The result keeps the order of links. IDs found neither in circ nor in the project
			// are skipped, and null is returned when none resolve.
			if (links == null) return null;

			try
			{
				ComponentList<FTComponent> list = new ComponentList<FTComponent>();

				foreach (long link in links)
				{
					FTComponent comp = circ._f3e2_(link);
					FTCircuit found;
					if (comp == null && prj != null) comp = prj._f3e2_(link, out found);

					if (comp != null)
						list.Add(comp);
				}

				return list.Count > 0 ? list.ToArray() : null;
			}
			catch { }

			return null;
		}

        public static FTComponent[] _fb58_(string link, FTCircuit circ, FTProject prj)
		{
			try
			{
				if (prj != null)
				{
					ComponentList<FTComponent> list = new ComponentList<FTComponent>();
                    FTProject._c1cd_ refs;
                    FTObject._c127_ refLists;
					// References are collected for the whole project. The list for this link is
					// stored under the link text with FTConst._f2f84_ appended.
					prj.CollectReferences(circ, out refs, out refLists, true, true, true, true, true, false, false);

					List<FTObject.ObjectReference> referenced = (List<FTObject.ObjectReference>)refLists[link + FTConst._f2f84_];
					if (referenced != null && referenced.Count > 0)
					{
						foreach (FTObject.ObjectReference reference in referenced)
						{
							FTCircuit found = circ;
							// Each referenced ID is resolved in circ first, then across the
							// project. Unresolved references are dropped.
							FTComponent comp = circ._f3e2_(reference._f4fb_);

							if (comp == null) comp = prj._f3e2_(reference._f4fb_, out found);

							if (comp != null) list.Add(comp);
						}
					}

					// Without a project this overload always returns null, since references are
					// only collected through prj.
					return list.Count > 0 ? list.ToArray() : null;
				}
			}
			catch {}
			
			return null;
		}

		public static FTConnector[] _f2053_(FTComponent comp, FTConnector con, TelriBex.ConnectionKnowledgeBase kb)
		{
			// Wraps the component and the connector's own component into an array and asks for
			// partners of that connector ID.
			FTComponent[] components = new FTComponent[]{comp, con.component};
			return _f2053_(components, con.ID, kb);
		}

		public static FTConnector[] _f2053_(FTComponent[] comps, long connectorId, TelriBex.ConnectionKnowledgeBase kb)
		{
			try
			{
				if (comps == null) return null;

				if (kb != null)
				{
					FTFileIO writer = new FTFileIO(null);
					// The components are serialized into a memory stream, which is rewound to
					// position 0 so the knowledge base reads it from the start.
					MemoryStream mems = writer._f3866_(comps, null);
					
					mems.Position = 0;
					TelriBex.ProjectKnowledgeBase dt = new TelriBex.ProjectKnowledgeBase();

					// Only an initialization result of 0 leads to a query. Any other value ends in
					// a null return.
					if (dt.intitialize(mems) == 0)
					{
						long[] connected = dt.GetConnectableConnectors(connectorId, kb);
						if (connected != null && connected.Length > 0)
						{
							// The returned IDs are mapped back to connector objects of the given
							// components. IDs that belong to none of them are left out.
							Dictionary<long, FTConnector> found = new Dictionary<long, FTConnector>();

							foreach (FTComponent comp in comps)
								foreach (FTConnector con in comp)
									found.Add(con.ID, con);

							List<FTConnector> list = new List<FTConnector>();

							foreach (long link in connected)
								if (found.ContainsKey(link)) list.Add(found[link]);

							if (list.Count > 0) return list.ToArray();
						}
					}
				}
			}
			catch { }
			
			return null;
		}

		public FTConnector[] _f2053_(FTConnector con, TelriBex.ConnectionKnowledgeBase kb)
		{
			try
			{
				if (con != null)
				{
					// Passes every component of this circuit, so partners are searched across the
					// whole circuit.
					return _f2053_(this.Components.ToArray(), con.ID, kb);
				}
			}
			catch { }

			return null;
		}

		public FTComponent _f2055_(FTObject.MediumType domain, double x, double y, double rot, FTComponent parent)
		{
			try
			{
                // create component
                FTComponent comp = new FTComponent(FTObject.ObjectType.Terminal, parent);
				// The new terminal gets empty terminal data and a model name derived from its
				// object type and the medium.
				comp.Terminal = new FTComponent._c13a_();
				comp._f261a_.MoName = FTObject._f26af_(comp.objectType, domain);
				comp._f64d_ = false;

				// draw symbol
				FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] lines = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive[3];
				double lineWidth = SharedResources._f252d_;

				// round terminal symbol
				lines[0]._f27b2_(new PointD(0,0), 4, lineWidth, Color.Black, Color.Transparent,
					LineStyle.STY_STDLINE, true);
				
				// term connector to positive side
                lines[1].AddLine(0, 4, 0, 12, lineWidth, Color.Black, LineStyle.STY_STDLINE,
					LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);

				// term connector to negative side
                lines[2].AddLine(0, -4, 0, -12, lineWidth, Color.Black, LineStyle.STY_STDLINE,
					LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE);

				comp.GraphProps.AddPrimitives(lines, 0);
				comp.GraphProps.extent = new SizeD(12,24);

				// With rotation 0 the symbol is centered on (x, y) using half of the 12 by 24
				// extent. Any other rotation value uses the swapped half sizes 12 and 6.
				if (rot == 0) comp.GraphProps.origin = new PointD(x - 6, y - 12);
				else comp.GraphProps.origin = new PointD(x - 12, y - 6);
				comp.GraphProps.rotation = rot;

				FTConnector con = new FTConnector(domain);
				FTConnector con2 = new FTConnector(domain);

				// Connectors need a graphics layer. A "connectors" layer is added only when the
				// component has none.
				if (comp.GraphProps.Layers.Length < 1) comp.GraphProps.AddLayer("connectors");

				comp.AddConnector(comp.GraphProps.Layers[0], con);
				comp.AddConnector(comp.GraphProps.Layers[0], con2);

                // The terminal is added to the circuit before the connector data below is filled
                // in.
                Components.Add(comp);

				if (this._f808_ != null)
				{
					// Connector library data is assigned only when a component library is present,
					// with index 0 for the first connector and 1 for the second.
					con._f2b08_ = _f2147_(domain, 0);
					con2._f2b08_ = _f2147_(domain, 1);
				}

				// The connectors sit at the outer ends of the two lines, 12 units below and above
				// the symbol center.
				con.GraphProps._f2af3_ = new PointD(0, -12);
				con2.GraphProps._f2af3_ = new PointD(0, 12);
				con.GraphProps.extent = con2.GraphProps.extent = new SizeD(10, 10);

				return comp;
			}
			catch { }

			return null;
		}

		public static Dictionary<long,FTComponent> GetLogoBoxComponents(FTCircuit.ComponentList<FTComponent> comps)
		{
			// Never returns null. Components with the _f37f_ or _f380_ flag are keyed by ID, and a
			// duplicate ID throws inside the try, leaving the entries added so far.
			Dictionary<long, FTComponent> result = new Dictionary<long, FTComponent>();
			try
			{
				foreach (FTComponent comp in comps)
					if (comp._f37f_ || comp._f380_)
						result.Add(comp.ID, comp);
			}
			catch { }

			return result;
		}
	} // class
}
