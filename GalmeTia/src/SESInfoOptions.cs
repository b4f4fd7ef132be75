/*
 * Maps three optional support sections, Term, HLLAPI and Java, between this panel's controls and
 * `ses_info_item` elements in an XML tree. LoadFormEditor sets each section's checkbox from
 * whether its item exists and fills the section's fields from it. SaveFormEditor needs a
 * `site_info` element. For each checked section it makes sure `sso_support_info/ses_info_items`
 * exists, then rebuilds the item through AddSupportInfoXML. For each unchecked section it deletes
 * the item, and at the end it drops `sso_support_info` if no items are left. The checkbox handlers
 * keep each section's dependent controls enabled only while the section is checked.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	public class SESInfoOptions : CollapsibleControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private GalmeTia.SingleSignatureControl sscTermWindow;
		private System.Windows.Forms.Label m_lblFontWidth;
		private System.Windows.Forms.Label m_lblTextOutPixel;
		private System.Windows.Forms.Label m_lblFontHeight;
		private System.Windows.Forms.Label m_lblDllRelativePath;
		private System.Windows.Forms.TextBox txtRelativePath;
		private System.Windows.Forms.CheckBox m_chkEnableTerm;
		private System.Windows.Forms.CheckBox m_chkEnableHLLAPI;
		private System.Windows.Forms.CheckBox m_chkEnableJava;
		private System.Windows.Forms.NumericUpDown nudHeight;
		private System.Windows.Forms.NumericUpDown nudWidth;
		private System.Windows.Forms.NumericUpDown nudPixel;
		private System.Windows.Forms.CheckBox m_chkEnableAppletInProcSupport;
		private System.Windows.Forms.CheckBox m_chkEnableStrictWebSignatureEval;

		public SESInfoOptions() : base() 
		{
			InitializeComponent();
		}

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			this.SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_ExtraSupportInformation"));
		}

		/// <summary>
		/// Setting `m_chkEnableTerm.Checked` in LoadFormEditor raises this handler only when the
		/// value actually changes. The eight Term controls then follow the checkbox.
		/// </summary>
		private void chkEnableTerm_CheckedChanged(object sender, System.EventArgs e)
		{
			this.sscTermWindow.Enabled = this.m_chkEnableTerm.Checked;
			this.nudWidth.Enabled = this.m_chkEnableTerm.Checked;
			this.nudHeight.Enabled = this.m_chkEnableTerm.Checked;
			this.nudPixel.Enabled = this.m_chkEnableTerm.Checked;
			this.label1.Enabled = this.m_chkEnableTerm.Checked;
			this.m_lblFontWidth.Enabled = this.m_chkEnableTerm.Checked;
			this.m_lblTextOutPixel.Enabled = this.m_chkEnableTerm.Checked;
			this.m_lblFontHeight.Enabled = this.m_chkEnableTerm.Checked;
		}

		private void chkEnableHLLAPI_CheckedChanged(object sender, System.EventArgs e)
		{
			this.txtRelativePath.Enabled = this.m_chkEnableHLLAPI.Checked;
			this.m_lblDllRelativePath.Enabled = this.m_chkEnableHLLAPI.Checked;
		}

		/// <summary>
		/// The node argument is ignored, and the three section checkboxes keep their state. Only
		/// the Term fields and the HLLAPI path are reset.
		/// </summary>
		public override void ClearFormEditor(System.Xml.XmlNode xn)
		{
			nudWidth.Value = 0;
			nudHeight.Value = 0;
			nudPixel.Value = 0;
			sscTermWindow.Signature = "";
			sscTermWindow.SetTypes(false, false, false, true, false, false);
			txtRelativePath.Clear();
		}
		
		/// <summary>
		/// A section's fields are only loaded when its item is present. A missing section leaves
		/// its fields holding whatever they held before. Always returns 1.
		/// </summary>
		public override int LoadFormEditor(System.Xml.XmlNode xnIn) 
		{
			System.Xml.XmlNode xnListNode;
			// Term support
			xnListNode = xnIn.SelectSingleNode("./descendant::ses_info_item/trm_ses_info_item");
			if (xnListNode == null)
			{
				// Turn off support for Term
				m_chkEnableTerm.Checked = false;
			}
			else
			{
				m_chkEnableTerm.Checked = true;
				this.LoadNumericUpDownWithXmlNode(this.nudPixel, xnListNode, "./first_text_pixel");
				this.LoadNumericUpDownWithXmlNode(this.nudHeight, xnListNode, "./font_height");
				this.LoadNumericUpDownWithXmlNode(this.nudWidth, xnListNode, "./font_width");
				this.LoadSignatureXmlNode(this.sscTermWindow, xnListNode, "./trm_wnd_signature");
			}

			// HLLAPI support
			xnListNode = xnIn.SelectSingleNode("./descendant::ses_info_item/hll_ses_info_item");
			if (xnListNode == null)
			{
				// Turn off support for HLLAPI
				m_chkEnableHLLAPI.Checked = false;
			}
			else
			{
				m_chkEnableHLLAPI.Checked = true;
				this.LoadTextBoxWithXmlNode(this.txtRelativePath, xnListNode, "./dll_rel_path");
			}

			// Java support
			xnListNode = xnIn.SelectSingleNode("./descendant::ses_info_item/java_ses_info_item");
			if (xnListNode == null)
			{
				// Turn off support for Java
				m_chkEnableJava.Checked = false;
			}
			else
			{
				// Checking Java runs m_chkEnableJava_CheckedChanged if the value changes, which
				// turns the applet checkbox on. The line below then overrides that from the XML,
				// so these two steps must stay in this order.
				m_chkEnableJava.Checked = true;
				// The heuristic is on only when the child holds exactly "1"; a missing child or
				// any other text clears the checkbox.
				System.Xml.XmlNode appletInProcSupport = xnListNode.SelectSingleNode("apply_jvm_processfinder_heuristic");
				m_chkEnableAppletInProcSupport.Checked = ((appletInProcSupport != null) && (appletInProcSupport.InnerText == "1"));
			}
			return 1;
		}

		/// <summary>
		/// Returns 0 without touching the tree when there is no `site_info` descendant. Otherwise
		/// it returns 1.
		/// </summary>
		public override int SaveFormEditor(System.Xml.XmlNode xnIn) 
		{
			System.Xml.XmlNode xnSiteInfoNode = xnIn.SelectSingleNode("./descendant::site_info");
			if (xnSiteInfoNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find the action name element under the 'site_info' element");
				return 0;			
			}
			// Term support
			if (m_chkEnableTerm.Checked)
			{
				// Get/Create the sso_support_info node
				System.Xml.XmlNode xnSSOSupportInfo;
				// AddSupportInfoXML appends under the first `ses_info_items` it finds and returns
				// null if there is none. That is why the container chain is created first in every
				// enabled branch.
				DataUtils.CheckAndAppendElement(xnSiteInfoNode, "sso_support_info", out xnSSOSupportInfo);
				System.Xml.XmlNode xnSESInfoItems;
				DataUtils.CheckAndAppendElement(xnSSOSupportInfo, "ses_info_items", out xnSESInfoItems);
				System.Xml.XmlNode xnTermNode;
				// The old `trm_ses_info_item` is deleted and a new empty one appended. The three
				// numbers and the signature are written into a fresh item, so stale children do
				// not survive.
				this.AddSupportInfoXML(ref xnIn, "trm_ses_info_item", out xnTermNode);
				SaveNumericUpDownWithXmlNode(nudPixel, xnTermNode, "./child::*", "first_text_pixel", "0");
				SaveNumericUpDownWithXmlNode(nudHeight, xnTermNode, "./child::*", "font_height", "");
				SaveNumericUpDownWithXmlNode(nudWidth, xnTermNode, "./child::*", "font_width", "");
				SaveSignatureXmlNode(sscTermWindow, xnTermNode, "./child::*", "trm_wnd_signature", "");
			}
			else
			{
				// The path climbs to `parent::ses_info_item`, so the whole wrapper goes, not just
				// the inner element.
				DeleteDescendant(xnIn, "./descendant::trm_ses_info_item/parent::ses_info_item");
			}

			// HLLAPI support.
			if (m_chkEnableHLLAPI.Checked)
			{
				// Get/Create the sso_support_info node
				System.Xml.XmlNode xnSSOSupportInfo;
				DataUtils.CheckAndAppendElement(xnSiteInfoNode, "sso_support_info", out xnSSOSupportInfo);
				System.Xml.XmlNode xnSESInfoItems;
				DataUtils.CheckAndAppendElement(xnSSOSupportInfo, "ses_info_items", out xnSESInfoItems);

				System.Xml.XmlNode xnHLLAPINode;
				this.AddSupportInfoXML(ref xnIn, "hll_ses_info_item", out xnHLLAPINode);
				SaveTextBoxWithXmlNode(txtRelativePath, xnHLLAPINode, "./child::*", "dll_rel_path", "");
			}
			else
			{
				DeleteDescendant(xnIn, "./descendant::hll_ses_info_item/parent::ses_info_item");
			}

			// Java Applet support.
			if (m_chkEnableJava.Checked)
			{
				// Get/Create the sso_support_info node
				System.Xml.XmlNode xnSSOSupportInfo;
				DataUtils.CheckAndAppendElement(xnSiteInfoNode, "sso_support_info", out xnSSOSupportInfo);
				System.Xml.XmlNode xnSESInfoItems;
				DataUtils.CheckAndAppendElement(xnSSOSupportInfo, "ses_info_items", out xnSESInfoItems);

				System.Xml.XmlNode xnJavaNode;
				this.AddSupportInfoXML(ref xnIn, "java_ses_info_item", out xnJavaNode);
				if (m_chkEnableAppletInProcSupport.Checked)
				{
					// xnJavaNode is what appending the fragment returned, the ses_info_item, and the
					// inner java_ses_info_item is looked up from it.
					System.Xml.XmlNode xnJavaSupportItem = xnJavaNode.SelectSingleNode("java_ses_info_item");
					System.Xml.XmlNode appletInProcSupport;
					DataUtils.CheckAndAppendElement(xnJavaSupportItem, "apply_jvm_processfinder_heuristic", out appletInProcSupport);
					appletInProcSupport.InnerText = "1";
				}
				else
				{
					DeleteDescendant(xnJavaNode, "apply_jvm_processfinder_heuristic");
				}
			}
			else
			{
				DeleteDescendant(xnIn, "./descendant::java_ses_info_item/parent::ses_info_item");
			}

			// Example: with all three boxes unchecked, every item is deleted and `ses_info_items`
			// has 0 child nodes, so `sso_support_info` is removed entirely. Any remaining child
			// node, including a comment or whitespace node, keeps it.
			System.Xml.XmlNode xnCheck = xnIn.SelectSingleNode("./descendant::ses_info_items");
			if ((xnCheck != null) && (xnCheck.ChildNodes.Count == 0))
			{
				DeleteChildNode(xnSiteInfoNode, "./sso_support_info");
			}
			return 1;
		}

		/// <summary>
		/// Replaces any existing `ses_info_item` that wraps `supportXMLName` anywhere below the
		/// node with an empty new one. The `ref` parameter is never reassigned. `xnNewNode` is
		/// whatever AppendChild returns, or null when no `ses_info_items` exists.
		/// </summary>
		private void AddSupportInfoXML(ref System.Xml.XmlNode xnInOut, string supportXMLName, out System.Xml.XmlNode xnNewNode)
		{			
			// Check if supportXMLName exists; if so we have to remove it to remove the garbage
			// and re-create the signature based on the current GUI state
			string removeXpath = "./descendant::" + supportXMLName + "/parent::ses_info_item";
			this.DeleteDescendant(xnInOut, removeXpath);

			// Append the new support item
			System.Xml.XmlDocumentFragment xdTermFrag = xnInOut.OwnerDocument.CreateDocumentFragment();
			// The element name is pasted into markup, so it must be a valid XML name or setting
			// InnerXml throws XmlException.
			xdTermFrag.InnerXml = "<ses_info_item><" + supportXMLName + "/></ses_info_item>";

			System.Xml.XmlNode xnSESInfoItems = xnInOut.SelectSingleNode("./descendant::ses_info_items");
			if (xnSESInfoItems != null)
			{
				xnNewNode = xnSESInfoItems.AppendChild(xdTermFrag);
				return;
			}
			
			xnNewNode = null;
		}

		/// <summary>
		/// Checking Java also checks the applet option. Unchecking Java clears and disables it.
		/// </summary>
		private void m_chkEnableJava_CheckedChanged(object sender, System.EventArgs e)
		{
			this.m_chkEnableAppletInProcSupport.Checked = m_chkEnableJava.Checked;
			this.m_chkEnableAppletInProcSupport.Enabled = m_chkEnableJava.Checked;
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

		/// <summary>
		/// Each SetChildIndex(…, 0) moves a control to the front of the z-order, so the last
		/// control listed ends up frontmost.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SESInfoOptions));
			this.label1 = new System.Windows.Forms.Label();
			this.sscTermWindow = new GalmeTia.SingleSignatureControl();
			this.m_lblFontWidth = new System.Windows.Forms.Label();
			this.m_lblTextOutPixel = new System.Windows.Forms.Label();
			this.m_lblFontHeight = new System.Windows.Forms.Label();
			this.m_lblDllRelativePath = new System.Windows.Forms.Label();
			this.txtRelativePath = new System.Windows.Forms.TextBox();
			this.m_chkEnableTerm = new System.Windows.Forms.CheckBox();
			this.m_chkEnableHLLAPI = new System.Windows.Forms.CheckBox();
			this.m_chkEnableJava = new System.Windows.Forms.CheckBox();
			this.nudHeight = new System.Windows.Forms.NumericUpDown();
			this.nudWidth = new System.Windows.Forms.NumericUpDown();
			this.nudPixel = new System.Windows.Forms.NumericUpDown();
			this.m_chkEnableAppletInProcSupport = new System.Windows.Forms.CheckBox();
			this.m_chkEnableStrictWebSignatureEval = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPixel)).BeginInit();
			this.SuspendLayout();
			// 
			// m_gbLine
			// 
			resources.ApplyResources(this.m_gbLine, "m_gbLine");
			// 
			// m_llTopTextLine
			// 
			resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
			// 
			// m_pbCollapsed
			// 
			resources.ApplyResources(this.m_pbCollapsed, "m_pbCollapsed");
			// 
			// m_pbExpanded
			// 
			resources.ApplyResources(this.m_pbExpanded, "m_pbExpanded");
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// sscTermWindow
			// 
			resources.ApplyResources(this.sscTermWindow, "sscTermWindow");
			this.sscTermWindow.FlipForBidi = true;
			this.sscTermWindow.HasBeenFlipped = false;
			this.sscTermWindow.ImageSignature = null;
			this.sscTermWindow.ModalOnRootWnd = false;
			this.sscTermWindow.Name = "sscTermWindow";
			this.sscTermWindow.Signature = "";
			this.sscTermWindow.Tag = "ct_trm_wnd_signature";
			// 
			// m_lblFontWidth
			// 
			resources.ApplyResources(this.m_lblFontWidth, "m_lblFontWidth");
			this.m_lblFontWidth.Name = "m_lblFontWidth";
			// 
			// m_lblTextOutPixel
			// 
			resources.ApplyResources(this.m_lblTextOutPixel, "m_lblTextOutPixel");
			this.m_lblTextOutPixel.Name = "m_lblTextOutPixel";
			// 
			// m_lblFontHeight
			// 
			resources.ApplyResources(this.m_lblFontHeight, "m_lblFontHeight");
			this.m_lblFontHeight.Name = "m_lblFontHeight";
			// 
			// m_lblDllRelativePath
			// 
			resources.ApplyResources(this.m_lblDllRelativePath, "m_lblDllRelativePath");
			this.m_lblDllRelativePath.Name = "m_lblDllRelativePath";
			// 
			// txtRelativePath
			// 
			resources.ApplyResources(this.txtRelativePath, "txtRelativePath");
			this.txtRelativePath.Name = "txtRelativePath";
			this.txtRelativePath.Tag = "ct_dll_relative_path";
			// 
			// m_chkEnableTerm
			// 
			resources.ApplyResources(this.m_chkEnableTerm, "m_chkEnableTerm");
			this.m_chkEnableTerm.Name = "m_chkEnableTerm";
			this.m_chkEnableTerm.Tag = "ct_enable_term_support";
			this.m_chkEnableTerm.UseVisualStyleBackColor = true;
			this.m_chkEnableTerm.CheckedChanged += new System.EventHandler(this.chkEnableTerm_CheckedChanged);
			// 
			// m_chkEnableHLLAPI
			// 
			resources.ApplyResources(this.m_chkEnableHLLAPI, "m_chkEnableHLLAPI");
			this.m_chkEnableHLLAPI.Name = "m_chkEnableHLLAPI";
			this.m_chkEnableHLLAPI.Tag = "ct_enable_hllapi_support";
			this.m_chkEnableHLLAPI.UseVisualStyleBackColor = true;
			this.m_chkEnableHLLAPI.CheckedChanged += new System.EventHandler(this.chkEnableHLLAPI_CheckedChanged);
			// 
			// m_chkEnableJava
			// 
			resources.ApplyResources(this.m_chkEnableJava, "m_chkEnableJava");
			this.m_chkEnableJava.Name = "m_chkEnableJava";
			this.m_chkEnableJava.Tag = "ct_enable_java_support";
			this.m_chkEnableJava.UseVisualStyleBackColor = true;
			this.m_chkEnableJava.CheckedChanged += new System.EventHandler(this.m_chkEnableJava_CheckedChanged);
			// 
			// nudHeight
			// 
			resources.ApplyResources(this.nudHeight, "nudHeight");
			this.nudHeight.Name = "nudHeight";
			this.nudHeight.Tag = "ct_font_height";
			// 
			// nudWidth
			// 
			resources.ApplyResources(this.nudWidth, "nudWidth");
			this.nudWidth.Name = "nudWidth";
			this.nudWidth.Tag = "ct_font_width";
			// 
			// nudPixel
			// 
			resources.ApplyResources(this.nudPixel, "nudPixel");
			this.nudPixel.Name = "nudPixel";
			this.nudPixel.Tag = "ct_first_text_out_pixel";
			// 
			// m_chkEnableAppletInProcSupport
			// 
			resources.ApplyResources(this.m_chkEnableAppletInProcSupport, "m_chkEnableAppletInProcSupport");
			this.m_chkEnableAppletInProcSupport.Name = "m_chkEnableAppletInProcSupport";
			this.m_chkEnableAppletInProcSupport.UseVisualStyleBackColor = true;
			// 
			// m_chkEnableStrictWebSignatureEval
			// 
			resources.ApplyResources(this.m_chkEnableStrictWebSignatureEval, "m_chkEnableStrictWebSignatureEval");
			this.m_chkEnableStrictWebSignatureEval.Name = "m_chkEnableStrictWebSignatureEval";
			this.m_chkEnableStrictWebSignatureEval.UseVisualStyleBackColor = true;
			// 
			// SESInfoOptions
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.m_chkEnableStrictWebSignatureEval);
			this.Controls.Add(this.m_chkEnableAppletInProcSupport);
			this.Controls.Add(this.nudPixel);
			this.Controls.Add(this.nudWidth);
			this.Controls.Add(this.nudHeight);
			this.Controls.Add(this.m_chkEnableJava);
			this.Controls.Add(this.m_chkEnableHLLAPI);
			this.Controls.Add(this.m_chkEnableTerm);
			this.Controls.Add(this.m_lblDllRelativePath);
			this.Controls.Add(this.txtRelativePath);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.sscTermWindow);
			this.Controls.Add(this.m_lblFontWidth);
			this.Controls.Add(this.m_lblTextOutPixel);
			this.Controls.Add(this.m_lblFontHeight);
			this.Name = "SESInfoOptions";
			resources.ApplyResources(this, "$this");
			this.Controls.SetChildIndex(this.m_lblFontHeight, 0);
			this.Controls.SetChildIndex(this.m_lblTextOutPixel, 0);
			this.Controls.SetChildIndex(this.m_lblFontWidth, 0);
			this.Controls.SetChildIndex(this.sscTermWindow, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.txtRelativePath, 0);
			this.Controls.SetChildIndex(this.m_lblDllRelativePath, 0);
			this.Controls.SetChildIndex(this.m_chkEnableTerm, 0);
			this.Controls.SetChildIndex(this.m_gbLine, 0);
			this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
			this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
			this.Controls.SetChildIndex(this.m_pbExpanded, 0);
			this.Controls.SetChildIndex(this.m_chkEnableHLLAPI, 0);
			this.Controls.SetChildIndex(this.m_chkEnableJava, 0);
			this.Controls.SetChildIndex(this.nudHeight, 0);
			this.Controls.SetChildIndex(this.nudWidth, 0);
			this.Controls.SetChildIndex(this.nudPixel, 0);
			this.Controls.SetChildIndex(this.m_chkEnableAppletInProcSupport, 0);
			this.Controls.SetChildIndex(this.m_chkEnableStrictWebSignatureEval, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPixel)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
