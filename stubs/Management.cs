// Stand-in for the CRM e-mail router's management assembly: only the members the configurator
// calls. Its deployment settings file is plain XML written by XmlSerializer, not the router's own
// format.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Crm.Sdk.Proxy;

namespace Microsoft.Crm.Tools.Email.Management
{
    public class Configuration
    {
        public List<Deployment> Deployments = new List<Deployment>();

        public static Configuration Deserialize(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                return (Configuration)new XmlSerializer(typeof(Configuration)).Deserialize(stream);
            }
        }
    }

    public class Deployment
    {
        public Guid Id;
        public bool Enabled;
        [XmlElement("CrmServerUri")]
        public string CrmServerUrl;
        public Profile DefaultInboundProfile;
        public Profile DefaultOutboundProfile;
        public List<Recipient> Recipients = new List<Recipient>();

        [XmlIgnore]
        public Uri CrmServerUri
        {
            get { return new Uri(CrmServerUrl); }
        }

        public static CrmService GetCrmService(Deployment deployment)
        {
            return new CrmService(deployment.CrmServerUri);
        }
    }

    public class Profile
    {
        public string Name;
        public string UserName;
    }

    public class EmailEntity
    {
        public bool InboundEnabled;
        public Profile OverrideInboundProfile;
        public string EmailAddress;
    }

    public class Recipient : EmailEntity
    {
        public Guid Id;
        public bool IsUser;
        public string SpecifiedUserName;
        public bool OutboundEnabled;
        public Profile OverrideOutboundProfile;
    }
}
