/*
 * Edits the list of `site_signature` strings kept under
 * `storage_template_id_value_pair/value/site_signatures`. CheckAndNormalizeXml creates the
 * `site_signatures` container, and SaveFormEditor returns 0 without it, so normalization must run
 * before saving. LoadFormEditor fills the list and deletes duplicate entries from the XML as it
 * goes. SaveFormEditor rewrites the container from the list. The Add and Edit buttons get their
 * text from a Signatures dialog.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia 
{
	public class SignatureListBox : BasePaneWithXMLEditUI
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button m_btnAdd;
		private System.Windows.Forms.Button m_btnEdit;
		private System.Windows.Forms.Button m_btnRemove;
		
		public SignatureListBox()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A dialog returning an empty string adds nothing. Edit and Remove are enabled either way.
		/// </summary>
		private void buttonPlus_Click(object sender, System.EventArgs e)
		{
			Signatures sig = new Signatures("", true);
			sig.ShowDialog();
			if (sig.GetSignature().Length > 0)
			{
				listBox1.Items.Add(sig.GetSignature());
			}
			m_btnEdit.Enabled = true;
			m_btnRemove.Enabled = true;
		}
		
		/// <summary>
		/// Unlike Add, the dialog's result is stored without a length check, so an empty result
		/// replaces the selected entry with an empty string.
		/// </summary>
		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			if (listBox1.SelectedItem == null)
			{
				OKMessageBox.Show(
					ASResourceProvider.GetInstance().GetString("AS_RES_PleaseSelectEntry"), 
					ASResourceProvider.GetInstance().GetString("AS_RES_InvalidChoice"));
				return;
			}
			Signatures sig = new Signatures(listBox1.SelectedItem.ToString(), true);
			sig.ShowDialog();
			listBox1.Items[listBox1.SelectedIndex] = sig.GetSignature();
		}

		/// <summary>
		/// Example: removing index 2 of 4 selects index 1. Removing index 0 of 3 selects the new
		/// last item, index 1. Removing the only item sets SelectedIndex to -1, which clears the
		/// selection.
		/// </summary>
		private void buttonMinus_Click(object sender, System.EventArgs e)
		{
			if (listBox1.SelectedIndex < 0)
			{
				OKMessageBox.Show(
					ASResourceProvider.GetInstance().GetString("AS_RES_PleaseSelectEntry"), 
					ASResourceProvider.GetInstance().GetString("AS_RES_InvalidChoice"));
				return;
			}
			int selIndex = listBox1.SelectedIndex;
			listBox1.Items.RemoveAt(selIndex);
			
			// Switch selection
			if (selIndex > 0)
			{
				listBox1.SelectedIndex = selIndex - 1;
			}
			else
			{
				listBox1.SelectedIndex = listBox1.Items.Count - 1;
			}

			// Disable buttons if the list is now empty
			if (listBox1.Items.Count < 1)
			{
				m_btnEdit.Enabled = false;
				m_btnRemove.Enabled = false;
			}
		}

		// INPUT: XmlElement
		// Ensures a <site_signatures> element exists
		// under the "storage_template_id_value_pair/value" element
		override public int CheckAndNormalizeXml(System.Xml.XmlNode xnIn)
		{
			System.Xml.XmlNode xnActionTemplateValueNode = xnIn.SelectSingleNode("./storage_template_id_value_pair/value");
			if (xnActionTemplateValueNode == null) 
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find the action name element under the 'value' element");
				return 0;
			}
			System.Xml.XmlNode xnSiteSigs;
            DataUtils.CheckAndAppendElement(xnActionTemplateValueNode, "site_signatures", out xnSiteSigs);
			return 1;
		}

		public override void ClearFormEditor(System.Xml.XmlNode xn)
		{
			listBox1.Items.Clear();
		}
		
		public override int LoadFormEditor(System.Xml.XmlNode xn)
		{
			System.Xml.XmlNodeList xnActionSigs = xn.SelectNodes("./storage_template_id_value_pair/value/site_signatures/site_signature");
			listBox1.Items.Clear();
			// Duplicate check is against items already listed. For XML texts "a", "b", "a" the
			// list becomes a, b and the third element is removed from the document, so loading
			// changes the XML.
			foreach (System.Xml.XmlNode xnSig in xnActionSigs)
			{
				if (this.checkForDuplicate(xnSig.InnerText))
				{
					xnSig.ParentNode.RemoveChild(xnSig);
				}
				else
				{
					listBox1.Items.Add(xnSig.InnerText);
				}
			}
			if (listBox1.Items.Count > 0)
			{
				listBox1.SelectedIndex = 0;
				m_btnEdit.Enabled = true;
				m_btnRemove.Enabled = true;
			}
			else
			{
				m_btnEdit.Enabled = false;
				m_btnRemove.Enabled = false;
			}

			return 1;
		}

		/// <summary>
		/// Linear scan using `==`, an exact ordinal, case-sensitive comparison. " a" and "a"
		/// therefore count as different.
		/// </summary>
		private bool checkForDuplicate(string strSig)
		{
			for(int i=0; i<this.listBox1.Items.Count; i++)
			{
				if (listBox1.Items[i].ToString() == strSig)
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// RemoveAll strips all children and attributes of `site_signatures` before rewriting. Each
		/// text is trimmed on save though not on load, so " a" and "a" can both load and then save
		/// as "a" twice.
		/// </summary>
		public override int SaveFormEditor(System.Xml.XmlNode xnIn)
		{
			System.Xml.XmlNode xnSiteSigs = xnIn.SelectSingleNode("./storage_template_id_value_pair/value/site_signatures");
			if (xnSiteSigs == null)
			{
				return 0;
			}
			xnSiteSigs.RemoveAll();
			for (int i=0; i < this.listBox1.Items.Count; i++)
			{
				System.Xml.XmlElement xeSig;
				xeSig = xnSiteSigs.OwnerDocument.CreateElement("site_signature");
				xeSig.InnerText = listBox1.Items[i].ToString().Trim();
				xnSiteSigs.AppendChild(xeSig);
			}
			return 1;
		}

		#region Component Designer generated code
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignatureListBox));
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.m_btnAdd = new System.Windows.Forms.Button();
			this.m_btnEdit = new System.Windows.Forms.Button();
			this.m_btnRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			resources.ApplyResources(this.listBox1, "listBox1");
			this.listBox1.Name = "listBox1";
			this.listBox1.Tag = "ct_sso_site_signatures";
			// 
			// m_btnAdd
			// 
			resources.ApplyResources(this.m_btnAdd, "m_btnAdd");
			this.m_btnAdd.Name = "m_btnAdd";
			this.m_btnAdd.Click += new System.EventHandler(this.buttonPlus_Click);
			// 
			// m_btnEdit
			// 
			resources.ApplyResources(this.m_btnEdit, "m_btnEdit");
			this.m_btnEdit.Name = "m_btnEdit";
			this.m_btnEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// m_btnRemove
			// 
			resources.ApplyResources(this.m_btnRemove, "m_btnRemove");
			this.m_btnRemove.Name = "m_btnRemove";
			this.m_btnRemove.Click += new System.EventHandler(this.buttonMinus_Click);
			// 
			// SignatureListBox
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.m_btnRemove);
			this.Controls.Add(this.m_btnEdit);
			this.Controls.Add(this.m_btnAdd);
			this.Controls.Add(this.listBox1);
			this.Name = "SignatureListBox";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
