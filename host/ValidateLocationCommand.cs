using System;
using System.Linq;
using Sage.Business.MINOVIO.ServerMigrator;

namespace BackEndHost
{
	/// <summary>
	/// The Server Migrator wizard's part: validate-location PATH [source|destination] [create] [nounc] validates an old (source,
	/// the default) or new (destination) server location, creating its root folder when asked, and prints the validated
	/// full path or the customer-facing error. nounc turns the UNC check off, as the wizard's user may for a network
	/// folder that is not a UNC path (a Linux path never is).
	/// </summary>
	public static class ValidateLocationCommand
	{
		public static int Run(string[] args)
		{
			if (args.Length == 0 || args.Skip(1).Any(a => a != "source" && a != "destination" && a != "create" && a != "nounc"))
				throw new ArgumentException("usage: validate-location PATH [source|destination] [create] [nounc]");
			ServerLocationValidator validator = new ServerLocationValidator(args.Contains("destination")
				? Utility.ServerLocationTypeEnum.Destination : Utility.ServerLocationTypeEnum.Source);
			validator.ServerLocation = args[0];
			validator.ValidationEnabledForUNCPath = !args.Contains("nounc");
			try
			{
				validator.ValidateServerLocation(args.Contains("create"));
			}
			catch (Sage.Business.MINOVIO.Exceptions.ApplicationException e)
			{
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
				if (e.InnerException != null && e.InnerException.GetType() != typeof(Sage.Business.MINOVIO.Exceptions.ApplicationException))
					Console.WriteLine("  because " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				return 1;
			}
			Console.WriteLine("valid: " + validator.FullServerPath);
			return 0;
		}
	}
}
