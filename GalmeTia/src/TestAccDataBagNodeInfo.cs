/*
 * Represents a test_acc_data_bag condition as a tree node: it shows a fixed label, sends pastes to
 * the test_acc_data_bag child of its element, and offers a default condition holding an empty bag
 * id.
 */
using System.Xml;
using System.Windows.Forms;

#pragma warning disable 1591

namespace GalmeTia
{
	internal class TestAccDataBagNodeInfo : NormalNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "test_acc_data_bag";

			return 1;
		}

		protected override int GetParentNodeForPaste(string sSig, out XmlNode xnParent)
		{
			// If the element has no test_acc_data_bag child, xnParent is null while 1 is still
			// returned.
			xnParent = AttachedXmlNode.SelectSingleNode("./test_acc_data_bag");

			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				return "<condition><test_acc_data_bag><acc_data_bag_id/></test_acc_data_bag></condition>";
			}
		}

		/// <summary>Constructor for the TestAccDataBagNodeInfo class</summary>
		
		public TestAccDataBagNodeInfo()
		{

		}
	}
}
