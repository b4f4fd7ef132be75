using System.Windows.Forms ;

namespace GalmeTia
{
	/// <summary>
	/// Pairs a unit's id with its log pane and tab page; the constructor stores all three as given,
	/// without checking for null.
	/// </summary>
	public class UnitLogDisplayObject
	{
		//Private data to keep track of the 
		//RealTimeLogsPane for the Unit and the tab page
		//that represents this unit
		private RealTimeLogsPane m_rtlp;
		private TabPage m_tabPage;
		private uint m_ID;

		public UnitLogDisplayObject(uint ID, RealTimeLogsPane rtlp, TabPage tp)
		{
			m_ID = ID;
			m_rtlp = rtlp;
			m_tabPage = tp;
		}

		public uint ID
		{
			get { return m_ID; }
			set { m_ID = value; }
		}

		public RealTimeLogsPane RealTimeLogsPaneObject
		{
			get { return m_rtlp; }
			set { m_rtlp = value; }
		}

		public TabPage Tab
		{
			get { return m_tabPage; }
			set { m_tabPage = value; }
		}
	}
}
