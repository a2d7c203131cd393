/*
 * Exposes a terminal strip component to the flex list and lists its terminals as
 * TerminalToFlexListAdapter children. GetAllSubObjectsOf answers only queries for the Terminal
 * class. It walks the strip's own terminal entries and matches each one against a static index
 * built by GetTerminals, which maps a component ID to that terminal component and the circuit it
 * sits in. The index is shared by all instances and shows the circuits as they were when it was
 * built, until ClearTerminals resets it.
 */
using System;
using System.Collections.Generic;
using ValdeVan.EvviVan.FlexList.Base;
using GalriVia;

namespace ValdeVan.EvviVan.FlexList.Adapter
{
	public class TerminalStripToFlexListAdapter : FTComponentToFlexListAdapter
	{
		/// <summary>
		/// Pairs a terminal component with the circuit it was found in, so a child adapter can be
		/// given that circuit.
		/// </summary>
		protected class TerminalEntry
		{
			public FTComponent Component
			{
				get;
				set;
			}

			public FTCircuit Circuit
			{
				get;
				set;
			}

			public TerminalEntry()
			{
			}
		}

		/// <summary>
		/// Shared terminal index keyed by component ID, kept until ClearTerminals clears it.
		/// </summary>
		protected static Dictionary<long, TerminalEntry> m_Terminals;

        /// <summary>
        /// Forces creation of the object class of this adapter (see FlexListAdapterBase.Initialize).
        /// </summary>
        public static FlexListObjectClass CreateConnectableObjectClass()
        {
            return FlexListAdapterBase.ObjectClasses.TerminalStrip;
        }

        public override FlexListObjectClass ObjectClass => FlexListAdapterBase.ObjectClasses.TerminalStrip;

	    public TerminalStripToFlexListAdapter(FTProject parentProject, FTCircuit parentCircuit, FTComponent component)
			: base(parentProject, parentCircuit, component)
		{
		}

		public TerminalStripToFlexListAdapter(FTProject parentProject, FTComponent component)
			: base(parentProject, component)
		{
		}

		public override IEnumerable<IFlexListObject> GetAllSubObjectsOf(FlexListObjectClassQuery selectParam)
		{
			// A null component, a null query, an empty class name or any class other than Terminal
			// yields no children; the class name comparison ignores case.
			if (Component != null && selectParam != null && !string.IsNullOrEmpty(selectParam.ObjectClass) && selectParam.ObjectClass.Equals(FlexListAdapterBase.ObjectClasses.Terminal.Name, StringComparison.OrdinalIgnoreCase))
			{
				Dictionary<long, TerminalEntry> terminals = GetTerminals();
				if (terminals != null)
				{
					FTComponent._c13b_._c13c_[] terminals2 = Component.TerminalStrip.terminals;
					foreach (FTComponent._c13b_._c13c_ tC in terminals2)
					{
						TerminalEntry cTerminal;
						// An entry found in the index gets its circuit; an entry missing from it
						// still yields a child, built from the entry's _f2a86_ value with no
						// circuit.
						if (terminals.TryGetValue(tC._f7c_, out cTerminal))
						{
							yield return new TerminalToFlexListAdapter(ParentProject, cTerminal.Circuit, Component, cTerminal.Component);
						}
						else
						{
							yield return new TerminalToFlexListAdapter(ParentProject, null, Component, tC._f2a86_);
						}
					}
				}
			}
		}

		public override IEnumerable<FlexListObjectClass> GetSupportedSubClasses()
		{
			yield return FlexListAdapterBase.ObjectClasses.Terminal;
		}

		protected Dictionary<long, TerminalEntry> GetTerminals()
		{
			try
			{
				// The index is built only once. Whichever instance calls first decides which
				// circuits are scanned: its project's circuits if it has a project, otherwise its
				// single parent circuit.
				if (m_Terminals != null)
				{
					return m_Terminals;
				}
				m_Terminals = new Dictionary<long, TerminalEntry>();
				List<FTCircuit> list = new List<FTCircuit>();
				if (ParentProject != null)
				{
					list.AddRange(ParentProject._f32a5_());
				}
				else if (ParentCircuit != null)
				{
					list.Add(ParentCircuit);
				}
				foreach (FTCircuit item in list)
				{
					foreach (FTComponent item2 in item._f2031_(ComponentFilter.Terminals))
					{
						// When two circuits hold a component with the same ID, the entry from the
						// first circuit scanned is kept.
						if (!m_Terminals.ContainsKey(item2.ID))
						{
							m_Terminals.Add(item2.ID, new TerminalEntry
							{
								Circuit = item,
								Component = item2
							});
						}
					}
				}
			}
			catch (Exception ex)
			{
			}
			// If scanning throws, the map keeps whatever was added before the failure and stays as
			// the cache.
			return m_Terminals;
		}

		public static void ClearTerminals()
		{
			// The next GetTerminals call rebuilds the index from the circuits of the instance that
			// calls it.
			m_Terminals = null;
		}
	}
}
