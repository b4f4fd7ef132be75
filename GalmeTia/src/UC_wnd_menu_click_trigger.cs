/*
 * Edits a menu-click trigger whose menu path is held in one text box; this class moves that path
 * to and from the XML, and the base class handles the remaining fields.
 */
#pragma warning disable
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	public partial class UC_wnd_menu_click_trigger : UC_base_trigger_with_signature
	{
		private System.ComponentModel.Container components = null;

		public UC_wnd_menu_click_trigger():base()
		{
			InitializeComponent();

			this.SignatureControl.SetTypes(false, false, false, true, false, false);
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			base.ClearFormEditor(xn);

			textBox1.Clear();
		}

		public override Int32 LoadFormEditor(XmlNode xnIn)
		{
			// Reads the menu_path element under a child of the node before the base class loads
			// its own fields.
			this.LoadTextBoxWithXmlNode(textBox1, xnIn, "child::*/menu_path");

			return(base.LoadFormEditor(xnIn));
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			this.SaveTextBoxWithXmlNode(textBox1, xnIn, "child::*", "menu_path", null);

			return(base.SaveFormEditor(xnIn));
		}
	}
}
#pragma warning restore
