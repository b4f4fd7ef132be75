using System.Collections.Generic;
using MdiWindowAccountDataTemplate.ListView;

namespace GalmeTia
{
    /// <summary>
    /// Account data template Mdi window.
    /// </summary>
    public class AccountDataTemplates : MdiWindowBase
    {
        public AccountDataTemplates()
        {
            this.Text = ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataTemplates");
        }

        /// <summary>
        /// Edits in this window are flagged as account data template changes.
        /// </summary>
        public override void GetModifiedDataHint(out List<DataUtils.ModifiedDataHints> arlHint)
        {
            arlHint = new List<DataUtils.ModifiedDataHints>();
            arlHint.Add(DataUtils.ModifiedDataHints.mdh_account_data_template);
        }

        /// <summary>
        /// Pairs the template list view with the template tab container.
        /// </summary>
        public override void InitControls(out DataListViewBase teb, out UserControlWithObserverTabChild otc)
        {
            teb = new DataListViewAccountDataTemplate();
            otc = new AsObsTabContainerAccountDataTemplate();
        }
    }
}
