using System.Collections;

namespace GalmeTia
{
	/// <summary>
	/// The conditions list of a trigger: all its conditions must hold for the trigger to fire.
	/// Its menu adds a condition of each kind.
	/// </summary>
	public class ConditionsNodeInfo : BaseCollectionWithAutoGenNodeInfo
	{
		public ConditionsNodeInfo()
		{
		}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "conditions";
			return 1;
		}

		public override void GetFirstLevelItemNodeInfos(out ArrayList alItemNodeInfos)
		{
			alItemNodeInfos = new ArrayList();
			alItemNodeInfos.Add(new ConditionTestPropertyNodeInfo());
			alItemNodeInfos.Add(new TestWithScriptNodeInfo());
			alItemNodeInfos.Add(new TestAccDataBagNodeInfo());
		}

		/// <summary>
		/// Conditions have no advanced kinds.
		/// </summary>
		public override void GetSecondLevelItemNodeInfos(out ArrayList alItemNodeInfos)
		{
			alItemNodeInfos = new ArrayList();
		}

		protected override string GetAddItemText()
		{
			return ASResourceProvider.GetInstance().GetString("AS_RES_AddCondition");
		}

		protected override string GetSearchStrForPasteCheck()
		{
			return "condition/";
		}
	}
}
