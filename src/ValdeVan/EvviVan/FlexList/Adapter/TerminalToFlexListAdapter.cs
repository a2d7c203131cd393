/*
 * Exposes a single terminal to the flex list. It answers the terminal's position, level and strip,
 * and the components and connectors wired to its internal and external sides, and it forwards
 * longer property names to adapters for those related objects. Related objects are resolved
 * lazily: the strip through the project or circuit, and the two connectors through a static map
 * from connector ID to connector that GetConnectors builds over every component of the reachable
 * circuits. Each instance caches its own strip and connector lookups, while the map is shared by
 * all instances until ClearConnectors resets it. An instance can also be built with only a
 * description, in which case it has no component.
 */
using System;
using System.Collections.Generic;
using ValdeVan.EvviVan.FlexList.Base;
using GalriVia;

namespace ValdeVan.EvviVan.FlexList.Adapter
{
	public class TerminalToFlexListAdapter : FTComponentToFlexListAdapter
	{
		/// <summary>
		/// Shared by every instance and filled once on first use. It goes stale when circuits
		/// change until ClearConnectors clears it.
		/// </summary>
		protected static Dictionary<long, FTConnector> m_Connectors;

		/// <summary>
		/// Holds the result of the internal connector lookup, which may stay null after the search,
		/// so m_InternalConnectorSearched rather than a null check records whether the lookup ran.
		/// </summary>
		protected FTConnector m_InternalConnector;

		protected bool m_InternalConnectorSearched;

		/// <summary>
		/// Same pairing as the internal connector fields, for the external side.
		/// </summary>
		protected FTConnector m_ExternalConnector;

		protected bool m_ExternalConnectorSearched;

		/// <summary>
		/// Set by the first constructor or filled lazily by TerminalStrip; a null result is not
		/// remembered, so the lookup repeats on every access until it finds a strip.
		/// </summary>
		protected FTComponent m_TerminalStrip;

		/// <summary>
		/// Set only by the description-only constructor, and read for Description when there is no
		/// terminal component.
		/// </summary>
		protected string m_DescriptionOfUnplacedTerminal;
	    /// <summary>
	    /// Forces creation of the object class of this adapter (see FlexListAdapterBase.Initialize).
	    /// </summary>
	    public static FlexListObjectClass CreateConnectableObjectClass()
	    {
	        return FlexListAdapterBase.ObjectClasses.Terminal;
	    }

	    public override FlexListObjectClass ObjectClass => FlexListAdapterBase.ObjectClasses.Terminal;

	    public FTComponent TerminalStrip
	    {
	      get
	      {
	        if (m_TerminalStrip != null)
	          return m_TerminalStrip;
	        try
	        {
	          // Looks the strip up by the terminal's _f2a81_ value, through the project if there
	          // is one, otherwise through the parent circuit; the circuit reported by the project
	          // call is discarded, and an exception leaves the value null.
	          if (Component != null && Component.Terminal != null)
	          {
	            if (ParentProject != null)
	            {
	              m_TerminalStrip = ParentProject._f1596_(Component.Terminal._f2a81_, out FTCircuit _);
	            }
	            else
	            {
	              if (ParentCircuit != null)
	                m_TerminalStrip = ParentCircuit._f1596_(Component.Terminal._f2a81_, null);
	            }
	          }
	        }
	        catch (Exception ex)
	        {
	        }
	        return m_TerminalStrip;
	      }
	    }

	    public FTConnector InternalConnector
	    {
	      get
	      {
	        // The lookup runs once per instance, even when it finds nothing or the component is
	        // missing, because the searched flag is set in every case.
	        if (!m_InternalConnectorSearched)
	        {
	          Dictionary<long, FTConnector> dictionary;
	          if (Component != null && Component.Terminal != null)
	          {
	            bool flag = false;
	            // The connector ID _f2630_ is used only if it also appears in the _f2634_ list.
	            // For example, with the list {5, 9} and ID 9 the map is searched for 9, while ID 7
	            // leaves the connector null without touching the map.
	            if (Component.Terminal._f2634_ != null)
	            {
	              foreach (long num in Component.Terminal._f2634_)
	              {
	                if (num == Component.Terminal._f2630_)
	                {
	                  flag = true;
	                  break;
	                }
	              }
	            }
	            if (flag)
	            {
	              dictionary = GetConnectors();
	              // A missing map or a missing key leaves the connector null.
	              if (dictionary == null || !dictionary.TryGetValue(Component.Terminal._f2630_, out m_InternalConnector))
	                m_InternalConnector = null;
	            }
	          }
	          m_InternalConnectorSearched = true;
	        }
	        return m_InternalConnector;
	      }
	    }

	    public FTConnector ExternalConnector
	    {
	      get
	      {
	        if (!m_ExternalConnectorSearched)
	        {
	          Dictionary<long, FTConnector> dictionary;
	          if (Component != null && Component.Terminal != null)
	          {
	            bool flag = false;
	            // Same check as InternalConnector, comparing _f2636_ against the _f263a_ list.
	            if (Component.Terminal._f263a_ != null)
	            {
	              foreach (long num in Component.Terminal._f263a_)
	              {
	                if (num == Component.Terminal._f2636_)
	                {
	                  flag = true;
	                  break;
	                }
	              }
	            }
	            if (flag)
	            {
	              dictionary = GetConnectors();
	              if (dictionary == null || !dictionary.TryGetValue(Component.Terminal._f2636_, out m_ExternalConnector))
	                m_ExternalConnector = null;
	            }
	          }
	          m_ExternalConnectorSearched = true;
	        }
	        return m_ExternalConnector;
	      }
	    }

	    /// <summary>
	    /// Takes the strip directly, so TerminalStrip needs no lookup for the adapters that the
	    /// strip adapter creates.
	    /// </summary>
	    public TerminalToFlexListAdapter(FTProject parentProject, FTCircuit parentCircuit, FTComponent terminalStrip, FTComponent terminal)
			: base(parentProject, parentCircuit, terminal)
		{
			m_TerminalStrip = terminalStrip;
		}

		/// <summary>
		/// Leaves Component null, so GetPropertyValue answers Description from the given text and
		/// returns Empty for every other property.
		/// </summary>
		public TerminalToFlexListAdapter(FTProject parentProject, FTCircuit parentCircuit, FTComponent terminalStrip, string description)
			: base(parentProject, parentCircuit, null)
		{
			m_DescriptionOfUnplacedTerminal = description;
		}

		public override FlexListPropertyValue GetPropertyValue(string propertyName)
		{
			try
			{
				// Names are matched by prefix after normalization, so the order of the branches
				// decides which handler takes a name. Description is checked before the component
				// null check so that description-only adapters still answer it.
				propertyName = FlexListAdapterBase.NormalizePropertyName(propertyName);
				if (string.IsNullOrEmpty(propertyName))
				{
					return FlexListPropertyValue.Empty;
				}
				if (propertyName.StartsWith(FlexListAdapterBase.Properties.Description.Name, StringComparison.OrdinalIgnoreCase))
				{
					if (Component != null && Component.Terminal != null)
					{
						return new FlexListPropertyValue(Component.Terminal.designation, Component.ID);
					}
					return new FlexListPropertyValue(m_DescriptionOfUnplacedTerminal, (TerminalStrip != null) ? TerminalStrip.ID : 0);
				}
				if (Component == null)
				{
					return FlexListPropertyValue.Empty;
				}
				// A component without terminal data is handled as a plain component for every
				// property except Description.
				if (Component.Terminal == null)
				{
					return base.GetPropertyValue(propertyName);
				}
				if (propertyName.StartsWith(FlexListAdapterBase.Properties.Position.Name, StringComparison.OrdinalIgnoreCase))
				{
					return new FlexListPropertyValue(Component.Terminal.position, Component.ID);
				}
				if (propertyName.StartsWith(FlexListAdapterBase.Properties.Level.Name, StringComparison.OrdinalIgnoreCase))
				{
					return new FlexListPropertyValue(Component.Terminal.level, Component.ID);
				}
				if (propertyName.StartsWith(FlexListAdapterBase.Properties.TerminalStrip.Name, StringComparison.OrdinalIgnoreCase))
				{
					// The bare name returns the terminal's own _f2a81_ value. A longer name loses
					// the prefix and the rest is asked of an adapter for the strip, so the
					// TerminalStrip name followed by some property P returns the strip's P.
					if (propertyName.Length == FlexListAdapterBase.Properties.TerminalStrip.Name.Length)
					{
						return new FlexListPropertyValue(Component.Terminal._f2a81_, Component.ID);
					}
					string propertyName2 = propertyName.Substring(FlexListAdapterBase.Properties.TerminalStrip.Name.Length);
					return new TerminalStripToFlexListAdapter(ParentProject, TerminalStrip).GetPropertyValue(propertyName2);
				}
				// The connector branches apply only when the connector and its component exist;
				// otherwise the name falls through to the later checks and finally to the base
				// class.
				if (propertyName.StartsWith(FlexListAdapterBase.Properties.ExternalComponent.Name, StringComparison.OrdinalIgnoreCase) && ExternalConnector != null && ExternalConnector.component != null)
				{
					// With the bare name, a connected terminal reports its _f2a83_ value and any
					// other component reports the designation of its top group parent, tagged with
					// that component's ID. Longer names are forwarded to an adapter for the top
					// group parent.
					if (propertyName.Length == FlexListAdapterBase.Properties.ExternalComponent.Name.Length)
					{
						if (ExternalConnector.component.Terminal != null)
						{
							return new FlexListPropertyValue(ExternalConnector.component.Terminal._f2a83_, ExternalConnector.component.ID);
						}
						return new FlexListPropertyValue(ExternalConnector.component.GetTopGroupParent().designation, ExternalConnector.component.ID);
					}
					string propertyName3 = propertyName.Substring(FlexListAdapterBase.Properties.ExternalComponent.Name.Length);
					return new FTComponentToFlexListAdapter(ParentProject, ExternalConnector.component.GetTopGroupParent()).GetPropertyValue(propertyName3);
				}
				if (propertyName.StartsWith(FlexListAdapterBase.Properties.ExternalConnector.Name, StringComparison.OrdinalIgnoreCase) && ExternalConnector != null && ExternalConnector.component != null)
				{
					// The bare name gives the far terminal's designation when the connector
					// belongs to a terminal, otherwise this terminal's own _f2635_ value, in both
					// cases tagged with the connector's ID. Longer names go to an adapter for the
					// connector itself.
					if (propertyName.Length == FlexListAdapterBase.Properties.ExternalConnector.Name.Length)
					{
						if (ExternalConnector.component.Terminal != null)
						{
							return new FlexListPropertyValue(ExternalConnector.component.Terminal.designation, ExternalConnector.ID);
						}
						return new FlexListPropertyValue(Component.Terminal._f2635_, ExternalConnector.ID);
					}
					string propertyName4 = propertyName.Substring(FlexListAdapterBase.Properties.ExternalConnector.Name.Length);
					return new FTConnectorToFlexListAdapter(ExternalConnector).GetPropertyValue(propertyName4);
				}
				// Mirrors the two external branches for the internal side, with _f262f_ as this
				// terminal's own fallback value.
				if (propertyName.StartsWith(FlexListAdapterBase.Properties.InternalComponent.Name, StringComparison.OrdinalIgnoreCase) && InternalConnector != null && InternalConnector.component != null)
				{
					if (propertyName.Length == FlexListAdapterBase.Properties.InternalComponent.Name.Length)
					{
						if (InternalConnector.component.Terminal != null)
						{
							return new FlexListPropertyValue(InternalConnector.component.Terminal._f2a83_, InternalConnector.component.ID);
						}
						return new FlexListPropertyValue(InternalConnector.component.GetTopGroupParent().designation, InternalConnector.component.ID);
					}
					string propertyName5 = propertyName.Substring(FlexListAdapterBase.Properties.InternalComponent.Name.Length);
					return new FTComponentToFlexListAdapter(ParentProject, InternalConnector.component.GetTopGroupParent()).GetPropertyValue(propertyName5);
				}
				if (propertyName.StartsWith(FlexListAdapterBase.Properties.InternalConnector.Name, StringComparison.OrdinalIgnoreCase) && InternalConnector != null && InternalConnector.component != null)
				{
					if (propertyName.Length == FlexListAdapterBase.Properties.InternalConnector.Name.Length)
					{
						if (InternalConnector.component.Terminal != null)
						{
							return new FlexListPropertyValue(InternalConnector.component.Terminal.designation, InternalConnector.ID);
						}
						return new FlexListPropertyValue(Component.Terminal._f262f_, InternalConnector.ID);
					}
					string propertyName6 = propertyName.Substring(FlexListAdapterBase.Properties.InternalConnector.Name.Length);
					return new FTConnectorToFlexListAdapter(InternalConnector).GetPropertyValue(propertyName6);
				}
				return base.GetPropertyValue(propertyName);
			}
			catch (Exception ex)
			{
			}
			// Any exception while resolving a property yields Empty.
			return FlexListPropertyValue.Empty;
		}

		public override IEnumerable<FlexListProperty> GetSupportedProperties()
		{
			// The seven terminal properties are listed before the inherited ones.
			yield return FlexListAdapterBase.Properties.Position;
			yield return FlexListAdapterBase.Properties.Level;
			yield return FlexListAdapterBase.Properties.TerminalStrip;
			yield return FlexListAdapterBase.Properties.InternalComponent;
			yield return FlexListAdapterBase.Properties.InternalConnector;
			yield return FlexListAdapterBase.Properties.ExternalComponent;
			yield return FlexListAdapterBase.Properties.ExternalConnector;
			IEnumerable<FlexListProperty> supportedProperties = base.GetSupportedProperties();
			foreach (FlexListProperty item in supportedProperties)
			{
				yield return item;
			}
		}

		public override IEnumerable<FlexListObjectClass> GetSupportedSubClasses()
		{
			// Terminals have no child classes.
			yield break;
		}

		protected Dictionary<long, FTConnector> GetConnectors()
		{
			try
			{
				// Whichever instance first calls this decides which circuits the shared map
				// covers.
				if (m_Connectors != null)
				{
					return m_Connectors;
				}
				// The cache is assigned before it is filled and is cleared again if an exception
				// occurs, so a partial map is not kept.
				m_Connectors = new Dictionary<long, FTConnector>();
				// Circuits come from the project when there is one, otherwise only from the parent
				// circuit; with neither, the map stays empty and is still cached.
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
					foreach (FTComponent component in item.Components)
					{
						foreach (FTConnector item2 in component)
						{
							// Assigning through the indexer lets a later connector with the same
							// ID replace an earlier one, so the last one scanned wins.
							m_Connectors[item2.ID] = item2;
						}
					}
				}
			}
			catch (Exception ex)
			{
				m_Connectors = null;
			}
			return m_Connectors;
		}

		public static void ClearConnectors()
		{
			// The next lookup after this rebuilds the map; connectors already cached on existing
			// instances are kept.
			m_Connectors = null;
		}
	}
}
