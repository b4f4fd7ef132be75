using System;

namespace GalmeTia.TemplateSupport.WndWeb
{
	/// <summary>
	/// Event data for screen add/edit/delete. The action defaults to newprof when none is given.
	/// </summary>
	public class MultScreenEventArgs : EventArgs
	{
		private bool is_generic_screen = false;
		/// <summary>
		/// Get current screen index from list view
		/// NEVER use this if ActionType == newprof
		/// because current list is in use
		/// </summary>
		public int ScrIndex
		{
			// Returns -1 when built from an action alone.
			get
			{
				return selectedIndex;
			}
		}
		public bool IsGenericScreen 
		{ 
			get
			{
				return is_generic_screen;
			}
			set
			{
				is_generic_screen = value;
			}
		}
		private int selectedIndex = -1;
		/// <summary>
		/// The field name shadows the enum type. Inside this class, ActionType.add still resolves
		/// to the enum member, because the field's type is ActionType.
		/// </summary>
		private ActionType ActionType = ActionType.newprof;
		public MultScreenEventArgs(int screenIndex)
		{
			selectedIndex = screenIndex;
		}
		public MultScreenEventArgs(int screenIndex, ActionType act)
		{
			selectedIndex = screenIndex;
			ActionType = act;
		}
		public MultScreenEventArgs(ActionType act)
		{
			ActionType = act;
		}
		public bool IsActionAdd()
		{
			return (ActionType == ActionType.add);
		}
		public bool IsActionEdit()
		{
			return (ActionType == ActionType.edit);
		}
		public bool IsActionDel()
		{
			return (ActionType == ActionType.delete);
		}

	}
} // namespace
