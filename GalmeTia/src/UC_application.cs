/*
 * Form pane for an application record held as XML under storage_template_id_value_pair, with id
 * directly beneath it and name and desc under value. CheckAndNormalizeXml prepares those elements.
 * LoadFormEditor copies them into the three text boxes, SaveFormEditor writes the boxes back to
 * the same paths, and ClearFormEditor blanks them.
 */
using System.Windows.Forms;
using GalmeTia;
using System.Xml;

namespace GalmeTia
{
	public partial class UC_application : BasePaneWithSubjectAndXMLEditUI
	{
		public UC_application()
        {
			InitializeComponent();
			m_xnCurrent = null;
		}

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			// The policies sub-panel's heading is set after the base class has loaded its own
			// localized text.
			m_apPolicies.SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_Policies"));
		
		}

		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			if (xnIn == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
				// Returns 0 for null input or a missing storage_template_id_value_pair node, and 1
				// once the elements are checked.
				return 0;
			}

			XmlNode xnStorageTemplate;

			xnStorageTemplate = xnIn.SelectSingleNode("storage_template_id_value_pair");
			if (xnStorageTemplate == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the storage-template-node");
				return 0;
			}

			XmlNode xnValueRoot, xnId;

			// value must be obtained first because name and desc are checked beneath it.
			DataUtils.CheckAndAppendElement(xnStorageTemplate, "value", out xnValueRoot);	
			DataUtils.CheckAndAppendElement(xnStorageTemplate, "id", out xnId);	

			XmlNode xn;

			DataUtils.CheckAndAppendElement(xnValueRoot, "name", out xn);
			DataUtils.CheckAndAppendElement(xnValueRoot, "desc", out xn);

			return 1;
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			m_txtName.Text = "";
			m_txtDescription.Text = "";
			m_txtId.Text = "";
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			LoadTextBoxWithXmlNode(m_txtId, xnIn, "storage_template_id_value_pair/id");
			LoadTextBoxWithXmlNode(m_txtName, xnIn, "storage_template_id_value_pair/value/name");
			LoadTextBoxWithXmlNode(m_txtDescription, xnIn, "storage_template_id_value_pair/value/desc");

			return 1;
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			
				// These paths match the ones LoadFormEditor reads, so a load followed by a save
				// covers the same three elements.
				SaveTextBoxWithXmlNode(m_txtId, xnIn, "storage_template_id_value_pair", "id", null);
				SaveTextBoxWithXmlNode(m_txtName, xnIn, "storage_template_id_value_pair/value", "name", null);
				SaveTextBoxWithXmlNode(m_txtDescription, xnIn, "storage_template_id_value_pair/value", "desc", null);
			

			return 1;
		}
	}
}
