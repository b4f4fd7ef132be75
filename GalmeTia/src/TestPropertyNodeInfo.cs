/*
 * Tree node for a single test_property element, showing a fixed label and answering true when
 * asked whether its parent needs validation.
 */
using System.Windows.Forms; 

namespace GalmeTia
{
	public class TestPropertyNodeInfo : NormalNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "test_property";
			return 1;
		}

		/// <summary>Constructor for the TestPropertyNodeInfo class</summary>
		/// 
		public TestPropertyNodeInfo()
		{

		}

		protected override bool DoesParentNeedValidation()
		{
			return true;
		}
	}
}
