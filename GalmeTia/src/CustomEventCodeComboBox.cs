using System.Collections;
using System.Collections.Generic;

namespace GalmeTia
{
    /// <summary>
    /// Custom audit event codes that the agent reports as defined; each code is both the id and
    /// the text. The list is empty when the agent cannot be asked.
    /// </summary>
    public class CustomEventCodeComboBox : BaseDropListComboBox
    {
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> list = new List<AsDataComboBoxItem>();
            ArrayList arlCodes = new ArrayList();
            if (SyncWrapper.GetInstance().GetCustomCodeList(arlCodes) != SyncWrapper.SyncWrapperRet.swr_ok)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Failed to get the custom event codes");
                return list;
            }
            foreach (object oCode in arlCodes)
            {
                string sCode = System.Convert.ToString(oCode);
                if (sCode.Length > 0 && !list.Exists(x => x.m_sId == sCode))
                    list.Add(new AsDataComboBoxItem(sCode, sCode, ""));
            }
            return list;
        }
    }
}
