/*
 * Answers HTTP requests against an IMAP session already held for the user and returns a short
 * plain-text status. The op request value chooses the action: keepalive sends a NOOP, and markread
 * finds the message named by key in the current mailbox and adds the Seen flag. The connection
 * comes from ImapUtility using this page, so an earlier request must have opened it and selected a
 * mailbox. Each outcome ends in one response of SUCCESS or FAILURE[code].
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Dart.PowerTCP.Mail;

namespace Valraria.Employee.Services
{
	/// <summary>
	/// Used to perform imap operations
	/// </summary>
	public class ImapOperation : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
protected System.Web.Profile.DefaultProfile Profile
{
   get
   {
      return (System.Web.Profile.DefaultProfile) this.Context.Profile;
   }
}
protected ASP.global_asax ApplicationInstance
{
   get
   {
      return (ASP.global_asax) this.Context.ApplicationInstance;
   }
}

		private void Page_Load(object sender, System.EventArgs e)
		{
			bool bSuccess = false;
			// NO_IMAP is the default, so it is reported when no usable connection exists and also
			// when op names an operation other than keepalive or markread.
			string sErrCd = "NO_IMAP";
			try
			{
				string sUID = "";
				string sOp = "";

				try
				{
					// A missing key makes Request return null, so ToString throws and the catch
					// leaves an empty string; op is read the same way.
					sUID = Request["key"].ToString();
				}
				catch (Exception)
				{
					sUID = "";
				}

				try
				{
					sOp = Request["op"].ToString();
				}
				catch (Exception)
				{
					sOp = "";
				}

				if (0 < sOp.Length)
				{
					Imap yImap     = ImapUtility.GetExistingImapConnection(this);

					if (null != yImap && yImap.Connected
						&& yImap.Connected && null != yImap.CurrentMailbox)
					{
						if (0 == sOp.CompareTo("keepalive"))
						{
							//simple noop
							ImapResponse rResp = yImap.Noop();
							if (ImapStatus.Ok.Equals(rResp.Status))
							{
								sErrCd = "";
								bSuccess=true;
							}
							else
							{
								sErrCd = "NOOP_FAIL";
							}					
						}
						else if (0 == sOp.CompareTo("markread"))
						{
							// Set before the lookup so that if finding or fetching the message
							// throws, the outer catch reports FIND_MESSAGE_FAIL.
							sErrCd = "FIND_MESSAGE_FAIL";
							ImapMessage yMsg = ImapUtility.FindImapMessageInCollection(yImap.CurrentMailbox.Messages, sUID.ToString(), this).Get();
							// An already seen message is not flagged again and is reported as the
							// failure ALREADY_READ.
							if (false == yMsg.Seen)
							{
								ImapResponse rResp = yImap.CurrentMailbox.Set(yMsg, yMsg, ImapFlagModifier.Add, ImapFlags.Seen);
								if (ImapStatus.Ok.Equals(rResp.Status))
								{
									sErrCd = "";
									bSuccess=true;
								}
								else
								{
									sErrCd = "MARKREAD_FAIL";
								}					
							}
							else
							{
								sErrCd = "ALREADY_READ";
							}
	
						}
					}
				}
				else
				{
					sErrCd = "MISSING_PARAM";
				}
			}
			catch (Exception)
			{
				bSuccess = false;
			}

			// For example, a failed NOOP yields FAILURE[NOOP_FAIL].
			string sMsg = (true==bSuccess)?"SUCCESS":"FAILURE[" + sErrCd + "]";
			Response.ClearContent();
			Response.ClearHeaders();
			Response.AddHeader("Content-Length", sMsg.Length.ToString());
			Response.AddHeader("content-disposition","inline;filename=response.txt");
			Response.AddHeader("Cache-Control", "no-store");
			Response.ContentType="text/plain";
			Response.Write(sMsg);
			Response.Flush();
		}

		#region Web Form Designer generated code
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
