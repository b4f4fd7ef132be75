/*
 * Collection node for sso_items that gives BaseCollectionWithAutoGenNodeInfo what it needs: two
 * first-level and five second-level item node prototypes, the localized add caption and the
 * sso_item/ prefix for paste checks.
 */
using System.Collections;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for SSOItemsNodeInfo.
	/// </summary>
	public class SSOItemsNodeInfo : BaseCollectionWithAutoGenNodeInfo
	{
		public SSOItemsNodeInfo() {}
		
		public override void GetFirstLevelItemNodeInfos(out ArrayList alItemNodeInfos)
		{
			// Every call builds a new list of new instances.
			alItemNodeInfos = new ArrayList();

			alItemNodeInfos.Add(new WndXPathAccDataSSOItemNodeInfo());
			alItemNodeInfos.Add(new WebXPathAccDataSSOItemNodeInfo());

		}
		
		protected override string GetAddItemText()
		{
			return ASResourceProvider.GetInstance().
				GetString("AS_RES_AddInjectionCaptureField");
		}

		protected override string GetSearchStrForPasteCheck()
		{
			// The base class uses this prefix in paste checks; each item's DefaultXml places the
			// item under an sso_item wrapper.
			return "sso_item/";
		}

		public override void GetSecondLevelItemNodeInfos(out ArrayList alItemNodeInfos)
		{
			alItemNodeInfos = new ArrayList();
							
			alItemNodeInfos.Add(new WndXPathComboBoxSSOItemNodeInfo());
			alItemNodeInfos.Add(new WndXPathListBoxSSOItemNodeInfo());
			alItemNodeInfos.Add(new WndCurActiveAccDataSSOItemNodeInfo());
			alItemNodeInfos.Add(new WndXPathKeyDownAccDataSSOItemNodeInfo());
			alItemNodeInfos.Add(new JWndXPathAccDataSSOItemNodeInfo());

		}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "sso_items";
			return RetCode.OK;
		}	
	}

}
