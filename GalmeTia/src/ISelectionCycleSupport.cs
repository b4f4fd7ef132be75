namespace GalmeTia
{
	/// <summary>
	/// An item of the state engine graph that can move the selection on to its siblings.
	/// </summary>
	public interface ISelectionCycleSupport
	{
		void SelectPreviousItemOfSameType();

		void SelectNextItemOfSameType();

		void SelectNextItem();

		void SelectPreviousItem();
	}
}
