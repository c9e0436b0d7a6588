using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;

using Valraria;
using Valraria.Data;

namespace Valraria.External.Dialogs
{
	/// <summary>
	/// Label for a field tree; a click sends the title and ID to the page script __updateCaller.
	/// </summary>
	public class TreeViewItem : Label
	{
		public string  Title;
		public string  FolderName;

		public TreeViewItem(string _label, string _id)
		{
			SimpleItem( _label, _id);
		}

		public TreeViewItem( UdfDefinition udf )
		{
			UDFItem( udf );
		}

		private void SimpleItem(string _label, string _id)
		{
			Title = _label;

			string image = "<img src='" + Images.UDF.AlphaNumeric + "'>";

			Text = image + "&nbsp;" + _label;
		}

		private void UDFItem( UdfDefinition udf )
		{

			string image = DefineImage( udf );

			string appendImage = "<img src='" + image + "'>";

			// Within a folder, the folder path and field name are joined with a backslash; the
			// title is escaped for JavaScript when it is rendered.
			string tabIndex = udf.Folder.CompareTo("") != 0 ? "\\" : "";
			Title = udf.Folder.Replace("\\", tabIndex) + tabIndex + udf.FieldName;

			this.ForeColor = udf.Mandatory ? Color.Teal : Color.Black;

			Text = appendImage + "&nbsp;" + HttpUtility.HtmlEncode(udf.FieldName) + 
				(udf.Mandatory ? " (*)" : "");
		}

		public TreeViewItem( MaxField field )
		{
			if ( field.Type != MaxFieldType.UDF )
			{
				SimpleItem( field.Label, field.Key );
			}
			else
			{
				UDFItem( field.Definition );
			}
			// The underscore prefix gives a valid control ID even when the field ID starts with a
			// digit.
			this.ID = "_" + field.ID.ToString();
		}

		override protected void Render(HtmlTextWriter writer)
		{
			// create and assign onclick event attribute

			string folderName = FolderName.Replace("\"", "\\\"");
			// Backslashes and double quotes are escaped because the title goes inside a
			// double-quoted script argument.
			string title = Title.Replace("\\", "\\\\").Replace("\"", "\\\"");
			
			Attributes.Add("onclick", 
					"__updateCaller(this, \"" + title + "\", \"" + ID + "\")");

			// define CSS class for appearance
			CssClass = "toolbar_text_tahoma";

			base.Render( writer );
		}


		private string DefineImage( UdfDefinition udf )
		{

			switch ( udf.DataType )
			{
				case UdfDefinition.dtTABLE: return Images.UDF.Table;
				case UdfDefinition.dtDATE: return Images.UDF.Date;
				case UdfDefinition.dtDOUBLE: return Images.UDF.Numeric;
				default: return Images.UDF.AlphaNumeric;
			}
		}

	}
}
