using System.Data;
using System;
using System.Collections.Generic;
using Sage.Business.Security;
using System.Text;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace Sage.ActivitySecurity.MINOVIO
{
    /// <summary>
    /// Exposed to COM only through IUpgradeHelper, because ClassInterfaceType.None generates no
    /// class interface. Late-bound callers create it by this ProgId.
    /// </summary>
    [Guid("06F7BD05-5EAD-4661-BB39-1D3520C467AD")]
    [ProgId("Sage.MINOVIO.Security.UpgradeHelper.v1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class UpgradeHelper : IUpgradeHelper
    {
        private const string _escelationLicense = "4DBAF3C0-E5B8-4465-AC2D-14324AA99AB8";
        /// <summary>
        /// Length cap on the activity names generated from a data file name plus a company name.
        /// </summary>
        private const int _legacyMaxSecurityIdLength = 20;

        public static int LegacyMaxSecurityIdLength
        {
            get { return _legacyMaxSecurityIdLength; }
        }

        /// <summary>
        /// Creates an activity for the specified file and associates the role.
        /// </summary>
        /// <param name="securityId">An optional existing security Id for the activity.</param>
        /// <param name="fullFilePath">The data file full file path.</param>
        /// <param name="roleName">The role name to associate the activity with.</param>
        public String CreateActivity(String securityId, String fullFilePath,
                                    String companyName, String roleName, bool escalatePrivs)
        {
            // If securityId names an existing activity, its roles are cut back to Application
            // Administrator and roleName is added. If securityId is null, empty or unknown, a new
            // activity is named from the file and company. The returned name may therefore differ
            // from securityId.
            ActivityServices activityServices = GetSecurityActivity(securityId);
            if (activityServices == null)
            {
                string activityName = GetActivityNameForLegacyDataFile(fullFilePath,
                                                                        companyName);
                string description = GetAcitivityDescriptionForLegacyDataFile(fullFilePath,
                                                                        companyName);
                activityServices = CreateNewSecurityActivity(activityName, description);
            }
            else
            {
                ClearRoleRelations(activityServices);
            }

            string acitvityName = String.Empty;
            if (activityServices != null)
            {
                AddRoleRelation(activityServices, roleName);

                if (escalatePrivs)
                {
                    // Escalation is invoked just before SaveActivity and expired right after it,
                    // so only the save runs escalated.
                    SecurityServices.InvokePrivilegeEscalationLicense(_escelationLicense);
                }

                activityServices.SaveActivity();

                if (escalatePrivs)
                {
                    SecurityServices.ExpirePrivilegeEscalationLicense(_escelationLicense);
                }

                acitvityName = activityServices.CachedActivity.ActivityName;
            }

            return acitvityName;
        }

        /// <summary>
        /// Gets the security activity, or null if it doesn't exist.
        /// </summary>
        public static ActivityServices GetSecurityActivity(String securityActivityName)
        {
            var activityServices = new ActivityServices();
            activityServices.SessionInfo = SecuritySetup.RetrieveSession();

            if (!String.IsNullOrEmpty(securityActivityName))
            {
                activityServices.GetActivityByName(securityActivityName);
                if (activityServices.CachedActivity != null)
                {
                    return activityServices;
                }
            }

            return null;
        }

        private static string GetActivityNameForLegacyDataFile(String fullFilePath, string companyName)
        {
            StringBuilder builder = new StringBuilder(Path.GetFileName(fullFilePath));
            builder.Append(companyName);
            // Example: "GENLEDGR.DAT" plus "Sample Company" is 26 characters, which is cut to the
            // first 20, "GENLEDGR.DATSample C".
            if (builder.Length > _legacyMaxSecurityIdLength)
            {
                builder.Remove(_legacyMaxSecurityIdLength, builder.Length - _legacyMaxSecurityIdLength);
            }

            String uniqueActivityName = GetUniqueActivityName(builder.ToString());
            return uniqueActivityName;
        }

        private static string GetAcitivityDescriptionForLegacyDataFile(String fullFilePath, string companyName)
        {
            string description = string.Format(Properties.Resources.ActivityDescription,
                                                Path.GetFileName(fullFilePath), companyName);
            return description;
        }

        private static string GetUniqueActivityName(string activityName)
        {
            string uniqueActivityName = activityName;
            int count = 0;
            var activityServices = new ActivityServices();
            activityServices.SessionInfo = SecuritySetup.RetrieveSession();
            activityServices.GetActivityByName(uniqueActivityName);
            // Each retry removes as many trailing characters as count has digits and inserts those
            // digits before the last character, so the length never changes. For example,
            // "GENLEDGR.DATSample C" becomes "GENLEDGR.DATSample1 ". The loop stops once count
            // exceeds 10000 and returns the last candidate tried.
            while (activityServices.CachedActivity != null &&
                    count <= 10000)
            {
                count++;
                string countString = count.ToString(CultureInfo.InvariantCulture);
                uniqueActivityName = uniqueActivityName.Remove(uniqueActivityName.Length - countString.Length,
                                                                countString.Length);
                uniqueActivityName =
                    uniqueActivityName.Insert(uniqueActivityName.Length - 1, countString);
                activityServices.GetActivityByName(uniqueActivityName);
            }
            return uniqueActivityName;
        }

        private static ActivityServices CreateNewSecurityActivity(string activityName, string activityDescription)
        {
            var activityServices = new ActivityServices();
            activityServices.SessionInfo = SecuritySetup.RetrieveSession();
            activityServices.GetActivityByName(activityName);
            // An activity that already has this name is returned as loaded, without the new
            // description or the added administrator role.
            if (activityServices.CachedActivity == null)
            {
                activityServices.NewActivity();
                activityServices.CachedActivity.ActivityName = activityName;
                activityServices.CachedActivity.Description = activityDescription;

                // Always add the Application Administrator role for newly created activities.
                AddRoleRelation(activityServices, SecurityConstants.ApplicationAdministratorRole);
            }
            return activityServices;
        }

        private static void ClearRoleRelations(ActivityServices activityServices)
        {
            DataTable roleTable = activityServices.CachedActivityRoles;
            IRelationsServices roleRelationships = activityServices.ActivityRolesRelations;
            // Every role except Application Administrator is removed, so the caller's single role
            // can then be added on top of it.
            foreach (DataRow row in roleTable.Rows)
            {
                var roleName = row[RoleClass.RoleIdentifierName].ToString();

                // Always keep the Application Administrator for the sake of the Duel license.  If it happens
                // to also be one of the roles on the current company - the block that next occurs 
                // will simply add it again and we're fine.
                if (roleName != SecurityConstants.ApplicationAdministratorRole)
                {
                    roleRelationships.RemoveAssociationByName(roleName);
                }
            }
        }

        private static void AddRoleRelation(ActivityServices activityServices, string roleName)
        {
            // Null or empty role names are ignored, and an association that already exists is not
            // added again.
            if (!String.IsNullOrEmpty(roleName))
            {
                IRelationsServices roleRelationships = activityServices.ActivityRolesRelations;
                if (!roleRelationships.AssociationExistsByName(roleName))
                {
                    roleRelationships.AddAssociationByName(roleName);
                }
            }
        }
    }
}

/*This class contains constant values that are being used by both 
 * Tasks and AS Upgrade classes and what they check versus in the 
 * database. The reason this class exists is due to errors that I was getting
 * when I accessed the Sage.Business.Security.SecurityConstants class 
 * in the task. The errors were the following:
 * 
 * Its either the "Method extension tag not found in schema version" 
 * or the error "Method set name,year attribute not found in schema info." */

namespace Sage.ActivitySecurity.MINOVIO
{
    public static class SecurityConstants
    {
        public static string SecurityAdministratorRole
        {
            get { return "Security Administrator"; }
        }

        public static string ApplicationAdministratorRole
        {
            get { return "Application Administrator"; }
        }

        public static string CompanyActivity
        {
            get { return "Company"; }
        }

        public static string AddAndRemoveCompanyActivity
        {
            get { return "Add and Remove Companies"; }
        }

        public static string TaskActivityCategory
        {
            get { return "Tasks"; }
        }

        public static string DataActivityCategory
        {
            get { return "Data"; }
        }

        public static string ODBCAccessActivityCategory
        {
            get { return "ODBC Access"; }
        }

        public static string EditFileSecurityActivity
        {
            get { return "Edit File Security"; }
        }
    }
}
