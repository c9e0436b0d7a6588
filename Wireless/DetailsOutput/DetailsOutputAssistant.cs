/*
 * Builds a two-column details view inside a mobile Panel by appending raw HTML table markup as
 * LiteralControls, mixed with mobile controls such as labels, links, text boxes and phone calls. A
 * caller first calls DisplayTitle, which opens the table and sets a flag. Most Display methods
 * check that flag through HasTitleBeenDisplayed and throw if it is not set, and DisplayEnd closes
 * the table and clears the flag again. Most field methods build a caption label and a value
 * control and pass them to DisplayRow, which can skip empty values and applies nowrap settings
 * from the public flags and from browser markers in the session. SetActions fills an actions
 * dropdown and a line of hidden inputs and links, DisplayActions renders them, and on postback
 * GetAction and GetActionIndex read the chosen action back from the submitted form.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.MobileControls;
using Valraria;
using Valraria.Data;
using RenvaZa;
using Color = System.Drawing.Color;

namespace Valraria.Wireless.DetailsOutput
{
	/// <summary>
	/// To simplify things and allow for more functionality in details views
	/// this class was created.
	/// </summary>
	public class DetailsOutputAssistant
	{
        /// <summary>
        /// DisplayActions uses this as the dropdown ID. GetAction and GetActionIndex match any form
        /// key that ends with it, so a prefix in front of the posted name does not stop the match.
        /// </summary>
        private const string ACTIONS_DROPDOWN_CTRL_ID = "_actDD_";
        protected Panel detailsPanel;
        protected SelectionList actionsDropdown;
        protected LiteralControl actionsLinkline;
        /// <summary>
        /// Items shown in the actions dropdown. A posted dropdown value is parsed as an index into
        /// this array to recover the action's Value.
        /// </summary>
        protected ActionItem[] actions;
        /// <summary>
        /// Actions rendered as a hidden input plus a script link. GetAction checks these before it
        /// falls back to the dropdown.
        /// </summary>
        protected ActionItem[] actionsOnPage;
		/// <summary>
		/// NoWrap1 adds nowrap to the caption cell in DisplayRow and the caption-only rows. NoWrap2
		/// adds nowrap to the value cell in DisplayRow.
		/// </summary>
		public bool NoWrap1 = false;
		public bool NoWrap2 = false;
        /// <summary>
        /// When false, DisplayRow and the caption-only methods still emit the caption cell but
        /// leave the label out, so the two-column layout is kept.
        /// </summary>
        public bool DisplayCaption = true;
        /// <summary>
        /// When true, DisplayRow returns without output if the value's text is empty or whitespace.
        /// </summary>
        public bool DoNotShowEmptyRows = false;
		/// <summary>
		/// Set by DisplayTitle, cleared by DisplayEnd and checked by HasTitleBeenDisplayed. It
		/// enforces the title-first, end-last calling order for each block.
		/// </summary>
		private bool bDisplayTitleHasBeenCalled = false;
        /// <summary>
        /// Source of all localized texts; every lookup in this class passes -1 as the first
        /// argument together with a resource key.
        /// </summary>
        protected StrResourceMgr r;
        
		/// <summary>
		/// Constructor of DetailsOutputAssistant class.
		/// </summary>
		/// <param name="DetailsPanel">Panel object: Panel reference. Used for output.</param>
		/// <param name="strResourceMgr">the resource manager used for texts</param>
		public DetailsOutputAssistant(Panel DetailsPanel, StrResourceMgr strResourceMgr)
		{
			detailsPanel		= DetailsPanel;
            // The dropdown and the link line are created here so SetActions can append to them
            // before DisplayActions adds them to the panel.
            actionsDropdown = new SelectionList();
            actionsLinkline = new LiteralControl();
			bDisplayTitleHasBeenCalled	= false;
			r			= strResourceMgr;
		}

		#region DisplayTitle ()
		/// <summary>
		/// Displays the title for the list it displays on.
		/// If the Method has not been called, the methods will throw an error.
		/// </summary>
		/// <param name="Title"></param>
		public void DisplayTitle (string Title)
		{
			Label lblTitle		= new Label();
			lblTitle.Wrapping	= Wrapping.NoWrap;
			lblTitle.Font.Bold	= BooleanOption.True;
		    lblTitle.Font.Size  = FontSize.Large;
			lblTitle.Text		= Title;
			lblTitle.BreakAfter	= false;
			// Opens the table that DisplayEnd later closes. The title row spans both columns so it
			// sits above the caption/value pairs.
			detailsPanel.Content.Controls.Add (new LiteralControl ("<table width=\"100%\">"));
            detailsPanel.Content.Controls.Add(new LiteralControl("<tr id=titleRow><td colspan=2>"));
            detailsPanel.Content.Controls.Add(lblTitle);
            detailsPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
			// Set only after the title markup is added, so every later Display call that checks
			// the flag passes.
			bDisplayTitleHasBeenCalled = true;
		}
		#endregion
		#region HasTitleBeenDisplayed ()
		/// <summary>
		/// Before any display- method is called, the DisplayTitle must be called first.
		/// The private method in this class, checks if DisplayTitle has been called and throws and exception otherwise.
		/// </summary>
		private void HasTitleBeenDisplayed ()
		{
			// Any Display method that calls this before DisplayTitle, or after DisplayEnd, fails
			// here with a plain Exception.
			if (! bDisplayTitleHasBeenCalled)
				throw new Exception ("DetailsOutputAssistant.cs, line 56: Method DisplayTitle () has not been called! Call DisplayTitleFirst prior calling any other Display... methods! ");
		}
		#endregion

		/// <summary>
		/// Ends the output.
		/// Must be called AFTER all other display methods are called.
		/// This displays the buttons on the form.
		/// </summary>
		public void DisplayEnd()
		{
			HasTitleBeenDisplayed ();
			detailsPanel.Content.Controls.Add (new LiteralControl("</table>"));
			// Clearing the flag means reusing the same instance for another block requires calling
			// DisplayTitle again.
			bDisplayTitleHasBeenCalled = false;
		}

		#region DisplayFieldAsLink
        public void DisplayFieldAsLink(MxString field, string LinkUrl)
        {
            // Uses the field's own label as the caption.
            DisplayFieldAsLink(field.FieldLabel, field, LinkUrl);
        }
        public void DisplayFieldAsLink(string txtCaption, MxString field, string LinkUrl)
		{
			HasTitleBeenDisplayed ();

			Label lblTitle			= new Label();
			lblTitle.Wrapping		= Wrapping.NoWrap;
			lblTitle.Font.Bold		= BooleanOption.True;
			// A colon is always appended here, even to an empty caption, unlike DisplayField,
			// which adds it only to non-blank captions.
			lblTitle.Text			= txtCaption + ":";

			Link lblFieldValue		= new Link();
			lblFieldValue.Wrapping	= Wrapping.NoWrap;
			lblFieldValue.NavigateUrl	= LinkUrl;
			lblFieldValue.Text		= field.Value;
			
			DisplayRow(lblTitle, lblFieldValue);
		}
        #endregion
		#region DisplayLink
		/// <summary>
		/// Displays a link with a caption over 2 columns
		/// </summary>
		/// <param name="txtCaption"></param>
		/// <param name="LinkUrl"></param>
		public void DisplayLink(string txtCaption, string LinkUrl)
		{
			HasTitleBeenDisplayed ();

			Link lblFieldValue			= new Link();
			lblFieldValue.Wrapping		= Wrapping.Wrap;
			lblFieldValue.NavigateUrl	= LinkUrl;
			lblFieldValue.Text			= txtCaption;
            detailsPanel.Content.Controls.Add(new LiteralControl("<table width=\"100%\">"));
            detailsPanel.Content.Controls.Add(new LiteralControl("<tr id=linkRow><td colspan=2 nowrap=nowrap>"));
            detailsPanel.Content.Controls.Add(lblFieldValue);
            detailsPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
		}

		#endregion

        #region DisplayParentFolder
        /// <summary>
        /// Has no title check and emits and closes its own table, so it can be used before
        /// DisplayTitle. With an empty list only the caption and a space are shown.
        /// </summary>
        public void DisplayParentFolder(OptionList parentFolderList, string linkUrl)
        {
            Label lblTitle = new Label();
            lblTitle.Text = r.GetString(-1, "GEN_OUTPUT_FOLDER");
            lblTitle.Font.Bold = BooleanOption.True;
            lblTitle.BreakAfter = false;
            detailsPanel.Content.Controls.Add(new LiteralControl("<table width=\"100%\">"));
            detailsPanel.Content.Controls.Add(new LiteralControl("<tr id=folderRow><td colspan=2 nowrap=nowrap>"));
            detailsPanel.Content.Controls.Add(lblTitle);
            detailsPanel.Content.Controls.Add(new LiteralControl("&nbsp;"));

            // Walks from the highest index down to 0, so the last list entry appears first and
            // entry 0 appears last as plain text. Example: [Sub, Mid, Root] renders Root / Mid /
            // Sub, with Root and Mid as links.
            for (int i = parentFolderList.Count - 1; i >= 0; i--)
            {
                // we always add a link, except for the last folder
                if (0 == i)
                {
                    Label lblFolderName = new Label();
                    lblFolderName.Text = parentFolderList[i].DisplayValue;
                    lblFolderName.BreakAfter = false;
                    detailsPanel.Content.Controls.Add(lblFolderName);
                }
                else
                {
                    Link lblFolderName = new Link();
                    lblFolderName.Text = parentFolderList[i].DisplayValue;
                    // The key parameter is appended with no separator, so linkUrl must already end
                    // where a query parameter can begin.
                    lblFolderName.NavigateUrl = linkUrl + "key=" + parentFolderList[i].Key;
                    lblFolderName.BreakAfter = false;
                    detailsPanel.Content.Controls.Add(lblFolderName);
                    detailsPanel.Content.Controls.Add(new LiteralControl(" / "));
                }
            }
            detailsPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
            detailsPanel.Content.Controls.Add(new LiteralControl("</table>"));
        }
        #endregion

        #region DisplayImageLink
        /// <summary>
        /// This displays an Image, and also makes it a link
        /// </summary>
        public void DisplayImageLink(string ImageUrl, string txtCaption, string LinkUrl) 
        { 
            HasTitleBeenDisplayed ();

            Image img			= new Image ();
            img.ImageUrl		= ImageUrl;
            // The image and the text link point to the same URL, and the caption doubles as the
            // image's alternate text.
            img.NavigateUrl		= LinkUrl;
            img.AlternateText	= txtCaption;
            img.BreakAfter		= false;

            Link lblFieldValue			= new Link();
            lblFieldValue.Wrapping		= Wrapping.Wrap;
            lblFieldValue.NavigateUrl	= LinkUrl;
            lblFieldValue.Text			= txtCaption;
            // Emits an opening table tag and a full row spanning both columns. No closing table
            // tag is added here.
            detailsPanel.Content.Controls.Add(new LiteralControl("<table width=\"100%\">"));
            detailsPanel.Content.Controls.Add(new LiteralControl("<tr id=imageLinkRow><td colspan=2 nowrap=nowrap>"));
            detailsPanel.Content.Controls.Add(img);
            detailsPanel.Content.Controls.Add(new LiteralControl("&nbsp;"));
            detailsPanel.Content.Controls.Add(lblFieldValue);
            detailsPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
        }

        /// <summary>
        /// Unlike DisplayImageLink, this adds only the row, with no table opening and no title
        /// check, so it belongs inside a table that is already open.
        /// </summary>
        public void DisplayImageLinkRow(string ImageUrl, string txtCaption, string LinkUrl)
        {
            Image img = new Image();
            img.ImageUrl = ImageUrl;
            img.NavigateUrl = LinkUrl;
            img.AlternateText = txtCaption;
            img.BreakAfter = false;

            Link lblFieldValue = new Link();
            lblFieldValue.Wrapping = Wrapping.Wrap;
            lblFieldValue.NavigateUrl = LinkUrl;
            lblFieldValue.Text = txtCaption;

            detailsPanel.Content.Controls.Add(new LiteralControl("<tr id=imageLinkRow><td colspan=2 nowrap=nowrap>"));
            detailsPanel.Content.Controls.Add(img);
            detailsPanel.Content.Controls.Add(new LiteralControl("&nbsp;"));
            detailsPanel.Content.Controls.Add(lblFieldValue);
            detailsPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
        }
        #endregion

        #region DisplayHorizontalRule
        public void DisplayHorizontalRule()
        {
            // Writes an opening table tag immediately followed by a horizontal rule.
            detailsPanel.Content.Controls.Add(new LiteralControl("<table width=\"100%\"><hr>"));
        }
        #endregion

		#region DisplayOneRowField
		/// <summary>
		/// Displays only a Value (used to display more than 1 lines / textfield / ...)
		/// </summary>		
		/// <param name="Value"></param>
        public void DisplayOneRowField(string Value)
        {
            // Calls the indented overload with an indent of zero.
            DisplayOneRowField(Value, 0);
        }

        public void DisplayOneRowField(string Value, int indentLen)
        {
			HasTitleBeenDisplayed ();

			Label lblFieldValue			= new Label();
			// NotSet leaves wrapping to the device default, although the cell itself is marked
			// nowrap.
			lblFieldValue.Wrapping		= Wrapping.NotSet;
			lblFieldValue.Font.Bold		= BooleanOption.False;
			lblFieldValue.Text			= Value;
			detailsPanel.Content.Controls.Add (new LiteralControl("<table width=\"100%\">"));
            string indent = "";
            // Builds one non-breaking space per indent step. For example, 3 gives three of them in
            // front of the value. Zero or a negative count gives no indent.
            for (int i = 0; i < indentLen; i++)
            {
                indent += "&nbsp;";
            }
            detailsPanel.Content.Controls.Add(new LiteralControl("<tr id=oneRowField><td colspan=2 nowrap=nowrap>" + indent));
			detailsPanel.Content.Controls.Add (lblFieldValue);
			detailsPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
		}
		#endregion

		#region DisplayWarning
		/// <summary>
		/// Shows a warning (red coloured message)
		/// </summary>
		/// <param name="Value"></param>
        public void DisplayWarning(string Value)
        {
			HasTitleBeenDisplayed ();

			Label lblFieldValue			= new Label();
			lblFieldValue.Wrapping		= Wrapping.Wrap;
			lblFieldValue.Font.Bold		= BooleanOption.False;
			// The red foreground is the only thing that sets a warning apart from a one-row field.
			// The text wraps across the spanning cell.
			lblFieldValue.ForeColor		= Color.Red;
			lblFieldValue.Text			= Value;
			detailsPanel.Content.Controls.Add (new LiteralControl("<table width=\"100%\">"));
			detailsPanel.Content.Controls.Add (new LiteralControl("<tr id=warning><td colspan=2>"));
            detailsPanel.Content.Controls.Add(lblFieldValue);
			detailsPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
		}
		#endregion

		#region DisplayFieldAsLink
		public void DisplayFieldAsLink(string LinkText, string LinkUrl)
		{
			Link lblValue				= new Link();
			lblValue.Wrapping			= Wrapping.NoWrap;
			lblValue.NavigateUrl	= LinkUrl;
			lblValue.Text			= LinkText;

			// The empty Label fills the caption cell, so the link appears in the value column with
			// no caption.
			DisplayRow(new Label(), lblValue);
		}
		#endregion

		#region DisplayField
        public void DisplayField(string Caption, string fieldValue)
		{
			// Check wether display title has been called
			HasTitleBeenDisplayed ();

			Label lblTitle			= new Label();
			lblTitle.BreakAfter		= false;
			lblTitle.Font.Bold		= BooleanOption.True;
			lblTitle.Wrapping		= Wrapping.NoWrap;
			// The colon is added only when the caption has non-whitespace text. "Name" becomes
			// "Name:", while "  " stays as is. A null caption leaves the label empty.
			if (null != Caption)
				lblTitle.Text = Caption + (Caption.Trim() != "" ? ":" : "");

			Label lblFieldValue			= new Label();
			lblFieldValue.BreakAfter	= false;
			lblFieldValue.Wrapping		= Wrapping.NoWrap;
			// Each CRLF pair becomes a space so the value stays on one line. A lone LF is not
			// replaced. A null value leaves the text empty, which DisplayRow treats as an empty
			// row when DoNotShowEmptyRows is set.
			if (null != fieldValue)
				lblFieldValue.Text	= fieldValue.Replace("\r\n", " ");

			DisplayRow(lblTitle, lblFieldValue);
		}
        #endregion
        #region DisplayCaptionOnly
        public void DisplayCaptionOnly(string Caption)
        {
            // Check wether display title has been called
            HasTitleBeenDisplayed();

            Label lblTitle = new Label();
            lblTitle.BreakAfter = false;
            lblTitle.Font.Bold = BooleanOption.True;
            lblTitle.Wrapping = Wrapping.NoWrap;
            if (null != Caption)
                lblTitle.Text = Caption + (Caption.Trim() != "" ? ":" : "");

            string strnowrap = "";
            if (NoWrap1)
            {
                strnowrap = "nowrap=nowrap";
            }
            // Writes a one-cell row directly instead of going through DisplayRow.
            // DoNotShowEmptyRows therefore does not apply, and NoWrap1 is applied whatever the
            // browser.
            detailsPanel.Content.Controls.Add(new LiteralControl("<tr id=justaRow><td valign=top " + strnowrap + ">"));
            if (DisplayCaption)
                detailsPanel.Content.Controls.Add(lblTitle);
            detailsPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
        }
        #endregion
        #region DisplayCaptionWithoutColon
        /// <summary>
        /// Same row layout as DisplayCaptionOnly, but the caption is shown verbatim with no colon
        /// added.
        /// </summary>
        public void DisplayCaptionWithoutColon(string Caption)
        {
            // Check wether display title has been called
            HasTitleBeenDisplayed();

            Label lblTitle = new Label();
            lblTitle.BreakAfter = false;
            lblTitle.Font.Bold = BooleanOption.True;
            lblTitle.Wrapping = Wrapping.NoWrap;
            if (null != Caption)
                lblTitle.Text = Caption;

            string strnowrap = "";
            if (NoWrap1)
            {
                strnowrap = "nowrap=nowrap";
            }
            detailsPanel.Content.Controls.Add(new LiteralControl("<tr id=justaRow><td valign=top " + strnowrap + ">"));
            if (DisplayCaption)
                detailsPanel.Content.Controls.Add(lblTitle);
            detailsPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
        }
        #endregion

		#region DisplayLongTextField
		/// <summary>
		/// Long Text field is a text field with text formatting to assist the display
		/// </summary>
		public void DisplayLongTextField(string Caption, string fieldValue)
		{
			// Check wether display title has been called
			HasTitleBeenDisplayed ();

			Label lblTitle			= new Label();
			lblTitle.Font.Bold		= BooleanOption.True;
			lblTitle.BreakAfter		= false;
			lblTitle.Wrapping		= Wrapping.NoWrap;
			if (null != Caption)
				lblTitle.Text = Caption + (Caption.Trim() != "" ? ":" : "");

			LiteralText lblFieldValue		= new LiteralText ();
            // The text is HTML-encoded first and only then are CRLF pairs turned into br tags.
            // Reversing the order would escape the tags. The encoded result is used without a null
            // check, so fieldValue must not be null.
            lblFieldValue.Text = HttpUtility.HtmlEncode(fieldValue).Replace("\r\n", "<br>");

			// DisplayRow writes a LiteralText's text as raw markup, so the br tags built above
			// take effect.
			DisplayRow(lblTitle, lblFieldValue);

		}
		#endregion


		#region DisplayInputTextField
        /// <summary>
        /// Has no direct title check, but DisplayRow performs it. Unlike the other captions, this
        /// caption label is not bold.
        /// </summary>
        public void DisplayInputTextField(string Caption, string fieldValue, string fieldId, int iMaxLength)
        {
            Label lblTitle = new Label();
            lblTitle.BreakAfter = false;
            lblTitle.Wrapping = Wrapping.NoWrap;
            if (null != Caption)
            {
                lblTitle.Text = Caption + (Caption.Trim() != "" ? ":" : "");
            }
            TextBox txtField = new TextBox();
            txtField.BreakAfter = false;
            // The caller's fieldId becomes the control ID, which is how the posted value is read
            // back later.
            txtField.ID = fieldId;
            txtField.Size = 12;
            txtField.Wrapping = Wrapping.Wrap;
            txtField.MaxLength = iMaxLength;
            txtField.Visible = true;
            if (null != fieldValue)
            {
                txtField.Text = fieldValue;
            }
            DisplayRow(lblTitle, txtField);
        }

		#endregion

        #region DisplayField with caption (MxString)
        public void DisplayField(string Caption, MxString field)
		{
			DisplayField(Caption, field.Value);
		}
        #endregion
        #region DisplayField (MxString)
        public void DisplayField(MxString field)
		{
			DisplayField(field.FieldLabel, field);
		}
        #endregion
        #region Display Boolean
        public void DisplayBooleanField(MxInteger field)
		{
			// Only a value of exactly 1 shows the yes text. Values of 0, 2 or -1 all show no.
			DisplayField (field.FieldLabel, (1 == field.Value )? r.GetString(-1, "GEN_TXT_YES") : r.GetString(-1, "GEN_TXT_NO"));
		}
		#endregion

		#region DisplayLeadTimeField
		/// <summary>
		/// Displays the lead time
		/// </summary>
		/// <param name="sCaption"></param>
		/// <param name="iLeadMinutes"></param>
		/// <param name="sSuffix">
		/// in some places there are some like 15 minutes before or 15 minutes after, therefore the suffix.
		/// normally leave it as "".
		/// </param>
		public void DisplayLeadTimeField (string sCaption, int iLeadMinutes, string sSuffix)
		{
			string sLeadTime		= "";
            // Zero has its own text. Otherwise the largest unit that divides the minutes evenly is
            // used: 10080 minutes per week, 1440 per day and 60 per hour. For example, 20160 gives
            // 2 weeks, 2880 gives 2 days, 120 gives 2 hours and 90 stays 90 minutes.
            if (0 == iLeadMinutes)
            {
                sLeadTime = r.GetString(-1, "GEN_OUTPUT_0_MINUTE");
            }
			else if (0 == (iLeadMinutes % 10080))
				sLeadTime = (iLeadMinutes/10080).ToString () + r.GetString(-1, "GEN_OUTPUT_WEEK");
			else if (0 == (iLeadMinutes % 1440))
				sLeadTime = (iLeadMinutes/1440).ToString () + r.GetString(-1, "GEN_OUTPUT_DAY");
			else if (0 == (iLeadMinutes % 60))
				sLeadTime = (iLeadMinutes/60).ToString () + r.GetString(-1, "GEN_OUTPUT_HOUR");
			else
				sLeadTime = iLeadMinutes.ToString () + r.GetString(-1, "GEN_OUTPUT_MINUTE");

			Label lblCaption			= new Label ();
			Label lblValue				= new Label ();

			lblCaption.Wrapping			= Wrapping.NoWrap;
			lblValue.Wrapping			= Wrapping.NoWrap;

			lblCaption.Text				= sCaption + ":";
			// The suffix is joined with a space, so an empty suffix leaves a trailing space.
			lblValue.Text				= sLeadTime + " " + sSuffix;


			// The text can be empty only when the minutes are zero and the zero-minute resource
			// text is empty. In that case the row is skipped.
			if (0 < sLeadTime.Length)
			{
				DisplayRow (lblCaption, lblValue);
			}
		}
		#endregion
        #region DisplayPhoneField

        public void DisplayPhoneField(MxString field, MxString ext, MxString type)
        {
            // Type and field are null-checked and the number must be non-empty. The ext argument
            // is not checked, but its Value is read further down, so it must be non-null.
            if ((null != type) && (null != field) && (0 < field.Value.Length))
            {
                Label lblTitle = new Label();
                PhoneCall lblLink = new PhoneCall();

                lblTitle.Wrapping = Wrapping.NoWrap;
                lblTitle.Font.Bold = BooleanOption.True;

                lblLink.Wrapping = Wrapping.NoWrap;
                lblLink.ForeColor = Color.Blue;

                // A non-empty type value takes priority as the caption. Otherwise the field's own
                // label is used.
                string sLabel = (0 < type.Value.Length) ? type.Value : field.FieldLabel;
                lblTitle.Text = sLabel + ":";
                // Display the value as either a phone link, or text.
                try
                {
                    lblLink.PhoneNumber = field.Value;
                    DisplayRow(lblTitle, lblLink);
                }
                catch
                {
                    DisplayField(sLabel, field);
                }

                string sExt = "";
                // The extension gets its own row with an empty caption, and that row is added only
                // when the extension has non-blank text.
                if (ext.Value.Trim() != "")
                {
                    sExt = r.GetString(-1, "GEN_OUTPUT_EXT") + ext.Value;
                }

                Label lblExt = new Label();
                lblExt.Text = sExt;

                if (sExt != "")
                {
                    DisplayRow(new Label(), lblExt);
                }
            }
        }
        #endregion
        #region DisplayWebsiteField
        public void DisplayWebsiteField(MxString field)
        {
            if ((null != field) && (0 < field.Value.Length))
            {
                Label lblName = new Label();
                Link lblLink = new Link();

                lblName.Wrapping = Wrapping.NoWrap;
                lblName.Font.Bold = BooleanOption.True;

                lblLink.Wrapping = Wrapping.NoWrap;

                // The caption comes from a fixed resource text rather than from the field's own
                // label.
                lblName.Text = r.GetString(-1, "FLD_ABOOK_WEBSITE");
                lblLink.Text = field.Value;
                // The value is upper-cased and compared with the upper-case http and https prefix
                // texts, so the check ignores case. A value without either prefix gets the
                // lower-case http prefix text put in front of it.
                if (field.Value.ToUpper().StartsWith(r.GetString(-1, "FLD_OUTPUT_HTTP_UPPER")) || field.Value.ToUpper().StartsWith(r.GetString(-1, "FLD_OUTPUT_HTTPS_UPPER")))
                {
                    lblLink.NavigateUrl = field.Value;
                }
                else
                {
                    lblLink.NavigateUrl = r.GetString(-1, "FLD_OUTPUT_HTTP_LOWER") + field.Value;
                }

                DisplayRow(lblName, lblLink);
            }
        }
        #endregion
        #region DisplayEMailField
        public void DisplayEMailField(MxString field, MxString desc, string sKey)
        {
            if ((null != desc) && (null != field) && (0 < field.Value.Length))
            {
                Label lblTitle = new Label();

                lblTitle.Wrapping = Wrapping.NoWrap;
                lblTitle.Font.Bold = BooleanOption.True;

                // The description is used as the caption when it is non-empty. Otherwise a generic
                // email text is used.
                lblTitle.Text = ((desc.Value.Length > 0) ? desc.Value : r.GetString(-1, "GEN_TXT_EMAIL")) + ":";

                Encodable eKey = new Encodable(detailsPanel.MobilePage, "key", true, sKey);

                // Every call writes to the same session key, so after several email rows the
                // session holds the address from the last call.
                detailsPanel.MobilePage.Session["__email_to_field"] = field.Value;

                Link lblValue = new Link();
                lblValue.Wrapping = Wrapping.NoWrap;
                // The link target is built by UrlManagement from the key argument wrapped in an
                // Encodable together with the address.
                lblValue.NavigateUrl = UrlManagement.AbEntryWriteEmail(eKey, field.Value);
                lblValue.Text = field.Value;

                DisplayRow(lblTitle, lblValue);
            }
        }
        #endregion
        #region DisplayWebsiteField
        public void DisplayWebsiteField(string Caption, string Value)
        {
            Label lblTitle = new Label();
            Link lblValue = new Link();

            lblTitle.Wrapping = Wrapping.NoWrap;
            lblValue.Wrapping = Wrapping.NoWrap;

            lblTitle.Font.Bold = BooleanOption.True;

            lblTitle.Text = Caption + ":";
            lblValue.Text = Value;
            // Only a non-empty value becomes the link target, and it is used verbatim, with no
            // prefix added as in the MxString overload.
            if (Value != "")
            {
                lblValue.NavigateUrl = Value;
            }

            DisplayRow(lblTitle, lblValue);
        }
        #endregion
        #region DisplayRow
        public void DisplayRow(Label fCaptionLabel, MobileControl fValueLabel)
        {
            // Check wether display title has been called
            HasTitleBeenDisplayed();

            // We only want to to check if there is any value
            string strvalue = "";
            // Picks the value text by searching the runtime type name for a substring. Order
            // matters: any type name containing "Label" is handled first. A type that matches none
            // of the names leaves the text empty, so it counts as an empty row.
            if (-1 < fValueLabel.GetType().ToString().IndexOf("Label"))
            {
                strvalue = ((Label)fValueLabel).Text;

            }
            else if (-1 < fValueLabel.GetType().ToString().IndexOf("Link"))
            {
                strvalue = ((Link)fValueLabel).Text;
            }
            else if (-1 < fValueLabel.GetType().ToString().IndexOf("PhoneCall"))
            {
                strvalue = ((PhoneCall)fValueLabel).PhoneNumber;
            }
            else if (-1 < fValueLabel.GetType().ToString().IndexOf("TextBox"))
            {
                strvalue = ((TextBox)fValueLabel).Text;
            }
            else if (-1 < fValueLabel.GetType().ToString().IndexOf("LiteralText"))
            {
                strvalue = ((LiteralText)fValueLabel).Text;
            }

            // The text is compared after trimming, so a value of only spaces also suppresses the
            // row when DoNotShowEmptyRows is set.
            if (DoNotShowEmptyRows && (0 == strvalue.Trim().CompareTo(string.Empty)))
            {
                return;
            }
            string strnowrap = "";
            string strnowrap2 = "";

            // A missing session entry converts to false, so a session without these markers is
            // treated as neither Safari nor Android.
            bool isSafari = Convert.ToBoolean(detailsPanel.MobilePage.Session["__IsSafari__"]);
            bool isAndroid = Convert.ToBoolean(detailsPanel.MobilePage.Session["__IsAndroid__"]);
            // NoWrap1 is ignored for Safari and Android sessions. NoWrap2 below is applied on
            // every browser.
            if (NoWrap1 && !isSafari && !isAndroid)
            {
                strnowrap = "nowrap=nowrap";
            }
            detailsPanel.Content.Controls.Add(new LiteralControl("<tr id=justaRow><td valign=top " + strnowrap + ">"));
            if (DisplayCaption)
                detailsPanel.Content.Controls.Add(fCaptionLabel);
            if (NoWrap2)
            {
                strnowrap2 = "nowrap=nowrap";
            }
            detailsPanel.Content.Controls.Add(new LiteralControl("</td><td valign=top " + strnowrap2 + ">"));

            // A LiteralText is not added as a control. Its text is emitted as raw markup, so the
            // HTML prepared by DisplayLongTextField renders as written.
            if (-1 < fValueLabel.GetType().ToString().IndexOf("LiteralText"))
            {
                detailsPanel.Content.Controls.Add(new LiteralControl(((LiteralText)fValueLabel).Text));
            }
            else
            {
                detailsPanel.Content.Controls.Add(fValueLabel);
            }

            detailsPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
        }
        #endregion

		#region FillTextFieldSelectionList

		/// <summary>
		/// (details_passoverout.ascx)
		/// </summary>
		/// <param name="oDdl"></param>
		/// <param name="oOptionAccess"></param>
		/// <param name="oField"></param>
		/// <param name="bAddBlank"></param>
		/// <param name="sBlankDisplayValue">text to be used when value is to blank</param>
		public static void FillTextFieldSelectionList (MobilePage page, ref SelectionList oDdl, ref OptionAccess oOptionAccess, MxField oField, bool bAddBlank, string sBlankDisplayValue)
		{
			// Delegates to the full overload without sorting.
			FillTextFieldSelectionList (page, ref oDdl, ref oOptionAccess, oField, bAddBlank, sBlankDisplayValue, false);
		}

		/// <summary>
		/// Fills a dropdown with OptionList values from the database
		/// </summary>
		/// <param name="oDdl">
		/// Comment="Reference to a the dropdown/listbox to be filled with values"
		/// </param>
		/// <param name="oOptionAccess">
		/// Comment="an OptionAccess object"
		/// </param>
		/// <param name="oField">
		/// Comment="The field that contains the OptionList values"
		/// </param>
		/// <param name="bAddBlank">
		/// Comment="If true add a blank line to the dropdown/listbox"
		/// </param>
		/// <param name="bSort">
		/// Comment="If true, the dropdown box will be sorted."
		/// </param>
		public static void FillTextFieldSelectionList (MobilePage page, ref SelectionList oDdl, ref OptionAccess oOptionAccess, MxField oField, bool bAddBlank, string sBlankDisplayValue, bool bSort)
		{
			// Initialize the list field
			// parse out the field values and fill the list.
			// if bAddBlank is true include a blank item
			oDdl.Items.Clear();

            // The blank item goes first, is pre-selected and has an empty value, so it is selected
            // until the user picks something else.
            if (bAddBlank)
            {
                MobileListItem blankItem = new MobileListItem(sBlankDisplayValue, "");
                blankItem.Selected = true;
                oDdl.Items.Add(blankItem);
            }

			try
			{
				OptionList optlist = MaxData.ReadOptionList (page, oOptionAccess, oField);
				if (bSort)
				{
					optlist = MaxData.SortOptionList (optlist);
				}
				foreach (Option opt in optlist)
				{
                    MobileListItem fieldItem = new MobileListItem(opt.DisplayValue, opt.FieldValue);

					// Options with an empty field value are left out. The only blank entry in the
					// list is therefore the one added through bAddBlank.
					if (0 < opt.FieldValue.Length)
					{
						oDdl.Items.Add(fieldItem);
					}
				}
			}
			catch (Exception)
			{}
		}
		#endregion

        #region IsFieldVisible

        public static bool IsFieldVisible(bool bIsMandatory, string sFieldName, string sFieldOmissionString)
		{
			bool bVisible = true;

			// Mandatory fields are always visible, whatever the omission list contains.
			if (!bIsMandatory)
			{
				// The name is upper-cased and wrapped in commas, so only whole entries match. For
				// example, with ",PHONE,FAX," the name "fax" is hidden but "PHON" is not. An empty
				// omission string hides nothing.
				if (-1 < sFieldOmissionString.IndexOf("," + sFieldName.ToUpper() + ","))
				{
					bVisible = false;
				}
			}
			return bVisible;
		}

		public static string GetFieldOmissionString(string sEntityType)
		{
			string sFieldOmissionString = "";
			string sFieldOmission = "FieldOmit_" + sEntityType;

			try
			{
                // Reads the app setting named FieldOmit_ plus the entity type, removes spaces,
                // upper-cases it and wraps it in commas. For example, "Phone, Fax" becomes
                // ",PHONE,FAX,". If the setting is missing, the ToString call throws and an empty
                // string is returned.
                sFieldOmissionString = "," + ConfigurationSettings.AppSettings[sFieldOmission].ToString().Replace (" ", "").ToUpper () + ",";
			}
			catch
			{}
			return sFieldOmissionString;
		}

        #endregion

        #region PrepareDropDown
        /// <summary>
        /// Prepares a dropdown for display.
        /// </summary>
        /// <param name="dd">Reference of Dropdown</param>
        private void PrepareDropDown(ref SelectionList dd)
        {
            // Makes the list render as a dropdown and keeps it on the same line as the Go button.
            dd.SelectType = ListSelectType.DropDown;
            dd.BreakAfter = false;
        }
        #endregion

        protected void SetActions()
        {
            bool isSafari = Convert.ToBoolean(detailsPanel.MobilePage.Session["__IsSafari__"]);
            foreach (ActionItem action in actions)
            {
                // For Safari sessions, the run of six non-breaking spaces is replaced by " -- ".
                // The Replace call changes every such run in the text, not only the leading one.
                if (isSafari && action.Text.StartsWith("\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0"))
                {
                  action.Text = action.Text.Replace("\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0", " -- ");
                }

                // Items are appended, and the link line below is built with +=. Calling SetActions
                // again without a new instance therefore adds the entries a second time.
                actionsDropdown.Items.Add(action);
            }
            if (actionsOnPage != null && actionsOnPage.Length > 0)
            {
                if (actionsOnPage.Length > 0)
                {
                    actionsLinkline.Text += "<b>View: </b>";
                }
                foreach (ActionItem item in actionsOnPage)
                {
                    // Each on-page action becomes a hidden input named after its Value, plus a
                    // link. The link's script copies the Value into that input and submits the
                    // first form. On postback, GetAction then finds a form key whose posted value
                    // equals the action's Value.
                    actionsLinkline.Text += string.Format("<input type=\"hidden\" name=\"{0}\" id=\"{1}\" value=\"\"/>", item.Value, item.Value);
                    actionsLinkline.Text += string.Format("<a href=\"javascript:document.getElementById('{0}').value='{1}';document.forms[0].submit();\" name={3}>{2}</a> | ", item.Value, item.Value, item.Text.Trim(), item.Value);
                }
                actionsLinkline.Text = actionsLinkline.Text.TrimEnd("|".ToCharArray());
            }
            else
            {
                // With no on-page actions the link line is emptied, so DisplayActions does not
                // render it.
                actionsLinkline.Text = "";
            }
            
        }


        public bool ShowViewOptionsInActionsDropDown()
        {
            // Returns the inverse of the session setting, so view options go into the dropdown
            // unless that setting asks for them as links.
            return !SessionManagement.GetViewActionsAsLinksSetting(detailsPanel.MobilePage);
        }

        public void SetActions(ActionItem[] Actions)
        {
            actions = Actions;
            // An empty array rather than null, so SetActions clears the link line.
            actionsOnPage = new ActionItem[0];
            SetActions();
        }

        public void SetActions(ActionItem[] Actions, ActionItem[] ActionsOnPage)
        {
            actions = Actions;
            actionsOnPage = ActionsOnPage;
            SetActions();
        }

        public string GetAction(MobilePage mPage)
        {
            // This sentinel is returned when neither an on-page link nor a dropdown selection is
            // found.
            string strAction = "-none-";
            if (null != actionsOnPage)
            {
                // A form key counts as an on-page action when its posted value equals the Value of
                // any on-page item. The key is the input name, which SetActions set to that same
                // Value. A later matching key overwrites an earlier one.
                foreach (string key in mPage.Request.Form.AllKeys)
                {
                    bool isActionsOnPage = false;
                    foreach (ActionItem item in actionsOnPage)
                    {
                        // The try skips items whose Value cannot be compared, such as a null
                        // Value.
                        try
                        {
                            if (item.Value.Equals(mPage.Request.Form[key]))
                            {
                                isActionsOnPage = true;
                                break;
                            }
                        }
                        catch (Exception) { }    
                    }
                    if (isActionsOnPage)
                    {
                        if (null == mPage.Request.Form[key] || mPage.Request.Form[key].ToString() == string.Empty)
                        {
                            break;
                        }
                        strAction = key;
                    }
                }
            }
            // The dropdown is consulted only when no on-page action was found, so on-page links
            // take precedence.
            if (strAction.Equals("-none-"))
            {
                // Attempt to instead find a selected value from actions dropdown.
                foreach (string key in mPage.Request.Form.AllKeys)
                {
                    if (key.EndsWith(ACTIONS_DROPDOWN_CTRL_ID))
                    {
                        if (null == mPage.Request.Form[key] || mPage.Request.Form[key].ToString() == string.Empty)
                        {
                            break;
                        }
                        else
                        {
                            try
                            {
                                // The posted value is used as an index into actions. For example,
                                // "2" returns actions[2].Value. An empty, non-numeric or
                                // out-of-range value stops the search and leaves the sentinel.
                                int index = int.Parse(mPage.Request.Form[key]);
                                strAction = actions[index].Value;
                            }
                            catch
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return strAction;
        }
        /// <summary>
        /// Only the first form key ending with the dropdown ID decides the result. It returns -1
        /// when that value is missing, empty or not a number. The parsed index is not checked
        /// against the length of actions.
        /// </summary>
        public int GetActionIndex(MobilePage mPage)
        {
            foreach (string key in mPage.Request.Form.AllKeys)
            {
                if (key.EndsWith(ACTIONS_DROPDOWN_CTRL_ID))
                {
                    if (null == mPage.Request.Form[key] || mPage.Request.Form[key].ToString() == string.Empty)
                    {
                        return -1;
                    }
                    try
                    {
                        int index = int.Parse(mPage.Request.Form[key]);
                        return index;
                    }
                    catch
                    {
                        return -1;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Renders only what SetActions already added, so SetActions must be called first. The
        /// dropdown and Go button appear only when there are dropdown items, inside their own
        /// closed table.
        /// </summary>
        public void DisplayActions()
        {
            Command Button = new Command();
            Button.Text = r.GetString(-1, "FLD_OUTPUT_GO");
            // Display
            PrepareDropDown(ref actionsDropdown);
            if (actionsDropdown.Items.Count > 0)
            {
                // This ID is the suffix that GetAction and GetActionIndex look for in the posted
                // form keys.
                actionsDropdown.ID = ACTIONS_DROPDOWN_CTRL_ID;
                string align = "right";
                // Symbian and Android sessions get a left-aligned action row. All other sessions,
                // including those with no markers, get right alignment.
                bool isSymbian = Convert.ToBoolean(detailsPanel.Page.Session["__IsSymbian__"]);
                bool isAndroid = Convert.ToBoolean(detailsPanel.Page.Session["__IsAndroid__"]);
                if (isSymbian || isAndroid)
                {
                    align = "left";
                }
                detailsPanel.Content.Controls.Add(new LiteralControl("<table width=\"100%\">"));
                detailsPanel.Content.Controls.Add(new LiteralControl("<tr id=actionsRow><td valign=top nowrap=nowrap colspan=2 align='" + align + "'>"));
                detailsPanel.Content.Controls.Add(actionsDropdown);

                detailsPanel.Content.Controls.Add(Button);
                detailsPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
                detailsPanel.Content.Controls.Add(new LiteralControl("</table>"));
            }
            // The link line is added after the dropdown table, and only when it has text.
            if (null != actionsLinkline.Text && 0 < actionsLinkline.Text.Length)
            {
                detailsPanel.Content.Controls.Add(actionsLinkline);
            }
        } // end function displayActions


        protected string itemsCount(int count)
        {
            // Formats a count for display, with -1 shown as a question mark. For example, 5 gives
            // "5", 0 gives "0" and -1 gives "?".
            string str = count + "";
            return (-1 == count) ? "?" : str;
        }


        
    } // === end of class DetailsOutputAssistant ===
}
