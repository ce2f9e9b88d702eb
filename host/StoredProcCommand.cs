using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Sage.Data.CRE;
using Stubs.DataServer;

namespace BackEndHost
{
	/// <summary>
	/// The data server's part: storedproc &lt;dataFolder&gt; "call tspath://shared/&lt;dll&gt;;&lt;class&gt;;&lt;method&gt;" [arguments...]
	/// finds the procedure by its StoredProcedureCall attribute, converts the arguments ("null" is a null)
	/// by the [!Type:...] list of that attribute, calls it with a bridge over the data folder and prints the result.
	/// </summary>
	public static class StoredProcCommand
	{
		public static int Run(string[] args)
		{
			if (args.Length < 2)
				throw new ArgumentException("storedproc <dataFolder> \"<call string>\" [arguments...]");
			MethodInfo procedure = Find(args[1]);
			string call = procedure.GetCustomAttribute<StoredProcedureCallAttribute>().Call;
			Type[] types = Regex.Matches(call, @"\[!([\w.]+):").Cast<Match>().Select(m => Type.GetType("System." + m.Groups[1].Value, true)).ToArray();
			string[] values = args.Skip(2).ToArray();
			if (values.Length != types.Length)
				throw new ArgumentException(procedure.Name + " takes " + types.Length + " arguments: " + string.Join(", ", types.Select(t => t.Name)));
			object[] arguments = new object[types.Length + 2];
			for (int i = 0; i < types.Length; i++)
				arguments[i] = values[i] == "null" ? null : Convert.ChangeType(values[i], types[i], CultureInfo.InvariantCulture);
			object result;
			using (DataFolderBridge bridge = new DataFolderBridge(args[0]))
			{
				arguments[types.Length] = bridge;
				result = procedure.Invoke(null, arguments);
			}
			if (result is DataSet)
				foreach (DataTable table in ((DataSet)result).Tables)
					Output.Print(table);
			else if (result is DataTable)
				Output.Print((DataTable)result);
			Console.WriteLine("recordsaffected=" + arguments[types.Length + 1]);
			return 0;
		}

		/// <summary>The procedure a call string names: dll;Namespace.Class;method.</summary>
		public static MethodInfo Find(string callString)
		{
			string[] parts = callString.Trim().Split(';');
			if (parts.Length < 3 || !parts[0].StartsWith("call tspath://"))
				throw new ArgumentException("Not a stored procedure call: " + callString);
			string method = parts[2].Trim().Split(' ')[0];
			string prefix = parts[0] + ";" + parts[1] + ";" + method;
			Type type = typeof(StoredProcedureCallAttribute).Assembly.GetType(parts[1], true);
			MethodInfo found = type.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => m.Name == method
				&& m.GetCustomAttributes<StoredProcedureCallAttribute>().Any(a => a.Call.StartsWith(prefix + " ") || a.Call == prefix));
			if (found == null)
				throw new MissingMethodException("No stored procedure " + prefix);
			return found;
		}
	}
}
