using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Sage.Install.SparrowSDK.Libraries
{
	/// <summary>
	/// Patch variables: "[NAME]" in a string stands for a value added at run time (registry reads,
	/// dialog answers) or for the built-in [ExecutingAssemblyPath], the installer's folder.
	/// </summary>
	public static class StrMan
	{
		private static readonly Hashtable variables = new Hashtable(StringComparer.OrdinalIgnoreCase);
		private static readonly Regex variable = new Regex(@"\[[^\[\]]+\]");

		public static bool AddVariable(string name, string value)
		{
			if (name == null || !variable.IsMatch(name) || value == null)
				return (false);
			variables[name] = value;
			return (true);
		}

		/// <summary>Expands every known variable (values may hold variables in turn) and gives the path in this system's form.</summary>
		public static string ExpVar(string text)
		{
			string expanded = ExpandVariables(text);
			return (expanded == null ? null : expanded.Replace('\\', Path.DirectorySeparatorChar));
		}

		public static string ExpandVariables(string text)
		{
			if (text == null)
				return (null);
			for (int pass = 0; pass < 10 && variable.IsMatch(text); pass++)
			{
				string next = variable.Replace(text, delegate(Match m) { return (Lookup(m.Value) ?? m.Value); });
				if (next == text)
					break;
				text = next;
			}
			return (text);
		}

		private static string Lookup(string name)
		{
			if (String.Compare(name, "[ExecutingAssemblyPath]", true) == 0)
				return (Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
			return ((string)variables[name]);
		}
	}
}
