using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Xml.Linq;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;
using Sage.MINOVIO.CloudIntegration;
using Stubs.Timberline;

namespace BackEndHost
{
	/// <summary>
	/// The Sage cloud connector's part: cloud [-u user] [-p password] &lt;operation&gt; &lt;dataFolder&gt; [arguments] creates the
	/// plug-in class that offers the operation (EntityRetrieval, EntityPostingService, VerifyCredentials, VersionInfo,
	/// ReportRequest), calls it with the user, password, data folder and the arguments its parameters take in order
	/// (a hash, a file of entries, a report id and output file, then name=value report parameters and FILTER:name=value
	/// system filters), and prints the response. The data folder is also the company the Sage 300 CRE installation knows.
	/// </summary>
	public static class CloudCommand
	{
		private static readonly Type[] pluginClasses = { typeof(EntityRetrieval), typeof(EntityPostingService), typeof(VerifyCredentials), typeof(VersionInfo), typeof(ReportRequest) };

		public static int Run(string[] args)
		{
			List<string> rest = args.ToList();
			string user = Option(rest, "-u"), password = Option(rest, "-p");
			if (rest.Count < 2)
				throw new ArgumentException("cloud [-u user] [-p password] <operation> <dataFolder> [arguments...]");
			MethodInfo operation = pluginClasses.SelectMany(t => t.GetMethods()).FirstOrDefault(m => m.Name == rest[0] && m.DeclaringType != typeof(object));
			if (operation == null)
				throw new ArgumentException("No plug-in operation " + rest[0]);
			string folder = rest[1];
			Queue<string> values = new Queue<string>(rest.Skip(2));
			Sage300Security.RegisterCompany(folder);
			List<object> arguments = new List<object>();
			foreach (ParameterInfo parameter in operation.GetParameters())
			{
				if (parameter.Name == "userName")
					arguments.Add(user);
				else if (parameter.ParameterType == typeof(SecureString))
					arguments.Add(Secure(password));
				else if (parameter.Name.StartsWith("data") || parameter.Name.StartsWith("connection"))
					arguments.Add(folder);
				else if (parameter.ParameterType == typeof(ReportParamValue[]))
					arguments.Add(values.Where(v => !v.StartsWith("FILTER:")).Select(v => v.Split(new[] { '=' }, 2)).Select(p => new ReportParamValue { Name = p[0], Value = p.Length > 1 ? p[1] : "" }).ToArray());
				else if (parameter.ParameterType == typeof(SystemFilterParamValue[]))
					arguments.Add(values.Where(v => v.StartsWith("FILTER:")).Select(v => v.Substring(7).Split(new[] { '=' }, 2)).Select(p => new SystemFilterParamValue { Name = p[0], Value = p.Length > 1 ? p[1] : "" }).ToArray());
				else if (parameter.ParameterType.IsGenericType)
					arguments.Add(Entries(values.Dequeue(), parameter.ParameterType.GetGenericArguments()[0]));
				else
					arguments.Add(values.Count > 0 ? values.Dequeue() : null);
			}
			object response = operation.Invoke(Activator.CreateInstance(operation.DeclaringType), arguments.ToArray());
			foreach (PropertyInfo property in response.GetType().GetProperties().OrderBy(p => p.Name))
			{
				object value = property.GetValue(response, null);
				if (value is IEnumerable && !(value is string))
				{
					IEnumerable<object> items = ((IEnumerable)value).Cast<object>().ToList();
					Console.WriteLine(property.Name + ": " + items.Count());
					foreach (object item in items)
						Console.WriteLine("  " + Describe(item).Replace("\n", "\n    ").TrimEnd());
				}
				else
					Console.WriteLine(property.Name + ": " + Describe(value));
			}
			return 0;
		}

		internal static string Option(List<string> args, string name)
		{
			int at = args.IndexOf(name);
			if (at < 0 || at + 1 >= args.Count)
				return "";
			string value = args[at + 1];
			args.RemoveRange(at, 2);
			return value;
		}

		private static SecureString Secure(string text)
		{
			SecureString secure = new SecureString();
			foreach (char c in text)
				secure.AppendChar(c);
			return secure;
		}

		/// <summary>
		/// Entries from an XML file: &lt;Entries&gt;&lt;TimeEntry EmployeeUniqueIdentifier="E1" Hours="8" ...&gt;&lt;Note UniqueIdentifier=""
		/// User="" Content="" NoteDate=""/&gt;&lt;/TimeEntry&gt;...&lt;/Entries&gt;: each attribute sets the property it names.
		/// </summary>
		private static IList Entries(string file, Type type)
		{
			IList entries = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
			foreach (XElement element in XElement.Load(file).Elements())
			{
				object entry = Activator.CreateInstance(typeof(Note).Assembly.GetType(typeof(Note).Namespace + "." + element.Name.LocalName, true));
				foreach (XAttribute attribute in element.Attributes())
				{
					PropertyInfo property = entry.GetType().GetProperty(attribute.Name.LocalName);
					Type target = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
					property.SetValue(entry, Convert.ChangeType(attribute.Value, target, CultureInfo.InvariantCulture), null);
				}
				List<Note> notes = element.Elements("Note").Select(n => new Note((string)n.Attribute("UniqueIdentifier"), (string)n.Attribute("ReferenceUniqueIdentifier"),
					(string)n.Attribute("User"), (string)n.Attribute("Content"), DateTime.Parse((string)n.Attribute("NoteDate"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal))).ToList();
				if (entry.GetType().GetProperty("Notes") != null)
					entry.GetType().GetProperty("Notes").SetValue(entry, notes, null);
				entries.Add(entry);
			}
			return entries;
		}

		/// <summary>A value on one line: an object as {Property=value, ...} without its empty properties, an error as its message.</summary>
		private static string Describe(object value)
		{
			if (value == null || value is string || value is DateTime || value is TimeSpan || value is bool || value.GetType().IsPrimitive || value is decimal)
				return Output.Format(value);
			if (value is ErrorInformation)
				return ((ErrorInformation)value).RawMessage;
			if (value is IEnumerable)
				return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Describe)) + "]";
			return "{" + string.Join(", ", value.GetType().GetProperties().OrderBy(p => p.Name).Select(p => new { p.Name, Value = p.GetValue(value, null) })
				.Where(p => p.Value != null && !(p.Value is IEnumerable && !(p.Value is string) && !((IEnumerable)p.Value).Cast<object>().Any()))
				.Select(p => p.Name + "=" + Describe(p.Value))) + "}";
		}
	}
}
