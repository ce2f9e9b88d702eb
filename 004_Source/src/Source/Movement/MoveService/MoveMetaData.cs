using System;
using System.Xml;
using System.IO;
using System.Data;
using System.Collections;
using System.Reflection;

using Sage.AOF;
using Sage.Data.AOF;
using Sage.Configuration;

namespace Sage.Business.CRE
{
	/// <summary>
	/// This class represents a wrapper around a Move Data Xml document. It exposes information about the source database, and the destination database. It also exposes information about the table on which the Move operation is to be based, and also provides an easy way to get meta data about any table that is going to be involved in the move.
	/// </summary>
	internal class MoveMetaData
	{
		/// <summary>
		/// This flag is static, so every instance shares it. ValidateNode sets it to true before
		/// each validation, and OnValidation clears it on any schema error.
		/// </summary>
		private static bool _isNodeValid = true;
		
		private IMoveData _moveData;
		private XmlDocument _moveDoc;
		/// <summary>
		/// Caches TableMetaData by table name. GetTable fills it on the first successful lookup.
		/// </summary>
		private Hashtable _tableData = new Hashtable();
		private IAgent _cleanupAgent;
		private IAgent _finalCleanupAgent;
		
		/// <summary>
		/// The base constructor for the MoveMetaData class, which takes one parameter, the move data
		/// </summary>
		/// <param name="moveData">The move data holding the Xml document</param>
		public MoveMetaData(IMoveData moveData)
		{
			_moveData = moveData;

			_moveDoc = moveData.DatabaseInformation;
			// Validates the whole document against the embedded schema before any member is used.
			// Any schema error makes construction fail.
			bool isValid = MoveMetaData.ValidateNode( _moveDoc ); 
			if( isValid == false) 
			{ 
				throw new ApplicationException("Invalid Move XML"); 
			} 
		}

		/// <summary>
		/// This method exposes the connection information for the source database
		/// </summary>
		public IConnectionInfo SourceConnection
		{
			get { return _moveData.Source; }
		}

		/// <summary>
		/// This method exposes the connection information for the destination database
		/// </summary>
		public IConnectionInfo DestinationConnection
		{
			get { return _moveData.Destination; }
		}

		/// <summary>
		/// This method exposes the table name, and destination file.
		/// </summary>
		public string TableName
		{
			get { return _moveData.TableID; }

		}

		/// <summary>
		/// This method exposes the command that has to be performed.
		/// </summary>
		public string Command
		{
			get { return _moveData.Command; }

		}

		/// <summary>
		/// This method retrieves the table that is associated with this configuration
		/// </summary>
		public DataTable PrimaryTable
		{
			get { return _moveData.PrimaryTable; }
		}

		public IMoveData MoveData
		{
			get { return _moveData; }
		}

		/// <summary>
		/// This method returns a table that is related to the current table. This is based on the Xml file that is passed to this class.
		/// </summary>
		/// <param name="tableName">The name of the table we want to return.</param>
		public TableMetaData GetTable(string tableName)
		{
			// Returns null when no Table node has a matching ID. Such misses are not cached, so
			// each later call for that name scans the XML again.
			TableMetaData table = (TableMetaData) _tableData[tableName];
			
			if (table == null)
			{
				XmlNode tableNode = FindTableNode(tableName);

				if (tableNode != null)
				{
					table = new TableMetaData(tableNode, _moveData.SourceCommandType, _moveData.DestinationCommandType);
					_tableData.Add(tableName, table);
				}
			}

			return table;
		}

		public IAgent CleanupAgent
		{
			get 
			{
				// Built on first use. When the node is absent, CreateAgent returns null, so the
				// next access looks for the node again.
				if (_cleanupAgent == null)
				{
					// The MoveData element must exist here, or SelectSingleNode is called on null
					// and throws.
					XmlNode node = _moveDoc.SelectSingleNode(XMLConstants.MoveData).SelectSingleNode(XMLConstants.CleanupAgent);
					_cleanupAgent = CreateAgent(node);

				}

				return _cleanupAgent; 
			}
		}

		public IAgent FinalCleanupAgent
		{
			get
			{
				if (_finalCleanupAgent == null)
				{
					XmlNode node = _moveDoc.SelectSingleNode(XMLConstants.MoveData).SelectSingleNode(XMLConstants.FinalCleanupAgent);
					_finalCleanupAgent = CreateAgent(node);

				}

				return _finalCleanupAgent;
			}
		}


		private XmlNode FindTableNode(string tableName)
		{
			XmlNode tableNode = null;
			
			XmlNode databaseNode = _moveDoc.SelectSingleNode(XMLConstants.MoveData).SelectSingleNode(XMLConstants.Database);
			XmlNode tablesNode = databaseNode.SelectSingleNode(XMLConstants.Tables);
			XmlNodeList tableSubNodes = tablesNode.SelectNodes(XMLConstants.Table);
		
			// The first Table node whose ID matches wins. Every node checked before the match
			// needs an ID attribute, or reading Value throws.
			for(int i = 0; i < tableSubNodes.Count; i++)
			{
				XmlNode testNode = tableSubNodes.Item(i);
				if (testNode.Attributes["ID"].Value == tableName)
				{
					tableNode = testNode;
					break;
				}
			}

			return tableNode;
		}

		/// <summary>
		/// This method goes through and makes sure that the schema was successfully passed before we try to use this document.
		/// </summary>
		/// <param name="node">The node to validate against the schema</param>
		private static bool ValidateNode(XmlNode node) 
		{ 
			_isNodeValid = true; 
			Assembly a = Assembly.GetExecutingAssembly(); 
			// This must match the manifest name of the schema embedded in this assembly. If it
			// does not, GetManifestResourceStream returns null.
			string name = "Sage.Business.CRE.Move.xsd"; 
			Stream s = a.GetManifestResourceStream(name); 
			XmlTextReader xtr = new XmlTextReader(s); 
			StringReader sr = new StringReader(node.OuterXml); 
			XmlReader xr = new XmlTextReader(sr); 
			XmlValidatingReader vr = new XmlValidatingReader(xr); 
			vr.ValidationType = ValidationType.Schema; 
			// Passing null lets the schema's own targetNamespace apply.
			vr.Schemas.Add(null, xtr); 
			vr.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(OnValidation); 
			try 
			{ 
				// Reading to the end is what drives the validation. Schema errors go to
				// OnValidation instead of throwing, but malformed XML raises XmlException, which
				// is passed on to the caller.
				while (vr.Read()) 
				{ 
				} 
			} 
			catch (XmlException) 
			{ 
				throw; 
			} 

			xtr.Close(); 
			s.Close(); 
			sr.Close(); 
			xr.Close(); 
			vr.Close(); 
			return _isNodeValid; 
		} 


		/// <summary>
		/// This is just the event handler for the validation
		/// </summary>
		private static void OnValidation(object sender, System.Xml.Schema.ValidationEventArgs args)
		{
			_isNodeValid = false; 
		} 

		private IAgent CreateAgent(XmlNode node)
		{
			IAgent agent = null;

			if (node != null)
			{
				// The assembly path is the resolved codebase directory, a backslash, then the
				// assembly file name. Assembly.CreateInstance returns null when the type is not
				// found. The cast fails if the type does not implement IAgent.
				string codebase  = string.Format(@"{0}\{1}", PathRegistrar.ResolveUrl(node.Attributes[XMLConstants.Codebase].Value), node.Attributes[XMLConstants.Assembly].Value);
				Assembly a = Assembly.LoadFrom(codebase);
				agent = (IAgent)a.CreateInstance(node.Attributes[XMLConstants.Type].Value);
			}

			return agent;
		}

	}
}
