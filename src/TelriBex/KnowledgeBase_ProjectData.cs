using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace TelriBex
{
   /// <summary>Contains the connectors and components and finds permitted connections. Does not correspond with the geometry in the drawing
   /// because not the whole site has to be in the drawing. The components of the drawn geometry
   /// are stored in a object of Site.</summary>
   public class ProjectKnowledgeBase
   {
      /// <summary>The hashtable that contains the connectors with the same designation.</summary>
      public Hashtable hashKnowledge
      { get { return nodeIndex; } }
      /// <summary>Returns a list with all the components inside a site.</summary>
      public List<Component> Components
      { get { return components; } }
      /// <summary>Stores all components and connectors of a project by their unique ID.</summary>
      Hashtable dictAllComponents = new Hashtable(1000);
      /// <summary>Component list.</summary>
      List<Component> components = new List<Component>(1000);
      /// <summary>Stores all connectors grouped by their designation.</summary>
      Hashtable nodeIndex = new Hashtable(1000);
      /// <summary>
      /// Groups the project's connectors by connector type; used to find candidate partners for one
      /// element.
      /// </summary>
      Hashtable connIndex = new Hashtable(1000);

      /// <summary>Default constructor.</summary>
      public ProjectKnowledgeBase()
      {
      }


      /// <summary>Method to initialize with permitted connections provided by a XML file.</summary>
      /// <param name="filename">File path.</param>
      /// <returns>0 when succeeded, any else when failed.</returns>
      public int intitialize(string filename)
      {
         int error = 0;
         FileStream fs = null;
         try
         {
            fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            // Failures here show up either as a nonzero return from the stream overload or as -1
            // from an exception, for example a missing file.
            error = intitialize(fs);
            fs.Close();
            fs = null;
         }
         catch { error = -1; }
         finally { if ( fs != null ) fs.Close(); }
         return error;
      }

      /// <summary>Method to initialize with permitted connections provided by a stream.</summary>
      /// <param name="stream">A stream object.</param>
      /// <returns>0 when succeeded, any else when failed.</returns>
      public int intitialize(Stream stream)
      {
         int error = 0;
         XmlReader reader = null;
         try
         {
            reader = XmlReader.Create(stream);
            error = parseRootNode(reader);
         }
         catch { error = -1; }
         finally { if ( reader != null ) reader.Close(); }
         // Sorting happens only after a full successful parse, so each designation group is in a
         // stable order that relies on Connector's own comparison.
         if ( error == 0 )
         { //all connectors can be sorted
            foreach ( System.Collections.DictionaryEntry item in nodeIndex )
               ((List<Connector>)item.Value).Sort();
         }
         return error;
      }

      /// <summary>Method tests a to use a specific component type by requesting
      /// if the available permitted links are sufficient for the required number of connectors.</summary>
      /// <param name="kb">Reference.</param>
      /// <param name="connectors">Available connectors.</param>
      /// <returns>0 when succeeded, any else when failed.</returns>
      private static int canUseComponent(ConnectionKnowledgeBase kb, List<Connector> connectors)
      {
         // The check succeeds only for a permitted connection in which every connector of the
         // group appears, so its counter must equal the group size.
         int toTest = connectors.Count;
         int[] connTypesCounter = new int[kb.connectionCount];
         int[] connectorsCounter = new int[kb.connectorTypeCount];

         //count how many links for each connector
         foreach (Connector connector in connectors)
         {
            List<Connection> permittedConns = (List<Connection>)kb.hashKnowledge[connector.type];
            if (permittedConns != null)
               foreach (Connection permittedConn in permittedConns)
                  connTypesCounter[permittedConn.Index]++;
         }

         //search for specific connections with the exact number of connectors
         foreach (Connector connector in connectors)
         {
            List<Connection> permittedConns = (List<Connection>)kb.hashKnowledge[connector.type];
            if (permittedConns == null)
               continue;
            foreach (Connection permittedConn in permittedConns)
            {
               bool found = false;
               if (connTypesCounter[permittedConn.Index] == toTest)
               { //we could have some connection
                  Array.Clear(connectorsCounter, 0, connectorsCounter.Length);
                  int numberConnetors = connectors.Count;
                  int count2 = permittedConn.Connectors.Length;
                  // h is not reset for each j, so the group's connectors must match the
                  // connection's connectors in the same order; a match for an earlier connector is
                  // not searched again.
                  int h = 0;
                  for (int j = 0;j < numberConnetors;j++)
                  {//for all the connectors
                     Connector connx = connectors[j];
                     found = false;
                     Connector conny;
                     do
                     {
                        conny = permittedConn.Connectors[h];
                        if ( conny.type == connx.type )
                        {
                           found = true;
                           break;
                        }
                        h++;
                     } while ( h < count2 );
                     if (!found) //not found the specific connector type in this connection
                        break;
                     else
                        connectorsCounter[conny.Index]++;
                  }
                  { //check whether the connection was found for all wanted connectors
                     if (found)
                     {
                        found = true;//this connection type can be used
                        foreach (Connector connection in permittedConn.Connectors)
                           if (connectorsCounter[connection.Index] > connection.maximum)
                           { found = false; break; }
                        if (found) 
                           return 0;
                     }
                  }
               }
            }
         }
         return -1;
      }

      /// <summary>Method to determine the permitted components in the actual drawing, which are not present in the drawing.</summary>
      /// <param name="kb">Reference.</param>
      /// <returns>Null when failed, else the unique IDs of permitted elements.</returns>
      public long[] GetUnusableConnectors(ConnectionKnowledgeBase kb)
      {
         try
         {
            List<long> results = new List<long>();
            foreach( System.Collections.DictionaryEntry item in nodeIndex )
            {
               string designation = (string)item.Key;
               // Connectors with an empty designation were grouped under "" and are not checked as
               // one node.
               if ( designation == "" ) //those do not have a unique designation, leave them away
                  continue;
               List<Connector> connectors = (List<Connector>)item.Value;
               // Every connector of a group that fits no permitted connection is reported, not
               // just one per group.
               if ( canUseComponent( kb, connectors) < 0 )
                  foreach ( Connector connector in connectors )
                     results.Add( connector.UniqueId );
            }
            return results.ToArray();
         }
         catch {}
         // Any exception gives null so callers can tell a failure from an empty result.
         return null;
      }
      /// <summary>Method to determine the permitted components in the actual drawing which are not unique.</summary>
      /// <param name="kb">Reference.</param>
      /// <returns>Null when failed, else the unique IDs of permitted elements.</returns>
      public long[] GetNonUniqueComponents(ConnectionKnowledgeBase kb)
      {//for all components, but leave secondary ones (connections and reactors) out
         try
         {
            List<long> results = new List<long>();
            //make a list of nodes with components present in the drawing, select the non-unique ones
            Hashtable nodesAndComponents = new Hashtable(10000);
            foreach ( Component component in Components )
               if ((component.Designation != "") && (!component.isSecondary) )
               { // designation is unique (empty strings possible)
                  object o = nodesAndComponents[component.Designation];
                  if (o == null)
                     nodesAndComponents[component.Designation] = component;
                  else
                     if  (o.GetType() == typeof(Component)) //Only two node the same?
                  {
                     List < string > oUp = (List<string>)kb.componentsConnections[component.type];
                     Component c = (Component)o;
                     List < string > cUp = (List<string>)kb.componentsConnections[c.type];
                     // Two components may share a designation only when both types belong to the
                     // same component-connection group, which is checked by comparing list
                     // references.
                     if ( ( oUp == null ) || ( cUp == null ) || ( oUp != cUp ) )
                     {
                        results.Add(((Component)o).UniqueId);
                        results.Add(component.UniqueId);
                        nodesAndComponents[component.Designation] = 1;// the value does not matter, just needed to reduce memory
                     }
                  }
                  else
                     results.Add( component.UniqueId );
               }
            return results.ToArray();
         }
         catch {}
         return null;
      }

      /// <summary>Method to determine the available permitted components from the connector/graphical element with a given unique ID.</summary>
      /// <param name="connectorId">The element ID.</param>
      /// <param name="kb">Reference.</param>
      /// <returns>Null when failed, else the unique IDs of permitted elements.</returns>
      public long[] GetConnectableConnectors(long connectorId, ConnectionKnowledgeBase kb)
      {
         try
         {
            List<long> results = new List<long>();
            object o = dictAllComponents[connectorId];
            // Only connector ids give results; a component id or an unknown id returns null.
            if (( o == null ) || (o.GetType() != typeof(Connector)) )
               return null;
            Connector connector = (Connector)o;
            string type = connector.type;
            List<Connection> permittedConns = (List<Connection>)kb.hashKnowledge[ type ];
            if ( permittedConns == null )
               return results.ToArray();

            foreach (Connection con in permittedConns)
            {
               foreach (Connector connection in con.Connectors)
               { //the connector is displayed already ... the maximum > 1 says that it may have more than one connection
                  //... for those just look for others
                  if ((connection.type == type) && (connection.maximum == 1))
                     continue;
                  List<Connector> tmp = (List<Connector>)connIndex[connection.type];
                  if (tmp != null)
                     foreach (Connector connection2 in tmp)
                        if ( (connection2.UniqueId != connectorId) && (!results.Contains(connection2.UniqueId)))
                           results.Add(connection2.UniqueId);
               }
            }
            return results.ToArray();
         }
         catch {}
         return null;
      }

      /// <summary>Method to parse the root XML node.</summary>
      /// <param name="reader">XML reader.</param>
      /// <returns>0 when succeeded, any else when failed.</returns>
      private int parseRootNode(XmlReader reader)
      {
         int error = 0;
         int depth = reader.Depth;
         while (reader.Read())
         {
            // The depth is taken before the first Read, at the starting node, so the matching end
            // element ends the parse with success.
            if ((reader.NodeType == System.Xml.XmlNodeType.EndElement) && (depth == reader.Depth))
               return 0;
            if ((reader.NodeType == System.Xml.XmlNodeType.Element) && (reader.Name == "component"))
            {
               error = processComponent(reader);
               if (error != 0)
                  return error;
            }
         }
         return -1;
      }

      /// <summary>Method for parsing the component element.</summary>
      /// <param name="reader">XML reader.</param>
      /// <returns>0 when succeeded, any else when failed.</returns>
      private int processComponent(XmlReader reader)
      {
         int error = 0;
         string s;
         s = reader.GetAttribute("type");
         if (s == null)
            return -1;
         string type = s;
         Component component = null;
         s = reader.GetAttribute("internal-ID");
         if (s != null)
         {
            // A component without internal-ID fails the whole parse; components are only added
            // once the id is known.
            component = new Component(type, Tools.parseLong(s));
            components.Add(component);
         }
         else
            return -1;
         // Components and connectors share this table, so a connector with the same id as a
         // component replaces it.
         dictAllComponents[component.UniqueId] = component;
         //is-secondary-element
         s = reader.GetAttribute("is-secondary-element");
         // Only the exact lowercase text "true" marks a component as secondary.
         if ("true" == s)
            component.isSecondary = true;
         s = reader.GetAttribute("designation");
         if (s != null) component.Designation = s;
         if (reader.IsEmptyElement) return 0;
         int depth = reader.Depth;
         while (reader.Read())
         {
            if ((reader.NodeType == System.Xml.XmlNodeType.EndElement) && (depth == reader.Depth))
               return 0;
            if ((reader.NodeType == System.Xml.XmlNodeType.Element) && (reader.Name == "connector"))
            {
               error = processConnector(reader, ref component);
               if (error != 0)
                  return error;
            }
         }
         return -1;
      }

      /// <summary>Method for parsing the connector element of a component.</summary>
      /// <param name="reader">XML reader.</param>
      /// <param name="comp">Reference pointer to the component to use this connector for.</param>
      /// <returns>0 when succeeded, any else when failed.</returns>
      private int processConnector(XmlReader reader, ref Component comp)
      {
         //default values
         string designation = comp.Designation;
         string type = comp.type;
         //overwrite
         string s;
         s = reader.GetAttribute("type");
         // Without its own type the connector takes the component's type.
         if (s != null) type = s;
         if (type == null)
            return -1;

         Connector connector = new Connector(type);
         s = reader.GetAttribute("internal-ID");
         if (s != null)
            connector.UniqueId = Tools.parseLong(s);
         else
            return -1;
         // The connector is registered in the id, type and designation indexes before its end
         // element is checked, so it stays there if parsing fails later.
         dictAllComponents[connector.UniqueId] = connector;
         List<Connector> allConnectors = (List<Connector>)connIndex[type];
         if (allConnectors == null)
         {
            allConnectors = new List<Connector>();
            connIndex[type] = allConnectors;
         }
         allConnectors.Add(connector);
         s = reader.GetAttribute("designation");
         if (s != null)
            designation = s;
         //default value of empty string
         if (designation == null)
            designation = "";
         connector.Designation = designation;
         comp.addConnector(connector);
         connector.myParent = comp;
         List<Connector> connList = (List<Connector>)nodeIndex[designation];
         if (connList == null)
         {
            connList = new List<Connector>();
            nodeIndex[designation] = connList;
         }
         connList.Add(connector);
         if (reader.IsEmptyElement) return 0;
         int depth = reader.Depth;
         while (reader.Read())
            if ((reader.NodeType == System.Xml.XmlNodeType.EndElement) && (depth == reader.Depth))
               return 0;
         return -1;
      }
   }
}
