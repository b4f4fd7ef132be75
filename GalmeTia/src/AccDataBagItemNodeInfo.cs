/*
 * Supplies a tree node whose text is always the fixed label acc_data_bag_item, returning 1 to
 * report success.
 */
using System;

namespace GalmeTia
{
	public class AccDataBagItemNodeInfo : NormalNodeInfo
	{
		public AccDataBagItemNodeInfo()
		{
		}

        public override int GetNodeText(out String sDisplayText)
        {
            sDisplayText  = "acc_data_bag_item";
            return 1;
        }
	}
}
