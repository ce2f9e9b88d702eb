using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Sage.Configuration;
using Sage.Messaging;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMSecurityManager;
using Stubs.DMServices;
using Stubs.MessageBoard;

namespace BackEndHost
{
	/// <summary>
	/// The Sage message board service's part: message &lt;mtd.xml&gt; [argument] loads document management's routing
	/// catalog, sends the MTD in the file through the board with the service host's context argument (the argument, or
	/// the text of the file it names, and the channel back to this originator) and prints the target's response, then
	/// what the stand-ins got meanwhile: the messages posted back to the originator, the DM queues' lengths and the
	/// Sage-security syncs. Their state is in the DM services' folder (DM_SERVICE_FOLDER), for the next command.
	/// </summary>
	public static class MessageCommand
	{
		public const string Catalog = "specialpath://librarymanager.SharedConfigLocation/Solvinor Office/9.5/Shared/Config/RoutingCatalogs/DocumentManagement/DMMessageTargets.xml";

		public static int Run(string[] args)
		{
			if (args.Length < 1 || args.Length > 2)
				throw new ArgumentException("usage: message <mtd.xml> [argument]");
			IMessageBoard board = MessageBoardFactory.CreateMessageBoardFromDefaultCatalogFile();
			board.RoutingCatalogPersist.LoadFrom(PathRegistrar.ResolveUrl(Catalog));
			string argument = args.Length < 2 ? null : File.Exists(args[1]) ? File.ReadAllText(args[1]) : args[1];
			OriginatorChannel channel = new OriginatorChannel(ServiceFolder.File("OriginatorPosts.xml"));
			int posted = channel.Posts.Count;
			int synced = Syncs().Count;
			Console.WriteLine("response: " + board.SendMessage(File.ReadAllText(args[0]), new ServiceHostContextMessageArgument(argument, channel)));
			foreach (string post in channel.Posts.GetRange(posted, channel.Posts.Count - posted))
				Console.WriteLine("posted: " + post);
			TSMessageQueueManager queues = new TSMessageQueueManager();
			foreach (string source in new[] { "APInvoice", "SageSecurity" })
				Console.WriteLine("queue " + source + ": " + queues.GetQueue(source).Count);
			List<string> syncs = Syncs();
			foreach (string sync in syncs.GetRange(synced, syncs.Count - synced))
				Console.WriteLine("synced: " + sync);
			return 0;
		}

		private static List<string> Syncs()
		{
			List<string> syncs = new List<string>();
			if (File.Exists(SageSecurityIntegratorClient.SyncsFile))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(SageSecurityIntegratorClient.SyncsFile);
				foreach (XmlElement sync in doc.DocumentElement.SelectNodes("Sync"))
					syncs.Add(sync.InnerText);
			}
			return syncs;
		}
	}
}
