/*
 * Builds an empty DataTable whose column types come from database metadata and publishes it in the
 * working set when the agent activates. Each setting comes from a static property unless the
 * matching working set key is non-empty and present, in which case the working set value wins.
 * Columns are looked up by name in the source table's metadata, and names with no metadata field
 * are skipped. If a data set name resolves to a non-empty string, the table goes into that data
 * set, reusing one already stored under that name or storing a new one; otherwise the table is
 * stored under its own name.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Specialized;
using Sage.Diagnostics;
using Sage.AOF;
using Sage.Data.MetaData;
using Sage.Data.CRE;
namespace Sage.Business.CRE
{
	/// <summary>
	/// Summary description for MetaDataTableBuilderAgent.
	/// </summary>
	public class MetaDataTableBuilderAgent : Agent
	{
		#region Class data members
		/// <summary>
		/// Created on first use by the MetaDataLoader property.
		/// </summary>
		private MetaDataLoader _metaDataLoader;
		/// <summary>
		/// Each WorkingSet...Key field names a working set entry that, when present, overrides the
		/// matching static value below; an empty key turns the lookup off.
		/// </summary>
		private string _workingSetDataSetNameKey = "";
		private string _workingSetDataTableNameKey = "";
		private string _workingSetSourceTableNameKey = "";
		private string _workingSetColumnsKey = "";

		private string _dataSetName = "";
		private string _dataTableName = "";
		private string _sourceTableName = "";
		private StringCollection _columns = new StringCollection();
		#endregion

		#region Class Constructor
		public MetaDataTableBuilderAgent()
		{
		}
		#endregion

		#region Overrides
		protected override void OnActivate()
		{
			// Do overrides
			string dataTableName = GetDataTableName();
			string sourceTableName = GetSourceTableName();
			StringCollection columns = GetColumns();

			// Checks run on the resolved values, so an empty static name passes if the working set
			// supplies one; the column list must hold at least one name.
			ArgumentValidator.ValidateNonEmptyString(dataTableName, "DataTableName", this.GetType().ToString());
			ArgumentValidator.ValidateNonEmptyString(sourceTableName, "SourceTableName", this.GetType().ToString());
			ArgumentValidator.ValidateMinIntegerValue(columns.Count, "Columns", this.GetType().ToString(), 1);

			DataTable dt = new DataTable(dataTableName);
			IMetaDataTable mdt = this.MetaDataLoader.GetMetaData(sourceTableName,
				MetaDataLoader.ConnectionType.Command);

			// With no metadata the table is still published, but with no columns; a list whose
			// names are all unknown also yields an empty table.
			if (mdt != null)
			{
				IDataField field;

				foreach (string column in columns)
				{
					field = mdt[column];

					if (field != null)
					{
						dt.Columns.Add(column, field.DataType);
					}
				}
			}

			string dataSetName = GetDataSetName();

			if (dataSetName.Length > 0)
			{
				DataSet ds = null;

				// Reusing a stored data set lets several runs add tables to one DataSet; adding a
				// table whose name is already in it makes Tables.Add throw.
				if (base.workingSet.Contains(dataSetName))
				{
					ds = (DataSet)base.workingSet.GetValue(dataSetName);
				}
				else
				{
					ds = new DataSet(dataSetName);
					base.workingSet.AddValue(dataSetName, ds);
				}

				ds.Tables.Add(dt);
			}
			else
			{
				// The table name doubles as its working set key, so readers fetch it by that name.
				base.workingSet.AddValue(dataTableName, dt);
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Example: with DataSetName "A" and WorkingSetDataSetNameKey "K", a working set entry K =
		/// "B" gives "B"; with K absent the result is "A". The entry is cast to string. The three
		/// getters below follow the same rule.
		/// </summary>
		private string GetDataSetName()
		{
			string strValue = DataSetName;

			if ((WorkingSetDataSetNameKey.Length > 0)
				&& base.workingSet.Contains(WorkingSetDataSetNameKey))
			{
				strValue = (string)base.workingSet.GetValue(WorkingSetDataSetNameKey);
			}
			return strValue;
		}

		private string GetDataTableName()
		{
			string strValue = DataTableName;

			if ((WorkingSetDataTableNameKey.Length > 0)
				&& base.workingSet.Contains(WorkingSetDataTableNameKey))
			{
				strValue = (string)base.workingSet.GetValue(WorkingSetDataTableNameKey);
			}
			return strValue;
		}

		private string GetSourceTableName()
		{
			string strValue = SourceTableName;

			if ((WorkingSetSourceTableNameKey.Length > 0)
				&& base.workingSet.Contains(WorkingSetSourceTableNameKey))
			{
				strValue = (string)base.workingSet.GetValue(WorkingSetSourceTableNameKey);
			}
			return strValue;
		}

		/// <summary>
		/// Without an override this returns the Columns collection itself, not a copy.
		/// </summary>
		private StringCollection GetColumns()
		{
			StringCollection value = Columns;

			if ((WorkingSetColumnsKey.Length > 0)
				&& base.workingSet.Contains(WorkingSetColumnsKey))
			{
				value = (StringCollection)base.workingSet.GetValue(WorkingSetColumnsKey);
			}
			return value;
		}

		private MetaDataLoader MetaDataLoader
		{
			get
			{
				if (_metaDataLoader == null)
				{
					_metaDataLoader = new MetaDataLoader();
				}
				return _metaDataLoader;
			}
		}
		#endregion

		#region Class Properties
		[Category("WorkingSet values"), Description("The name of a working set key that has the SourceTableName (the name of the table in the database)")]
		public string WorkingSetSourceTableNameKey
		{
			get { return _workingSetSourceTableNameKey; }
			set { _workingSetSourceTableNameKey = value; }
		}

		[Category("WorkingSet values"), Description("The name of a working set key that has a StringCollection of columns")]
		public string WorkingSetColumnsKey
		{
			get { return _workingSetColumnsKey; }
			set { _workingSetColumnsKey = value; }
		}

		[Category("WorkingSet values"), Description("Optional: the name of a working set key that contains the resulting DataSet name")]
		public string WorkingSetDataSetNameKey
		{
			get { return _workingSetDataSetNameKey; }
			set { _workingSetDataSetNameKey = value; }
		}

		[Category("WorkingSet values"), Description("the name of a working set key that contains the resulting DataTable name")]
		public string WorkingSetDataTableNameKey
		{
			get { return _workingSetDataTableNameKey; }
			set { _workingSetDataTableNameKey = value; }
		}

		[Category("Static values"), Description("the name of the table in the database whose structure is used to create the table")]
		public string SourceTableName
		{
			get { return _sourceTableName; }
			set { _sourceTableName = value; }
		}

		/// <summary>
		/// Get-only; callers fill the list by adding names to the returned collection.
		/// </summary>
		[Category("Static values"), Description("a StringCollection of column names")]
		public StringCollection Columns
		{
			get { return _columns; }
		}

		[Category("Static values"), Description("Optional: the resulting DataSet name")]
		public string DataSetName
		{
			get { return _dataSetName; }
			set { _dataSetName = value; }
		}

		[Category("Static values"), Description("the name of the resulting data table")]
		public string DataTableName
		{
			get { return _dataTableName; }
			set { _dataTableName = value; }
		}
		#endregion
	}
}
