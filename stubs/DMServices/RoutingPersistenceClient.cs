// Stand-in for the routing persistence service and its client (Sage.Messaging.RoutingPersistenceClient): workflow
// instances and route tracking, kept as files in the service folder's Routing folder
// (<instance>.workflow.xml: <Workflow Context NextEvent>data</Workflow>; <id>.tracking.txt: the encrypted tracking).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Stubs.DMServices;

namespace Sage.Messaging
{
	public class RoutingPersistenceClient : IDisposable
	{
		public static RoutingPersistenceClient GetConfiguredInstance()
		{
			return new RoutingPersistenceClient();
		}

		private static string Folder
		{
			get
			{
				string folder = Path.Combine(ServiceFolder.Path, "Routing");
				Directory.CreateDirectory(folder);
				return folder;
			}
		}

		public void PersistRoutingWorkflow(Guid instanceId, Guid contextId, string data, DateTime nextEvent)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Workflow");
			root.SetAttribute("Context", contextId.ToString());
			root.SetAttribute("NextEvent", nextEvent.ToString("o", CultureInfo.InvariantCulture));
			root.InnerText = data;
			doc.AppendChild(root);
			doc.Save(Path.Combine(Folder, instanceId + ".workflow.xml"));
		}

		/// <summary>The workflow's data, or null when none is kept for the instance and context.</summary>
		public string RetrieveRoutingWorkflow(Guid instanceId, Guid contextId)
		{
			XmlElement root = Load(Path.Combine(Folder, instanceId + ".workflow.xml"));
			return root != null && root.GetAttribute("Context") == contextId.ToString() ? root.InnerText : null;
		}

		public void DeleteWorkflow(Guid instanceId)
		{
			File.Delete(Path.Combine(Folder, instanceId + ".workflow.xml"));
		}

		public Dictionary<Guid, DateTime> RetrievePersistedWorkflowsNextTimingEvents()
		{
			Dictionary<Guid, DateTime> events = new Dictionary<Guid, DateTime>();
			foreach (string file in Directory.GetFiles(Folder, "*.workflow.xml"))
				events[new Guid(Path.GetFileName(file).Split('.')[0])] =
					DateTime.Parse(Load(file).GetAttribute("NextEvent"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			return events;
		}

		public void PersistRouteTracking(string encryptedXml, Guid routeTrackingId)
		{
			File.WriteAllText(Path.Combine(Folder, routeTrackingId + ".tracking.txt"), encryptedXml);
		}

		/// <summary>The kept tracking, or null.</summary>
		public string RetrieveRouteTracking(Guid routeTrackingId)
		{
			string file = Path.Combine(Folder, routeTrackingId + ".tracking.txt");
			return File.Exists(file) ? File.ReadAllText(file) : null;
		}

		public void Dispose()
		{
			// each call opens and closes its files itself
		}

		private static XmlElement Load(string file)
		{
			if (!File.Exists(file))
				return null;
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			return doc.DocumentElement;
		}
	}
}
