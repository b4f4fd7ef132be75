using System.Windows.Forms;

namespace GalmeTia
{
    /// <summary>
    /// new menuitem with NodeInfo attached member
    /// </summary>
    public class MenuItemWithNodeInfo:MenuItem
    {
        /// <summary>
        /// This is null until AttachedNodeInfo is set. The setter stores the reference as given,
        /// with no check.
        /// </summary>
        private NormalNodeInfo m_niAttached;

        /// <summary>
        /// constructure
        /// </summary>
        public MenuItemWithNodeInfo():base()
        {

        }

        /// <summary>
        /// AttachedNodeInfo
        /// </summary>
        public NormalNodeInfo AttachedNodeInfo
        {
            get
            {
                return m_niAttached;
            }
            set
            {
                m_niAttached = value;
            }
        }
    }
}
