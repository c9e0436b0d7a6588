/*
 * Sets the visibility, maximum length and label text of the controls on an address book entry edit
 * panel. Each ControlList entry is an object array: its first element is either a data field or a
 * special-case string, and its second is a mobile control. SetFieldProperties walks the list and
 * sends every entry to the one overload picked by the runtime types of those two elements.
 * Visibility comes from the entity type's omission string, checked through IsFieldVisible. Const
 * must run before SetFieldProperties, because the constructor leaves ControlList null, and the
 * list has to be filled between the two calls.
 */
using RenvaZa;
using Valraria.Data;
using Valraria.Wireless.DetailsOutput;
using System.Collections;
using System.Web.UI.MobileControls;

namespace Valraria.Wireless.PanelControls.ABook
{
    /// <summary>
    /// Summary description for PanelControls
    /// </summary>
    public class EditAbEntryPanelControls
    {
        /// <summary>
        /// Holds object[] pairs: element 0 is an MxField or a string, and element 1 is a TextBox,
        /// SelectionList or Label.
        /// </summary>
        protected ArrayList ControlList;

        private StrResourceMgr m_StrMgr;

        public void Const()
        {
            ControlList = new ArrayList();
        }

        public EditAbEntryPanelControls(StrResourceMgr strResourceMgr)
        {
            m_StrMgr = strResourceMgr;
        }

        public void SetFieldProperties(string sEntityType)
        {
            // The omission string is fetched once and shared by every entry in the list.
            string sFieldOmissionString = DetailsOutputAssistant.GetFieldOmissionString(sEntityType);

            foreach (object[] oParams in ControlList)
            {
                MxField oField = null;
                string sSpecialCase = "";


                // Only an element whose runtime type is exactly System.String counts as a special
                // case; anything else is cast to MxField, and that cast throws for any other type.
                if (oParams[0].GetType().ToString().CompareTo("System.String") == 0)
                {
                    sSpecialCase = oParams[0].ToString();
                }
                else oField = (MxField)oParams[0];


                // Controls are matched by the end of their full type name, tested in the order
                // TextBox, SelectionList, Label; an entry that matches none of the three is left
                // unchanged.
                if (oParams[1].GetType().ToString().EndsWith("TextBox"))
                {
                    if (null != oField)
                    {
                        SetFieldProperties(oField, sFieldOmissionString, (TextBox)oParams[1]);
                    }
                    else SetFieldProperties(sSpecialCase, sFieldOmissionString, (TextBox)oParams[1]);
                }
                else if (oParams[1].GetType().ToString().EndsWith("SelectionList"))
                {
                    if (null != oField)
                    {
                        SetFieldProperties(oField, sFieldOmissionString, (SelectionList)oParams[1]);
                    }
                    else SetFieldProperties(sSpecialCase, sFieldOmissionString, (SelectionList)oParams[1]);
                }
                else if (oParams[1].GetType().ToString().EndsWith("Label"))
                {
                    if (null != oField)
                    {
                        SetFieldProperties(oField, sFieldOmissionString, (Label)oParams[1]);
                    }
                    else SetFieldProperties(sSpecialCase, sFieldOmissionString, (Label)oParams[1]);
                }
            }
        }

        private void SetFieldProperties(MxField oField, string sFieldOmissionString, SelectionList oDdl)
        {
            oDdl.Visible = DetailsOutputAssistant.IsFieldVisible(oField.Mandatory, oField.FieldName, sFieldOmissionString);
        }

        private void SetFieldProperties(string sSpecialCaseString, string sFieldOmissionString, SelectionList oDdl)
        {
            bool bMandatory = true; //for now, we can't deal with mandatory field stars easilly, not an important feature, so we wont do it.
            // Every special-case selection list is hidden, whatever the omission string holds.
            oDdl.Visible = false; //This needs to be false for filed omission for wireless to work.
        }

        private void SetFieldProperties(MxField oField, string sFieldOmissionString, TextBox oTextBox)
        {
            int maxChars = 255;
            // Any exception while reading the limit, including a failed cast for a field that is
            // not an MxString, leaves the default of 255.
            try
            {
                maxChars = ((MxString)oField).MaximumCharacters;
            }
            catch (System.Exception) //thrown from inside the MxMultilineString class for some contacts with too many carriage returns, fall back to the default length.
            {
                maxChars = 255;
            }



            oTextBox.Visible = DetailsOutputAssistant.IsFieldVisible(oField.Mandatory, oField.FieldName, sFieldOmissionString);
            oTextBox.MaxLength = maxChars;
        }

        private void SetFieldProperties(string sSpecialCaseString, string sFieldOmissionString, TextBox oTextBox)
        {
            // Only the website special case can be shown, and its visibility is decided as for a
            // non-mandatory field; every other special-case text box is hidden. Both cases get a
            // limit of 255.
            if (0 == sSpecialCaseString.CompareTo(m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE")))
            {
                oTextBox.Visible = DetailsOutputAssistant.IsFieldVisible(false, m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE"), sFieldOmissionString);
                oTextBox.MaxLength = 255;
            }
            else
            {
                oTextBox.Visible = false;
                oTextBox.MaxLength = 255;
            }
        }

        private void SetFieldProperties(MxField oField, string sFieldOmissionString, Label oLabel)
        {
            oLabel.Visible = DetailsOutputAssistant.IsFieldVisible(oField.Mandatory, oField.FieldName, sFieldOmissionString);

            string sLabelText = oField.FieldLabel;
            // AddressLine1 takes the shared address caption in place of its own label.
            // AddressLine2 is hidden with empty text, so the block below leaves its label text
            // unchanged.
            if (0 == (oField.FieldName.CompareTo("AddressLine1")))
            {
                sLabelText = m_StrMgr.GetString(-1, "FLD_ABOOK_ADDR");
            }
            else if (0 == (oField.FieldName.CompareTo("AddressLine2")))
            {
                sLabelText = "";
                oLabel.Visible = false;
            }

            // A label with empty text keeps whatever text it had. Otherwise a mandatory field gets
            // the mark sign before the colon, e.g. "Phone" becomes "Phone" + mark sign + ":".
            if (0 < sLabelText.Length)
            {
                if (oField.Mandatory)
                {
                    sLabelText = sLabelText + m_StrMgr.GetString(-1, "FLD_ABOOK_MARK_SIGN");
                }
                sLabelText += ":";
                oLabel.Text = sLabelText;
            }
        }

        private void SetFieldProperties(string sSpecialCaseString, string sFieldOmissionString, Label oLabel)
        {
            string sLabelText = "";
            bool bMandatory = false;

            // The website label follows the omission string as a non-mandatory field, and the
            // modify-mailing-address label is always visible. Any other special-case label is
            // hidden and keeps its text.
            if (0 == sSpecialCaseString.CompareTo(m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE")))
            {
                bMandatory = false;
                oLabel.Visible = DetailsOutputAssistant.IsFieldVisible(bMandatory, m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE"), sFieldOmissionString);
                sLabelText = m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE");
            }
            else if (0 == sSpecialCaseString.CompareTo(m_StrMgr.GetString(-1, "FLD_ABOOK_MODIFY_MAILING_ADDR")))
            {
                oLabel.Visible = true;
                sLabelText = m_StrMgr.GetString(-1, "FLD_ABOOK_MODIFY_MAILING_ADDR");
                bMandatory = false;
            }
            else //i added this else because if the label isnt one of the above 2, it wont show up at all.
            {
                oLabel.Visible = false;
            }

            if (0 < sLabelText.Length) //makes the label have a star on it if it's mandatory
            {
                // A star is added before the trailing colon when bMandatory is set or when the
                // text equals the full-access or read-access resource string.
                if (bMandatory || sLabelText.CompareTo(m_StrMgr.GetString(-1, "FLD_ABOOK_FULL_ACCESS")) == 0 || 0 == sLabelText.CompareTo(m_StrMgr.GetString(-1, "FLD_ABOOK_READ_ACCESS")))
                {
                    sLabelText += m_StrMgr.GetString(-1, "FLD_ABOOK_STAR_SIGN");
                }
                sLabelText += ":";
                oLabel.Text = sLabelText;
            }
        }
    }
}
