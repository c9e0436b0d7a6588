namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    public class CaseNotes : System.Web.UI.UserControl
    {
     
        #region Web Form Designer generated code
        /// <summary>
        /// The designer-required initialisation runs before the base OnInit so that any event
        /// wiring exists by the time Load fires.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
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
        }
        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {

        }
    }
}
