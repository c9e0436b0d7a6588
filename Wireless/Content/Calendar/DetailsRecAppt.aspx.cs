using System;
using System.Web.SessionState;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Wireless.DetailsOutput;

namespace Valraria.Wireless.Content.Calendar
{
	/// <summary>
	/// How a recurring appointment ("key") recurs, the page its details' Recurring link opens, built
	/// like DetailsAppt: how often (the library's RecurringFrequency: 1 daily, 2 weekly, 3 monthly,
	/// 4 yearly), from and until when, and a link back to the appointment.
	/// </summary>
	public class DetailsRecAppt : MobilePage, IRequiresSessionState
	{
		protected Panel detailsApptPanel;
		protected Form Form1;

		protected void Page_Load(object sender, EventArgs e)
		{
			SessionManagement.CheckAccess(this);
			BackLinkManagement.Set(this, "blCalRecApptDetails");
			RenvaZa.StrResourceMgr m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];
			Encodable CurrentKey = new Encodable(this, "key");
			AppointmentAccess appAccess = SessionManagement.ABMaster(this).CreateAppointmentAccess(SessionManagement.LoginString(this));
			AppointmentList apptList = appAccess.ReadListSpecial(appAccess.TranslateKeyForUser(CurrentKey.Value, SessionManagement.CurrentUser(this).UserId.Value), "", "", "", "", false, 0);
			DetailsOutputAssistant recDet = new DetailsOutputAssistant(detailsApptPanel, m_StrMgr);
			recDet.DisplayTitle(m_StrMgr.GetString(-1, "GEN_TITLE_RECURRING_APPT"));
			if (apptList.Count == 0)
			{
				recDet.DisplayWarning(m_StrMgr.GetString(-1, "MSG_CANNOT_GET_APPT"));
				recDet.DisplayEnd();
				return;
			}
			Appointment appt = apptList.Item(0);
			recDet.DisplayFieldAsLink(Common.CutOff(appt.Text.Value.Replace("\r", "").Replace("\n", " "), 50), UrlManagement.AppointmentDetailsUrl(Server.UrlEncode(appt.Key)));
			recDet.DisplayField(m_StrMgr.GetString(-1, "FLD_CAL_RECURS"), m_StrMgr.GetString(-1, "GEN_CAL_RECURS_" + appt.RecurringFrequency.Value));
			recDet.DisplayField(m_StrMgr.GetString(-1, "FLD_CAL_RECURS_FROM"), MaxData.ParseMxDateToDateOnly(appt.RecurringStartDate).ToString("ddd, MMM d, yyyy"));
			recDet.DisplayField(m_StrMgr.GetString(-1, "FLD_CAL_RECURS_UNTIL"), MaxData.ParseMxDateToDateOnly(appt.RecurringEndDate).ToString("ddd, MMM d, yyyy"));
			recDet.DisplayEnd();
		}
	}
}
