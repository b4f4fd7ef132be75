using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// DataFiles\as_schema.xsd read through SchemaValidator, as the state-engine graph checks each
    /// trigger and action and as the XML editor asks which elements it understands.
    /// </summary>
    public class ResourcesSchemaTests
    {
        public ResourcesSchemaTests()
        {
            StudioDataFiles.PutBesideTestHost("as_schema.xsd");
        }

        // A new access profile as DataListViewSSOSite.GetDefaultNodeXML writes it, in all_data,
        // with a trigger and an action as the triggers' and actions' default XML writes them.
        const string csNewProfile =
            "<all_data>" +
            "<sso_site creation_timestamp=\"\" entity_id=\"scp-id-current-ims-017b02c7-7f23-4ca6-878c-16f8082208d8\" entity_type=\"scp_ims\" is_deleted=\"0\" update_timestamp=\"\" _origin=\"a_s\">" +
            "<storage_template_id_value_pair><id>profile1</id><value><site_info><application_id></application_id>" +
            "<sso_support_info><ses_info_items><ses_info_item><web_ses_info_item><fail_on_ambiguous_xpath>1</fail_on_ambiguous_xpath></web_ses_info_item></ses_info_item>" +
            "<ses_info_item><wnd_ses_info_item><strict_trigger_type_check>1</strict_trigger_type_check></wnd_ses_info_item></ses_info_item></ses_info_items></sso_support_info></site_info>" +
            "<sso_support><state_engine_sso_support><states>" +
            "<state id=\"s1\" is_begin_state=\"1\"><state_name>Start state</state_name><triggers>" +
            "<trigger><wnd_activate_trigger><signature></signature><next_state_id>s1</next_state_id><actions>" +
            "<action><acc_data_inject_action><acc_data_bag id=\"default_injection_bag\"></acc_data_bag><sso_items></sso_items></acc_data_inject_action></action>" +
            "</actions></wnd_activate_trigger></trigger>" +
            "</triggers></state></states></state_engine_sso_support></sso_support>" +
            "</value></storage_template_id_value_pair></sso_site>" +
            "</all_data>";

        [Fact]
        public void AProfileTheStudioWritesMatchesTheSchema()
        {
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(csNewProfile);

            List<string> lstErrors;
            Assert.Equal(1, SchemaValidator.GetInstance().ValidateXml(xd.DocumentElement, out lstErrors));
            Assert.Empty(lstErrors);
            // The graph checks each trigger on its own.
            Assert.Equal(1, SchemaValidator.GetInstance().ValidateXml(xd.SelectSingleNode("//trigger"), out lstErrors));
            Assert.Empty(lstErrors);
        }

        [Fact]
        public void ATriggerWithoutItsNextStateIsFlagged()
        {
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(csNewProfile);
            XmlNode xnTrigger = xd.SelectSingleNode("//trigger");
            XmlNode xnNext = xnTrigger.SelectSingleNode("*/next_state_id");
            xnNext.ParentNode.RemoveChild(xnNext);

            List<string> lstErrors;
            SchemaValidator.GetInstance().ValidateXml(xnTrigger, out lstErrors);
            Assert.Single(lstErrors);
            Assert.Contains("next_state_id", lstErrors[0]);
        }

        [Fact]
        public void TheEditorKeepsWhatTheSchemaDoesNotKnow()
        {
            // TrackXml asks on copies of the edited nodes that hang below their ancestors'
            // copies, without the document.
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(csNewProfile);
            XmlElement xeAction = (XmlElement)xd.SelectSingleNode("//acc_data_inject_action");
            xeAction.AppendChild(xd.CreateElement("future_option"));
            xeAction.SetAttribute("future_flag", "1");
            XmlNode xnCopy = xd.DocumentElement.CloneNode(true);

            SchemaValidator sv = SchemaValidator.GetInstance();
            Assert.True(sv.IsElementUnderstood(xnCopy.SelectSingleNode("//sso_items")));
            Assert.False(sv.IsElementUnderstood(xnCopy.SelectSingleNode("//future_option")));
            XmlElement xeBag = (XmlElement)xnCopy.SelectSingleNode("//acc_data_bag");
            Assert.True(sv.IsAttributeUnderstood(xeBag.GetAttributeNode("id")));
            XmlElement xeCopiedAction = (XmlElement)xnCopy.SelectSingleNode("//acc_data_inject_action");
            Assert.False(sv.IsAttributeUnderstood(xeCopiedAction.GetAttributeNode("future_flag")));
        }
    }

    /// <summary>
    /// The studio reads its data files from Application.StartupPath\DataFiles, the folder of the
    /// program that runs. Under the test host that is the host's own folder, not the build output
    /// that holds DataFiles, so a test puts the file it needs there as the build puts it beside
    /// the studio.
    /// </summary>
    internal static class StudioDataFiles
    {
        public static void PutBesideTestHost(string sName)
        {
            string sFrom = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataFiles", sName);
            string sTo = Path.Combine(Application.StartupPath, "DataFiles", sName);
            if (File.Exists(sTo) && File.GetLastWriteTimeUtc(sTo) == File.GetLastWriteTimeUtc(sFrom))
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(sTo));
            File.Copy(sFrom, sTo, true);
            File.SetLastWriteTimeUtc(sTo, File.GetLastWriteTimeUtc(sFrom));
        }
    }
}
