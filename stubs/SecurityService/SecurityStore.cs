// Stand-in for Sage's security service: the role-based activity security database behind
// Sage.Business.Security. Its state is a folder: Security.xml holds the roles with their users and the
// activities with their related roles (<Security><Role Name=""><User Name=""/></Role>...
// <Activity Name="" Description=""><Role Name=""/></Activity></Security>; a new store has the two built-in
// roles), Escalation.log records each privilege-escalation licence invoked and expired. Changing an activity
// takes a member of Security Administrator, or a licence this process invoked on the store and has not yet expired.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Stubs.SecurityService
{
	public class SecurityStore
	{
		private static readonly HashSet<string> invoked = new HashSet<string>();
		private readonly string file, log;

		public SecurityStore(string folder)
		{
			if (!Directory.Exists(folder))
				throw new DirectoryNotFoundException("No security store " + folder);
			file = Path.Combine(folder, "Security.xml");
			log = Path.Combine(folder, "Escalation.log");
		}

		/// <summary>Adds the activity's related roles to roles; false when there is no activity of that name.</summary>
		public bool FindActivity(string name, out string description, List<string> roles)
		{
			XElement activity = Find(Load(), "Activity", name);
			description = activity == null ? null : (string)activity.Attribute("Description");
			if (activity != null)
				roles.AddRange(activity.Elements("Role").Select(r => (string)r.Attribute("Name")));
			return activity != null;
		}

		public bool RoleExists(string role)
		{
			return Find(Load(), "Role", role) != null;
		}

		public void SaveActivity(string user, string name, string description, IEnumerable<string> roles)
		{
			XElement root = Load();
			if (!Escalated() && Find(Find(root, "Role", "Security Administrator"), "User", user) == null)
				throw new UnauthorizedAccessException(user + " may not change activity security");
			XElement activity = Find(root, "Activity", name);
			if (activity == null)
				root.Add(activity = new XElement("Activity", new XAttribute("Name", name)));
			activity.SetAttributeValue("Description", description);
			activity.Elements("Role").Remove();
			activity.Add(roles.Select(r => new XElement("Role", new XAttribute("Name", r))));
			root.Save(file);
		}

		public void InvokePrivilegeEscalationLicense(string license, string user)
		{
			invoked.Add(log + "\t" + license);
			File.AppendAllText(log, "invoke\t" + license + "\t" + user + "\n");
		}

		public void ExpirePrivilegeEscalationLicense(string license, string user)
		{
			invoked.Remove(log + "\t" + license);
			File.AppendAllText(log, "expire\t" + license + "\t" + user + "\n");
		}

		/// <summary>Whether this process invoked a licence on this store and has not expired it since (the log is only the record).</summary>
		public bool Escalated()
		{
			return invoked.Any(l => l.StartsWith(log + "\t"));
		}

		private XElement Load()
		{
			if (File.Exists(file))
				return XElement.Load(file);
			return new XElement("Security", new XElement("Role", new XAttribute("Name", "Application Administrator")),
				new XElement("Role", new XAttribute("Name", "Security Administrator")));
		}

		private static XElement Find(XElement parent, string element, string name)
		{
			return parent == null ? null : parent.Elements(element).FirstOrDefault(e => (string)e.Attribute("Name") == name);
		}
	}
}
