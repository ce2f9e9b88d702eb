/*
 * Parses KEY=value arguments into a map and calls the COM-visible sender's SendEmail with them. It
 * records the Core Data Log file's length before the call and afterwards prints only the bytes the
 * file gained, so older entries are left out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Sage.Business.MINOVIO.SMTPSend;
using Stubs.MessageBoard;

namespace BackEndHost
{
	/// <summary>
	/// The COM client's part: sendmail server=HOST port=N from=ADDR to=ADDR[,ADDR] [cc=ADDR,...] [attach=FILE,...]
	/// [account=NAME] [password=SECRET] subject=TEXT body=TEXT creates the COM-visible Sender, calls ISender.SendEmail
	/// and prints the Core Data Log entries the sender logged through the message board meanwhile.
	/// </summary>
	public static class SendMailCommand
	{
		private static readonly string[] keys = { "server", "port", "from", "to", "cc", "attach", "account", "password", "subject", "body" };

		public static int Run(string[] args)
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			foreach (string pair in args)
			{
				int equals = pair.IndexOf('=');
				// The key is the text before the first '=', so a value may itself contain '='. An
				// empty key or a key not in keys is rejected, and a repeated key keeps its last
				// value.
				if (equals <= 0 || Array.IndexOf(keys, pair.Substring(0, equals)) < 0)
					throw new ArgumentException("Not a KEY=value pair of " + string.Join(",", keys) + ": " + pair);
				values[pair.Substring(0, equals)] = pair.Substring(equals + 1);
			}
			long logged = File.Exists(CoreDataLogTarget.LogFile) ? new FileInfo(CoreDataLogTarget.LogFile).Length : 0;
			ISender sender = new Sender();
			// Absent keys are passed as null, except port, which defaults to 25; a non-numeric
			// port throws FormatException.
			sender.SendEmail(Value(values, "server"), Value(values, "from"), Value(values, "account"), int.Parse(Value(values, "port") ?? "25", CultureInfo.InvariantCulture),
				Value(values, "password"), List(values, "to"), List(values, "cc"), List(values, "attach"), Value(values, "subject"), Value(values, "body"));
			Console.WriteLine("SendEmail returned");
			byte[] log = File.Exists(CoreDataLogTarget.LogFile) ? File.ReadAllBytes(CoreDataLogTarget.LogFile) : new byte[0];
			// Decodes from the saved offset as UTF-8; if the log did not grow, prints that there
			// are no entries.
			Console.Write(log.Length > logged ? "Core Data Log:" + Environment.NewLine + Encoding.UTF8.GetString(log, (int)logged, log.Length - (int)logged)
				: "Core Data Log: no entries" + Environment.NewLine);
			return 0;
		}

		private static string Value(Dictionary<string, string> values, string key)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : null;
		}

		private static string[] List(Dictionary<string, string> values, string key)
		{
			string value = Value(values, key);
			// Splits on ',' without trimming, so "a, b" keeps a leading space on the second item.
			return value == null ? null : value.Split(',');
		}
	}
}
