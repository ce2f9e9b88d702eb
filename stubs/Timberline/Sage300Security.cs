// Stands in for Sage 300 CRE security services: the users of a company, with the SHA-256 of their password and
// whether they are an application administrator (the company folder's SECURITY_USERS table), and the company data
// folders the installation knows.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Stubs.Timberline
{
	public static class Sage300Security
	{
		private static readonly List<string> companies = new List<string>();

		public static IEnumerable<string> Companies { get { lock (companies) return companies.ToArray(); } }

		public static void RegisterCompany(string dataFolder)
		{
			lock (companies)
				if (!companies.Contains(dataFolder))
					companies.Add(dataFolder);
		}

		/// <summary>The user's SECURITY_USERS row in the company when the password is right, else null.</summary>
		public static DataRow SignIn(string dataFolder, string user, string password)
		{
			if (string.IsNullOrEmpty(user) || !Directory.Exists(dataFolder ?? ""))
				return null;
			string hash = string.Concat(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(password ?? "")).Select(b => b.ToString("x2")));
			DataTable users = PervasiveEngine.LoadTable(dataFolder, "SECURITY_USERS", new DataColumn("USER_ID"), new DataColumn("PASSWORD_SHA256"), new DataColumn("ADMINISTRATOR", typeof(bool)));
			return PervasiveEngine.Find(users, "USER_ID", user).FirstOrDefault(row => string.Equals((string)row["PASSWORD_SHA256"], hash, StringComparison.OrdinalIgnoreCase));
		}

		public static bool IsAdministrator(DataRow user)
		{
			return user != null && user["ADMINISTRATOR"] is bool && (bool)user["ADMINISTRATOR"];
		}
	}
}
