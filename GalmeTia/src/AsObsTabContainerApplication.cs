/*
 * Puts the designer-built form editor into the first tab slot and registers this container as its
 * observer. The read-only view signature is one fixed entry, "applications".
 */
using System.Collections;
using System.Windows.Forms;

namespace GalmeTia
{
	public partial class AsObsTabContainerApplication : AsObsTabContainer
	{
		public AsObsTabContainerApplication()
		{
			InitializeComponent();

			//set tab items
			m_dTabContents[0] = m_asFormEditorApplication;
			m_asFormEditorApplication.SetObserver(this);
		}

		public override void GetReadOnlyViewSig(out ArrayList arlOut)
		{
			arlOut = new ArrayList();
			arlOut.Add("applications");
		}
	}
}
