/*
 * Represents a test_properties element in the tree, with one TestPropertyNodeInfo child per
 * test_property element. InitDescendents builds those children from the existing XML, while the
 * add handler appends a new default test_property and wraps it in a child node, so both paths pair
 * each element with one node. Pastes are accepted only for single test_property items.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace GalmeTia
{
	public class TestPropertiesNodeInfo : NormalNodeInfo
	{

		public TestPropertiesNodeInfo()
		{

		}

		/// <summary>
		/// The id attribute starts empty and test_value has no content; the handler appends this as
		/// is, without filling either.
		/// </summary>
		private void GetDefaultNodeXML(out string sXml)
		{
			//This function will return properly formatted xml for default test_property node

			sXml = "<test_property id=\"\"><test_value/></test_property>";
		}

		private void ConAddTestPropertyHandler(object sender, System.EventArgs e)
		{
			TestPropertyNodeInfo iLetestpropertynodeinfoN = new TestPropertyNodeInfo();

			XmlDocumentFragment d = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			XmlNode iLexmlnodeaddedN;

			string iLsActestxmldataS;
			GetDefaultNodeXML(out iLsActestxmldataS);

			d.InnerXml = iLsActestxmldataS;
			// AppendChild returns the first node the fragment held, the new element, so Init
			// receives that element.
			iLexmlnodeaddedN = AttachedXmlNode.AppendChild(d);
			iLetestpropertynodeinfoN.Init(this, iLexmlnodeaddedN, m_oSubject,m_oObserver);
		}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "test_properties";
			return 1;
		}

		protected override int InitDescendents()
		{
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current xml node is null");
				return 0;
			}

			// Only direct children are matched, so a test_property nested deeper gets no node.
			XmlNodeList iLenodlTestPropertyList = AttachedXmlNode.SelectNodes("./test_property");

			foreach (XmlNode iLexnTestPropertyN in iLenodlTestPropertyList)
			{
				TestPropertyNodeInfo iLenodStateNodeInfoN = new TestPropertyNodeInfo();

				iLenodStateNodeInfoN.Init(this, iLexnTestPropertyN, m_oSubject,m_oObserver);
				iLenodStateNodeInfoN.SetObserver(m_oObserver);
			}

			return 1;
		}

		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			if (sSig == "test_property")
			{
				return true;
			}

			return false;
		}
	}
}
