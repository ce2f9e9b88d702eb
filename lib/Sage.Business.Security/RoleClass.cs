namespace Sage.Business.Security
{
	/// <summary>Roles: the column that names a role in a roles table.</summary>
	public static class RoleClass
	{
		public const string RoleIdentifierName = "RoleName";
	}
}
