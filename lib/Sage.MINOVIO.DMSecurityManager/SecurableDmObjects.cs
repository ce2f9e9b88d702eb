using System;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMItems;

namespace Sage.MINOVIO.DMSecurityManager
{
	/// <summary>Something DM secures, with the permissions an operator or role starts with.</summary>
	public interface ISecurableDmObject
	{
		PermissionItemCollection GetDefaultPermissions();
		PermissionItemCollection GetDefaultPermissions(bool isPrivileged);
	}

	/// <summary>Operator-level document security: a privileged operator starts with every right (fixed), others may access and query.</summary>
	public class SecurableDmObjectOperatorLevel : ISecurableDmObject
	{
		private static readonly DmSecurityPermissionTypes[] types =
		{
			DmSecurityPermissionTypes.Access, DmSecurityPermissionTypes.Query, DmSecurityPermissionTypes.Move, DmSecurityPermissionTypes.Delete,
			DmSecurityPermissionTypes.Route, DmSecurityPermissionTypes.ManageAnnotations, DmSecurityPermissionTypes.Security
		};

		public PermissionItemCollection GetDefaultPermissions()
		{
			return GetDefaultPermissions(false);
		}

		public PermissionItemCollection GetDefaultPermissions(bool isPrivileged)
		{
			PermissionItemCollection perms = new PermissionItemCollection();
			foreach (DmSecurityPermissionTypes t in types)
				perms.Add(t.ToString(), new PermissionItem(t, isPrivileged || t == DmSecurityPermissionTypes.Access || t == DmSecurityPermissionTypes.Query, false, isPrivileged));
			return perms;
		}
	}

	/// <summary>Document-type security: everyone may view a type's documents; a privileged operator may also change and delete them (fixed).</summary>
	public class SecurableDmObjectDocumentTypeSecurity : ISecurableDmObject
	{
		private static readonly DmSecurityPermissionTypes[] types =
		{
			DmSecurityPermissionTypes.View, DmSecurityPermissionTypes.ModifyAttributes, DmSecurityPermissionTypes.Delete
		};

		public SecurableDmObjectDocumentTypeSecurity(DocumentTypeCollection docTypes)
		{
		}

		/// <summary>Every type but the unlinked and history types is secured.</summary>
		public static bool IsSecurableDocType(DocumentType docType)
		{
			return docType != null && docType.DocumentTypeId != "TS_Unlinked" && docType.DocumentTypeId != "TS_History";
		}

		public PermissionItemCollection GetDefaultPermissions()
		{
			return GetDefaultPermissions(false);
		}

		public PermissionItemCollection GetDefaultPermissions(bool isPrivileged)
		{
			PermissionItemCollection perms = new PermissionItemCollection();
			foreach (DmSecurityPermissionTypes t in types)
				perms.Add(t.ToString(), new PermissionItem(t, isPrivileged || t == DmSecurityPermissionTypes.View, false, isPrivileged));
			return perms;
		}
	}
}
