/*
 * Reads one table's move settings from an XML configuration node: its name, primary-key columns,
 * skip flags, source and destination commands, related tables, and its validate, transform and
 * describe agents. Most values are re-read from the XML on each access. The two command nodes are
 * found once in the constructor, and the three agents are loaded on first use and then cached.
 * Agents are built by loading a named assembly and creating a named type, and each related table
 * is wrapped in a RelatedTableMetaData that uses the source command type.
 */
using System;
using System.Reflection;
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
   /// </summary>
   internal class TableMetaData
   {
      /// <summary>
      /// Selects which command node CommandGroup and CommandName read. Any value other than Source
      /// reads the destination node.
      /// </summary>
      public enum CommandType
      {
         Source,
         Destination
      }

      public TableMetaData(XmlNode tableNode, string sourceCommandType, string destinationCommandType)
      {
         _tableNode = tableNode;
         _sourceCommandType = sourceCommandType;

         // Command nodes are matched by their Type attribute under Commands. A missing match
         // leaves the field null, and CommandGroup or CommandName for that side then throws.
         _destinationCommandNode = tableNode.SelectSingleNode(String.Format("Commands/Command[@Type='{0}']", destinationCommandType));

         // Reading the skip flags here requires a Commands child. Without one, the getters throw
         // during construction.
         bool skipInsert = SkipInsert;

         _sourceCommandNode = tableNode.SelectSingleNode(String.Format("Commands/Command[@Type='{0}']", sourceCommandType));

         bool skipDelete = SkipDelete;
      }

      public string TableName
      {
         get
         {
            return _tableNode.Attributes["ID"].Value;
         }
      }

      public string[] PrimaryKeyColumns
      {
         get
         {
            // Requires a PrimaryKey child. Column names come back in document order, and
            // DataSetHelper uses that order for both the key columns and the Find values.
            XmlNode tableNode = _tableNode.SelectSingleNode("PrimaryKey");
            XmlNodeList nodeList = tableNode.SelectNodes("Column");

            string[] columnNames = new string[nodeList.Count];
            for (int i = 0; i < nodeList.Count; ++i)
            {
               XmlNode currentNode = nodeList[i];
               columnNames[i] = currentNode.Attributes["Name"].Value;
            }
            return columnNames;
         }
      }

      public bool SkipDelete
      {
         get
         {
            bool skipDelete = false;
            XmlNode commandsNode = _tableNode.SelectSingleNode("Commands");
            // A missing attribute means false. Convert.ToBoolean accepts True or False in any case
            // and throws a FormatException on other text.
            if (commandsNode.Attributes["SkipDelete"] != null)
            {
               skipDelete = Convert.ToBoolean(_tableNode.SelectSingleNode("Commands").Attributes["SkipDelete"].Value);
            }
            return skipDelete;
         }
      }

      public bool SkipInsert
      {
         get
         {
            bool skipInsert = false;
            XmlNode commandsNode = _tableNode.SelectSingleNode("Commands");
            if (commandsNode.Attributes["SkipInsert"] != null)
            {
               skipInsert = Convert.ToBoolean(_tableNode.SelectSingleNode("Commands").Attributes["SkipInsert"].Value);
            }
            return skipInsert;
         }
      }

      //------------------------------------------------------------
      public IAgent Validator
      {
         get
         {
            // Caches the agent once it is created, as Transformer and Descriptor also do. With no
            // ValidateAgent node, CreateAgent returns null, so the lookup repeats on each access.
            if (_validator == null)
            {
               XmlNode node = _tableNode.SelectSingleNode("ValidateAgent");
               _validator = TableMetaData.CreateAgent(node);
            }

            return _validator;
         }
      }

      //------------------------------------------------------------
      public IAgent Transformer
      {
         get
         {
            if (_transformer == null)
            {
               XmlNode node = _tableNode.SelectSingleNode("TransformAgent");
               _transformer = TableMetaData.CreateAgent(node);
            }

            return _transformer;
         }
      }

      //------------------------------------------------------------
      public IAgent Descriptor
      {
         get
         {
            if (_descriptor == null)
            {
               XmlNode node = _tableNode.SelectSingleNode("DescriptionAgent");
               _descriptor = TableMetaData.CreateAgent(node);
            }

            return _descriptor;
         }
      }

      //------------------------------------------------------------
      public string CommandGroup(TableMetaData.CommandType type)
      {
         // Only Source reads the source node, and every other value falls through to the
         // destination node.
         if (type == CommandType.Source)
         {
            return _sourceCommandNode.Attributes["CommandGroup"].Value;
         }

         return _destinationCommandNode.Attributes["CommandGroup"].Value;
      }

      //------------------------------------------------------------
      public string CommandName(TableMetaData.CommandType type)
      {
         if (type == CommandType.Source)
         {
            return _sourceCommandNode.Attributes["CommandName"].Value;
         }

         return _destinationCommandNode.Attributes["CommandName"].Value;
      }

      //------------------------------------------------------------
      public int NumberOfRelatedTables()
      {
         // Retrieve a list of RelatedTable records that exist underneath the RelatedTables node.  These
         // represent the first generation of items related to the currently read record.

         XmlNode relatedTablesNode = _tableNode.SelectSingleNode("RelatedTables");

         // With no RelatedTables node the count is zero, so callers looping up to this count never
         // call GetRelatedTable.
         if (relatedTablesNode != null)
         {
            XmlNodeList relatedTableNodes = relatedTablesNode.SelectNodes("RelatedTable");

            if (relatedTableNodes != null)
            {
               return relatedTableNodes.Count;
            }
         }

         return 0;
      }

      //------------------------------------------------------------
      public static IAgent CreateAgent(XmlNode node)
      {
         IAgent agent = null;
         if (node != null)
         {
            // For example, a Codebase that resolves to folder D and an Assembly value F.dll give
            // the path D\F.dll.
            string fileName = string.Format("{0}\\{1}", PathRegistrar.ResolveUrl(node.Attributes["Codebase"].Value), node.Attributes["Assembly"].Value);
            Assembly assembly = Assembly.LoadFrom(fileName);

            string className = node.Attributes["Type"].Value;

            // CreateInstance returns null when the assembly has no such type, and the cast then
            // yields a null agent.
            agent = (IAgent)assembly.CreateInstance(className);
         }
         return agent;
      }

      //------------------------------------------------------------
      public RelatedTableMetaData GetRelatedTable(int index)
      {
         XmlNode relatedTablesNode = _tableNode.SelectSingleNode("RelatedTables");

         if (relatedTablesNode != null)
         {
            XmlNodeList relatedTableNodes = relatedTablesNode.SelectNodes("RelatedTable");
            // An index equal to or above the RelatedTable count throws. NumberOfRelatedTables
            // gives the valid upper bound.
            if (index >= relatedTableNodes.Count)
            {
               throw new ApplicationException("Invalid Index");
            }

            // Related tables are built with the source command type only, and the destination type
            // is not kept.
            RelatedTableMetaData relatedTableMetaData = new RelatedTableMetaData(relatedTableNodes.Item(index), _sourceCommandType);
            return relatedTableMetaData;
         }

         return null;
      }

      private XmlNode _tableNode;
      private IAgent _validator;
      private IAgent _transformer;
      private IAgent _descriptor;
      private XmlNode _destinationCommandNode;
      private XmlNode _sourceCommandNode;
      /// <summary>
      /// Kept only to construct related tables in GetRelatedTable.
      /// </summary>
      private string _sourceCommandType = string.Empty;
   }
}
