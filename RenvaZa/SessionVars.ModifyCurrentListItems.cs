namespace RenvaZa
{
	public partial class SessionVars
	{
		/// <summary>
		/// The choices of a search dialog's "modify current list" options, by their index (the
		/// index GetPreviouslySelectedMCLItemIndex keeps; Replace when none is kept).
		/// </summary>
		public enum ModifyCurrentListItems
		{
			Add = 0,
			Narrow = 1,
			Replace = 2
		}
	}
}
