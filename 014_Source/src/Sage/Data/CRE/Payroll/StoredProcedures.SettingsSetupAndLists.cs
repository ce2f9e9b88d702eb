/*
 * Runs a set of payroll settings and lookup-list stored procedures as static methods that work
 * through an IDataBridge, with no database engine involved. Read methods fill a field list and
 * three empty replacement maps, call ExecuteScan on one table with ReadLockDirty, wrap the
 * returned table in a DataSet, clear its default sort and report its row count. Update methods put
 * the new values into an alias map and a filter map, call ExecuteNonQuery with an empty filter,
 * and return the bridge-filled table or null. The two create methods call CreateFile with a name,
 * a type and zero. No method here reads a field, so calls need no set order, and each method
 * throws StoredProcedureException on a null bridge before doing anything.
 */
namespace Sage.Data.CRE.Payroll {
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Data;
    using Sage.LiveCode.CodeSpace;
    using Sage.Data.CodeSpace;
    using Sage.Data.CRE.Interfaces;
    using Sage.LiveCode.CodeSpace.StoredProcedures;

    public partial class StoredProcedures {

        /// <summary>
        /// Writes HDUETO and HDFROM on PRS_SYSTEM_GL_ENTRY_SETTINGS. The attributes record the call
        /// text, target table and query text that this body reproduces. Both strings are handed on
        /// as given, with no trimming, length or null check in this method.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRIntercompanyAccounts_UPDATE [!String:HDUETO:Default:@HDUETO], [!String:HDFROM:Default:@HDFROM]")]
        [StoredProcedureTableNameAttribute("PRS_SYSTEM_GL_ENTRY_SETTINGS")]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spPRIntercompanyAccounts_UPDATE(@HDUETO String, @HDFROM String) AS UPDATE PRS_SYSTEM_GL_ENTRY_SETTINGS SET    HDUETO=@HDUETO, HDFROM=@HDFROM")]
        [StoredProcedureAliasInformation(new string[] {}, new string[] {}, new string[] {"PRS_SYSTEM_GL_ENTRY_SETTINGS"}, new string[] {"PRS_SYSTEM_GL_ENTRY_SETTINGS"})]
        public static DataTable spPRIntercompanyAccounts_UPDATE(string __paramHDUETO, string __paramHDFROM, IDataBridge dbconnection, out int recordsaffected) {
            // The guard throws before recordsaffected is assigned, which C# permits because the
            // method exits by exception. Callers must catch StoredProcedureException rather than
            // read a count.
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            // ExecuteNonQuery's own out argument overwrites this zero with the bridge's count.
            recordsaffected = 0;
            // Alias keys are the bare column names from the SET clause, so each entry pairs a
            // target column with its new value. A key spelled differently from the column would
            // not line up with it.
            Hashtable __aliasParams = new Hashtable();
            __aliasParams.Add("HDUETO", __paramHDUETO);
            __aliasParams.Add("HDFROM", __paramHDFROM);
            // The same two values are keyed a second time by the C# parameter names with their
            // __param prefix, because ExecuteNonQuery takes filter and alias maps as separate
            // arguments.
            Hashtable __filterParams = new Hashtable();
            __filterParams.Add("__paramHDUETO", __paramHDUETO);
            __filterParams.Add("__paramHDFROM", __paramHDFROM);
            // This empty table is returned only if the bridge gives it at least one column.
            DataTable updtable = new DataTable();
            // The empty filter string matches the attribute's UPDATE, which has no WHERE clause.
            // QueryType.Local is passed on every update in this file.
            dbconnection.ExecuteNonQuery("PRS_SYSTEM_GL_ENTRY_SETTINGS",
                "", __filterParams, __aliasParams, Sage.Data.CRE.Interfaces.QueryType.Local, updtable, out recordsaffected);
            // Column count, not row count, decides the result, so an untouched table yields null.
            // Callers must null-check the return value and use recordsaffected to learn how many
            // rows changed.
            if (updtable.Columns.Count > 0) {
                return updtable;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Reads every column of PRS_SYSTEM_CM_SETTINGS and returns a DataSet whose first table
        /// holds the rows.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRCMSettings ")]
        [StoredProcedureTableNameAttribute("PRS_SYSTEM_CM_SETTINGS")]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spPRCMSettings () AS SELECT * FROM PRS_SYSTEM_CM_SETTINGS")]
        [StoredProcedureColumnsAttribute(new string[] {
                "*"})]
        [StoredProcedureAliasInformation(new string[] {"*"}, new string[] {"*"}, new string[] {"PRS_SYSTEM_CM_SETTINGS"}, new string[] {"PRS_SYSTEM_CM_SETTINGS"})]
        public static DataSet spPRCMSettings(IDataBridge dbconnection, out int recordsaffected) {
            // Same guard as every method here: a null bridge throws before any DataSet is built.
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            DataSet table = new DataSet();
            // Left empty, in line with the * column list in the attributes. The list readers
            // further down fill this collection with explicit column names instead.
            StringCollection __fields = new StringCollection();
            // All three replacement maps stay empty because the query takes no parameters, but
            // ExecuteScan still requires them as arguments.
            Hashtable __replaceFrom = new Hashtable();
            Hashtable __aliasReplaceFrom = new Hashtable();
            Hashtable __evalReplaceFrom = new Hashtable();
            // Zero is the count reported when the scan gives back no table, and it satisfies C#'s
            // rule that an out parameter is assigned before return.
            recordsaffected = 0;
            DataTable dt = null;
            // Empty filter, ReadLockDirty and an empty trailing string: every read in this file
            // calls ExecuteScan this way, changing only the table and field list.
            dt = dbconnection.ExecuteScan("PRS_SYSTEM_CM_SETTINGS", "", __replaceFrom, __aliasReplaceFrom, __fields, __evalReplaceFrom, Sage.Data.CRE.Interfaces.LockAction.ReadLockDirty, "");
            // The scanned table becomes the set's only table, so Tables[0] below refers to dt.
            table.Tables.Add(dt);
            if (dt != null) {
                // An empty Sort clears any sort on the default view, so views bound to it show
                // rows in the order the bridge returned them.
                table.Tables[0].DefaultView.Sort = "";
                // The count is the number of rows read; a scan that returns three rows gives
                // recordsaffected = 3.
                recordsaffected = table.Tables[0].Rows.Count;
            }
            return table;
        }

        /// <summary>
        /// Writes the two boolean flags HVOIDED and HMANUAL on PRS_SYSTEM_CM_SETTINGS. The flow is
        /// the same as spPRIntercompanyAccounts_UPDATE, except that the values are booleans boxed
        /// into the hashtables.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRCMSettings_UPDATE [!Boolean:HVOIDED:Default:@HVOIDED], [!Boolean:HMANUAL:Default:@HMANUAL]")]
        [StoredProcedureTableNameAttribute("PRS_SYSTEM_CM_SETTINGS")]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spPRCMSettings_UPDATE (@HVOIDED System.Boolean,@HMANUAL System.Boolean) AS UPDATE PRS_SYSTEM_CM_SETTINGS SET  HVOIDED=@HVOIDED, HMANUAL=@HMANUAL")]
        [StoredProcedureAliasInformation(new string[] {}, new string[] {}, new string[] {"PRS_SYSTEM_CM_SETTINGS"}, new string[] {"PRS_SYSTEM_CM_SETTINGS"})]
        public static DataTable spPRCMSettings_UPDATE(bool __paramHVOIDED, bool __paramHMANUAL, IDataBridge dbconnection, out int recordsaffected) {
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            recordsaffected = 0;
            // Calling with (true, false) puts HVOIDED = true and HMANUAL = false here.
            Hashtable __aliasParams = new Hashtable();
            __aliasParams.Add("HVOIDED", __paramHVOIDED);
            __aliasParams.Add("HMANUAL", __paramHMANUAL);
            // Both booleans are repeated here under their __param names, as ExecuteNonQuery
            // expects.
            Hashtable __filterParams = new Hashtable();
            __filterParams.Add("__paramHVOIDED", __paramHVOIDED);
            __filterParams.Add("__paramHMANUAL", __paramHMANUAL);
            DataTable updtable = new DataTable();
            // With no filter expression, the update covers whatever rows the bridge holds for this
            // table, as in the attribute's unconditional UPDATE.
            dbconnection.ExecuteNonQuery("PRS_SYSTEM_CM_SETTINGS",
                "", __filterParams, __aliasParams, Sage.Data.CRE.Interfaces.QueryType.Local, updtable, out recordsaffected);
            // Null comes back unless the bridge added columns to updtable; recordsaffected carries
            // the count either way.
            if (updtable.Columns.Count > 0) {
                return updtable;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Reads every column of PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS into a single-table DataSet,
        /// following the same steps as spPRCMSettings.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRBLDistributionControls ")]
        [StoredProcedureColumnsAttribute(new string[] {
                "*"})]
        [StoredProcedureTableNameAttribute("PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS")]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spPRBLDistributionControls () AS SELECT * FROM PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS")]
        [StoredProcedureAliasInformation(new string[] {"*"}, new string[] {"*"}, new string[] {"PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS"}, new string[] {"PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS"})]
        public static DataSet spPRBLDistributionControls(IDataBridge dbconnection, out int recordsaffected) {
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            DataSet table = new DataSet();
            // Empty because the query selects *, so no column names are listed.
            StringCollection __fields = new StringCollection();
            Hashtable __replaceFrom = new Hashtable();
            Hashtable __aliasReplaceFrom = new Hashtable();
            Hashtable __evalReplaceFrom = new Hashtable();
            recordsaffected = 0;
            DataTable dt = null;
            // Same scan call as the other readers; only the table name differs.
            dt = dbconnection.ExecuteScan("PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS", "", __replaceFrom, __aliasReplaceFrom, __fields, __evalReplaceFrom, Sage.Data.CRE.Interfaces.LockAction.ReadLockDirty, "");
            table.Tables.Add(dt);
            if (dt != null) {
                table.Tables[0].DefaultView.Sort = "";
                // Counts rows only when a table came back; otherwise the earlier zero stands.
                recordsaffected = table.Tables[0].Rows.Count;
            }
            return table;
        }

        /// <summary>
        /// Writes three boolean flags on PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS. Every flag is written
        /// on each call, so a caller changing one flag must pass the current values of the other
        /// two.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRBLDistributionControls_UPDATE [!Boolean:BLEMP:Default:@BLEMP], [!Boolean:BLTAX:Default:@BLTAX], [!Boolean:BLFRG:Default:@BLFRG]")]
        [StoredProcedureTableNameAttribute("PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS")]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spPRBLDistributionControls_UPDATE (@BLEMP System.Boolean,@BLTAX System.Boolean,@BLFRG System.Boolean) AS UPDATE PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS SET  BLEMP=@BLEMP, BLTAX=@BLTAX, BLFRG=@BLFRG")]
        [StoredProcedureAliasInformation(new string[] {}, new string[] {}, new string[] {"PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS"}, new string[] {"PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS"})]
        public static DataTable spPRBLDistributionControls_UPDATE(bool __paramBLEMP, bool __paramBLTAX, bool __paramBLFRG, IDataBridge dbconnection, out int recordsaffected) {
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            recordsaffected = 0;
            // Calling with (true, false, true) yields BLEMP = true, BLTAX = false and BLFRG = true
            // in this map.
            Hashtable __aliasParams = new Hashtable();
            __aliasParams.Add("BLEMP", __paramBLEMP);
            __aliasParams.Add("BLTAX", __paramBLTAX);
            __aliasParams.Add("BLFRG", __paramBLFRG);
            // Holds the same three values under __paramBLEMP, __paramBLTAX and __paramBLFRG.
            Hashtable __filterParams = new Hashtable();
            __filterParams.Add("__paramBLEMP", __paramBLEMP);
            __filterParams.Add("__paramBLTAX", __paramBLTAX);
            __filterParams.Add("__paramBLFRG", __paramBLFRG);
            DataTable updtable = new DataTable();
            // Unconditional update with an empty filter, like the other update methods here.
            dbconnection.ExecuteNonQuery("PRS_SYSTEM_BL_DISTRIBUTION_CONTROLS",
                "", __filterParams, __aliasParams, Sage.Data.CRE.Interfaces.QueryType.Local, updtable, out recordsaffected);
            // The return follows the shared rule: the filled table, or null when it has no
            // columns.
            if (updtable.Columns.Count > 0) {
                return updtable;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Reads every column of PRS_SYSTEM_JC_ENTRY_SETTINGS into a single-table DataSet.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRJCEntrySettings ")]
        [StoredProcedureTableNameAttribute("PRS_SYSTEM_JC_ENTRY_SETTINGS")]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spPRJCEntrySettings () AS SELECT * FROM PRS_SYSTEM_JC_ENTRY_SETTINGS")]
        [StoredProcedureColumnsAttribute(new string[] {
                "*"})]
        [StoredProcedureAliasInformation(new string[] {"*"}, new string[] {"*"}, new string[] {"PRS_SYSTEM_JC_ENTRY_SETTINGS"}, new string[] {"PRS_SYSTEM_JC_ENTRY_SETTINGS"})]
        public static DataSet spPRJCEntrySettings(IDataBridge dbconnection, out int recordsaffected) {
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            DataSet table = new DataSet();
            StringCollection __fields = new StringCollection();
            Hashtable __replaceFrom = new Hashtable();
            Hashtable __aliasReplaceFrom = new Hashtable();
            Hashtable __evalReplaceFrom = new Hashtable();
            recordsaffected = 0;
            DataTable dt = null;
            // Same ReadLockDirty scan with an empty filter and no field list.
            dt = dbconnection.ExecuteScan("PRS_SYSTEM_JC_ENTRY_SETTINGS", "", __replaceFrom, __aliasReplaceFrom, __fields, __evalReplaceFrom, Sage.Data.CRE.Interfaces.LockAction.ReadLockDirty, "");
            table.Tables.Add(dt);
            if (dt != null) {
                table.Tables[0].DefaultView.Sort = "";
                // Gives the number of settings rows read, or leaves zero when no table came back.
                recordsaffected = table.Tables[0].Rows.Count;
            }
            return table;
        }

        /// <summary>
        /// Writes four boolean flags on PRS_SYSTEM_JC_ENTRY_SETTINGS. As with the other updates,
        /// all four are written on every call, so partial changes need the current values first.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRJCEntrySettings_UPDATE [!Boolean:HJCEMP:Default:@HJCEMP], [!Boolean:HJCFRG:Default:@HJCFRG], [!Boolean:HJCPAY:Default:@HJCPAY], [!Boolean:HJCIMP:Default:@HJCIMP]")]
        [StoredProcedureTableNameAttribute("PRS_SYSTEM_JC_ENTRY_SETTINGS")]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spPRJCEntrySettings_UPDATE (@HJCEMP System.Boolean,@HJCFRG System.Boolean,@HJCPAY System.Boolean,@HJCIMP System.Boolean) AS UPDATE PRS_SYSTEM_JC_ENTRY_SETTINGS SET  HJCEMP=@HJCEMP, HJCFRG=@HJCFRG, HJCPAY=@HJCPAY, HJCIMP=@HJCIMP")]
        [StoredProcedureAliasInformation(new string[] {}, new string[] {}, new string[] {"PRS_SYSTEM_JC_ENTRY_SETTINGS"}, new string[] {"PRS_SYSTEM_JC_ENTRY_SETTINGS"})]
        public static DataTable spPRJCEntrySettings_UPDATE(bool __paramHJCEMP, bool __paramHJCFRG, bool __paramHJCPAY, bool __paramHJCIMP, IDataBridge dbconnection, out int recordsaffected) {
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            recordsaffected = 0;
            // Keys are HJCEMP, HJCFRG, HJCPAY and HJCIMP, matching the SET clause in the
            // attribute; Hashtable.Add would throw on a repeated key.
            Hashtable __aliasParams = new Hashtable();
            __aliasParams.Add("HJCEMP", __paramHJCEMP);
            __aliasParams.Add("HJCFRG", __paramHJCFRG);
            __aliasParams.Add("HJCPAY", __paramHJCPAY);
            __aliasParams.Add("HJCIMP", __paramHJCIMP);
            // The same four values are repeated under their __param names.
            Hashtable __filterParams = new Hashtable();
            __filterParams.Add("__paramHJCEMP", __paramHJCEMP);
            __filterParams.Add("__paramHJCFRG", __paramHJCFRG);
            __filterParams.Add("__paramHJCPAY", __paramHJCPAY);
            __filterParams.Add("__paramHJCIMP", __paramHJCIMP);
            // Returned only if the bridge gives it columns.
            DataTable updtable = new DataTable();
            dbconnection.ExecuteNonQuery("PRS_SYSTEM_JC_ENTRY_SETTINGS",
                "", __filterParams, __aliasParams, Sage.Data.CRE.Interfaces.QueryType.Local, updtable, out recordsaffected);
            // Null is the common result; recordsaffected is the number to check.
            if (updtable.Columns.Count > 0) {
                return updtable;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Lists state tax groups, returning only the TGST and TGSDESC columns of
        /// PRX_TAX_STATE_TAX_GROUP.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRStateTaxGroup ")]
        [StoredProcedureColumnsAttribute(new string[] {
                "TGST",
                "TGSDESC"})]
        [StoredProcedureTableNameAttribute("PRX_TAX_STATE_TAX_GROUP")]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spPRStateTaxGroup() AS SELECT TGST,TGSDESC FROM PRX_TAX_STATE_TAX_GROUP")]
        [StoredProcedureAliasInformation(new string[] {"TGST", "TGSDESC"}, new string[] {"TGST", "TGSDESC"}, new string[] {"PRX_TAX_STATE_TAX_GROUP"}, new string[] {"PRX_TAX_STATE_TAX_GROUP"})]
        public static DataSet spPRStateTaxGroup(IDataBridge dbconnection, out int recordsaffected) {
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            DataSet table = new DataSet();
            StringCollection __fields = new StringCollection();
            // These names follow the SELECT list and the columns attribute in the same order; a
            // column added to the query must be added in all three places.
            __fields.Add("TGST");
            __fields.Add("TGSDESC");
            Hashtable __replaceFrom = new Hashtable();
            Hashtable __aliasReplaceFrom = new Hashtable();
            Hashtable __evalReplaceFrom = new Hashtable();
            recordsaffected = 0;
            DataTable dt = null;
            // Same scan as the settings readers, but with an explicit field list.
            dt = dbconnection.ExecuteScan("PRX_TAX_STATE_TAX_GROUP", "", __replaceFrom, __aliasReplaceFrom, __fields, __evalReplaceFrom, Sage.Data.CRE.Interfaces.LockAction.ReadLockDirty, "");
            table.Tables.Add(dt);
            if (dt != null) {
                table.Tables[0].DefaultView.Sort = "";
                // One row per group read from the table.
                recordsaffected = table.Tables[0].Rows.Count;
            }
            return table;
        }

        /// <summary>
        /// Lists local tax groups, returning TGCITY and TGCDESC from PRX_TAX_LOCAL_TAX_GROUP.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRLocalTaxGroup ")]
        [StoredProcedureColumnsAttribute(new string[] {
                "TGCITY",
                "TGCDESC"})]
        [StoredProcedureTableNameAttribute("PRX_TAX_LOCAL_TAX_GROUP")]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spPRLocalTaxGroup() AS SELECT TGCITY,TGCDESC FROM PRX_TAX_LOCAL_TAX_GROUP")]
        [StoredProcedureAliasInformation(new string[] {"TGCITY", "TGCDESC"}, new string[] {"TGCITY", "TGCDESC"}, new string[] {"PRX_TAX_LOCAL_TAX_GROUP"}, new string[] {"PRX_TAX_LOCAL_TAX_GROUP"})]
        public static DataSet spPRLocalTaxGroup(IDataBridge dbconnection, out int recordsaffected) {
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            DataSet table = new DataSet();
            StringCollection __fields = new StringCollection();
            // Column order matches the SELECT list in the attribute.
            __fields.Add("TGCITY");
            __fields.Add("TGCDESC");
            Hashtable __replaceFrom = new Hashtable();
            Hashtable __aliasReplaceFrom = new Hashtable();
            Hashtable __evalReplaceFrom = new Hashtable();
            recordsaffected = 0;
            DataTable dt = null;
            // The field list limits the request to the two named columns; there is no filter and
            // no ordering.
            dt = dbconnection.ExecuteScan("PRX_TAX_LOCAL_TAX_GROUP", "", __replaceFrom, __aliasReplaceFrom, __fields, __evalReplaceFrom, Sage.Data.CRE.Interfaces.LockAction.ReadLockDirty, "");
            table.Tables.Add(dt);
            if (dt != null) {
                table.Tables[0].DefaultView.Sort = "";
                // Row count of the returned list.
                recordsaffected = table.Tables[0].Rows.Count;
            }
            return table;
        }

        /// <summary>
        /// Returns the distinct PWGRP values from a table named by the caller. The attributes give
        /// PRS_SYSTEM_COST_CODE_WORKERS_COMP in angle brackets after the placeholder.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPRCostCodeWorkersCompGroup [!String:tableName:Default:@tableName]")]
        [StoredProcedureTableNameAttribute("__paramtableName<PRS_SYSTEM_COST_CODE_WORKERS_COMP>")]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spPRCostCodeWorkersCompGroup(@tableName String) AS SELECT  DISTINCT PWGRP FROM    @tableName<PRS_SYSTEM_COST_CODE_WORKERS_COMP>")]
        [StoredProcedureColumnsAttribute(new string[] {
                "PWGRP"})]
        [StoredProcedureAliasInformation(new string[] {"PWGRP"}, new string[] {"PWGRP"}, new string[] {"__paramtableName<PRS_SYSTEM_COST_CODE_WORKERS_COMP>"}, new string[] {"__paramtableName<PRS_SYSTEM_COST_CODE_WORKERS_COMP>"})]
        public static DataSet spPRCostCodeWorkersCompGroup(string __paramtableName, IDataBridge dbconnection, out int recordsaffected) {
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            DataSet table = new DataSet();
            StringCollection __fields = new StringCollection();
            // Only PWGRP is requested, as in the SELECT DISTINCT.
            __fields.Add("PWGRP");
            Hashtable __replaceFrom = new Hashtable();
            // This is the only non-empty replacement map in the file. It maps the placeholder to
            // the caller's table name, and its key must equal the table argument passed to
            // ExecuteScan below.
            __replaceFrom.Add("__paramtableName", __paramtableName);
            Hashtable __aliasReplaceFrom = new Hashtable();
            Hashtable __evalReplaceFrom = new Hashtable();
            recordsaffected = 0;
            DataTable dt = null;
            // The first argument is the placeholder text, not a real table; the name is resolved
            // through __replaceFrom.
            dt = dbconnection.ExecuteScan("__paramtableName", "", __replaceFrom, __aliasReplaceFrom, __fields, __evalReplaceFrom, Sage.Data.CRE.Interfaces.LockAction.ReadLockDirty, "");
            table.Tables.Add(dt);
            if (dt != null) {
                // DISTINCT is applied in code after the scan. table is reassigned to the returned
                // set, so the sort and the count below work on that result rather than on the raw
                // scan.
                table = Distinct.ApplyDistinct(table);
                table.Tables[0].DefaultView.Sort = "";
                // The count reflects the rows left after Distinct.ApplyDistinct, not the number of
                // rows scanned.
                recordsaffected = table.Tables[0].Rows.Count;
            }
            return table;
        }

        /// <summary>
        /// Creates MASTER.PRM. The WITH "PRM,0" text in the attribute is passed as the type and
        /// number arguments of CreateFile.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spCreatePRM ")]
        [StoredProcedureAliasInformation(new string[] {}, new string[] {}, new string[] {}, new string[] {})]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spCreatePRM() AS CREATE FILE ""MASTER.PRM"" WITH ""PRM,0""")]
        public static void spCreatePRM(IDataBridge dbconnection, out int recordsaffected) {
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            // Zero stays in place only until CreateFile returns; if that call throws, the caller
            // sees the exception instead.
            recordsaffected = 0;
            dbconnection.CreateFile("MASTER.PRM", "PRM", 0);
            // A fixed count of 1 stands for the one file created, and is set only after CreateFile
            // returns.
            recordsaffected = 1;
        }

        /// <summary>
        /// Creates SYSTEM.PRS the same way, with type PRS and zero taken from the attribute's WITH
        /// text.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spCreatePRS ")]
        [StoredProcedureAliasInformation(new string[] {}, new string[] {}, new string[] {}, new string[] {})]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spCreatePRS() AS CREATE FILE ""SYSTEM.PRS"" WITH ""PRS,0""")]
        public static void spCreatePRS(IDataBridge dbconnection, out int recordsaffected) {
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            recordsaffected = 0;
            dbconnection.CreateFile("SYSTEM.PRS", "PRS", 0);
            // Fixed count of 1, reached only when CreateFile did not throw.
            recordsaffected = 1;
        }

        /// <summary>
        /// Returns fourteen summary columns for each row of PRM_MASTER_EMPLOYEE, with no filter, so
        /// every employee row is read.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spEmployeesSummary ")]
        [StoredProcedureColumnsAttribute(new string[] {
                "EMPID",
                "ENAME",
                "ETITLE",
                "EOCCUP",
                "EPHONE",
                "EEMAIL",
                "EPGID",
                "EDEPT",
                "EREHIRE",
                "ETERM",
                "ECCLASS",
                "EUNION",
                "ELOCAL",
                "ECLASS"})]
        [StoredProcedureTableNameAttribute("PRM_MASTER_EMPLOYEE")]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spEmployeesSummary () AS SELECT EMPID, ENAME, ETITLE, EOCCUP, EPHONE, EEMAIL, EPGID, EDEPT, EREHIRE, ETERM, ECCLASS, EUNION, ELOCAL, ECLASS FROM PRM_MASTER_EMPLOYEE")]
        [StoredProcedureAliasInformation(new string[] {"EMPID", "ENAME", "ETITLE", "EOCCUP", "EPHONE", "EEMAIL", "EPGID", "EDEPT", "EREHIRE", "ETERM", "ECCLASS", "EUNION", "ELOCAL", "ECLASS"}, new string[] {"EMPID", "ENAME", "ETITLE", "EOCCUP", "EPHONE", "EEMAIL", "EPGID", "EDEPT", "EREHIRE", "ETERM", "ECCLASS", "EUNION", "ELOCAL", "ECLASS"}, new string[] {"PRM_MASTER_EMPLOYEE"}, new string[] {"PRM_MASTER_EMPLOYEE"})]
        public static DataSet spEmployeesSummary(IDataBridge dbconnection, out int recordsaffected) {
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            DataSet table = new DataSet();
            StringCollection __fields = new StringCollection();
            // The fourteen names follow the SELECT list and the columns attribute in the same
            // order; edit all three together.
            __fields.Add("EMPID");
            __fields.Add("ENAME");
            __fields.Add("ETITLE");
            __fields.Add("EOCCUP");
            __fields.Add("EPHONE");
            __fields.Add("EEMAIL");
            __fields.Add("EPGID");
            __fields.Add("EDEPT");
            __fields.Add("EREHIRE");
            __fields.Add("ETERM");
            __fields.Add("ECCLASS");
            __fields.Add("EUNION");
            __fields.Add("ELOCAL");
            __fields.Add("ECLASS");
            Hashtable __replaceFrom = new Hashtable();
            Hashtable __aliasReplaceFrom = new Hashtable();
            Hashtable __evalReplaceFrom = new Hashtable();
            recordsaffected = 0;
            DataTable dt = null;
            // A full-table scan with the same ReadLockDirty call used by the other readers.
            dt = dbconnection.ExecuteScan("PRM_MASTER_EMPLOYEE", "", __replaceFrom, __aliasReplaceFrom, __fields, __evalReplaceFrom, Sage.Data.CRE.Interfaces.LockAction.ReadLockDirty, "");
            table.Tables.Add(dt);
            if (dt != null) {
                table.Tables[0].DefaultView.Sort = "";
                // One count per employee row returned.
                recordsaffected = table.Tables[0].Rows.Count;
            }
            return table;
        }

        /// <summary>
        /// Lists departments as DEPT and DNAME from PRS_SYSTEM_DEPARTMENT.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spDepartments ")]
        [StoredProcedureColumnsAttribute(new string[] {
                "DEPT",
                "DNAME"})]
        [StoredProcedureTableNameAttribute("PRS_SYSTEM_DEPARTMENT")]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spDepartments() AS SELECT DEPT, DNAME FROM PRS_SYSTEM_DEPARTMENT")]
        [StoredProcedureAliasInformation(new string[] {"DEPT", "DNAME"}, new string[] {"DEPT", "DNAME"}, new string[] {"PRS_SYSTEM_DEPARTMENT"}, new string[] {"PRS_SYSTEM_DEPARTMENT"})]
        public static DataSet spDepartments(IDataBridge dbconnection, out int recordsaffected) {
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            DataSet table = new DataSet();
            StringCollection __fields = new StringCollection();
            // Field order matches the SELECT list.
            __fields.Add("DEPT");
            __fields.Add("DNAME");
            Hashtable __replaceFrom = new Hashtable();
            Hashtable __aliasReplaceFrom = new Hashtable();
            Hashtable __evalReplaceFrom = new Hashtable();
            recordsaffected = 0;
            DataTable dt = null;
            // The whole table is read; this method applies no filter or sort.
            dt = dbconnection.ExecuteScan("PRS_SYSTEM_DEPARTMENT", "", __replaceFrom, __aliasReplaceFrom, __fields, __evalReplaceFrom, Sage.Data.CRE.Interfaces.LockAction.ReadLockDirty, "");
            table.Tables.Add(dt);
            if (dt != null) {
                table.Tables[0].DefaultView.Sort = "";
                recordsaffected = table.Tables[0].Rows.Count;
            }
            return table;
        }

        /// <summary>
        /// Lists pay groups as GROUP and GNAME from PRS_SYSTEM_PAY_GROUP.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spPayGroups ")]
        [StoredProcedureColumnsAttribute(new string[] {
                "GROUP",
                "GNAME"})]
        [StoredProcedureTableNameAttribute("PRS_SYSTEM_PAY_GROUP")]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spPayGroups() AS SELECT GROUP, GNAME FROM PRS_SYSTEM_PAY_GROUP")]
        [StoredProcedureAliasInformation(new string[] {"GROUP", "GNAME"}, new string[] {"GROUP", "GNAME"}, new string[] {"PRS_SYSTEM_PAY_GROUP"}, new string[] {"PRS_SYSTEM_PAY_GROUP"})]
        public static DataSet spPayGroups(IDataBridge dbconnection, out int recordsaffected) {
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            DataSet table = new DataSet();
            StringCollection __fields = new StringCollection();
            // GROUP is passed as a plain column name string, spelled as in the attribute's SELECT.
            __fields.Add("GROUP");
            __fields.Add("GNAME");
            Hashtable __replaceFrom = new Hashtable();
            Hashtable __aliasReplaceFrom = new Hashtable();
            Hashtable __evalReplaceFrom = new Hashtable();
            recordsaffected = 0;
            DataTable dt = null;
            // Same unfiltered ReadLockDirty scan as the other list readers.
            dt = dbconnection.ExecuteScan("PRS_SYSTEM_PAY_GROUP", "", __replaceFrom, __aliasReplaceFrom, __fields, __evalReplaceFrom, Sage.Data.CRE.Interfaces.LockAction.ReadLockDirty, "");
            table.Tables.Add(dt);
            if (dt != null) {
                table.Tables[0].DefaultView.Sort = "";
                recordsaffected = table.Tables[0].Rows.Count;
            }
            return table;
        }

        /// <summary>
        /// Lists certified classes as CCID and CCDESC from PRS_SYSTEM_CERTIFIED_CLASS.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spCertifiedClass ")]
        [StoredProcedureColumnsAttribute(new string[] {
                "CCID",
                "CCDESC"})]
        [StoredProcedureTableNameAttribute("PRS_SYSTEM_CERTIFIED_CLASS")]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spCertifiedClass () AS SELECT CCID, CCDESC FROM PRS_SYSTEM_CERTIFIED_CLASS")]
        [StoredProcedureAliasInformation(new string[] {"CCID", "CCDESC"}, new string[] {"CCID", "CCDESC"}, new string[] {"PRS_SYSTEM_CERTIFIED_CLASS"}, new string[] {"PRS_SYSTEM_CERTIFIED_CLASS"})]
        public static DataSet spCertifiedClass(IDataBridge dbconnection, out int recordsaffected) {
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            DataSet table = new DataSet();
            StringCollection __fields = new StringCollection();
            // Field order matches the columns attribute.
            __fields.Add("CCID");
            __fields.Add("CCDESC");
            Hashtable __replaceFrom = new Hashtable();
            Hashtable __aliasReplaceFrom = new Hashtable();
            Hashtable __evalReplaceFrom = new Hashtable();
            recordsaffected = 0;
            DataTable dt = null;
            // The whole table is read into one DataTable.
            dt = dbconnection.ExecuteScan("PRS_SYSTEM_CERTIFIED_CLASS", "", __replaceFrom, __aliasReplaceFrom, __fields, __evalReplaceFrom, Sage.Data.CRE.Interfaces.LockAction.ReadLockDirty, "");
            table.Tables.Add(dt);
            if (dt != null) {
                table.Tables[0].DefaultView.Sort = "";
                recordsaffected = table.Tables[0].Rows.Count;
            }
            return table;
        }

        /// <summary>
        /// Lists unions as UNID and UNDESC from PRS_SYSTEM_UNION, following the same steps as the
        /// other list readers.
        /// </summary>
        [StoredProcedureCallAttribute(@"call tspath://shared/Sage.Data.CRE.Payroll.StoredProcedures.dll;Sage.Data.CRE.Payroll.StoredProcedures;spUnion ")]
        [StoredProcedureColumnsAttribute(new string[] {
                "UNID",
                "UNDESC"})]
        [StoredProcedureTableNameAttribute("PRS_SYSTEM_UNION")]
        [StoredProcedureOriginalQueryAttribute(@"CREATE PROCEDURE spUnion () AS SELECT UNID, UNDESC FROM PRS_SYSTEM_UNION")]
        [StoredProcedureAliasInformation(new string[] {"UNID", "UNDESC"}, new string[] {"UNID", "UNDESC"}, new string[] {"PRS_SYSTEM_UNION"}, new string[] {"PRS_SYSTEM_UNION"})]
        public static DataSet spUnion(IDataBridge dbconnection, out int recordsaffected) {
            if (dbconnection == null) throw new StoredProcedureException("Bad Connection");
            DataSet table = new DataSet();
            StringCollection __fields = new StringCollection();
            // Field order matches the SELECT list and the columns attribute.
            __fields.Add("UNID");
            __fields.Add("UNDESC");
            Hashtable __replaceFrom = new Hashtable();
            Hashtable __aliasReplaceFrom = new Hashtable();
            Hashtable __evalReplaceFrom = new Hashtable();
            recordsaffected = 0;
            DataTable dt = null;
            // Unfiltered scan with ReadLockDirty and an empty trailing string.
            dt = dbconnection.ExecuteScan("PRS_SYSTEM_UNION", "", __replaceFrom, __aliasReplaceFrom, __fields, __evalReplaceFrom, Sage.Data.CRE.Interfaces.LockAction.ReadLockDirty, "");
            table.Tables.Add(dt);
            if (dt != null) {
                table.Tables[0].DefaultView.Sort = "";
                // Row count of the union list, or zero when the scan returned no table.
                recordsaffected = table.Tables[0].Rows.Count;
            }
            return table;
        }
    }
}
