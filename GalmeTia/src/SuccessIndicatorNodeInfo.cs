namespace GalmeTia
{
	/// <summary>
	/// Tree node for the success_indicator of a screen: what shows that the screen's task worked
	/// (by default, the screen closing).
	/// </summary>
	public class SuccessIndicatorNodeInfo : NormalNodeInfo
	{
		public SuccessIndicatorNodeInfo()
		{
		}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "success_indicator";
			return 1;
		}
	}
}
