/*
 * Builds a dialog page that shows a 6-by-8 grid of colour swatches from hex strings and hands the
 * chosen colour back to the window that opened it. Page_Load passes each row string to DrawRow,
 * which cuts it into six-character pieces for DrawCell. DrawCell turns each piece into a cell
 * background with hex2dec and adds a clickable image that calls the client-side selectColor with
 * that hex string. The OK handler reads the hidden ColorSelection field, reorders it and sets
 * window.returnValue before closing, while Cancel returns an empty string. Labels come from a
 * string resource manager held in session state and are loaded in OnInit.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Employee.Calendar;
using Valraria.Employee.StaticClasses;
using RenvaZa;

namespace Valraria.Employee.Dialogs.Calendar
{
	public class ColorPicker : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden ColorSelection;
		protected System.Web.UI.WebControls.Label label;
		protected System.Web.UI.WebControls.Table colorTable;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		private RenvaZa.StrResourceMgr m_StrResMgr;
		public string Color;
		protected string interfaceStringPageTitle = "";
		protected string interfaceStringLabel = "";
		
		#region User Interface
		private void SetInterfaceStrings()
		{

			// Get a reference to the StringResourceManager
			m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];

			// Page title
			interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_COLOR_PICKER_PAGE_TITLE");

			// Label
			interfaceStringLabel = m_StrResMgr.GetString(-1, "GEN_COLOR_PICKER_LABEL");

			// OK Button
			btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");

			// Cancel Button
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			// Databind the page with the updated strings
			this.DataBind();

		}
		#endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// set default button
			Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, btnOk.ID);
			
			// Each string holds 48 hex characters, which DrawRow reads as eight six-character
			// colour values.
			String[] rows = {"ff8080ffff8080ff8000ff8080ffff0080ffff80c0ff80ff",
							 "ff0000ffff0080ff0000ff4000ffff0080c08080c0ff00ff",
							 "804040ff804000ff000080800040808080ff800040ff0080",
							 "800000ff80000080000080400000ff0000a08000808000ff",
							 "400000804000004000004040000080000040400040400080",
							 "000000808000808040808080408080c0c0c0400040ffffff"};
			// Dynamically added rows are not restored on postback, so the grid is rebuilt on every
			// request.
			int ix;
			for (ix = 0; ix < 6; ix++)
			{
				DrawRow(rows[ix]);
			}
		}
		private void DrawRow(String colorRow)
		{
			TableRow r = new TableRow();
			int ix;
			for (ix = 0; ix < 8; ix++)
			{
				// Cell ix reads characters 6*ix to 6*ix+5; for example, ix = 2 reads characters 12
				// to 17.
				string colorCell = colorRow.Substring(6 * ix, 6);
				r.Cells.Add(DrawCell(colorCell));
			}
			colorTable.Rows.Add(r);

		}
		private TableCell DrawCell(String colorCell)
		{
			TableCell c = new TableCell();
			c.BackColor = System.Drawing.Color.FromArgb(
				hex2dec(colorCell.Substring(0,2)),
				hex2dec(colorCell.Substring(2,2)),
				hex2dec(colorCell.Substring(4,2))
				);
			c.Width = Unit.Pixel(20);
			c.Height = Unit.Pixel(26);
			c.BorderColor = System.Drawing.Color.LightGray;
			c.BorderStyle = BorderStyle.Inset;
			c.BorderWidth = Unit.Pixel(2);
			// Each image passes its own hex string to selectColor, and its id "color" plus that
			// string lets client script find it.
			ImageTag tag = new ImageTag("../../images/spacer.gif", "selectColor(\"" + colorCell + "\")");
			tag.AddAttribute("id", "color" + colorCell);
			tag.AddAttribute("style", "cursor:hand");
			tag.AddAttribute("width", "100%");
			tag.AddAttribute("height", "100%");
			c.Controls.Add(tag.Control);
			return c;
		}
		private int hex2dec(String hx)
		{
			if (hx.Length == 2)
			{
				// Converts two hex digits as high*16+low; for example, "c0" gives 12*16+0 = 192.
				return hex2dec(hx[0].ToString()) * 16 + hex2dec(hx[1].ToString());
			}
			else if (hx.Length == 1)
			{
				hx = hx.ToUpper();
				char c = hx[0];
				if (Char.IsDigit(c))
					return Int32.Parse(hx);
				else
					return c - 'A' + 10;
			}
			// Any input that is not one or two characters long gives -1.
			return -1;
		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
	
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		}
		#endregion
		/// <summary>
		/// Maps 0–9 to a digit and 10–15 to 'a'–'f' (11 gives "b"); anything else gives "0".
		/// </summary>
		protected string hex(int i)
		{
			if (i < 10)
				return i.ToString();
			else if (i < 16)
			{
				char offset = 'a';
				offset = (char) (offset + (i - 10));
				return offset.ToString();
			}
			return "0";
		}
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// Drops '#' and left-pads to six digits, so "#80" becomes "000080".
			string color = ColorSelection.Value.Replace("#", "").PadLeft(6, '0');
			if (color != "000000")
			{
				// reverse values
				color = color.Substring(4, 2) + color.Substring(2, 2) + color.Substring(0, 2);
				// trim leading 0s
				string tempColor = color.ToUpper();
				// For example, "ff0000" reverses to "0000FF" and trims to "FF", so the caller
				// receives "#FF", while all-zero input stays "#000000".
				color = tempColor.TrimStart('0');		
			}
			this.Page.ClientScript.RegisterStartupScript(this.GetType(), "closeMe", " window.returnValue = '#" + HttpUtility.JavaScriptStringEncode(color) + "'; window.close(); ", true );
		}
	
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// An empty return value tells the caller nothing was chosen, since OK always returns a
			// value starting with '#'.
			this.Page.ClientScript.RegisterStartupScript(this.GetType(), "closeMe", " window.returnValue = ''; window.close(); ", true );
		}
	}


	
}
