/*
 * Builds and serializes an editor for the input parameters of a pinned state. ClearFormEditor is
 * where the controls are created. It follows the node's widget_id and state_id attributes through
 * the surrounding XML to the widget's SSO site and that site's state definition, then adds a
 * caption label and a ParamFrom control per parameter. SaveFormEditor later reads those ParamFrom
 * controls back and writes one node per parameter under params. LoadFormEditor and
 * CheckAndNormalizeXml return without altering the XML, so params content comes only from
 * SaveFormEditor.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
    public class UC_pinned_state : BasePaneWithSubjectAndXMLEditUI
    {
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.ComponentModel.Container components = null;

        public UC_pinned_state()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_pinned_state));
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.MinimumSize = new System.Drawing.Size(300, 0);
            this.Name = "UC_pinned_state";
            this.Tag = "pn_state";
            this.ResumeLayout(false);

        }
        #endregion



        #region BasePaneWithXMLEditUI Overrides
        public override void ClearFormEditor(XmlNode xn)
        {
            if (xn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
                return;
            }

            // Both attributes are required; if either is missing, no controls are added and the
            // pane stays as it is.
            XmlNode xnWidgetId = xn.SelectSingleNode("@widget_id");
            XmlNode xnState = xn.SelectSingleNode("@state_id");
            if (xnState == null || xnWidgetId == null)
                return;

            //get pane of sso_support according to widget id
            XmlNode xnSSOSupport = xn.SelectSingleNode("ancestor::state_engine_sso_support/widgets/widget[@id=\"" + xnWidgetId.InnerText+ "\"]/@sso_site_id");
            // The widget is matched by id inside the enclosing state_engine_sso_support and must
            // carry an sso_site_id attribute; without one the method stops here.
            if (xnSSOSupport == null)
                return;
            //get state list of widget
            XmlNodeList xnlStatesList = xn.SelectNodes("ancestor::all_data/sso_site/storage_template_id_value_pair[id=\"" + xnSSOSupport.InnerText + "\"]/value/sso_support/state_engine_sso_support/states/state[@id=\"" + xnState.InnerText + "\"][can_be_pinned=\"1\"]/input_params/input_param/child::*[1]");

            // Lays controls out top to bottom: the label sits at top, its ParamFrom 5 pixels below
            // it, and the next label 15 pixels below the ParamFrom. With a 13-pixel label at top
            // 5, the ParamFrom spans 23 to 36 and the next label starts at 51.
            int top = 5;
            foreach (XmlNode xnParam in xnlStatesList)
            {
                XmlNode xnName = xnParam.SelectSingleNode("display_name");
                XmlNode xnDescription = xnParam.SelectSingleNode("description");
                XmlNode xnParamId = xnParam.SelectSingleNode("@id");

                // Parameters without an id attribute are skipped, since the id is what the
                // ParamFrom stores. display_name is preferred for the caption, with the id as the
                // fallback.
                if (xnParamId != null)
                {
                    string sText = "";

                    if (xnName == null)
                    {
                        sText = xnParamId.InnerText;
                    }
                    else
                    {
                        sText = xnName.InnerText;
                    }

                    Label lblText = new Label();
                    this.Controls.Add(lblText);
                    lblText.AutoSize = true;
                    lblText.Left = 5;
                    lblText.Top = top;
                    lblText.Text = sText;
                    lblText.Text += " [";
                    lblText.Text += "Type:";
                    lblText.Text += " ";
                    // Only these two element names get a type name; any other leaves the caption
                    // ending in "Type: ]".
                    if (xnParam.Name == "account_data_bag_param")
                    {
                        lblText.Text += ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataBag");                                                
                    }
                    else if (xnParam.Name == "property_store_item_param")
                    {
                        lblText.Text += ASResourceProvider.GetInstance().GetString("AS_RES_PropertyStoreItem");
                    }
                    lblText.Text += "]";
                    top = lblText.Bottom + 5;

                    ParamFrom txtValue = new ParamFrom();
                    this.Controls.Add(txtValue);
                    txtValue.Width = 295;
                    txtValue.Left = 10;
                    txtValue.Top = top;
                    txtValue.Height = lblText.Height;
                    txtValue.ParamId = xnParamId.InnerText;
                    top = txtValue.Bottom + 15;
                }
            }
        }

        /// <summary>
        /// Returns 0 only for a null node; otherwise it rebuilds params from the ParamFrom children
        /// whose Tag and ParamId are both set.
        /// </summary>
        public override int SaveFormEditor(XmlNode xnIn)
        {
            if (xnIn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
                return 0;
            }

            //Save controls for params
            DeleteChildNode(xnIn, "params");
            // params is deleted before being re-created, so the saved list holds only the current
            // controls' parameters rather than adding to earlier ones.
            XmlNode xnParams;
            DataUtils.CheckAndAppendElement(xnIn, "params", out xnParams);
            foreach (Control ctrl in this.Controls)
            {
                ParamFrom param = ctrl as ParamFrom;
                if (param != null && param.Tag != null)
                {
                    string id = param.ParamId;
                    if (id != null)
                    {
                        XmlNode xnNew;
                        XmlDocumentFragment xf = xnIn.OwnerDocument.CreateDocumentFragment();
                        // DefaultXml must yield an element carrying an id attribute; otherwise
                        // SelectSingleNode below returns null and setting Value throws.
                        xf.InnerXml = param.DefaultXml;
                        xnNew = xnParams.AppendChild(xf);
                        xnNew.SelectSingleNode("@id").Value = id;
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Returns 0 only when the node is null, and 1 in every other case.
        /// </summary>
        public override int LoadFormEditor(XmlNode xnIn)
        {
            if (xnIn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
                return 0;
            }

            string s;
            ParamFrom param;

            foreach (Control ctrl in this.Controls)
            {
                param = ctrl as ParamFrom;
                if (param != null && param.Tag != null)
                {
                    s = param.Tag as string;
                    if (s != null)
                    {
                        XmlNodeList xnlCheckParams = xnIn.SelectNodes("params/param");
                        foreach (XmlNode xnParam in xnlCheckParams)
                        {
                            if (xnParam.SelectSingleNode("@id").InnerText == s)
                            {
                            }
                        }
                    }
                }
            }

            return 1;
        }

        /// <summary>
        /// Accepts any input, null included, and always reports success.
        /// </summary>
        public override int CheckAndNormalizeXml(XmlNode xnIn)
        {
            return 1;
        }
        #endregion
    }
}
