using System.Threading;
using GalmeTia;

namespace UIElementFinder.ElementFinder
{
	/// <summary>
	/// Highlights an element that a signature found: its outline flashes a few times, and a
	/// snapshot of it is kept as the signature's image. The plain outline toggle of the drag code
	/// is inherited (Highlight(CElement) without an image).
	/// </summary>
	public class CElementHighligter : global::ElementFinder.CElementHighligter
	{
		private const int FLASH_COUNT = 3;
		private const int FLASH_PAUSE_MS = 250;

		protected CElementHighligter()
		{
		}

		/// <summary>
		/// The snapshot is taken before the outline is drawn, so the image shows the element as it
		/// is. It replaces imageSignature, or clears it for an element that cannot be captured.
		/// </summary>
		public static void Highlight(CElement e, ref string imageSignature)
		{
			if (e == null)
				return;

			AsSnapshotUtility.PerformScreenCapture(e, ref imageSignature);
			for (int i = 0; i < FLASH_COUNT; i++)
			{
				// Each pair of calls draws the outline and takes it away again.
				Highlight(e);
				Thread.Sleep(FLASH_PAUSE_MS);
				Highlight(e);
				Thread.Sleep(FLASH_PAUSE_MS);
			}
		}
	}
}
