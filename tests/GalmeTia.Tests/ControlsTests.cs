/*
 * Exercises the shared editor controls through ClearFormEditor, LoadFormEditor and SaveFormEditor,
 * called in that order. Each test loads a small XML node, changes a control, saves into a node and
 * checks the resulting XML. The collection tests cover adding items, removing them, and keeping
 * items of a kind the control does not show. The drop list test covers writing a value and
 * dropping a default one.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The shared controls of the property panes: the XML helpers of the base pane, the
    /// collections of collapsible items and the drop lists.
    /// </summary>
    public class ControlsTests
    {
        /// <summary>
        /// Parses the text into a new document and returns its root element, so each test works on
        /// its own document.
        /// </summary>
        private static XmlNode Load(string sXml)
        {
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(sXml);
            return xd.DocumentElement;
        }

        [Fact]
        public void DescriptionLoadsItsTextFromTheNodeAndSavesItBack()
        {
            XmlNode xnIn = Load("<action><comment><![CDATA[Fill in the user name]]></comment></action>");
            XmlNode xnOut = Load("<action/>");
            using (Comment oComment = new Comment())
            {
                oComment.ClearFormEditor(xnIn);
                oComment.LoadFormEditor(xnIn);
                // Saving into a separate, empty action node shows that the comment element is
                // created rather than updated in place.
                oComment.SaveFormEditor(xnOut);
            }
            XmlNode xnComment = xnOut.SelectSingleNode("comment");
            Assert.NotNull(xnComment);
            // The text must be written back as a CDATA section, not as plain text.
            Assert.Equal(XmlNodeType.CDATA, xnComment.FirstChild.NodeType);
            Assert.Equal("Fill in the user name", xnComment.InnerText);
        }

        [Fact]
        public void ParametersAddAndRemoveAnItemInTheXml()
        {
            XmlNode xnState = Load("<state id=\"s1\"/>");
            using (Form oForm = new Form())
            {
                InputParams oParams = new InputParams();
                oForm.Controls.Add(oParams);
                // Showing the form makes the controls visible; Button.PerformClick does nothing
                // for a button that cannot be selected.
                oForm.Show();
                oParams.ClearFormEditor(xnState);
                oParams.LoadFormEditor(xnState);

                ComboBox cbKinds = (ComboBox)oParams.Controls["m_cbSelection"];
                // Index 0 is the kind that the save below writes as account_data_bag_param.
                cbKinds.SelectedIndex = 0;
                ((Button)oParams.Controls["m_btnAdd"]).PerformClick();
                Assert.Equal(1, oParams.ChildItemCount);

                oParams.SaveFormEditor(xnState);
                Assert.Single(xnState.SelectNodes("input_params/input_param/account_data_bag_param").Cast<XmlNode>());
                // A second save leaves the same XML.
                string sSaved = xnState.OuterXml;
                oParams.SaveFormEditor(xnState);
                Assert.Equal(sSaved, xnState.OuterXml);

                CollapsibleControlWithRemoveButton oItem =
                    oParams.Controls.OfType<CollapsibleControlWithRemoveButton>().Single();
                ((Button)oItem.Controls["m_btnRemove"]).PerformClick();
                // The count is checked only after pending window messages are pumped.
                Application.DoEvents();
                Assert.Equal(0, oParams.ChildItemCount);

                oParams.SaveFormEditor(xnState);
                Assert.Empty(xnState.SelectNodes("input_params/input_param").Cast<XmlNode>());
            }
        }

        [Fact]
        public void CollectionKeepsItemsOfAnUnknownKind()
        {
            XmlNode xnState = Load("<state id=\"s1\"><input_params><input_param><other_param/></input_param></input_params></state>");
            using (InputParams oParams = new InputParams())
            {
                oParams.LoadFormEditor(xnState);
                // The unknown other_param gets no item on screen, yet the save below must leave it
                // in the XML.
                Assert.Equal(0, oParams.ChildItemCount);
                oParams.SaveFormEditor(xnState);
            }
            Assert.NotNull(xnState.SelectSingleNode("input_params/input_param/other_param"));
        }

        [Fact]
        public void DropListSavesTheChosenValueIntoItsElement()
        {
            XmlNode xnTrigger = Load("<trigger><wnd_activate_trigger/></trigger>");
            using (AdvancedOptionsTriggerBase oOptions = new AdvancedOptionsTriggerBase())
            {
                YesNoComboBox ynQueue = (YesNoComboBox)oOptions.Controls["yesNoComboBox1"];
                oOptions.ClearFormEditor(xnTrigger);
                oOptions.LoadFormEditor(xnTrigger);

                // The value "1" differs from the default, so it is written into a queue_actions
                // element under the trigger kind's node.
                ynQueue.SelectedItem = "1";
                oOptions.SaveFormEditor(xnTrigger);
                Assert.Equal("1", xnTrigger.SelectSingleNode("wnd_activate_trigger/queue_actions").InnerText);

                // The default value is left out of the XML.
                ynQueue.SelectedItem = "0";
                oOptions.SaveFormEditor(xnTrigger);
                Assert.Null(xnTrigger.SelectSingleNode("wnd_activate_trigger/queue_actions"));
            }
        }
    }
}
