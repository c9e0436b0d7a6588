/*
 * Renders a dialog page from the form layout in Config/FormsSetup.xml. On each load, Page_Load
 * parses the XML into an AutoForms object, then writes HTML straight to the response. If the first
 * form's object type is "Company", each column becomes a table cell holding one titled table per
 * block, and non-dynamic blocks list their field ids in rows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Valraria.External.Dialogs {
    public partial class AutoForm : System.Web.UI.Page {
        AutoForms forms;
        protected override void  OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        protected void Page_Load(Object sender, EventArgs e) {
			forms = new AutoForms();
            
			System.Xml.XmlTextReader textReader = new System.Xml.XmlTextReader(Server.MapPath("../Config/FormsSetup.xml"));
			// With no resolver, external entities and DTDs referenced by the file are not fetched.
			textReader.XmlResolver = null;
			// Skipping the declaration makes xd.FirstChild the root element passed to forms.Load.
			textReader.MoveToContent();
			Response.Write("<div class=formDiv>");
			System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
			try
			{
				xd.Load(textReader);
			}
			catch (Exception o)
			{
				// A parse failure is written into the page, and rendering continues with whatever
				// was loaded.
				Response.Write("Exception: " + o.ToString());
			}
			finally
			{
				textReader.Close();
			}

			forms.Load(xd.FirstChild);

			if(forms.Forms[0].ObjectType=="Company") {
				Response.Write("<table width=\"100%\"><tr>");
				
				for(int i=0;i<forms.Forms[0].Columns.Length;i++) {
					AutoColumn c = forms.Forms[0].Columns[i];
					Response.Write("<td valign=top>");
					for(int j=0;j<c.Blocks.Length;j++) {
						AutoBlock b = c.Blocks[j];
						Response.Write("<table width=\"100%\" class=block><tr><td valign=top  class=blockHeader>");
						Response.Write(b.Title + "</td></tr>");
						// Dynamic blocks get only their title row.
						if(!b.Dynamic) {
							Response.Write("<tr>");
							for(int m=0;m<b.Fields.Length;m++) {
								Response.Write("<td valign=top>");
								Response.Write(b.Fields[m].Id);									
								Response.Write("</td>");
								if(b.Fields[m].EndOfRow) {
									// For the last field, only the row is closed, so no empty row
									// is opened; fields A, B(EndOfRow), C(EndOfRow) give A B in
									// one row and C in the next.
									if(m==b.Fields.Length-1) Response.Write("</tr>");
									else
										Response.Write("</tr><tr>");
								}
							}
						}
						Response.Write("</table>");
					}
					Response.Write("</td>");
				}
				Response.Write("</tr></table>");
				Response.Write("</div>");
			}    
		}

        private void InitializeComponent() {
        }
    }
}
