using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace TelriBex
{
   /// <summary>Database of future connectors.</summary>
   /// <remarks>Database for the definition of permitted connections. A look-up table,
   /// with the types of connectors as keywords.
   /// <para>Return information about component types inside a site, that can be connected to the given connector.
   /// This shall allow intelligent connection in a later stage (auto-connetions when a draw tool is selected).</para>
   /// <para>ATTENTION: still experimental.</para></remarks>
   public class ConnectionKnowledgeBase
   {
      /// <summary>Returns the hashtable linking each connector to a list of possible connections.</summary>
      public Hashtable hashKnowledge
      { get { return hashKnowledge_; } }
      /// <summary>Returns the number of permitted connections hosted by this object.</summary>
      public int connectionCount
      { get { return connections; } }
      /// <summary>Returns the current number of defined connector types registered in this object.</summary>
      public int connectorTypeCount
      { get { return connectorTypes; } }
      /// <summary>Holds all connectors with their lists of possible connections.</summary>
      Hashtable hashKnowledge_ = new Hashtable(1000);
      /// <summary>Holds all component types and their possible connections.</summary>
      public Hashtable componentsConnections = new Hashtable(1000);
      /// <summary>Number of connections stored in this knowledge base.</summary>
      int connections = 0;
      /// <summary>Count defined connector types.</summary>
      int connectorTypes = 0;

      /// <summary>Default constructor.</summary>
      public ConnectionKnowledgeBase()
      {
      }


      /// <summary>Method to initialize with permitted connections provided by a file.</summary>
      /// <param name="filename">File path.</param>
      /// <returns>0 when succeeded, any else when failed.</returns>
      public int intitialize(string filename)
      {
         int error = 0;
         FileStream fs = null;
         try
         {
            // Opening the file with FileAccess.Read avoids asking for write access, so a file that
            // is open elsewhere for reading can still be loaded.
            fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            error = intitialize(fs);
            
            // Nulling fs after closing stops the finally block from closing it a second time; if
            // an exception escapes before this, finally still closes the stream.
            fs.Close();
            fs = null;
         }
         catch { error= -1; }
         finally { if ( fs != null ) fs.Close(); }
         return error;
      }

      /// <summary>Method to initialize with permitted connections provided by a stream.</summary>
      /// <param name="stream">Stream object.</param>
      /// <returns>0 when succeeded, any else when failed.</returns>
      public int intitialize(Stream stream)
      {
         int error = 0;
         XmlReader reader = null;
         try
         {
            // The reader is closed in finally, which also closes the stream it wraps, so a
            // caller's stream cannot be reused after this call.
            reader = XmlReader.Create(stream);
            error = parseRootNode(reader);
         }
         catch { error = -1; }
         finally { if ( reader != null ) reader.Close(); }
         return error;
      }

      /// <summary>Method to return a list with unique connector types
      /// that can be connected to one of the connectors of type connectorType.</summary>
      /// <returns>List of connector type identifiers.</returns>
      public string[] getConnectableConnectors_ (string connectorType )
      {
         List<string> results = new List<string>();
         try
         {
            // A connector type absent from the table gives null, not an empty array, so callers
            // can tell an unknown type from a type with no partners.
            List<Connection> connectionsFound = (List<Connection>)hashKnowledge_[connectorType];
            if ( connectionsFound == null )
               return null;
            //check whether the given connector type acts as 'source' connector; if so, only 'target' connectors are returned, else only 'source' connectors
            bool	bHasSourceConnector = false;
            foreach ( Connection connection in connectionsFound )
            {
               for ( int i = 0;i < connection.connectorCount;i++)
               {
                  Connector connectorFound = connection.Connectors[i];
                  if (( connectorType == connectorFound.type ) && connectorFound.isSourceConnector )
                     bHasSourceConnector = true;
               }
            }
            foreach ( Connection connection in connectionsFound )
            {
               for ( int i = 0;i < connection.connectorCount;i++)
               {
                  Connector foundConnector = connection.Connectors[i];
                  // Connectors of the queried type itself are never returned, and each partner
                  // type appears once, in first-seen order.
                  if (( foundConnector.type != connectorType )&&
                     (( bHasSourceConnector && !foundConnector.isSourceConnector ) || ( !bHasSourceConnector && foundConnector.isSourceConnector )) )
                     if ( !results.Contains( foundConnector.type ) )
                        results.Add( foundConnector.type );
               }
            }
         }
         catch {}
         return results.ToArray();
      }

      /// <summary>Method to initialize with permitted connections provided by a XML stream.</summary>
      /// <returns>0 when succeeded, any else when failed.</returns>
      private int parseRootNode(XmlReader reader)
      {
         int error = 0;
         while( !reader.EOF )
         {
            // MoveToContent skips whitespace, comments and processing instructions; for a
            // non-element, one Read moves past it so the loop keeps going.
            if ( reader.MoveToContent() != XmlNodeType.Element )
            { reader.Read(); continue; }
            if ( reader.Name == "section" )
            {
               //call to parse section of properties
               string type = reader.GetAttribute("type");
               // Sections of any other type are not skipped as a whole; the loop steps into them
               // node by node, so a nested permitted-links section is still found.
               if ( type != "permitted-links" )
               {
                  reader.Read();
                  continue;
               }
               //process <section type="permitted-links">
               error = processSectionPermittedLinks(reader);
               // On success the reader already sits on the section's end element, so the next pass
               // of the loop reads past it without another Read here.
               if (error == 0)//inner parsing over
                  continue;
               //some error?
               return error;
            }
            reader.Read();
         }
         return 0;
      }

      /// <summary>Method for parsing permitted-connections.</summary>
      /// <param name="reader">XML reader.</param>
      /// <returns>0 when succeeded, any else when failed.</returns>
      private int processSectionPermittedLinks(XmlReader reader)
      {
         int error = 0;
         // The depth taken on the start element marks the matching end element; reaching it is the
         // only way to return 0.
         int depth = reader.Depth;
         while (reader.Read())
         {
            if ((reader.NodeType == System.Xml.XmlNodeType.EndElement) && (depth == reader.Depth))
               return 0;
            if (reader.NodeType != System.Xml.XmlNodeType.Element)
               continue;
            if (reader.Name == "connection")
            {
               error = processConnection(reader);
               if ( error == 0 )
                  continue;
               return error;
            }
            else if (reader.Name == "component-connection")
            {
               error = processComponentConnection(reader);
               if ( error != 0 ) return error;
            }
         }
         // Running out of input before the section's end element means the XML is truncated, so
         // this counts as a failure.
         return -1;
      }

      /// <summary>Method for parsing components-connections.</summary>
      /// <param name="reader">XML reader.</param>
      /// <returns>0 when succeeded, any else when failed.</returns>
      private int processComponentConnection(XmlReader reader)
      {
         int error = 0;
         int depth = reader.Depth;
         // Every component type listed in one component-connection block shares this same list
         // object, so two types are in the same group exactly when their lists are the same
         // reference.
         List<string> allComponentTypes = new List<string>();
         while (reader.Read())
         {
            if ((reader.NodeType == System.Xml.XmlNodeType.EndElement) && (depth == reader.Depth))
               return 0;
            if (reader.NodeType != System.Xml.XmlNodeType.Element)
               continue;
            if (reader.Name == "component")
            {
               error = processComponent(reader, allComponentTypes);
               if (error != 0)
                  return error;
            }
         }
         return -1;
      }

      /// <summary>Method for parsing the component element.</summary>
      /// <param name="reader">XML reader.</param>
      /// <param name="allComponentTypes">List for all component types to register this connection with.</param>
      /// <returns>0 when succeeded, any else when failed.</returns>
      private int processComponent(XmlReader reader, List<string> allComponentTypes)
      {
          string type = reader.GetAttribute("type");
          if ( (type == null) || (type == "") )
             return -1;
          // A type listed again in another block is left in its first group, because the lookup
          // entry is only set when the type is added.
          if ( !allComponentTypes.Contains( type ))
          {
             allComponentTypes.Add(type);
             componentsConnections[type] = allComponentTypes;
          }
          // An empty element such as <component/> has no end element, so waiting for one would
          // consume siblings and end in failure.
          if ( reader.IsEmptyElement )
             return 0;
          int depth = reader.Depth;
          while ( reader.Read() )
             if ((reader.NodeType == System.Xml.XmlNodeType.EndElement) && (depth == reader.Depth))
                return 0;
          return -1;
      }

      /// <summary>Method for parsing the connection element.</summary>
      /// <param name="reader">XML reader.</param>
      /// <returns>0 when succeeded, any else when failed.</returns>
      private int processConnection(XmlReader reader)
      {
         int error = 0;
         int depth = reader.Depth;
         // The connection number comes from the post-incremented counter, so connections are
         // numbered 0, 1, 2, ... in file order; this index sizes and addresses the per-connection
         // arrays in project data.
         Connection connection = new Connection(connections++);
         List<Connector> connectors = new List<Connector>();
         while (reader.Read())
         {
            if ((reader.NodeType == System.Xml.XmlNodeType.EndElement) && (depth == reader.Depth))
            {
               // The connectors are attached only once the end element is reached; a connection
               // cut off before its end is already in hashKnowledge_ but has no connectors.
               connection.setConnectors(connectors);
               return 0;
            }
            if (reader.NodeType != System.Xml.XmlNodeType.Element)
               continue;
            if (reader.Name == "connector")
            {
               // The connection is registered under each connector's type as that connector is
               // parsed, even if parsing later fails.
               error = processConnector(reader, ref connection, ref connectors);
               if (error != 0) return error;
            }
         }
         return -1;
      }

      /// <summary>Method for parsing the connector element.</summary>
      /// <param name="reader">XML reader.</param>
      /// <param name="connection">The connection for the parsed connector.</param>
      /// <param name="connectors">List of all connectors found for the given connection.</param>
      /// <returns>0 when succeeded, any else when failed.</returns>
      private int processConnector(XmlReader reader, ref Connection connection, ref List<Connector> connectors)
      {
         string s;
         s = reader.GetAttribute("type");
         if (s == null)
            return -1;
         string type=s;
         // Each connector instance gets a unique running index, even when the type repeats, so
         // connectorTypeCount counts connector entries rather than distinct types.
         Connector connector = new Connector(type, connectorTypes++);
         s = reader.GetAttribute("max-num");
         if ( s != null )
            connector.maximum = Tools.parseInteger( s );
         s = reader.GetAttribute("set-instance-attribute");
         if (s != null )
            connector.setAttribute = s;
         s = reader.GetAttribute("source");
         // Only the text "true", in any letter case, marks a source; any other value, or a missing
         // attribute, leaves the default.
         if (( s != null ) && (s.ToLower() == "true"))
               connector.isSourceConnector = true;
         connectors.Add(connector);
         List<Connection> connectionList = (List<Connection>)hashKnowledge_[type];
         if ( connectionList == null )
         {
            connectionList = new List<Connection>();
            hashKnowledge_[type] = connectionList;
         }
         // A connection holding two connectors of the same type is added to that type's list
         // twice.
         connectionList.Add( connection );
         if ( reader.IsEmptyElement )
            return 0;
         int depth = reader.Depth;
         while ( reader.Read() )
            if ((reader.NodeType == System.Xml.XmlNodeType.EndElement) && (depth == reader.Depth))
               return 0;
         return -1;
      }
   }
}
