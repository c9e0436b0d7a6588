/*
 * Holds a prompt and its kind, and shows them in a label and up to three answer buttons. The kind
 * sets which buttons appear and their captions. A non-empty alert text makes the first button show
 * a browser alert before calling showProgressPanel.
 */
using System;
using Valraria.Web.Base.Common;
using System.Web.UI.WebControls;


internal enum QuestionType
{
    Group = 0,
    Recurring,
    Conflict,
    Orphaning
}

internal class Question
{
    private string QuestionText;
    public QuestionType Type;
    public bool Answer;
    /// <summary>
    /// Read by ShowQuestion, so it must be set before that call to take effect.
    /// </summary>
    public string AlertMessageIfAnswer1;

    public Question(string qText, QuestionType qType)
    {
        this.QuestionText = qText;
        this.Type = qType;
        this.AlertMessageIfAnswer1 = string.Empty;
    }

    public void ShowQuestion(Label QLabel, Button Answer1, Button Answer2, Button Answer3)
    {
        // Each button is reset to visible first, so a button hidden by an earlier question
        // reappears.
        Answer1.Visible = true;
        Answer2.Visible = true;
        Answer3.Visible = true;

        if (this.Type == QuestionType.Recurring)
        {
            Answer1.Text = "Yes";
            Answer2.Text = "No";
            Answer3.Visible = false;
        }

        if (this.Type == QuestionType.Group)
        {
            Answer1.Text = "Just User";
            Answer2.Text = "All Users";
            Answer3.Text = "Cancel";
        }

        if (this.Type == QuestionType.Conflict || this.Type == QuestionType.Orphaning)
        {
            Answer1.Text = "Yes";
            Answer2.Visible = false;
            Answer3.Text = "No";
        }

        if (this.AlertMessageIfAnswer1 != string.Empty)
        {
            // Each branch clears the handler the other sets, so a reused button keeps only one
            // onclick script.
            Answer1.OnClientClick = "";
            Answer1.Attributes["onclick"] = string.Format("alert ('{0}');return showProgressPanel();", this.AlertMessageIfAnswer1);
        }
        else
        {
            Answer1.OnClientClick = "return showProgressPanel();";
            Answer1.Attributes["onclick"] = string.Empty;
        }

        QLabel.Text = this.QuestionText;
    }
}
