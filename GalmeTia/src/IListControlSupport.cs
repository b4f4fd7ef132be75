namespace GalmeTia
{
	/// <summary>
	/// A list pane whose selected items the main window's toolbar can delete, save to a file or
	/// upload to the IMS server.
	/// </summary>
	public interface IListControlSupport
	{
		void DeleteSelected();

		void UploadSelectedToIMS();

		void SaveSelectedToFile();
	}
}
