// Stands in for the SharePoint client object model (Microsoft.SharePoint.Client.dll): the changes and
// loads a caller asks for are queued and sent on ExecuteQuery as one XML request to the web's
// _vti_bin/client.svc/ProcessQuery, which the SharePoint site (stubs/SharePointSite) carries out; the
// answer fills the objects that were loaded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

    /// <summary>An object of the site that the client fills from the answer to the action it queues.</summary>
    public abstract class ClientObject
    {
        internal abstract XElement LoadAction();

        internal abstract void Fill(XElement result);
    }

    public class ClientContext : IDisposable
    {
        internal readonly List<XElement> Pending = new List<XElement>();
        private readonly Dictionary<XElement, ClientObject> _loads = new Dictionary<XElement, ClientObject>();

        public ClientContext(string webFullUrl)
        {
            Url = webFullUrl.TrimEnd('/');
            Web = new Web(this);
        }

        public string Url { get; private set; }
        public Web Web { get; private set; }
        public ICredentials Credentials { get; set; }

        /// <summary>Queues the object to be read; it is filled on ExecuteQuery.</summary>
        public void Load<T>(T clientObject) where T : ClientObject
        {
            XElement action = clientObject.LoadAction();
            Pending.Add(action);
            _loads[action] = clientObject;
        }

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
            List<XElement> sent = new List<XElement>(Pending);
            Pending.Clear();
            try
            {
                using (WebResponse response = request.GetResponse())
                    foreach (XElement result in XElement.Load(response.GetResponseStream()).Elements("Result"))
                    {
                        XElement action = sent[(int)result.Attribute("Action")];
                        _loads[action].Fill(result);
                        _loads.Remove(action);
                    }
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
            Fields = new FieldCollection(id);
        }

        public EventReceiverDefinitionCollection EventReceivers { get; private set; }
        public FieldCollection Fields { get; private set; }
    }

    /// <summary>A column of a list, as the site describes it in its schema.</summary>
    public class Field
    {
        internal Field(XElement schema)
        {
            InternalName = (string)schema.Attribute("Name");
            Title = (string)schema.Attribute("DisplayName");
            TypeAsString = (string)schema.Attribute("Type");
            ReadOnlyField = (string)schema.Attribute("ReadOnly") == "TRUE";
            Hidden = (string)schema.Attribute("Hidden") == "TRUE";
            SchemaXml = schema.ToString(SaveOptions.DisableFormatting);
        }

        public string InternalName { get; private set; }
        public string Title { get; private set; }
        public string TypeAsString { get; private set; }
        public bool ReadOnlyField { get; private set; }
        public bool Hidden { get; private set; }
        public string SchemaXml { get; private set; }
    }

    /// <summary>The fields of a list; empty until loaded.</summary>
    public class FieldCollection : ClientObject, IEnumerable<Field>
    {
        private readonly Guid _listId;
        private List<Field> _fields = new List<Field>();

        internal FieldCollection(Guid listId)
        {
            _listId = listId;
        }

        internal override XElement LoadAction()
        {
            return new XElement("Action", new XAttribute("Name", "LoadFields"), new XAttribute("ListId", _listId));
        }

        internal override void Fill(XElement result)
        {
            _fields = result.Elements("Field").Select(f => new Field(f)).ToList();
        }

        public IEnumerator<Field> GetEnumerator()
        {
            return _fields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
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
