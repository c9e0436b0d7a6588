namespace Valraria.Wireless.Content.Calendar
{
    public partial class EditAppointment
    {
        protected System.Web.UI.MobileControls.Form Form1;
        protected System.Web.UI.MobileControls.Panel detailsApptPanel;
    }
}
