/*
 * Exposes four SOAP web methods on a partial web-service class. Each one gets an
 * AddressBookMaster, asks it for an access object bound to the caller's login string, turns off
 * PopulateFieldLabels, casts the access to its concrete type and makes a single call on it. All
 * four share one result convention: on success they return true and leave errMsg null; on an
 * MxException they return false and put the exception's message and detail in errMsg. Any other
 * exception is not caught and escapes the method. Data crosses between the parameter types and the
 * Valraria.Data objects only by explicit property-by-property copying, outward for groups and both
 * ways for the default note.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService {

    /// <summary>
    /// Returns in ReturnValue the groups that the access object reports for the login string. The
    /// incoming array is replaced, never read. If an MxException is thrown before the new array is
    /// assigned, the caller's array is left as it was passed.
    /// </summary>
    [WebMethod]
	public bool ConfigSettingAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
	{
		// Starts as true and is cleared only in the catch block, so any path that leaves the try
		// normally reports success.
		bool bReturnValue = true;
        // Because errMsg is an out parameter, it must be assigned on every path. A null value is
        // how callers recognise success.
        errMsg = null;
		try
		{
			// A master is fetched on every call; nothing in this method keeps it or the access
			// object between calls.
			AddressBookMaster abm = GetAddressBookMaster();
			// The login string binds the access object to a user, and it is passed again to the
			// query below, so both calls use the same login.
			MxAccess mxAccess = abm.CreateConfigSettingAccess(sLoginString);
			// Set before any call on the access object, in the same way as in every method here.
			mxAccess.PopulateFieldLabels = false;
			// CreateConfigSettingAccess is typed as MxAccess, so a cast is needed to reach the
			// query. A wrong runtime type would raise InvalidCastException, which the catch below
			// does not handle.
			GroupList objsReturnList = ((ConfigSettingAccess)mxAccess).GetGroupListForLoggedInUser( sLoginString );
			// The array is sized from Count, so an empty list gives a zero-length array rather
			// than null. For example, three groups give indexes 0 to 2.
			ReturnValue = new Group[objsReturnList.Count];
			// Count is read again on each pass, so the list is assumed not to change while it is
			// being copied.
			for(int i = 0; i < objsReturnList.Count; i++)
			{
				// The assignments that follow write straight into InternalGroupId, Name and Id.
				// They rely on the Group constructor creating those sub-objects; otherwise a
				// NullReferenceException would be thrown, and that exception is not caught.
				ReturnValue[i] = new Group();
				// InternalGroupId, Name and Id each get the same fifteen properties copied: the
				// key-kind and length rules, the value and key, the option-list settings,
				// Mandatory, ResourceId, Modifiable, the label, the field name and Tag.
				ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = objsReturnList[i].InternalGroupId.MustBeUserOrGroupKey;
				ReturnValue[i].InternalGroupId.MustBeUserKey = objsReturnList[i].InternalGroupId.MustBeUserKey;
				ReturnValue[i].InternalGroupId.MaximumCharacters = objsReturnList[i].InternalGroupId.MaximumCharacters;
				ReturnValue[i].InternalGroupId.MinimumCharacters = objsReturnList[i].InternalGroupId.MinimumCharacters;
				ReturnValue[i].InternalGroupId.Value = objsReturnList[i].InternalGroupId.Value;
				ReturnValue[i].InternalGroupId.Key = objsReturnList[i].InternalGroupId.Key;
				ReturnValue[i].InternalGroupId.OptionListDefined = objsReturnList[i].InternalGroupId.OptionListDefined;
				ReturnValue[i].InternalGroupId.OptionListExclusive = objsReturnList[i].InternalGroupId.OptionListExclusive;
				ReturnValue[i].InternalGroupId.Mandatory = objsReturnList[i].InternalGroupId.Mandatory;
				ReturnValue[i].InternalGroupId.OptionListId = objsReturnList[i].InternalGroupId.OptionListId;
				ReturnValue[i].InternalGroupId.ResourceId = objsReturnList[i].InternalGroupId.ResourceId;
				ReturnValue[i].InternalGroupId.Modifiable = objsReturnList[i].InternalGroupId.Modifiable;
				ReturnValue[i].InternalGroupId.FieldLabel = objsReturnList[i].InternalGroupId.FieldLabel;
				ReturnValue[i].InternalGroupId.FieldName = objsReturnList[i].InternalGroupId.FieldName;
				ReturnValue[i].InternalGroupId.Tag = objsReturnList[i].InternalGroupId.Tag;
				// The Name block mirrors the InternalGroupId block, so any property added to one
				// field's copy needs adding to the other two as well.
				ReturnValue[i].Name.MustBeUserOrGroupKey = objsReturnList[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = objsReturnList[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = objsReturnList[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = objsReturnList[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = objsReturnList[i].Name.Value;
				ReturnValue[i].Name.Key = objsReturnList[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = objsReturnList[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = objsReturnList[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = objsReturnList[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = objsReturnList[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = objsReturnList[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable = objsReturnList[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel = objsReturnList[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = objsReturnList[i].Name.FieldName;
				ReturnValue[i].Name.Tag = objsReturnList[i].Name.Tag;
				// The Id block also copies FieldLabel, which the access object was told not to
				// populate. Callers get whatever the source object holds there.
				ReturnValue[i].Id.MustBeUserOrGroupKey = objsReturnList[i].Id.MustBeUserOrGroupKey;
				ReturnValue[i].Id.MustBeUserKey = objsReturnList[i].Id.MustBeUserKey;
				ReturnValue[i].Id.MaximumCharacters = objsReturnList[i].Id.MaximumCharacters;
				ReturnValue[i].Id.MinimumCharacters = objsReturnList[i].Id.MinimumCharacters;
				ReturnValue[i].Id.Value = objsReturnList[i].Id.Value;
				ReturnValue[i].Id.Key = objsReturnList[i].Id.Key;
				ReturnValue[i].Id.OptionListDefined = objsReturnList[i].Id.OptionListDefined;
				ReturnValue[i].Id.OptionListExclusive = objsReturnList[i].Id.OptionListExclusive;
				ReturnValue[i].Id.Mandatory = objsReturnList[i].Id.Mandatory;
				ReturnValue[i].Id.OptionListId = objsReturnList[i].Id.OptionListId;
				ReturnValue[i].Id.ResourceId = objsReturnList[i].Id.ResourceId;
				ReturnValue[i].Id.Modifiable = objsReturnList[i].Id.Modifiable;
				ReturnValue[i].Id.FieldLabel = objsReturnList[i].Id.FieldLabel;
				ReturnValue[i].Id.FieldName = objsReturnList[i].Id.FieldName;
				ReturnValue[i].Id.Tag = objsReturnList[i].Id.Tag;
                // The group's own Key is copied separately from the keys of its three fields.
                ReturnValue[i].Key = objsReturnList[i].Key;
			}
		}
		catch (MxException ex)
		{
            // Only MxException reaches this point. Its ErrorMessage and ErrorDetail become the
            // caller's error object, and ReturnValue may already have been replaced.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
		}

		// This is the single exit point, so the flag decides success on both paths.
		return bReturnValue;
	}
    /// <summary>
    /// Deletes one currency record by its key. No data comes back, only the success flag and, on
    /// failure, the error message.
    /// </summary>
    [WebMethod]
	public bool CurrencyAccessDelete(string sLoginString, string currencyKey, out ErrorMessage errMsg)
	{
		// As in the other methods, true is the default and the catch is the only place that sets
		// false.
		bool bReturnValue = true;
        errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			// The access object is created from the login string, so the delete runs under that
			// login.
			MxAccess mxAccess = abm.CreateCurrencyAccess(sLoginString);
			// PopulateFieldLabels is set off here too, even though no field data is returned.
			mxAccess.PopulateFieldLabels = false;
			((CurrencyAccess)mxAccess).Delete(currencyKey);
		}
		catch (MxException ex)
		{
            // An MxException from the access object, for example over an unknown or undeletable
            // key, is turned into a false result instead of a SOAP fault.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
		}

		return bReturnValue;
	}
    /// <summary>
    /// Saves the caller's default opportunity note for sUserKey. The method builds a fresh
    /// Valraria.Data.DefaultNote from the caller's values, passes it to NoteAccess, and then writes
    /// the resulting state of that object back into pDefaultNote. In this way the caller sees keys,
    /// values and field rules as they stand after the call.
    /// </summary>
    [WebMethod]
	public bool NoteAccessSetDefaultOpportunityNote(string sLoginString, ref DefaultNote pDefaultNote, string sUserKey, out ErrorMessage errMsg)
	{
		bool bReturnValue = true;
        errMsg = null;
		try
		{
			// The master and the note access are obtained exactly as in the other methods, so the
			// save runs under the login in sLoginString.
			AddressBookMaster abm = GetAddressBookMaster();
			MxAccess mxAccess = abm.CreateNoteAccess(sLoginString);
			mxAccess.PopulateFieldLabels = false;
			// The caller's object is never passed on. The fresh note starts from its own defaults,
			// and only what the steps below copy into it reaches NoteAccess.
			Valraria.Data.DefaultNote objDefaultNote = new Valraria.Data.DefaultNote();
			// The key is reset only when the caller sent a non-empty one. A null or empty key
			// leaves the new note's default key in place.
			if((pDefaultNote.Key != null) && (pDefaultNote.Key.Length > 0))
				((Valraria.Data.Note)objDefaultNote).ResetKey(pDefaultNote.Key);
			// Modifiable is read from the new note, not from the caller's object. A field the note
			// marks as not modifiable keeps its default, and the caller's value and Tag for it are
			// ignored.
			if(((Valraria.Data.Note)objDefaultNote).RecordId.Modifiable)
			{
				((Valraria.Data.Note)objDefaultNote).RecordId.Value = pDefaultNote.RecordId.Value;
				((Valraria.Data.Note)objDefaultNote).RecordId.Tag = pDefaultNote.RecordId.Tag;
			}
			// For Owner and the other text-style fields, a null Value from the caller leaves the
			// default in place, while Tag is copied even when it is null. For example, Owner.Value
			// null with Tag "x" keeps the default owner but sets the tag to "x".
			if(((Valraria.Data.Note)objDefaultNote).Owner.Modifiable)
			{
				if(pDefaultNote.Owner.Value != null)
					((Valraria.Data.Note)objDefaultNote).Owner.Value = pDefaultNote.Owner.Value;
				((Valraria.Data.Note)objDefaultNote).Owner.Tag = pDefaultNote.Owner.Tag;
			}
			// ReadAccess follows the same rule: the value is copied only when it is non-null, and
			// the tag is always copied.
			if(((Valraria.Data.Note)objDefaultNote).ReadAccess.Modifiable)
			{
				if(pDefaultNote.ReadAccess.Value != null)
					((Valraria.Data.Note)objDefaultNote).ReadAccess.Value = pDefaultNote.ReadAccess.Value;
				((Valraria.Data.Note)objDefaultNote).ReadAccess.Tag = pDefaultNote.ReadAccess.Tag;
			}
			// Type, like RecordId, has its Value copied without a null check, so whatever the
			// caller sends overwrites the default.
			if(((Valraria.Data.Note)objDefaultNote).Type.Modifiable)
			{
				((Valraria.Data.Note)objDefaultNote).Type.Value = pDefaultNote.Type.Value;
				((Valraria.Data.Note)objDefaultNote).Type.Tag = pDefaultNote.Type.Tag;
			}
			// TypeName uses the null-guarded pattern rather than the unconditional one used for
			// Type.
			if(((Valraria.Data.Note)objDefaultNote).TypeName.Modifiable)
			{
				if(pDefaultNote.TypeName.Value != null)
					((Valraria.Data.Note)objDefaultNote).TypeName.Value = pDefaultNote.TypeName.Value;
				((Valraria.Data.Note)objDefaultNote).TypeName.Tag = pDefaultNote.TypeName.Tag;
			}
			// Each of the three DateTime parts is guarded on its own. A caller can therefore send
			// only a date, or only a time, and leave the other parts at their defaults. Value is
			// assigned after both parts.
			if(((Valraria.Data.Note)objDefaultNote).DateTime.Modifiable)
			{
				if(pDefaultNote.DateTime.TimeValue != null)
					((Valraria.Data.Note)objDefaultNote).DateTime.TimeValue = pDefaultNote.DateTime.TimeValue;
				if(pDefaultNote.DateTime.DateValue != null)
					((Valraria.Data.Note)objDefaultNote).DateTime.DateValue = pDefaultNote.DateTime.DateValue;
				if(pDefaultNote.DateTime.Value != null)
					((Valraria.Data.Note)objDefaultNote).DateTime.Value = pDefaultNote.DateTime.Value;
				((Valraria.Data.Note)objDefaultNote).DateTime.Tag = pDefaultNote.DateTime.Tag;
			}
			// Creator is copied on the same modifiable and non-null conditions as Owner.
			if(((Valraria.Data.Note)objDefaultNote).Creator.Modifiable)
			{
				if(pDefaultNote.Creator.Value != null)
					((Valraria.Data.Note)objDefaultNote).Creator.Value = pDefaultNote.Creator.Value;
				((Valraria.Data.Note)objDefaultNote).Creator.Tag = pDefaultNote.Creator.Tag;
			}
			// Category follows the same guarded pattern.
			if(((Valraria.Data.Note)objDefaultNote).Category.Modifiable)
			{
				if(pDefaultNote.Category.Value != null)
					((Valraria.Data.Note)objDefaultNote).Category.Value = pDefaultNote.Category.Value;
				((Valraria.Data.Note)objDefaultNote).Category.Tag = pDefaultNote.Category.Tag;
			}
			// A null Text value keeps the default text, and the tag is still taken from the
			// caller.
			if(((Valraria.Data.Note)objDefaultNote).Text.Modifiable)
			{
				if(pDefaultNote.Text.Value != null)
					((Valraria.Data.Note)objDefaultNote).Text.Value = pDefaultNote.Text.Value;
				((Valraria.Data.Note)objDefaultNote).Text.Tag = pDefaultNote.Text.Tag;
			}

            ((NoteAccess)mxAccess).SetDefaultOpportunityNote(objDefaultNote, sUserKey);
			// The write-back runs only when the save returned without an MxException. On failure,
			// pDefaultNote is left exactly as the caller sent it. Every field is copied here
			// whether or not it is modifiable, including Modifiable itself.
			pDefaultNote.RecordId.Modifiable = ((Valraria.Data.Note)objDefaultNote).RecordId.Modifiable;
			pDefaultNote.RecordId.Value = ((Valraria.Data.Note)objDefaultNote).RecordId.Value;
			// RecordId and Type carry MaximumValue and MinimumValue in place of the character
			// limits and key-kind flags that the string-style fields copy.
			pDefaultNote.RecordId.MaximumValue = ((Valraria.Data.Note)objDefaultNote).RecordId.MaximumValue;
			pDefaultNote.RecordId.MinimumValue = ((Valraria.Data.Note)objDefaultNote).RecordId.MinimumValue;
			pDefaultNote.RecordId.Key = ((Valraria.Data.Note)objDefaultNote).RecordId.Key;
			pDefaultNote.RecordId.OptionListDefined = ((Valraria.Data.Note)objDefaultNote).RecordId.OptionListDefined;
			pDefaultNote.RecordId.OptionListExclusive = ((Valraria.Data.Note)objDefaultNote).RecordId.OptionListExclusive;
			pDefaultNote.RecordId.Mandatory = ((Valraria.Data.Note)objDefaultNote).RecordId.Mandatory;
			pDefaultNote.RecordId.OptionListId = ((Valraria.Data.Note)objDefaultNote).RecordId.OptionListId;
			pDefaultNote.RecordId.ResourceId = ((Valraria.Data.Note)objDefaultNote).RecordId.ResourceId;
			pDefaultNote.RecordId.FieldLabel = ((Valraria.Data.Note)objDefaultNote).RecordId.FieldLabel;
			pDefaultNote.RecordId.FieldName = ((Valraria.Data.Note)objDefaultNote).RecordId.FieldName;
			pDefaultNote.RecordId.Tag = ((Valraria.Data.Note)objDefaultNote).RecordId.Tag;
			// Owner gets back all fifteen properties, so a value the caller sent but that was
			// ignored because the field was not modifiable is replaced by the note's own value.
			pDefaultNote.Owner.MustBeUserOrGroupKey = ((Valraria.Data.Note)objDefaultNote).Owner.MustBeUserOrGroupKey;
			pDefaultNote.Owner.MustBeUserKey = ((Valraria.Data.Note)objDefaultNote).Owner.MustBeUserKey;
			pDefaultNote.Owner.MaximumCharacters = ((Valraria.Data.Note)objDefaultNote).Owner.MaximumCharacters;
			pDefaultNote.Owner.MinimumCharacters = ((Valraria.Data.Note)objDefaultNote).Owner.MinimumCharacters;
			pDefaultNote.Owner.Value = ((Valraria.Data.Note)objDefaultNote).Owner.Value;
			pDefaultNote.Owner.Key = ((Valraria.Data.Note)objDefaultNote).Owner.Key;
			pDefaultNote.Owner.OptionListDefined = ((Valraria.Data.Note)objDefaultNote).Owner.OptionListDefined;
			pDefaultNote.Owner.OptionListExclusive = ((Valraria.Data.Note)objDefaultNote).Owner.OptionListExclusive;
			pDefaultNote.Owner.Mandatory = ((Valraria.Data.Note)objDefaultNote).Owner.Mandatory;
			pDefaultNote.Owner.OptionListId = ((Valraria.Data.Note)objDefaultNote).Owner.OptionListId;
			pDefaultNote.Owner.ResourceId = ((Valraria.Data.Note)objDefaultNote).Owner.ResourceId;
			pDefaultNote.Owner.Modifiable = ((Valraria.Data.Note)objDefaultNote).Owner.Modifiable;
			pDefaultNote.Owner.FieldLabel = ((Valraria.Data.Note)objDefaultNote).Owner.FieldLabel;
			pDefaultNote.Owner.FieldName = ((Valraria.Data.Note)objDefaultNote).Owner.FieldName;
			pDefaultNote.Owner.Tag = ((Valraria.Data.Note)objDefaultNote).Owner.Tag;
			// ReadAccess is copied back in the same full form as Owner.
			pDefaultNote.ReadAccess.MustBeUserOrGroupKey = ((Valraria.Data.Note)objDefaultNote).ReadAccess.MustBeUserOrGroupKey;
			pDefaultNote.ReadAccess.MustBeUserKey = ((Valraria.Data.Note)objDefaultNote).ReadAccess.MustBeUserKey;
			pDefaultNote.ReadAccess.MaximumCharacters = ((Valraria.Data.Note)objDefaultNote).ReadAccess.MaximumCharacters;
			pDefaultNote.ReadAccess.MinimumCharacters = ((Valraria.Data.Note)objDefaultNote).ReadAccess.MinimumCharacters;
			pDefaultNote.ReadAccess.Value = ((Valraria.Data.Note)objDefaultNote).ReadAccess.Value;
			pDefaultNote.ReadAccess.Key = ((Valraria.Data.Note)objDefaultNote).ReadAccess.Key;
			pDefaultNote.ReadAccess.OptionListDefined = ((Valraria.Data.Note)objDefaultNote).ReadAccess.OptionListDefined;
			pDefaultNote.ReadAccess.OptionListExclusive = ((Valraria.Data.Note)objDefaultNote).ReadAccess.OptionListExclusive;
			pDefaultNote.ReadAccess.Mandatory = ((Valraria.Data.Note)objDefaultNote).ReadAccess.Mandatory;
			pDefaultNote.ReadAccess.OptionListId = ((Valraria.Data.Note)objDefaultNote).ReadAccess.OptionListId;
			pDefaultNote.ReadAccess.ResourceId = ((Valraria.Data.Note)objDefaultNote).ReadAccess.ResourceId;
			pDefaultNote.ReadAccess.Modifiable = ((Valraria.Data.Note)objDefaultNote).ReadAccess.Modifiable;
			pDefaultNote.ReadAccess.FieldLabel = ((Valraria.Data.Note)objDefaultNote).ReadAccess.FieldLabel;
			pDefaultNote.ReadAccess.FieldName = ((Valraria.Data.Note)objDefaultNote).ReadAccess.FieldName;
			pDefaultNote.ReadAccess.Tag = ((Valraria.Data.Note)objDefaultNote).ReadAccess.Tag;
			// Type is copied back through the same numeric-style property set as RecordId.
			pDefaultNote.Type.Modifiable = ((Valraria.Data.Note)objDefaultNote).Type.Modifiable;
			pDefaultNote.Type.Value = ((Valraria.Data.Note)objDefaultNote).Type.Value;
			pDefaultNote.Type.MaximumValue = ((Valraria.Data.Note)objDefaultNote).Type.MaximumValue;
			pDefaultNote.Type.MinimumValue = ((Valraria.Data.Note)objDefaultNote).Type.MinimumValue;
			pDefaultNote.Type.Key = ((Valraria.Data.Note)objDefaultNote).Type.Key;
			pDefaultNote.Type.OptionListDefined = ((Valraria.Data.Note)objDefaultNote).Type.OptionListDefined;
			pDefaultNote.Type.OptionListExclusive = ((Valraria.Data.Note)objDefaultNote).Type.OptionListExclusive;
			pDefaultNote.Type.Mandatory = ((Valraria.Data.Note)objDefaultNote).Type.Mandatory;
			pDefaultNote.Type.OptionListId = ((Valraria.Data.Note)objDefaultNote).Type.OptionListId;
			pDefaultNote.Type.ResourceId = ((Valraria.Data.Note)objDefaultNote).Type.ResourceId;
			pDefaultNote.Type.FieldLabel = ((Valraria.Data.Note)objDefaultNote).Type.FieldLabel;
			pDefaultNote.Type.FieldName = ((Valraria.Data.Note)objDefaultNote).Type.FieldName;
			pDefaultNote.Type.Tag = ((Valraria.Data.Note)objDefaultNote).Type.Tag;
			// The TypeName write-back uses the string-style property set.
			pDefaultNote.TypeName.MustBeUserOrGroupKey = ((Valraria.Data.Note)objDefaultNote).TypeName.MustBeUserOrGroupKey;
			pDefaultNote.TypeName.MustBeUserKey = ((Valraria.Data.Note)objDefaultNote).TypeName.MustBeUserKey;
			pDefaultNote.TypeName.MaximumCharacters = ((Valraria.Data.Note)objDefaultNote).TypeName.MaximumCharacters;
			pDefaultNote.TypeName.MinimumCharacters = ((Valraria.Data.Note)objDefaultNote).TypeName.MinimumCharacters;
			pDefaultNote.TypeName.Value = ((Valraria.Data.Note)objDefaultNote).TypeName.Value;
			pDefaultNote.TypeName.Key = ((Valraria.Data.Note)objDefaultNote).TypeName.Key;
			pDefaultNote.TypeName.OptionListDefined = ((Valraria.Data.Note)objDefaultNote).TypeName.OptionListDefined;
			pDefaultNote.TypeName.OptionListExclusive = ((Valraria.Data.Note)objDefaultNote).TypeName.OptionListExclusive;
			pDefaultNote.TypeName.Mandatory = ((Valraria.Data.Note)objDefaultNote).TypeName.Mandatory;
			pDefaultNote.TypeName.OptionListId = ((Valraria.Data.Note)objDefaultNote).TypeName.OptionListId;
			pDefaultNote.TypeName.ResourceId = ((Valraria.Data.Note)objDefaultNote).TypeName.ResourceId;
			pDefaultNote.TypeName.Modifiable = ((Valraria.Data.Note)objDefaultNote).TypeName.Modifiable;
			pDefaultNote.TypeName.FieldLabel = ((Valraria.Data.Note)objDefaultNote).TypeName.FieldLabel;
			pDefaultNote.TypeName.FieldName = ((Valraria.Data.Note)objDefaultNote).TypeName.FieldName;
			pDefaultNote.TypeName.Tag = ((Valraria.Data.Note)objDefaultNote).TypeName.Tag;
			// The DateTime write-back adds NullPossible and returns all three value parts, even
			// those that the caller left null on the way in.
			pDefaultNote.DateTime.NullPossible = ((Valraria.Data.Note)objDefaultNote).DateTime.NullPossible;
			pDefaultNote.DateTime.TimeValue = ((Valraria.Data.Note)objDefaultNote).DateTime.TimeValue;
			pDefaultNote.DateTime.DateValue = ((Valraria.Data.Note)objDefaultNote).DateTime.DateValue;
			pDefaultNote.DateTime.Value = ((Valraria.Data.Note)objDefaultNote).DateTime.Value;
			// The pattern comes from the static MxDateTime.MxDateTimePattern, not from the note,
			// so it is the same for every note returned.
			pDefaultNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pDefaultNote.DateTime.Key = ((Valraria.Data.Note)objDefaultNote).DateTime.Key;
			pDefaultNote.DateTime.OptionListDefined = ((Valraria.Data.Note)objDefaultNote).DateTime.OptionListDefined;
			pDefaultNote.DateTime.OptionListExclusive = ((Valraria.Data.Note)objDefaultNote).DateTime.OptionListExclusive;
			pDefaultNote.DateTime.Mandatory = ((Valraria.Data.Note)objDefaultNote).DateTime.Mandatory;
			pDefaultNote.DateTime.OptionListId = ((Valraria.Data.Note)objDefaultNote).DateTime.OptionListId;
			pDefaultNote.DateTime.ResourceId = ((Valraria.Data.Note)objDefaultNote).DateTime.ResourceId;
			pDefaultNote.DateTime.Modifiable = ((Valraria.Data.Note)objDefaultNote).DateTime.Modifiable;
			pDefaultNote.DateTime.FieldLabel = ((Valraria.Data.Note)objDefaultNote).DateTime.FieldLabel;
			pDefaultNote.DateTime.FieldName = ((Valraria.Data.Note)objDefaultNote).DateTime.FieldName;
			pDefaultNote.DateTime.Tag = ((Valraria.Data.Note)objDefaultNote).DateTime.Tag;
			// Creator is copied back in full.
			pDefaultNote.Creator.MustBeUserOrGroupKey = ((Valraria.Data.Note)objDefaultNote).Creator.MustBeUserOrGroupKey;
			pDefaultNote.Creator.MustBeUserKey = ((Valraria.Data.Note)objDefaultNote).Creator.MustBeUserKey;
			pDefaultNote.Creator.MaximumCharacters = ((Valraria.Data.Note)objDefaultNote).Creator.MaximumCharacters;
			pDefaultNote.Creator.MinimumCharacters = ((Valraria.Data.Note)objDefaultNote).Creator.MinimumCharacters;
			pDefaultNote.Creator.Value = ((Valraria.Data.Note)objDefaultNote).Creator.Value;
			pDefaultNote.Creator.Key = ((Valraria.Data.Note)objDefaultNote).Creator.Key;
			pDefaultNote.Creator.OptionListDefined = ((Valraria.Data.Note)objDefaultNote).Creator.OptionListDefined;
			pDefaultNote.Creator.OptionListExclusive = ((Valraria.Data.Note)objDefaultNote).Creator.OptionListExclusive;
			pDefaultNote.Creator.Mandatory = ((Valraria.Data.Note)objDefaultNote).Creator.Mandatory;
			pDefaultNote.Creator.OptionListId = ((Valraria.Data.Note)objDefaultNote).Creator.OptionListId;
			pDefaultNote.Creator.ResourceId = ((Valraria.Data.Note)objDefaultNote).Creator.ResourceId;
			pDefaultNote.Creator.Modifiable = ((Valraria.Data.Note)objDefaultNote).Creator.Modifiable;
			pDefaultNote.Creator.FieldLabel = ((Valraria.Data.Note)objDefaultNote).Creator.FieldLabel;
			pDefaultNote.Creator.FieldName = ((Valraria.Data.Note)objDefaultNote).Creator.FieldName;
			pDefaultNote.Creator.Tag = ((Valraria.Data.Note)objDefaultNote).Creator.Tag;
			// Category is copied back in full.
			pDefaultNote.Category.MustBeUserOrGroupKey = ((Valraria.Data.Note)objDefaultNote).Category.MustBeUserOrGroupKey;
			pDefaultNote.Category.MustBeUserKey = ((Valraria.Data.Note)objDefaultNote).Category.MustBeUserKey;
			pDefaultNote.Category.MaximumCharacters = ((Valraria.Data.Note)objDefaultNote).Category.MaximumCharacters;
			pDefaultNote.Category.MinimumCharacters = ((Valraria.Data.Note)objDefaultNote).Category.MinimumCharacters;
			pDefaultNote.Category.Value = ((Valraria.Data.Note)objDefaultNote).Category.Value;
			pDefaultNote.Category.Key = ((Valraria.Data.Note)objDefaultNote).Category.Key;
			pDefaultNote.Category.OptionListDefined = ((Valraria.Data.Note)objDefaultNote).Category.OptionListDefined;
			pDefaultNote.Category.OptionListExclusive = ((Valraria.Data.Note)objDefaultNote).Category.OptionListExclusive;
			pDefaultNote.Category.Mandatory = ((Valraria.Data.Note)objDefaultNote).Category.Mandatory;
			pDefaultNote.Category.OptionListId = ((Valraria.Data.Note)objDefaultNote).Category.OptionListId;
			pDefaultNote.Category.ResourceId = ((Valraria.Data.Note)objDefaultNote).Category.ResourceId;
			pDefaultNote.Category.Modifiable = ((Valraria.Data.Note)objDefaultNote).Category.Modifiable;
			pDefaultNote.Category.FieldLabel = ((Valraria.Data.Note)objDefaultNote).Category.FieldLabel;
			pDefaultNote.Category.FieldName = ((Valraria.Data.Note)objDefaultNote).Category.FieldName;
			pDefaultNote.Category.Tag = ((Valraria.Data.Note)objDefaultNote).Category.Tag;
			// Text is copied back in full, including the character limits the caller can validate
			// against.
			pDefaultNote.Text.MustBeUserOrGroupKey = ((Valraria.Data.Note)objDefaultNote).Text.MustBeUserOrGroupKey;
			pDefaultNote.Text.MustBeUserKey = ((Valraria.Data.Note)objDefaultNote).Text.MustBeUserKey;
			pDefaultNote.Text.MaximumCharacters = ((Valraria.Data.Note)objDefaultNote).Text.MaximumCharacters;
			pDefaultNote.Text.MinimumCharacters = ((Valraria.Data.Note)objDefaultNote).Text.MinimumCharacters;
			pDefaultNote.Text.Value = ((Valraria.Data.Note)objDefaultNote).Text.Value;
			pDefaultNote.Text.Key = ((Valraria.Data.Note)objDefaultNote).Text.Key;
			pDefaultNote.Text.OptionListDefined = ((Valraria.Data.Note)objDefaultNote).Text.OptionListDefined;
			pDefaultNote.Text.OptionListExclusive = ((Valraria.Data.Note)objDefaultNote).Text.OptionListExclusive;
			pDefaultNote.Text.Mandatory = ((Valraria.Data.Note)objDefaultNote).Text.Mandatory;
			pDefaultNote.Text.OptionListId = ((Valraria.Data.Note)objDefaultNote).Text.OptionListId;
			pDefaultNote.Text.ResourceId = ((Valraria.Data.Note)objDefaultNote).Text.ResourceId;
			pDefaultNote.Text.Modifiable = ((Valraria.Data.Note)objDefaultNote).Text.Modifiable;
			pDefaultNote.Text.FieldLabel = ((Valraria.Data.Note)objDefaultNote).Text.FieldLabel;
			pDefaultNote.Text.FieldName = ((Valraria.Data.Note)objDefaultNote).Text.FieldName;
			pDefaultNote.Text.Tag = ((Valraria.Data.Note)objDefaultNote).Text.Tag;
            // The note's key is copied last. A caller that sent an empty key receives whatever key
            // the note holds after SetDefaultOpportunityNote.
            pDefaultNote.Key = ((Valraria.Data.Note)objDefaultNote).Key;
		}
		catch (MxException ex)
		{
            // Only MxException is converted here. Any other exception, including a null
            // pDefaultNote sub-object, leaves the method uncaught.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
		}

		return bReturnValue;
	}
    /// <summary>
    /// Passes a culture string to a territory access object created for the login. Nothing comes
    /// back except the success flag and the error message.
    /// </summary>
    [WebMethod]
	public bool TerritoryAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
	{
		bool bReturnValue = true;
        errMsg = null;
		try
		{
			// The master is fetched per call, and the access object is local, so this method keeps
			// no state after it returns.
			AddressBookMaster abm = GetAddressBookMaster();
			// The culture string is not checked here, so any validation is left to
			// TerritoryAccess.SetObjectCulture.
			MxAccess mxAccess = abm.CreateTerritoryAccess(sLoginString);
			// PopulateFieldLabels is switched off here as well, matching every method in the
			// class.
			mxAccess.PopulateFieldLabels = false;
			((TerritoryAccess)mxAccess).SetObjectCulture(sCultureString);
		}
		catch (MxException ex)
		{
            // A rejected culture string that raises MxException is reported as a false result with
            // a message.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
		}

		// As in the other methods, the flag reflects only whether an MxException was caught.
		return bReturnValue;
	}
}
