namespace GalmeTia
{
	/// <summary>
	/// A subject that only keeps the data sent by Update and shows it when asked to.
	/// </summary>
	public interface IRefreshSupport
	{
		/// <summary>
		/// Shows the data last given to Update.
		/// </summary>
		void RefreshNow();
	}
}
