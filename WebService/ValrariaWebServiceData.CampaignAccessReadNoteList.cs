/*
 * Serves one SOAP web method that reads the notes of a campaign through the Valraria.Data library
 * and returns them as an array of the types declared for the response. A login string opens a
 * CampaignAccess from the address book master, field-label population is switched off, and the
 * campaign key selects the list to read. Each list entry is copied member by member into the array
 * slot with the same index. The exact runtime type of the entry decides between DefaultNote and
 * Note, and null entries stay null. An MxException from any of these steps becomes a false return
 * plus an ErrorMessage with the library's detail and message; otherwise the method returns true
 * with errMsg null.
 */
using System;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;

#region Valraria MXD Mandatory Delaration.
using System.Net.NetworkInformation;

#endregion


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{


	#region Valraria MXD Public Interface. Note: Any changes made here will not be preserved.

	/// <summary>
	/// The WebMethod attribute publishes this method through the ASMX web service, so ReturnValue
	/// and errMsg go back to the client in the response alongside the bool. A client should check
	/// the bool first. True means ReturnValue holds the converted list and errMsg is null. False
	/// means errMsg holds the library's detail and message, and ReturnValue may be untouched or
	/// only partly filled, depending on where the failure happened.
	/// </summary>
	[WebMethod]
    public bool CampaignAccessReadNoteList(string sLoginString, string sCampaignKey, ref Note[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success, and only the MxException handler sets it to false. A run that
        // finishes the loop therefore always returns true, even for a campaign with no notes.
        bool bReturn = true;
        // An out parameter must be assigned on every path before return, and setting it to null
        // here covers the success path. The handler replaces it with a fresh ErrorMessage when it
        // runs.
        errMsg = null;
        try
        {
            // All three locals live only for this call. Nothing read from the library is kept in a
            // field, so each request builds its own access object and its own list.
            AddressBookMaster addressBookMaster;
            // The access object is created from the login string on every call and is used for
            // exactly two things here: switching off field labels and reading the note list.
            CampaignAccess campaignAccess;
            // This is a local, written as Valraria.Data.NoteList so it is plainly the library's
            // list. It is the only source the loop below reads by index.
            Valraria.Data.NoteList m_NoteList;
            // GetAddressBookMaster is called on every request, and its result is used only to
            // create the access object on the next line. An exception from it other than
            // MxException is not caught in this method.
            addressBookMaster = GetAddressBookMaster();
            // The login string is passed through unchanged and unchecked, so judging it is left to
            // CreateCampaignAccess. A rejection that arrives as an MxException becomes a false
            // return with an error message.
            campaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
            // The flag is set on the new access object before ReadNoteList is called, so it is
            // already in place for that read. The FieldLabel members copied below carry whatever
            // the library supplies with the flag off.
            campaignAccess.PopulateFieldLabels = false;
            // The campaign key is handed over as given. The Count of the list returned here fixes
            // the array length, and its index order fixes the order of the output.
            m_NoteList = campaignAccess.ReadNoteList(sCampaignKey);
            // Unqualified Note and DefaultNote are the service's own serializable types. The
            // library types are always written as Valraria.Data.* in this method, which keeps the
            // two apart even though Valraria.Data is imported. The array length always equals the
            // library list's Count. An empty list gives a zero-length array, the loop is skipped,
            // and the method still returns true.
            ReturnValue = new Note[m_NoteList.Count];

			// The loop walks the list by index and re-reads Count on every pass, so output slot i
			// always corresponds to input entry i. For a list of three entries, slots 0, 1 and 2
			// are filled in that order. A failure while copying entry 1 leaves slot 2 still null.
			for (int i = 0; i < m_NoteList.Count; i++)
			{
			    // Null entries in the source list are not skipped, so positions stay aligned. For
			    // example, a list of [note, null, note] produces an array of length three with a
			    // null in the middle, not an array of length two.
			    if ((m_NoteList[i]) == null)
			    {
			        // New array slots already start as null, so this writes the same value and
			        // keeps the null case explicit. The branch itself is what stops the member
			        // copying below from running on a missing entry.
			        ReturnValue[i] = null;
			    }
			    else if ((m_NoteList[i]).GetType() == typeof(Valraria.Data.DefaultNote))
			    {
			        // The check is an exact type match, not an "is" test. A subclass of
			        // Valraria.Data.DefaultNote fails it and is copied by the plain Note branch
			        // below, which gives it only the members common to all notes.
			        ReturnValue[i] = new DefaultNote();
			        (ReturnValue[i] as DefaultNote).RecordId.Value = (m_NoteList[i] as Valraria.Data.DefaultNote).RecordId.Value;
			        (ReturnValue[i] as DefaultNote).RecordId.MaximumValue = (m_NoteList[i] as Valraria.Data.DefaultNote).RecordId.MaximumValue;
			        (ReturnValue[i] as DefaultNote).RecordId.MinimumValue = (m_NoteList[i] as Valraria.Data.DefaultNote).RecordId.MinimumValue;
			        (ReturnValue[i] as DefaultNote).RecordId.Key = (m_NoteList[i] as Valraria.Data.DefaultNote).RecordId.Key;
			        (ReturnValue[i] as DefaultNote).RecordId.OptionListDefined = (m_NoteList[i] as Valraria.Data.DefaultNote).RecordId.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).RecordId.OptionListExclusive = (m_NoteList[i] as Valraria.Data.DefaultNote).RecordId.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).RecordId.Mandatory = (m_NoteList[i] as Valraria.Data.DefaultNote).RecordId.Mandatory;
			        (ReturnValue[i] as DefaultNote).RecordId.OptionListId = (m_NoteList[i] as Valraria.Data.DefaultNote).RecordId.OptionListId;
			        (ReturnValue[i] as DefaultNote).RecordId.ResourceId = (m_NoteList[i] as Valraria.Data.DefaultNote).RecordId.ResourceId;
			        (ReturnValue[i] as DefaultNote).RecordId.Modifiable = (m_NoteList[i] as Valraria.Data.DefaultNote).RecordId.Modifiable;
			        (ReturnValue[i] as DefaultNote).RecordId.FieldLabel = (m_NoteList[i] as Valraria.Data.DefaultNote).RecordId.FieldLabel;
			        (ReturnValue[i] as DefaultNote).RecordId.FieldName = (m_NoteList[i] as Valraria.Data.DefaultNote).RecordId.FieldName;
			        (ReturnValue[i] as DefaultNote).RecordId.Tag = (m_NoteList[i] as Valraria.Data.DefaultNote).RecordId.Tag;
			        (ReturnValue[i] as DefaultNote).Owner.MustBeUserOrGroupKey = (m_NoteList[i] as Valraria.Data.DefaultNote).Owner.MustBeUserOrGroupKey;
			        (ReturnValue[i] as DefaultNote).Owner.MustBeUserKey = (m_NoteList[i] as Valraria.Data.DefaultNote).Owner.MustBeUserKey;
			        (ReturnValue[i] as DefaultNote).Owner.MaximumCharacters = (m_NoteList[i] as Valraria.Data.DefaultNote).Owner.MaximumCharacters;
			        (ReturnValue[i] as DefaultNote).Owner.MinimumCharacters = (m_NoteList[i] as Valraria.Data.DefaultNote).Owner.MinimumCharacters;
			        (ReturnValue[i] as DefaultNote).Owner.Value = (m_NoteList[i] as Valraria.Data.DefaultNote).Owner.Value;
			        (ReturnValue[i] as DefaultNote).Owner.Key = (m_NoteList[i] as Valraria.Data.DefaultNote).Owner.Key;
			        (ReturnValue[i] as DefaultNote).Owner.OptionListDefined = (m_NoteList[i] as Valraria.Data.DefaultNote).Owner.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).Owner.OptionListExclusive = (m_NoteList[i] as Valraria.Data.DefaultNote).Owner.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).Owner.Mandatory = (m_NoteList[i] as Valraria.Data.DefaultNote).Owner.Mandatory;
			        (ReturnValue[i] as DefaultNote).Owner.OptionListId = (m_NoteList[i] as Valraria.Data.DefaultNote).Owner.OptionListId;
			        (ReturnValue[i] as DefaultNote).Owner.ResourceId = (m_NoteList[i] as Valraria.Data.DefaultNote).Owner.ResourceId;
			        (ReturnValue[i] as DefaultNote).Owner.Modifiable = (m_NoteList[i] as Valraria.Data.DefaultNote).Owner.Modifiable;
			        (ReturnValue[i] as DefaultNote).Owner.FieldLabel = (m_NoteList[i] as Valraria.Data.DefaultNote).Owner.FieldLabel;
			        (ReturnValue[i] as DefaultNote).Owner.FieldName = (m_NoteList[i] as Valraria.Data.DefaultNote).Owner.FieldName;
			        (ReturnValue[i] as DefaultNote).Owner.Tag = (m_NoteList[i] as Valraria.Data.DefaultNote).Owner.Tag;
			        (ReturnValue[i] as DefaultNote).ReadAccess.MustBeUserOrGroupKey = (m_NoteList[i] as Valraria.Data.DefaultNote).ReadAccess.MustBeUserOrGroupKey;
			        (ReturnValue[i] as DefaultNote).ReadAccess.MustBeUserKey = (m_NoteList[i] as Valraria.Data.DefaultNote).ReadAccess.MustBeUserKey;
			        (ReturnValue[i] as DefaultNote).ReadAccess.MaximumCharacters = (m_NoteList[i] as Valraria.Data.DefaultNote).ReadAccess.MaximumCharacters;
			        (ReturnValue[i] as DefaultNote).ReadAccess.MinimumCharacters = (m_NoteList[i] as Valraria.Data.DefaultNote).ReadAccess.MinimumCharacters;
			        (ReturnValue[i] as DefaultNote).ReadAccess.Value = (m_NoteList[i] as Valraria.Data.DefaultNote).ReadAccess.Value;
			        (ReturnValue[i] as DefaultNote).ReadAccess.Key = (m_NoteList[i] as Valraria.Data.DefaultNote).ReadAccess.Key;
			        (ReturnValue[i] as DefaultNote).ReadAccess.OptionListDefined = (m_NoteList[i] as Valraria.Data.DefaultNote).ReadAccess.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).ReadAccess.OptionListExclusive = (m_NoteList[i] as Valraria.Data.DefaultNote).ReadAccess.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).ReadAccess.Mandatory = (m_NoteList[i] as Valraria.Data.DefaultNote).ReadAccess.Mandatory;
			        (ReturnValue[i] as DefaultNote).ReadAccess.OptionListId = (m_NoteList[i] as Valraria.Data.DefaultNote).ReadAccess.OptionListId;
			        (ReturnValue[i] as DefaultNote).ReadAccess.ResourceId = (m_NoteList[i] as Valraria.Data.DefaultNote).ReadAccess.ResourceId;
			        (ReturnValue[i] as DefaultNote).ReadAccess.Modifiable = (m_NoteList[i] as Valraria.Data.DefaultNote).ReadAccess.Modifiable;
			        (ReturnValue[i] as DefaultNote).ReadAccess.FieldLabel = (m_NoteList[i] as Valraria.Data.DefaultNote).ReadAccess.FieldLabel;
			        (ReturnValue[i] as DefaultNote).ReadAccess.FieldName = (m_NoteList[i] as Valraria.Data.DefaultNote).ReadAccess.FieldName;
			        (ReturnValue[i] as DefaultNote).ReadAccess.Tag = (m_NoteList[i] as Valraria.Data.DefaultNote).ReadAccess.Tag;
			        (ReturnValue[i] as DefaultNote).Type.Value = (m_NoteList[i] as Valraria.Data.DefaultNote).Type.Value;
			        (ReturnValue[i] as DefaultNote).Type.MaximumValue = (m_NoteList[i] as Valraria.Data.DefaultNote).Type.MaximumValue;
			        (ReturnValue[i] as DefaultNote).Type.MinimumValue = (m_NoteList[i] as Valraria.Data.DefaultNote).Type.MinimumValue;
			        (ReturnValue[i] as DefaultNote).Type.Key = (m_NoteList[i] as Valraria.Data.DefaultNote).Type.Key;
			        (ReturnValue[i] as DefaultNote).Type.OptionListDefined = (m_NoteList[i] as Valraria.Data.DefaultNote).Type.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).Type.OptionListExclusive = (m_NoteList[i] as Valraria.Data.DefaultNote).Type.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).Type.Mandatory = (m_NoteList[i] as Valraria.Data.DefaultNote).Type.Mandatory;
			        (ReturnValue[i] as DefaultNote).Type.OptionListId = (m_NoteList[i] as Valraria.Data.DefaultNote).Type.OptionListId;
			        (ReturnValue[i] as DefaultNote).Type.ResourceId = (m_NoteList[i] as Valraria.Data.DefaultNote).Type.ResourceId;
			        (ReturnValue[i] as DefaultNote).Type.Modifiable = (m_NoteList[i] as Valraria.Data.DefaultNote).Type.Modifiable;
			        (ReturnValue[i] as DefaultNote).Type.FieldLabel = (m_NoteList[i] as Valraria.Data.DefaultNote).Type.FieldLabel;
			        (ReturnValue[i] as DefaultNote).Type.FieldName = (m_NoteList[i] as Valraria.Data.DefaultNote).Type.FieldName;
			        (ReturnValue[i] as DefaultNote).Type.Tag = (m_NoteList[i] as Valraria.Data.DefaultNote).Type.Tag;
			        (ReturnValue[i] as DefaultNote).TypeName.MustBeUserOrGroupKey = (m_NoteList[i] as Valraria.Data.DefaultNote).TypeName.MustBeUserOrGroupKey;
			        (ReturnValue[i] as DefaultNote).TypeName.MustBeUserKey = (m_NoteList[i] as Valraria.Data.DefaultNote).TypeName.MustBeUserKey;
			        (ReturnValue[i] as DefaultNote).TypeName.MaximumCharacters = (m_NoteList[i] as Valraria.Data.DefaultNote).TypeName.MaximumCharacters;
			        (ReturnValue[i] as DefaultNote).TypeName.MinimumCharacters = (m_NoteList[i] as Valraria.Data.DefaultNote).TypeName.MinimumCharacters;
			        (ReturnValue[i] as DefaultNote).TypeName.Value = (m_NoteList[i] as Valraria.Data.DefaultNote).TypeName.Value;
			        (ReturnValue[i] as DefaultNote).TypeName.Key = (m_NoteList[i] as Valraria.Data.DefaultNote).TypeName.Key;
			        (ReturnValue[i] as DefaultNote).TypeName.OptionListDefined = (m_NoteList[i] as Valraria.Data.DefaultNote).TypeName.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).TypeName.OptionListExclusive = (m_NoteList[i] as Valraria.Data.DefaultNote).TypeName.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).TypeName.Mandatory = (m_NoteList[i] as Valraria.Data.DefaultNote).TypeName.Mandatory;
			        (ReturnValue[i] as DefaultNote).TypeName.OptionListId = (m_NoteList[i] as Valraria.Data.DefaultNote).TypeName.OptionListId;
			        (ReturnValue[i] as DefaultNote).TypeName.ResourceId = (m_NoteList[i] as Valraria.Data.DefaultNote).TypeName.ResourceId;
			        (ReturnValue[i] as DefaultNote).TypeName.Modifiable = (m_NoteList[i] as Valraria.Data.DefaultNote).TypeName.Modifiable;
			        (ReturnValue[i] as DefaultNote).TypeName.FieldLabel = (m_NoteList[i] as Valraria.Data.DefaultNote).TypeName.FieldLabel;
			        (ReturnValue[i] as DefaultNote).TypeName.FieldName = (m_NoteList[i] as Valraria.Data.DefaultNote).TypeName.FieldName;
			        (ReturnValue[i] as DefaultNote).TypeName.Tag = (m_NoteList[i] as Valraria.Data.DefaultNote).TypeName.Tag;
			        (ReturnValue[i] as DefaultNote).DateTime.Modifiable = (m_NoteList[i] as Valraria.Data.DefaultNote).DateTime.Modifiable;
			        (ReturnValue[i] as DefaultNote).DateTime.NullPossible = (m_NoteList[i] as Valraria.Data.DefaultNote).DateTime.NullPossible;
			        (ReturnValue[i] as DefaultNote).DateTime.TimeValue = (m_NoteList[i] as Valraria.Data.DefaultNote).DateTime.TimeValue;
			        (ReturnValue[i] as DefaultNote).DateTime.DateValue = (m_NoteList[i] as Valraria.Data.DefaultNote).DateTime.DateValue;
			        (ReturnValue[i] as DefaultNote).DateTime.Value = (m_NoteList[i] as Valraria.Data.DefaultNote).DateTime.Value;
			        (ReturnValue[i] as DefaultNote).DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			        (ReturnValue[i] as DefaultNote).DateTime.Key = (m_NoteList[i] as Valraria.Data.DefaultNote).DateTime.Key;
			        (ReturnValue[i] as DefaultNote).DateTime.OptionListDefined = (m_NoteList[i] as Valraria.Data.DefaultNote).DateTime.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).DateTime.OptionListExclusive = (m_NoteList[i] as Valraria.Data.DefaultNote).DateTime.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).DateTime.Mandatory = (m_NoteList[i] as Valraria.Data.DefaultNote).DateTime.Mandatory;
			        (ReturnValue[i] as DefaultNote).DateTime.OptionListId = (m_NoteList[i] as Valraria.Data.DefaultNote).DateTime.OptionListId;
			        (ReturnValue[i] as DefaultNote).DateTime.ResourceId = (m_NoteList[i] as Valraria.Data.DefaultNote).DateTime.ResourceId;
			        (ReturnValue[i] as DefaultNote).DateTime.FieldLabel = (m_NoteList[i] as Valraria.Data.DefaultNote).DateTime.FieldLabel;
			        (ReturnValue[i] as DefaultNote).DateTime.FieldName = (m_NoteList[i] as Valraria.Data.DefaultNote).DateTime.FieldName;
			        (ReturnValue[i] as DefaultNote).DateTime.Tag = (m_NoteList[i] as Valraria.Data.DefaultNote).DateTime.Tag;
			        (ReturnValue[i] as DefaultNote).Creator.MustBeUserOrGroupKey = (m_NoteList[i] as Valraria.Data.DefaultNote).Creator.MustBeUserOrGroupKey;
			        (ReturnValue[i] as DefaultNote).Creator.MustBeUserKey = (m_NoteList[i] as Valraria.Data.DefaultNote).Creator.MustBeUserKey;
			        (ReturnValue[i] as DefaultNote).Creator.MaximumCharacters = (m_NoteList[i] as Valraria.Data.DefaultNote).Creator.MaximumCharacters;
			        (ReturnValue[i] as DefaultNote).Creator.MinimumCharacters = (m_NoteList[i] as Valraria.Data.DefaultNote).Creator.MinimumCharacters;
			        (ReturnValue[i] as DefaultNote).Creator.Value = (m_NoteList[i] as Valraria.Data.DefaultNote).Creator.Value;
			        (ReturnValue[i] as DefaultNote).Creator.Key = (m_NoteList[i] as Valraria.Data.DefaultNote).Creator.Key;
			        (ReturnValue[i] as DefaultNote).Creator.OptionListDefined = (m_NoteList[i] as Valraria.Data.DefaultNote).Creator.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).Creator.OptionListExclusive = (m_NoteList[i] as Valraria.Data.DefaultNote).Creator.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).Creator.Mandatory = (m_NoteList[i] as Valraria.Data.DefaultNote).Creator.Mandatory;
			        (ReturnValue[i] as DefaultNote).Creator.OptionListId = (m_NoteList[i] as Valraria.Data.DefaultNote).Creator.OptionListId;
			        (ReturnValue[i] as DefaultNote).Creator.ResourceId = (m_NoteList[i] as Valraria.Data.DefaultNote).Creator.ResourceId;
			        (ReturnValue[i] as DefaultNote).Creator.Modifiable = (m_NoteList[i] as Valraria.Data.DefaultNote).Creator.Modifiable;
			        (ReturnValue[i] as DefaultNote).Creator.FieldLabel = (m_NoteList[i] as Valraria.Data.DefaultNote).Creator.FieldLabel;
			        (ReturnValue[i] as DefaultNote).Creator.FieldName = (m_NoteList[i] as Valraria.Data.DefaultNote).Creator.FieldName;
			        (ReturnValue[i] as DefaultNote).Creator.Tag = (m_NoteList[i] as Valraria.Data.DefaultNote).Creator.Tag;
			        (ReturnValue[i] as DefaultNote).Category.MustBeUserOrGroupKey = (m_NoteList[i] as Valraria.Data.DefaultNote).Category.MustBeUserOrGroupKey;
			        (ReturnValue[i] as DefaultNote).Category.MustBeUserKey = (m_NoteList[i] as Valraria.Data.DefaultNote).Category.MustBeUserKey;
			        (ReturnValue[i] as DefaultNote).Category.MaximumCharacters = (m_NoteList[i] as Valraria.Data.DefaultNote).Category.MaximumCharacters;
			        (ReturnValue[i] as DefaultNote).Category.MinimumCharacters = (m_NoteList[i] as Valraria.Data.DefaultNote).Category.MinimumCharacters;
			        (ReturnValue[i] as DefaultNote).Category.Value = (m_NoteList[i] as Valraria.Data.DefaultNote).Category.Value;
			        (ReturnValue[i] as DefaultNote).Category.Key = (m_NoteList[i] as Valraria.Data.DefaultNote).Category.Key;
			        (ReturnValue[i] as DefaultNote).Category.OptionListDefined = (m_NoteList[i] as Valraria.Data.DefaultNote).Category.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).Category.OptionListExclusive = (m_NoteList[i] as Valraria.Data.DefaultNote).Category.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).Category.Mandatory = (m_NoteList[i] as Valraria.Data.DefaultNote).Category.Mandatory;
			        (ReturnValue[i] as DefaultNote).Category.OptionListId = (m_NoteList[i] as Valraria.Data.DefaultNote).Category.OptionListId;
			        (ReturnValue[i] as DefaultNote).Category.ResourceId = (m_NoteList[i] as Valraria.Data.DefaultNote).Category.ResourceId;
			        (ReturnValue[i] as DefaultNote).Category.Modifiable = (m_NoteList[i] as Valraria.Data.DefaultNote).Category.Modifiable;
			        (ReturnValue[i] as DefaultNote).Category.FieldLabel = (m_NoteList[i] as Valraria.Data.DefaultNote).Category.FieldLabel;
			        (ReturnValue[i] as DefaultNote).Category.FieldName = (m_NoteList[i] as Valraria.Data.DefaultNote).Category.FieldName;
			        (ReturnValue[i] as DefaultNote).Category.Tag = (m_NoteList[i] as Valraria.Data.DefaultNote).Category.Tag;
			        (ReturnValue[i] as DefaultNote).Text.MustBeUserOrGroupKey = (m_NoteList[i] as Valraria.Data.DefaultNote).Text.MustBeUserOrGroupKey;
			        (ReturnValue[i] as DefaultNote).Text.MustBeUserKey = (m_NoteList[i] as Valraria.Data.DefaultNote).Text.MustBeUserKey;
			        (ReturnValue[i] as DefaultNote).Text.MaximumCharacters = (m_NoteList[i] as Valraria.Data.DefaultNote).Text.MaximumCharacters;
			        (ReturnValue[i] as DefaultNote).Text.MinimumCharacters = (m_NoteList[i] as Valraria.Data.DefaultNote).Text.MinimumCharacters;
			        (ReturnValue[i] as DefaultNote).Text.Value = (m_NoteList[i] as Valraria.Data.DefaultNote).Text.Value;
			        (ReturnValue[i] as DefaultNote).Text.Key = (m_NoteList[i] as Valraria.Data.DefaultNote).Text.Key;
			        (ReturnValue[i] as DefaultNote).Text.OptionListDefined = (m_NoteList[i] as Valraria.Data.DefaultNote).Text.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).Text.OptionListExclusive = (m_NoteList[i] as Valraria.Data.DefaultNote).Text.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).Text.Mandatory = (m_NoteList[i] as Valraria.Data.DefaultNote).Text.Mandatory;
			        (ReturnValue[i] as DefaultNote).Text.OptionListId = (m_NoteList[i] as Valraria.Data.DefaultNote).Text.OptionListId;
			        (ReturnValue[i] as DefaultNote).Text.ResourceId = (m_NoteList[i] as Valraria.Data.DefaultNote).Text.ResourceId;
			        (ReturnValue[i] as DefaultNote).Text.Modifiable = (m_NoteList[i] as Valraria.Data.DefaultNote).Text.Modifiable;
			        (ReturnValue[i] as DefaultNote).Text.FieldLabel = (m_NoteList[i] as Valraria.Data.DefaultNote).Text.FieldLabel;
			        (ReturnValue[i] as DefaultNote).Text.FieldName = (m_NoteList[i] as Valraria.Data.DefaultNote).Text.FieldName;
			        (ReturnValue[i] as DefaultNote).Text.Tag = (m_NoteList[i] as Valraria.Data.DefaultNote).Text.Tag;
			        (ReturnValue[i] as DefaultNote).Key = (m_NoteList[i] as Valraria.Data.DefaultNote).Key;
			    } else {
			        // Every non-null entry that is not exactly Valraria.Data.DefaultNote ends up
			        // here as a plain service Note, so any members beyond the common ones are
			        // dropped. This list copies the same members, in the same order, as the
			        // DefaultNote branch above. Keep the two in step, or the two kinds of record
			        // will carry different data.
			        ReturnValue[i] = new Note();
			        // Copying starts with RecordId. Every write in this branch goes through a
			        // member object of the new Note, such as RecordId, without creating it here,
			        // so the Note constructor must supply each of these objects. A null member on
			        // either side throws NullReferenceException, which the MxException handler
			        // does not catch.
			        ReturnValue[i].RecordId.Value = m_NoteList[i].RecordId.Value;
			        // RecordId and Type share a range-style shape: Value, MaximumValue and
			        // MinimumValue, then the ten settings common to every member group, from Key
			        // through Tag. That makes 13 assignments per group.
			        ReturnValue[i].RecordId.MaximumValue = m_NoteList[i].RecordId.MaximumValue;
			        ReturnValue[i].RecordId.MinimumValue = m_NoteList[i].RecordId.MinimumValue;
			        ReturnValue[i].RecordId.Key = m_NoteList[i].RecordId.Key;
			        ReturnValue[i].RecordId.OptionListDefined = m_NoteList[i].RecordId.OptionListDefined;
			        ReturnValue[i].RecordId.OptionListExclusive = m_NoteList[i].RecordId.OptionListExclusive;
			        ReturnValue[i].RecordId.Mandatory = m_NoteList[i].RecordId.Mandatory;
			        ReturnValue[i].RecordId.OptionListId = m_NoteList[i].RecordId.OptionListId;
			        ReturnValue[i].RecordId.ResourceId = m_NoteList[i].RecordId.ResourceId;
			        ReturnValue[i].RecordId.Modifiable = m_NoteList[i].RecordId.Modifiable;
			        // FieldLabel is copied like any other setting. Because PopulateFieldLabels was
			        // turned off before the read, this copies whatever the library leaves there
			        // under that setting.
			        ReturnValue[i].RecordId.FieldLabel = m_NoteList[i].RecordId.FieldLabel;
			        ReturnValue[i].RecordId.FieldName = m_NoteList[i].RecordId.FieldName;
			        ReturnValue[i].RecordId.Tag = m_NoteList[i].RecordId.Tag;
			        // Owner uses the other shape, which ReadAccess, TypeName, Creator, Category
			        // and Text share. It has MustBeUserOrGroupKey, MustBeUserKey,
			        // MaximumCharacters and MinimumCharacters, then Value and the ten common
			        // settings, 15 assignments per group.
			        ReturnValue[i].Owner.MustBeUserOrGroupKey = m_NoteList[i].Owner.MustBeUserOrGroupKey;
			        ReturnValue[i].Owner.MustBeUserKey = m_NoteList[i].Owner.MustBeUserKey;
			        ReturnValue[i].Owner.MaximumCharacters = m_NoteList[i].Owner.MaximumCharacters;
			        ReturnValue[i].Owner.MinimumCharacters = m_NoteList[i].Owner.MinimumCharacters;
			        // The constraint members are copied before Value in each group of this shape.
			        // Both branches keep that order, so a DefaultNote and a plain Note are filled
			        // in an identical sequence.
			        ReturnValue[i].Owner.Value = m_NoteList[i].Owner.Value;
			        ReturnValue[i].Owner.Key = m_NoteList[i].Owner.Key;
			        ReturnValue[i].Owner.OptionListDefined = m_NoteList[i].Owner.OptionListDefined;
			        ReturnValue[i].Owner.OptionListExclusive = m_NoteList[i].Owner.OptionListExclusive;
			        ReturnValue[i].Owner.Mandatory = m_NoteList[i].Owner.Mandatory;
			        // OptionListId and ResourceId are copied as plain values. The option list or
			        // resource they refer to is not loaded or attached to the returned note here.
			        ReturnValue[i].Owner.OptionListId = m_NoteList[i].Owner.OptionListId;
			        ReturnValue[i].Owner.ResourceId = m_NoteList[i].Owner.ResourceId;
			        ReturnValue[i].Owner.Modifiable = m_NoteList[i].Owner.Modifiable;
			        ReturnValue[i].Owner.FieldLabel = m_NoteList[i].Owner.FieldLabel;
			        ReturnValue[i].Owner.FieldName = m_NoteList[i].Owner.FieldName;
			        ReturnValue[i].Owner.Tag = m_NoteList[i].Owner.Tag;
			        // ReadAccess is copied with the same 15 members as Owner. Its values are only
			        // passed on to the client; this method applies none of them when deciding
			        // which notes to return.
			        ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = m_NoteList[i].ReadAccess.MustBeUserOrGroupKey;
			        ReturnValue[i].ReadAccess.MustBeUserKey = m_NoteList[i].ReadAccess.MustBeUserKey;
			        ReturnValue[i].ReadAccess.MaximumCharacters = m_NoteList[i].ReadAccess.MaximumCharacters;
			        ReturnValue[i].ReadAccess.MinimumCharacters = m_NoteList[i].ReadAccess.MinimumCharacters;
			        ReturnValue[i].ReadAccess.Value = m_NoteList[i].ReadAccess.Value;
			        ReturnValue[i].ReadAccess.Key = m_NoteList[i].ReadAccess.Key;
			        ReturnValue[i].ReadAccess.OptionListDefined = m_NoteList[i].ReadAccess.OptionListDefined;
			        ReturnValue[i].ReadAccess.OptionListExclusive = m_NoteList[i].ReadAccess.OptionListExclusive;
			        ReturnValue[i].ReadAccess.Mandatory = m_NoteList[i].ReadAccess.Mandatory;
			        ReturnValue[i].ReadAccess.OptionListId = m_NoteList[i].ReadAccess.OptionListId;
			        ReturnValue[i].ReadAccess.ResourceId = m_NoteList[i].ReadAccess.ResourceId;
			        ReturnValue[i].ReadAccess.Modifiable = m_NoteList[i].ReadAccess.Modifiable;
			        ReturnValue[i].ReadAccess.FieldLabel = m_NoteList[i].ReadAccess.FieldLabel;
			        ReturnValue[i].ReadAccess.FieldName = m_NoteList[i].ReadAccess.FieldName;
			        ReturnValue[i].ReadAccess.Tag = m_NoteList[i].ReadAccess.Tag;
			        // Type goes back to the 13-member range-style shape of RecordId. TypeName,
			        // which follows, uses the text-style shape, so the two are copied from
			        // different member lists.
			        ReturnValue[i].Type.Value = m_NoteList[i].Type.Value;
			        ReturnValue[i].Type.MaximumValue = m_NoteList[i].Type.MaximumValue;
			        ReturnValue[i].Type.MinimumValue = m_NoteList[i].Type.MinimumValue;
			        ReturnValue[i].Type.Key = m_NoteList[i].Type.Key;
			        ReturnValue[i].Type.OptionListDefined = m_NoteList[i].Type.OptionListDefined;
			        ReturnValue[i].Type.OptionListExclusive = m_NoteList[i].Type.OptionListExclusive;
			        ReturnValue[i].Type.Mandatory = m_NoteList[i].Type.Mandatory;
			        ReturnValue[i].Type.OptionListId = m_NoteList[i].Type.OptionListId;
			        ReturnValue[i].Type.ResourceId = m_NoteList[i].Type.ResourceId;
			        ReturnValue[i].Type.Modifiable = m_NoteList[i].Type.Modifiable;
			        ReturnValue[i].Type.FieldLabel = m_NoteList[i].Type.FieldLabel;
			        ReturnValue[i].Type.FieldName = m_NoteList[i].Type.FieldName;
			        ReturnValue[i].Type.Tag = m_NoteList[i].Type.Tag;
			        // TypeName is copied independently of Type. Nothing here checks that the two
			        // agree; each is taken exactly as the library returned it.
			        ReturnValue[i].TypeName.MustBeUserOrGroupKey = m_NoteList[i].TypeName.MustBeUserOrGroupKey;
			        ReturnValue[i].TypeName.MustBeUserKey = m_NoteList[i].TypeName.MustBeUserKey;
			        ReturnValue[i].TypeName.MaximumCharacters = m_NoteList[i].TypeName.MaximumCharacters;
			        ReturnValue[i].TypeName.MinimumCharacters = m_NoteList[i].TypeName.MinimumCharacters;
			        ReturnValue[i].TypeName.Value = m_NoteList[i].TypeName.Value;
			        ReturnValue[i].TypeName.Key = m_NoteList[i].TypeName.Key;
			        ReturnValue[i].TypeName.OptionListDefined = m_NoteList[i].TypeName.OptionListDefined;
			        ReturnValue[i].TypeName.OptionListExclusive = m_NoteList[i].TypeName.OptionListExclusive;
			        ReturnValue[i].TypeName.Mandatory = m_NoteList[i].TypeName.Mandatory;
			        ReturnValue[i].TypeName.OptionListId = m_NoteList[i].TypeName.OptionListId;
			        ReturnValue[i].TypeName.ResourceId = m_NoteList[i].TypeName.ResourceId;
			        ReturnValue[i].TypeName.Modifiable = m_NoteList[i].TypeName.Modifiable;
			        ReturnValue[i].TypeName.FieldLabel = m_NoteList[i].TypeName.FieldLabel;
			        ReturnValue[i].TypeName.FieldName = m_NoteList[i].TypeName.FieldName;
			        ReturnValue[i].TypeName.Tag = m_NoteList[i].TypeName.Tag;
			        // DateTime has its own shape. Modifiable comes first instead of among the
			        // common settings, followed by NullPossible, TimeValue, DateValue and Value.
			        // Then come the pattern and the remaining common settings without Modifiable,
			        // 15 assignments in all.
			        ReturnValue[i].DateTime.Modifiable = m_NoteList[i].DateTime.Modifiable;
			        ReturnValue[i].DateTime.NullPossible = m_NoteList[i].DateTime.NullPossible;
			        ReturnValue[i].DateTime.TimeValue = m_NoteList[i].DateTime.TimeValue;
			        ReturnValue[i].DateTime.DateValue = m_NoteList[i].DateTime.DateValue;
			        // Value is written after TimeValue and DateValue in both branches, so of these
			        // three, Value is always the last one set.
			        ReturnValue[i].DateTime.Value = m_NoteList[i].DateTime.Value;
			        // This is the only assignment in the branch not read from the note. The
			        // pattern comes from a member reached through the type name
			        // Valraria.Data.MxDateTime, so it is shared: every returned note gets the same
			        // pattern, regardless of the individual source note.
			        ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			        ReturnValue[i].DateTime.Key = m_NoteList[i].DateTime.Key;
			        ReturnValue[i].DateTime.OptionListDefined = m_NoteList[i].DateTime.OptionListDefined;
			        ReturnValue[i].DateTime.OptionListExclusive = m_NoteList[i].DateTime.OptionListExclusive;
			        ReturnValue[i].DateTime.Mandatory = m_NoteList[i].DateTime.Mandatory;
			        ReturnValue[i].DateTime.OptionListId = m_NoteList[i].DateTime.OptionListId;
			        ReturnValue[i].DateTime.ResourceId = m_NoteList[i].DateTime.ResourceId;
			        ReturnValue[i].DateTime.FieldLabel = m_NoteList[i].DateTime.FieldLabel;
			        ReturnValue[i].DateTime.FieldName = m_NoteList[i].DateTime.FieldName;
			        ReturnValue[i].DateTime.Tag = m_NoteList[i].DateTime.Tag;
			        // Creator and Owner are separate groups with the same 15-member shape. Each is
			        // copied from its own source member, and neither is ever filled from the
			        // other.
			        ReturnValue[i].Creator.MustBeUserOrGroupKey = m_NoteList[i].Creator.MustBeUserOrGroupKey;
			        ReturnValue[i].Creator.MustBeUserKey = m_NoteList[i].Creator.MustBeUserKey;
			        ReturnValue[i].Creator.MaximumCharacters = m_NoteList[i].Creator.MaximumCharacters;
			        ReturnValue[i].Creator.MinimumCharacters = m_NoteList[i].Creator.MinimumCharacters;
			        ReturnValue[i].Creator.Value = m_NoteList[i].Creator.Value;
			        ReturnValue[i].Creator.Key = m_NoteList[i].Creator.Key;
			        ReturnValue[i].Creator.OptionListDefined = m_NoteList[i].Creator.OptionListDefined;
			        ReturnValue[i].Creator.OptionListExclusive = m_NoteList[i].Creator.OptionListExclusive;
			        ReturnValue[i].Creator.Mandatory = m_NoteList[i].Creator.Mandatory;
			        ReturnValue[i].Creator.OptionListId = m_NoteList[i].Creator.OptionListId;
			        ReturnValue[i].Creator.ResourceId = m_NoteList[i].Creator.ResourceId;
			        ReturnValue[i].Creator.Modifiable = m_NoteList[i].Creator.Modifiable;
			        ReturnValue[i].Creator.FieldLabel = m_NoteList[i].Creator.FieldLabel;
			        ReturnValue[i].Creator.FieldName = m_NoteList[i].Creator.FieldName;
			        ReturnValue[i].Creator.Tag = m_NoteList[i].Creator.Tag;
			        // Category is copied with the same 15 members. No value is mapped, checked
			        // against its option list or replaced, even when OptionListExclusive is set.
			        ReturnValue[i].Category.MustBeUserOrGroupKey = m_NoteList[i].Category.MustBeUserOrGroupKey;
			        ReturnValue[i].Category.MustBeUserKey = m_NoteList[i].Category.MustBeUserKey;
			        ReturnValue[i].Category.MaximumCharacters = m_NoteList[i].Category.MaximumCharacters;
			        ReturnValue[i].Category.MinimumCharacters = m_NoteList[i].Category.MinimumCharacters;
			        ReturnValue[i].Category.Value = m_NoteList[i].Category.Value;
			        ReturnValue[i].Category.Key = m_NoteList[i].Category.Key;
			        ReturnValue[i].Category.OptionListDefined = m_NoteList[i].Category.OptionListDefined;
			        ReturnValue[i].Category.OptionListExclusive = m_NoteList[i].Category.OptionListExclusive;
			        ReturnValue[i].Category.Mandatory = m_NoteList[i].Category.Mandatory;
			        ReturnValue[i].Category.OptionListId = m_NoteList[i].Category.OptionListId;
			        ReturnValue[i].Category.ResourceId = m_NoteList[i].Category.ResourceId;
			        ReturnValue[i].Category.Modifiable = m_NoteList[i].Category.Modifiable;
			        ReturnValue[i].Category.FieldLabel = m_NoteList[i].Category.FieldLabel;
			        ReturnValue[i].Category.FieldName = m_NoteList[i].Category.FieldName;
			        ReturnValue[i].Category.Tag = m_NoteList[i].Category.Tag;
			        // Text uses the same 15-member shape. MaximumCharacters and MinimumCharacters
			        // are only copied across, and Text.Value is not trimmed or checked against
			        // them here. A value outside those limits reaches the client as it is.
			        ReturnValue[i].Text.MustBeUserOrGroupKey = m_NoteList[i].Text.MustBeUserOrGroupKey;
			        ReturnValue[i].Text.MustBeUserKey = m_NoteList[i].Text.MustBeUserKey;
			        ReturnValue[i].Text.MaximumCharacters = m_NoteList[i].Text.MaximumCharacters;
			        ReturnValue[i].Text.MinimumCharacters = m_NoteList[i].Text.MinimumCharacters;
			        ReturnValue[i].Text.Value = m_NoteList[i].Text.Value;
			        ReturnValue[i].Text.Key = m_NoteList[i].Text.Key;
			        ReturnValue[i].Text.OptionListDefined = m_NoteList[i].Text.OptionListDefined;
			        ReturnValue[i].Text.OptionListExclusive = m_NoteList[i].Text.OptionListExclusive;
			        ReturnValue[i].Text.Mandatory = m_NoteList[i].Text.Mandatory;
			        // ResourceId for Text is copied like the others, so a client that needs a
			        // resource lookup must do it itself from this identifier.
			        ReturnValue[i].Text.OptionListId = m_NoteList[i].Text.OptionListId;
			        ReturnValue[i].Text.ResourceId = m_NoteList[i].Text.ResourceId;
			        ReturnValue[i].Text.Modifiable = m_NoteList[i].Text.Modifiable;
			        ReturnValue[i].Text.FieldLabel = m_NoteList[i].Text.FieldLabel;
			        ReturnValue[i].Text.FieldName = m_NoteList[i].Text.FieldName;
			        ReturnValue[i].Text.Tag = m_NoteList[i].Text.Tag;
			        // Key is the only member set directly on the note rather than through a member
			        // object, and it comes last, after 131 member-object assignments. A failure
			        // partway through an entry therefore leaves Key at whatever the new Note
			        // starts with.
			        ReturnValue[i].Key = m_NoteList[i].Key;
			    }
			}
        }
        catch (MxException e)
        {
            // Only MxException is handled, and reaching here means the try block stopped partway.
            // A failure before ReturnValue was assigned leaves the caller's ref value as it was. A
            // failure during the loop leaves ReturnValue pointing to the new, partly filled array.
            bReturn = false;
            // A fresh ErrorMessage is built for each failure, replacing the null set at the start.
            // So whenever the method returns, errMsg is non-null exactly when the result is false.
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage are copied as the exception supplies them. No other
            // part of the exception, such as its stack trace, is copied into errMsg.
            errMsg.Detail =e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // The bool is the client's success flag: true with errMsg null after a full copy, false
        // with errMsg set after an MxException. Any other exception never reaches this line.
        return bReturn;
    }

	#endregion

}
