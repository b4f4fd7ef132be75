/*
 * Checks that a kill process action node info adds its default action XML under an actions node,
 * writes the given id into action_id, and reports that id as DistinctId.
 */
using System.Xml;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    public class CoreNodeInfoTests
    {
        [Fact]
        public void NewActionIsAddedFromItsDefaultXmlWithTheGivenId()
        {
            XmlDocument xd = new XmlDocument();
            xd.LoadXml("<trigger><gen_null_trigger><next_state_id/><actions/></gen_null_trigger></trigger>");
            XmlNode xnActions = xd.SelectSingleNode("trigger/gen_null_trigger/actions");

            KillProcessActionNodeInfo ni = new KillProcessActionNodeInfo();
            // Only the actions node and the id are passed; the other arguments are null, and the
            // call returns 1.
            Assert.Equal(1, ni.InitWithDefaultXml(null, xnActions, null, null, "act_1"));

            XmlNode xnAction = xnActions.SelectSingleNode("action/kill_process_action");
            Assert.NotNull(xnAction);
            Assert.Equal("act_1", xnAction.SelectSingleNode("action_id").InnerText);
            Assert.Equal("act_1", ni.DistinctId);
        }
    }
}
