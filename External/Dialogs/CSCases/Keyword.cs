/*
 * Holds string constants for case fields such as subject, status and priority, where each value
 * equals its constant's name. The class has no other members, and its constructor does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Valraria.External.Dialogs.CSCases
{
	public class Keyword
	{
		public const string Subject 	    = "Subject";
		public const string Description     = "Description";
		public const string CaseNumber      = "CaseNumber";
		public const string Status		    = "Status";
		public const string Priority	    = "Priority";
		public const string Severity        = "Severity";
		public const string Type			= "Type";
		public const string Product		    =  "Product";
		public const string Category        = "Category";
		public Keyword()
		{

		}
	}
}
