namespace Valraria.Employee.Content.MyWorkDay
{
	using System;
	using System.Web;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using RenvaZa;
	using Valraria.Employee.Comparers;
	using Valraria;
	using Valraria.Data;
	using Valraria.Employee.Controls;

	/// <summary>
	///		Summary description for mwdTasks.
	/// </summary>
	public class mwdTasks : System.Web.UI.Page
	{
		#region Declaration

		/// <summary>
		/// Constant for variable name of carry forward of session.
		/// </summary>
		private const string CarryForwardSessionID = "HotlistCarryForward";
		
		/// <summary>
		///     Currect maxAb.
		/// </summary>
		private AddressBookMaster m_maxAb;
		
		/// <summary>
		///		The hidden controls.
		/// </summary>
		 
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden taskToComplete;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.DataGrid tasksGrid;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		

		/// <summary>
		///		The current date.
		/// </summary>
		private DateTime CurDate;

		
		/// <summary>
		///		The login string.
		/// </summary>
		private String LoginString;

		/// <summary>
		///		The currently logged in user.
		/// </summary>
		private User CurrentUser;
		
		/// <summary>
		/// Controls the Form Labels based on the language from Valraria
		/// </summary>
		private StrResourceMgr m_StrResMgr;

		#endregion

		#region Protected Methods

		private void SetInterfaceStrings()
		{
			// Runs from OnInit, before Page_Load, so the resource manager is in place when
			// LoadTasks sets the labels.
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
			this.pageTitle.InnerText = Resources.Internal.GEN_PORTAL_TITLE + ": " + this.m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_TASK_MODE_TITLE");
			this.Label1.Text = this.m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_TASKS");		
		}
		
		/// <summary>
		/// Occurs when Server control that posts back to the server loads in the page.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try 
			{
				this.LoadSettings();
				// Runs before LoadTasks so the grid shows the task's completed state after this
				// request's toggle.
				this.CompleteTask();
				this.LoadTasks();	
			}
			catch
			{
				// Any exception from loading or toggling ends the request without an error page.
				return;
			}
			
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Initializes all necessary values
		/// </summary>
		private void LoadSettings()
		{
			try 
			{
				this.LoginString = UserAccess.CheckLogin(this);
				this.m_maxAb = (AddressBookMaster)Session["maxAb"];
				this.CurrentUser = (Valraria.Data.User)Session["loggedInUser"];
			}
			catch
			{
				// When the session values cannot be read, the page content is replaced by a script
				// that reloads the top window.
				this.Controls.Clear();
				this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(@"top.window.location.reload(true);")));
				return;
			}

            // Throws if PortalRootName is missing from the session. Page_Load catches this and
            // ends the request silently.
            Images.SetPortalFolderName(Session["PortalRootName"].ToString());              
   	        object dateStr = Request.QueryString["curDate"];
	        if (Session["lastMyWorkDay"] == null)
	        {
    	    	this.CurDate = System.DateTime.Today;
	        }
	        else
	        {
    	        this.CurDate = (System.DateTime)Session["lastMyWorkDay"];
	        }	
			// An unparsable curDate is ignored, and the date taken from the session or today's
			// date is kept. Only a successfully parsed date is stored as the last work day.
			try{
				if(dateStr != null)
				{
					this.CurDate = System.DateTime.Parse(dateStr.ToString());
					Session["lastMyWorkDay"]=CurDate;
				}
			} 
			catch (Exception){}	
			// pass the current date to the parent page
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("try {parent.document.getElementById('curDate').value='" + 
				this.CurDate.ToShortDateString() + "'; }catch(e){}")));
		
			
	
		}

		private void CompleteTask()
		{
			if (taskToComplete.Value != "")
			{
                TaskAccess acc = m_maxAb.CreateTaskAccess(LoginString);
                TaskList list = acc.ReadList(Search.KEY(Server.UrlDecode(taskToComplete.Value)));

				if (list.Count > 0)
				{
					Task task = list[0];
					// Flips the completed flag between 0 and 1: 0 becomes |0-1| = 1 and 1 becomes
					// |1-1| = 0, so each click on the checkbox toggles the state.
					task.Completed.Value = Math.Abs(task.Completed.Value - 1);
					acc.Update(task);
				}
			}
			// Cleared on every request so that a later postback does not toggle the same task a
			// second time.
			taskToComplete.Value = "";
		}

		/// <summary>
		/// Loads all the tasks for the current user of the current day in the grid
		/// </summary>
		private void LoadTasks()
		{
			try 
			{
				TaskAccess tacc = m_maxAb.CreateTaskAccess(LoginString);
				// The range has the same date as both bounds, so only tasks for the current day
				// are selected.
				String search = Search.AND
					(
						Search.EQ("Owner", this.CurrentUser.Key), 
						Search.RANGE
						(
							"DateTime", 
							MaxData.ParseStringToMxDate(this.CurDate.ToShortDateString()), 
							MaxData.ParseStringToMxDate(this.CurDate.ToShortDateString())
						)
					);

				// Carry-forward is on only when the user's calendar ForwardUnfinished value is 1.
				tacc.CarryForward = (CurrentUser.Calendar.ForwardUnfinished.Value == 1);				

				// A value stored in the session overrides the user's calendar setting for carrying
				// unfinished tasks forward.
				if (Session[CarryForwardSessionID] != null)
				{
					tacc.CarryForward = Convert.ToBoolean(Session[CarryForwardSessionID]);
				}

				// The number of tasks read is capped by the limit for appointments and tasks
				// before sorting.
				TaskList tasklist = SortTasksByStartDate(tacc.ReadList(search, MaxData.GetLimitForAppsAndTasks()));
				if (tasklist.Count == 0) 
				{
					// show some other message on the screen if there is nothing in the list
					Label1.Text = this.m_StrResMgr.GetString(-1,"GEN_MWD_NO_TASK");
				}
				else
				{
					Label1.Text = this.m_StrResMgr.GetString(-1,"GEN_MYWORKDAY_ACT_TASKS");
					DataView dataview = CreateDataView(tasklist);
					tasksGrid.DataSource = dataview;
					tasksGrid.DataBind();
				}
			}
			catch(Exception e) 
			{
				// Errors while loading are written into the response instead of propagating to
				// Page_Load.
				this.Response.Write("LoadTasks exception: " + e.Message);
			}
		}

		/// <summary>
		/// Creates the DataView object for the given task list.
		/// This data view will be used to populate tasksGrid.
		/// </summary>
		/// <param name="taskList">The list of tasks that will make up the data view.</param>
		/// <returns>Returns the DataView object of the given task list</returns>
		private DataView CreateDataView(TaskList taskList) 
		{
			DataTable table = new DataTable("Tasks");
			DataColumn[] columns = new DataColumn[3];
			columns[0] = new DataColumn("Icon");
			columns[1] = new DataColumn("Activities");
			// The checkbox column is named with a single space, probably so the grid header shows
			// no visible text.
			columns[2] = new DataColumn(" ");
			table.Columns.AddRange(columns);

			foreach(Task task in taskList)
			{
				object[] o = new object[3];
				o[0] = task.IconType.Value;
				o[1] = TaskLink(task);	
				o[2] = CompleteCheck(task);			
				table.Rows.Add(o);
			}

			return new DataView(table);
		}

		/// <summary>
		/// Creates the link for the calendar item (task)
		/// </summary>
		/// <param name="task">The current task to make the link for.</param>
		/// <returns>The string HTML representation of the link.</returns>
		private string TaskLink(Task task) 
		{
			// The key is URL-encoded for use inside the script call. CompleteTask URL-decodes it
			// when the posted value comes back.
			String taskKey = Server.UrlEncode(task.Key);
			string taskTime = "<div id=mwd_objHeader>";
			// date display format
			if ( this.CurrentUser.Calendar.UseShortDateFormat.Value )
			{
				taskTime += MaxData.ParseMxDateToDate(task.DateTime);
			} else 
			{
				taskTime += task.DateTime.ToFriendlyString(MaxData.GetPortalCultureString(this));
			}

			DateTime taskDateTime = DateTime.Parse(task.DateTime.Value);

			// The comparison is against the formatted time string, so it only matches midnight
			// when the current culture formats it as "12:00 AM".
			if( taskDateTime.ToShortTimeString() != "12:00 AM" ) //Purpose is to NOT display time when start time is midnight
			{
				taskTime = taskTime + ", " + DateTime.Parse(task.DateTime.Value).ToShortTimeString();
			}
			if (task.Priority.Value.Trim() != String.Empty)
			{
                // Line breaks are removed from the priority so it stays on the header line, and it
                // is HTML-encoded before it goes into the markup.
                taskTime = taskTime + ", Priority:" + Server.HtmlEncode(task.Priority.Value.Replace("\n", ""));
			}

			taskTime += "</div><font face=wingdings>§</font> ";
			
			HtmlTag a = new HtmlTag("a");
			a.AddAttribute("href", "#");
			a.AddAttribute("id", "mwd_link"+task.RecordId.Value);
			a.AddAttribute("class", "mwd_link");
            a.AddAttribute("onclick", "openTask(\"" + taskKey + "\");return false; ");
			a.SetText(Server.HtmlEncode(task.Text.Value));

			return taskTime+a.Code;
		}

		/// <summary>
		/// Creates the HTML code (including the link to call the completeTask() function) for the completed checkbox
		/// on the mwdTask page
		/// </summary>
		/// <param name="task">The current task.</param>
		/// <returns>The string HTML representation of the completed checkbox.</returns>
		private String CompleteCheck(Task task) 
		{
			String taskKey = Server.UrlEncode(task.Key);
			// A task with Completed 0 shows the unchecked icon, and its tooltip offers to mark it
			// completed.
			String image = task.Completed.Value == 0 ? Images.Hotlist.UncheckedIcon : Images.Hotlist.CheckedIcon;
			String completeText = task.Completed.Value == 0 ? "completed": "uncompleted";

			String script = String.Format("completeTask (\"{0}\");", taskKey);
			ImageTag img = new ImageTag(image, script);
			img.AddAttribute("style", "cursor:hand");
			img.AddAttribute("alt","Click checkbox to mark the task " + completeText);
			return img.Code;
		}
		#endregion
		
		/// <summary>
		/// Converts the icon string to an image
		/// </summary>
		private void tasksGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) 
		{
			ListItemType itemType = e.Item.ItemType;
			
			// Only data rows carry an icon value to convert. Header, footer and separator rows are
			// skipped.
			if (itemType == ListItemType.Separator
				|| itemType == ListItemType.Footer
				|| itemType == ListItemType.Header
				)
				return;

			// Controls[0] is the first column, the "Icon" column, which is filled in
			// CreateDataView.
			TableCell cell = ((TableCell) e.Item.Controls[0]); 
			String text = cell.Text.Trim();

			// The cell holds the IconType value that CreateDataView put in the first column. "0"
			// means no icon, so the cell is blanked instead of showing the number. Any other text
			// must parse as an int or int.Parse throws.
			if (text != "0")
			{
				System.Web.UI.WebControls.Image img = new System.Web.UI.WebControls.Image();
			
				img.ImageUrl = Images.ImageUrlOfTaskIcon(int.Parse(text));
				cell.Controls.Add(img);
			}
			else
			{
				cell.Text = "";
			}
		}


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();
			InitializeComponent();
			tasksGrid.ItemDataBound += new DataGridItemEventHandler(this.tasksGrid_ItemDataBound);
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
		
		/// <summary>
		/// Sorts the task list by start date
		/// </summary>
		private TaskList SortTasksByStartDate(TaskList apptList)
		{	
			// Call Sort on an ArrayList.
			ArrayList myArrayList = new ArrayList(apptList);
			// TaskComparer sets the order by start time. The sorted items are copied into a new
			// TaskList and the input list is left unchanged.
			myArrayList.Sort(new TaskComparer());

		
			TaskList sortedTaskList = new TaskList();
			for (int i=0; i<myArrayList.Count; ++i)
				sortedTaskList.Add((Task)myArrayList[i]);

		
			return sortedTaskList;

		}
	}
}
