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
	/// Reads every note for the campaign and returns them through ReturnValue as service-side
	/// records. On success it returns true and errMsg is null. On an MxException it returns false
	/// and errMsg holds the library's message and detail. If the failure comes before the array is
	/// built, ReturnValue keeps whatever the caller passed in. If it comes after, the caller gets
	/// the new array with the unfinished slots left null. Only MxException is caught; any other
	/// exception leaves the method uncaught.
	/// </summary>
	[WebMethod]
    public bool CampaignAccessReadNoteList(string sLoginString, string sCampaignKey, ref Note[] ReturnValue, out ErrorMessage errMsg)
    {
        // The result starts as true and only the MxException handler sets it to false.
        bool bReturn = true;
        // An out parameter must be assigned on every path. Null here is what tells the caller
        // there was no error.
        errMsg = null;
        try
        {
            // Despite the m_ prefix these are locals, created fresh on each call, so nothing from
            // one request's access object or list is kept for the next.
            AddressBookMaster addressBookMaster;
            CampaignAccess campaignAccess;
            Valraria.Data.NoteList noteList;
            addressBookMaster = GetAddressBookMaster();
            // The access object is bound to the caller's login string. Everything read below goes
            // through it, so what comes back is whatever that login is allowed to read.
            campaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
            // This is set on the access object before ReadNoteList, so it is already in effect
            // when the notes are read. The FieldLabel values copied below are whatever the library
            // leaves after this setting.
            campaignAccess.PopulateFieldLabels = false;
            // The campaign key is passed on unchanged, with no null or empty check here. The
            // library decides what a bad key does, and an MxException from it becomes the false
            // result below.
            noteList = campaignAccess.ReadNoteList(sCampaignKey);
            // Unqualified Note and DefaultNote are the service's own serializable types. The
            // library types are always written as Valraria.Data.* in this method, which keeps the
            // two apart even though Valraria.Data is imported. The array length always equals the
            // library list's Count. An empty list gives a zero-length array, the loop is skipped,
            // and the method still returns true.
            ReturnValue = new Note[noteList.Count];

			// Each entry gets a new service-side object built member by member. The library note
			// itself is never placed in the returned array.
			for (int i = 0; i < noteList.Count; i++)
			{
			    // A null entry stays a null slot rather than being skipped. This keeps each
			    // returned index matching the same index in the library list.
			    if ((noteList[i]) == null)
			    {
			        ReturnValue[i] = null;
			    }
			    else if ((noteList[i]).GetType() == typeof(Valraria.Data.DefaultNote))
			    {
			        // The check is an exact type match, not an "is" test. A subclass of
			        // Valraria.Data.DefaultNote fails it and is copied by the plain Note branch
			        // below, which gives it only the members common to all notes.
			        ReturnValue[i] = new DefaultNote();
			        (ReturnValue[i] as DefaultNote).RecordId.Value = (noteList[i] as Valraria.Data.DefaultNote).RecordId.Value;
			        (ReturnValue[i] as DefaultNote).RecordId.MaximumValue = (noteList[i] as Valraria.Data.DefaultNote).RecordId.MaximumValue;
			        (ReturnValue[i] as DefaultNote).RecordId.MinimumValue = (noteList[i] as Valraria.Data.DefaultNote).RecordId.MinimumValue;
			        (ReturnValue[i] as DefaultNote).RecordId.Key = (noteList[i] as Valraria.Data.DefaultNote).RecordId.Key;
			        (ReturnValue[i] as DefaultNote).RecordId.OptionListDefined = (noteList[i] as Valraria.Data.DefaultNote).RecordId.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).RecordId.OptionListExclusive = (noteList[i] as Valraria.Data.DefaultNote).RecordId.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).RecordId.Mandatory = (noteList[i] as Valraria.Data.DefaultNote).RecordId.Mandatory;
			        (ReturnValue[i] as DefaultNote).RecordId.OptionListId = (noteList[i] as Valraria.Data.DefaultNote).RecordId.OptionListId;
			        (ReturnValue[i] as DefaultNote).RecordId.ResourceId = (noteList[i] as Valraria.Data.DefaultNote).RecordId.ResourceId;
			        (ReturnValue[i] as DefaultNote).RecordId.Modifiable = (noteList[i] as Valraria.Data.DefaultNote).RecordId.Modifiable;
			        (ReturnValue[i] as DefaultNote).RecordId.FieldLabel = (noteList[i] as Valraria.Data.DefaultNote).RecordId.FieldLabel;
			        (ReturnValue[i] as DefaultNote).RecordId.FieldName = (noteList[i] as Valraria.Data.DefaultNote).RecordId.FieldName;
			        (ReturnValue[i] as DefaultNote).RecordId.Tag = (noteList[i] as Valraria.Data.DefaultNote).RecordId.Tag;
			        (ReturnValue[i] as DefaultNote).Owner.MustBeUserOrGroupKey = (noteList[i] as Valraria.Data.DefaultNote).Owner.MustBeUserOrGroupKey;
			        (ReturnValue[i] as DefaultNote).Owner.MustBeUserKey = (noteList[i] as Valraria.Data.DefaultNote).Owner.MustBeUserKey;
			        (ReturnValue[i] as DefaultNote).Owner.MaximumCharacters = (noteList[i] as Valraria.Data.DefaultNote).Owner.MaximumCharacters;
			        (ReturnValue[i] as DefaultNote).Owner.MinimumCharacters = (noteList[i] as Valraria.Data.DefaultNote).Owner.MinimumCharacters;
			        (ReturnValue[i] as DefaultNote).Owner.Value = (noteList[i] as Valraria.Data.DefaultNote).Owner.Value;
			        (ReturnValue[i] as DefaultNote).Owner.Key = (noteList[i] as Valraria.Data.DefaultNote).Owner.Key;
			        (ReturnValue[i] as DefaultNote).Owner.OptionListDefined = (noteList[i] as Valraria.Data.DefaultNote).Owner.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).Owner.OptionListExclusive = (noteList[i] as Valraria.Data.DefaultNote).Owner.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).Owner.Mandatory = (noteList[i] as Valraria.Data.DefaultNote).Owner.Mandatory;
			        (ReturnValue[i] as DefaultNote).Owner.OptionListId = (noteList[i] as Valraria.Data.DefaultNote).Owner.OptionListId;
			        (ReturnValue[i] as DefaultNote).Owner.ResourceId = (noteList[i] as Valraria.Data.DefaultNote).Owner.ResourceId;
			        (ReturnValue[i] as DefaultNote).Owner.Modifiable = (noteList[i] as Valraria.Data.DefaultNote).Owner.Modifiable;
			        (ReturnValue[i] as DefaultNote).Owner.FieldLabel = (noteList[i] as Valraria.Data.DefaultNote).Owner.FieldLabel;
			        (ReturnValue[i] as DefaultNote).Owner.FieldName = (noteList[i] as Valraria.Data.DefaultNote).Owner.FieldName;
			        (ReturnValue[i] as DefaultNote).Owner.Tag = (noteList[i] as Valraria.Data.DefaultNote).Owner.Tag;
			        (ReturnValue[i] as DefaultNote).ReadAccess.MustBeUserOrGroupKey = (noteList[i] as Valraria.Data.DefaultNote).ReadAccess.MustBeUserOrGroupKey;
			        (ReturnValue[i] as DefaultNote).ReadAccess.MustBeUserKey = (noteList[i] as Valraria.Data.DefaultNote).ReadAccess.MustBeUserKey;
			        (ReturnValue[i] as DefaultNote).ReadAccess.MaximumCharacters = (noteList[i] as Valraria.Data.DefaultNote).ReadAccess.MaximumCharacters;
			        (ReturnValue[i] as DefaultNote).ReadAccess.MinimumCharacters = (noteList[i] as Valraria.Data.DefaultNote).ReadAccess.MinimumCharacters;
			        (ReturnValue[i] as DefaultNote).ReadAccess.Value = (noteList[i] as Valraria.Data.DefaultNote).ReadAccess.Value;
			        (ReturnValue[i] as DefaultNote).ReadAccess.Key = (noteList[i] as Valraria.Data.DefaultNote).ReadAccess.Key;
			        (ReturnValue[i] as DefaultNote).ReadAccess.OptionListDefined = (noteList[i] as Valraria.Data.DefaultNote).ReadAccess.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).ReadAccess.OptionListExclusive = (noteList[i] as Valraria.Data.DefaultNote).ReadAccess.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).ReadAccess.Mandatory = (noteList[i] as Valraria.Data.DefaultNote).ReadAccess.Mandatory;
			        (ReturnValue[i] as DefaultNote).ReadAccess.OptionListId = (noteList[i] as Valraria.Data.DefaultNote).ReadAccess.OptionListId;
			        (ReturnValue[i] as DefaultNote).ReadAccess.ResourceId = (noteList[i] as Valraria.Data.DefaultNote).ReadAccess.ResourceId;
			        (ReturnValue[i] as DefaultNote).ReadAccess.Modifiable = (noteList[i] as Valraria.Data.DefaultNote).ReadAccess.Modifiable;
			        (ReturnValue[i] as DefaultNote).ReadAccess.FieldLabel = (noteList[i] as Valraria.Data.DefaultNote).ReadAccess.FieldLabel;
			        (ReturnValue[i] as DefaultNote).ReadAccess.FieldName = (noteList[i] as Valraria.Data.DefaultNote).ReadAccess.FieldName;
			        (ReturnValue[i] as DefaultNote).ReadAccess.Tag = (noteList[i] as Valraria.Data.DefaultNote).ReadAccess.Tag;
			        (ReturnValue[i] as DefaultNote).Type.Value = (noteList[i] as Valraria.Data.DefaultNote).Type.Value;
			        (ReturnValue[i] as DefaultNote).Type.MaximumValue = (noteList[i] as Valraria.Data.DefaultNote).Type.MaximumValue;
			        (ReturnValue[i] as DefaultNote).Type.MinimumValue = (noteList[i] as Valraria.Data.DefaultNote).Type.MinimumValue;
			        (ReturnValue[i] as DefaultNote).Type.Key = (noteList[i] as Valraria.Data.DefaultNote).Type.Key;
			        (ReturnValue[i] as DefaultNote).Type.OptionListDefined = (noteList[i] as Valraria.Data.DefaultNote).Type.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).Type.OptionListExclusive = (noteList[i] as Valraria.Data.DefaultNote).Type.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).Type.Mandatory = (noteList[i] as Valraria.Data.DefaultNote).Type.Mandatory;
			        (ReturnValue[i] as DefaultNote).Type.OptionListId = (noteList[i] as Valraria.Data.DefaultNote).Type.OptionListId;
			        (ReturnValue[i] as DefaultNote).Type.ResourceId = (noteList[i] as Valraria.Data.DefaultNote).Type.ResourceId;
			        (ReturnValue[i] as DefaultNote).Type.Modifiable = (noteList[i] as Valraria.Data.DefaultNote).Type.Modifiable;
			        (ReturnValue[i] as DefaultNote).Type.FieldLabel = (noteList[i] as Valraria.Data.DefaultNote).Type.FieldLabel;
			        (ReturnValue[i] as DefaultNote).Type.FieldName = (noteList[i] as Valraria.Data.DefaultNote).Type.FieldName;
			        (ReturnValue[i] as DefaultNote).Type.Tag = (noteList[i] as Valraria.Data.DefaultNote).Type.Tag;
			        (ReturnValue[i] as DefaultNote).TypeName.MustBeUserOrGroupKey = (noteList[i] as Valraria.Data.DefaultNote).TypeName.MustBeUserOrGroupKey;
			        (ReturnValue[i] as DefaultNote).TypeName.MustBeUserKey = (noteList[i] as Valraria.Data.DefaultNote).TypeName.MustBeUserKey;
			        (ReturnValue[i] as DefaultNote).TypeName.MaximumCharacters = (noteList[i] as Valraria.Data.DefaultNote).TypeName.MaximumCharacters;
			        (ReturnValue[i] as DefaultNote).TypeName.MinimumCharacters = (noteList[i] as Valraria.Data.DefaultNote).TypeName.MinimumCharacters;
			        (ReturnValue[i] as DefaultNote).TypeName.Value = (noteList[i] as Valraria.Data.DefaultNote).TypeName.Value;
			        (ReturnValue[i] as DefaultNote).TypeName.Key = (noteList[i] as Valraria.Data.DefaultNote).TypeName.Key;
			        (ReturnValue[i] as DefaultNote).TypeName.OptionListDefined = (noteList[i] as Valraria.Data.DefaultNote).TypeName.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).TypeName.OptionListExclusive = (noteList[i] as Valraria.Data.DefaultNote).TypeName.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).TypeName.Mandatory = (noteList[i] as Valraria.Data.DefaultNote).TypeName.Mandatory;
			        (ReturnValue[i] as DefaultNote).TypeName.OptionListId = (noteList[i] as Valraria.Data.DefaultNote).TypeName.OptionListId;
			        (ReturnValue[i] as DefaultNote).TypeName.ResourceId = (noteList[i] as Valraria.Data.DefaultNote).TypeName.ResourceId;
			        (ReturnValue[i] as DefaultNote).TypeName.Modifiable = (noteList[i] as Valraria.Data.DefaultNote).TypeName.Modifiable;
			        (ReturnValue[i] as DefaultNote).TypeName.FieldLabel = (noteList[i] as Valraria.Data.DefaultNote).TypeName.FieldLabel;
			        (ReturnValue[i] as DefaultNote).TypeName.FieldName = (noteList[i] as Valraria.Data.DefaultNote).TypeName.FieldName;
			        (ReturnValue[i] as DefaultNote).TypeName.Tag = (noteList[i] as Valraria.Data.DefaultNote).TypeName.Tag;
			        (ReturnValue[i] as DefaultNote).DateTime.Modifiable = (noteList[i] as Valraria.Data.DefaultNote).DateTime.Modifiable;
			        (ReturnValue[i] as DefaultNote).DateTime.NullPossible = (noteList[i] as Valraria.Data.DefaultNote).DateTime.NullPossible;
			        (ReturnValue[i] as DefaultNote).DateTime.TimeValue = (noteList[i] as Valraria.Data.DefaultNote).DateTime.TimeValue;
			        (ReturnValue[i] as DefaultNote).DateTime.DateValue = (noteList[i] as Valraria.Data.DefaultNote).DateTime.DateValue;
			        (ReturnValue[i] as DefaultNote).DateTime.Value = (noteList[i] as Valraria.Data.DefaultNote).DateTime.Value;
			        (ReturnValue[i] as DefaultNote).DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			        (ReturnValue[i] as DefaultNote).DateTime.Key = (noteList[i] as Valraria.Data.DefaultNote).DateTime.Key;
			        (ReturnValue[i] as DefaultNote).DateTime.OptionListDefined = (noteList[i] as Valraria.Data.DefaultNote).DateTime.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).DateTime.OptionListExclusive = (noteList[i] as Valraria.Data.DefaultNote).DateTime.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).DateTime.Mandatory = (noteList[i] as Valraria.Data.DefaultNote).DateTime.Mandatory;
			        (ReturnValue[i] as DefaultNote).DateTime.OptionListId = (noteList[i] as Valraria.Data.DefaultNote).DateTime.OptionListId;
			        (ReturnValue[i] as DefaultNote).DateTime.ResourceId = (noteList[i] as Valraria.Data.DefaultNote).DateTime.ResourceId;
			        (ReturnValue[i] as DefaultNote).DateTime.FieldLabel = (noteList[i] as Valraria.Data.DefaultNote).DateTime.FieldLabel;
			        (ReturnValue[i] as DefaultNote).DateTime.FieldName = (noteList[i] as Valraria.Data.DefaultNote).DateTime.FieldName;
			        (ReturnValue[i] as DefaultNote).DateTime.Tag = (noteList[i] as Valraria.Data.DefaultNote).DateTime.Tag;
			        (ReturnValue[i] as DefaultNote).Creator.MustBeUserOrGroupKey = (noteList[i] as Valraria.Data.DefaultNote).Creator.MustBeUserOrGroupKey;
			        (ReturnValue[i] as DefaultNote).Creator.MustBeUserKey = (noteList[i] as Valraria.Data.DefaultNote).Creator.MustBeUserKey;
			        (ReturnValue[i] as DefaultNote).Creator.MaximumCharacters = (noteList[i] as Valraria.Data.DefaultNote).Creator.MaximumCharacters;
			        (ReturnValue[i] as DefaultNote).Creator.MinimumCharacters = (noteList[i] as Valraria.Data.DefaultNote).Creator.MinimumCharacters;
			        (ReturnValue[i] as DefaultNote).Creator.Value = (noteList[i] as Valraria.Data.DefaultNote).Creator.Value;
			        (ReturnValue[i] as DefaultNote).Creator.Key = (noteList[i] as Valraria.Data.DefaultNote).Creator.Key;
			        (ReturnValue[i] as DefaultNote).Creator.OptionListDefined = (noteList[i] as Valraria.Data.DefaultNote).Creator.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).Creator.OptionListExclusive = (noteList[i] as Valraria.Data.DefaultNote).Creator.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).Creator.Mandatory = (noteList[i] as Valraria.Data.DefaultNote).Creator.Mandatory;
			        (ReturnValue[i] as DefaultNote).Creator.OptionListId = (noteList[i] as Valraria.Data.DefaultNote).Creator.OptionListId;
			        (ReturnValue[i] as DefaultNote).Creator.ResourceId = (noteList[i] as Valraria.Data.DefaultNote).Creator.ResourceId;
			        (ReturnValue[i] as DefaultNote).Creator.Modifiable = (noteList[i] as Valraria.Data.DefaultNote).Creator.Modifiable;
			        (ReturnValue[i] as DefaultNote).Creator.FieldLabel = (noteList[i] as Valraria.Data.DefaultNote).Creator.FieldLabel;
			        (ReturnValue[i] as DefaultNote).Creator.FieldName = (noteList[i] as Valraria.Data.DefaultNote).Creator.FieldName;
			        (ReturnValue[i] as DefaultNote).Creator.Tag = (noteList[i] as Valraria.Data.DefaultNote).Creator.Tag;
			        (ReturnValue[i] as DefaultNote).Category.MustBeUserOrGroupKey = (noteList[i] as Valraria.Data.DefaultNote).Category.MustBeUserOrGroupKey;
			        (ReturnValue[i] as DefaultNote).Category.MustBeUserKey = (noteList[i] as Valraria.Data.DefaultNote).Category.MustBeUserKey;
			        (ReturnValue[i] as DefaultNote).Category.MaximumCharacters = (noteList[i] as Valraria.Data.DefaultNote).Category.MaximumCharacters;
			        (ReturnValue[i] as DefaultNote).Category.MinimumCharacters = (noteList[i] as Valraria.Data.DefaultNote).Category.MinimumCharacters;
			        (ReturnValue[i] as DefaultNote).Category.Value = (noteList[i] as Valraria.Data.DefaultNote).Category.Value;
			        (ReturnValue[i] as DefaultNote).Category.Key = (noteList[i] as Valraria.Data.DefaultNote).Category.Key;
			        (ReturnValue[i] as DefaultNote).Category.OptionListDefined = (noteList[i] as Valraria.Data.DefaultNote).Category.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).Category.OptionListExclusive = (noteList[i] as Valraria.Data.DefaultNote).Category.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).Category.Mandatory = (noteList[i] as Valraria.Data.DefaultNote).Category.Mandatory;
			        (ReturnValue[i] as DefaultNote).Category.OptionListId = (noteList[i] as Valraria.Data.DefaultNote).Category.OptionListId;
			        (ReturnValue[i] as DefaultNote).Category.ResourceId = (noteList[i] as Valraria.Data.DefaultNote).Category.ResourceId;
			        (ReturnValue[i] as DefaultNote).Category.Modifiable = (noteList[i] as Valraria.Data.DefaultNote).Category.Modifiable;
			        (ReturnValue[i] as DefaultNote).Category.FieldLabel = (noteList[i] as Valraria.Data.DefaultNote).Category.FieldLabel;
			        (ReturnValue[i] as DefaultNote).Category.FieldName = (noteList[i] as Valraria.Data.DefaultNote).Category.FieldName;
			        (ReturnValue[i] as DefaultNote).Category.Tag = (noteList[i] as Valraria.Data.DefaultNote).Category.Tag;
			        (ReturnValue[i] as DefaultNote).Text.MustBeUserOrGroupKey = (noteList[i] as Valraria.Data.DefaultNote).Text.MustBeUserOrGroupKey;
			        (ReturnValue[i] as DefaultNote).Text.MustBeUserKey = (noteList[i] as Valraria.Data.DefaultNote).Text.MustBeUserKey;
			        (ReturnValue[i] as DefaultNote).Text.MaximumCharacters = (noteList[i] as Valraria.Data.DefaultNote).Text.MaximumCharacters;
			        (ReturnValue[i] as DefaultNote).Text.MinimumCharacters = (noteList[i] as Valraria.Data.DefaultNote).Text.MinimumCharacters;
			        (ReturnValue[i] as DefaultNote).Text.Value = (noteList[i] as Valraria.Data.DefaultNote).Text.Value;
			        (ReturnValue[i] as DefaultNote).Text.Key = (noteList[i] as Valraria.Data.DefaultNote).Text.Key;
			        (ReturnValue[i] as DefaultNote).Text.OptionListDefined = (noteList[i] as Valraria.Data.DefaultNote).Text.OptionListDefined;
			        (ReturnValue[i] as DefaultNote).Text.OptionListExclusive = (noteList[i] as Valraria.Data.DefaultNote).Text.OptionListExclusive;
			        (ReturnValue[i] as DefaultNote).Text.Mandatory = (noteList[i] as Valraria.Data.DefaultNote).Text.Mandatory;
			        (ReturnValue[i] as DefaultNote).Text.OptionListId = (noteList[i] as Valraria.Data.DefaultNote).Text.OptionListId;
			        (ReturnValue[i] as DefaultNote).Text.ResourceId = (noteList[i] as Valraria.Data.DefaultNote).Text.ResourceId;
			        (ReturnValue[i] as DefaultNote).Text.Modifiable = (noteList[i] as Valraria.Data.DefaultNote).Text.Modifiable;
			        (ReturnValue[i] as DefaultNote).Text.FieldLabel = (noteList[i] as Valraria.Data.DefaultNote).Text.FieldLabel;
			        (ReturnValue[i] as DefaultNote).Text.FieldName = (noteList[i] as Valraria.Data.DefaultNote).Text.FieldName;
			        (ReturnValue[i] as DefaultNote).Text.Tag = (noteList[i] as Valraria.Data.DefaultNote).Text.Tag;
			        (ReturnValue[i] as DefaultNote).Key = (noteList[i] as Valraria.Data.DefaultNote).Key;
			    } else {
			        // Every non-null entry that is not exactly Valraria.Data.DefaultNote ends up
			        // here as a plain service Note, so any members beyond the common ones are
			        // dropped. This list copies the same members, in the same order, as the
			        // DefaultNote branch above. Keep the two in step, or the two kinds of record
			        // will carry different data.
			        ReturnValue[i] = new Note();
			        // The copy assigns straight into RecordId, Owner and the other members. It
			        // relies on the Note constructor having created them; if one were null, the
			        // resulting NullReferenceException is not an MxException and would pass
			        // through the catch below.
			        ReturnValue[i].RecordId.Value = noteList[i].RecordId.Value;
			        ReturnValue[i].RecordId.MaximumValue = noteList[i].RecordId.MaximumValue;
			        ReturnValue[i].RecordId.MinimumValue = noteList[i].RecordId.MinimumValue;
			        ReturnValue[i].RecordId.Key = noteList[i].RecordId.Key;
			        ReturnValue[i].RecordId.OptionListDefined = noteList[i].RecordId.OptionListDefined;
			        ReturnValue[i].RecordId.OptionListExclusive = noteList[i].RecordId.OptionListExclusive;
			        ReturnValue[i].RecordId.Mandatory = noteList[i].RecordId.Mandatory;
			        ReturnValue[i].RecordId.OptionListId = noteList[i].RecordId.OptionListId;
			        ReturnValue[i].RecordId.ResourceId = noteList[i].RecordId.ResourceId;
			        ReturnValue[i].RecordId.Modifiable = noteList[i].RecordId.Modifiable;
			        ReturnValue[i].RecordId.FieldLabel = noteList[i].RecordId.FieldLabel;
			        ReturnValue[i].RecordId.FieldName = noteList[i].RecordId.FieldName;
			        ReturnValue[i].RecordId.Tag = noteList[i].RecordId.Tag;
			        // Owner, ReadAccess, TypeName, Creator, Category and Text share the text-style
			        // member set: user or group key rules and minimum and maximum character
			        // counts. RecordId and Type instead carry MinimumValue and MaximumValue.
			        ReturnValue[i].Owner.MustBeUserOrGroupKey = noteList[i].Owner.MustBeUserOrGroupKey;
			        ReturnValue[i].Owner.MustBeUserKey = noteList[i].Owner.MustBeUserKey;
			        ReturnValue[i].Owner.MaximumCharacters = noteList[i].Owner.MaximumCharacters;
			        ReturnValue[i].Owner.MinimumCharacters = noteList[i].Owner.MinimumCharacters;
			        ReturnValue[i].Owner.Value = noteList[i].Owner.Value;
			        ReturnValue[i].Owner.Key = noteList[i].Owner.Key;
			        ReturnValue[i].Owner.OptionListDefined = noteList[i].Owner.OptionListDefined;
			        ReturnValue[i].Owner.OptionListExclusive = noteList[i].Owner.OptionListExclusive;
			        ReturnValue[i].Owner.Mandatory = noteList[i].Owner.Mandatory;
			        ReturnValue[i].Owner.OptionListId = noteList[i].Owner.OptionListId;
			        ReturnValue[i].Owner.ResourceId = noteList[i].Owner.ResourceId;
			        ReturnValue[i].Owner.Modifiable = noteList[i].Owner.Modifiable;
			        ReturnValue[i].Owner.FieldLabel = noteList[i].Owner.FieldLabel;
			        ReturnValue[i].Owner.FieldName = noteList[i].Owner.FieldName;
			        ReturnValue[i].Owner.Tag = noteList[i].Owner.Tag;
			        ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = noteList[i].ReadAccess.MustBeUserOrGroupKey;
			        ReturnValue[i].ReadAccess.MustBeUserKey = noteList[i].ReadAccess.MustBeUserKey;
			        ReturnValue[i].ReadAccess.MaximumCharacters = noteList[i].ReadAccess.MaximumCharacters;
			        ReturnValue[i].ReadAccess.MinimumCharacters = noteList[i].ReadAccess.MinimumCharacters;
			        ReturnValue[i].ReadAccess.Value = noteList[i].ReadAccess.Value;
			        ReturnValue[i].ReadAccess.Key = noteList[i].ReadAccess.Key;
			        ReturnValue[i].ReadAccess.OptionListDefined = noteList[i].ReadAccess.OptionListDefined;
			        ReturnValue[i].ReadAccess.OptionListExclusive = noteList[i].ReadAccess.OptionListExclusive;
			        ReturnValue[i].ReadAccess.Mandatory = noteList[i].ReadAccess.Mandatory;
			        ReturnValue[i].ReadAccess.OptionListId = noteList[i].ReadAccess.OptionListId;
			        ReturnValue[i].ReadAccess.ResourceId = noteList[i].ReadAccess.ResourceId;
			        ReturnValue[i].ReadAccess.Modifiable = noteList[i].ReadAccess.Modifiable;
			        ReturnValue[i].ReadAccess.FieldLabel = noteList[i].ReadAccess.FieldLabel;
			        ReturnValue[i].ReadAccess.FieldName = noteList[i].ReadAccess.FieldName;
			        ReturnValue[i].ReadAccess.Tag = noteList[i].ReadAccess.Tag;
			        ReturnValue[i].Type.Value = noteList[i].Type.Value;
			        ReturnValue[i].Type.MaximumValue = noteList[i].Type.MaximumValue;
			        ReturnValue[i].Type.MinimumValue = noteList[i].Type.MinimumValue;
			        ReturnValue[i].Type.Key = noteList[i].Type.Key;
			        ReturnValue[i].Type.OptionListDefined = noteList[i].Type.OptionListDefined;
			        ReturnValue[i].Type.OptionListExclusive = noteList[i].Type.OptionListExclusive;
			        ReturnValue[i].Type.Mandatory = noteList[i].Type.Mandatory;
			        ReturnValue[i].Type.OptionListId = noteList[i].Type.OptionListId;
			        ReturnValue[i].Type.ResourceId = noteList[i].Type.ResourceId;
			        ReturnValue[i].Type.Modifiable = noteList[i].Type.Modifiable;
			        ReturnValue[i].Type.FieldLabel = noteList[i].Type.FieldLabel;
			        ReturnValue[i].Type.FieldName = noteList[i].Type.FieldName;
			        ReturnValue[i].Type.Tag = noteList[i].Type.Tag;
			        ReturnValue[i].TypeName.MustBeUserOrGroupKey = noteList[i].TypeName.MustBeUserOrGroupKey;
			        ReturnValue[i].TypeName.MustBeUserKey = noteList[i].TypeName.MustBeUserKey;
			        ReturnValue[i].TypeName.MaximumCharacters = noteList[i].TypeName.MaximumCharacters;
			        ReturnValue[i].TypeName.MinimumCharacters = noteList[i].TypeName.MinimumCharacters;
			        ReturnValue[i].TypeName.Value = noteList[i].TypeName.Value;
			        ReturnValue[i].TypeName.Key = noteList[i].TypeName.Key;
			        ReturnValue[i].TypeName.OptionListDefined = noteList[i].TypeName.OptionListDefined;
			        ReturnValue[i].TypeName.OptionListExclusive = noteList[i].TypeName.OptionListExclusive;
			        ReturnValue[i].TypeName.Mandatory = noteList[i].TypeName.Mandatory;
			        ReturnValue[i].TypeName.OptionListId = noteList[i].TypeName.OptionListId;
			        ReturnValue[i].TypeName.ResourceId = noteList[i].TypeName.ResourceId;
			        ReturnValue[i].TypeName.Modifiable = noteList[i].TypeName.Modifiable;
			        ReturnValue[i].TypeName.FieldLabel = noteList[i].TypeName.FieldLabel;
			        ReturnValue[i].TypeName.FieldName = noteList[i].TypeName.FieldName;
			        ReturnValue[i].TypeName.Tag = noteList[i].TypeName.Tag;
			        // DateTime has its own member set. It has no limits or key rules; instead it
			        // carries NullPossible and separate date, time and combined values, each
			        // copied from the note.
			        ReturnValue[i].DateTime.Modifiable = noteList[i].DateTime.Modifiable;
			        ReturnValue[i].DateTime.NullPossible = noteList[i].DateTime.NullPossible;
			        ReturnValue[i].DateTime.TimeValue = noteList[i].DateTime.TimeValue;
			        ReturnValue[i].DateTime.DateValue = noteList[i].DateTime.DateValue;
			        ReturnValue[i].DateTime.Value = noteList[i].DateTime.Value;
			        // The pattern comes from the library's static MxDateTime.MxDateTimePattern,
			        // not from the note, so every returned record carries the same pattern
			        // whatever the source note held.
			        ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			        ReturnValue[i].DateTime.Key = noteList[i].DateTime.Key;
			        ReturnValue[i].DateTime.OptionListDefined = noteList[i].DateTime.OptionListDefined;
			        ReturnValue[i].DateTime.OptionListExclusive = noteList[i].DateTime.OptionListExclusive;
			        ReturnValue[i].DateTime.Mandatory = noteList[i].DateTime.Mandatory;
			        ReturnValue[i].DateTime.OptionListId = noteList[i].DateTime.OptionListId;
			        ReturnValue[i].DateTime.ResourceId = noteList[i].DateTime.ResourceId;
			        ReturnValue[i].DateTime.FieldLabel = noteList[i].DateTime.FieldLabel;
			        ReturnValue[i].DateTime.FieldName = noteList[i].DateTime.FieldName;
			        ReturnValue[i].DateTime.Tag = noteList[i].DateTime.Tag;
			        ReturnValue[i].Creator.MustBeUserOrGroupKey = noteList[i].Creator.MustBeUserOrGroupKey;
			        ReturnValue[i].Creator.MustBeUserKey = noteList[i].Creator.MustBeUserKey;
			        ReturnValue[i].Creator.MaximumCharacters = noteList[i].Creator.MaximumCharacters;
			        ReturnValue[i].Creator.MinimumCharacters = noteList[i].Creator.MinimumCharacters;
			        ReturnValue[i].Creator.Value = noteList[i].Creator.Value;
			        ReturnValue[i].Creator.Key = noteList[i].Creator.Key;
			        ReturnValue[i].Creator.OptionListDefined = noteList[i].Creator.OptionListDefined;
			        ReturnValue[i].Creator.OptionListExclusive = noteList[i].Creator.OptionListExclusive;
			        ReturnValue[i].Creator.Mandatory = noteList[i].Creator.Mandatory;
			        ReturnValue[i].Creator.OptionListId = noteList[i].Creator.OptionListId;
			        ReturnValue[i].Creator.ResourceId = noteList[i].Creator.ResourceId;
			        ReturnValue[i].Creator.Modifiable = noteList[i].Creator.Modifiable;
			        ReturnValue[i].Creator.FieldLabel = noteList[i].Creator.FieldLabel;
			        ReturnValue[i].Creator.FieldName = noteList[i].Creator.FieldName;
			        ReturnValue[i].Creator.Tag = noteList[i].Creator.Tag;
			        ReturnValue[i].Category.MustBeUserOrGroupKey = noteList[i].Category.MustBeUserOrGroupKey;
			        ReturnValue[i].Category.MustBeUserKey = noteList[i].Category.MustBeUserKey;
			        ReturnValue[i].Category.MaximumCharacters = noteList[i].Category.MaximumCharacters;
			        ReturnValue[i].Category.MinimumCharacters = noteList[i].Category.MinimumCharacters;
			        ReturnValue[i].Category.Value = noteList[i].Category.Value;
			        ReturnValue[i].Category.Key = noteList[i].Category.Key;
			        ReturnValue[i].Category.OptionListDefined = noteList[i].Category.OptionListDefined;
			        ReturnValue[i].Category.OptionListExclusive = noteList[i].Category.OptionListExclusive;
			        ReturnValue[i].Category.Mandatory = noteList[i].Category.Mandatory;
			        ReturnValue[i].Category.OptionListId = noteList[i].Category.OptionListId;
			        ReturnValue[i].Category.ResourceId = noteList[i].Category.ResourceId;
			        ReturnValue[i].Category.Modifiable = noteList[i].Category.Modifiable;
			        ReturnValue[i].Category.FieldLabel = noteList[i].Category.FieldLabel;
			        ReturnValue[i].Category.FieldName = noteList[i].Category.FieldName;
			        ReturnValue[i].Category.Tag = noteList[i].Category.Tag;
			        ReturnValue[i].Text.MustBeUserOrGroupKey = noteList[i].Text.MustBeUserOrGroupKey;
			        ReturnValue[i].Text.MustBeUserKey = noteList[i].Text.MustBeUserKey;
			        ReturnValue[i].Text.MaximumCharacters = noteList[i].Text.MaximumCharacters;
			        ReturnValue[i].Text.MinimumCharacters = noteList[i].Text.MinimumCharacters;
			        ReturnValue[i].Text.Value = noteList[i].Text.Value;
			        ReturnValue[i].Text.Key = noteList[i].Text.Key;
			        ReturnValue[i].Text.OptionListDefined = noteList[i].Text.OptionListDefined;
			        ReturnValue[i].Text.OptionListExclusive = noteList[i].Text.OptionListExclusive;
			        ReturnValue[i].Text.Mandatory = noteList[i].Text.Mandatory;
			        ReturnValue[i].Text.OptionListId = noteList[i].Text.OptionListId;
			        ReturnValue[i].Text.ResourceId = noteList[i].Text.ResourceId;
			        ReturnValue[i].Text.Modifiable = noteList[i].Text.Modifiable;
			        ReturnValue[i].Text.FieldLabel = noteList[i].Text.FieldLabel;
			        ReturnValue[i].Text.FieldName = noteList[i].Text.FieldName;
			        ReturnValue[i].Text.Tag = noteList[i].Text.Tag;
			        // This is the note's own key. It is separate from the Key member inside each
			        // field copied above.
			        ReturnValue[i].Key = noteList[i].Key;
			    }
			}
        }
        catch (MxException e)
        {
            // Only the library's error text and detail are passed back. The exception object
            // itself is not returned to the caller.
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail =e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // This is the method's single exit, reached on success and after a handled MxException
        // alike.
        return bReturn;
    }

	#endregion

}
