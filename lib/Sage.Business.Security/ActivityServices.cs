using System.Collections.Generic;
using System.Data;
using Sage.AOF;
using Stubs.SecurityService;

namespace Sage.Business.Security
{
	/// <summary>
	/// Caches one activity and its role relations from the security service the session's system connection
	/// names, and saves them back as the session's user.
	/// </summary>
	public class ActivityServices
	{
		private readonly List<string> roles = new List<string>();

		public ISession SessionInfo { get; set; }

		public ActivityRecord CachedActivity { get; private set; }

		/// <summary>The cached activity's roles, one row each.</summary>
		public DataTable CachedActivityRoles
		{
			get
			{
				DataTable table = new DataTable("ActivityRoles");
				table.Columns.Add(RoleClass.RoleIdentifierName);
				foreach (string role in roles)
					table.Rows.Add(role);
				return table;
			}
		}

		public IRelationsServices ActivityRolesRelations
		{
			get { return new RoleRelations(this); }
		}

		/// <summary>Caches the activity of that name, or null when there is none.</summary>
		public void GetActivityByName(string name)
		{
			string description;
			roles.Clear();
			CachedActivity = Store(SessionInfo).FindActivity(name, out description, roles)
				? new ActivityRecord { ActivityName = name, Description = description } : null;
		}

		public void NewActivity()
		{
			roles.Clear();
			CachedActivity = new ActivityRecord();
		}

		public void SaveActivity()
		{
			Store(SessionInfo).SaveActivity((string)SessionInfo.GetObject("UserName"), CachedActivity.ActivityName,
				CachedActivity.Description, roles);
		}

		internal static SecurityStore Store(ISession session)
		{
			return new SecurityStore((string)session.GetObject("SystemConnection"));
		}

		private class RoleRelations : IRelationsServices
		{
			private readonly ActivityServices services;

			public RoleRelations(ActivityServices services)
			{
				this.services = services;
			}

			public void RemoveAssociationByName(string name)
			{
				services.roles.Remove(name);
			}

			public bool AssociationExistsByName(string name)
			{
				return services.roles.Contains(name);
			}

			public void AddAssociationByName(string name)
			{
				if (!Store(services.SessionInfo).RoleExists(name))
					throw new KeyNotFoundException("No role " + name);
				services.roles.Add(name);
			}
		}
	}
}
