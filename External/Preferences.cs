namespace Valraria.External
{
    using System;
    using System.Web.UI.WebControls;

	public class PreferenceNames
	{
		public const string ShowTreeView = "bShowTreeView";
        public const string CarryForward = "CarryForward";
        public const string GridSize = "DefaultRecordsPerPage";
        public const string DisplayBlankUDFs = "DisplayBlankUDFs";
        public const string MaximumRecordsReturned = "MaximumRecordsReturned";
        public const string PhoneListPreferredView = "PhoneListPreference";
    }

	/// <summary>
	/// This is the base class for goods user preferences
	/// </summary>
	
	public class Preference
	{
        public PreferenceType Type;
        public PreferenceChoiceType ChoiceType;
        public PreferenceBooleanType BooleanType;

        public System.Collections.ArrayList Choices;
        private string defaultValue;
		public string LabelText;

        /// <summary>
        /// Constructor for types other than Boolean
        /// </summary>
        public Preference(PreferenceType type, PreferenceChoiceType choiceType)
        {
            // A YesNo preference must set a boolean type, so it has to go through the
            // three-argument constructor.
            if (choiceType == PreferenceChoiceType.YesNo)
                throw new Exception("Invalid constructor used. Use the one with three parameters.");

            Type = type;
            ChoiceType = choiceType;
            BooleanType = PreferenceBooleanType.None;
            Choices = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Constructor for only Boolean Types
        /// </summary>
        public Preference(PreferenceType type, PreferenceChoiceType choiceType, PreferenceBooleanType booleanType)
        {
            // Only YesNo choices are accepted here.
            if (choiceType != PreferenceChoiceType.YesNo)
                throw new Exception("Invalid constructor used. Use the one with two parameters.");

            Type = type;
            ChoiceType = choiceType;
            BooleanType = booleanType;
            Choices = new System.Collections.ArrayList();
        }

        /// <summary>
        /// To use for dropdowns and radiobuttons
        /// </summary>
        public void AddChoice(string Text, string Value)
        {
            // The same ListItem instances are reused every time a control is built, so each build
            // sets Selected afresh on every item.
            Choices.Add(new ListItem(Text, Value));
        }

        /// <summary>
        /// Sets the default value for dropdowns and radiobuttons
        /// </summary>
        public void SetDefaultValue(string DefaultValue)
        {
            defaultValue = DefaultValue;
        }

        /// <summary>
        /// Creates a dropdown. Don't forget to set the default value and choices first.
        /// </summary>
        public DropDownList CreateDropDown(string id)
        {
            DropDownList ddl = new DropDownList();
            ddl.ID = id;

            for (int i = 0; i < Choices.Count; i++)
            {
                ListItem li = (ListItem)Choices[i];
                // The match is on Value, not Text. If no value matches, nothing is preselected.
                li.Selected = (defaultValue == li.Value);

                ddl.Items.Add(li);
            }

            ddl.CssClass = "toolbar_text";
            return ddl;
        }

        /// <summary>
        /// Creates a radiobutton list. Yes, No choice is default. Use method AddChoice to specify your own.
        /// Don't forget to set the default value and choices first.
        /// </summary>
        public RadioButtonList CreateRadioButtons(string id)
        {
            RadioButtonList rbl = new RadioButtonList();
            rbl.ID = id;

            // Adds Yes/No defaults once, only when no choices were given, and they stay in Choices
            // afterwards.
            if (Choices.Count == 0)
            {
                this.Choices.Add(new ListItem("Yes", "Yes"));
                this.Choices.Add(new ListItem("No", "No"));
            }

            for (int i = 0; i < Choices.Count; i++)
            {
                ListItem li = (ListItem)Choices[i];
                li.Selected = (defaultValue == li.Value);

                rbl.Items.Add(li);
            }

            rbl.RepeatDirection = RepeatDirection.Horizontal;
            rbl.CssClass = "toolbar_text";
            return rbl;
        }

        public Label CreateLabel()
        {
            Label lbl = new Label();
            // Adds a colon unless the trimmed text already ends with one. A null LabelText throws
            // NullReferenceException.
            lbl.Text = LabelText + (LabelText.Trim().EndsWith(":")?"":":");
            lbl.CssClass = "toolbar_text";

            return lbl;
        }

        public TableRow CreateRowWithLabel()
        {
            TableRow tr = new TableRow();
            tr.Cells.Add(new TableCell());
            tr.Cells.Add(new TableCell());
            tr.Cells[0].Width = Unit.Percentage(50);
            tr.Cells[1].Width = Unit.Percentage(50);
            tr.Cells[0].HorizontalAlign = HorizontalAlign.Left;
            tr.Cells[1].HorizontalAlign = HorizontalAlign.Left;
            // The second cell is left empty for the caller to fill with the input control.
            tr.Cells[0].Controls.Add(this.CreateLabel());

            return tr;
        }
    }
}
