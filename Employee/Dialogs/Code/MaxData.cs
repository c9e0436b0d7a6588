using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Employee
{
	/// <summary>
	/// The helpers over the data library that the dialogs use (as the external portal's MaxData has them).
	/// </summary>
	public partial class MaxData
	{
		/// <summary>
		/// The customer-service representatives and managers, each once, sorted by name.
		/// </summary>
		public static OptionList ReadCSManagersAndRepresentativesList(Page p, CSCaseAccess cscAccess)
		{
			return ReadCSManagersAndRepresentativesList(cscAccess);
		}
	}
}
