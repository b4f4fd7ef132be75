using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;

namespace GalmeTia
{
	/// <summary>
	/// Panel for setting a window control's visibility, which adds a visible or invisible choice to
	/// the signature and options.
	/// </summary>
	public class UC_wnd_set_visibility_action : GalmeTia.UC_base_action_with_autologon_check_and_sig
	{
		private System.Windows.Forms.Label m_lblSignature;
		private System.Windows.Forms.Label m_lblVisibility;
		private VisibleInvisibleComboBox visibleInvisibleComboBox1;
		private AdvancedOptionsWithAutoLogonCheck advancedOptionsWithAutoLogonCheck1;
		private System.ComponentModel.Container components = null;

		public UC_wnd_set_visibility_action()
		{
			InitializeComponent();
			this.singleSignatureControl1.SetTypes(false, false, false, true, false, false);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		public override void ClearFormEditor(XmlNode xn)
		{
			// A cleared panel falls back to "0", which matches the default used on load.
			this.visibleInvisibleComboBox1.DefaultItem = "0";
			this.visibleInvisibleComboBox1.RefreshView();
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// The value is read from a set_visible element under any child, and "0" is used when
			// that element is absent.
			LoadBaseDropListWithXmlNode(this.visibleInvisibleComboBox1, xnIn, "./child::*/set_visible", "0");
			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// The value is saved as set_visible, and this name must match the path used in
			// LoadFormEditor.
			SaveBaseDropListWithXmlElem(this.visibleInvisibleComboBox1, xnIn, "./child::*", "set_visible");			
			return base.SaveFormEditor(xnIn);
		}


		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_set_visibility_action));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.m_lblVisibility = new System.Windows.Forms.Label();
			this.visibleInvisibleComboBox1 = new VisibleInvisibleComboBox();
			this.advancedOptionsWithAutoLogonCheck1 = new AdvancedOptionsWithAutoLogonCheck();
			this.SuspendLayout();
			// 
			// singleSignatureControl1
			// 
			resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
			// 
			// m_lblSignature
			// 
			resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
			this.m_lblSignature.Name = "m_lblSignature";
			// 
			// m_lblVisibility
			// 
			resources.ApplyResources(this.m_lblVisibility, "m_lblVisibility");
			this.m_lblVisibility.Name = "m_lblVisibility";
			// 
			// visibleInvisibleComboBox1
			// 
			this.visibleInvisibleComboBox1.DefaultItem = "";
			this.visibleInvisibleComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.visibleInvisibleComboBox1, "visibleInvisibleComboBox1");
			this.visibleInvisibleComboBox1.Name = "visibleInvisibleComboBox1";
			this.visibleInvisibleComboBox1.SelectedItem = "";
			this.visibleInvisibleComboBox1.Tag = "ct_is_visible";
			// 
			// advancedOptionsWithAutoLogonCheck1
			// 
			this.advancedOptionsWithAutoLogonCheck1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsWithAutoLogonCheck1, "advancedOptionsWithAutoLogonCheck1");
			this.advancedOptionsWithAutoLogonCheck1.Name = "advancedOptionsWithAutoLogonCheck1";
			this.advancedOptionsWithAutoLogonCheck1.Tag = "pn_wnd_set_visibility_action";
			// 
			// UC_wnd_set_visibility_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.advancedOptionsWithAutoLogonCheck1);
			this.Controls.Add(this.visibleInvisibleComboBox1);
			this.Controls.Add(this.m_lblVisibility);
			this.Controls.Add(this.m_lblSignature);
			this.DescriptionTopLocation = 144;
			this.Name = "UC_wnd_set_visibility_action";
			this.Tag = "pn_wnd_set_visibility_action";
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.Controls.SetChildIndex(this.m_lblSignature, 0);
			this.Controls.SetChildIndex(this.m_lblVisibility, 0);
			this.Controls.SetChildIndex(this.visibleInvisibleComboBox1, 0);
			this.Controls.SetChildIndex(this.advancedOptionsWithAutoLogonCheck1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
