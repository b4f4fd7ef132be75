/*
 * Represents a test_with_script condition as a tree node: a fixed label, pastes aimed at its
 * test_with_script child, and a default condition holding an empty VBScript script element.
 */
using System.Xml;
using System.Windows.Forms; 

namespace GalmeTia
{
    internal class TestWithScriptNodeInfo : NormalNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "test_with_script";

			return 1;
		}

		protected override int GetParentNodeForPaste(string sSig, out XmlNode xnParent)
		{
			// xnParent is null when no test_with_script child exists; 1 is returned either way.
			xnParent = AttachedXmlNode.SelectSingleNode("./test_with_script");

			return 1;
		}

		/// <summary>Constructor for the TestWithScriptNodeInfo class</summary>
		
		public TestWithScriptNodeInfo()
		{

		}

		public override string DefaultXml
		{
			get
			{
                return "<condition><test_with_script><script language=\"VBScript\"></script></test_with_script></condition>";
			}
		}

    }
}
