using System;
using System.Web.SessionState;
using Valraria.Data;

namespace Valraria.Employee.Dialogs.PhoneDailer
{
    /// <summary>
    /// Logs a timed phone call (PhoneLog.aspx, posted by the phone timer's onSave): a phone-call note with the call's
    /// length and the note typed in the timer, on the record the call was about (the one switched to during the call
    /// when switched is "true", else the one dialled, else the posted key). Answers "OK".
    /// </summary>
    public class PhoneLog : System.Web.UI.Page, IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.ContentType = "text/plain";
            AddressBookMaster master = Session["maxAb"] as AddressBookMaster;
            string login = Session["loginString"] as string;
            if (master == null || login == null)
            {
                Response.Write("FAILURE");
                return;
            }
            MxObject record = (Request.Form["switched"] == "true" ? Session["__phoneSwitchEntry"] : Session["__phoneCurrentEntry"]) as MxObject;
            string key = record != null ? record.Key : Request.Form["key"];
            AbEntryAccess abAccess = master.CreateAbEntryAccess(login);
            if (record == null && !string.IsNullOrEmpty(key))   // a call received: the record of the posted key
            {
                AbEntryList found = abAccess.ReadList(MxSearchString.MakeKEY(key));
                if (found.Count > 0) record = found[0];
            }
            // The timer's note box comes back from each post-back with the page's indentation before its text.
            string text = "Phone Call: " + Valraria.Web.MaxData.GetPhoneCallName(abAccess, record)
                + "\r\nDuration: " + Request.Form["duration"] + "\r\n" + (Request.Form["note"] ?? "").TrimStart();
            Valraria.Web.MaxData.CreateNote(key, master.CreateNoteAccess(login), master.CreateUserAccess(login), (User)Session["loggedInUser"],
                text, activityType.PhoneCall, this);
            foreach (string name in new[] { "__phoneCurrentAbEntry", "__phoneCurrentEntry", "__phoneSwitchAbEntry", "__phoneSwitchEntry", "__phoneCallInProgress", "__phoneNote" })
                Session[name] = null;
            Response.Write("OK");
        }
    }
}
