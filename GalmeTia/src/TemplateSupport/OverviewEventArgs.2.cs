using System;
namespace TemplateSupport {

	/// <summary>
	/// Defines a simple event signature to handle interaction with the
	///  overview functionality.  This object is initialized with the type of
	///  overview manipulation that is being implemented, the action the user
	///  has requested.
	/// </summary>
	public class OverviewEventArgs : EventArgs {
        /// <summary>
        /// Set once in the constructor; the action cannot change after the event is raised.
        /// </summary>
        ActionType                   m_actionType;

		public ActionType ActType                      {
			get { return m_actionType; }
		}

		// Constructors
		public OverviewEventArgs(ActionType at) {
			m_actionType      = at;
		}
	}
}
