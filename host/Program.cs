/*
 * Dispatches the command line: the first argument picks a Run method from the table, and the
 * remaining arguments are passed to it unchanged. The method's return value becomes the exit code.
 * A missing or unknown command prints the table's keys and exits 2. Any exception a command throws
 * is written to standard error, and the process exits 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BackEndHost
{
	/// <summary>BackEndHost &lt;command&gt; [arguments]: plays the host of one part of the back end.</summary>
	public static class Program
	{
		private static readonly Dictionary<string, Func<string[], int>> commands = new Dictionary<string, Func<string[], int>>
		{
			{ "storedproc", StoredProcCommand.Run },
			{ "mapper", MapperCommand.Run },
			{ "pmconstants", PMConstantsCommand.Run },
			{ "activity", ActivityCommand.Run },
			{ "tasklist", TaskListCommand.Run },
			{ "sendmail", SendMailCommand.Run },
			{ "validate-location", ValidateLocationCommand.Run },
			{ "product", ProductCommand.Run },
			{ "cloud", CloudCommand.Run },
			{ "move", MoveCommand.Run },
			{ "tableagent", TableAgentCommand.Run },
			{ "metadata", MetaDataCommand.Run },
			{ "fkagent", FkAgentCommand.Run },
			{ "datafile", DataFileCommand.Run },
			{ "message", MessageCommand.Run },
			{ "dm-document", DMDocumentCommand.Run },
			{ "routing", RoutingCommand.Run },
			{ "dm-settings", DMSettingsCommand.Run },
			{ "dm-security", DMSecurityCommand.Run },
			{ "dm-upgrade", DMUpgradeCommand.Run },
		};

		public static int Main(string[] args)
		{
			Func<string[], int> command;
			// Lookup uses the dictionary's default comparer, which is case-sensitive, so "Routing"
			// is not found.
			if (args.Length == 0 || !commands.TryGetValue(args[0], out command))
			{
				Console.Error.WriteLine("usage: BackEndHost <" + string.Join("|", commands.Keys) + "> [arguments]");
				return 2;
			}
			try
			{
				return command(args.Skip(1).ToArray());
			}
			catch (Exception e)
			{
				// When an exception has an inner one, the inner one is reported instead,
				// unwrapping one level only; MethodInfo.Invoke in the storedproc command throws a
				// TargetInvocationException whose inner exception is the procedure's own.
				Console.Error.WriteLine((e.InnerException ?? e).GetType().Name + ": " + (e.InnerException ?? e).Message);
				return 1;
			}
		}
	}
}
