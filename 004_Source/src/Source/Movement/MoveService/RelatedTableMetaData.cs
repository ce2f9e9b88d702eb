using System;
using System.Xml;
using Sage.Configuration;
using Sage.AOF;
using System.Data;

#pragma warning disable 1591

namespace Sage.Business.CRE
{
   /// <summary>
   /// This class exposes information about a single table that will be moved.  Such information includes the name
   /// of the table, the commands used with the table, and any IAgent classes that have been attached to the
   /// table.
   /// 
   /// The construction of this class requires a 'sourceCommandType' string because the class is never used to
   /// represent a destination database related table.
   /// </summary>
   internal class RelatedTableMetaData
   {
      public RelatedTableMetaData(XmlNode tableNode, string sourceCommandType)
      {
         _tableNode = tableNode;
         _tableName = tableNode.Attributes["ID"].Value;

         // Unlike TableMetaData, the Command and CommandAgent nodes sit directly under the table
         // node, not under a Commands node. Either lookup yields null when no node has the given
         // type, and CommandGroup and CommandName then throw on access.
         _tableCommandNode = tableNode.SelectSingleNode(string.Format("Command[@Type='{0}']", sourceCommandType));
         _tableCommandAgentNode = tableNode.SelectSingleNode(string.Format("CommandAgent[@CommandType='{0}']", sourceCommandType));
      }

      public string TableName
      {
         get
         {
            return _tableName;
         }
      }

      public string CommandGroup
      {
         get
         {
            return _tableCommandNode.Attributes["CommandGroup"].Value;
         }
      }

      public string CommandName
      {
         get
         {
            return _tableCommandNode.Attributes["CommandName"].Value;
         }
      }

      public IAgent CommandAgent
      {
         get
         {
            // Created once and cached. It stays null when there is no CommandAgent node, because
            // CreateAgent returns null for a null node.
            if (_commandAgent == null)
            {
               _commandAgent = TableMetaData.CreateAgent(_tableCommandAgentNode);
            }

            return _commandAgent;
         }
      }

      public string OptionalFile
      {
         get
         {
            // An empty result means no file check; SourceFileExists in TableReader treats the
            // empty string as an existing file.
            if (_tableNode.Attributes["SkipTableIfFileDoesNotExist"] != null)
            {
               return _tableNode.Attributes["SkipTableIfFileDoesNotExist"].Value;
            }
            else
            {
               return string.Empty;
            }
         }
      }

      /// <summary>
      /// Builds the command parameters from the columns of the parent row named by the Parameter nodes.
      /// </summary>
      public WorkingSet Parameters(DataRow parentRow)
      {
         // Callers must check ContainsParameters first; a related table with no Parameter nodes
         // throws here.
         if (!ContainsParameters())
         {
            throw new ApplicationException("No parameters exist.");
         }

         if (_parameters == null)
         {
            _parameters = new WorkingSet();

            XmlNodeList paramNodes = _tableCommandNode.SelectNodes("Parameter");

            for (int i = 0; i < paramNodes.Count; ++i)
            {
               XmlNode currentNode = paramNodes.Item(i);
               // Each Parameter node names a column of the parent row whose value becomes the
               // command parameter of the given name.
               object parameterValue = parentRow[currentNode.Attributes["ParentColumn"].Value];
               _parameters.AddValue(currentNode.Attributes["Name"].Value, parameterValue);
            }
         }

         return _parameters;
      }

      /// <summary>
      /// Indicates if the related table has a Command node that has a collection of Parameter nodes.
      /// </summary>
      public bool ContainsParameters()
      {
         XmlNodeList paramNodes = _tableCommandNode.SelectNodes("Parameter");

         if (paramNodes != null && paramNodes.Count > 0)
         {
            return true;
         }

         return false;
      }

      /// <summary>
      /// Indicates if the related table has a CommandAgent.  If specified, the CommandAgent creates a DataTable
      /// that contains the set of rows for the associated table.
      /// </summary>
      public bool UseCommandAgent()
      {
         // When true, the CommandAgent supplies the rows and the Command node's group, name and
         // parameters are not read.
         if (_tableCommandAgentNode != null)
         {
            return true;
         }

         return false;
      }

      private XmlNode _tableNode;
      private XmlNode _tableCommandNode;
      private XmlNode _tableCommandAgentNode;

      private WorkingSet _parameters;

      private IAgent _commandAgent;

      private string _tableName = string.Empty;
   }
}
