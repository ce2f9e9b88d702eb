using Sage.AOF;
using Sage.Data.AOF;
using System.Data;

namespace Sage.Business.CRE
{
    /// <summary>
    /// Updates a database table from a DataTable using the given command group and command name.
    /// </summary>
    [AgentInput("DataAccessor,CommandGroup,CommandName,DataTable", "Sage.Data.AOF.DataAccessor,System.String,System.String,System.Data.DataTable")]
    public class UpdateTableAgent : Sage.AOF.Agent
    {
        /// <summary>
        /// All four inputs are read without a presence check, so each must be supplied; unlike
        /// ReadTableAgent, CommandGroup is not optional.
        /// </summary>
        protected override void OnActivate()
        {
            DataAccessor dataAccessor = (DataAccessor)workingSet.GetValue("DataAccessor");
            string commandGroup = (string)workingSet.GetValue("CommandGroup");
            string commandName = (string)workingSet.GetValue("CommandName");
            DataTable dataTable = (DataTable)workingSet.GetValue("DataTable");

            dataAccessor.UpdateFromDataTable(commandGroup, commandName, dataTable);
        }
    }
}
