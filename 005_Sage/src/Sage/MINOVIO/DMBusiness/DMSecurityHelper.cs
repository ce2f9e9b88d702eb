/*
 * Keeps document-management security data consistent with Sage users and roles, and with the roles
 * held in a DV through the Cypress role adapter. Public methods seed default permissions for
 * operators and roles, derive dependent permissions, and add or remove users and roles in
 * operator-level document security and in every securable document type. Other methods turn Sage
 * users or role members into Cypress user collections. A Sage role maps to a Cypress role name by
 * putting the "SageRole_" prefix in front of its id, and GetSageRoleIdForCypressRoleName reverses
 * that mapping. EnsureRolesExistInDvForCypressSecurity uses this mapping to create or update DV
 * roles, and it disconnects from the DV in a finally block. The only shared state is the prefix
 * constant; every other change is made to the collections passed in.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Sage.MINOVIO.CypressDVAAdapters;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMSecurityManager;
using Sage.Diagnostics;

namespace Sage.MINOVIO.DMBusiness
{
    /// <summary>
    /// Static helper with no instance state; its methods change the collections and security items
    /// passed in.
    /// </summary>
    public static class DmSecurityHelper
    {
        /// <summary>
        /// Prefix that marks a Cypress role as generated from a Sage role; for example, Sage role
        /// id "42" maps to "SageRole_42". Changing it would stop roles already named with this
        /// prefix from being recognised.
        /// </summary>
        const string _sageRoleNamePrefix = "SageRole_";

        /// <summary>
        /// Seeds default permissions for every named operator and every Sage role. For
        /// document-type security, the security argument is ignored and the Security of each
        /// securable document type is initialised instead, so docTypes is required. For any other
        /// object kind, security must be non-null and docTypes is not used.
        /// </summary>
        public static void InitSecurityForSecurableObjectType(OperatorList operList,
                                                              SageRoleCollection allSageRoles,
                                                              Sage.MINOVIO.DMItemLists.DocumentTypeCollection docTypes,
                                                              ISecurableDmObject securableObjectType,
                                                              bool refreshOperatorsBeforeInit,
                                                              SecurityItem security)
        {
            ArgumentValidator.ValidateNonNullReference(operList, "operList", "DmSecurityHelper.InitSecurityForSecurableObjectType");
            ArgumentValidator.ValidateNonNullReference(allSageRoles, "allSageRoles", "DmSecurityHelper.InitSecurityForSecurableObjectType");
            ArgumentValidator.ValidateNonNullReference(securableObjectType, "securableObjectType", "DmSecurityHelper.InitSecurityForSecurableObjectType");

            // The runtime type picks the branch, because document-type security is stored
            // separately on each document type rather than in one shared item.
            if (securableObjectType is SecurableDmObjectDocumentTypeSecurity)
            {
                ArgumentValidator.ValidateNonNullReference(docTypes, "docTypes", "DmSecurityHelper.InitSecurityForSecurableObjectType");

                foreach (DocumentType docType in docTypes)
                {
                    // Document types that are not securable are skipped, and their security is
                    // left untouched.
                    if (SecurableDmObjectDocumentTypeSecurity.IsSecurableDocType(docType))
                    {
                        InternalInitSecurityForSecurableObjectType(operList, allSageRoles, securableObjectType, refreshOperatorsBeforeInit, docType.Security);
                    }
                }
            }
            else
            {
                ArgumentValidator.ValidateNonNullReference(security, "security", "DmSecurityHelper.InitSecurityForSecurableObjectType");
                InternalInitSecurityForSecurableObjectType(operList, allSageRoles, securableObjectType, refreshOperatorsBeforeInit, security);
            }
        }

        /// <summary>
        /// Builds a Cypress member list holding one entry per Sage user, keyed by the user's
        /// FullName. An empty input gives an empty collection.
        /// </summary>
        public static CypressUserCollection GetRoleMemberListFromSageUserCollection(SageUserCollection sageUsers)
        {
            ArgumentValidator.ValidateNonNullReference(sageUsers, "sageUsers", "DmSecurityHelper.GetRoleMemberListFromSageUserCollection");
            
            CypressUserCollection cypUsers = new CypressUserCollection();

            foreach (SageUser sageUser in sageUsers)
            {
                // Every member gets DirectAccess; no per-user permission level is carried over
                // from the Sage user.
                CypressUser cypUser = new CypressUser(sageUser.Domain, sageUser.WindowsLogonId, CypressPermissions.DirectAccess);

                cypUsers.Add(cypUser.FullName, cypUser);
            }

            return cypUsers;
        }

        /// <summary>
        /// Looks up each role member's SageId in operList to get the domain and logon id.
        /// </summary>
        public static CypressUserCollection GetCypressUserCollectionFromRoleMemberCollection(RoleMemberCollection roleMembers, OperatorList operList)
        {
            ArgumentValidator.ValidateNonNullReference(roleMembers, "roleMembers", "DmSecurityHelper.GetCypressUserCollectionFromRoleMemberCollection");
            ArgumentValidator.ValidateNonNullReference(operList, "operList", "DmSecurityHelper.GetCypressUserCollectionFromRoleMemberCollection");

            CypressUserCollection cypUsers = new CypressUserCollection();

            foreach (RoleMember roleMember in roleMembers)
            {
                DMOperator oper = operList[roleMember.SageId];
                // Members with no matching operator are dropped, so the result can be shorter than
                // roleMembers.
                if (oper != null)
                {
                    CypressUser cypUser = new CypressUser(oper.Domain, oper.LogonId, CypressPermissions.DirectAccess);

                    cypUsers.Add(cypUser.FullName, cypUser);
                }
            }

            return cypUsers;
        }

        /// <summary>
        /// For each role in cypSec whose name carries the Sage prefix and whose Sage role still
        /// exists, this creates the role in the DV with the current Sage membership, or writes that
        /// membership into the existing DV role. Roles without the prefix are never touched.
        /// </summary>
        public static void EnsureRolesExistInDvForCypressSecurity(string dvName, string dvServerName, CypressSecurity cypSec)
        {
            ArgumentValidator.ValidateNonEmptyString(dvName, "dvName", "DmSecurityHelper.EnsureRolesExistInDvForCypressSecurity");
            ArgumentValidator.ValidateNonEmptyString(dvServerName, "dvServerName", "DmSecurityHelper.EnsureRolesExistInDvForCypressSecurity");
            ArgumentValidator.ValidateNonNullReference(cypSec, "cypSec", "DmSecurityHelper.EnsureRolesExistInDvForCypressSecurity");

            // Declared outside the try so the finally block can see it; it stays null if the
            // constructor throws, which is why Disconnect is guarded.
            CypressDvaAdapterRoles dvaRoles = null;
            try
            {
                dvaRoles = new CypressDvaAdapterRoles();
                dvaRoles.Connect(dvName, dvServerName);

                // First get roles in DV.
                CypressRoleCollection dvRoles = dvaRoles.GetRolesFromDV();

                // Reads the Sage roles with the Uncached option, so the membership compared below
                // is read fresh rather than served from the role cache.
                SageRoleCollection oldSageRoles = SageSecurityCache.GetSageRoles(RoleCacheType.Uncached);
                string roleId;
                SageRole selSageRole;

                // Now iterate through the roles from given security and if any of them are SageRoles, then ensure they exist in DV.
                foreach (CypressRoleItem roleToCheck in cypSec.Roles)
                {
                    // Is this a SAGE generated role?
                    roleId = GetSageRoleIdForCypressRoleName(roleToCheck.Name);


                    // An empty id means the name lacks the prefix, so the role was not generated
                    // from Sage and is skipped.
                    if (!string.IsNullOrEmpty(roleId))
                    {
                        // Get the Sage role.
                        selSageRole = oldSageRoles[roleId];

                        // A prefixed name whose Sage role no longer exists gives null here; that
                        // role is skipped and is not deleted from the DV.
                        if (selSageRole != null)
                        {
                            if (!dvRoles.Contains(roleToCheck.Name))
                            {
                                // A missing role is created as SegAccess, with members built from
                                // the Sage role's users.
                                CypressRole roleToAdd = new CypressRole(roleToCheck.Name, CypressRoleType.SegAccess);
                                roleToAdd.MemberList = GetRoleMemberListFromSageUserCollection(selSageRole.Members);
                                dvaRoles.AddRoleToDV(roleToAdd);
                            }
                            else
                            {
                                // Get the DV one for comparing.
                                CypressRole dvRole = dvRoles[roleToCheck.Name];

                                // The member list is rebuilt from the Sage role and compared with
                                // the DV role's list before UpdateRoleInDV is called.
                                CypressUserCollection userColl = GetRoleMemberListFromSageUserCollection(selSageRole.Members);
                                if (userColl!=dvRole.MemberList)
                                {
                                    // Now update the dv one with the updated membership.
                                    dvRole.MemberList = userColl;
                                    dvaRoles.UpdateRoleInDV(dvRole);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs on both success and exception, so the adapter connection is released either
                // way.
                if (dvaRoles != null)
                {
                    dvaRoles.Disconnect();
                }
            }
        }

        /// <summary>
        /// Inverse of GetSageRoleIdForCypressRoleName; for example, "42" gives "SageRole_42". The
        /// invariant culture keeps the result independent of the thread culture.
        /// </summary>
        public static string GetCypressRoleNameForSageId(string sageId)
        {
            ArgumentValidator.ValidateNonEmptyString(sageId, "sageId", "CypressToDmSecurityBridge.GetCypressRoleNameForSageId");

            return String.Format(CultureInfo.InvariantCulture, "{0}{1}", _sageRoleNamePrefix, sageId);
        }

        /// <summary>
        /// Returns the text after the prefix, so "SageRole_42" gives "42". A name without the
        /// prefix, or equal to the bare prefix, gives an empty string, which callers read as "not a
        /// Sage role".
        /// </summary>
        public static string GetSageRoleIdForCypressRoleName(string roleName)
        {
            ArgumentValidator.ValidateNonEmptyString(roleName, "roleName", "CypressToDmSecurityBridge.GetSageRoleIdForCypressRoleName");

            string sageRoleId = "";
            if (IsCypressRoleASageRole(roleName))
            {
                sageRoleId = roleName.Substring(_sageRoleNamePrefix.Length);
            }

            return sageRoleId;
        }

        /// <summary>
        /// Reads all roles through an adapter that is already connected and keeps only those whose
        /// names start with the Sage prefix, keyed by name. Connecting and disconnecting are left
        /// to the caller.
        /// </summary>
        public static CypressRoleCollection GetSageRolesFromDv(CypressDvaAdapterRoles dvaRoles)
        {
            CypressRoleCollection sageRolesInDv = new CypressRoleCollection();

            CypressRoleCollection readCypRoles = dvaRoles.GetRolesFromDV();

            foreach (CypressRole cypRole in readCypRoles)
            {
                if (IsCypressRoleASageRole(cypRole.Name))
                {
                    sageRolesInDv.Add(cypRole.Name, cypRole);
                }
            }

            return sageRolesInDv;
        }

        /// <summary>
        /// Returns a new collection of the permissions that dmPerm implies for the object type.
        /// Queues use the queue rules, and batches and documents share the document rules. Document
        /// types and all other types give an empty collection.
        /// </summary>
        public static PermissionItemCollection GetDependentPermsForPermAndSecurableObjectType(SecurableObjectType secType, PermissionItem dmPerm)
        {
            ArgumentValidator.ValidateNonNullReference(secType, "secType", "DmSecurityHelper.GetDependentPermsForPermAndSecurableObjectType");
            ArgumentValidator.ValidateNonNullReference(dmPerm, "dmPerm", "DmSecurityHelper.GetDependentPermsForPermAndSecurableObjectType");

            PermissionItemCollection dependentPerms = new PermissionItemCollection();
            switch (secType)
            {
                case SecurableObjectType.Queue:
                    GetDependentPermissionsForQueues(dmPerm, dependentPerms);
                    break;
                case SecurableObjectType.DocumentType:
                    break;
                case SecurableObjectType.Batch:
                case SecurableObjectType.Document:
                    GetDependentPermissionsForDocuments(dmPerm, dependentPerms);
                    break;
                default:
                    break;
            }

            return dependentPerms;
        }

        /// <summary>
        /// Stores permToUpdate on the entry for the given operator or role, replacing a permission
        /// of the same type or adding it. It then re-derives dependent permissions, except for
        /// sticky notes. If no entry exists for that SageId, nothing changes.
        /// </summary>
        public static void UpdatePermissions(ISecurityItem operatorOrRoleToUpdate, SecurableObjectType secType, PermissionItem permToUpdate, SecurityItem dmSecurity)
        {
            ArgumentValidator.ValidateNonNullReference(operatorOrRoleToUpdate, "operatorOrRoleToUpdate", "DmSecurityHelper.UpdatePermissions");
            ArgumentValidator.ValidateNonNullReference(permToUpdate, "permToUpdate", "DmSecurityHelper.UpdatePermissions");
            ArgumentValidator.ValidateNonNullReference(dmSecurity, "dmSecurity", "DmSecurityHelper.UpdatePermissions");

            // IsRole decides which collection is searched, so a role and an operator that share a
            // SageId never touch each other's entries.
            SecurityItemCollection updatedSecToUpdate = operatorOrRoleToUpdate.IsRole ? dmSecurity.SecuredRoles : dmSecurity.SecuredOperators;
            if (updatedSecToUpdate != null &&
                updatedSecToUpdate.Contains(operatorOrRoleToUpdate.SageId))
            {
                // Does this role defn. already contain this permission?
                if (updatedSecToUpdate[operatorOrRoleToUpdate.SageId].Permissions.Contains(permToUpdate.PermissionType))
                {
                    // Yes, then just replace our existing one with the new one passed in.
                    updatedSecToUpdate[operatorOrRoleToUpdate.SageId].Permissions[permToUpdate.PermissionType] = permToUpdate;
                }
                else
                {
                    // Otherwise, just add this new permission to the role def.
                    updatedSecToUpdate[operatorOrRoleToUpdate.SageId].Permissions.Add(permToUpdate.PermissionTypeAsString, permToUpdate);
                }

                // For some security object types certain permissions must dictate
                // what the value of other permissions are set to alright.
                if (secType != SecurableObjectType.StickyNote)
                {
                    // Must run after the permission is stored, because dependent permissions are
                    // worked out from the entry's full list, including the new value.
                    UpdateDependentPermissions(permToUpdate, secType, updatedSecToUpdate[operatorOrRoleToUpdate.SageId]);
                }
            }
        }

        /// <summary>
        /// Removes the whole role entry from operator-level document security and from each
        /// securable document type. A role id that appears nowhere causes no change.
        /// </summary>
        public static void RemoveSageRoleFromDmSecurity(string roleId, DocumentTypeCollection docTypes, SecurableObjects secObjects)
        {
            ArgumentValidator.ValidateNonEmptyString(roleId, "roleId", "DmSecurityHelper.RemoveSageRoleFromDmSecurity");
            ArgumentValidator.ValidateNonNullReference(docTypes, "docTypes", "DmSecurityHelper.RemoveSageRoleFromDmSecurity");
            ArgumentValidator.ValidateNonNullReference(secObjects, "secObjects", "DmSecurityHelper.RemoveSageRoleFromDmSecurity");

            // First check this in the operator level doc security item.
            if (secObjects.OperatorLevelSecurity.DocSecurity.Security.SecuredRoles.Contains(roleId))
            {
                //Remove the whole role
                secObjects.OperatorLevelSecurity.DocSecurity.Security.SecuredRoles.Remove(roleId);
            }

            // Document types that are not securable are skipped even if they list the role.
            foreach (DocumentType docType in docTypes)
            {
                if (SecurableDmObjectDocumentTypeSecurity.IsSecurableDocType(docType) &&
                    docType.Security.SecuredRoles.Contains(roleId))
                {
                    //Remove the whole role
                    docType.Security.SecuredRoles.Remove(roleId);
                }
            }
        }

        /// <summary>
        /// Removes the operator's own entry from operator-level document security and from each
        /// securable document type. Membership of the same user inside role entries is not touched
        /// here.
        /// </summary>
        public static void RemoveSageUserFromDmSecurity(string userId, DocumentTypeCollection docTypes, SecurableObjects secObjects)
        {
            ArgumentValidator.ValidateNonEmptyString(userId, "userId", "DmSecurityHelper.RemoveSageUserFromDmSecurity");
            ArgumentValidator.ValidateNonNullReference(docTypes, "docTypes", "DmSecurityHelper.RemoveSageUserFromDmSecurity");
            ArgumentValidator.ValidateNonNullReference(secObjects, "secObjects", "DmSecurityHelper.RemoveSageUserFromDmSecurity");

            // First check this in the operator level doc security item.
            if (secObjects.OperatorLevelSecurity.DocSecurity.Security.SecuredOperators.Contains(userId))
            {
                //Remove the given user Id from security.
                secObjects.OperatorLevelSecurity.DocSecurity.Security.SecuredOperators.Remove(userId);
            }

            foreach (DocumentType docType in docTypes)
            {
                if (SecurableDmObjectDocumentTypeSecurity.IsSecurableDocType(docType) &&
                    docType.Security.SecuredOperators.Contains(userId))
                {
                    //Remove the given user Id from security.
                    docType.Security.SecuredOperators.Remove(userId);
                }
            }
        }

        /// <summary>
        /// Removes the user from the role's member list in operator-level and securable
        /// document-type security; the role entry itself stays.
        /// </summary>
        public static void RemoveSageUserFromSageRoleInDmSecurity(string userId, string roleId, DocumentTypeCollection docTypes, SecurableObjects secObjects)
        {
            ArgumentValidator.ValidateNonEmptyString(userId, "userId", "DmSecurityHelper.RemoveSageUserFromSageRoleInDmSecurity");
            ArgumentValidator.ValidateNonEmptyString(roleId, "roleId", "DmSecurityHelper.RemoveSageUserFromSageRoleInDmSecurity");
            ArgumentValidator.ValidateNonNullReference(docTypes, "docTypes", "DmSecurityHelper.RemoveSageUserFromSageRoleInDmSecurity");
            ArgumentValidator.ValidateNonNullReference(secObjects, "secObjects", "DmSecurityHelper.RemoveSageUserFromSageRoleInDmSecurity");

            InternalAddOrRemoveSageUserFromSageRoleInDmSecurity(userId, roleId, docTypes, secObjects, false);
        }

        /// <summary>
        /// Adds the user as a member wherever the role already has an entry; the role entry is
        /// never created here.
        /// </summary>
        public static void AddSageUserToSageRoleInDmSecurity(string userId, string roleId, DocumentTypeCollection docTypes, SecurableObjects secObjects)
        {
            ArgumentValidator.ValidateNonEmptyString(userId, "userId", "DmSecurityHelper.AddSageUserToSageRoleInDmSecurity");
            ArgumentValidator.ValidateNonEmptyString(roleId, "roleId", "DmSecurityHelper.AddSageUserToSageRoleInDmSecurity");
            ArgumentValidator.ValidateNonNullReference(docTypes, "docTypes", "DmSecurityHelper.AddSageUserToSageRoleInDmSecurity");
            ArgumentValidator.ValidateNonNullReference(secObjects, "secObjects", "DmSecurityHelper.AddSageUserToSageRoleInDmSecurity");

            InternalAddOrRemoveSageUserFromSageRoleInDmSecurity(userId, roleId, docTypes, secObjects, true);
        }

        /// <summary>
        /// Brings the operator list in line with the fresh membership of the DM users Sage role,
        /// keeping the optional task-operators role in step. If the task-operators role is given,
        /// it is then saved through SecurityManager.
        /// </summary>
        public static void UpdateDmOperatorsBasedOnDmUsersSageRole(OperatorList operators, SageRole dmUsersFresh, SageRole roleDmTaskOps)
        {
            ArgumentValidator.ValidateNonNullReference(operators, "operators", "DmSecurityHelper.UpdateDmOperatorsBasedOnDmUsersSageRole");
            ArgumentValidator.ValidateNonNullReference(dmUsersFresh, "dmUsersFresh", "DmSecurityHelper.UpdateDmOperatorsBasedOnDmUsersSageRole");

            // Adding runs first, so the removal pass also sees the new operators; since they all
            // come from dmUsersFresh, none of them is removed.
            UpdateDmOperatorsAddNewDmUsersSageRoleMembers(operators, dmUsersFresh, roleDmTaskOps);
            UpdateDmOperatorsRemoveRemovedDmUsersSageRoleMembers(operators, dmUsersFresh, roleDmTaskOps);

            if (roleDmTaskOps != null)
            {
                SecurityManager.UpdateSageRole(roleDmTaskOps, true);
            }
        }

        /// <summary>
        /// Answers with docTypes.Contains on the role name, so whether it matches depends on how
        /// that collection is keyed.
        /// </summary>
        public static bool IsCypressRoleNameForDocType(DocumentTypeCollection docTypes, string roleName)
        {
            ArgumentValidator.ValidateNonNullReference(docTypes, "docTypes", "DmSecurityHelper.IsCypressRoleNameForDocType");
            ArgumentValidator.ValidateNonEmptyString(roleName, "roleName", "DmSecurityHelper.IsCypressRoleNameForDocType");

            return docTypes.Contains(roleName);
        }


        #region Private Methods

        /// <summary>
        /// Shared body for adding and removing role membership: the change is applied first to
        /// operator-level document security, then to each securable document type. addUsersToRole
        /// set to true adds the user, and false removes it.
        /// </summary>
        static void InternalAddOrRemoveSageUserFromSageRoleInDmSecurity(string userId, string roleId, DocumentTypeCollection docTypes, SecurableObjects secObjects, bool addUsersToRole)
        {
            // First check this in the operator level doc security item.
            // Are we adding users to an existing role?
            if (addUsersToRole)
            {
                AddSageRoleMemberIfNotExists(secObjects.OperatorLevelSecurity.DocSecurity.Security.SecuredRoles, roleId, userId);
            }
            else
            {
                RemoveSageRoleMemberIfExists(secObjects.OperatorLevelSecurity.DocSecurity.Security.SecuredRoles, roleId, userId);
            }

            foreach (DocumentType docType in docTypes)
            {
                if (SecurableDmObjectDocumentTypeSecurity.IsSecurableDocType(docType))
                {
                    // Are we adding users to an existing role?
                    if (addUsersToRole)
                    {
                        AddSageRoleMemberIfNotExists(docType.Security.SecuredRoles, roleId, userId);
                    }
                    else
                    {
                        RemoveSageRoleMemberIfExists(docType.Security.SecuredRoles, roleId, userId);
                    }
                }
            }
        }

        /// <summary>
        /// Removes userId only when the role entry exists and is a RoleSecurityItem. A missing
        /// role, another kind of entry, or a user who is not a member leaves everything unchanged.
        /// </summary>
        static void RemoveSageRoleMemberIfExists(SecurityItemCollection rolesToRemoveFrom, string roleId, string userId)
        {
            if (rolesToRemoveFrom.Contains(roleId))
            {
                // We need to make sure the item gotten is a Sage role.
                // Because the roleId may be Sage role id, but more than one
                // Sage role can be in the collection roles.
                RoleSecurityItem selRole = rolesToRemoveFrom[roleId] as RoleSecurityItem;
                if (selRole != null)
                {
                    if (selRole.RoleMembers.Contains(userId))
                    {
                        selRole.RoleMembers.Remove(userId);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a member only when the role entry exists as a RoleSecurityItem and does not already
        /// hold userId, so repeated calls never duplicate a member.
        /// </summary>
        static void AddSageRoleMemberIfNotExists(SecurityItemCollection rolesToAddFrom, string roleId, string userId)
        {
            if (rolesToAddFrom.Contains(roleId))
            {
                // We need to make sure the item gotten is a Sage role.
                // Because the roleId may be Sage role id, but more than one
                // Sage role can be in the collection roles.
                RoleSecurityItem selRole = rolesToAddFrom[roleId] as RoleSecurityItem;
                if (selRole != null)
                {

                    if (!selRole.RoleMembers.Contains(userId))
                    {
                        // The new member carries only its SageId; no other member data is filled
                        // in.
                        RoleMember roleMember = new RoleMember();
                        roleMember.SageId = userId;
                        selRole.RoleMembers.Add(roleMember.SageId, roleMember);
                    }
                }
            }
        }

        /// <summary>
        /// Re-derives dependent permissions from every permission the operator or role now holds
        /// and writes them back. When several permissions imply the same type, a grant beats a
        /// denial whatever the order. For example, queue Create=true and Delete=false both imply
        /// Access_Batches, and the result is Access_Batches=true.
        /// </summary>
        static void UpdateDependentPermissions(PermissionItem permToUpdate, SecurableObjectType secType, ISecurityItem operatorOrRole)
        {
            PermissionItemCollection dependentPerms = new PermissionItemCollection();
            foreach (PermissionItem perm in operatorOrRole.Permissions)
            {
                PermissionItemCollection dependentPermsForPerm = DmSecurityHelper.GetDependentPermsForPermAndSecurableObjectType(secType, perm);
                foreach (PermissionItem dependentPerm in dependentPermsForPerm)
                {
                    if (dependentPerms.Contains(dependentPerm.PermissionTypeAsString))
                    {
                        // It is already in the collection so only replace if the exisiting one doesn't have the permission and the new one does.
                        if (!(dependentPerms[dependentPerm.PermissionTypeAsString].HasPermission) && dependentPerm.HasPermission)
                        {
                            dependentPerms[dependentPerm.PermissionTypeAsString] = dependentPerm;
                        }
                    }
                    else
                    {
                        // Not in the list so just add it.
                        dependentPerms.Add(dependentPerm.PermissionTypeAsString, dependentPerm);
                    }
                }
            }

            // Now need to add dependent perms to permission list.
            foreach (PermissionItem dependentPerm in dependentPerms)
            {
                // NOTE: Make sure we don't change the permission we are currently setting.
                if (dependentPerm.PermissionType != permToUpdate.PermissionType)
                {
                    // Each dependent overwrites the value the entry held for that type, so it is
                    // recalculated every time another permission is updated.
                    operatorOrRole.Permissions[dependentPerm.PermissionType] = dependentPerm;
                }
            }
        }

        /// <summary>
        /// On a queue, Visible, Create and Delete each imply Access_Batches with the same grant
        /// value as dmPerm. Any other permission type adds nothing.
        /// </summary>
        static void GetDependentPermissionsForQueues(PermissionItem dmPerm, PermissionItemCollection dependentPerms)
        {
            switch (dmPerm.PermissionType)
            {
                case DmSecurityPermissionTypes.Visible:
                case DmSecurityPermissionTypes.Create:
                case DmSecurityPermissionTypes.Delete:
                    {
                        // Any of these permissions requires "Access Batches" so add that permission to ensure this.
                        PermissionItem perm = new PermissionItem(DmSecurityPermissionTypes.Access_Batches, dmPerm.HasPermission, false, dmPerm.HasPermission);
                        dependentPerms.Add(perm.PermissionTypeAsString, perm);
                        break;
                    }
            }
        }

        /// <summary>
        /// On documents and batches, Move and Delete each imply Access with the same grant value as
        /// dmPerm. Any other permission type adds nothing.
        /// </summary>
        static void GetDependentPermissionsForDocuments(PermissionItem dmPerm, PermissionItemCollection dependentPerms)
        {
            switch (dmPerm.PermissionType)
            {
                case DmSecurityPermissionTypes.Move:
                case DmSecurityPermissionTypes.Delete:
                    {
                        // Any of these permissions requires "Access" so add that permission to ensure this.
                        PermissionItem perm = new PermissionItem(DmSecurityPermissionTypes.Access, dmPerm.HasPermission, false, dmPerm.HasPermission);
                        dependentPerms.Add(perm.PermissionTypeAsString, perm);
                        break;
                    }
            }
        }

        /// <summary>
        /// Initialises one SecurityItem. It can first prune members no longer in operList, then
        /// ensures each named operator has an entry, then ensures each Sage role has one. A null
        /// operList or allSageRoles skips that half.
        /// </summary>
        static void InternalInitSecurityForSecurableObjectType(OperatorList operList,
                                                               SageRoleCollection allSageRoles,
                                                               ISecurableDmObject securableObjectType,
                                                               bool refreshOperatorsBeforeInit,
                                                               SecurityItem security)
        {
            if (operList != null)
            {
                if (refreshOperatorsBeforeInit)
                {
                    RemoveRemovedOperatorsFromSecuredOperators(operList, security.SecuredOperators);
                }

                // Init any permissions if no default ones currently exist.
                foreach (DMOperator oper in operList)
                {
                    // Operators with a null or empty Name get no entry.
                    if (!string.IsNullOrEmpty(oper.Name))
                    {
                        SetDefaultPermissionsForOperator(oper, security, securableObjectType);
                    }
                }
            }

            if (allSageRoles != null)
            {
                if (refreshOperatorsBeforeInit)
                {
                    // For roles, pruning removes departed operators from the members of each role;
                    // the role entries themselves are kept.
                    RemoveRemovedOperatorsFromSecuredRoles(operList, security.SecuredRoles);
                }

                foreach (SageRole role in allSageRoles)
                {
                    SetDefaultPermissionsForRole(role, security, securableObjectType);
                }
            }
        }

        /// <summary>
        /// Collects the ids first and removes them in a second pass, so the collection is not
        /// changed while it is being enumerated.
        /// </summary>
        static void RemoveRemovedOperatorsFromSecuredOperators(OperatorList operList, SecurityItemCollection secToRemoveFrom)
        {
            List<string> operatorsToRemove = new List<string>();

            foreach (ISecurityItem secItem in secToRemoveFrom)
            {
                if (!operList.Contains(secItem.SageId))
                {
                    operatorsToRemove.Add(secItem.SageId);
                }
            }

            foreach (string operSageId in operatorsToRemove)
            {
                secToRemoveFrom.Remove(operSageId);
            }
        }

        /// <summary>
        /// For each role entry, drops members whose SageId is not in operList. Entries that are not
        /// RoleSecurityItem are ignored.
        /// </summary>
        static void RemoveRemovedOperatorsFromSecuredRoles(OperatorList operList, SecurityItemCollection secToRemoveFrom)
        {
            // The roles are in here, but not the actual users, the users are
            // in the role defn. so we have to look at those members.
            foreach (ISecurityItem roleSecItem in secToRemoveFrom)
            {
                RoleSecurityItem selRole = roleSecItem as RoleSecurityItem;
                if (selRole != null)
                {
                    // A new list for each role, applied after the member loop, so RoleMembers is
                    // not changed while it is being enumerated.
                    List<string> operatorsToRemove = new List<string>();

                    foreach (RoleMember roleMember in selRole.RoleMembers)
                    {
                        if (!operList.Contains(roleMember.SageId))
                        {
                            operatorsToRemove.Add(roleMember.SageId);
                        }
                    }

                    foreach (string operSageId in operatorsToRemove)
                    {
                        selRole.RoleMembers.Remove(operSageId);
                    }
                }
            }
        }


        /// <summary>
        /// Marks every permission read-only when the operator is privileged, and editable
        /// otherwise.
        /// </summary>
        static void SetPermsForOp(PermissionItemCollection perms, bool isPrivileged)
        {
            foreach (PermissionItem perm in perms)
            {
                perm.HasPermission = perm.HasPermission;
                perm.ReadOnly = isPrivileged;
            }
        }

        /// <summary>
        /// An existing entry is handled in one of three ways: null permissions replace the entry
        /// with defaults, an empty collection is filled with defaults for the operator's privilege
        /// level, and otherwise only the read-only flags are refreshed. A missing entry is created
        /// with defaults.
        /// </summary>
        static void SetDefaultPermissionsForOperator(DMOperator oper, SecurityItem security, ISecurableDmObject securableObjectType)
        {
            if (security.SecuredOperators.Contains(oper.SageUserId))
            {
                PermissionItemCollection perms = security.SecuredOperators[oper.SageUserId].Permissions;
                if (perms == null)
                {
                    security.SecuredOperators.Remove(oper.SageUserId);
                    OperatorSecurityItem defaultItem = CreateDefaultOperatorSecurityItem(securableObjectType, oper);
                    security.SecuredOperators.Add(defaultItem.SageId, defaultItem);
                }
                else if (perms.Count == 0)
                {
                    foreach (PermissionItem perm in securableObjectType.GetDefaultPermissions(oper.IsPrivileged))
                        perms[perm.PermissionType] = perm;
                }
                else
                {
                    SetPermsForOp(perms, oper.IsPrivileged);
                }
            }
            else
            {
                OperatorSecurityItem secItem = CreateDefaultOperatorSecurityItem(securableObjectType, oper);
                security.SecuredOperators.Add(secItem.SageId, secItem);
            }

            // Every branch above leaves an entry under this id, so the indexer finds one; the
            // entry's Name then follows the operator's current Name.
            security.SecuredOperators[oper.SageUserId].Name = oper.Name;
        }

        /// <summary>
        /// Works like the operator case, but existing non-empty permissions are left as they are,
        /// and defaults come from the parameterless GetDefaultPermissions.
        /// </summary>
        static void SetDefaultPermissionsForRole(SageRole role, SecurityItem security, ISecurableDmObject securableObjectType)
        {
            if (security.SecuredRoles.Contains(role.RoleId))
            {
                PermissionItemCollection perms = security.SecuredRoles[role.RoleId].Permissions;
                if (perms == null)
                {
                    security.SecuredRoles.Remove(role.RoleId);
                    RoleSecurityItem defaultItem = CreateDefaultRoleSecurityItem(securableObjectType, role);
                    security.SecuredRoles.Add(defaultItem.SageId, defaultItem);
                }
                else if (perms.Count == 0)
                {
                    foreach (PermissionItem perm in securableObjectType.GetDefaultPermissions())
                        perms[perm.PermissionType] = perm;
                }
            }
            else
            {
                RoleSecurityItem secItem = CreateDefaultRoleSecurityItem(securableObjectType, role);
                security.SecuredRoles.Add(secItem.SageId, secItem);
            }

            // The entry's Name is kept in step with the Sage role's current RoleName.
            security.SecuredRoles[role.RoleId].Name = role.RoleName;
        }

        /// <summary>
        /// Builds a role entry with default permissions and a member list converted from the Sage
        /// role's users.
        /// </summary>
        static RoleSecurityItem CreateDefaultRoleSecurityItem(ISecurableDmObject securableObjectType, SageRole role)
        {
            PermissionItemCollection perms = securableObjectType.GetDefaultPermissions();
            RoleMemberCollection rmColl = ConversionHelper.GetRoleMemberCollectionFromSageUserCollection(role.Members);
            RoleSecurityItem secItem = new RoleSecurityItem(role.RoleName, role.RoleId, perms, rmColl);

            return secItem;
        }

        /// <summary>
        /// The default permissions depend on the operator's privilege flag; the entry is keyed by
        /// SageUserId and named after the operator's Name.
        /// </summary>
        static OperatorSecurityItem CreateDefaultOperatorSecurityItem(ISecurableDmObject securableObjectType, DMOperator oper)
        {
            PermissionItemCollection perms = securableObjectType.GetDefaultPermissions(oper.IsPrivileged);
            OperatorSecurityItem secItem = new OperatorSecurityItem(oper.Name, oper.SageUserId, perms);

            return secItem;
        }

        /// <summary>
        /// StartsWith with no comparison argument compares case-sensitively under the current
        /// culture, so "sagerole_1" does not count as a Sage role.
        /// </summary>
        static bool IsCypressRoleASageRole(string roleName)
        {
            return roleName.StartsWith(_sageRoleNamePrefix);
        }

        /// <summary>
        /// Finds operators whose SageUserId is not among the fresh DM users, removes them from the
        /// operator list, and also removes them from the task-operators role when they are members.
        /// </summary>
        static void UpdateDmOperatorsRemoveRemovedDmUsersSageRoleMembers(OperatorList operators, SageRole dmUsersFresh, SageRole roleDmTaskOps)
        {
            List<string> operatorIdsToRemove = new List<string>();

            // Remove operators that have been deleted.
            foreach (DMOperator oper in operators)
            {
                if (!dmUsersFresh.Members.Contains(oper.SageUserId))
                {
                    operatorIdsToRemove.Add(oper.SageUserId);
                }
            }

            // Now remove them from both the operator list and the DMTaskOps role if present
            // so these two lists stay in synch.
            if (operatorIdsToRemove.Count > 0)
            {
                foreach (string operIdToRemove in operatorIdsToRemove)
                {
                    operators.Remove(operIdToRemove);
                    
                    if(roleDmTaskOps != null && 
                        roleDmTaskOps.Members.Contains(operIdToRemove))
                    {
                        roleDmTaskOps.Members.Remove(operIdToRemove);
                    }
                }
            }
        }

        /// <summary>
        /// For each DM user, an existing operator gets its domain, logon id and Sage user name
        /// refreshed, while its Name and privilege flags stay as they were. A missing operator is
        /// created and added.
        /// </summary>
        static void UpdateDmOperatorsAddNewDmUsersSageRoleMembers(OperatorList operators, SageRole dmUsersFresh, SageRole roleDmTaskOps)
        {
            foreach (SageUser sageUser in dmUsersFresh.Members)
            {
                if (operators.Contains(sageUser.SageUserId))
                {
                    DMOperator selOperator = operators[sageUser.SageUserId];
                    selOperator.Domain = sageUser.Domain;
                    selOperator.LogonId = sageUser.WindowsLogonId;
                    selOperator.SageUserName = sageUser.SageUserName;
                }
                else
                {
                    // Add a new operator to our list.
                    DMOperator operToAdd = new DMOperator(sageUser.WindowsLogonId,
                                                          sageUser.Domain,
                                                          sageUser.SageUserId,
                                                          sageUser.SageUserName);
                    // New operators take their display Name from the Sage user name.
                    operToAdd.Name = sageUser.SageUserName;
                    // Admin users become both privileged and power operators; other new operators
                    // keep the constructor defaults.
                    if (sageUser.IsAdmin)
                    {
                        operToAdd.IsPrivileged = true;
                        operToAdd.IsPowerOp = true;
                    }

                    operators.Add(operToAdd);

                    // A new user should be added to the DMTaskOps role also.
                    if(roleDmTaskOps != null && 
                        !roleDmTaskOps.Members.Contains(sageUser.SageUserId))
                    {
                        roleDmTaskOps.Members.Add(sageUser.SageUserId, sageUser);
                    }
                }
            }
        }

        #endregion
    }
}
