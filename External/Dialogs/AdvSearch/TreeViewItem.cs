/*
 * A checkbox web control that shows one field in a field tree. It is built from a label and id,
 * from a UdfDefinition, or from a MaxField that picks one of those two paths by type. Both paths
 * set Title, with backslashes doubled for a script string, and Text, an img tag plus the
 * HTML-encoded name. Render adds an onclick call to __updateCaller, so FolderName must be set
 * before rendering.
 */
namespace Valraria.External.Dialogs.AdvSearch
{
	using System;
	using System.Drawing;
	using System.Web;

	using Valraria.Data;

	public class TreeViewItem : System.Web.UI.WebControls.CheckBox
	{
		private const int FieldTypeReserved = 0;
		private const int FieldTypeCust = 2;

		private const int UdfTypeTable = 0;
		private const int UdfTypeDate = 1;
		private const int UdfTypeNumeric = 2;

		public string Title;
		public string FolderName;


		public TreeViewItem( string _label, string _id )
		{
			SimpleItem( _label, _id );
		}

		public TreeViewItem( UdfDefinition udf )
		{
			UDFItem( udf );
		}

		private void SimpleItem( string _label, string _id )
		{
			Title = _label.Replace( "\\", "\\\\" );

			string img_code = "<img src='" + Images.UDF.AlphaNumeric + "'>";

			Text = img_code + "&nbsp;"  + HttpUtility.HtmlEncode( _label );

		}

		private void UDFItem( UdfDefinition udf )
		{
			string img = DefineImage( udf );
			string img_code = "<img src='" + img + "'>";

			// An empty folder gets no separator, so a root field's Title is just its name; for
			// Folder "A\B" and FieldName "C", Title becomes A\\B\\C.
			string slash = (udf.Folder.CompareTo("") == 0) ? "" : "\\\\";
			Title = udf.Folder.Replace( "\\", slash ) + slash + udf.FieldName.Replace( "\\", "\\\\" );

			this.ForeColor = (udf.Mandatory) ? Color.Teal : Color.Black;
			Text = img_code + "&nbsp;"  + HttpUtility.HtmlEncode( udf.FieldName ) + ((udf.Mandatory) ? " (*)" : "");
		}


		public TreeViewItem( MaxField field ) : base()
		{
			// Types FieldTypeReserved and FieldTypeCust use the label and key; every other type
			// uses field.Definition.
			if ( field.Type == FieldTypeReserved ||
				 field.Type == FieldTypeCust )
			{
				SimpleItem( field.Label, field.Key );
			}
			else
			{
				UDFItem( field.Definition );
			}
			
			this.ID = "_" + field.ID.ToString();
		}

		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{
			// Double quotes are escaped because both values sit inside double-quoted string
			// literals in the onclick script.
			string path  = this.FolderName.Replace("\"","\\\"");
			string title = this.Title.Replace("\"","\\\"");

			this.Attributes.Add("onclick", "__updateCaller(this, \"" + path + "\\\\" + title + "\", \"" + this.ID + "\")");

			this.CssClass = "toolbar_text_tahoma";
			
			base.Render (writer);
		}

		/// <summary>
		/// DataType 0, 1 and 2 get their own icons; any other value gets the alphanumeric icon, the
		/// same one SimpleItem uses.
		/// </summary>
		private string DefineImage( UdfDefinition udf )
		{
			switch( udf.DataType )
			{
				case UdfTypeTable:
					return Valraria.External.Images.UDF.Table; 
				case UdfTypeDate:
					return Valraria.External.Images.UDF.Date; 
				case UdfTypeNumeric:
					return Valraria.External.Images.UDF.Numeric; 
				default:
					return Valraria.External.Images.UDF.AlphaNumeric; 
			}
		}
	}
}
