using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Root of the property panes and their sections: keeps the XML node the pane shows and loads
	/// the localized texts once the pane is first shown.
	/// </summary>
	public class BasePane : BidiControl
	{
		/// <summary>
		/// The node the pane currently edits; null until a node is handed in.
		/// </summary>
		protected XmlNode m_xnCurrent = null;

		/// <summary>
		/// Set once LoadLocalizedResources has run, so showing the pane again does not redo it.
		/// </summary>
		private bool m_bLocalizedResourcesLoaded = false;

		public BasePane()
		{
		}

		/// <summary>
		/// The node the pane currently edits (the same node as m_xnCurrent).
		/// </summary>
		[Browsable(false)]
		public XmlNode CurrentNode
		{
			get { return m_xnCurrent; }
			set { m_xnCurrent = value; }
		}

		/// <summary>
		/// Sets the localized texts of the pane. Overrides call the base first and then set their
		/// own texts; it runs once, when the pane is first loaded, so the whole chain of
		/// constructors has built the controls by then.
		/// </summary>
		protected virtual void LoadLocalizedResources()
		{
		}

		protected override void OnLoad(EventArgs e)
		{
			if (!m_bLocalizedResourcesLoaded && !DesignMode)
			{
				m_bLocalizedResourcesLoaded = true;
				LoadLocalizedResources();
			}
			base.OnLoad(e);
		}
	}
}
