/*
 * Checks XPathBuilder on a small tree of Wnd nodes whose parents are set at construction. For each
 * window on the path, every NodeEntered handler is called and may add predicates through
 * AddFilter. BuildXPath emits one child::wnd step per window, starting from the top or from below
 * a given ancestor. Several predicates on one step are joined with "and", and a handler that
 * throws loses only its own predicate.
 */
using System;
using System.Collections.Generic;
using ElementFinder;
using Xunit;

namespace GalmeTia.Tests
{
    public class SignatureXPathBuilderTests
    {
        /// <summary>
        /// A window of a small window tree, with the attributes a filter reads.
        /// </summary>
        private class Wnd : CTreeNodeElement
        {
            public readonly Dictionary<string, string> Attribs = new Dictionary<string, string>();
            private readonly Wnd m_oParent;

            /// <summary>
            /// Attributes arrive as alternating name and value, so the count must be even. A
            /// repeated name keeps its last value.
            /// </summary>
            public Wnd(Wnd oParent, params string[] arAttribs)
            {
                m_oParent = oParent;
                for (int i = 0; i < arAttribs.Length; i += 2)
                    Attribs[arAttribs[i]] = arAttribs[i + 1];
            }

            public override string GetNodeName() { return "wnd"; }
            public override CTreeNodeElement GetParent() { return m_oParent; }
        }

        private static XPathBuilder.OnNodeEntered Filter(string sAttrib, bool bTopOnly)
        {
            return delegate(XPathBuilder oSender, CTreeNodeElement oNode)
            {
                Wnd oWnd = (Wnd)oNode;
                if (bTopOnly && oWnd.GetParent() != null)
                    return;
                string sValue;
                if (oWnd.Attribs.TryGetValue(sAttrib, out sValue))
                    oSender.AddFilter("@" + sAttrib + "=\"" + sValue + "\"");
            };
        }

        [Fact]
        public void PathHasOneStepPerWindowFromTheTopWithEachFiltersPredicate()
        {
            Wnd oDialog = new Wnd(null, "title", "Login", "class_name", "#32770");
            Wnd oPane = new Wnd(oDialog, "class_name", "Pane");
            Wnd oButton = new Wnd(oPane, "class_name", "Button", "title", "OK");

            XPathBuilder oBuilder = new XPathBuilder(1u);
            // Handlers run in the order they were added, which puts title before class_name on the
            // top window.
            oBuilder.NodeEnteredEvent += Filter("title", true);
            oBuilder.NodeEnteredEvent += Filter("class_name", false);

            Assert.Equal("/child::wnd[@title=\"Login\" and @class_name=\"#32770\"]" +
                         "/child::wnd[@class_name=\"Pane\"]/child::wnd[@class_name=\"Button\"]",
                         oBuilder.BuildXPath(oButton, null));
            // From below a given ancestor the path starts at that ancestor's child.
            Assert.Equal("/child::wnd[@class_name=\"Button\"]", oBuilder.BuildXPath(oButton, oPane));
        }

        [Fact]
        public void FilterThatFailsLosesOnlyItsOwnPredicate()
        {
            Wnd oTop = new Wnd(null, "class_name", "Notepad");
            XPathBuilder oBuilder = new XPathBuilder(1u);
            oBuilder.NodeEnteredEvent += delegate(XPathBuilder oSender, CTreeNodeElement oNode)
            {
                // This handler throws on every node. The single expected step shows that the
                // builder keeps going and still applies the next handler's predicate.
                throw new UriFormatException("page without a readable URL");
            };
            oBuilder.NodeEnteredEvent += Filter("class_name", false);

            Assert.Equal("/child::wnd[@class_name=\"Notepad\"]", oBuilder.BuildXPath(oTop, null));
        }
    }
}
