/*
 * Builds the rows of mobile action lists: ActionItem creates list items for plain text, separators
 * and indented entries, and ActionItemValue holds the item values that tag each row with the
 * action it stands for.
 */
namespace Valraria.Wireless.DetailsOutput
{
    public class ActionItem : System.Web.UI.MobileControls.MobileListItem
    {
        /// <summary>
        /// Text-only row: the value None marks it as carrying no action.
        /// </summary>
        public ActionItem(string sText ) : base(sText, ActionItemValue.None)
        {
		}

        /// <summary>
        /// Separator row: the dash line is the text and None is the value.
        /// </summary>
        public ActionItem() : base(ActionItemValue.Separator, ActionItemValue.None)
        {
		}

        public ActionItem( string sText, string sValue ) : base(sText, sValue)
        {
        }

        /// <summary>
        /// The base constructor has already set Text, so only the display text gains the indent;
        /// the value stays unindented.
        /// </summary>
        public ActionItem( string sText, string sValue, bool Indented ) : base(sText, sValue)
        {
			if (Indented)
			{
			  Text = ActionItemValue.Indent + sText;
			}
		}
    }

	/// <summary>
	/// All possible view actions.
	/// </summary>
	public class ActionItemValue
	{
		/// <summary>
		/// Value for rows that carry no action, used by the text-only and separator constructors.
		/// </summary>
		public const string None = "-none-";
		public const string Separator = "------------------";
		/// <summary>
		/// Six non-breaking spaces, which HTML rendering keeps at the start of a line where
		/// ordinary spaces would be collapsed.
		/// </summary>
		public const string Indent = "\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0";

		public const string ViewAbEntry = "ViewABENTRY";
		public const string ViewAppointments = "ViewAPPTS";
		public const string ViewNotes = "ViewNOTES";
		public const string ViewDocuments = "ViewDOCUMENTS";
		public const string ViewCSCases = "ViewCSCASES";
		public const string ViewOpportunities = "ViewOPPTS";
		public const string ViewTasks = "ViewTASKS";
		public const string ViewUDFs = "ViewUDFS";

		public const string ViewDaily = "ViewDaily";
		public const string ViewWeekly = "ViewWeekly";		

		public const string EditContact = "EditContact";
		public const string EditProducts = "EditProducts";
		public const string EditCategories = "EditCategories";

		public const string AddCSCase = "AddCSCASE";
		public const string AddAppointment = "AddAPPT";
		public const string AddNote = "AddNOTE";
		public const string AddOpportunity = "AddOPPTY";
		public const string AddTask = "AddTASK";
		public const string AddContact = "AddCONTACT";
		public const string Modify = "MODIFY";
		public const string Delete = "DELETE";
		
		// for cases
		public const string AssignCase = "AssignCase";
		public const string EscalateCase = "EscalateCase";
		public const string ResolveCase = "ResolveCase";
		
		public const string AddToFavoriteList   = "AddToFavoriteList";
		public const string RemoveFromFavoriteList   = "RemoveFromFavoriteList";
		public const string ShowAllUnfinishedTasks = "ShowAllUnfinishedTasks";
		public const string NoteType = "NoteType";
		public const string DocCategory = "DocCategory";
		public const string UDF = "UDF";

		// for documents
		public const string DocType = "DocType";
		public const string DocSize = "DocSize";
		public const string DocAge = "DocAge";
		public const string DrawMap = "DrawMap";
		public const string SearchFileName = "SearchFileName";
		public const string SearchAuthor = "SearchAuthor";
		public const string SearchCreationDate = "SearchCreationDate";
		public const string SearchLastModifiedDate = "SearchLastModifiedDate";
		public const string EmailDocument = "EmailDocument";
		public const string EmailDocuments = "EmailDocuments";

		public ActionItemValue()
		{
		}
	}
}
