using System.Collections.Generic;
using MdiWindowApplication.ListView;

namespace GalmeTia
{
    /// <summary>
    /// Application Mdi window.
    /// </summary>
    public class Applications : MdiWindowBase
    {
        public Applications()
        {
            this.Text = ASResourceProvider.GetInstance().GetString("AS_RES_Applications");
        }

        /// <summary>
        /// Edits in this window are flagged as application changes.
        /// </summary>
        public override void GetModifiedDataHint(out List<DataUtils.ModifiedDataHints> arlHint)
        {
            arlHint = new List<DataUtils.ModifiedDataHints>();
            arlHint.Add(DataUtils.ModifiedDataHints.mdh_application);
        }

        /// <summary>
        /// Pairs the application list view with the application tab container.
        /// </summary>
        public override void InitControls(out DataListViewBase teb, out UserControlWithObserverTabChild otc)
        {
            teb = new DataListViewApplication();
            otc = new AsObsTabContainerApplication();
        }
    }
}
