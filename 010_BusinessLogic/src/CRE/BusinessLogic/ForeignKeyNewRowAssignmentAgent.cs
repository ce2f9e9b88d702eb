/*
 * Seeds every parent table reached through a foreign key of the activated child table with a
 * FOCUS_ROW extended property, then fills the key columns of each new child row from the DataRow
 * stored under that property. Other code must put the parent's current DataRow there before child
 * rows are created. If any parent's entry is still null, creating a child row throws a
 * DataException. Dispose removes the handler that Activate added.
 */
using System;
using Sage.AOF;
using Sage.Data;
using Sage.Data.AOF;
using System.Data;
using Sage.Diagnostics;
using Sage.Messaging;
using Sage.Business.AOF;


namespace Sage.Business.CRE
{
    /// <summary>
    /// Assigns the parent's focus row key to new rows of a child table.
    /// </summary>
	public class ForeignKeyNewRowAssignmentAgent : IEntityRulesAgent
    {
        #region Class data members
		/// <summary>
		/// Extended property key on each parent table that holds the parent's current DataRow; this
		/// agent only seeds it with null and reads it.
		/// </summary>
		public const string FOCUS_ROW = "FOCUS_ROW";
        public DataTable _childTable;

        #endregion

		#region IEntityRulesAgent implementation
        public void Activate(WorkingSet workingset, System.Data.DataTable table)
        {
			_childTable = table;
			// Seeding happens before subscribing, so the handler always finds the key on each
			// parent; the value stays null until something assigns a focus row.
			AddExtendedPropertytoParents(FOCUS_ROW);
			_childTable.TableNewRow += new DataTableNewRowEventHandler(_childTable_TableNewRow);
        }
        public void Dispose(bool disposing)
        {
			// Removal with a new delegate instance matches on target and method, so this detaches
			// the handler added in Activate.
			if (_childTable != null)
				_childTable.TableNewRow -= new DataTableNewRowEventHandler(_childTable_TableNewRow);
        }
		#endregion

		#region Handlers
        private void _childTable_TableNewRow(object sender, System.Data.DataTableNewRowEventArgs e)
        {
            try
            {
                // Every foreign key of the child table must have a focus row; the first parent
                // lacking one aborts the new row, even if earlier keys were already copied.
                foreach (Constraint c in _childTable.Constraints)
                    {
                    if (c is ForeignKeyConstraint)
                    {
                        ForeignKeyConstraint fk = (ForeignKeyConstraint)c;
						if ((fk.RelatedTable.ExtendedProperties.ContainsKey(FOCUS_ROW)) && (fk.RelatedTable.ExtendedProperties[FOCUS_ROW] != null))
                        {
                            // Only single-column keys are copied, e.g. the child's ParentId gets
                            // the focus row's Id value; keys with more columns are left untouched.
                            if(fk.Columns.GetLength(0)==1)
                                e.Row[fk.Columns[0]] = ((DataRow)fk.RelatedTable.ExtendedProperties[FOCUS_ROW])[fk.RelatedColumns[0]];
                            // else broken (assumes one parent column)
                        }
                        else
                        {
                            // There isn't a focus row
                            // Need to throw an error objecting
							throw new DataException(string.Format("Parent table - {0}, {1} is null.", fk.RelatedTable.TableName, FOCUS_ROW));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The message is logged and the original exception rethrown with its stack, so row
                // creation still fails for the caller.
                ErrorTrace.WriteLine(this, exc.Message);
                throw;
            }
        }

		private void AddExtendedPropertytoParents(string property)
		{
			foreach (Constraint c in _childTable.Constraints)
			{
				if (c is ForeignKeyConstraint)
				{
					ForeignKeyConstraint fk = (ForeignKeyConstraint)c;
					if( ! fk.RelatedTable.ExtendedProperties.ContainsKey(property))
						fk.RelatedTable.ExtendedProperties.Add(property,null );
				}
			}
		}
		#endregion
	}
}
