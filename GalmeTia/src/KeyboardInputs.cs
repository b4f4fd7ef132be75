using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Section of a keyboard-input action for its keys. The keys are added and edited in the tree
	/// (keyboard_inputs node); the section shows how many the action has.
	/// </summary>
	public class KeyboardInputs : CollapsibleControl
	{
		public KeyboardInputs()
		{
			InitializeComponent();
		}

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_Keys"));
		}

		/// <summary>
		/// The title is followed by the number of keys, e.g. "Keys (2)".
		/// </summary>
		protected override string GetTopTextLineDisplayText()
		{
			return base.GetTopTextLineDisplayText() + " (" + ChildItemCount + ")";
		}

		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			return 1;
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			ChildItemCount = 0;
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			ChildItemCount = xnIn.SelectNodes("./child::*/keyboard_inputs/keyboard_input").Count;
			return 1;
		}

		/// <summary>
		/// Nothing to write: the keys are changed in the tree only.
		/// </summary>
		public override int SaveFormEditor(XmlNode xnIn)
		{
			return 1;
		}

		#region Generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeyboardInputs));
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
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
			// KeyboardInputs
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Name = "KeyboardInputs";
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
