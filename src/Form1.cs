/*
 * Lets an administrator move CRM Email Router mail profiles onto the VEM provider and store a VEM
 * license per deployment, by editing the router's XML configuration next to this program.
 * RefreshConfig reads the binary settings into config and the XML into xConfig.
 * GetAvailableProviders then fills the outbound and inbound lists from enabled deployments,
 * leaving out profiles already named in the XML. UpdateConfig rewrites the matching
 * ProviderConfiguration elements to the VEM sender or receiver class with the chosen options,
 * saves the file and refreshes. The License tab lists organizations of deployments and reads or
 * writes a VEMLicense element under that deployment's VEM sender configurations.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace VEMEmailProviderConfigurator
{
    public partial class Form1 : Form
    {
        private const string cSmtpClassName = "Microsoft.Crm.Tools.Email.Providers.SmtpPollingSendEmailProvider";
        private const string cPop3ClassName = "Microsoft.Crm.Tools.Email.Providers.Pop3PollingMailboxProvider";
        private const string cVemProviderName = "VEMEmailProvider.dll";
        private const string cVemSenderClassName = "VEMEmailProvider.VemSender";
        private const string cVemReceiverClassName = "VEMEmailProvider.VemReceiver";
        static string xpathVemSenderProvider = string.Format("//ProviderConfiguration[@deploymentId='{0}' and ProviderClass='{1}']", "{0}", cVemSenderClassName);
        /// <summary>
        /// Same pattern with /VEMLicense appended, so once formatted with a deployment id it
        /// selects the license element under that deployment's VEM sender configurations.
        /// </summary>
        static string xpathVemLicense = xpathVemSenderProvider + "/VEMLicense";
        private const string cConfigFileName = "Microsoft.Crm.Tools.EmailAgent.xml";
        private const string cConfigSettingsFileName = "Microsoft.Crm.Tools.EmailAgent.Configuration.bin";
        /// <summary>
        /// {0} takes the full path of the missing file.
        /// </summary>
        private const string cErrorConfigPath = "Couldn't find: {0}\r\nEnsure this file is in the CRM Email Router Service folder.";
        /// <summary>
        /// Deserialized from the binary settings file by RefreshConfig; its Deployments feed both
        /// the profile lists and the organization list, and it keeps its earlier value when the
        /// file is missing.
        /// </summary>
        private Microsoft.Crm.Tools.Email.Management.Configuration config;
        /// <summary>
        /// Shared XML document that RefreshConfig, Update, GetOrganizations and TryGetLicense each
        /// reload from ConfigurationFilePath; InConfig and btnUpdateLicense_Click read or change
        /// whatever was loaded last.
        /// </summary>
        XmlDocument xConfig = new XmlDocument();

        public Form1()
        {
            // The wait cursor covers the first load, which reads both files before the form is
            // shown.
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
            RefreshConfig();
            Cursor.Current = Cursors.Default;
        }
        public static string ConfigurationFilePath
        {
            get
            {
                // Both paths sit in the folder of the running assembly, so the router files are
                // only found when the program is placed in that folder.
                return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), cConfigFileName);
            }
        }
        public static string ConfigurationSettingsFilePath
        {
            get
            {
                return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), cConfigSettingsFileName);
            }
        }

        private void GetAvailableProviders(string configurationFilePath)
        {
            ArrayList profilesOut = new ArrayList();
            ArrayList profilesIn = new ArrayList();
            // Clearing text and items first keeps no entries from the earlier load and drops any
            // selection, so the Update buttons end up disabled.
            cboProfileOutbound.Text = "";
            cboProfileOutbound.Items.Clear();
            cboProfileInbound.Text = "";
            cboProfileInbound.Items.Clear();
            foreach (Microsoft.Crm.Tools.Email.Management.Deployment deployment in config.Deployments)
            {
                if (deployment.Enabled)
                {
                    string[] segments = deployment.CrmServerUri.Segments;
                    string prefix = segments[segments.Length - 1] + ": ";
                    foreach(Microsoft.Crm.Tools.Email.Management.Recipient recipient in deployment.Recipients)
                    {
                        // The recipient is cast to EmailEntity to read InboundEnabled, the
                        // override inbound profile and the mailbox address.
                        Microsoft.Crm.Tools.Email.Management.EmailEntity mb = (Microsoft.Crm.Tools.Email.Management.EmailEntity)recipient;
                        if(mb.InboundEnabled)
                        {
                            if (mb.OverrideInboundProfile != null)
                            {
 
                                string inname = prefix + mb.OverrideInboundProfile.Name;
                                if (!profilesIn.Contains(inname) && !InConfig(inname))
                                {
                                    // Override entries carry the recipient id, user flag and
                                    // mailbox address, which Update uses to find the recipient's
                                    // own ProviderConfiguration.
                                    profilesIn.Add(new ItemProfile(inname, deployment.Id, recipient.Id, recipient.IsUser, mb.EmailAddress));
                                }
                            }
                            else if(deployment.DefaultInboundProfile != null)
                            {
                                string inname = prefix + deployment.DefaultInboundProfile.Name;
                                if (!profilesIn.Contains(inname) && !InConfig(inname))
                                {
                                    // Default-profile entries carry only the deployment id and the
                                    // recipient's specified user name.
                                    profilesIn.Add(new ItemProfile(inname, deployment.Id, recipient.SpecifiedUserName));
                                }
                            }
                        }
                        if(recipient.OutboundEnabled)
                        {
                            if (recipient.OverrideOutboundProfile != null)
                            {
                                string outname = prefix + recipient.OverrideOutboundProfile.Name;
                                if (!profilesOut.Contains(outname) && !InConfig(outname))
                                {
                                    // For outbound overrides the stored user name comes from the
                                    // override profile, not from the mailbox address.
                                    profilesOut.Add(new ItemProfile(outname, deployment.Id, recipient.Id, recipient.IsUser, recipient.OverrideOutboundProfile.UserName));
                                }
                            }
                            else if(deployment.DefaultOutboundProfile !=null)
                            {
                                string outname = prefix + deployment.DefaultOutboundProfile.Name;
                                if (!profilesOut.Contains(outname) && !InConfig(outname))
                                {
                                    profilesOut.Add(new ItemProfile(outname, deployment.Id, recipient.SpecifiedUserName));
                                }
                            }
                        }
                    }
                }
            }

            profilesOut.Sort();
            profilesIn.Sort();
            foreach (ItemProfile item in profilesOut)
                cboProfileOutbound.Items.Add(item);
            foreach (ItemProfile item in profilesIn)
                cboProfileInbound.Items.Add(item);
        }

        /// <summary>
        /// True when any ProviderConfiguration in the loaded xConfig has a ProfileName child equal
        /// to the given name; Update writes that child, so a converted profile is found here.
        /// </summary>
        private bool InConfig(string profileName)
        {
            XmlNode xm = xConfig.SelectSingleNode(string.Format("//ProviderConfiguration[ProfileName={0}]", XPathLiteral(profileName)));
            return xm != null;
        }

        /// <summary>
        /// Quotes a string as an XPath literal. Without a single quote it is wrapped in single
        /// quotes; without a double quote, in double quotes; with both it is split into a concat
        /// call, so a'b"c becomes concat('a', "'", 'b"c'). Null gives an empty literal.
        /// </summary>
        private static string XPathLiteral(string value)
        {
            if (value == null)
                return "''";
            if (value.IndexOf('\'') < 0)
                return "'" + value + "'";
            if (value.IndexOf('"') < 0)
                return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }

        /// <summary>
        /// The selected tab text picks the direction and so which combo supplies the profile; that
        /// combo must have a selection, which the Update buttons' enabling ensures. The file is
        /// reloaded so edits apply to its current content.
        /// </summary>
        private void Update(string configurationFilePath)
        {
            bool outgoing = tbDirection.SelectedTab.Text=="Outbound";
            ItemProfile profile = (ItemProfile)(outgoing?cboProfileOutbound.Items[cboProfileOutbound.SelectedIndex] :cboProfileInbound.Items[cboProfileInbound.SelectedIndex]);
            xConfig.Load(configurationFilePath);
            XmlElement xe = xConfig.DocumentElement;
            // Placeholders: {0} deployment id, {1} the stock SMTP or POP3 class, {2} recipient id,
            // {3} 1=1 for a default profile so every element of that deployment and class matches,
            // {4} the quoted user name, {5} 1=1 for inbound so the UserId or QueueId test is
            // waived. Otherwise an element matches when its id fits and its EmailUser equals the
            // user name or its auth mode is Anonymous.
            string xpath = string.Format("//ProviderConfiguration[@deploymentId='{0}' and ProviderClass='{1}' and (((UserId='{2}' or QueueId='{2}' or {5}) and (EmailUser={4} or EmailAuthMode='Anonymous')) or {3})]/.",
                                        profile.DeploymentId.ToString(),
                                        outgoing ? cSmtpClassName : cPop3ClassName,
                                        profile.RecipientId,
                                        profile.IsDefault ? "1=1" : "1=0",
                                        XPathLiteral(profile.SpecifiedUserName),
                                        outgoing ? "1=0" : "1=1"
                                        );
            XmlNodeList nodes = xe.SelectNodes(xpath);
            if (nodes.Count == 0)
            {
                MessageBox.Show("Cannot find this profile, please contact support");
            }
            // Each matched element is switched to the VEM assembly and class, so it no longer
            // matches the stock class in later searches.
            for (int ix = 0; ix < nodes.Count; ix++)
            {
                XmlNode node = nodes[ix];
                node.SelectSingleNode("ProviderAssembly").InnerText = cVemProviderName;
                node.SelectSingleNode("ProviderClass").InnerText = outgoing ? cVemSenderClassName : cVemReceiverClassName;
                // ProfileName ties the element back to the list entry; InConfig uses it to hide
                // the profile after a refresh.
                AppendNode(ref node, "ProfileName", profile.Name);
                if (outgoing)
                {
                    // Body type index 0 writes False/False, 1 writes True/False, 2 writes
                    // True/True; with no selection (-1) both are False.
                    AppendNode(ref node, "PlainTextAlternative", cboBodyType.SelectedIndex > 0 ? "True" : "False");
                    AppendNode(ref node, "PlainTextOnly", cboBodyType.SelectedIndex == 2 ? "True" : "False");
                    // An empty encoding or certificate field adds no element.
                    if ((cboTxEncoding.Text ?? string.Empty) != string.Empty)
                    {
                        AppendNode(ref node, "TransferEncoding", cboTxEncoding.Text);
                    }
                    if ((textBox1.Text ?? string.Empty) != string.Empty)
                    {
                        AppendNode(ref node, "SignCertificate", textBox1.Text);
                    }
                    if ((textBox2.Text ?? string.Empty) != string.Empty)
                    {
                        AppendNode(ref node, "EncryptCertificate", textBox2.Text);
                    }
                }
                else
                {
                    AppendNode(ref node, "PromoteCCBCC", chkPromoteCCBCC.Checked ? "True" : "False");
                }

                // The node variable is reused for the update period element; the loop keeps its
                // own list, so iteration is not disturbed. When present the period is set to 0.
                node = xConfig.DocumentElement.SelectSingleNode("//SystemConfiguration/ConfigUpdatePeriod");
                if (node != null)
                {
                    node.InnerText = "0";
                }

                // Saved inside the loop, so the file is written once per matched element.
                xConfig.Save(configurationFilePath);
            }
        }

        /// <summary>
        /// Adds a new child element with an empty namespace on every call, even when one with that
        /// name already exists.
        /// </summary>
        private void AppendNode(ref XmlNode parent, string Name, string Text)
        {
            XmlNode xm = parent.OwnerDocument.CreateNode(XmlNodeType.Element, Name, "");
            xm.InnerText = Text;
            parent.AppendChild(xm);
        }

        /// <summary>
        /// Disables both Update buttons, loads the binary settings and then the XML, and rebuilds
        /// the lists. A missing file is reported with its path; any exception is shown in a message
        /// box.
        /// </summary>
        private void RefreshConfig()
        {
            try
            {
                btnUpdateOutbound.Enabled = false;
                btnUpdateInbound.Enabled = false;
                String configSettingsFile = ConfigurationSettingsFilePath;
                string configurationFilePath = ConfigurationFilePath;

                if (File.Exists(configSettingsFile))
                {
                    config = Microsoft.Crm.Tools.Email.Management.Configuration.Deserialize(configSettingsFile);
                }
                else
                {
                    MessageBox.Show(string.Format(cErrorConfigPath, configSettingsFile));
                }

                if (File.Exists(configurationFilePath))
                {
                    xConfig.Load(configurationFilePath);
                    GetAvailableProviders(configurationFilePath);
                }
                else
                {
                    MessageBox.Show(string.Format(cErrorConfigPath, configurationFilePath));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Shared by both Update buttons. After Update saves, DoEvents lets pending UI messages
        /// run, then RefreshConfig reloads both files so the converted profile drops out of its
        /// list.
        /// </summary>
        private void UpdateConfig(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            btnUpdateOutbound.Enabled = false;
            btnUpdateInbound.Enabled = false;
            Update(ConfigurationFilePath);
            Application.DoEvents();
            RefreshConfig();
            Cursor.Current = Cursors.Default;
        }

        private void btnRefreshOutbound_Click(object sender, EventArgs e)
        {
            RefreshConfig();
        }

        private void btnRefreshInbound_Click(object sender, EventArgs e)
        {
            RefreshConfig();
        }

        /// <summary>
        /// Shared by both profile combos; each button is enabled only while its own combo has a
        /// selected item.
        /// </summary>
        private void cboProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnUpdateOutbound.Enabled = (cboProfileOutbound.SelectedItem != null);
            btnUpdateInbound.Enabled = (cboProfileInbound.SelectedItem != null);
        }

        private void tbDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The License tab loads organizations instead of profiles; any other tab reloads the
            // profile lists.
            if (tbDirection.SelectedTab.Text == "License")
            {
                GetOrganizations();
                return;
            }
            RefreshConfig();
        }

        /// <summary>
        /// Each deployment's CRM server is asked WhoAmI for its organization id, then for the
        /// organization name. Deployments whose calls throw are left out of the list. Any other
        /// exception, such as a missing file, is shown in a message box. The tabs are disabled
        /// while this runs.
        /// </summary>
        private void GetOrganizations()
        {
            cboOrganization.Items.Clear();
            txtLicense.Text = string.Empty;
            txtOrgId.Text = string.Empty;
            tbDirection.Enabled = false;
            // DoEvents lets the disabled tab control and the cursor change be processed before the
            // blocking server calls.
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            try
            {
                // Reloads the XML so TryGetLicense and btnUpdateLicense_Click work on current
                // content.
                xConfig.Load(Form1.ConfigurationFilePath);
                foreach (Microsoft.Crm.Tools.Email.Management.Deployment deployment in config.Deployments)
                {
                    try
                    {
                        Microsoft.Crm.Sdk.Proxy.CrmService proxy = Microsoft.Crm.Tools.Email.Management.Deployment.GetCrmService(deployment);
                        // WhoAmI gives the organization id, which then keys a retrieve of the
                        // organization record with only its name column.
                        Guid organizationId = ((Microsoft.Crm.Sdk.Proxy.WhoAmIResponse)proxy.Execute(new Microsoft.Crm.Sdk.Proxy.WhoAmIRequest())).OrganizationId;
                        Microsoft.Crm.Sdk.Proxy.organization o =
                        (Microsoft.Crm.Sdk.Proxy.organization)proxy.Retrieve(Microsoft.Crm.Sdk.Proxy.EntityName.organization.ToString(),
                            organizationId, 
                            new Microsoft.Crm.Sdk.Proxy.ColumnSet(new string[] { "name" }));
                        // The deployment id is kept so the license can be tied to that
                        // deployment's configuration.
                        cboOrganization.Items.Add(new ItemOrganization(o.name, organizationId, deployment.Id));
                    }
                    catch (Exception)
                    { }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            tbDirection.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        private void btnUpdateLicense_Click(object sender, EventArgs e)
        {
            // Every VEM sender configuration of the selected organization's deployment gets a
            // VEMLicense element, created if absent, set to the typed text. It works on the
            // xConfig loaded by GetOrganizations or TryGetLicense; when nothing matches, the file
            // is still saved unchanged.
            Guid deployment = ((ItemOrganization)cboOrganization.SelectedItem).DeploymentId;
            XmlNodeList nodes = xConfig.SelectNodes(string.Format(xpathVemSenderProvider, deployment));
            foreach (XmlNode node in nodes)
            {
                XmlNode license = node.SelectSingleNode("VEMLicense");
                if (license == null)
                {
                    license = node.AppendChild(node.OwnerDocument.CreateElement("VEMLicense"));
                }
                license.InnerText = txtLicense.Text;
            }
            xConfig.Save(Form1.ConfigurationFilePath);
        }


        /// <summary>
        /// Only lengths 8 or 9 enable saving; eight characters enable the button, seven or ten
        /// disable it.
        /// </summary>
        private void txtLicense_TextChanged(object sender, EventArgs e)
        {
            int l = txtLicense.Text.Length;
            btnUpdateLicense.Enabled = l == 8 || l == 9;
        }

        /// <summary>
        /// Shows the organization id and fills the license box from the file, which also runs
        /// txtLicense_TextChanged and so sets the button state.
        /// </summary>
        private void cboOrganization_SelectedIndexChanged(object sender, EventArgs e)
        {
            ItemOrganization selectedOrg = (ItemOrganization)cboOrganization.SelectedItem;
            txtOrgId.Text = selectedOrg.OrganizationId.ToString();
            txtLicense.Text = TryGetLicense(selectedOrg.DeploymentId);
        }

        /// <summary>
        /// Reloads the XML and returns the text of the first VEMLicense under the deployment's VEM
        /// sender configurations, or an empty string when there is none or it is empty.
        /// </summary>
        private string TryGetLicense(Guid deploymentId)
        {
            string license = string.Empty;
            xConfig.Load(Form1.ConfigurationFilePath);
            XmlNode vem_license = xConfig.SelectSingleNode(string.Format(xpathVemLicense, deploymentId));
            if (vem_license != null)
            {
                if (vem_license.InnerText != string.Empty)
                {
                    license = vem_license.InnerText;
                }
            }
            return license;
        }

    }

    
}
