/*
 * Wraps a fragment of states in sso_support and state_engine_sso_support elements and runs
 * StateEngineValidator on it. The tests then check the findings text it returns. Check requires a
 * return value of 1 in every case, so an engine with errors still validates with 1. Its problems
 * appear only as tagged messages in the result string, which is empty when there are none.
 */
using System.Xml;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The state-engine check (DataFiles\validate_sync_data.xslt) as StateEngineValidator runs it on
    /// an access profile's support.
    /// </summary>
    public class ResourcesStateEngineCheckTests
    {
        public ResourcesStateEngineCheckTests()
        {
            // Runs before every test, because xUnit creates a new instance of the class for each
            // test.
            StudioDataFiles.PutBesideTestHost("validate_sync_data.xslt");
        }

        static string Check(string sStates)
        {
            XmlDocument xd = new XmlDocument();
            // DocumentElement is sso_support, and that element is the node the validator receives.
            xd.LoadXml("<sso_support><state_engine_sso_support><states>" + sStates + "</states></state_engine_sso_support></sso_support>");
            string sResult;
            Assert.Equal(1, StateEngineValidator.GetInstance().ValidateStateEngine(xd.DocumentElement, out sResult));
            return sResult;
        }

        [Fact]
        public void AStateEngineThatRunsAsMeantHasNoFindings()
        {
            Assert.Equal("", Check(
                "<state id=\"s1\" is_begin_state=\"1\"><state_name>Start</state_name><triggers>" +
                "<trigger><gen_null_trigger><trigger_id>t1</trigger_id><next_state_id>s2</next_state_id><actions/></gen_null_trigger></trigger></triggers></state>" +
                "<state id=\"s2\"><state_name>Logged on</state_name><triggers>" +
                "<trigger><gen_sign_out_trigger><trigger_id>t2</trigger_id><next_state_id>s1</next_state_id><actions/></gen_sign_out_trigger></trigger></triggers></state>"));
        }

        [Fact]
        public void ATriggerToAStateThatIsGoneIsAnError()
        {
            string sResult = Check(
                "<state id=\"s1\" is_begin_state=\"1\"><state_name>Start</state_name><triggers>" +
                "<trigger><gen_null_trigger><trigger_id>t1</trigger_id><next_state_id>s9</next_state_id><actions/></gen_null_trigger></trigger></triggers></state>");
            Assert.Contains("<ERROR>", sResult);
            // The finding quotes the missing target id s9 in single quotes.
            Assert.Contains("'s9'", sResult);
        }

        [Fact]
        public void AStateEngineWithoutAStartStateIsAnError()
        {
            string sResult = Check(
                "<state id=\"s1\"><state_name>Start</state_name><triggers>" +
                "<trigger><gen_null_trigger><next_state_id>s1</next_state_id><actions/></gen_null_trigger></trigger></triggers></state>");
            Assert.StartsWith("<ERROR>The state engine has no start state.", sResult);
        }
    }
}
