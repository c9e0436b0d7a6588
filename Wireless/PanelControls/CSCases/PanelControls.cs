/*
 * Binds each field of a case record to a label and an input control found by ID inside a mobile
 * panel, then sets the visibility, length limits and label text of those controls from the field
 * metadata. The constructor must run first: it looks up every control and stores {case field,
 * control} pairs in ControlList, all labels first and then all inputs, with each field used for
 * both its label and its input. PrefillLists fills the drop-down lists from the case's current
 * values. SetFieldProperties walks ControlList and picks an overload by the control's type and by
 * whether the field is an MxField or a plain string. The Header label is looked up but never
 * paired, so no later step changes it.
 */
using RenvaZa;
using Valraria.Data;
using Valraria.Wireless.DetailsOutput;
using System;
using System.Collections;
using System.Web.UI.MobileControls;

namespace Valraria.Wireless.PanelControls.CSCases
{
	/// <summary>
	/// The fields hold the objects returned by FindControl on the panel, so any property set here
	/// changes what that panel renders.
	/// </summary>
	public class PanelControls
	{
		//controls
		public Label							Header ;

		/// <summary>
		/// Each Label is paired with the input that follows it; both are set in the constructor and
		/// stay null if their ID is not found in the panel.
		/// </summary>
		public Label							LabelSubject ;
		public TextBox							Subject;

		public Label							LabelDescription;
		/// <summary>
		/// MultiLineInput's type name does not end in TextBox, SelectionList or Label, so unless
		/// its runtime type name does, SetFieldProperties matches no branch for it and leaves it
		/// unchanged.
		/// </summary>
		public MiveNex.MultiLineInput	Description;

		public Label							LabelCaseQueue;
		public SelectionList					CaseQueue;

		public Label							LabelCaseType;
		public SelectionList					CaseType;

		public Label							LabelCaseReason;
		public SelectionList					CaseReason;

		public Label							LabelCaseOrigin;
		public SelectionList					CaseOrigin;

		public Label							LabelDeadline;
		public TextBox							Deadline;

		public Label							LabelStatus;
		public SelectionList					Status;

		public Label							LabelCaseOwner;
		public SelectionList					CaseOwner;

		public Label							LabelAssignedTo;
		public SelectionList					AssignedTo;

		public Label							LabelPriority;
		public SelectionList					Priority;

		public Label							LabelSeverity;
		public SelectionList					Severity;

		public Label							LabelResolutionDate;
		public TextBox							ResolutionDate;

		public Label							LabelBillingType;
		public SelectionList					BillingType;

		public Label							LabelBillableTime;
		public TextBox							BillableTime;

		public Label							LabelBillingRate;
		public TextBox							BillingRate;

		public Label							LabelCaseFee;
		public TextBox							CaseFee;

		//control parameters
		private const	string HEADER_CTRL_ID = "header";

		/// <summary>
		/// Each ID must match a control in panel.Content; a missing ID leaves the field null, and a
		/// control of another type makes the cast in the constructor throw InvalidCastException.
		/// </summary>
		private const	string SUBJECT_CTRLLBL_ID = "lblSubject";
		private const	string SUBJECT_CTRL_ID = "txtSubject";

		private const	string DESCRIPTION_CTRLLBL_ID = "lblDescription";
		private const	string DESCRIPTION_CTRL_ID = "txtDescription";

		private const	string CASEQUEUE_CTRLLBL_ID = "lblCaseQueue";
		private const	string CASEQUEUE_CTRL_ID = "ddlCaseQueue";
			
		private const	string CASETYPE_CTRLLBL_ID = "lblCaseType";
		private const	string CASETYPE_CTRL_ID = "ddlCaseType";

		private const	string CASEREASON_CTRLLBL_ID = "lblCaseReason";
		private const	string CASEREASON_CTRL_ID = "ddlCaseReason";

		private const	string CASEORIGIN_CTRLLBL_ID = "lblCaseOrigin";
		private const	string CASEORIGIN_CTRL_ID = "ddlCaseOrigin";

		private const	string DEADLINE_CTRLLBL_ID = "lblDeadline";
		private const	string DEADLINE_CTRL_ID = "txtDeadline";

		private const	string STATUS_CTRLLBL_ID = "lblStatus";
		private const	string STATUS_CTRL_ID = "ddlStatus";

		private const	string CASEOWNER_CTRLLBL_ID = "lblCaseOwner";
		private const	string CASEOWNER_CTRL_ID = "ddlCaseOwner";

		private const	string ASSIGNEDTO_CTRLLBL_ID = "lblAssignedTo";
		private const	string ASSIGNEDTO_CTRL_ID = "ddlAssignedTo";

		private const	string PRIORITY_CTRLLBL_ID = "lblPriority";
		private const	string PRIORITY_CTRL_ID = "ddlPriority";

		private const	string SEVERITY_CTRLLBL_ID = "lblSeverity";
		private const	string SEVERITY_CTRL_ID = "ddlSeverity";

		private const	string RESOLUTIONDATE_CTRLLBL_ID = "lblResolutionDate";
		private const	string RESOLUTIONDATE_CTRL_ID = "txtResolutionDate";

		private const	string BILLINGTYPE_CTRLLBL_ID = "lblBillingType";
		private const	string BILLINGTYPE_CTRL_ID = "ddlBillingType";

		private const	string BILLABLETIME_CTRLLBL_ID = "lblBillableTime";
		private const	string BILLABLETIME_CTRL_ID = "txtBillableTime";

		private const	string BILLINGRATE_CTRLLBL_ID = "lblBillingRate";
		private const	string BILLINGRATE_CTRL_ID = "txtBillingRate";

		private const	string CASEFEE_CTRLLBL_ID = "lblCaseFee";
		private const	string CASEFEE_CTRL_ID = "txtCaseFee";
		
		
		//list
		protected	ArrayList	ControlList;

		//resource manager
		private StrResourceMgr m_StrMgr;

		/// <summary>
		/// Replaces ControlList with an empty list; calling it again after construction discards
		/// every pair, and SetFieldProperties then does nothing.
		/// </summary>
		public void	Const()
		{
			ControlList = new ArrayList();
		}

		/// <summary>
		/// The case must be non-null, and so must every case field stored below, because
		/// SetFieldProperties calls GetType on each one.
		/// </summary>
		public PanelControls( Panel panel, CSCase currentCase, StrResourceMgr strResourceMgr)
		{
			currentCase.SetFieldLabels();
			m_StrMgr = strResourceMgr;
			// Const must run before the first Add below; otherwise ControlList is null and Add
			// throws NullReferenceException.
			Const();
			

			Header				= (Label)panel.Content.FindControl( HEADER_CTRL_ID );

			// The label and its input are paired with the same case field, so their visibility is
			// computed from the same arguments.
			LabelSubject		= (Label)panel.Content.FindControl( SUBJECT_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.Subject, LabelSubject});

			LabelDescription	= (Label)panel.Content.FindControl( DESCRIPTION_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.Description, LabelDescription});
			
			LabelCaseQueue		= (Label)panel.Content.FindControl( CASEQUEUE_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.Queue, LabelCaseQueue});

			LabelCaseType		= (Label)panel.Content.FindControl( CASETYPE_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.Type, LabelCaseType});

			LabelCaseReason		= (Label)panel.Content.FindControl( CASEREASON_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.Reason, LabelCaseReason});

			LabelCaseOrigin		= (Label)panel.Content.FindControl( CASEORIGIN_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.Origin, LabelCaseOrigin});

			LabelDeadline		= (Label)panel.Content.FindControl( DEADLINE_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.DeadlineDate, LabelDeadline});

			LabelStatus			= (Label)panel.Content.FindControl( STATUS_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.Status, LabelStatus});

			LabelCaseOwner		= (Label)panel.Content.FindControl( CASEOWNER_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.CaseOwner, LabelCaseOwner});

			LabelAssignedTo		= (Label)panel.Content.FindControl( ASSIGNEDTO_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.AssignedTo, LabelAssignedTo});

			LabelPriority		= (Label)panel.Content.FindControl( PRIORITY_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.Priority, LabelPriority});

			LabelSeverity		= (Label)panel.Content.FindControl( SEVERITY_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.Severity, LabelSeverity});

			LabelResolutionDate	= (Label)panel.Content.FindControl( RESOLUTIONDATE_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.ResolvedDate, LabelResolutionDate});

			LabelBillingType	= (Label)panel.Content.FindControl( BILLINGTYPE_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.FeeType, LabelBillingType});

			LabelBillableTime	= (Label)panel.Content.FindControl( BILLABLETIME_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.BillableTime, LabelBillableTime});

			LabelBillingRate	= (Label)panel.Content.FindControl( BILLINGRATE_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.BillingRate, LabelBillingRate});

			LabelCaseFee		= (Label)panel.Content.FindControl( CASEFEE_CTRLLBL_ID);
			ControlList.Add(new object[] {currentCase.Fee, LabelCaseFee});



			// Input pairs come after all label pairs; the order does not change the results
			// because each pair is handled on its own.
			Subject				= (TextBox)panel.Content.FindControl( SUBJECT_CTRL_ID);
			ControlList.Add(new object[] {currentCase.Subject, Subject});

			Description			= (MiveNex.MultiLineInput)panel.Content.FindControl( DESCRIPTION_CTRL_ID);
			ControlList.Add(new object[] {currentCase.Description, Description});

			CaseQueue			= (SelectionList)panel.Content.FindControl( CASEQUEUE_CTRL_ID);
			ControlList.Add(new object[] {currentCase.Queue, CaseQueue});

			CaseType			= (SelectionList)panel.Content.FindControl( CASETYPE_CTRL_ID);
			ControlList.Add(new object[] {currentCase.Type, CaseType});

			CaseReason			= (SelectionList)panel.Content.FindControl( CASEREASON_CTRL_ID);
			ControlList.Add(new object[] {currentCase.Reason, CaseReason});

			CaseOrigin			= (SelectionList)panel.Content.FindControl( CASEORIGIN_CTRL_ID);
			ControlList.Add(new object[] {currentCase.Origin, CaseOrigin});

			Deadline			= (TextBox)panel.Content.FindControl( DEADLINE_CTRL_ID);
			ControlList.Add(new object[] {currentCase.DeadlineDate, Deadline});

			Status				= (SelectionList)panel.Content.FindControl( STATUS_CTRL_ID);
			ControlList.Add(new object[] {currentCase.Status, Status});

			CaseOwner			= (SelectionList)panel.Content.FindControl( CASEOWNER_CTRL_ID);
			ControlList.Add(new object[] {currentCase.CaseOwner, CaseOwner});

			AssignedTo			= (SelectionList)panel.Content.FindControl( ASSIGNEDTO_CTRL_ID);
			ControlList.Add(new object[] {currentCase.AssignedTo, AssignedTo});

			Priority			= (SelectionList)panel.Content.FindControl( PRIORITY_CTRL_ID);
			ControlList.Add(new object[] {currentCase.Priority, Priority});

			Severity			= (SelectionList)panel.Content.FindControl( SEVERITY_CTRL_ID);
			ControlList.Add(new object[] {currentCase.Severity, Severity});

			ResolutionDate		= (TextBox)panel.Content.FindControl( RESOLUTIONDATE_CTRL_ID);
			ControlList.Add(new object[] {currentCase.ResolvedDate, ResolutionDate});

			BillingType			= (SelectionList)panel.Content.FindControl( BILLINGTYPE_CTRL_ID);
			ControlList.Add(new object[] {currentCase.FeeType, BillingType});

			BillableTime		= (TextBox)panel.Content.FindControl( BILLABLETIME_CTRL_ID);
			ControlList.Add(new object[] {currentCase.BillableTime, BillableTime});

			BillingRate			= (TextBox)panel.Content.FindControl( BILLINGRATE_CTRL_ID);
			ControlList.Add(new object[] {currentCase.BillingRate, BillingRate});

			CaseFee				= (TextBox)panel.Content.FindControl( CASEFEE_CTRL_ID);
			ControlList.Add(new object[] {currentCase.Fee, CaseFee});
		}
		
		/// <summary>
		/// Must be called after the constructor, since it fills the SelectionList fields that the
		/// constructor looked up, passing each one the case field it shows.
		/// </summary>
		public void PrefillLists(MobilePage page, CSCaseAccess caseAccess, OptionAccess optionAccess, CSCase csCase)
		{
			// Because each list is passed by ref, the helper may assign a different instance to
			// the field, and ControlList would still hold the instance found in the constructor.
			DetailsOutputAssistant.FillTextFieldSelectionList(page, ref CaseQueue, ref optionAccess,
				csCase.Queue, false, "");
	
			DetailsOutputAssistant.FillTextFieldSelectionList(page, ref CaseType, ref optionAccess,
				csCase.Type, false, "");
	
			DetailsOutputAssistant.FillTextFieldSelectionList(page, ref CaseReason, ref optionAccess,
				csCase.Reason, false, "");
	
			DetailsOutputAssistant.FillTextFieldSelectionList(page, ref CaseOrigin, ref optionAccess,
				csCase.Origin, false, "");
	
			DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Status, ref optionAccess,
				csCase.Status, false, "");
	
			DetailsOutputAssistant.FillTextFieldSelectionList(page, ref CaseOwner, ref optionAccess,
				csCase.CaseOwner, false, "");
	
			// AssignedTo is the only list called with true as the fifth argument; every other list
			// passes false.
			DetailsOutputAssistant.FillTextFieldSelectionList(page, ref AssignedTo, ref optionAccess,
				csCase.AssignedTo, true, "");
	
			DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Priority, ref optionAccess,
				csCase.Priority, false, "");
	
			DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Severity, ref optionAccess,
				csCase.Severity, false, "");
	
			DetailsOutputAssistant.FillTextFieldSelectionList(page, ref BillingType, ref optionAccess,
				csCase.FeeType, false, "");
		}

		/// <summary>
		/// Gets the omission string once for sEntityType, then applies it to every pair in
		/// ControlList.
		/// </summary>
		public void	SetFieldProperties( string sEntityType)
		{
			string	sFieldOmissionString = DetailsOutputAssistant.GetFieldOmissionString( sEntityType);
			MxField		oField;
			string		sSpecialCaseString;			

			// Each entry is an object[2]: index 0 is the case field or a string, index 1 is the
			// control; a null control makes GetType throw NullReferenceException.
			foreach( object[] oParams in ControlList)
			{
				oField			= null;
				sSpecialCaseString = "";

				// Compares the full runtime type name, so only an exact System.String takes the
				// special-case path; any other object is cast to MxField, and the cast throws
				// InvalidCastException if it is not one.
				if( 0 == oParams.GetValue(0).GetType().ToString().CompareTo("System.String"))
				{
					sSpecialCaseString = oParams.GetValue(0).ToString();
				}
				else
					oField = (MxField)oParams.GetValue(0);

				/* TextBox */
				if( oParams.GetValue(1).GetType().ToString().EndsWith("TextBox"))
				{
					// The branch is chosen by the end of the runtime type name, so any control
					// type whose name ends in TextBox lands here.
					if( null != oField)
				SetFieldProperties( oField, sFieldOmissionString, 
							(TextBox)oParams.GetValue(1));
					else
				SetFieldProperties( sSpecialCaseString, sFieldOmissionString, 
							(TextBox)oParams.GetValue(1));
				}
				/* SelectionList */
				else if( oParams.GetValue(1).GetType().ToString().EndsWith("SelectionList"))
				{
					// Drop-down lists get only their visibility set here; their items come from
					// PrefillLists.
					if( null != oField)
				SetFieldProperties( oField, sFieldOmissionString, 
						(SelectionList)oParams.GetValue(1));
					else
				SetFieldProperties( sSpecialCaseString, sFieldOmissionString, 
						(SelectionList)oParams.GetValue(1));
				}
				/* Label */
				else if( oParams.GetValue(1).GetType().ToString().EndsWith("Label"))
				{
					// Labels get both visibility and text, and the text is built from the same
					// field their input uses.
					if( null != oField)
				SetFieldProperties( oField, sFieldOmissionString, 
						(Label)oParams.GetValue(1));
					else
				SetFieldProperties( sSpecialCaseString, sFieldOmissionString, 
						(Label)oParams.GetValue(1));
				}
			}
		}
		
		//SelectionList
		private	void SetFieldProperties( MxField oField, string sFieldOmissionString, 
			SelectionList oDdl)
		{
			// Visibility alone; the list's items and selection are left as they are.
			oDdl.Visible = DetailsOutputAssistant.IsFieldVisible( oField.Mandatory, oField.FieldName, sFieldOmissionString);
		}

		/// <summary>
		/// On the special-case path the list is always hidden, whatever the string holds.
		/// </summary>
		private	void SetFieldProperties( string sSpecialCaseString, string sFieldOmissionString, 
			SelectionList oDdl)
		{
			bool		bMandatory = true;

			oDdl.Visible = false;
		}

		//TextBox
		private	void SetFieldProperties( MxField oField, string sFieldOmissionString, TextBox oTextBox)
		{
			// Default limit, used when the field is not an MxString.
			int		iMaxChars = 255;

			try {
				// For a field that is not an MxString the cast throws InvalidCastException and the
				// catch keeps 255. Example: an MxString with MaximumCharacters 80 gives MaxLength
				// 80, while any other field type gives 255.
				iMaxChars		= ((MxString)oField).MaximumCharacters;
			} catch (Exception) {
				iMaxChars		= 255;
			}
			// Visibility is set before MaxLength, but the two steps do not depend on each other.
			oTextBox.Visible = DetailsOutputAssistant.IsFieldVisible( oField.Mandatory, oField.FieldName, sFieldOmissionString);

			oTextBox.MaxLength = iMaxChars;
		}

		/// <summary>
		/// Special-case text boxes are hidden and limited to 255 characters.
		/// </summary>
		private	void SetFieldProperties( string sSpecialCaseString, string sFieldOmissionString, TextBox oTextBox)
		{
			oTextBox.Visible = false;
			oTextBox.MaxLength = 255;
		}

		//Label
		private	void SetFieldProperties( MxField oField, string sFieldOmissionString, Label oLabel)
		{
			// Uses the same three arguments as the paired input, so a label and its input are
			// shown or hidden together.
			oLabel.Visible = DetailsOutputAssistant.IsFieldVisible( oField.Mandatory, oField.FieldName, sFieldOmissionString);
			string sLabelText = oField.FieldLabel;
			// An empty FieldLabel leaves the label's existing Text untouched; a null FieldLabel
			// would throw on Length.
			if ( 0 < sLabelText.Length)
			{
				if (oField.Mandatory)
				{
					// Example: a mandatory field with FieldLabel "Subject" gets "Subject", then
					// the resource string for FLD_ABOOK_MARK_SIGN, then ":".
					sLabelText += m_StrMgr.GetString( -1, "FLD_ABOOK_MARK_SIGN");
				}
				// Optional fields get only the colon, so "Priority" becomes "Priority:".
				sLabelText += ":";
				oLabel.Text = sLabelText;
			}
		}

		/// <summary>
		/// Special-case labels are hidden and their Text is left as it was.
		/// </summary>
		private	void SetFieldProperties( string sSpecialCaseString, string sFieldOmissionString, 
			Label oLabel)
		{
			string		sLabelText = "";
			bool		bMandatory = false;
			
			oLabel.Visible = false;
			if( 0 < sLabelText.Length)
			{
				if ( bMandatory)
				{
					sLabelText += m_StrMgr.GetString( -1, "FLD_ABOOK_STAR_SIGN");
				}
				sLabelText += ":";
				oLabel.Text = sLabelText;
			}
		}
	}
}
