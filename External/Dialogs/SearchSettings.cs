/*
 * Keeps search-dialog settings as four positional list items; GetSettings reads indexes 0 to 3
 * back, so SetSettings must run first.
 */
using System.Collections;

namespace Valraria.External.Dialogs
{
	public class SearchSettings : ArrayList
	{
		public void SetSettings(int sConditions, object[] sFindMatching, int sModifyCurList, object sLeadConditions)

		{
			// format: 
			// 1 - Find entries that match
			// 1.1 - sConditions
			// 1.2 - sFindMatching
			this.Add(sConditions);
			this.Add(sFindMatching);
			// 2 - Modify current list by:
			// 2.1 - sModifyCurList; sLeadConditions[]
			this.Add(sModifyCurList);
			this.Add(sLeadConditions);
		}

		/// <summary>
		/// A second SetSettings call appends after the first four items, so only the first call's
		/// values are read back here.
		/// </summary>
		public void GetSettings(ref int sConditions, ref object[] sFindMatching, ref int sModifyCurList, ref object[] sLeadConditions)
		{
			sConditions = (int) this[0];
			sFindMatching = (object[]) this[1];
			sModifyCurList = (int) this[2];
			sLeadConditions = (object[]) this[3];
		}
	}
}
