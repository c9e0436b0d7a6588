namespace RenvaZa
{
	public partial class Storage
	{
		/// <summary>
		/// The hotlist's search text, kept where the activity lists read it (HotlistSearchText).
		/// </summary>
		public string TextFilter
		{
			get
			{
				return Session["HotlistSearchText"] as string;
			}
			set
			{
				Session.Add("HotlistSearchText", value);
			}
		}
	}
}
