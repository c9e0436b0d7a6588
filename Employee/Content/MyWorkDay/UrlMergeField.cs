/*
 * Pairs a merge-field token with the text that replaces it, both held as plain public fields.
 */
using RenvaZa;
using System.Web;
using Valraria.Data;
using System.Web.UI.WebControls;

namespace Valraria.Employee.Content.MyWorkDay
{
	#region UrlMergeField structure
	public class UrlMergeField
	{
		public string Field;
		public string ReplaceWithValue;

		public UrlMergeField(string sField, string sReplaceWithValue)
		{
			Field = sField;
			ReplaceWithValue = sReplaceWithValue;
		}
	}
	#endregion
}
