// Stand-in for the Sage platform's message board service (the service host behind Sage.Messaging):
// it loads routing catalogs (message id -> target type) and hands each message to a new instance of the
// target registered for its MessageId, returning the target's response. A catalog file is
// <RoutingCatalog><Route MessageId="id" Target="namespace.Type[, assembly]" /> ...</RoutingCatalog>;
// a later route for the same id replaces the earlier one.
using System;
using System.Collections.Generic;
using System.Xml;
using Sage.Messaging;

namespace Stubs.MessageBoard
{
	public class RoutingMessageBoard : IMessageBoard, IRoutingCatalogPersist
	{
		private readonly Dictionary<string, Type> routes = new Dictionary<string, Type>();

		public IRoutingCatalogPersist RoutingCatalogPersist
		{
			get { return this; }
		}

		public void LoadFrom(string path)
		{
			XmlDocument catalog = new XmlDocument();
			catalog.Load(path);
			foreach (XmlElement route in catalog.SelectNodes("/RoutingCatalog/Route"))
			{
				Type target = Type.GetType(route.GetAttribute("Target"), true);
				if (!typeof(IMessageTargetWithReturn).IsAssignableFrom(target))
					throw new InvalidOperationException(target.FullName + " in " + path + " is not a message target.");
				lock (routes)
					routes[route.GetAttribute("MessageId")] = target;
			}
		}

		public string SendMessage(string xmlTypeDescriptor, object argument)
		{
			MessageTypeDescriptor descriptor = new MessageTypeDescriptor();
			descriptor.Xml = xmlTypeDescriptor;
			Type target;
			lock (routes)
				if (!routes.TryGetValue(descriptor.MessageId ?? string.Empty, out target))
					throw new InvalidOperationException("No message target is registered for message " + descriptor.MessageId + ".");
			return ((IMessageTargetWithReturn)Activator.CreateInstance(target)).ReceiveMessage(xmlTypeDescriptor, argument);
		}
	}
}
