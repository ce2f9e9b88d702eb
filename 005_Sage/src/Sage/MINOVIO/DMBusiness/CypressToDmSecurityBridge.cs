using System.Collections.Generic;
using Sage.MINOVIO.CypressUIAdapters;
using Sage.MINOVIO.CypressDVAAdapters;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMServiceManager;
using Sage.MINOVIO.DMSecurityManager;
using Sage.MINOVIO.DMCommon;
using Sage.Messaging;
using Sage.Diagnostics;


namespace Sage.MINOVIO.DMBusiness
{
	/// <summary>
	/// This class is main class fo exposing the business method for mapping Cypress Security to DM Security
	/// </summary>
	public static class CypressToDmSecurityBridge
	{
		#region Public Methods

		/// <summary>
		/// This method is given the security object for a version and calculates all the combined Users and Roles permissions for the version 
		/// </summary>
		/// <param name="secType">An SecurableObject enum</param>
		/// <param name="operList">Operator object list</param>
		/// <param name="cypSec">Security object for the DV</param>
		/// <param name="rolesInDv">DV Roles - this is used to calculate the correct user permissions</param>
		/// <returns>Union of all user and role permissions as a DM security Item collection</returns>
		static public SecurityItemCollection  GetSecurityUnionForCypressSecurity(SecurableObjectType secType, OperatorList operList, CypressSecurity cypSec, CypressRoleCollection rolesInDv)
		{
            ArgumentValidator.ValidateNonNullReference(secType, "secType", "CypressToDmSecurityBridge.GetSecurityUnionForCypressSecurity");
            ArgumentValidator.ValidateNonNullReference(operList, "operList", "CypressToDmSecurityBridge.GetSecurityUnionForCypressSecurity");
            ArgumentValidator.ValidateNonNullReference(cypSec, "cypSec", "CypressToDmSecurityBridge.GetSecurityUnionForCypressSecurity");

			SecurityItemCollection security = new SecurityItemCollection();
			CypressPermissions roleMemberPerm;

			foreach (CypressUser cypUser in cypSec.Users)
			{
				roleMemberPerm = GetRoleMemberPermissions(rolesInDv, cypUser.AccountName, cypUser.FullName);
				// Users are merged before any role members, so permissions they hold directly land
				// first and role grants only add to them. The role-member lookup keys the role by
				// the user's account name and the member by full name; when no such role or member
				// exists it yields None. Only a user whose own permissions include the Owner flag
				// is treated as owner.
				AddSecurityPermissionForOperator(secType, roleMemberPerm, cypUser.CypressPermissions, cypUser, security, operList, true, (cypUser.CypressPermissions & CypressPermissions.Owner) == CypressPermissions.Owner);
			}

			// rolesInDv may be null. Direct users were still processed above because
			// GetRoleMemberPermissions returns None for a null collection, but role expansion is
			// skipped entirely.
			if (rolesInDv != null)
			{
				CypressRole cypRoleInDV;

				foreach (CypressRoleItem cypRole in cypSec.Roles)
				{
					cypRoleInDV = rolesInDv[cypRole.Name];
					// Roles listed on the object but absent from the DV add nothing.
					if (cypRoleInDV != null)
					{
						foreach (CypressUser roleMember in cypRoleInDV.MemberList)
						{
							roleMemberPerm = GetRoleMemberPermissions(rolesInDv, cypRole.Name, roleMember.FullName);
							// isUser is false here, so queue override permissions for role members
							// go through the stricter override mapping, which also requires
							// Sequence. isOwner is false, so no role member is ever marked owner
							// in this path.
							AddSecurityPermissionForOperator(secType, roleMemberPerm, cypRole.CypressPermissions, roleMember, security, operList, false, false);
						}						
					}
				}
			}

			// This must run after every user and role member has been merged. Then an override
			// granted from any source clears the non-override grants of that operator.
			ApplyOverridePerms(security);
			return security;
		}

		/// <summary>
		/// Main method used to convert CypressSecurity to DM Role and Operator Security
		/// </summary>
		/// <param name="securableObject">Object that the security is being created for - document type / queue</param>
		/// <param name="secType">Enum for the securable object type - DocumentType/Queue</param>
		/// <param name="operList">List item of all operators - used to map names to Sage User Ids</param>
		/// <param name="docTypes">Documented Doc Type Collection - used to exclude doc type specific roles</param>
		/// <param name="cypSec">Cypress Security object to be converted</param>
		/// <param name="dvName">Name of the DV</param>
		/// <param name="dvServerName">Name of the DV server</param>
		/// <param name="excludeDocTypeSecurity">Set to true to exclude any security of the Roles that are Doc Type specific</param>
		/// <returns>Returns security item for the given securable object</returns>
		static public SecurityItem GetDmSecurityForCypressSecurity(ISecurableDmObject securableObject, SecurableObjectType secType, OperatorList operList, DocumentTypeCollection docTypes, CypressSecurity cypSec, string dvName, string dvServerName, bool excludeDocTypeSecurity)
		{            
            ArgumentValidator.ValidateNonNullReference(securableObject, "securableObject", "CypressToDmSecurityBridge.GetDmSecurityForCypressSecurity");
            ArgumentValidator.ValidateNonNullReference(secType, "secType", "CypressToDmSecurityBridge.GetDmSecurityForCypressSecurity");
            ArgumentValidator.ValidateNonNullReference(operList, "operList", "CypressToDmSecurityBridge.GetDmSecurityForCypressSecurity");
            ArgumentValidator.ValidateNonNullReference(cypSec, "operList", "CypressToDmSecurityBridge.GetDmSecurityForCypressSecurity");
            ArgumentValidator.ValidateNonEmptyString(dvName, "dvName", "CypressToDmSecurityBridge.GetDmSecurityForCypressSecurity");
            ArgumentValidator.ValidateNonEmptyString(dvServerName, "dvServerName", "CypressToDmSecurityBridge.GetDmSecurityForCypressSecurity");
            
            // Any argument failure is reported before the DV is contacted, because the internal
            // method connects to the DV.
            return InternalGetDmSecurityForCypressSecurity(securableObject, secType, operList, docTypes, cypSec, dvName, dvServerName, excludeDocTypeSecurity);
		}

		/// <summary>
		/// Main method used to convert CypressSecurity to DM Role and Operator Security
		/// </summary>
		/// <param name="securableObject">Object that the security is being created for - document type / queue</param>
		/// <param name="secType">Enum for the securable object type - DocumentType/Queue</param>
		/// <param name="operList">List item of all operators - used to map names to Sage User Ids</param>
		/// <param name="docTypes">Documented Doc Type Collection - used to exclude doc type specific roles</param>
		/// <param name="cypSec">Cypress Security object to be converted</param>
		/// <param name="dvName">Name of the DV</param>
		/// <param name="dvServerName">Name of the DV server</param>
		/// <returns>Returns security item for the given securable object</returns>
		static public SecurityItem GetDmSecurityForCypressSecurity(ISecurableDmObject securableObject, SecurableObjectType secType, OperatorList operList, DocumentTypeCollection docTypes, CypressSecurity cypSec, string dvName, string dvServerName)
        {
            ArgumentValidator.ValidateNonNullReference(securableObject, "securableObject", "CypressToDmSecurityBridge.GetDmSecurityForCypressSecurity");
            ArgumentValidator.ValidateNonNullReference(secType, "secType", "CypressToDmSecurityBridge.GetDmSecurityForCypressSecurity");
            ArgumentValidator.ValidateNonNullReference(operList, "operList", "CypressToDmSecurityBridge.GetDmSecurityForCypressSecurity");
            ArgumentValidator.ValidateNonNullReference(cypSec, "operList", "CypressToDmSecurityBridge.GetDmSecurityForCypressSecurity");
            ArgumentValidator.ValidateNonEmptyString(dvName, "dvName", "CypressToDmSecurityBridge.GetDmSecurityForCypressSecurity");
            ArgumentValidator.ValidateNonEmptyString(dvServerName, "dvServerName", "CypressToDmSecurityBridge.GetDmSecurityForCypressSecurity");

            // This overload never excludes doc-type-specific roles.
            return InternalGetDmSecurityForCypressSecurity(securableObject, secType, operList, docTypes, cypSec, dvName, dvServerName, false);
		}

		/// <summary>
		/// This returns the roles from the given DV
		/// </summary>
		/// <param name="dvName">DV name</param>
		/// <param name="dvServerName">DV server</param>
		/// <returns>Cypress role collection from the desired DV</returns>
		static public CypressRoleCollection GetRolesInDV(string dvName, string dvServerName)
		{
			CypressDvaAdapterRoles adapterRoles = null;			
			CypressRoleCollection rolesInDv = null;

			try
			{
				// If the constructor throws, adapterRoles stays null and the finally block skips
				// Disconnect.
				adapterRoles = new CypressDvaAdapterRoles();

				// Disconnect runs in the finally block even when Connect or GetRolesFromDV throws.
				// The exception still reaches the caller, and nothing is returned.
				adapterRoles.Connect(dvName, dvServerName);
				rolesInDv = adapterRoles.GetRolesFromDV();
			}
			finally
			{
				if (adapterRoles != null)
				{
					adapterRoles.Disconnect();
				}
			}

			return rolesInDv;
		}

		/// <summary>
		/// Main method used to convert CypressSecurity to DM Role and Operator Security
		/// </summary>
		/// <param name="securableObject">Object that the security is being created for - document type / queue</param>
		/// <param name="secType">Enum for the securable object type - DocumentType/Queue</param>
		/// <param name="operList">List item of all operators - used to map names to Sage User Ids</param>
		/// <param name="docTypes">Documented Doc Type Collection - used to exclude doc type specific roles</param>
		/// <param name="cypSec">Cypress Security object to be converted</param>
		/// <param name="dvName">Name of the DV</param>
		/// <param name="dvServerName">Name of the DV server</param>
		/// <param name="excludeDocTypeSecurity">Set to true to exclude any security of the Roles that are Doc Type specific</param>
		/// <returns>Returns security item for the given securable object</returns>
		static private SecurityItem InternalGetDmSecurityForCypressSecurity(ISecurableDmObject securableObject, SecurableObjectType secType, OperatorList operList, DocumentTypeCollection docTypes, CypressSecurity cypSec, string dvName, string dvServerName, bool excludeDocTypeSecurity)
		{
			SecurityItem secItem = new SecurityItem();

			// Init security item as previous import will null out old settings - need to always default values
			SageRoleCollection roles = SageSecurityCache.GetSageRoles(RoleCacheType.AllSageRoles);

			// Defaults are written into secItem before any Cypress data is merged. The merge below
			// only ever grants permissions, so the starting state must already be complete.
			DmSecurityHelper.InitSecurityForSecurableObjectType(operList, roles, null, securableObject, false, secItem);

			// Get the Dv's roles so we can get users within each role
			CypressRoleCollection rolesInDv = GetRolesInDV(dvName, dvServerName);
			
			// Continue with normal handling of Roles/Users
			CypressPermissions roleMemberPerm;
			foreach (CypressUser cypUser in cypSec.Users)
			{
				roleMemberPerm = GetRoleMemberPermissions(rolesInDv, cypUser.AccountName, cypUser.FullName);
				// Same as the union method: direct user permissions are merged first, and the
				// Owner flag in the user's own permissions decides ownership.
				AddSecurityPermissionForOperator(secType, roleMemberPerm, cypUser.CypressPermissions, cypUser, secItem.SecuredOperators, operList, true, (cypUser.CypressPermissions & CypressPermissions.Owner) == CypressPermissions.Owner);
			}

			CypressRole cypRoleInDV;
			string sageRoleId;
			SageRole sageRole;
			// Each role takes one of two paths. A role whose name maps to a Sage role becomes role
			// security, and its members are not expanded. Any other role is expanded into operator
			// entries for its DV members.
			foreach (CypressRoleItem cypRole in cypSec.Roles)
			{
				// See if we need to skip the security for doctype specific roles
				if (excludeDocTypeSecurity && DmSecurityHelper.IsCypressRoleNameForDocType(docTypes, cypRole.Name))
				{
					// Skip this guy because the role matches doc type specific role
					continue;
				}

				// Make sure the role exists first
				cypRoleInDV = rolesInDv[cypRole.Name];
				// Roles missing from the DV are skipped without error.
				if (cypRoleInDV != null)
				{
					// Now see if the cypress role name matches up to a Sage role
					sageRoleId = DmSecurityHelper.GetSageRoleIdForCypressRoleName(cypRoleInDV.Name);
					
					// Only if role name EXACTLY matches reserved Sage role names do we add as a Sage Role
					if (!string.IsNullOrEmpty(sageRoleId))
					{
						// The attmpt to convert role name to valid sage role id worked, so we'll add role security
						// NOTE: sageRoleId is only valid if one of sage role names match EXACTLY to cypress role name
						if (roles.Contains(sageRoleId))
						{
							sageRole = roles[sageRoleId];
							AddSecurityPermissionForRole(secType, cypRole.CypressPermissions, sageRole, secItem.SecuredRoles);
						}
					}
					else
					{
						// Otherwise manually add users to security, since represents goal of Cypress role
						foreach (CypressUser cypUser in cypRoleInDV.MemberList)
						{
							roleMemberPerm = GetRoleMemberPermissions(rolesInDv, cypRoleInDV.Name, cypUser.FullName);
							// Unlike the union method, isUser is true here. For queues this sends
							// role-derived override permissions through
							// GetPermissionsForQueueSecurity, which does not require Sequence.
							AddSecurityPermissionForOperator(secType, roleMemberPerm, cypRole.CypressPermissions, cypUser, secItem.SecuredOperators, operList, true, false);
						}
					}
				}
			}			

			// Overrides are resolved per collection, so an override on a role entry never clears
			// an operator entry, and the reverse also holds.
			ApplyOverridePerms(secItem.SecuredOperators);
			ApplyOverridePerms(secItem.SecuredRoles);

			return secItem;
		}


		/// <summary>
		/// Returns the DMPermission collection for the user/role permissions
		/// </summary>
		/// <param name="secType">Securable Dm object type</param>
		/// <param name="rolePerms">Role permissions - used if there is no override permissions</param>
		/// <param name="overridePerms">Override Permissions - Used to convert exact permissions the user explicitly has</param>
		/// <param name="isUser"> Is the CypressUser associated with an actual DM user</param>
		/// <param name="isPrivOperator">Is the CypressUser associated with a privileged operator</param>
		/// <returns>DM Permission collectio based upon given Cypress Permissions</returns>
		static private PermissionItemCollection GetDmPermissionsForCypressPermissions(SecurableObjectType secType, CypressPermissions rolePerms, CypressPermissions overridePerms, bool isUser, bool isPrivOperator)
		{
			PermissionItemCollection permItems = new PermissionItemCollection();

			switch (secType)
			{
				case SecurableObjectType.Batch:
				case SecurableObjectType.Document:
                    // Batch and Document use only the override permissions and ignore rolePerms,
                    // so None produces an empty collection.
                    GetPermissionsForDocumentSecurity(overridePerms, permItems);
					break;

				case SecurableObjectType.Queue:
					// For queues, role permissions are used only when there is no override at all.
					// They are then marked as non-override.
					if (overridePerms == CypressPermissions.None)
					{							
						GetPermissionsForQueueSecurity(rolePerms, permItems, false);
					}
					else
					{
						// these are the permissions that the user explicitly has on the security tab
						// need to now translate the CY settings to DM settings						
						if (isUser)
						{
							GetPermissionsForQueueSecurity(overridePerms, permItems, true);
						}
						else
						{
							// The non-user override path requires Sequence for every queue
							// permission. For example, View|Read yields Read through the user path
							// but nothing here.
							GetOverridePermissionsForQueueSecurity(overridePerms, permItems);
						}
					}
					break;

				case SecurableObjectType.DocumentType:
					// For DocumentType an override replaces the role permissions outright rather
					// than combining with them. For example, role View|Read|Write with override
					// View|RouteDocument yields Route only.
					GetPermissionsForDocumentSecurity(overridePerms == CypressPermissions.None ? rolePerms : overridePerms, permItems);
					break;

				case SecurableObjectType.StickyNote:
					// StickyNote maps to no permissions, so even a privileged operator receives an
					// empty collection.
					break;
			}

            // If the user is a privileged operator, then all of the calculated permissions
            // are granted and marked read-only
            if (isPrivOperator)
            {
                // Only permission types already calculated are forced on. A privileged operator
                // gains no type the mapping did not produce, and entries a dependency had switched
                // off are switched back on.
                foreach (PermissionItem perm in permItems)
                {
                    perm.HasPermission = true;
                    perm.ReadOnly = true;
                }
            }

			return permItems;
		}

		/// <summary>
		/// Converts cypress rights for Users and Roles into SecurityItem objects
		/// </summary>
		/// <param name="secType">Securable object type enum</param>
		/// <param name="rolePerms">Cypress permissions for object</param>
		/// <param name="overridePerms">Permissions for the object</param>
		/// <param name="user">Cypress user</param>
		/// <param name="security">Security collection that was initially created from the given dm security object</param>
		/// <param name="operList">Operator list - used to convert domain/name to sage user ids</param>
		/// <param name="isUser">Set to true if the security is from a user</param>
		/// <param name="isOwner">Set to true if the user is the owner</param>
		static private void AddSecurityPermissionForOperator(SecurableObjectType secType, CypressPermissions rolePerms, CypressPermissions overridePerms, CypressUser user, SecurityItemCollection security, OperatorList operList, bool isUser, bool isOwner)
		{
			// First get the dm operator so we can get the sage id
			DMOperator dmOperator = operList.GetDMOperatorForCredentials(user.DomainName, user.AccountName);

			// Users with no matching DM operator are dropped without notice.
			if (dmOperator != null)
			{
				// Ok the user is a member of the dm system, so lets add the user and their permissions to the collection
				PermissionItemCollection perms = GetDmPermissionsForCypressPermissions(secType, rolePerms, overridePerms, isUser, dmOperator.IsPrivileged);
				
				// When the operator already has an entry, SetPermissionsForSecurityItem keeps that
				// entry and discards the new one. The owner flag is therefore copied onto the
				// existing entry here, or it would be lost.
				if (isOwner && security.Contains(dmOperator.SageUserId) && (security[dmOperator.SageUserId] is OperatorSecurityItem))
				{
					// Mark the previously existing security item as the owner
					OperatorSecurityItem cypOwnerSecItem = security[dmOperator.SageUserId] as OperatorSecurityItem;
					cypOwnerSecItem.IsOwner = isOwner;
				}
				
				OperatorSecurityItem secItem = new OperatorSecurityItem(dmOperator.Name, dmOperator.SageUserId, perms);
				// This flag takes effect only when the operator has no entry yet.
				secItem.IsOwner = isOwner;

				SetPermissionsForSecurityItem(secItem, perms, security);
			}
		}

		/// <summary>
		/// Converts cypress rights for Users and Roles into SecurityItem objects
		/// </summary>
		/// <param name="secType">Securable object type enum</param>
		/// <param name="overridePerms">Permissions for the object</param>
		/// <param name="sageRole">Sage Role object - used to convert domain/name to sage user ids</param>
		/// <param name="security">Security collection that was initially created from the given dm security object</param>
		static private void AddSecurityPermissionForRole(SecurableObjectType secType, CypressPermissions overridePerms, SageRole sageRole, SecurityItemCollection security)
		{
			// Note: Role permissions are not used for roles, only the override permissions
			PermissionItemCollection perms = GetDmPermissionsForCypressPermissions(secType, CypressPermissions.None, overridePerms, false, false);

			// The role's member list is taken from the cached Sage role, not from the Cypress
			// role.
			RoleMemberCollection members = ConversionHelper.GetRoleMemberCollectionFromSageUserCollection(sageRole.Members);
			RoleSecurityItem secItem = new RoleSecurityItem(sageRole.RoleName, sageRole.RoleId, perms, members);

			SetPermissionsForSecurityItem(secItem, perms, security);
		}

		/// <summary>
		/// Updates the given security item agains the security collection
		/// </summary>
		/// <param name="secItem">User or Role security item to be added</param>
		/// <param name="perms">Permissions for the given user or role</param>
		/// <param name="security">Security collection that user/role will be added to</param>
		static private void SetPermissionsForSecurityItem(ISecurityItem secItem, PermissionItemCollection perms, SecurityItemCollection security)
		{
			// If not exists then add the empty object so we can later add the perms
			if (!security.Contains(secItem.SageId))
			{
				// Add sans peremissions object
				security.Add(secItem.SageId, secItem);
			}

			// Loop through each permission that is available
			foreach (PermissionItem currPerm in perms)
			{
				// If the current role member has the permission, update the Security item
				if (currPerm.HasPermission)
				{
					if (!security[secItem.SageId].Permissions.Contains(currPerm.PermissionType))
					{
						// The stored entry is replaced by a clone on the next line, so the
						// collection never shares an item with perms. The last source to grant a
						// type decides its ReadOnly and override flags.
						security[secItem.SageId].Permissions.Add(currPerm.PermissionTypeAsString, currPerm);
					}
					security[secItem.SageId].Permissions[currPerm.PermissionType] = (PermissionItem) currPerm.Clone();
				}
			}
		}

		/// <summary>
		/// Private method used to calculate which permisions carry the other permissions with them based on the given securable object type and permission
		/// </summary>
		/// <param name="secType">Securable dm object type</param>
		/// <param name="perm">Permission to get dependent permissions for, exact perm, then dependent perm objects will be added to the given permission item collection</param>
		/// <param name="permItems">Permission Item collection where user permissions as well as the dependent perms will be held</param>
		static private void AddDependentPermissionsToCollection(SecurableObjectType secType, PermissionItem perm, PermissionItemCollection permItems)
		{
			// Dependencies are expanded only from a granted permission.
			if (perm.HasPermission)
			{
				// Start with the given permission			
				PermissionItemCollection dependentPermsForPerm = DmSecurityHelper.GetDependentPermsForPermAndSecurableObjectType(secType, perm);

				PermissionItem permItem;
				foreach (PermissionItem dependentPerm in dependentPermsForPerm)
				{
					permItem = (PermissionItem) dependentPerm.Clone();
					// An existing entry takes the dependency's HasPermission and ReadOnly values
					// but keeps its own override flag. A dependency may therefore switch off a
					// permission added earlier in the same conversion.
					if (permItems.Contains(dependentPerm.PermissionType))
					{
						permItems[dependentPerm.PermissionType].HasPermission = permItem.HasPermission;
						permItems[dependentPerm.PermissionType].ReadOnly = permItem.ReadOnly;
					}
					else
					{
						permItems.Add(permItem.PermissionTypeAsString, permItem);
					}
				}
			}
		}

		/// <summary>
		/// Private method used to add DM permissions and any dependent permissions to permission collection
		/// </summary>
		/// <param name="permType">DM Permission type</param>
		/// <param name="secType">dm securable object type</param>
		/// <param name="permItems">collection to hold DM permissions</param>
		/// <param name="isPermOverride">Set to true if the permission is explicitly contained on the security tab</param>
		static private void AddPermissionItemToCollectionIfNotExist(DmSecurityPermissionTypes permType, SecurableObjectType secType, PermissionItemCollection permItems, bool isPermOverride)
		{
			PermissionItem perm = null;

			// A new entry is always granted. An existing entry keeps its current state, and its
			// dependencies are expanded only if it is still granted.
			if (!permItems.Contains(permType))
			{
				perm = new PermissionItem(permType, true, isPermOverride);
				permItems.Add(perm.PermissionTypeAsString, perm);
			}
			else
			{
				perm = permItems[permType];
			}			
			
			AddDependentPermissionsToCollection(secType, perm, permItems);
		}

		/// <summary>
		/// Private method used to convert cypress permissions into the appropriate dm permissions for the given securable object type
		/// </summary>
		/// <param name="cypPerms">Cypress Role Permissions</param>
		/// <param name="permItems">Permissions that will be given to a user or role</param>
		static private void GetPermissionsForDocumentSecurity(CypressPermissions cypPerms, PermissionItemCollection permItems)
		{
			// Query requires View, Read and Write together. For example, View|Read without Write
			// gives no Query permission.
			if (HasDocumentQueryPermission(cypPerms))
			{
                // The three document permissions are always added as non-override, so
                // ApplyOverridePerms never clears other grants because of them.
                AddPermissionItemToCollectionIfNotExist(DmSecurityPermissionTypes.Query, SecurableObjectType.Document, permItems, false);
			}

			if (HasDocumentRoutePermission(cypPerms))
			{
				AddPermissionItemToCollectionIfNotExist(DmSecurityPermissionTypes.Route, SecurableObjectType.Document, permItems, false);  
			}

			// Security requires the Owner flag besides View and EditPermission, so EditPermission
			// alone grants nothing.
			if (HasSecurityPermission(cypPerms))
			{
                AddPermissionItemToCollectionIfNotExist(DmSecurityPermissionTypes.Security, SecurableObjectType.Document, permItems, false);
			}
		}

		/// <summary>
		/// Has the required query permission for DM
		/// </summary>
		/// <param name="cypPerms">cypress permissions; permissions that must be present for doc security are View, Write, and Read</param>
		/// <returns>returns true if all required permissions are present</returns>
		static private bool HasDocumentQueryPermission(CypressPermissions cypPerms)
		{
			// Every flag must be set. A partial match never grants the DM permission.
			return ((cypPerms & CypressPermissions.View) == CypressPermissions.View
					&& (cypPerms & CypressPermissions.Read) == CypressPermissions.Read
					&& (cypPerms & CypressPermissions.Write) == CypressPermissions.Write);				
		}

		/// <summary>
		/// Has the required route permission for DM
		/// </summary>
		/// <param name="cypPerms">cypress permissions; permissions that must be present for doc security are View and RouteDocument</param>
		/// <returns>returns true if all required permissions are present</returns>
		static private bool HasDocumentRoutePermission(CypressPermissions cypPerms)
		{
			return ((cypPerms & CypressPermissions.View) == CypressPermissions.View
					&& (cypPerms & CypressPermissions.RouteDocument) == CypressPermissions.RouteDocument);
		}

		/// <summary>
		/// Has the required read permision for DM - Queue Override
		/// </summary>
		/// <param name="cypPerms">cypress permissions; permissions that must be present for queue security are View, Sequence, Read</param>
		/// <returns>returns true if all required permissions are present</returns>
		private static bool HasQueueReadOverridePermission(CypressPermissions cypPerms)
		{
			// The queue override checks differ from the role checks only in also requiring
			// Sequence.
			return ((cypPerms & CypressPermissions.View) == CypressPermissions.View
					&& (cypPerms & CypressPermissions.Sequence) == CypressPermissions.Sequence
					&& (cypPerms & CypressPermissions.Read) == CypressPermissions.Read);
		}

		/// <summary>
		/// Has the required read permision for DM - Queue Role
		/// </summary>
		/// <param name="cypPerms">cypress permissions; permissions that must be present for queue security are View and Read</param>
		/// <returns>returns true if all required permissions are present</returns>
		private static bool HasQueueReadRolePermission(CypressPermissions cypPerms)
		{
			return ((cypPerms & CypressPermissions.View) == CypressPermissions.View
					&& (cypPerms & CypressPermissions.Read) == CypressPermissions.Read
					&& (cypPerms & CypressPermissions.Read) == CypressPermissions.Read);				
		}

		/// <summary>
		/// Has the required clone permission for DM
		/// </summary>
		/// <param name="cypPerms">cypress permissions; permissions that must be present for queue security are View, Sequence, Write, Read</param>
		/// <returns>returns true if all required permissions are present</returns>
		static private bool HasQueueCloneOverridePermission(CypressPermissions cypPerms)
		{			
			return ((cypPerms & CypressPermissions.View) == CypressPermissions.View
					&& (cypPerms & CypressPermissions.Sequence) == CypressPermissions.Sequence
					&& (cypPerms & CypressPermissions.Write) == CypressPermissions.Write
					&& (cypPerms & CypressPermissions.Read) == CypressPermissions.Read);
		}

		/// <summary>
		/// Has the required clone permision for DM - Queue Role
		/// </summary>
		/// <param name="cypPerms">cypress permissions; permissions that must be present for queue security are View, Read, Write</param>
		/// <returns>returns true if all required permissions are present</returns>
		static private bool HasQueueCloneRolePermission(CypressPermissions cypPerms)
		{
			return ((cypPerms & CypressPermissions.View) == CypressPermissions.View
					&& (cypPerms & CypressPermissions.Read) == CypressPermissions.Read
					&& (cypPerms & CypressPermissions.Write) == CypressPermissions.Write);
		}

		/// <summary>
		/// Has the required delete permission for DM
		/// </summary>
		/// <param name="cypPerms">cypress permissions; permissions that must be present for queue security are View, Sequence, Read, DestroyDocument</param>
		/// <returns>returns true if all required permissions are present</returns>
		static private bool HasQueueDeleteOverridePermission(CypressPermissions cypPerms)
		{
			return ((cypPerms & CypressPermissions.View) == CypressPermissions.View
					&& (cypPerms & CypressPermissions.Sequence) == CypressPermissions.Sequence
					&& (cypPerms & CypressPermissions.Read) == CypressPermissions.Read
					&& (cypPerms & CypressPermissions.DestroyDocument) == CypressPermissions.DestroyDocument);
		}

		/// <summary>
		/// Has the required delete permision for DM - Queue Role
		/// </summary>
		/// <param name="cypPerms">cypress permissions; permissions that must be present for queue security are View, Read, DestroyDocument</param>
		/// <returns>returns true if all required permissions are present</returns>
		static private bool HasQueueDeleteRolePermission(CypressPermissions cypPerms)
		{
			return ((cypPerms & CypressPermissions.View) == CypressPermissions.View
					&& (cypPerms & CypressPermissions.Read) == CypressPermissions.Read
					&& (cypPerms & CypressPermissions.DestroyDocument) == CypressPermissions.DestroyDocument);
		}

		/// <summary>
		/// Has the required security permission for DM
		/// </summary>
		/// <param name="cypPerms">cypress permissions; permissions that must be present for queue security are View, Sequence, Read, EditPermission, Owner</param>
		/// <returns>returns true if all required permissions are present</returns>
		static private bool HasQueueSecurityOverridePermission(CypressPermissions cypPerms)
		{
			// Security on a queue override needs View, Sequence, Read, EditPermission and Owner,
			// all five together.
			return ((cypPerms & CypressPermissions.View) == CypressPermissions.View
					&& (cypPerms & CypressPermissions.Sequence) == CypressPermissions.Sequence
					&& (cypPerms & CypressPermissions.Read) == CypressPermissions.Read
					&& (cypPerms & CypressPermissions.EditPermission) == CypressPermissions.EditPermission
					&& (cypPerms & CypressPermissions.Owner) == CypressPermissions.Owner);
		}

		/// <summary>
		/// Has the required security permission for DM - Queue Role
		/// </summary>
		/// <param name="cypPerms">cypress permissions; permissions that must be present for queue security are View, Read, EditPermission, Owner</param>
		/// <returns>returns true if all required permissions are present</returns>
		static private bool HasQueueSecurityPermission(CypressPermissions cypPerms)
		{
			return ((cypPerms & CypressPermissions.View) == CypressPermissions.View
					&& (cypPerms & CypressPermissions.Read) == CypressPermissions.Read
					&& (cypPerms & CypressPermissions.EditPermission) == CypressPermissions.EditPermission
					&& (cypPerms & CypressPermissions.Owner) == CypressPermissions.Owner);
		}

		/// <summary>
		/// Has the required security permission for DM
		/// </summary>
		/// <param name="cypPerms">cypress permissions; permissions that must be present for document security are View, EditPermission, Owner </param>
		/// <returns>returns true if all required permissions are present</returns>
		static private bool HasSecurityPermission(CypressPermissions cypPerms)
		{			
			return ((cypPerms & CypressPermissions.View) == CypressPermissions.View
					&& (cypPerms & CypressPermissions.EditPermission) == CypressPermissions.EditPermission
					&& (cypPerms & CypressPermissions.Owner) == CypressPermissions.Owner);							
		}
				
		/// <summary>
		/// Has explicit write permission in cypress
		/// </summary>
		/// <param name="cypPerms">cypress permissions; permission that must be present for write permission is EditPermission</param>
		/// <returns>returns true if the required permission is present</returns>
		static private bool HasWritePermission(CypressPermissions cypPerms)
		{
			return ((cypPerms & CypressPermissions.EditPermission) == CypressPermissions.EditPermission);							
		}

		/// <summary>
		/// Has explicit write override permission in cypress
		/// </summary>
		/// <param name="cypPerms">cypress permissions; permissions that must be present for write override permission are Sequence and EditPermission</param>
		/// <returns>returns true if all required permissions are present</returns>
		static private bool HasWriteOverridePermission(CypressPermissions cypPerms)
		{
			return ((cypPerms & CypressPermissions.Sequence) == CypressPermissions.Sequence
					&& (cypPerms & CypressPermissions.EditPermission) == CypressPermissions.EditPermission);							
		}

		/// <summary>
		/// Private method used to convert cypress permissions into the appropriate dm permissions for the given securable object type
		/// </summary>
		/// <param name="cypPerms">Cypress permissions (Roles or user override permissions)</param>
		/// <param name="permItems">Permission Item collection that will hold the security item that DM uses</param>
		/// <param name="isOverride">Set to true if the permissions are explicitly within the Security tab</param>
		static private void GetPermissionsForQueueSecurity(CypressPermissions cypPerms, PermissionItemCollection permItems, bool isOverride)
		{			
			// The checks run in a fixed order: Read, Clone, Delete, Security. Because dependency
			// expansion can overwrite earlier entries, changing the order can change the result.
			if (HasQueueReadRolePermission(cypPerms))
			{
                // isOverride marks every permission from this call. A true value lets
                // ApplyOverridePerms later clear that operator's non-override grants.
                AddPermissionItemToCollectionIfNotExist(DmSecurityPermissionTypes.Read, SecurableObjectType.Queue, permItems, isOverride);
			}

			if (HasQueueCloneRolePermission(cypPerms))
			{
				AddPermissionItemToCollectionIfNotExist(DmSecurityPermissionTypes.Clone, SecurableObjectType.Queue, permItems, isOverride);
			}
			
			if (HasQueueDeleteRolePermission(cypPerms))
			{
				AddPermissionItemToCollectionIfNotExist(DmSecurityPermissionTypes.Delete, SecurableObjectType.Queue, permItems, isOverride);
			}
			
			if (HasQueueSecurityPermission(cypPerms))
			{
                AddPermissionItemToCollectionIfNotExist(DmSecurityPermissionTypes.Security, SecurableObjectType.Queue, permItems, isOverride);
			}
		}

		/// <summary>
		/// Private method used to convert cypress permissions into the appropriate dm permissions for the given securable object type
		/// </summary>
		/// <param name="cypPerms">Cypress permissions (Override permissions)</param>
		/// <param name="permItems">Permission Item collection that will hold the security item that DM uses</param>		
		static private void GetOverridePermissionsForQueueSecurity(CypressPermissions cypPerms, PermissionItemCollection permItems)
		{			
			// Every permission added here is marked as an override.
			if (HasQueueReadOverridePermission(cypPerms))
			{
				AddPermissionItemToCollectionIfNotExist(DmSecurityPermissionTypes.Read, SecurableObjectType.Queue, permItems, true);
			}
			
			if (HasQueueCloneOverridePermission(cypPerms))
			{
				AddPermissionItemToCollectionIfNotExist(DmSecurityPermissionTypes.Clone, SecurableObjectType.Queue, permItems, true);
			}

			if (HasQueueDeleteOverridePermission(cypPerms))
			{
				AddPermissionItemToCollectionIfNotExist(DmSecurityPermissionTypes.Delete, SecurableObjectType.Queue, permItems, true);
			}
			
			if (HasQueueSecurityOverridePermission(cypPerms))
			{
                AddPermissionItemToCollectionIfNotExist(DmSecurityPermissionTypes.Security, SecurableObjectType.Queue, permItems, true);
			}
		}

		/// <summary>
		/// This routine will get a given role member's cypress permissions
		/// </summary>
		/// <param name="rolesInDv">Roles in the given DV</param>
		/// <param name="roleName">Role that the user belongs to</param>
		/// <param name="roleMemberName">Role member to get permissions for</param>
		/// <returns>Will return the ROle's permissions, if found</returns>
		private static CypressPermissions GetRoleMemberPermissions(CypressRoleCollection rolesInDv, string roleName, string roleMemberName)
		{
			CypressPermissions cp = CypressPermissions.None;
			// Returns None when the roles are null, the role is unknown, or the member is not in
			// it. Callers treat None as "no role permissions".
			if (rolesInDv != null && rolesInDv.Contains(roleName))
			{
				// Members are matched by full name, not account name.
				if (rolesInDv[roleName].MemberList.Contains(roleMemberName))
				{
					cp = rolesInDv[roleName].MemberList[roleMemberName].CypressPermissions;
				}
			}
			return cp;
		}

		/// <summary>
		/// This routine takes the created security structure and applies "Override Rights" for any entry that contains an "Override" right
		/// and sets the "Read/Write" rights to off
		/// </summary>
		/// <param name="security">DM Security object to apply the override rules to</param>
		private static void ApplyOverridePerms(SecurityItemCollection security)
		{
			bool hasOverride;
			// Each security item is handled on its own. An override on one operator never affects
			// another.
			foreach (ISecurityItem securityItem in security)
			{
				hasOverride = false;
				// First check if there is an "Override" right in the set
				foreach (PermissionItem pi in securityItem.Permissions)
				{
					// Only a granted override counts. An override entry that a dependency switched
					// off does not trigger clearing.
					if (pi.IsPermOverride && pi.HasPermission)
					{
						hasOverride = true;
						break;
					}
				}

				if (hasOverride)
				{
					// Then set the "Read/Write" rights to off
					foreach (PermissionItem pi in securityItem.Permissions)
					{
						// Granted override permissions survive and every other granted permission
						// is switched off. For example, Read (override) plus Clone (from a role)
						// leaves only Read granted.
						if (pi.HasPermission && !pi.IsPermOverride)
						{
							pi.HasPermission = false;
						}
					}
				}
			}
		}
		#endregion
	}
}
