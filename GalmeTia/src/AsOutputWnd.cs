using System;

namespace GalmeTia
{
    /// <summary>
    /// Output of the studio's own checks (the state engine validation): the text goes to the
    /// general tab of the messages pane docked in the main window.
    /// </summary>
    public class AsOutputWnd
    {
        private static AsOutputWnd ms_owInstance = null;

        private AsOutputWnd()
        {
        }

        public static AsOutputWnd GetInstance()
        {
            if (ms_owInstance == null)
            {
                ms_owInstance = new AsOutputWnd();
            }
            return ms_owInstance;
        }

        /// <summary>
        /// Writes the text, one message per line. bShowPane brings the messages pane forward;
        /// bError marks the text as an error rather than as information.
        /// </summary>
        public void StreamText(string sText, bool bShowPane, bool bError)
        {
            if (sText == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed text is null");
                return;
            }

            if (bShowPane)
            {
                FrmAccessStudio.GetInstance().m_oDockingManager.ShowDockedWindow(ASResourceProvider.GetInstance().GetString("AS_RES_Messages"));
            }

            string[] asLines = sText.Replace("\r\n", "\n").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            RealTimeLogViewer.GetInstance().AppendToGeneralTab(new System.Collections.Generic.List<string>(asLines),
                bError ? RealTimeLogViewer.LogType.Error : RealTimeLogViewer.LogType.Info);
        }
    }
}
