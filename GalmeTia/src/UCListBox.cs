using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
    /// <summary>
    /// Multi-select list whose selection is stored as one comma-separated text value.
    /// </summary>
    public class UCListBox : ListBox
    {
        private IContainer components;

        public string xmlRootElement { get; set; }

        public UCListBox()
            : base()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Loads the control from XML
        /// </summary>
        /// <param name="xnAncestor"></param>
        /// <param name="xpath"></param>
        public void LoadFromXML(XmlNode xnAncestor, string xpath)
        {
            // Existing selection is cleared first, so the loaded value replaces rather than adds.
            this.SelectedItems.Clear();

            XmlNode parent = xnAncestor.SelectSingleNode(xpath);

            // A missing or empty node falls back to selecting "Windows".
            if (parent == null || string.IsNullOrEmpty(parent.InnerText))
            {
                SelectedItems.Add("Windows");
                return;
            }

            // Empty entries from doubled or trailing commas are dropped.
            string[] items = parent.InnerText.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in items)
            {
                // Saved values no longer in the list are skipped silently.
                if (Items.Contains(item))
                    SelectedItems.Add(item);
            }
        }

        /// <summary>
        /// Saves the control's selection to the xml object
        /// </summary>
        /// <param name="xnAncestor"></param>
        /// <param name="sXPathToParent"></param>
        /// <param name="sElemName"></param>
        public void SaveToXML(XmlNode xnAncestor, string sXPathToParent, string sElemName)
        {
            XmlNode xnRootParent = xnAncestor.SelectSingleNode(sXPathToParent);
            if (xnRootParent == null)
            {
                Log.Write(Log.ll_low, "Failed to get the parent node with xpath = " + sXPathToParent);
                return;
            }

            // The element is created when absent so the save always has a target.
            XmlNode xnElem = xnRootParent.SelectSingleNode("./" + sElemName);
            if (xnElem == null)
            {
                DataUtils.CheckAndAppendElement(xnRootParent, sElemName, out xnElem);
            }

            StringBuilder sb = new StringBuilder();
            foreach (object item in SelectedItems)
            {
                // Only string items are written; others are left out of the saved value.
                if (!(item is string)) continue;

                // don't precede it with a comma if it's the first value in the control
                if (sb.Length > 0)
                    sb.Append(",");
                sb.Append(item);
            }

            xnElem.InnerText = sb.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            SelectionMode = SelectionMode.MultiExtended;
        }
    }
}
