/*
 * Offers a fixed four-entry drop-down whose ids are "0" to "3" and whose localized texts are No,
 * Any, RightOnly and LeftOnly. It also keeps an XmlDocument and an XPath string that callers pass
 * in through two setters.
 */
using System.Collections.Generic;
using System.Text;

namespace GalmeTia
{
    public class SupportKeyDropListComboBox : BaseDropListComboBox
    {
        System.Xml.XmlDocument m_xdAllData;
        public void SetAllDataDoc(System.Xml.XmlDocument xdAllData)
        {
            m_xdAllData = xdAllData;
        }

        string m_sSelXPath;
        public void SetSelectionXPath(string sXPath)
        {
            m_sSelXPath = sXPath;
        }

        /// <summary>
        /// Ids here are numeric strings kept apart from the localized texts, so an entry's id stays
        /// the same when the display language changes. The list order is the order of the Add
        /// calls.
        /// </summary>
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> ds = new List<AsDataComboBoxItem>();
            AsDataComboBoxItem item00 = new AsDataComboBoxItem();
            AsDataComboBoxItem item01 = new AsDataComboBoxItem();
            AsDataComboBoxItem item02 = new AsDataComboBoxItem();
            AsDataComboBoxItem item03 = new AsDataComboBoxItem();
         
            item00.m_sId = "0";
            item00.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_No");

            item01.m_sId = "1";
            item01.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_Any");

            item02.m_sId = "2";
            item02.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_RightOnly");

            item03.m_sId = "3";
            item03.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_LeftOnly");

            ds.Add(item00);
            ds.Add(item01);
            ds.Add(item02);
            ds.Add(item03);

            return ds;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupportKeyDropListComboBox));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Name = "SupportKeyDropListComboBox";
            this.ResumeLayout(false);

        }

        #endregion		  

        /// <summary>
        /// Runs the designer setup, which applies this class's resources and sets its Name.
        /// </summary>
        public SupportKeyDropListComboBox()
        {
            InitializeComponent();
        }
    }
}
