// Stand-in for the CRM web service proxy: only the members the configurator calls. The servers it
// answers for are listed in organizations.xml beside the running program; a server or an
// organization that the file does not hold throws, as a server that does not answer would.
using System;
using System.IO;
using System.Xml;

namespace Microsoft.Crm.Sdk.Proxy
{
    public enum EntityName
    {
        organization
    }

    public class WhoAmIRequest
    {
    }

    public class WhoAmIResponse
    {
        public Guid OrganizationId;
    }

    public class organization
    {
        public string name;
    }

    /// <summary>
    /// Only the name is ever asked for, and the stand-in answers with it alone.
    /// </summary>
    public class ColumnSet
    {
        public ColumnSet(string[] attributes)
        {
        }
    }

    public class CrmService
    {
        private const string cOrganizationsFileName = "organizations.xml";
        private Uri server;

        public CrmService(Uri server)
        {
            this.server = server;
        }

        public WhoAmIResponse Execute(WhoAmIRequest request)
        {
            WhoAmIResponse response = new WhoAmIResponse();
            response.OrganizationId = new Guid(FindOrganization(null).GetAttribute("Id"));
            return response;
        }

        public organization Retrieve(string entityName, Guid id, ColumnSet columnSet)
        {
            organization o = new organization();
            o.name = FindOrganization(id).GetAttribute("Name");
            return o;
        }

        /// <summary>
        /// The organization entry of this server, with the given id when one is given.
        /// </summary>
        private XmlElement FindOrganization(Guid? id)
        {
            XmlDocument organizations = new XmlDocument();
            organizations.Load(Path.Combine(Path.GetDirectoryName(typeof(CrmService).Assembly.Location), cOrganizationsFileName));
            foreach (XmlElement entry in organizations.DocumentElement.SelectNodes("Organization"))
            {
                if (new Uri(entry.GetAttribute("ServerUrl")) == server && (id == null || new Guid(entry.GetAttribute("Id")) == id))
                    return entry;
            }
            throw new System.Net.WebException("No answer from " + server);
        }
    }
}
