using System;
using System.Collections;

namespace GalmeTia
{
	/// <summary>
	/// A simple container to hold info for tree navigation
	/// </summary>
	public class AccountDataItemTemplateNodeInfo : BaseDataTypeNodeInfo
	{

		/// <summary>
		/// No synchronization is done for this node type. It always reports 1.
		/// </summary>
		public override int SyncWithObserver()
		{
			return 1;
		}

		public override void GetInnerMenuItems(out ArrayList alMenuItems)
		{
			alMenuItems = new ArrayList();
			/* No inner menu items for this node type yet */
		}

		/// <summary>
		/// Always reports a valid schema, whatever the value of bRefresh.
		/// </summary>
		public override bool IsSchemaValid(bool bRefresh)
		{
			return true;
		}
		
		public override void ConMenuDeleteHandler(object sender, EventArgs e)
		{
			
		}
	}
}
