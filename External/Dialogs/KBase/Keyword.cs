/*
 * Holds the field names used by the keyword dialog as string constants, so each name is spelled
 * once and every caller refers to it through this class.
 */
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using Valraria.Data;

namespace Valraria.External.Dialogs.KBase
{
	/// <summary>
	///  Fields in keyword dialog.
	/// </summary>
	public class Keyword
	{
		public const string Name = "Name";
		public const string Keywords = "KeyWords";
		public const string ArticleNumber = "ArticleNumber";
		public const string Status = "Status";
		public const string Creator = "Creator";
		public const string Extension = "Extension";
		public const string Owner = "Owner";
		/// <summary>
		/// The constant's name differs from its value, which is "LastModifyDate".
		/// </summary>
		public const string LastModified = "LastModifyDate";
		public const string Product = "Product";
		public const string Category = "Category";
	}
}
