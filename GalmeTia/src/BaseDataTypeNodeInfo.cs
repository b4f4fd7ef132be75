/*
 * Provides shared tree-node behavior for data-type nodes bound to an XML element. The node's label
 * comes from the element's storage_template_id_value_pair/id child, and its context menu offers
 * copy, paste and delete. Deleting a node whose origin is IMS asks the user first, and may send a
 * deep copy flagged is_deleted="1" to IMS before the local delete runs.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using LogUtils;

namespace GalmeTia
{
	public abstract class BaseDataTypeNodeInfo:NormalNodeInfo
	{
		public BaseDataTypeNodeInfo() : base()
		{
		}
				
		/// <summary>
		/// Returns before the base preparation when no XML node is attached. Items are matched by
		/// their localized text, so changing those resource strings changes which items are
		/// affected.
		/// </summary>
		protected override void OnBeforeShowMenuInner ()
		{
			if (AttachedXmlNode == null) 
			{				
				Log.Write(Log.ll_low, "Current xml node is null");
				return;
			}
			
			base.OnBeforeShowMenuInner();
			
			foreach(MenuItem mi in m_cmNode.MenuItems)
			{
				if (mi.Text == ASResourceProvider.GetInstance().GetString("AS_RES_UploadToIMS"))
				{
					if (IsScopeIMS())
					{
						mi.Enabled = true;
					}
					else{
						mi.Enabled = false;
					}
				}				
				else if (mi.Text == ASResourceProvider.GetInstance().GetString("AS_RES_Copy"))
				{
					mi.Enabled = false;
				}
			}
		}
		/// <summary>
		/// The returned list holds, in order, Copy (Ctrl+C), Paste (Ctrl+V), a separator and
		/// Delete, and each click is routed to the matching handler.
		/// </summary>
		public override void GetInnerMenuItems (out ArrayList alMenuItems)	
		{
			MenuItem miSep, miPaste, miCopy;
			MenuItem miSep2, miDelete,miIMS;
			
			
			miSep = new MenuItem();
			miSep.Index = 0;
			miSep.Text = "-";
			
			miSep2 = new MenuItem();
			miSep2.Index = 0;
			miSep2.Text = "-";			
			
			miCopy = new MenuItem();
			miCopy.Text = m_csCopy;
			miCopy.Shortcut = Shortcut.CtrlC;
			miCopy.Click += new EventHandler(ConMenuCopyHandler);
			
			
			miPaste = new MenuItem();
			miPaste.Index = 0;
			miPaste.Text = m_csPaste;
			miPaste.Shortcut = Shortcut.CtrlV;
			miPaste.Click += new EventHandler(ConMenuPasteHandler);		
			
			miSep = new MenuItem();
			miSep.Text = "-";
			
			miDelete = new MenuItem();
			miDelete.Text = m_csDelete;
			miDelete.Click += new EventHandler(ConMenuDeleteHandler);
			
			
			miIMS = new MenuItem();
			miIMS.Text = ASResourceProvider.GetInstance().GetString("AS_RES_DeleteFromIMS");
			miIMS.Click += new EventHandler(ConMenuDelIMSHandler);
			alMenuItems = new ArrayList();
			alMenuItems.Add(miCopy);
			alMenuItems.Add(miPaste);
			
			alMenuItems.Add(miSep2);
			alMenuItems.Add(miDelete);
		}
		
		public int GetId(out string sId)
		{
			return GetId(AttachedXmlNode,out sId);
		
		}
		
		/// <summary>
		/// Takes the id from the first element at the path storage_template_id_value_pair/id under
		/// the node. Returns 1 on success, or 0 with sId left empty when the node or the id element
		/// is missing.
		/// </summary>
		protected virtual int GetId(XmlNode xn, out string sId)
		{
			sId = "";
			if (xn == null)
			{
				Log.Write(Log.ll_low, "XML Node passed is null");
				return 0;
			}
			
			XmlNode xnId = xn.SelectSingleNode("./storage_template_id_value_pair/id");
			if (xnId == null)
			{
				Log.Write(Log.ll_low, "Could not find the id node");
				return 0;
			}
			
			sId = xnId.InnerText;
			
			return 1;
			
		}
		
		public override int GetNodeText (out string sDisplayText)	
		{
			const string csNULL ="AS_RES_NoIdDefined";
			
			sDisplayText = "";
			string sId;
			
			int nRet = GetId(AttachedXmlNode, out sId);
			if (nRet != 1)
			{
				Log.Write(Log.ll_low, "GetId returned error with nRet="+nRet);
				return 0;
			}
			
			// Example: an id of "  " trims to empty and is shown as the localized no-id text in
			// brackets, while a missing id element makes the method return 0 instead.
			sDisplayText = sId.Trim();
			
			if (sDisplayText.Length ==0)
				sDisplayText = "[" + ASResourceProvider.GetInstance().GetString(csNULL) + "]";	
			
			return 1;
		}
		
		protected virtual void UploadDependentDataTypes()
		{
			return;
		}
		
		private void SetIsDeletedFlag(ref XmlNode xnIn, bool bValue)
		{
			if (xnIn == null)
			{
				Log.Write(Log.ll_low, "passed xml node is null");
				return;
				
			}
			// If the is_deleted attribute is absent, it is created through the node's owner
			// document and appended. It is then set to "1" for true and "0" for false.
			XmlAttribute xaAttr = (XmlAttribute)xnIn.SelectSingleNode("@is_deleted");
			if (xaAttr == null)
			{
				xaAttr = xnIn.OwnerDocument.CreateAttribute("is_deleted");
				xaAttr = xnIn.Attributes.Append (xaAttr);
			
			}
			if (bValue)
			{
				xaAttr.Value = "1";
			}
			else
			{
				xaAttr.Value = "0";
			}
		}
		
		private void ConMenuDelIMSHandler(object sender, System.EventArgs e)
		{
			
			if (AttachedXmlNode == null)
			{
				Log.Write(Log.ll_low, "current xml node is null");
				return;
			}
			
			
			XmlNode xnToSend;
			
			// The deep clone means origin removal and the deleted flag go only into the uploaded
			// XML. The attached node changes only after a successful upload, when its origin is
			// set to or_access_studio.
			xnToSend= AttachedXmlNode.CloneNode(true);
			
			
			DataUtils.RemoveNodeOriginType(ref xnToSend);
			
			SetIsDeletedFlag(ref xnToSend, true);
			
			SyncWrapper.SyncWrapperRet swr = SyncWrapper.GetInstance().UploadDataToIMS(xnToSend.OuterXml);
			if (swr != SyncWrapper.SyncWrapperRet.swr_ok)
			{
				UserMessages.DeleteFromIMSGenericFailure(AttachedXmlNode.Name);
				
				Log.Write(Log.ll_low, "Got error from SynWrapper = " + swr.ToString());
				return;
			}
			DataUtils.SetNodeOriginType(AttachedXmlNode, DataUtils.Origin.or_access_studio);
			
			UserMessages.DeleteFromIMSSuccess(AttachedXmlNode.Name);
			
		}
		public override void ConMenuDeleteHandler(object sender, System.EventArgs e)
		{
			DataUtils.Origin or;
			
			int nRet = DataUtils.GetNodeOriginType(AttachedXmlNode, out or);
		
			// An ok answer deletes from IMS and then locally, and the local delete runs whatever
			// the upload result. A no answer deletes only locally, and any other answer leaves the
			// node in place.
			if (or == DataUtils.Origin.or_ims)
			{
				UserMessages.UserMsgRet umr = UserMessages.DoDeleteFromIMS(AttachedXmlNode.Name);
				if (umr == UserMessages.UserMsgRet.umr_ok)
				{
					ConMenuDelIMSHandler(sender, e);
					base.ConMenuDeleteHandler(sender, e);
				}
				else if (umr ==UserMessages.UserMsgRet.umr_no)
				{
					base.ConMenuDeleteHandler(sender, e);
				}
				
			}else{
				
				base.ConMenuDeleteHandler(sender, e);
				
			}
			
			
		}	
		
	}
}
