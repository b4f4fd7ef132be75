/*
 * Overrides the base node-info members with fixed results: sync returns 1, the menu list comes
 * back empty, the schema always counts as valid, and delete does nothing.
 */
using System;
using System.Collections;

using LogUtils;


namespace GalmeTia
{
	public class AccountDataTemplateNodeInfo : BaseDataTypeNodeInfo
	{
		public override int SyncWithObserver()
		{
			return 1;
		}

		public override void GetInnerMenuItems(out ArrayList alMenuItems)
		{
			alMenuItems = new ArrayList();
		}
		public override bool IsSchemaValid(bool bRefresh)
		{
			return true;
		}
		public override void ConMenuDeleteHandler(object sender, EventArgs e)
		{
		}
	}
}
