// Stands in for the SharePoint client object model (Microsoft.SharePoint.Client.dll): the changes a
// caller makes are queued and sent on ExecuteQuery as one XML request to the web's
// _vti_bin/client.svc/ProcessQuery, which the SharePoint site (stubs/SharePointSite) carries out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Client
{
    public enum EventReceiverType
    {
        ItemAdding = 1,
        ItemUpdating = 2,
        ItemDeleting = 3,
        ItemCheckingIn = 4,
        ItemCheckingOut = 5,
        ItemAdded = 10001,
        ItemUpdated = 10002,
        ItemDeleted = 10003,
        ItemCheckedIn = 10004,
        ItemCheckedOut = 10005
    }

    public enum EventReceiverSynchronization
    {
        DefaultSynchronization,
        Synchronous,
        Asynchronous
    }

    /// <summary>The server refused a request; the message is the server's.</summary>
    public class ServerException : Exception
    {
        public ServerException(string message) : base(message) { }
    }

    public class ClientContext : IDisposable
    {
        internal readonly List<XElement> Pending = new List<XElement>();

        public ClientContext(string webFullUrl)
        {
            Url = webFullUrl.TrimEnd('/');
            Web = new Web(this);
        }

        public string Url { get; private set; }
        public Web Web { get; private set; }
        public ICredentials Credentials { get; set; }

        /// <summary>Sends the queued changes; throws ServerException with the server's message when one fails.</summary>
        public void ExecuteQuery()
        {
            if (Pending.Count == 0) return;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url + "/_vti_bin/client.svc/ProcessQuery");
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            if (Credentials != null) request.Credentials = Credentials;
            else request.UseDefaultCredentials = true;
            byte[] body = Encoding.UTF8.GetBytes(new XElement("Request", Pending).ToString());
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            Pending.Clear();
            try
            {
                using (WebResponse response = request.GetResponse()) { }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream()))
                    throw new ServerException(reader.ReadToEnd());
            }
        }

        public void Dispose()
        {
        }
    }

    public class Web
    {
        internal Web(ClientContext context)
        {
            Lists = new ListCollection(context);
        }

        public ListCollection Lists { get; private set; }
    }

    public class ListCollection
    {
        private readonly ClientContext _context;

        internal ListCollection(ClientContext context)
        {
            _context = context;
        }

        public List GetById(Guid id)
        {
            return new List(_context, id);
        }
    }

    public class List
    {
        internal List(ClientContext context, Guid id)
        {
            EventReceivers = new EventReceiverDefinitionCollection(context, id);
        }

        public EventReceiverDefinitionCollection EventReceivers { get; private set; }
    }

    public class EventReceiverDefinitionCreationInformation
    {
        public EventReceiverType EventType { get; set; }
        public string ReceiverName { get; set; }
        public string ReceiverUrl { get; set; }
        public int SequenceNumber { get; set; }
        public EventReceiverSynchronization Synchronization { get; set; }
    }

    public class EventReceiverDefinition
    {
    }

    public class EventReceiverDefinitionCollection
    {
        private readonly ClientContext _context;
        private readonly Guid _listId;

        internal EventReceiverDefinitionCollection(ClientContext context, Guid listId)
        {
            _context = context;
            _listId = listId;
        }

        /// <summary>Queues the receiver for the list; it is added on ExecuteQuery.</summary>
        public EventReceiverDefinition Add(EventReceiverDefinitionCreationInformation eventReceiverCreationInformation)
        {
            EventReceiverDefinitionCreationInformation info = eventReceiverCreationInformation;
            _context.Pending.Add(new XElement("Action", new XAttribute("Name", "AddEventReceiver"), new XAttribute("ListId", _listId),
                new XAttribute("EventType", info.EventType), new XAttribute("ReceiverName", info.ReceiverName ?? ""), new XAttribute("ReceiverUrl", info.ReceiverUrl ?? ""),
                new XAttribute("SequenceNumber", info.SequenceNumber), new XAttribute("Synchronization", info.Synchronization)));
            return new EventReceiverDefinition();
        }
    }
}
