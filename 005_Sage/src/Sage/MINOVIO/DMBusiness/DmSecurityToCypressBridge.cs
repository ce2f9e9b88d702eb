/*
 * Converts a DM security item (its secured operators and secured roles, each with a permission
 * collection) into a CypressSecurity set for one DV. The public method runs two loops, operators
 * first and then roles, and sends each permission collection through a dispatcher that picks a
 * mapping by object type. Owners become Cypress users with fixed owner permissions, while other
 * operators and roles become role items tagged with the DV name. Each mapping starts from no
 * permissions and ORs in a fixed flag set for every granted DM permission, so grants only ever add
 * flags.
 */
using System;
using System.Collections.Generic;

using DMItems = Sage.MINOVIO.DMItems;
using DMCommon = Sage.MINOVIO.DMCommon;
using DMSecurity = Sage.MINOVIO.DMSecurityManager;
using CypressDVAAdapters = Sage.MINOVIO.CypressDVAAdapters;
using DMItemLists = Sage.MINOVIO.DMItemLists;
using Sage.LS1.ServiceHost.Interfaces;
using System.Diagnostics;

using Sage.Diagnostics;

namespace Sage.MINOVIO.DMBusiness
{
    /// <summary>
    /// Holds no state: every method is static and works only on its arguments.
    /// </summary>
    public static class DmSecurityToCypressBridge
    {

        #region Public Static Methods
        /// <summary>
        /// Converts a SageDM SecurityItem tree to a CypressSecurity set that represents the same access rights for 
        /// a given DV
        /// </summary>
        /// <param name="secType"></param>
        /// <param name="dmSecurity"></param>
        /// <param name="operList"></param>
        /// <param name="dvName"></param>
        /// <returns></returns>
        public static CypressDVAAdapters.CypressSecurity GetCypressSecurityForDmSecurity(SecurableObjectType secType,
            DMItems.SecurityItem dmSecurity, DMItemLists.OperatorList operList, string dvName)
        {
            // Each argument goes to the validator with its parameter name and this method's name,
            // before the result set is created.
            ArgumentValidator.ValidateNonNullReference(secType, "secType", "DmSecurityToCypressBridge.GetCypressSecurityForDmSecurity");
			ArgumentValidator.ValidateNonNullReference(dmSecurity, "dmSecurity", "DmSecurityToCypressBridge.GetCypressSecurityForDmSecurity");
			ArgumentValidator.ValidateNonNullReference(operList, "operList", "DmSecurityToCypressBridge.GetCypressSecurityForDmSecurity");
			ArgumentValidator.ValidateNonNullReference(dvName, "dvName", "DmSecurityToCypressBridge.GetCypressSecurityForDmSecurity");

			// Starts empty and is filled only by the two loops below, so a DM item with no secured
			// operators or roles yields an empty set.
			CypressDVAAdapters.CypressSecurity retVal = new CypressDVAAdapters.CypressSecurity();
           

            foreach(DMItems.OperatorSecurityItem op in dmSecurity.SecuredOperators)
            {
                // The operator is looked up by SageId, and the null check below skips any secured
                // operator that this list does not resolve.
                DMItems.DMOperator dmOper = operList[op.SageId];

                if(dmOper != null) // defense
                {
                    // Computed before the owner check, so for owners it only decides whether the
                    // user is added or removed; the owner's actual rights come from the owner
                    // helpers below.
                    CypressDVAAdapters.CypressPermissions cypPerms = GetCypressPermissionsForDmPermissions(secType, op.Permissions);
                    Trace.WriteLine("IN DMSecurityToCypressBride::GetCypressSecurityForDMSecurity::Inside permision not non loop");
                    if(op.IsOwner)
                    {
                        // Queues take the role-owner permission set and every other object type
                        // takes the plain owner set, whatever the DM grants were.
                        CypressDVAAdapters.CypressPermissions ownPerms = (secType == SecurableObjectType.Queue)
                            ? CypressDVAAdapters.CypressPermissionsHelper.GetRealCypressRoleOwnerPermissions()
                            : CypressDVAAdapters.CypressPermissionsHelper.GetRealCypressOwnerPermissions();
                        CypressDVAAdapters.CypressUser user
                            = new CypressDVAAdapters.CypressUser(dmOper.Domain, dmOper.LogonId, ownPerms);

                        // For example, an owner on a Document whose collection grants only
                        // ManageAnnotations maps to no permissions (the document mapping ignores
                        // that type), so the user is removed instead of added.
                        if(cypPerms != CypressDVAAdapters.CypressPermissions.CPT_NoPermissions)
                        {
                            retVal.Users.Add(user.FullName, user);
                        }
                        else
                        {
                            // Removal is keyed by the FullName of a user built from the same
                            // domain and logon id, so it can only affect an entry added earlier in
                            // this loop.
                            retVal.Users.Remove(user.FullName);
                        }
                    }
                    else
                    {
                        // Non-owner operators become role items named by their logon id, carrying
                        // the mapped permissions and the DV name, rather than users.
                        CypressDVAAdapters.CypressRoleItem roleItem = new CypressDVAAdapters.CypressRoleItem(dmOper.LogonId, dvName, cypPerms);
                        
                        if(cypPerms != CypressDVAAdapters.CypressPermissions.CPT_NoPermissions)
                        {
                            retVal.Roles.Add(roleItem.Name, roleItem);
                        }
                        else
                        {
                            retVal.Roles.Remove(roleItem.Name);
                        }
                    }
                }
            }

            // Runs after the operator loop, and unlike that loop it only adds entries and never
            // removes any.
            foreach(DMItems.RoleSecurityItem role in dmSecurity.SecuredRoles)
            {
                // Queue, Batch and Document roles that map to no permissions are skipped by the
                // two checks below. DocumentType roles and roles of any other type still get a
                // role item even with CPT_NoPermissions, for example a DocumentType role granted
                // only ManageDocuments.
                CypressDVAAdapters.CypressPermissions cypPerms = GetCypressPermissionsForDmPermissions(secType, role.Permissions);

                // HACK for queue permissions
                if((secType == SecurableObjectType.Queue) && (cypPerms == CypressDVAAdapters.CypressPermissions.CPT_NoPermissions))
                    continue;

                // HACK for add permission and delete permission on documents and batches
                if((((secType == SecurableObjectType.Batch) || (secType == SecurableObjectType.Document))) &&
                    (cypPerms == CypressDVAAdapters.CypressPermissions.CPT_NoPermissions))
                    continue;

                // Roles whose SageId gives a null or empty Cypress name are dropped by the check
                // that follows.
                String roleName = DmSecurityHelper.GetCypressRoleNameForSageId(role.SageId);

                if(!string.IsNullOrEmpty(roleName))
                {
                    CypressDVAAdapters.CypressRoleItem roleItem
                        = new CypressDVAAdapters.CypressRoleItem(roleName, dvName, cypPerms);

                    // The entry is keyed by the role item's Name.
                    retVal.Roles.Add(roleItem.Name, roleItem);
                }
            }

            // Holds owner users plus role items from both loops, all scoped to dvName.
            return retVal;
        }
        #endregion

        #region Private Static Methods

        /// <summary>
        /// Get Cypress Permissions For Queue Security With Hard Coded Values. 
        /// </summary>
        /// <param name="dmPerms"></param>
        /// <returns></returns>
        private static CypressDVAAdapters.CypressPermissions 
            GetCypressPermissionsForQueueSecurity(DMItems.PermissionItemCollection dmPerms)
        {
            // Each granted DM permission adds Read, SystemProperties and PropertiesRead, plus one
            // extra: Move adds Delete, AddInto adds Update, and ModifyAttributes adds
            // PropertiesWrite and Cloning. For example, Jump plus AddInto gives
            // Read|SystemProperties|PropertiesRead|Update.
            CypressDVAAdapters.CypressPermissions cypPerms 
                = CypressDVAAdapters.CypressPermissions.CPT_NoPermissions;

            // Contains is tested before the indexer, so a permission type absent from the
            // collection counts as not granted instead of being read.
            if(dmPerms.Contains(DMItems.DmSecurityPermissionTypes.Jump)
                && dmPerms[DMItems.DmSecurityPermissionTypes.Jump].HasPermission)
                cypPerms |= CypressDVAAdapters.CypressPermissions.CPT_AllowRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowSystemProperties
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowPropertiesRead;

            if(dmPerms.Contains(DMItems.DmSecurityPermissionTypes.Move)
                && dmPerms[DMItems.DmSecurityPermissionTypes.Move].HasPermission)
                cypPerms |= CypressDVAAdapters.CypressPermissions.CPT_AllowRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowSystemProperties
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowPropertiesRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowDelete;

            if(dmPerms.Contains(DMItems.DmSecurityPermissionTypes.AddInto)
                && dmPerms[DMItems.DmSecurityPermissionTypes.AddInto].HasPermission)
                cypPerms |= CypressDVAAdapters.CypressPermissions.CPT_AllowRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowSystemProperties
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowPropertiesRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowUpdate;

            if(dmPerms.Contains(DMItems.DmSecurityPermissionTypes.ModifyAttributes)
                && dmPerms[DMItems.DmSecurityPermissionTypes.ModifyAttributes].HasPermission)
                cypPerms |= CypressDVAAdapters.CypressPermissions.CPT_AllowRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowSystemProperties
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowPropertiesRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowPropertiesWrite
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowCloning;

            return cypPerms;
        }


        /// <summary>
        /// This method Was Added to Give Acess to the associated role manager user.
        /// The associated role manager user Needs the folowing permissions on the queue 
        /// to be able to Notigy the role manager about an item that has entered its queue.
        /// CPT_AllowRead 
        /// CPT_AllowCrossDVMove 
        /// CPT_AllowSystemProperties 
        /// CPT_AllowPropertiesRead 
        /// CPT_AllowCloning 
        /// 
        /// </summary>
        /// <param name="dmPerms"></param>
        /// <returns></returns>
        private static CypressDVAAdapters.CypressPermissions
            GetOverrideCypressPermissionsForQueueSecurity(DMItems.PermissionItemCollection dmPerms)
        {
            // Same shape as the plain queue mapping, but every grant also adds CrossDVMove and
            // Cloning. This is the variant the dispatcher uses for queues, so Jump alone yields
            // Read|CrossDVMove|SystemProperties|PropertiesRead|Cloning.
            CypressDVAAdapters.CypressPermissions cypPerms
                = CypressDVAAdapters.CypressPermissions.CPT_NoPermissions;

            if (dmPerms.Contains(DMItems.DmSecurityPermissionTypes.Jump)
                && dmPerms[DMItems.DmSecurityPermissionTypes.Jump].HasPermission)
                cypPerms |= CypressDVAAdapters.CypressPermissions.CPT_AllowRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowCrossDVMove
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowSystemProperties
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowPropertiesRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowCloning;

            if (dmPerms.Contains(DMItems.DmSecurityPermissionTypes.Move)
                && dmPerms[DMItems.DmSecurityPermissionTypes.Move].HasPermission)
                cypPerms |= CypressDVAAdapters.CypressPermissions.CPT_AllowRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowCrossDVMove
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowSystemProperties
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowPropertiesRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowDelete
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowCloning;

            if (dmPerms.Contains(DMItems.DmSecurityPermissionTypes.AddInto)
                && dmPerms[DMItems.DmSecurityPermissionTypes.AddInto].HasPermission)
                cypPerms |= CypressDVAAdapters.CypressPermissions.CPT_AllowRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowCrossDVMove
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowSystemProperties
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowPropertiesRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowUpdate
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowCloning;

            if (dmPerms.Contains(DMItems.DmSecurityPermissionTypes.ModifyAttributes)
                && dmPerms[DMItems.DmSecurityPermissionTypes.ModifyAttributes].HasPermission)
                cypPerms |= CypressDVAAdapters.CypressPermissions.CPT_AllowRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowCrossDVMove
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowSystemProperties
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowPropertiesRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowPropertiesWrite
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowCloning;

            return cypPerms;
        }

        /// <summary>
        /// Used for both batches and documents.
        /// </summary>
        private static CypressDVAAdapters.CypressPermissions
            GetCypressPermissionsForDocumentSecurity(DMItems.PermissionItemCollection dmPerms)
        {
            // ManageDocuments adds Read, CrossDVMove, SystemProperties, PropertiesRead, Delete and
            // Cloning. Redact adds the same flags with Annotate in place of Delete.
            // ModifyAttributes adds only Read, PropertiesWrite and Cloning.
            CypressDVAAdapters.CypressPermissions cypPerms
                = CypressDVAAdapters.CypressPermissions.CPT_NoPermissions;

            if(dmPerms.Contains(DMItems.DmSecurityPermissionTypes.ManageDocuments)
                && dmPerms[DMItems.DmSecurityPermissionTypes.ManageDocuments].HasPermission)
                cypPerms |= CypressDVAAdapters.CypressPermissions.CPT_AllowRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowCrossDVMove
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowSystemProperties
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowPropertiesRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowDelete
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowCloning;

            if(dmPerms.Contains(DMItems.DmSecurityPermissionTypes.Redact)
                && dmPerms[DMItems.DmSecurityPermissionTypes.Redact].HasPermission)
                cypPerms |= CypressDVAAdapters.CypressPermissions.CPT_AllowRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowCrossDVMove
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowSystemProperties
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowPropertiesRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowAnnotate
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowCloning;

            // On its own this grant does not bring PropertiesRead or SystemProperties; for
            // example, a collection granting only ModifyAttributes maps to
            // Read|PropertiesWrite|Cloning.
            if (dmPerms.Contains(DMItems.DmSecurityPermissionTypes.ModifyAttributes)
                && dmPerms[DMItems.DmSecurityPermissionTypes.ModifyAttributes].HasPermission)
                cypPerms |= CypressDVAAdapters.CypressPermissions.CPT_AllowRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowPropertiesWrite
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowCloning;
            return cypPerms;
        }

        /// <summary>
        /// Maps permissions for document types.
        /// </summary>
        private static CypressDVAAdapters.CypressPermissions
            GetCypressPermissionsForDocTypeSecurity(DMItems.PermissionItemCollection dmPerms)
        {
            // Only ManageAnnotations contributes, adding Read and Annotate; every other DM
            // permission type leaves the result at no permissions.
            CypressDVAAdapters.CypressPermissions cypPerms
                = CypressDVAAdapters.CypressPermissions.CPT_NoPermissions;

            if(dmPerms.Contains(DMItems.DmSecurityPermissionTypes.ManageAnnotations)
                && dmPerms[DMItems.DmSecurityPermissionTypes.ManageAnnotations].HasPermission)
                cypPerms |= CypressDVAAdapters.CypressPermissions.CPT_AllowRead
                            | CypressDVAAdapters.CypressPermissions.CPT_AllowAnnotate;

            // other dm permission types for dt maps to no cypress perms

            return cypPerms;
        }

        /// <summary>
        /// The single entry point the public method uses for both operator and role permission
        /// collections.
        /// </summary>
        private static CypressDVAAdapters.CypressPermissions
            GetCypressPermissionsForDmPermissions(SecurableObjectType secType, DMItems.PermissionItemCollection dmPerms)
        {
            // The object type alone selects the mapping, so the same DM collection can give
            // different Cypress flags on a queue than on a document.
            switch(secType)
            {
                case SecurableObjectType.Batch:
                case SecurableObjectType.Document:
                    return GetCypressPermissionsForDocumentSecurity(dmPerms);
                case SecurableObjectType.Queue:
                    // Queues use the override mapping that adds CrossDVMove and Cloning, not the
                    // plain queue mapping.
                    return GetOverrideCypressPermissionsForQueueSecurity(dmPerms);
                case SecurableObjectType.DocumentType:
                    return GetCypressPermissionsForDocTypeSecurity(dmPerms);
                default:
                    // Any other object type maps to no permissions. Owners of such objects are
                    // then removed, non-owner operators are removed from Roles, and secured roles
                    // still get a role item with no permissions.
                    return CypressDVAAdapters.CypressPermissions.CPT_NoPermissions;
            }
        }

        #endregion
    }
}
