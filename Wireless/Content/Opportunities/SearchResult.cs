/*
 * Wraps an opportunity list as an ArrayList of OpportunityRow objects, one per opportunity, in
 * list order.
 */
using Valraria.Data;

namespace Valraria.Wireless.Content.Opportunities
{
	public class SearchResult
	{
		
		private OpportunityList list;
		public System.Collections.ArrayList Rows;

		public bool IsEmpty;


		public SearchResult(OpportunityList oppList)
		{
			
			// For an empty list IsEmpty stays true, and Rows and list stay null.
			IsEmpty = true;
			if(oppList.Count > 0)
			{
				IsEmpty = false;
				Rows = new System.Collections.ArrayList(oppList.Count + 1);
				list = oppList;
				ConvertListToRows();
			}
		}

		private void ConvertListToRows()
		{
			foreach(Valraria.Data.Opportunity opp in list)
			{
				Rows.Add(new OpportunityRow(opp));
			}
		}
	}



}
