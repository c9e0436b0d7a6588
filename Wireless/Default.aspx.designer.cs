namespace Valraria.Wireless
{
    public partial class Default
    {
        protected System.Web.UI.MobileControls.Form Form1;
        protected System.Web.UI.MobileControls.Panel Panel1;
        protected System.Web.UI.MobileControls.Panel PanelPWChange;
        protected System.Web.UI.MobileControls.Form resultForm;
        protected System.Web.UI.MobileControls.Panel Panel2;
    }
}
