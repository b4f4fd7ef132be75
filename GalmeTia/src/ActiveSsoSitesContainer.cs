namespace GalmeTia {
	/// <summary>
	/// Summary description for ActiveSsoSitesContainer.
	/// </summary>
	public abstract class 
			ActiveSsoSitesContainer {

		/// <summary>
		/// The class is abstract and declares no members, so only derived types can be created.
		/// </summary>
		public ActiveSsoSitesContainer() {
		}
	}
}
