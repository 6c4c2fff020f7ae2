/*
 * Runs Form1 end to end against the sample router files and checks what it shows and what it
 * writes to the configuration file. Before each test, the constructor copies every file from the
 * router subfolder over the working copies, and a UI timer closes any extra window while keeping
 * its text. Each test calls Start, reaches the form's private controls through reflection (Get,
 * Items, Choose, Click), and then reads the saved XML back through Saved and Entry. Some tests
 * edit the saved file between steps to check how the form reacts when it rereads it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using VEMEmailProviderConfigurator;
using Xunit;

namespace Configurator.Tests
{
    /// <summary>
    /// Drives Form1 as Program starts it, on the sample router folder from stubs/ copied fresh
    /// beside the exe for each test. Any message box is closed and its text kept in messages.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// This is the working folder the form reads and writes; its router subfolder holds the
        /// pristine samples that each test copies back in.
        /// </summary>
        static readonly string folder = Path.GetDirectoryName(Form1.ConfigurationFilePath);
        /// <summary>
        /// The Contoso deployment id, which Entry and the license query match against the
        /// deploymentId attribute.
        /// </summary>
        const string contoso = "aaaaaaaa-0000-0000-0000-000000000001";
        /// <summary>
        /// The provider class of the sample sender entries before any override; an update rewrites
        /// the class to VEMEmailProvider.VemSender.
        /// </summary>
        const string smtp = "Microsoft.Crm.Tools.Email.Providers.SmtpPollingSendEmailProvider";
        readonly List<string> messages = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks through the message loop, so it keeps firing while a modal
        /// message box runs its own loop; that is what lets CloseMessageBoxes dismiss boxes that
        /// would otherwise block the test.
        /// </summary>
        readonly Timer closer = new Timer();
        Form1 form;

        public Form1Tests()
        {
            // Overwriting each file resets whatever an earlier test saved or deleted, including
            // the router file that the missing-file theory removes.
            foreach (string file in Directory.GetFiles(Path.Combine(folder, "router")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
            closer.Interval = 100;
            closer.Tick += CloseMessageBoxes;
            closer.Start();
        }

        public void Dispose()
        {
            closer.Dispose();
            if (form != null)
                form.Dispose();
        }

        void CloseMessageBoxes(object sender, EventArgs e)
        {
            // The ToList snapshot is needed because closing a box removes it from
            // Application.OpenForms, and changing that collection while enumerating it would
            // throw; Form1 itself is left open.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
            {
                // The box's text is recovered by joining the values of all its private string
                // fields, and tests only check with Contains, so any field holding the message is
                // enough.
                messages.Add(string.Join("\n", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box))));
                box.Close();
            }
        }

        void Start()
        {
            form = new Form1();
            form.Show();
        }

        T Get<T>(string name)
        {
            // GetField returns null for a name the form lacks, so a misspelled control name fails
            // here with a NullReferenceException.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        string[] Items(string comboBox)
        {
            // Item text comes from ToString, which is the Name of each ItemProfile or
            // ItemOrganization.
            return Get<ComboBox>(comboBox).Items.Cast<object>().Select(item => item.ToString()).ToArray();
        }

        void Choose(string comboBox, string text)
        {
            ComboBox box = Get<ComboBox>(comboBox);
            // FindStringExact gives -1 when no item matches, which only clears the selection, so
            // the assertion is what turns a missing item into a failure.
            box.SelectedIndex = box.FindStringExact(text);
            Assert.NotEqual(-1, box.SelectedIndex);
        }

        void Click(string button)
        {
            // PerformClick silently does nothing on a disabled button, so the button is checked
            // first to make the failure name it.
            Assert.True(Get<Button>(button).Enabled, button + " is disabled");
            Get<Button>(button).PerformClick();
        }

        static XmlDocument Saved()
        {
            XmlDocument doc = new XmlDocument();
            // The file is loaded fresh on every call, so the result reflects what the form last
            // wrote.
            doc.Load(Form1.ConfigurationFilePath);
            return doc;
        }

        static XmlElement Entry(XmlDocument doc, string deploymentId, string className, string recipientId)
        {
            // recipientId holds only the last two hex digits of the guid, so "a1" becomes
            // 00000000-0000-0000-0000-0000000000a1. The arguments go straight into quoted XPath
            // literals, so none may contain an apostrophe.
            return (XmlElement)doc.SelectSingleNode(string.Format("//ProviderConfiguration[@deploymentId='{0}' and ProviderClass='{1}' and (UserId='{2}' or QueueId='{2}')]",
                deploymentId, className, "00000000-0000-0000-0000-0000000000" + recipientId));
        }

        static void MarkOverridden(string profileName)
        {
            XmlDocument doc = Saved();
            // Appends a bare entry holding only a ProfileName; the refresh test shows that once
            // the form rereads the file, it leaves that name out as overridden.
            doc.DocumentElement.AppendChild(doc.CreateElement("ProviderConfiguration"))
                .AppendChild(doc.CreateElement("ProfileName")).InnerText = profileName;
            doc.Save(Form1.ConfigurationFilePath);
        }

        [Fact]
        public void StartListsEachProfileOfEnabledDeploymentsOnceSortedLeavingOutOverriddenOnes()
        {
            Start();
            // Tab indexes used below follow this order: 0 Outbound, 1 Inbound, 2 License.
            Assert.Equal(new[] { "Outbound", "Inbound", "License" }, Get<TabControl>("tbDirection").TabPages.Cast<TabPage>().Select(p => p.Text));
            // Contoso: SMTP Sales is shared by two recipients; Contoso: SMTP Support is overridden
            // already; Litware's deployment is disabled.
            Assert.Equal(new[] { "Contoso: SMTP Default", "Contoso: SMTP Sales", "Fabrikam: SMTP Default" }, Items("cboProfileOutbound"));
            // The inbound list includes a name containing an apostrophe, and it is ordered by
            // ordinal comparison.
            Assert.Equal(new[] { "Contoso: POP3 Default", "Contoso: POP3 O'Neil", "Contoso: POP3 Sales", "Fabrikam: POP3 Default" }, Items("cboProfileInbound"));
            Assert.Empty(messages);
        }

        [Theory]
        [InlineData("Microsoft.Crm.Tools.EmailAgent.Configuration.bin")]
        [InlineData("Microsoft.Crm.Tools.EmailAgent.xml")]
        public void MissingRouterFileIsNamedInAMessageAndTheLicenseTabStaysUsable(string file)
        {
            File.Delete(Path.Combine(folder, file));
            Start();
            // The message gives the full path of the missing file, not just its name.
            Assert.Contains(messages, m => m.Contains("Couldn't find: " + Path.Combine(folder, file)));
            Get<TabControl>("tbDirection").SelectedIndex = 2;
            Assert.True(Get<TabControl>("tbDirection").Enabled);
            // With a router file missing, the license list stays empty while the tab itself stays
            // enabled.
            Assert.Empty(Items("cboOrganization"));
        }

        [Fact]
        public void OutboundOverrideRewritesTheRecipientsEntryAndLeavesTheList()
        {
            Start();
            Choose("cboProfileOutbound", "Contoso: SMTP Sales");
            // Body type index 1 is saved as PlainTextAlternative True and PlainTextOnly False;
            // index 2, in the next test, sets both to True.
            Get<ComboBox>("cboBodyType").SelectedIndex = 1;
            // Encoding index 1 is saved as Base64.
            Get<ComboBox>("cboTxEncoding").SelectedIndex = 1;
            // The certificate boxes are written unchanged into SignCertificate and
            // EncryptCertificate.
            Get<TextBox>("textBox1").Text = "0A1B";
            Get<TextBox>("textBox2").Text = "2C3D";
            Click("btnUpdateOutbound");

            XmlDocument doc = Saved();
            XmlElement entry = Entry(doc, contoso, "VEMEmailProvider.VemSender", "a1");
            Assert.Equal("VEMEmailProvider.dll", entry["ProviderAssembly"].InnerText);
            Assert.Equal("Contoso: SMTP Sales", entry["ProfileName"].InnerText);
            Assert.Equal("True", entry["PlainTextAlternative"].InnerText);
            Assert.Equal("False", entry["PlainTextOnly"].InnerText);
            Assert.Equal("Base64", entry["TransferEncoding"].InnerText);
            Assert.Equal("0A1B", entry["SignCertificate"].InnerText);
            Assert.Equal("2C3D", entry["EncryptCertificate"].InnerText);
            // The other recipient that shares the profile name has its own user, so it stays.
            Assert.NotNull(Entry(doc, contoso, smtp, "a2"));
            // A successful save sets ConfigUpdatePeriod to 0; the sample file holds 5, which the
            // failed-save test relies on.
            Assert.Equal("0", doc.SelectSingleNode("//SystemConfiguration/ConfigUpdatePeriod").InnerText);
            // Once a profile has been saved as overridden, it is removed from the list.
            Assert.DoesNotContain("Contoso: SMTP Sales", Items("cboProfileOutbound"));
            Assert.Empty(messages);
        }

        [Fact]
        public void DefaultProfileAsPlaintextOnlySetsBothFlagsAndLeavesOutEmptyOptions()
        {
            Start();
            Choose("cboProfileOutbound", "Fabrikam: SMTP Default");
            Get<ComboBox>("cboBodyType").SelectedIndex = 2;
            Click("btnUpdateOutbound");

            XmlElement entry = Entry(Saved(), "bbbbbbbb-0000-0000-0000-000000000002", "VEMEmailProvider.VemSender", "b1");
            Assert.Equal("True", entry["PlainTextAlternative"].InnerText);
            Assert.Equal("True", entry["PlainTextOnly"].InnerText);
            // Options left untouched produce no element at all, rather than an empty one.
            Assert.Null(entry["TransferEncoding"]);
            Assert.Null(entry["SignCertificate"]);
            Assert.Null(entry["EncryptCertificate"]);
        }

        [Fact]
        public void ProfileWithoutAMatchingEntryCannotBeFoundAndNothingIsSaved()
        {
            Start();
            XmlDocument doc = Saved();
            // The edit is made after Start has filled the list, so the form still offers the
            // profile. Changing only this EmailUser is enough to make its lookup fail at the
            // click.
            Entry(doc, contoso, smtp, "a1")["EmailUser"].InnerText = "someone@contoso.example";
            doc.Save(Form1.ConfigurationFilePath);
            Choose("cboProfileOutbound", "Contoso: SMTP Sales");
            Click("btnUpdateOutbound");

            Assert.Contains(messages, m => m.Contains("Cannot find this profile"));
            // An unchanged period shows that nothing was written.
            Assert.Equal("5", Saved().SelectSingleNode("//SystemConfiguration/ConfigUpdatePeriod").InnerText);
        }

        [Fact]
        public void InboundOverrideWritesTheReceiverWithPromoteCCBCC()
        {
            Start();
            Get<TabControl>("tbDirection").SelectedIndex = 1;
            Choose("cboProfileInbound", "Contoso: POP3 Sales");
            // The checkbox becomes the PromoteCCBCC element of the receiver entry.
            Get<CheckBox>("chkPromoteCCBCC").Checked = true;
            Click("btnUpdateInbound");

            XmlElement entry = Entry(Saved(), contoso, "VEMEmailProvider.VemReceiver", "a1");
            Assert.Equal("VEMEmailProvider.dll", entry["ProviderAssembly"].InnerText);
            Assert.Equal("Contoso: POP3 Sales", entry["ProfileName"].InnerText);
            Assert.Equal("True", entry["PromoteCCBCC"].InnerText);
            Assert.DoesNotContain("Contoso: POP3 Sales", Items("cboProfileInbound"));
            Assert.Empty(messages);
        }

        [Fact]
        public void ProfileAndUserHoldingAQuoteAreFoundAndLeaveTheList()
        {
            Start();
            Get<TabControl>("tbDirection").SelectedIndex = 1;
            // Both the profile name and its user contain an apostrophe.
            Choose("cboProfileInbound", "Contoso: POP3 O'Neil");
            Click("btnUpdateInbound");

            Assert.Equal("Contoso: POP3 O'Neil", Entry(Saved(), contoso, "VEMEmailProvider.VemReceiver", "a3")["ProfileName"].InnerText);
            Assert.DoesNotContain("Contoso: POP3 O'Neil", Items("cboProfileInbound"));
            Assert.Empty(messages);
        }

        [Fact]
        public void RefreshButtonsAndTabSwitchRereadTheFiles()
        {
            Start();
            // Each name is marked only after the form has loaded, so it can disappear only if the
            // form rereads the file: first through the outbound refresh button, then by switching
            // tabs without a click, then through the inbound refresh button.
            MarkOverridden("Fabrikam: SMTP Default");
            Click("btnRefreshOutbound");
            Assert.DoesNotContain("Fabrikam: SMTP Default", Items("cboProfileOutbound"));

            MarkOverridden("Fabrikam: POP3 Default");
            Get<TabControl>("tbDirection").SelectedIndex = 1;
            Assert.DoesNotContain("Fabrikam: POP3 Default", Items("cboProfileInbound"));

            MarkOverridden("Contoso: POP3 Default");
            Click("btnRefreshInbound");
            Assert.DoesNotContain("Contoso: POP3 Default", Items("cboProfileInbound"));
        }

        [Fact]
        public void LicenseTabListsOrganizationsWhoseServerAnswersWithTheirIdAndStoredKey()
        {
            Start();
            // Litware is listed here even though its deployment is disabled and its profiles were
            // left out of the profile tabs.
            Get<TabControl>("tbDirection").SelectedIndex = 2;
            // Fabrikam's server is not in the stand-in's organizations file, so it does not answer.
            Assert.Equal(new[] { "Contoso Ltd", "Litware Inc" }, Items("cboOrganization"));
            Choose("cboOrganization", "Contoso Ltd");
            // The id is the organization id reported by the server, and the license is the key
            // already stored in the file.
            Assert.Equal("dddddddd-0000-0000-0000-000000000001", Get<TextBox>("txtOrgId").Text);
            Assert.Equal("SAMPLE01", Get<TextBox>("txtLicense").Text);
        }

        [Fact]
        public void LicenseKeyIsStoredInEverySenderEntryOfTheDeployment()
        {
            Start();
            Choose("cboProfileOutbound", "Contoso: SMTP Sales");
            // After this update the Contoso deployment holds two VemSender entries, and the
            // assertion below expects the new key in each of them.
            Click("btnUpdateOutbound");
            Get<TabControl>("tbDirection").SelectedIndex = 2;
            Choose("cboOrganization", "Contoso Ltd");
            Get<TextBox>("txtLicense").Text = "NEWKEY123";
            Click("btnUpdateLicense");

            XmlNodeList licenses = Saved().SelectNodes(string.Format("//ProviderConfiguration[@deploymentId='{0}' and ProviderClass='VEMEmailProvider.VemSender']/VEMLicense", contoso));
            Assert.Equal(new[] { "NEWKEY123", "NEWKEY123" }, licenses.Cast<XmlNode>().Select(n => n.InnerText));
        }

        [Theory]
        [InlineData("1234567", false)]
        [InlineData("12345678", true)]
        [InlineData("123456789", true)]
        [InlineData("1234567890", false)]
        public void OnlyAKeyOf8Or9CharactersEnablesSaving(string key, bool enabled)
        {
            Start();
            Get<TextBox>("txtLicense").Text = key;
            Assert.Equal(enabled, Get<Button>("btnUpdateLicense").Enabled);
        }
    }
}
