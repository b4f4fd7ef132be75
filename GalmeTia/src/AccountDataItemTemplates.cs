/*
 * Defines an MDI window for account data item templates that shows a localized title. Its
 * overrides tell MdiWindowBase which modified-data hint concerns it and which list view and tab
 * container pair to build. InitializeComponent applies designer resources to the inherited list
 * view and tab container.
 */
using System.Collections.Generic;
using System.Text;
using MdiWindowAccountDataItemTemplate.ListView;

namespace GalmeTia {
    public class AccountDataItemTemplates : MdiWindowBase {
        public AccountDataItemTemplates() {
            this.Text = ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataItemTemplates");
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(AccountDataItemTemplates));
            this.SuspendLayout();
            // 
            // m_oDataListView
            // 
            resources.ApplyResources(this.m_oDataListView, "m_oDataListView");
            // 
            // m_asObsTabContainer
            // 
            resources.ApplyResources(this.m_asObsTabContainer, "m_asObsTabContainer");
            // 
            // AccountDataItemTemplates
            // 
            resources.ApplyResources(this, "$this");
            HelpButton = false;
            this.Name = "AccountDataItemTemplates";
            this.ResumeLayout(false);
        }

        #region Virtual Constructors

        /// <summary>
        /// Returns a list with the single account data item template hint.
        /// </summary>
        public override void GetModifiedDataHint(out List<DataUtils.ModifiedDataHints> arlHint) {
            arlHint = new List<DataUtils.ModifiedDataHints>();
            arlHint.Add(DataUtils.ModifiedDataHints.mdh_account_data_item_template);
        }

        /// <summary>
        /// Each call creates a new list view and tab container and hands both to the caller.
        /// </summary>
        public override void InitControls(out DataListViewBase teb, out UserControlWithObserverTabChild otc) {
            teb = new DataListViewAccountDataItemTemplate();
            otc = new AsObsTabContainerAccountDataItemTemplate();
        }
        #endregion
    }
}
