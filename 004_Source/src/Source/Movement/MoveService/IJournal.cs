using System;
using System.Drawing.Printing;

namespace Sage.Business.CRE
{
	/// <summary>
	/// If a jounalized action succeeds or fails this enum value are set accordingly
	/// </summary>
	public enum JournalStatus
	{
		/// <summary>
		/// Journalized action has not started yet
		/// </summary>
		NotStarted = 0,
		/// <summary>
		/// Journalized action succeeded
		/// </summary>
		SuccessfullyPrinted,
		/// <summary>
		/// Successfully Saved denoting journalized action successed
		/// </summary>
		SuccessfullySaved,
		/// <summary>
		/// Failed To Print
		/// </summary>
		FailedToPrint,
		/// <summary>
		/// Failed To Save
		/// </summary>
		FiledToSave
	}

	/// <summary>
	/// This interface is implemented by Journal class which is used 
	/// to journalize a move. 
	/// </summary>
	public interface IJournal
	{
		/// <summary>
		/// This property holds the printer settings for journalizing.
		/// </summary>
		PrinterSettings Settings
		{
			get;
			set;
		}

		string FilePath
		{
			get;
			set;
		}

		string DataType
		{
			get;
			set;
		}

		/// <summary>
		/// Title of the current journalized move
		/// </summary>
		string Title
		{
			get;
			set;
		}

		/// <summary>
		/// If the move has been criteria driven and criteria is not selecting all records
		/// this property will hold the criteria string
		/// </summary>
		string CriteriaDescription
		{
			get;
			set;
		}

		/// <summary>
		/// This property returns the Journal success/failure status
		/// </summary>
		JournalStatus Status
		{
			// An unassigned JournalStatus defaults to 0, which is NotStarted. The other members
			// take the values 1 to 4 in declaration order, so inserting or reordering members
			// changes their numbers.
			get;
			set;
		}
	}

	/// <summary>
	/// Struct that contains all the constants (XML tags) used while 
	/// parsing the move xml file.
	/// </summary>
	internal struct XMLConstants
	{
		/// <summary>
		/// XML names are case-sensitive, so each value must match the spelling in the move xml file
		/// exactly. Changing a value changes which tag is looked up.
		/// </summary>
		internal const string MoveData = "MoveData";
		internal const string ID = "ID";
		internal const string Source = "Source";
		internal const string Destination = "Destination";
		internal const string ConnectionType = "ConnectionType";
		internal const string UseCurrentConnection = "UseCurrentConnection";
		internal const string DataFolderPath = "DataFolderPath";
		internal const string InitialTable = "InitialTable";
		internal const string Command = "Command";
		internal const string Database = "Database";
		/// <summary>
		/// Tables and Table differ only by the trailing s, as do RelatedTables and RelatedTable, so
		/// check which one a lookup needs.
		/// </summary>
		internal const string Tables = "Tables";
		internal const string Table = "Table";
		internal const string DestCommand = "DestCommand";
		internal const string SourceCommand = "SourceCommand";
		internal const string CommandGroup = "CommandGroup";
		internal const string CommandName = "CommandName";
		internal const string PrimaryKey = "PrimaryKey";
		internal const string Column = "Column";
		internal const string Name = "Name";
		internal const string ValidateAgent = "ValidateAgent";
		internal const string TransformAgent = "TransformAgent";
		internal const string DescriptionAgent = "DescriptionAgent";
		internal const string Codebase = "Codebase";
		internal const string Assembly = "Assembly";
		internal const string Type = "Type";
		internal const string RelatedTables = "RelatedTables";
		internal const string RelatedTable = "RelatedTable"; 
		internal const string Parameter = "Parameter";
		internal const string ParentColumn = "ParentColumn";
		internal const string CleanupAgent = "CleanupAgent";
		internal const string FinalCleanupAgent = "FinalCleanupAgent";
	}
}
