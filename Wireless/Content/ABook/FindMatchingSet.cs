/*
 * Builds an entry-type search filter that ORs together one equality clause for each enabled flag.
 */
using Valraria.Data;
using RenvaZa;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.MobileControls;
using Valraria.Wireless;

namespace Valraria.Wireless.Content.ABook {
	/// <summary>
	/// A set of search filters for creating a set of matching records.
	/// </summary>
	public class FindMatchingSet {
		public string SearchString() {
			string search = "";
			// With all flags set, the result nests as OR(Contact, OR(Individual, Company)); with
			// none set, it stays empty.
			if (this.fmCompany) search = orIt(Search.EQ("AbEntryType", "Company"), search);
			if (this.fmIndividual) search = orIt(Search.EQ("AbEntryType", "Individual"), search);
			if (this.fmContact) search = orIt(Search.EQ("AbEntryType", "Contact"), search);
			return search;
		}


		private string orIt(string s1, string s2) {
			// An empty accumulator means no clause yet, so the first clause is returned alone.
			if (s2.CompareTo(string.Empty) == 0) return s1;
			else return Search.OR(s1, s2);
		}

		public bool fmCompany = true;
		public bool fmIndividual = true;
		public bool fmContact = true;
	}
}
