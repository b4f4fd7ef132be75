using System;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using System.Collections;
using System.Threading;

using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// Base pane with helpers to load form controls from XML and save them back.
	/// </summary>
	public class BasePaneWithXMLEditUI : BasePane,IUIForXMLEdit
	{
		#region Interface Implementation

		/// <summary>
		/// The default implementations only log and report 1. Panes that edit XML override them.
		/// </summary>
		public virtual int SaveFormEditor(XmlNode xnIn)
		{
			Log.Write(Log.ll_high,"Default impl of SaveFormEditor called for object ="
				 							+ this.ToString());
			return 1;
		}

		public virtual int LoadFormEditor(XmlNode xnIn)
		{
			Log.Write(Log.ll_high,"Default impl of LoadFormEditor called for object ="
				 							+ this.ToString());
			return 1;
		}

		public virtual void ClearFormEditor(XmlNode xn)
		{
		}

		public virtual int CheckAndNormalizeXml(XmlNode xnIn)
		{
			Log.Write(Log.ll_high,"Default impl of CheckAndNormalizeXml called for object ="
				 							+ this.ToString());
			return 1;
		}

		#endregion

		#region Utility Methods

		/// <summary>
		/// The pane's form of DataUtils.CheckAndAppendElement: xnNew is the sElement child of
		/// xnIn, appended when missing.
		/// </summary>
		protected int CheckAndAppendElement(ref XmlNode xnIn, string sElement, out XmlNode xnNew)
		{
			return DataUtils.CheckAndAppendElement(xnIn, sElement, out xnNew);
		}

		// This sets the selectedindex of the tree
		protected void LoadBaseDropListWithXmlNode(BaseDropListComboBox adcb,
			XmlNode xnAncestor, string sXPath)
		{
			LoadBaseDropListWithXmlNode(adcb, xnAncestor, sXPath, adcb.DefaultItem);
		}

		protected void LoadBaseDropListWithXmlNode(BaseDropListComboBox adcb,
									  XmlNode xnAncestor, string sXPath, string sDefValue)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPath);

			// When the stored text equals the default, or the node is missing, the selection is
			// left unchanged rather than reset.
			if(xnInCtxt != null && xnInCtxt.InnerText != sDefValue)
			{
				adcb.SelectedItem = xnInCtxt.InnerText;
			}
		}

		protected void LoadBaseDropListWithXmlAttribute(BaseDropListComboBox adcb,
			XmlNode xnAncestor, string sXPathToParent, string sAttribute, 
			string sDefValue)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPathToParent);
			if(xnInCtxt == null)
				return;
			XmlAttribute xaInCtxt = xnInCtxt.Attributes[sAttribute];
			if(xaInCtxt != null && xaInCtxt.Value != null
							   && xaInCtxt.Value != sDefValue)
			{
				adcb.SelectedItem = xaInCtxt.Value;
			}
		}

		protected void LoadSupportKeysWithXmlAttribute(
			SupportKeyDropListComboBox skdlcb, 
			XmlNode xnAncestor, string sXPathParent, 
			string sAny, string sRight, string sLeft)
		{
			if(xnAncestor == null)
			{
				Log.Write(Log.ll_low,"Passed ancestor node is null");
				return;
			}

			XmlNode xnToLookIn = xnAncestor.SelectSingleNode(sXPathParent);
			if(xnToLookIn == null)
			{
				Log.Write(Log.ll_low,"Could not retrieve parent node from ancestor for xpath = "
					+sXPathParent);
				return;
			}

			XmlAttribute xa;
			xa = xnToLookIn.Attributes[sAny];
			// Precedence is any, then right, then left. The first attribute equal to "1" picks the
			// item code ("1", "2", "3"), and "0" means none of them.
			if(xa != null && xa.Value == "1")
			{
				skdlcb.SelectedItem = "1";
				return;
			}
			xa = xnToLookIn.Attributes[sRight];
			if(xa != null && xa.Value == "1")
			{
				skdlcb.SelectedItem = "2";
				return;
			}
			xa = xnToLookIn.Attributes[sLeft];
			if(xa != null && xa.Value == "1")
			{
				skdlcb.SelectedItem = "3";
				return;
			}
			// If none of the above 3 are found set it to default = none
			skdlcb.SelectedItem = "0";
		}

		protected void SaveSupportKeysWithXmlAttribute(
			SupportKeyDropListComboBox skdlcb, 
			XmlNode xnAncestor, string sXPathToParent, 
			string sAny, string sRight, string sLeft)
		{
			if(xnAncestor == null)
			{
				Log.Write(Log.ll_low,"Passed ancestor node is null");
				return;
			}

			XmlNode xnToIterateOn = xnAncestor.SelectSingleNode(sXPathToParent);
			if(xnToIterateOn == null)
			{
				Log.Write(Log.ll_low, "Failed to get the parent node with xpath = "
					+ sXPathToParent);
				return;
			}
			// If the value is "none" then delete any of the above three selected attributes
			if(skdlcb.SelectedItem == BaseDropListComboBox.DefaultRetString)
			{
				DeleteChildAttribute(xnToIterateOn, sAny);
				DeleteChildAttribute(xnToIterateOn, sRight);
				DeleteChildAttribute(xnToIterateOn, sLeft);
				return;
			}
			if(skdlcb.SelectedItem == "1")
			{
				XmlAttribute xa;
				DataUtils.CheckAndAppendAttribute(xnToIterateOn, sAny, out xa);
				xa.Value = "1";
				DeleteChildAttribute(xnToIterateOn, sRight);
				DeleteChildAttribute(xnToIterateOn, sLeft);
				return;
			}
			if(skdlcb.SelectedItem == "2")
			{
				XmlAttribute xa;
				DataUtils.CheckAndAppendAttribute(xnToIterateOn, sRight, out xa);
				xa.Value = "1";
				DeleteChildAttribute(xnToIterateOn, sAny);
				DeleteChildAttribute(xnToIterateOn, sLeft);
				return;
			}
			if(skdlcb.SelectedItem == "3")
			{
				XmlAttribute xa;
				DataUtils.CheckAndAppendAttribute(xnToIterateOn, sLeft, out xa);
				xa.Value = "1";
				DeleteChildAttribute(xnToIterateOn, sAny);
				DeleteChildAttribute(xnToIterateOn, sRight);
				return;
			}
		}

		protected void LoadBaseDropListWithXmlNodeName(BaseDropListComboBox adcb,
			XmlNode xnAncestor, string sXPath, string sDefValue)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPath);

			// Here the element's name, not its text, is the selected value.
			if(xnInCtxt != null && xnInCtxt.Name != sDefValue)
			{
				adcb.SelectedItem = xnInCtxt.Name;
			}
		}

		protected void LoadTextBoxWithXmlNode(System.Windows.Forms.TextBox txtBxIn,
			XmlNode xnAncestor, string sXPath)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPath);
			if(xnInCtxt != null)
				txtBxIn.Text = xnInCtxt.InnerText;
		}

		protected void SaveTextBoxWithDecimalXmlNode(
			System.Windows.Forms.TextBox txtIn, 
			XmlNode xnAncestor, string sXPathParent, 
			string sElemName, string sDefVal)
		{
			XmlNode xnToLook = xnAncestor.SelectSingleNode(sXPathParent);
			if(xnToLook == null)
			{
				Log.Write(Log.ll_low,"Failed to get the parent node with xpath = "
					 + sXPathParent);
				return;
			}
						
			// Get the required node
			XmlNode xnToChange = xnToLook.SelectSingleNode("./" + sElemName);
			// If the text is not a valid number it is silently not written

			String sTextToCheck = txtIn.Text;
			if(sTextToCheck != sDefVal)
			{
				// If the element node is not there, go ahead and add it
				if(xnToChange == null)
				{
					DataUtils.CheckAndAppendElement(xnToLook, 
						sElemName, out xnToChange);
				}

				// Validate Value - just for checking a valid number is there
				string sTxt = sTextToCheck.Trim();
				CultureInfo currCI = Thread.CurrentThread.CurrentCulture;
				try
				{
					// Convert.ToDecimal parses with the current thread culture, so the box is read
					// as the user typed it. The value is then written in en-US form, so "1,5"
					// typed under a comma-decimal culture is stored as "1.5". Text that does not
					// parse leaves the element's text unchanged.
					decimal dTest = Convert.ToDecimal(sTxt);
					// Convert from current (User) locale to en-US

					string sConvertedText = dTest.ToString(new System.Globalization.CultureInfo("en-US").NumberFormat);

					if(xnToChange.InnerText != sConvertedText)
					{
						xnToChange.InnerText = sConvertedText;
					}
				}
				catch(System.InvalidCastException)
				{
				}
				catch(System.FormatException)
				{
				}
			}
			else
			{
				if(xnToChange != null)
					xnToChange.ParentNode.RemoveChild(xnToChange);
			}
		}

		protected void LoadDecimalTextBoxWithXmlNode(System.Windows.Forms.TextBox txtBxIn,
			XmlNode xnAncestor, string sXPath)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPath);
			// If there is no XmlNode don't do anything: just return
			if(xnInCtxt == null) 
				return;

			string sTextToCheck = xnInCtxt.InnerText;
			CultureInfo currCI = Thread.CurrentThread.CurrentCulture;
			try
			{
				sTextToCheck = sTextToCheck.Trim();
				// Convert to engilsh so that the convert does not fail when the 
				// numeric string is in en-US
				Thread.CurrentThread.CurrentCulture = 
					new System.Globalization.CultureInfo("en-US");

				decimal dTest = Convert.ToDecimal(sTextToCheck);

				// Revert to user's Culture:
				Thread.CurrentThread.CurrentCulture = currCI;


				// So now did it convert successfully, let us use the user's 
				// number format to set it
				txtBxIn.Text = dTest.ToString(System.Globalization.NumberFormatInfo.CurrentInfo);

			}
			catch(System.InvalidCastException)
			{
				Thread.CurrentThread.CurrentCulture = currCI;
			}
			catch(System.FormatException)
			{
				Thread.CurrentThread.CurrentCulture = currCI;
			}
		}

		protected void LoadCheckBoxWithXmlNode(System.Windows.Forms.CheckBox chk,
			XmlNode xnAncestor, string sXPath)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPath);
			if(xnInCtxt != null)
			{
				if(xnInCtxt.InnerText == "1")
				{
					chk.Checked = true;
					return;
				}
			}
			chk.Checked = false;
		}

		protected void LoadCheckBoxWithXmlElem(System.Windows.Forms.CheckBox chk,
			XmlNode xnAncestor, string sXPath)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPath);
			if(xnInCtxt != null)
			{
				chk.Checked = true;
				return;
			}
			chk.Checked = false;
		}

		protected void LoadNumericUpDownWithXmlNode(System.Windows.Forms.NumericUpDown numUpDown,
			XmlNode xnAncestor, string sXPath)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPath);
			if(xnInCtxt != null)
			{
				// The text must be an integer. A non-integer, or a number outside the control's
				// Minimum and Maximum, throws here.
				numUpDown.Value = (decimal)(Convert.ToInt32(xnInCtxt.InnerText));
			}
		}

		protected void LoadTextBoxWithXmlCDATA(System.Windows.Forms.TextBox txtBxIn,
			XmlNode xnAncestor, string sXPath)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPath);
			if(xnInCtxt != null)
			{
				XmlNode xnCDATA;
				if(GetCDATA(xnInCtxt, out xnCDATA))
				{
					txtBxIn.Text = xnCDATA.InnerText;
				}
				else
				{
					txtBxIn.Text = xnInCtxt.InnerText;
				}
			}
		}

		protected void LoadRichTextBoxWithXmlCDATA(System.Windows.Forms.RichTextBox txtBxIn,
			XmlNode xnAncestor, string sXPath)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPath);
			if(xnInCtxt != null)
			{
				XmlNode xnCDATA;
				if(GetCDATA(xnInCtxt, out xnCDATA))
				{
					txtBxIn.Text = xnCDATA.InnerText;
				}
				else
				{
					txtBxIn.Text = xnInCtxt.InnerText;
				}
			}
		}

		protected void SaveCheckBoxWithXmlElem(System.Windows.Forms.CheckBox chk,
			XmlNode xnAncestor, string sXPathParent, string sElemName, string sDefVal)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPathParent);
			if(xnInCtxt == null)
			{
				Log.Write(Log.ll_low,"Failed to get the parent node with xpath = "
					 + sXPathParent);
				return;
			}
			
			// Get the node we want to check whether it exists or not
			XmlNode xnValue = xnInCtxt.SelectSingleNode("./" + sElemName);

			// for the default values even nodes exist just delete them
			if(chk.Checked == true && sDefVal != "1")
			{
				// If the element node does not exist add it: 
				if(xnValue == null)
				{
					DataUtils.CheckAndAppendElement(xnInCtxt, 
				   sElemName, out xnValue);
				}
				return;
			}

			if(xnValue != null)
				xnValue.ParentNode.RemoveChild(xnValue);			
		}

		protected void SaveCheckBoxWithXmlNode(System.Windows.Forms.CheckBox chk,
			XmlNode xnAncestor, string sXPathParent, string sElemName, string sDefVal)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPathParent);
			if(xnInCtxt == null)
			{
				Log.Write(Log.ll_low,"Failed to get the parent node with xpath = "
					 + sXPathParent);
				return;
			}
			
			// Get the node we want to check whether it exists or not
			XmlNode xnValue = xnInCtxt.SelectSingleNode("./" + sElemName);

			// for the default values even nodes exist just delete them.
			// Non-default values 1 or 0 depends on whether the checkbox is checked or not
			if((chk.Checked == true && sDefVal != "1") ||
			   (chk.Checked == false && sDefVal != "0"))
			{
				// If the element node does not exist add it: 
				if(xnValue == null)
				{
					DataUtils.CheckAndAppendElement(xnInCtxt, 
						sElemName, out xnValue);
				}
				// A checked box is stored as 1, as LoadCheckBoxWithXmlNode reads it back
				if(chk.Checked == true)
				{
					xnValue.InnerText = "1";
				}
				else
				{
					xnValue.InnerText = "0";
				}
				return;
			}

			// Now on to the case if the value is the same as the default value: then 
			// delete this node if it is present
			if(xnValue != null)
				xnValue.ParentNode.RemoveChild(xnValue);			
		}

		protected void SaveTextBoxWithXmlCDATA(System.Windows.Forms.TextBox txtIn, 
			XmlNode xnAncestor, string sXPathParent, string sElemName, string sDefVal)
		{
			// Matching the default removes only the CDATA section. The element itself stays.
			if(txtIn.Text != sDefVal)
			{
				XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPathParent);
				if(xnInCtxt == null)
				{
					Log.Write(Log.ll_low,"Failed to get the parent node with xpath = "
						 + sXPathParent);
					return;
				}
				// Get the required node
				// "active" if not already there, we need to move on further
				XmlNode xnElem = xnInCtxt.SelectSingleNode("./" + sElemName);
				if(xnElem == null)
				{
					DataUtils.CheckAndAppendElement(xnInCtxt, sElemName, out xnElem);
				}
				// Under this node we need a CDATA section
				XmlNode xnCDATA;
				if(!GetCDATA(xnElem, out xnCDATA))
				{
					xnCDATA = xnElem.OwnerDocument.CreateCDataSection("");					
					xnElem.AppendChild(xnCDATA);
				}
				if(xnCDATA.InnerText != txtIn.Text)
				{
					// remove all "]]>" for winit to replace it with "] ]>" so that it gets loaded
					// properly when viewed in eclipse
					xnCDATA.InnerText = NormalizeCDATAText(txtIn.Text);
				}

			}
			else
			{
				// the new value is equal to the default value - just take out the
				// CDATA section of the element
				XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPathParent);
				if(xnInCtxt == null)
				{
					Log.Write(Log.ll_low,"Failed to get the parent node with xpath = "
						 + sXPathParent);
					return;
				}

				XmlNode xnElem = xnInCtxt.SelectSingleNode("./" + sElemName);
				XmlNode xnCDATA;
				if(xnElem != null && GetCDATA(xnElem, out xnCDATA))
				{
					xnElem.RemoveChild(xnCDATA);
				}
			}
		}


		protected void SaveRichTextBoxWithXmlCDATA(System.Windows.Forms.RichTextBox txtIn, 
			XmlNode xnAncestor, string sXPathParent, string sElemName, string sDefVal)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPathParent);
			if(xnInCtxt == null)
			{
				Log.Write(Log.ll_low,"Failed to get the parent node with xpath = "
					 + sXPathParent);
				return;
			}

			XmlNode xnElem = xnInCtxt.SelectSingleNode("./" + sElemName);
			// This runs before the default check, so the stray text node is dropped even when the
			// value is the default.
			RemoveDuplicateNode(xnElem);

			if(txtIn.Text != sDefVal)
			{
				// Get the required node
				// "active" if not already there, we need to move on further
			
				if(xnElem == null)
				{
					DataUtils.CheckAndAppendElement(xnInCtxt, 
						sElemName, out xnElem);
				}
				// Under this node we need a CDATA section
				XmlNode xnCDATA;
				if(!GetCDATA(xnElem, out xnCDATA))
				{
					xnCDATA = xnElem.OwnerDocument.CreateCDataSection("");					
					xnElem.AppendChild(xnCDATA);
				}
				if(xnCDATA.InnerText != txtIn.Text)
				{
					// remove all "]]>" for winit to replace it with "] ]>" so that it gets loaded
					// properly when viewed in eclipse
					xnCDATA.InnerText = NormalizeCDATAText(txtIn.Text);
				}
			}
			else
			{
				// Under this node we need a CDATA section
				XmlNode xnCDATA;
				// As in SaveTextBoxWithXmlCDATA, only the CDATA section is removed on default,
				// never the element.
				if(xnElem != null && GetCDATA(xnElem, out xnCDATA))
				{
					xnElem.RemoveChild(xnCDATA);
				}
			}
		}

		private string NormalizeCDATAText(string sText)
		{
			// A literal "]]>" would end the CDATA section early, so a space is inserted. For
			// example, "a]]>b" is stored as "a]] >b". Because of this, text containing "]]>" never
			// equals the stored section, and it is rewritten on every save.
			return sText.Replace("]]>", "]] >");
		}

		// This chaeck is placed because  some files as they stand in WinAdmin
		// have CDATA containing rich text controls have duplicate nodes
		// first a text node inside the CDATA and then another CDATA
		// In such a case we remove the text node and preserve no other issues
		// should arise
		private void RemoveDuplicateNode(XmlNode xnIn)
		{
			if(xnIn == null || xnIn.ChildNodes == null)
				return;
			// Only the exact shape of one text node followed by one CDATA node is repaired. Any
			// other mix of children is left as it is, and GetCDATA then takes the first CDATA
			// child.
			if(xnIn.ChildNodes.Count == 2 && 
			   xnIn.ChildNodes[0].NodeType == XmlNodeType.Text &&
			   xnIn.ChildNodes[1].NodeType == XmlNodeType.CDATA)
			{
				xnIn.RemoveChild(xnIn.ChildNodes[0]);
			}
		}

		private bool GetCDATA(XmlNode xnIn, out XmlNode xnCDATA)
		{
			xnCDATA = null;
			// Initial Default Check
			if(!xnIn.HasChildNodes)
				return false;
			foreach(XmlNode xn in xnIn.ChildNodes)
			{
				if(xn.NodeType == XmlNodeType.CDATA)
				{
					xnCDATA = xn;
					return true;
				}
			}
			return false;
		}

		protected void SaveTextBoxWithXmlNode(System.Windows.Forms.TextBox txtIn, 
								  XmlNode xnAncestor, string sXPathParent, 
								  string sElemName, string sDefVal)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPathParent);
			if(xnInCtxt == null)
			{
				Log.Write(Log.ll_low,"Failed to get the parent node with xpath = "
					 + sXPathParent);
				return;
			}
						
			// Now for each child element we will see if it already exists
			// If not, we need to create it, else overwrite it

			// Get the required node
			// "locked" if not already there, we need to move on further
			XmlNode xnToChange = xnInCtxt.SelectSingleNode("./" + sElemName);

			// The default check uses the untrimmed text, but the stored value is trimmed. Text
			// that differs from the default only by surrounding whitespace therefore still writes
			// an element.
			if(txtIn.Text != sDefVal)
			{
				// If the element node is not there, go ahead and add it
				if(xnToChange == null)
				{
					DataUtils.CheckAndAppendElement(xnInCtxt, 
						sElemName, out xnToChange);
				}
				// Note we need to trim the trailing new lines:
				// so we need to compare with the trimmed text
				if(xnToChange.InnerText != txtIn.Text.Trim())
				{
					xnToChange.InnerText = txtIn.Text.Trim();
				}
			}
			else
			{
				// the new value is equal to the default value - just take out the node
				// completely
				if(xnToChange != null)
					xnToChange.ParentNode.RemoveChild(xnToChange);
			}

		}

		protected void SaveNumericUpDownWithXmlNode(System.Windows.Forms.NumericUpDown numUpDown, 
			XmlNode xnAncestor, string sXPathParent, 
			string sElemName, string sDefVal)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPathParent);
			if(xnInCtxt == null)
			{
				Log.Write(Log.ll_low,"Failed to get the parent node with xpath = " + sXPathParent);
				return;
			}

			// Now for each child element we will see if it already exists
			// If not, we need to create it, 
			// else overwrite it

			// Get the required node
			// "locked" if not already there, we need to move on further
			XmlNode xnToChange = xnInCtxt.SelectSingleNode("./" + sElemName);
			// Convert.ToString(decimal) uses the current culture and keeps the value's scale.
			// sDefVal must be written the same way: a Value of 5 matches "5", but a Value of 5.0
			// gives "5.0".
			if(Convert.ToString(numUpDown.Value) != sDefVal)
			{
				// If the element node is not there, go ahead and add it
				if(xnToChange == null)
				{
					DataUtils.CheckAndAppendElement(xnInCtxt, 
						sElemName, out xnToChange);
				}
				if(xnToChange.InnerText != Convert.ToString(numUpDown.Value))
				{
					xnToChange.InnerText = Convert.ToString(numUpDown.Value);
				}

			}
			else
			{
				// the new value is equal to the default value - just take out the node
				// completely
				if(xnToChange != null)
					xnToChange.ParentNode.RemoveChild(xnToChange);
			}
		}

		protected void DeleteChildAttribute(XmlNode xnParent, string sAttribName)
		{
			if(xnParent == null)
			{
				Log.Write(Log.ll_low,"Parent node passed is null");
				return;
			}
			try
			{
				XmlAttribute xaAttrib = xnParent.Attributes[sAttribName];
				if(xaAttrib == null)
					return;
				xnParent.Attributes.Remove(xaAttrib);
			}
			catch(Exception)
			{
				Log.Write(Log.ll_low,"Caught an exception while deleting attribute = "
					+ sAttribName);
			}
		}

		/// <summary>
		/// The node name should or should not be an absolute path root = "/" 
		/// preceding the name remove it also
		/// Note: we have already done a check for null in the Delete button function
		/// </summary>
		protected void DeleteChildNode(XmlNode xnParent, string sNodeName)
		{
			if(xnParent == null)
			{
				Log.Write(Log.ll_low,"Parent node passed is null");
				return;
			}


			// RemoveChild is called on xnParent, so sNodeName must select a direct child of it.
			XmlNode xnToDelete = xnParent.SelectSingleNode(sNodeName);
			// If the node to delete is not there, just return	
			if(xnToDelete == null)
			{
				return;
			}
			xnParent.RemoveChild(xnToDelete);
		}

		/// <summary>
		/// This function deletes a complete descendant element under a surrounding(or perhaps 
		/// not surrounding element). Note that - if there are other 
		/// decendants/children/ sibling these will
		/// not be affected.
		/// </summary>
		protected void DeleteDescendant(XmlNode xnNode, string XPathOfNodeToDelete)
		{
			//The XPath that we pass would be like /container/Dims/Dim
			//We want to walk only upto, /container/Dims (to move to the node we want to delete)
			// to do this we chop off the path at the end before sending it in
			// and then gain composing the new XPath with parent of axis = * (semantics)
			string sQueryLevel = XPathOfNodeToDelete + "/parent::*";
			
			XmlNode xnDimsWhichIsParent = xnNode.SelectSingleNode(sQueryLevel);

			if(xnDimsWhichIsParent != null)
			{
				XmlNode xnToDelete = xnNode.SelectSingleNode(XPathOfNodeToDelete);
				if(xnToDelete != null)
				{
					xnDimsWhichIsParent.RemoveChild(xnToDelete);
				}
			}
		}

		protected void DeleteNodeIfNoChild(XmlNode xnAncestor, 
			string sXPathToParent, string sNodeName)
		{
			if(xnAncestor == null)
			{
				Log.Write(Log.ll_low,"Ancestor node passed is null");
				return;
			}
			XmlNode xnParent = xnAncestor.SelectSingleNode(sXPathToParent);
			if(xnParent == null)
			{
				Log.Write(Log.ll_low,"Couldn't find the parent node");
				return;
			}

			
			// Get the required Node
			XmlNode xnChild = xnParent.SelectSingleNode(sNodeName);
			if(xnChild == null)
				return;
			
			// Only element children count. A node that holds nothing but text or attributes is
			// still removed.
			XmlNodeList xnl = xnChild.SelectNodes("child::*");
			// Check if it has any child nodes
			if(xnl.Count == 0)
			{
				xnParent.RemoveChild(xnChild);
			}
		}

		protected void SaveTextBoxWithXmlAttrib(System.Windows.Forms.TextBox txtIn, 
			XmlNode xnAncestor, string sXPathParent, string sAttrib, string sDefVal)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPathParent);
			if(xnInCtxt == null)
			{
				Log.Write(Log.ll_low,"Failed to get the parent node with xpath = "
					 + sXPathParent);
				return;
			}
						
			// Get the required node
			XmlAttribute xaToChange = 
				(System.Xml.XmlAttribute)
				xnInCtxt.SelectSingleNode("./@" + sAttrib);
			if(txtIn.Text != sDefVal)
			{
				// If the attribute is not there, go ahead and add it
				if(xaToChange == null)
				{
					DataUtils.CheckAndAppendAttribute(xnInCtxt, 
						sAttrib, out xaToChange);
				}
				// Attribute values are stored as typed, without trimming.
				if(xaToChange.Value != txtIn.Text)
				{
					xaToChange.Value = txtIn.Text;
				}			}
			else
			{
				// the new value is equal to the default ("") value - just take out the node
				// completely
				if(xaToChange != null)
					xnInCtxt.Attributes.Remove(xaToChange);
			}

		}

		protected void SaveBaseDropListWithXmlElem(BaseDropListComboBox adcb, 
			XmlNode xnAncestor, string sXPathToParent, string sElemName)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPathToParent);
			if(xnInCtxt == null)
			{
				Log.Write(Log.ll_low,"Failed to get the parent node with xpath = "
					 + sXPathToParent);
				return;
			}
			

			// Get the element node under the "Parent"
			XmlNode xnValue = xnInCtxt.SelectSingleNode("./" + sElemName);

			if(adcb.SelectedItem != BaseDropListComboBox.DefaultRetString)
			{
				// If the element node does not exist add it: 
				if(xnValue == null)
				{
					DataUtils.CheckAndAppendElement(xnInCtxt, 
						sElemName, out xnValue);
				}
					
				xnValue.InnerText =
					adcb.SelectedItem;
			}
			else if (xnValue != null)
			{
				xnValue.ParentNode.RemoveChild(xnValue);
			}

		}

		protected void SaveBaseDropListWithXmlElemChildElem(BaseDropListComboBox adcb, 
			XmlNode xnAncestor, string sXPathToParent, string sElemName)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPathToParent);
			if(xnInCtxt == null)
			{
				Log.Write(Log.ll_low,"Failed to get the parent node with xpath = "
					 + sXPathToParent);
				return;
			}

			XmlNode xnToChange = xnInCtxt.SelectSingleNode("./" + sElemName);
			if(adcb.SelectedItem != BaseDropListComboBox.DefaultRetString)
			{
				// If the element node is not there, go ahead and add it
				if(xnToChange == null)
				{
					DataUtils.CheckAndAppendElement(xnInCtxt, 
						sElemName, out xnToChange);
				}

				// First we need to chech if the child node is newly added or not
				XmlNode xnNewChild = xnToChange.SelectSingleNode("./child::*");
				bool bCreateNewChild = true;
				// Only the first child element is checked. A matching name is kept as it is; any
				// other name is replaced by a new child named after the selection.
				if(xnNewChild != null)
				{
					if(xnNewChild.Name == adcb.SelectedItem)
					{
						bCreateNewChild = false;
					}
					else 
					{
						xnToChange.RemoveChild(xnNewChild);
					}
				}
				if(bCreateNewChild == true)	
				{
					// We don't yet have support for 'group field' so write the tag directly
					DataUtils.CheckAndAppendElement(xnToChange, 
						adcb.SelectedItem, out xnNewChild);
				}
			}
			else 
			{
				if(xnToChange != null)
					xnToChange.ParentNode.RemoveChild(xnToChange);
			}
		}

		protected void SaveBaseDropListWithXmlAttrib(BaseDropListComboBox adcb, 
			XmlNode xnAncestor, string sXPathToParent, string sAttribName)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPathToParent);
			if(xnInCtxt == null)
			{
				Log.Write(Log.ll_low,"Failed to get the parent node with xpath = "
					 + sXPathToParent);
				return;
			}
			
			// Now get the Attribute in the context
			XmlAttribute xaInCtxt = 
				(System.Xml.XmlAttribute)
				xnInCtxt.SelectSingleNode("./@" + sAttribName);

			if(adcb.SelectedItem != BaseDropListComboBox.DefaultRetString)
			{
				if(xaInCtxt == null)
				{
					DataUtils.CheckAndAppendAttribute(xnInCtxt, 
						sAttribName, out xaInCtxt);
				}
				
				xaInCtxt.Value = adcb.SelectedItem;

			}
			else if (xaInCtxt != null)
				xnInCtxt.Attributes.Remove(xaInCtxt);
		}

		protected virtual void LoadSignatureXmlNode(SingleSignatureControl ssc,
			XmlNode xnAncestor, string sXPath)
		{
			XmlNode xnInCtxt = xnAncestor.SelectSingleNode(sXPath);
			if(xnInCtxt != null)
			{
				ssc.Signature = xnInCtxt.InnerText;
			}
		}

		protected virtual int SaveSignatureXmlNode(SingleSignatureControl ssc,
			XmlNode xnIn, string sXPathParent, string sXmlTag, string sDef)
		{
			XmlNode xnToLook = xnIn.SelectSingleNode(sXPathParent);
			if(xnToLook == null) 
			{
				// A missing parent is reported as 0 without logging. Otherwise the result is 1.
				return 0;
			}

			if(ssc.Signature != sDef)
			{
				XmlNode xnTag;
				DataUtils.CheckAndAppendElement(xnToLook, sXmlTag, 
					out xnTag);
				xnTag.InnerText = ssc.Signature;
			}
			else
			{
				// Else delete the existing Tag if present
				XmlNode xnTag = xnToLook.SelectSingleNode(sXmlTag);
				if(xnTag != null)
				{
					xnTag.ParentNode.RemoveChild(xnTag);
				}
			}
			return 1;
		}


		protected void SaveAuthGroupsSelectorToXmlAttrib(AuthGroupsSelector ags, 
			XmlNode xnParent, string sElemName, string sAttribName)
		{
			if(xnParent == null)
			{
				Log.Write(Log.ll_low, "Xml node passed is null");
				return;
			}
			// The node has to be the element node, which will have the 
			// Authorgroup attribute, we delete this node and rewrite it.

			xnParent.RemoveAll();
			// Now add back our remaining groups
			ArrayList al = ags.SelectedAuthGroups;
			foreach(string s in al)
			{
				XmlElement xeGroup = xnParent.OwnerDocument.CreateElement(sElemName);
				xeGroup.SetAttribute(sAttribName, s);
				xnParent.AppendChild(xeGroup);
			}

		}

		protected void LoadAuthGroupSelectorWithXmlNode(
			AuthGroupsSelector ags, 
			XmlNode xnAncestor, string sXPath)
		{
			if(xnAncestor == null)
			{
				Log.Write(Log.ll_low,"Xml node passed is null");
				return;
			}

			// Begin Loading

			XmlNodeList xnl;
			// Empty out the group list
			ArrayList groups = new ArrayList();

			// Each matched node's InnerText becomes one group. No match gives an empty selection.
			xnl = xnAncestor.SelectNodes(sXPath);

			foreach (XmlNode xn in xnl)
			{
				groups.Add(xn.InnerText);
			}

			ags.SelectedAuthGroups = groups;
		}

		protected int LoadImageAndSignature(
			SingleSignatureControl sigCtrl,
			XmlNode xnAncestor, string sXPathToParent,
			string sSignatureNodeName, string sImageNodeName)
		{
			XmlNode xnGet = xnAncestor.SelectSingleNode(sXPathToParent
														+ "/" + sSignatureNodeName);

			// With no signature element, both signature values are cleared, even when an image
			// element exists.
			if(xnGet == null)
			{
				// This basically means that there is no signature at the moment
				// we will mark this here and also reset the ImgSigControl
				// so that we fall back on to programmatic signatures
				sigCtrl.Signature = "";
				sigCtrl.ImageSignature = "";
				// The result is 1 whether or not a signature was found.
				return 1;
			}
			sigCtrl.Signature = xnGet.InnerText;

			XmlNode xnTmpGet = xnAncestor.SelectSingleNode(sXPathToParent
															+ "/" + sImageNodeName);
			if(xnTmpGet != null)
			{
				sigCtrl.ImageSignature = xnTmpGet.InnerText;
			}

			return 1;
		}

		protected int SaveImageAndSignature(
			SingleSignatureControl sigCtrl,
			XmlNode xnAncestor, string sXPathToParent,
			string sSignatureElem, string sImageElem,
			string sDefValue)
		{
			if(xnAncestor == null)
			{
				Log.Write(Log.ll_low,"Ancestor xml node is null");
				return 0;
			}

			XmlNode xnToLook = xnAncestor.SelectSingleNode(sXPathToParent);
			if(xnToLook == null)
			{
				Log.Write(Log.ll_low,"Did not find parent node for XPath = "
					+ sXPathToParent);
				return 0;
			}
			
			// A default signature removes both the signature and the image elements.
			if(sigCtrl.Signature == sDefValue)
			{
				// Case when there is no specific signature required
				// Just make sure that the respective elements are not there
				DeleteChildNode(xnToLook, sSignatureElem);
				DeleteChildNode(xnToLook, sImageElem);

				return 1;
			}
			if(sigCtrl.Signature != null)
			{
				XmlNode xnSig;
				DataUtils.CheckAndAppendElement(xnToLook, 
					sSignatureElem, out xnSig);
				xnSig.InnerText = sigCtrl.Signature;
			
				// If there is an image signature also add 
				if(sigCtrl.ImageSignature != null
					&& !sigCtrl.ImageSignature.Equals("", StringComparison.InvariantCulture))
				{
					// If there is an image signature
					XmlNode xnImg;
					DataUtils.CheckAndAppendElement(xnToLook, sImageElem,
						out xnImg);
					xnImg.InnerText = sigCtrl.ImageSignature;
				}
				else
				{
					DeleteChildNode(xnToLook, sImageElem);
				}
			}
			return 1;
		}
		#endregion

		#region List Methods

		protected void LoadListBoxWithXmlNode(UCListBox ctrl, XmlNode xnAncestor,string xpath)
		{
			ctrl.LoadFromXML(xnAncestor, xpath);
		}

		protected void SaveListBoxToXMLNode(UCListBox ctrl, XmlNode xnAncestor, string sXPathToParent,
			string sElemName)
		{
			ctrl.SaveToXML(xnAncestor, sXPathToParent, sElemName);
		}

		#endregion

		#region Designer related methods

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalmeTia.BasePaneWithXMLEditUI));
			this.SuspendLayout();
			// 
			// BasePaneWithXMLEditUI
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "BasePaneWithXMLEditUI";
			this.ResumeLayout(false);

		}

		#endregion

		#region Internal private enums
		protected enum ErrorCode:int 
		{     
			Invalid_Character_Error = -00500
		}
		#endregion
	}
}
