/*
 * Builds the clickable label for one field in a merge-field tree, showing a type icon and the
 * HTML-encoded field name. Mandatory UDFs are drawn in teal with a " (*)" marker. Title holds the
 * token path that a click passes to the client-side __updateCaller script, with backslashes and
 * quotes escaped for a JavaScript string literal. Standard and derived MaxFields take their text
 * from the field itself; any other field type is shown through its UDF definition.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Drawing;

namespace Valraria.Employee.Dialogs
{
	public class MergeTreeViewItem : Label
	{
		public string Title;
		public string FolderName;

		public MergeTreeViewItem(Valraria.Data.UdfDefinition udf)
		{
			this.Title = "";
			this.UDFItem(udf);
		}

		private void UDFItem(Valraria.Data.UdfDefinition udf)
		{
			string image = this.DefineImage(udf);
			string imageTag = "<img src='" + image + "'>";
			// With Folder "Sales\West" and FieldName "Region", each backslash is doubled and the
			// "\\" joiner added, giving Sales\\West\\Region, which a JavaScript literal reads back
			// as Sales\West\Region. An empty folder adds no joiner.
			string FolderDelimiter = (udf.Folder.CompareTo("") != 0) ? @"\\" : "";
			Title = udf.Folder.Replace(@"\", FolderDelimiter) + FolderDelimiter + udf.FieldName.Replace(@"\", @"\\");

            this.ForeColor = ( udf.Mandatory ? Color.Teal : Color.Black );
			this.Text = imageTag + "&nbsp;" + HttpUtility.HtmlEncode(udf.FieldName) + (udf.Mandatory ? " (*)" : "");
		}	
    
		public MergeTreeViewItem(MaxField field)
		{
			
			if (field.Type == FieldType.ftStandard || field.Type == FieldType.ftDerived)
			{
				Title = field.Label;
				if (Title == null){
					Title = field.Key;
				}
				if (Title != null){
					Title = Title.Replace(@"\", @"\\");
				}
				
				string image = "";
				
				// AssociatedIcon numbers differ from the UDF DataType codes in DefineImage: here 4
				// means a table, while there 0 does. Unknown values fall back to the alphanumeric
				// icon.
				switch(field.AssociatedIcon)
				{
					case 1: //Alpha Numeric
						image = Valraria.Employee.Images.UDF.AlphaNumeric;
						break;

					case 2: //Numeric
						image = Valraria.Employee.Images.UDF.Numeric;
						break;

					case 3: //Date
						image = Valraria.Employee.Images.UDF.Date;
						break;

					case 4: //Table (Dropdown)
						image = Valraria.Employee.Images.UDF.Table;
						break;

					default:
						image = Valraria.Employee.Images.UDF.AlphaNumeric;
						break;
				}
						
				string imageTag = "<img src='" + image + "'>";
				this.Text = imageTag + "&nbsp;" + HttpUtility.HtmlEncode(field.Label);
			}
			else
			{
				UDFItem(field.Definition);
			}
			

			// Only this constructor sets ID, which goes into the onclick call beside the Title.
			this.ID = "_" + field.ID.ToString();
		}
        
		protected override void Render(HtmlTextWriter writer)
		{
			// FolderName is read here, so it must be set before rendering.
			string FolderName2 = this.FolderName.Replace("\"", "\\\"");
			string Title2 = this.Title.Replace("\"", "\\\"");
			this.Attributes.Add("onclick", "__updateCaller(this, \"" + Title2 + "\", \"" + this.ID + "\")");
			this.CssClass = "toolbar_text";
			base.Render(writer);
		}
    
		private string DefineImage(Valraria.Data.UdfDefinition udf)
		{
			switch(udf.DataType)
			{
				case 0: //Drop Down/Multi-Select List
					return Valraria.Employee.Images.UDF.Table;

				case 1: //Date
					return Valraria.Employee.Images.UDF.Date;

				case 2: //Numeric
					return Valraria.Employee.Images.UDF.Numeric;

				default: //Alphanumeric
					return Valraria.Employee.Images.UDF.AlphaNumeric;
			}
		}
	}
}
