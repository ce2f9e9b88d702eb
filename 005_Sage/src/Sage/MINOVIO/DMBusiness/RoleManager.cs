using System;

using CypressDVAAdapters = Sage.MINOVIO.CypressDVAAdapters;
using DMCommon = Sage.MINOVIO.DMCommon;
using DMIndex = Sage.MINOVIO.DMIndex;
using DMItemLists = Sage.MINOVIO.DMItemLists;
using DMItems = Sage.MINOVIO.DMItems;
using DMQuery = Sage.MINOVIO.DMQuery;
using DMSecurityManager = Sage.MINOVIO.DMSecurityManager;



using Sage.Diagnostics;

namespace Sage.MINOVIO.DMBusiness
{
    /// <summary>
    /// Holds only the DV name; role creation is done by the static method, which takes the DV
    /// adapter as a parameter.
    /// </summary>
    public class RoleManager
    {
        #region Private Fields

        private string _dvName;

        /// <summary>
        /// DocType Permission Mask
        /// 
        /// CPT_AllowRead
        /// CPT_AllowDelete
        /// CPT_AllowPropertiesRead
        /// CPT_AllowCreateUpdateDocType
        /// CPT_AllowAnnotate
        /// CPT_AllowSystemPropertyOverride
        /// </summary>
        public static CypressDVAAdapters.CypressPermissions DocTypePerm
            = CypressDVAAdapters.CypressPermissions.CPT_AllowRead
            | CypressDVAAdapters.CypressPermissions.CPT_AllowAnnotate
            | CypressDVAAdapters.CypressPermissions.CPT_AllowCreateUpdateDocType
            | CypressDVAAdapters.CypressPermissions.CPT_AllowDelete
            | CypressDVAAdapters.CypressPermissions.CPT_AllowPropertiesRead
            | CypressDVAAdapters.CypressPermissions.CPT_AllowSystemPropertyOverride;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a role manager that works for a single DV.
        /// The DV name is needed to add items to the DV
        /// </summary>
        /// <param name="dvName"></param>
        public RoleManager(string dvName)
        {
            _dvName = dvName;
        }

        #endregion

        #region Public Static Methods


        /// <summary>
        /// Creates Cypress Roles in a DV from groups in DM for a given sageRoleId (add batch, add document, add document type roles)
        /// Only adds roles to Cypress if doesn't already exist and there are users assigned to Cypress
        /// </summary>
        /// <param name="dva"></param>
        /// <param name="securedRole"></param>
        /// <param name="operators"></param>
        /// <param name="rolesInDv"></param>
        /// <param name="bDMOnlyRole"></param>
        public static void EnsureCypressRolesExistForSecuredSageRole(
            CypressDVAAdapters.CypressDvaAdapterRoles dva,
            DMItems.RoleSecurityItem securedRole,
            DMItemLists.OperatorList operators,
             CypressDVAAdapters.CypressRoleCollection rolesInDv,
             bool bDMOnlyRole)
        {
            // An empty name means the DM role has no Cypress counterpart, and nothing is created.
            string roleName = DmSecurityHelper.GetCypressRoleNameForSageId(securedRole.SageId);

            // rolesInDv serves as the caller's record of roles already in the DV, so the DV
            // adapter is not asked to add a role it already holds.
            if (!string.IsNullOrEmpty(roleName) && !rolesInDv.Contains(roleName))
            {
                CypressDVAAdapters.CypressRole newRole
                    = new CypressDVAAdapters.CypressRole(roleName, CypressDVAAdapters.CypressRoleType.RoleManager);
                // set the members
                newRole.MemberList
                    = DmSecurityHelper.GetCypressUserCollectionFromRoleMemberCollection(
                    securedRole.RoleMembers, operators);

                // add the role
                dva.AddRoleToDV(newRole);
                // This runs only after AddRoleToDV returns. If that call fails, the cache stays
                // unchanged and a later call tries again; once it succeeds, later calls for the
                // same role are no-ops.
                rolesInDv.Add(newRole.Name, newRole);
            }
        }
        #endregion
    }
}
