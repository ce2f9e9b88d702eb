using Sage.AOF;
using Sage.Data.AOF;
using System.Data;

namespace Sage.Business.CRE
{
   /// <summary>
   /// Used to read a DataTable from a database.
   /// </summary>
   [AgentInput("DataAccessor,CommandName", "Sage.Data.AOF.DataAccessor,System.String")]
   public class ReadTableAgent : Agent
   {
      /// <summary>
      /// DataAccessor and CommandName are required inputs. CommandGroup and Parameters are
      /// optional, and a missing Parameters is passed on as null. The result is left in the working
      /// set under "DataTable".
      /// </summary>
      protected override void OnActivate()
      {
         // Arguments
         DataAccessor dataAccessor = (DataAccessor)workingSet.GetValue("DataAccessor");
         string commandGroup = null;
         if (workingSet.Contains("CommandGroup"))
         {
            commandGroup = (string)workingSet.GetValue("CommandGroup");
         }
         string commandName = (string)workingSet.GetValue("CommandName");
         WorkingSet parameters = null;
         if (workingSet.Contains("Parameters"))
         {
            parameters = (WorkingSet)workingSet.GetValue("Parameters");
         }

         DataTable table = null;

         // The two-argument overload is taken only when no CommandGroup key was supplied.
         if (commandGroup != null)
         {
            table = dataAccessor.GetDataTable(commandGroup, commandName, parameters);
         }
         else
         {
            // Moving a Contact that is new in version 6.0  requires that data be read from the MasterContact table of an
            // older database.  There is no CommandGroup parameter that was defined, so no need to specify a CommandGroup.
            table = dataAccessor.GetDataTable(commandName, parameters);
         }

         // Interest
         workingSet.AddValue("DataTable", table);
      }
   }
}
