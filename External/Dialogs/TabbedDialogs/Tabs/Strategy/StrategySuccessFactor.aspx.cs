/*
 * Edits one success factor of the opportunity strategy held in session, either a new one (query
 * mode "add") or an existing one found by the query key. Every request first resolves the strategy
 * and the factor from session. On the first load, the factor's standings are copied into a session
 * working list. The listbox and the Delete button work only on that list, and the factor's own
 * standings are replaced from it only when OK is pressed. OK checks the name and the integer
 * weight, adds the factor to the strategy in add mode, reweights, and returns the factor key to
 * the opener window before closing.
 */
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
  using System;
  using System.Collections;
  using System.Data;
  using System.Web;
  using System.Web.Security;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.HtmlControls;
  using System.Collections.Generic;
  using System.Text;
  using Valraria.Data;
  using RenvaZa;
  using SessionVars = Valraria.External.SessionVars;
  using Valraria.External;
  using Valraria.External.Comparers;

 

  /// <summary>
  /// Opportunity strategy success factor edit page.
  /// </summary>
  public class StrategySuccessFactor : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
  {
    protected HtmlGenericControl Title;
    protected TextBox SuccessFactorName;
    protected TextBox SuccessFactorDescription;
    protected TextBox SuccessFactorWeight;
    protected ListBox StandingsList;
    protected Button NewButton;
    protected Button ModifyButton;
    protected Button DeleteButton;
    protected TextBox Comments;
    protected Label lblRequiredFld;
    protected Button OkButton;
    protected Button CloseButton;
    protected HtmlForm Form1;

    protected new System.Web.Profile.DefaultProfile Profile
    {
      get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
      get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    /// <summary>
    /// Reads localized captions through m_StrMgr, so it depends on OnInit having loaded the manager
    /// from session. The "*" on the name caption matches the required-field legend.
    /// </summary>
    private void SetInterfaceStrings()
    {
      this.Title.InnerText = m_StrMgr.GetString(-1, "GEN_STGY_DLG_MODIFY_TITLE");
      interfaceStringDetails = m_StrMgr.GetString(-1, "GEN_STGY_SUCC_FACTOR_DIALOG_TITLE");

      interfaceStringName = "*" + m_StrMgr.GetString(-1, "GEN_STGY_NAME") + ":";
      interfaceStringDescription = m_StrMgr.GetString(-1, "FLD_STGY_DESCRIPTION") + ":";
      interfaceStringWeight = m_StrMgr.GetString(-1, "GEN_STGY_WEIGHT");
      interfaceStringStandingList = m_StrMgr.GetString(-1, "GEN_STGY_STANDING_LIST");
      interfaceStringComments = m_StrMgr.GetString(-1, "GEN_STGY_COMMENTS");

      NewButton.Text = m_StrMgr.GetString(-1, "GEN_STGY_NEW");
      ModifyButton.Text = m_StrMgr.GetString(-1, "GEN_STGY_MODIFY") + "...";
      DeleteButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_DEL");
      
      this.lblRequiredFld.Text = "*" + m_StrMgr.GetString(-1, "FLD_APPT_REQUIRED_FIELD");
      
      OkButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
      CloseButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
      // Captions are set before SetSuccessFactor so that, in add mode, its add title replaces the
      // modify title set here.
      this.SetInterfaceStrings();

      this.Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

      SetSuccessFactor();

      // The factor is null when the session has no strategy, or in modify mode when the key is
      // missing or matches no factor. In that case the window closes instead of rendering the
      // form.
      if (CurrentSuccessFactor == null)
      {
          this.Controls.Add(new LiteralControl("<script language=javascript> window.close(); </script>"));
          return;
      }

      if (! Page.IsPostBack)
      {
          /// Store list
          Session.Remove("___strat__StandingsBeingEdited");

          Valraria.Data.OpportunityStandingList standingsCopy = new Valraria.Data.OpportunityStandingList();
          foreach(Valraria.Data.OpportunityStanding standing in CurrentSuccessFactor.Standings)
          {
              standingsCopy.Add(new Valraria.Data.OpportunityStanding(standing));
          }

          Session["___strat__StandingsBeingEdited"] = standingsCopy;

          PopulateForm();
      }

      NewButton.Attributes.Add("onclick", "return newStanding (\"" + Server.UrlEncode(CurrentSuccessFactor.Key) + "\");");
      ModifyButton.Attributes.Add("onclick", "return modifyStanding (\"" + Server.UrlEncode(CurrentSuccessFactor.Key) + "\");");
      
      // A factor named "on schedule" in any letter case, with no surrounding spaces, locks name,
      // description, weight, New and Delete. Modify stays enabled. The client flag
      // IsDeleteButtonAvailable is written only when the factor is unlocked.
      bool flag = true;
      if (CurrentSuccessFactor.Name.Value.ToLower().Equals("on schedule"))
      {
          flag = false;
      }
      NewButton.Enabled = flag;
      DeleteButton.Enabled = flag;

      if (flag == true)
      {
          Response.Write("<Script language=\"javascript\">var IsDeleteButtonAvailable = true; </script>");
      }

      SuccessFactorName.Enabled = flag;
      SuccessFactorDescription.Enabled = flag;
      SuccessFactorWeight.Enabled = flag;
      
    }

    /// <summary>
    /// Resets CurrentSuccessFactor and returns early, leaving it null, whenever the strategy or the
    /// factor cannot be found.
    /// </summary>
    private void SetSuccessFactor()
    {
      CurrentSuccessFactor = null;

      string key;

      if (Session["___strat__CurrentStrategy"] == null)
          return;
      CurrentStrategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];

      // Get mode
      CurrentMode = (int)Modes.Modify;
      // Any mode value other than exactly "add", including a missing one, means modify.
      if (Request.QueryString["mode"] == "add")
        CurrentMode = (int)Modes.Add;

      if (CurrentMode == (int)Modes.Modify)
      {
        // Get key of success factor to edit
        key = Request.QueryString["key"];
        if (key == null)
          return;

        CurrentSuccessFactor = StrategySession.GetSuccessFactorByKey(this, key);
        if (CurrentSuccessFactor == null)
          return;
      }
      else
      {
        Title.InnerText = m_StrMgr.GetString(-1, "GEN_STGY_ADD_SUCC_FACTOR");

        CurrentSuccessFactor = new OpportunitySuccessFactor();
        CurrentSuccessFactor.SetFieldLabels();
      }

      // Registers the factor with StrategySession, including a fresh one in add mode.
      StrategySession.SetCurrentSuccessFactor(this, CurrentSuccessFactor);
    }

    private void PopulateForm()
    {
      SuccessFactorName.Text = CurrentSuccessFactor.Name.Value;
      SuccessFactorDescription.Text = CurrentSuccessFactor.Description.Value;
      SuccessFactorWeight.Text = CurrentSuccessFactor.Weight.ToFriendlyString(MaxData.GetPortalCultureString(this));

      PopulateStandingsList();
    }

    /// <summary>
    /// Sorting happens on a temporary ArrayList using StandingComparerDesc, so the order of the
    /// session list is left unchanged. Item values are URL-encoded keys, and DeleteSelectedStanding
    /// decodes them.
    /// </summary>
    private void PopulateStandingsList()
    {
      StandingsList.Items.Clear();

      Valraria.Data.OpportunityStandingList l = (Valraria.Data.OpportunityStandingList)Session["___strat__StandingsBeingEdited"];
      ArrayList tempList = new ArrayList();
      foreach (Valraria.Data.OpportunityStanding standing in l)
      {
          tempList.Add(standing);
      }

      tempList.Sort(new StandingComparerDesc());
      for (int i = 0; i < tempList.Count; i++)
      {
          Valraria.Data.OpportunityStanding standing = (Valraria.Data.OpportunityStanding)tempList[i];
          StandingsList.Items.Add(new ListItem(StandingDisplayValue(standing), Server.UrlEncode(standing.Key)));
      }
    }

    private string StandingDisplayValue(OpportunityStanding Standing)
    {
      // Builds the list text as the name cut to 80 characters, then the score in the portal
      // culture in brackets, e.g. "Strong [5]".
      return (MaxData.TrimLongString(Standing.Name.Value, 80) + " [" + Standing.Score.ToFriendlyString(MaxData.GetPortalCultureString(this)) + "]");
    }

    #region Event handling
    protected override void OnInit(EventArgs e)
    {
      // The string manager must be loaded before Page_Load, which reads it first.
      m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

      //
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      //
      InitializeComponent();
      base.OnInit(e);
    }
    
    /// <summary>
    ///		Required method for Designer support - do not modify
    ///		the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
        this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
        this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
        this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
    }

    /// <summary>
    /// Only rebuilds the list, so any change made to the session working list since the last render
    /// is shown.
    /// </summary>
    private void NewButton_Click(object sender, System.EventArgs e)
    {
        PopulateStandingsList();
    }

    private void ModifyButton_Click(object sender, System.EventArgs e)
    {
        PopulateStandingsList();
    }

    private void DeleteButton_Click(object sender, System.EventArgs e)
    {
        DeleteSelectedStanding();
        PopulateStandingsList();
    }

    private void DeleteSelectedStanding()
    {
        string selectedUrlValue = Server.UrlDecode(StandingsList.SelectedValue);

        Valraria.Data.OpportunityStandingList l = (Valraria.Data.OpportunityStandingList)Session["___strat__StandingsBeingEdited"];
        int i = 0;
        // Removes the first standing whose key matches, by position. The break stops the
        // enumeration right after the list changes. If no key matches, the list is unchanged.
        foreach (Valraria.Data.OpportunityStanding standing in l)
        {
            if (standing.Key == selectedUrlValue)
            {
                l.Remove(i);
                break;
            }
            ++i;
        }        
    }

      private void CloseButton_Click(object sender, System.EventArgs e)
      {
          Controls.Add(new LiteralControl("<script language=javascript> window.close(); </script>"));           
      }

    private void OkButton_Click(object sender, System.EventArgs e)
    {
        // Page_Load has already run SetSuccessFactor by the time this handler runs, so this is a
        // second attempt at resolving the factor.
        if (CurrentSuccessFactor == null)
        {
            SetSuccessFactor();
        }

        if (CurrentSuccessFactor == null)
        {
            this.Controls.Add(new LiteralControl("<script language=javascript> window.close(); </script>"));
            return;
        }

        // The check uses the trimmed text, but the untrimmed text is what gets stored.
        if (SuccessFactorName.Text.Trim() == "")
        {
            SessionVars.Alert(this, "SuccessFactor Name cannot be blank.");
            return;
        }

        CurrentSuccessFactor.Name.Value = SuccessFactorName.Text;

        int weight = 0;
        try
        {
            // The name has already been written at this point, so a weight that fails to parse
            // returns with only the name changed.
            weight = int.Parse(SuccessFactorWeight.Text);
        }
        catch
        {
            SessionVars.Alert(this, "SuccessFactor Weight field value has invalid number.");
            return;
        }
        CurrentSuccessFactor.Description.Value = SuccessFactorDescription.Text;
        CurrentSuccessFactor.Weight.Value = weight;
        // The factor's standings are replaced by new instances built from the working list, so
        // later edits to the session list do not reach them.
        CurrentSuccessFactor.Standings.Clear();

        Valraria.Data.OpportunityStandingList standingsBeingEdited = (Valraria.Data.OpportunityStandingList)Session["___strat__StandingsBeingEdited"];
        foreach (Valraria.Data.OpportunityStanding standing in standingsBeingEdited)
        {
            CurrentSuccessFactor.Standings.Add(new Valraria.Data.OpportunityStanding(standing));
        }

        // In modify mode the factor already belongs to the strategy, so only a new factor is
        // appended.
        if (CurrentMode == (int)Modes.Add)
        {
            CurrentStrategy.SuccessFactors.Add(CurrentSuccessFactor);
        }

        OpportunitySuccessFactor.Reweight(ref CurrentStrategy.SuccessFactors);            
        CurrentStrategy.ReweightAndRecalculate();

        // Writes the factor key into the opener's CurrentFocusKey element, sets the dialog return
        // value to '1', and closes the window.
        string script = "window.dialogArguments.document.getElementById('CurrentFocusKey').value='{0}';window.returnValue = '1'; window.close();";
        script = String.Format(script, CurrentSuccessFactor.Key);
        this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));
                                                                                       
    }
    #endregion

    protected string interfaceStringDetails = "";
    protected string interfaceStringName = "";
    protected string interfaceStringWeight = "";
    protected string interfaceStringDescription = "";
    protected string interfaceStringStandingList = "";
    protected string interfaceStringComments = "";

    // Mode constants
    private enum Modes
    {
      Add,
      Modify
    };

    /// <summary>
    /// Holds a Modes value as an int. These three fields are set again on every request by
    /// SetSuccessFactor.
    /// </summary>
    private int CurrentMode;
    private OpportunitySuccessFactor CurrentSuccessFactor;
    private OpportunityStrategy CurrentStrategy;

    private StrResourceMgr m_StrMgr = null;
  }
}
