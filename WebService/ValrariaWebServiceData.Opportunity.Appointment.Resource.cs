/*
 * Exposes three web methods for the documents of an opportunity, deleting an appointment and
 * reading one resource. Each method follows the same path: take the object from
 * GetAddressBookMaster, create an access object for the caller's login string, turn off
 * PopulateFieldLabels, make one data-layer call, and copy any result field by field into the
 * service's own return types. An MxException is caught and reported through a false return value
 * and a filled errMsg, so the caller gets a normal reply rather than a fault. Other exception
 * types are not caught here and leave the method. Access objects are created inside each call, so
 * these methods share no state of their own between requests.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Returns true with ReturnValue replaced by a new array of the opportunity's documents. On an
	/// MxException it returns false and fills errMsg. If the failure comes before the array is
	/// created, the caller's ReturnValue is left as it was passed in. If it comes during the copy
	/// loop, ReturnValue holds the new array with only some entries filled.
	/// </summary>
	[WebMethod]
	public bool OpportunityAccessReadDocumentList(string sLoginString,
		          string sOpportunityKey,
		      ref Document[] ReturnValue,
		    out ErrorMessage errMsg)
	{
		// By default, assume our call will succeed
		bool bReturn = true;

		// Make sure our errMsg is marked as not used
		errMsg = null;

		// Make the actual call
		try
		{
			// The access object below comes from this master and is created inside this call. No
			// access object or login state is kept in fields between requests.
			AddressBookMaster orAddressBookMaster = GetAddressBookMaster();
			// The login string is passed through without any check here. Whatever validation
			// applies happens inside CreateOpportunityAccess, and an MxException raised there is
			// reported through errMsg by the catch below.
			OpportunityAccess oaOpportunityAccess = orAddressBookMaster.CreateOpportunityAccess(sLoginString);
			// Set before ReadDocumentList so the read runs with label population off. The
			// FieldLabel members copied below therefore carry whatever the data layer supplies
			// under this setting.
			oaOpportunityAccess.PopulateFieldLabels = false;
			// One read brings back the whole list for the given opportunity key. Everything after
			// this line only copies from it.
			DocumentList dlListDocument = oaOpportunityAccess.ReadDocumentList(sOpportunityKey);
			// The array is sized exactly to Count, so an opportunity with no documents yields an
			// empty array, not null. For example, a Count of 3 gives slots 0 to 2, each filled by
			// one pass of the loop.
			ReturnValue = new Document[dlListDocument.Count];
			for (int iSub=0; iSub<dlListDocument.Count; iSub++)
			{
				// Every member assignment below writes into sub-objects such as RecordId and Owner
				// without creating them. The copy therefore relies on the Document constructor to
				// create each of those field objects.
				ReturnValue[iSub] = new Document();
				// RecordId is copied with the numeric field shape: Value with MaximumValue and
				// MinimumValue, then the shared metadata (Key, option-list flags and id,
				// Mandatory, ResourceId, Modifiable, FieldLabel, FieldName, Tag). IsANote,
				// DocumentBytes and Type use this same shape.
				ReturnValue[iSub].RecordId.Value = dlListDocument[iSub].RecordId.Value;
				ReturnValue[iSub].RecordId.MaximumValue = dlListDocument[iSub].RecordId.MaximumValue;
				ReturnValue[iSub].RecordId.MinimumValue = dlListDocument[iSub].RecordId.MinimumValue;
				ReturnValue[iSub].RecordId.Key = dlListDocument[iSub].RecordId.Key;
				ReturnValue[iSub].RecordId.OptionListDefined = dlListDocument[iSub].RecordId.OptionListDefined;
				ReturnValue[iSub].RecordId.OptionListExclusive = dlListDocument[iSub].RecordId.OptionListExclusive;
				ReturnValue[iSub].RecordId.Mandatory = dlListDocument[iSub].RecordId.Mandatory;
				ReturnValue[iSub].RecordId.OptionListId = dlListDocument[iSub].RecordId.OptionListId;
				ReturnValue[iSub].RecordId.ResourceId = dlListDocument[iSub].RecordId.ResourceId;
				ReturnValue[iSub].RecordId.Modifiable = dlListDocument[iSub].RecordId.Modifiable;
				ReturnValue[iSub].RecordId.FieldLabel = dlListDocument[iSub].RecordId.FieldLabel;
				ReturnValue[iSub].RecordId.FieldName = dlListDocument[iSub].RecordId.FieldName;
				ReturnValue[iSub].RecordId.Tag = dlListDocument[iSub].RecordId.Tag;
				// Owner is copied with the text field shape, where the limits are
				// MaximumCharacters and MinimumCharacters and two extra flags,
				// MustBeUserOrGroupKey and MustBeUserKey, are carried. Description, Creator,
				// NoteText, LongDescription and Category use the same shape.
				ReturnValue[iSub].Owner.MustBeUserOrGroupKey = dlListDocument[iSub].Owner.MustBeUserOrGroupKey;
				ReturnValue[iSub].Owner.MustBeUserKey = dlListDocument[iSub].Owner.MustBeUserKey;
				ReturnValue[iSub].Owner.MaximumCharacters = dlListDocument[iSub].Owner.MaximumCharacters;
				ReturnValue[iSub].Owner.MinimumCharacters = dlListDocument[iSub].Owner.MinimumCharacters;
				ReturnValue[iSub].Owner.Value = dlListDocument[iSub].Owner.Value;
				ReturnValue[iSub].Owner.Key = dlListDocument[iSub].Owner.Key;
				ReturnValue[iSub].Owner.OptionListDefined = dlListDocument[iSub].Owner.OptionListDefined;
				ReturnValue[iSub].Owner.OptionListExclusive = dlListDocument[iSub].Owner.OptionListExclusive;
				ReturnValue[iSub].Owner.Mandatory = dlListDocument[iSub].Owner.Mandatory;
				ReturnValue[iSub].Owner.OptionListId = dlListDocument[iSub].Owner.OptionListId;
				ReturnValue[iSub].Owner.ResourceId = dlListDocument[iSub].Owner.ResourceId;
				ReturnValue[iSub].Owner.Modifiable = dlListDocument[iSub].Owner.Modifiable;
				ReturnValue[iSub].Owner.FieldLabel = dlListDocument[iSub].Owner.FieldLabel;
				ReturnValue[iSub].Owner.FieldName = dlListDocument[iSub].Owner.FieldName;
				ReturnValue[iSub].Owner.Tag = dlListDocument[iSub].Owner.Tag;
				ReturnValue[iSub].Description.MustBeUserOrGroupKey = dlListDocument[iSub].Description.MustBeUserOrGroupKey;
				ReturnValue[iSub].Description.MustBeUserKey = dlListDocument[iSub].Description.MustBeUserKey;
				ReturnValue[iSub].Description.MaximumCharacters = dlListDocument[iSub].Description.MaximumCharacters;
				ReturnValue[iSub].Description.MinimumCharacters = dlListDocument[iSub].Description.MinimumCharacters;
				ReturnValue[iSub].Description.Value = dlListDocument[iSub].Description.Value;
				ReturnValue[iSub].Description.Key = dlListDocument[iSub].Description.Key;
				ReturnValue[iSub].Description.OptionListDefined = dlListDocument[iSub].Description.OptionListDefined;
				ReturnValue[iSub].Description.OptionListExclusive = dlListDocument[iSub].Description.OptionListExclusive;
				ReturnValue[iSub].Description.Mandatory = dlListDocument[iSub].Description.Mandatory;
				ReturnValue[iSub].Description.OptionListId = dlListDocument[iSub].Description.OptionListId;
				ReturnValue[iSub].Description.ResourceId = dlListDocument[iSub].Description.ResourceId;
				ReturnValue[iSub].Description.Modifiable = dlListDocument[iSub].Description.Modifiable;
				ReturnValue[iSub].Description.FieldLabel = dlListDocument[iSub].Description.FieldLabel;
				ReturnValue[iSub].Description.FieldName = dlListDocument[iSub].Description.FieldName;
				ReturnValue[iSub].Description.Tag = dlListDocument[iSub].Description.Tag;
				// The date-time field carries NullPossible and separate TimeValue and DateValue
				// members next to Value. All three value members are copied, so the client
				// receives the same combination the data layer holds.
				ReturnValue[iSub].DateTime.NullPossible = dlListDocument[iSub].DateTime.NullPossible;
				ReturnValue[iSub].DateTime.TimeValue = dlListDocument[iSub].DateTime.TimeValue;
				ReturnValue[iSub].DateTime.DateValue = dlListDocument[iSub].DateTime.DateValue;
				ReturnValue[iSub].DateTime.Value = dlListDocument[iSub].DateTime.Value;
				// The pattern comes from the static MxDateTime.MxDateTimePattern, not from the
				// source document. Every entry in the array therefore gets the same pattern.
				ReturnValue[iSub].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[iSub].DateTime.Key = dlListDocument[iSub].DateTime.Key;
				ReturnValue[iSub].DateTime.OptionListDefined = dlListDocument[iSub].DateTime.OptionListDefined;
				ReturnValue[iSub].DateTime.OptionListExclusive = dlListDocument[iSub].DateTime.OptionListExclusive;
				ReturnValue[iSub].DateTime.Mandatory = dlListDocument[iSub].DateTime.Mandatory;
				ReturnValue[iSub].DateTime.OptionListId = dlListDocument[iSub].DateTime.OptionListId;
				ReturnValue[iSub].DateTime.ResourceId = dlListDocument[iSub].DateTime.ResourceId;
				ReturnValue[iSub].DateTime.Modifiable = dlListDocument[iSub].DateTime.Modifiable;
				ReturnValue[iSub].DateTime.FieldLabel = dlListDocument[iSub].DateTime.FieldLabel;
				ReturnValue[iSub].DateTime.FieldName = dlListDocument[iSub].DateTime.FieldName;
				ReturnValue[iSub].DateTime.Tag = dlListDocument[iSub].DateTime.Tag;
				ReturnValue[iSub].Creator.MustBeUserOrGroupKey = dlListDocument[iSub].Creator.MustBeUserOrGroupKey;
				ReturnValue[iSub].Creator.MustBeUserKey = dlListDocument[iSub].Creator.MustBeUserKey;
				ReturnValue[iSub].Creator.MaximumCharacters = dlListDocument[iSub].Creator.MaximumCharacters;
				ReturnValue[iSub].Creator.MinimumCharacters = dlListDocument[iSub].Creator.MinimumCharacters;
				ReturnValue[iSub].Creator.Value = dlListDocument[iSub].Creator.Value;
				ReturnValue[iSub].Creator.Key = dlListDocument[iSub].Creator.Key;
				ReturnValue[iSub].Creator.OptionListDefined = dlListDocument[iSub].Creator.OptionListDefined;
				ReturnValue[iSub].Creator.OptionListExclusive = dlListDocument[iSub].Creator.OptionListExclusive;
				ReturnValue[iSub].Creator.Mandatory = dlListDocument[iSub].Creator.Mandatory;
				ReturnValue[iSub].Creator.OptionListId = dlListDocument[iSub].Creator.OptionListId;
				ReturnValue[iSub].Creator.ResourceId = dlListDocument[iSub].Creator.ResourceId;
				ReturnValue[iSub].Creator.Modifiable = dlListDocument[iSub].Creator.Modifiable;
				ReturnValue[iSub].Creator.FieldLabel = dlListDocument[iSub].Creator.FieldLabel;
				ReturnValue[iSub].Creator.FieldName = dlListDocument[iSub].Creator.FieldName;
				ReturnValue[iSub].Creator.Tag = dlListDocument[iSub].Creator.Tag;
				// IsANote is copied as a numeric-shaped field with Value and its range, not as a
				// boolean. The client sees the same numeric value and limits as the data layer.
				ReturnValue[iSub].IsANote.Value = dlListDocument[iSub].IsANote.Value;
				ReturnValue[iSub].IsANote.MaximumValue = dlListDocument[iSub].IsANote.MaximumValue;
				ReturnValue[iSub].IsANote.MinimumValue = dlListDocument[iSub].IsANote.MinimumValue;
				ReturnValue[iSub].IsANote.Key = dlListDocument[iSub].IsANote.Key;
				ReturnValue[iSub].IsANote.OptionListDefined = dlListDocument[iSub].IsANote.OptionListDefined;
				ReturnValue[iSub].IsANote.OptionListExclusive = dlListDocument[iSub].IsANote.OptionListExclusive;
				ReturnValue[iSub].IsANote.Mandatory = dlListDocument[iSub].IsANote.Mandatory;
				ReturnValue[iSub].IsANote.OptionListId = dlListDocument[iSub].IsANote.OptionListId;
				ReturnValue[iSub].IsANote.ResourceId = dlListDocument[iSub].IsANote.ResourceId;
				ReturnValue[iSub].IsANote.Modifiable = dlListDocument[iSub].IsANote.Modifiable;
				ReturnValue[iSub].IsANote.FieldLabel = dlListDocument[iSub].IsANote.FieldLabel;
				ReturnValue[iSub].IsANote.FieldName = dlListDocument[iSub].IsANote.FieldName;
				ReturnValue[iSub].IsANote.Tag = dlListDocument[iSub].IsANote.Tag;
				ReturnValue[iSub].NoteText.MustBeUserOrGroupKey = dlListDocument[iSub].NoteText.MustBeUserOrGroupKey;
				ReturnValue[iSub].NoteText.MustBeUserKey = dlListDocument[iSub].NoteText.MustBeUserKey;
				ReturnValue[iSub].NoteText.MaximumCharacters = dlListDocument[iSub].NoteText.MaximumCharacters;
				ReturnValue[iSub].NoteText.MinimumCharacters = dlListDocument[iSub].NoteText.MinimumCharacters;
				ReturnValue[iSub].NoteText.Value = dlListDocument[iSub].NoteText.Value;
				ReturnValue[iSub].NoteText.Key = dlListDocument[iSub].NoteText.Key;
				ReturnValue[iSub].NoteText.OptionListDefined = dlListDocument[iSub].NoteText.OptionListDefined;
				ReturnValue[iSub].NoteText.OptionListExclusive = dlListDocument[iSub].NoteText.OptionListExclusive;
				ReturnValue[iSub].NoteText.Mandatory = dlListDocument[iSub].NoteText.Mandatory;
				ReturnValue[iSub].NoteText.OptionListId = dlListDocument[iSub].NoteText.OptionListId;
				ReturnValue[iSub].NoteText.ResourceId = dlListDocument[iSub].NoteText.ResourceId;
				ReturnValue[iSub].NoteText.Modifiable = dlListDocument[iSub].NoteText.Modifiable;
				ReturnValue[iSub].NoteText.FieldLabel = dlListDocument[iSub].NoteText.FieldLabel;
				ReturnValue[iSub].NoteText.FieldName = dlListDocument[iSub].NoteText.FieldName;
				ReturnValue[iSub].NoteText.Tag = dlListDocument[iSub].NoteText.Tag;
				ReturnValue[iSub].LongDescription.MustBeUserOrGroupKey = dlListDocument[iSub].LongDescription.MustBeUserOrGroupKey;
				ReturnValue[iSub].LongDescription.MustBeUserKey = dlListDocument[iSub].LongDescription.MustBeUserKey;
				ReturnValue[iSub].LongDescription.MaximumCharacters = dlListDocument[iSub].LongDescription.MaximumCharacters;
				ReturnValue[iSub].LongDescription.MinimumCharacters = dlListDocument[iSub].LongDescription.MinimumCharacters;
				ReturnValue[iSub].LongDescription.Value = dlListDocument[iSub].LongDescription.Value;
				ReturnValue[iSub].LongDescription.Key = dlListDocument[iSub].LongDescription.Key;
				ReturnValue[iSub].LongDescription.OptionListDefined = dlListDocument[iSub].LongDescription.OptionListDefined;
				ReturnValue[iSub].LongDescription.OptionListExclusive = dlListDocument[iSub].LongDescription.OptionListExclusive;
				ReturnValue[iSub].LongDescription.Mandatory = dlListDocument[iSub].LongDescription.Mandatory;
				ReturnValue[iSub].LongDescription.OptionListId = dlListDocument[iSub].LongDescription.OptionListId;
				ReturnValue[iSub].LongDescription.ResourceId = dlListDocument[iSub].LongDescription.ResourceId;
				ReturnValue[iSub].LongDescription.Modifiable = dlListDocument[iSub].LongDescription.Modifiable;
				ReturnValue[iSub].LongDescription.FieldLabel = dlListDocument[iSub].LongDescription.FieldLabel;
				ReturnValue[iSub].LongDescription.FieldName = dlListDocument[iSub].LongDescription.FieldName;
				ReturnValue[iSub].LongDescription.Tag = dlListDocument[iSub].LongDescription.Tag;
				// DocumentBytes is copied through its Value and range members only, like the other
				// numeric-shaped fields. No separate byte payload is copied in this loop.
				ReturnValue[iSub].DocumentBytes.Value = dlListDocument[iSub].DocumentBytes.Value;
				ReturnValue[iSub].DocumentBytes.MaximumValue = dlListDocument[iSub].DocumentBytes.MaximumValue;
				ReturnValue[iSub].DocumentBytes.MinimumValue = dlListDocument[iSub].DocumentBytes.MinimumValue;
				ReturnValue[iSub].DocumentBytes.Key = dlListDocument[iSub].DocumentBytes.Key;
				ReturnValue[iSub].DocumentBytes.OptionListDefined = dlListDocument[iSub].DocumentBytes.OptionListDefined;
				ReturnValue[iSub].DocumentBytes.OptionListExclusive = dlListDocument[iSub].DocumentBytes.OptionListExclusive;
				ReturnValue[iSub].DocumentBytes.Mandatory = dlListDocument[iSub].DocumentBytes.Mandatory;
				ReturnValue[iSub].DocumentBytes.OptionListId = dlListDocument[iSub].DocumentBytes.OptionListId;
				ReturnValue[iSub].DocumentBytes.ResourceId = dlListDocument[iSub].DocumentBytes.ResourceId;
				ReturnValue[iSub].DocumentBytes.Modifiable = dlListDocument[iSub].DocumentBytes.Modifiable;
				ReturnValue[iSub].DocumentBytes.FieldLabel = dlListDocument[iSub].DocumentBytes.FieldLabel;
				ReturnValue[iSub].DocumentBytes.FieldName = dlListDocument[iSub].DocumentBytes.FieldName;
				ReturnValue[iSub].DocumentBytes.Tag = dlListDocument[iSub].DocumentBytes.Tag;
				ReturnValue[iSub].Category.MustBeUserOrGroupKey = dlListDocument[iSub].Category.MustBeUserOrGroupKey;
				ReturnValue[iSub].Category.MustBeUserKey = dlListDocument[iSub].Category.MustBeUserKey;
				ReturnValue[iSub].Category.MaximumCharacters = dlListDocument[iSub].Category.MaximumCharacters;
				ReturnValue[iSub].Category.MinimumCharacters = dlListDocument[iSub].Category.MinimumCharacters;
				ReturnValue[iSub].Category.Value = dlListDocument[iSub].Category.Value;
				ReturnValue[iSub].Category.Key = dlListDocument[iSub].Category.Key;
				ReturnValue[iSub].Category.OptionListDefined = dlListDocument[iSub].Category.OptionListDefined;
				ReturnValue[iSub].Category.OptionListExclusive = dlListDocument[iSub].Category.OptionListExclusive;
				ReturnValue[iSub].Category.Mandatory = dlListDocument[iSub].Category.Mandatory;
				ReturnValue[iSub].Category.OptionListId = dlListDocument[iSub].Category.OptionListId;
				ReturnValue[iSub].Category.ResourceId = dlListDocument[iSub].Category.ResourceId;
				ReturnValue[iSub].Category.Modifiable = dlListDocument[iSub].Category.Modifiable;
				ReturnValue[iSub].Category.FieldLabel = dlListDocument[iSub].Category.FieldLabel;
				ReturnValue[iSub].Category.FieldName = dlListDocument[iSub].Category.FieldName;
				ReturnValue[iSub].Category.Tag = dlListDocument[iSub].Category.Tag;
				// Type is copied member by member here. In ResourceAccessGetResource, by contrast,
				// a Type is assigned as a whole object.
				ReturnValue[iSub].Type.Value = dlListDocument[iSub].Type.Value;
				ReturnValue[iSub].Type.MaximumValue = dlListDocument[iSub].Type.MaximumValue;
				ReturnValue[iSub].Type.MinimumValue = dlListDocument[iSub].Type.MinimumValue;
				ReturnValue[iSub].Type.Key = dlListDocument[iSub].Type.Key;
				ReturnValue[iSub].Type.OptionListDefined = dlListDocument[iSub].Type.OptionListDefined;
				ReturnValue[iSub].Type.OptionListExclusive = dlListDocument[iSub].Type.OptionListExclusive;
				ReturnValue[iSub].Type.Mandatory = dlListDocument[iSub].Type.Mandatory;
				ReturnValue[iSub].Type.OptionListId = dlListDocument[iSub].Type.OptionListId;
				ReturnValue[iSub].Type.ResourceId = dlListDocument[iSub].Type.ResourceId;
				ReturnValue[iSub].Type.Modifiable = dlListDocument[iSub].Type.Modifiable;
				ReturnValue[iSub].Type.FieldLabel = dlListDocument[iSub].Type.FieldLabel;
				ReturnValue[iSub].Type.FieldName = dlListDocument[iSub].Type.FieldName;
				ReturnValue[iSub].Type.Tag = dlListDocument[iSub].Type.Tag;
				// The document's own Key is separate from the Key held inside each field object
				// above. Both are copied, so the client can tell the record key from the field
				// keys.
				ReturnValue[iSub].Key = dlListDocument[iSub].Key;
			}
		}
		catch (MxException merr)
		{
			// We failed, mark the call as failed
			bReturn = false;

			// Create an error message
			errMsg = new ErrorMessage();

			// Populate it with our error info			
			errMsg.Detail = merr.ErrorDetail;
			// Only the detail and message text of the MxException reach the caller. The exception
			// itself is not rethrown, and the method then returns false.
			errMsg.Message = merr.ErrorMessage;
		}

		// Return the value
		return(bReturn);
	}
	/// <summary>
	/// Deletes one appointment and returns only success or failure, with errMsg filled on an
	/// MxException. The two flags are passed to the data layer unchanged, and any widening of the
	/// delete they cause happens there.
	/// </summary>
	[WebMethod]
	public bool AppointmentAccessDelete(string sLoginString,
		                 string sKey,
		                   bool bForAllGroup,
		                   bool bForAllRecurring,
		            out ErrorMessage errMsg)
	{
		// By default, assume our call will succeed
		bool bReturn = true;

		// Make sure our errMsg is marked as not used
		errMsg = null;

		// Make the actual call
		try
		{
			AddressBookMaster orAddressBookMaster = GetAddressBookMaster();
			// The access object is built for the caller's login string, so any rule about who may
			// delete this appointment is applied inside the data layer, not in this method.
			AppointmentAccess aaAppointmentAccess = orAddressBookMaster.CreateAppointmentAccess(sLoginString);
			aaAppointmentAccess.PopulateFieldLabels = false;
			// The argument order must match Delete's parameters. Both flags are bool, so swapping
			// bForAllGroup and bForAllRecurring would still compile but would pass each value into
			// the other's slot.
			aaAppointmentAccess.Delete(sKey,bForAllGroup,bForAllRecurring);
		}
		catch (MxException merr)
		{
			// We failed, mark the call as failed
			bReturn = false;

			// Create an error message
			errMsg = new ErrorMessage();

			// Populate it with our error info			
			errMsg.Detail = merr.ErrorDetail;
			// Because only MxException is caught, any other error from Delete leaves the method as
			// an exception instead of a false return.
			errMsg.Message = merr.ErrorMessage;
		}

		// Return the value
		return(bReturn);
	}
	/// <summary>
	/// Returns true with ReturnValue replaced by a new Resource copied from the data layer. On an
	/// MxException it returns false and fills errMsg, and in that case ReturnValue keeps the value
	/// the caller passed in.
	/// </summary>
	[WebMethod]
	public bool ResourceAccessGetResource(string sLoginString,
		                string resKey,
		      ref Resource ReturnValue,
		    out ErrorMessage errMsg)
	{
		// By default, assume our call will succeed
		bool bReturn = true;

		// Make sure our errMsg is marked as not used
		errMsg = null;

		// Make the actual call
		try
		{
			AddressBookMaster orAddressBookMaster = GetAddressBookMaster();
			// The access object is created per call from the caller's login string, like the other
			// two methods here. Field labels are switched off on the next line, before GetResource
			// is called.
			ResourceAccess raResourceAccess = orAddressBookMaster.CreateResourceAccess(sLoginString);
			raResourceAccess.PopulateFieldLabels = false;
			// The data-layer result is named with its full namespace and held in resReturn.
			// ReturnValue is built separately below and filled by copying, so resReturn itself is
			// never handed back to the caller.
			Valraria.Data.Resource resReturn = raResourceAccess.GetResource(resKey);
			// The copy dereferences resReturn.Name on the next line, so it requires GetResource to
			// return an object. Only MxException is caught here, so any other exception leaves the
			// method.
			ReturnValue = new Resource();
			// Name is copied with the text field shape: character limits, the user or group key
			// flags, then the same metadata members the document fields carry.
			ReturnValue.Name.MustBeUserOrGroupKey = resReturn.Name.MustBeUserOrGroupKey;
			ReturnValue.Name.MustBeUserKey = resReturn.Name.MustBeUserKey;
			ReturnValue.Name.MaximumCharacters = resReturn.Name.MaximumCharacters;
			ReturnValue.Name.MinimumCharacters = resReturn.Name.MinimumCharacters;
			ReturnValue.Name.Value = resReturn.Name.Value;
			ReturnValue.Name.Key = resReturn.Name.Key;
			ReturnValue.Name.OptionListDefined = resReturn.Name.OptionListDefined;
			ReturnValue.Name.OptionListExclusive = resReturn.Name.OptionListExclusive;
			ReturnValue.Name.Mandatory = resReturn.Name.Mandatory;
			ReturnValue.Name.OptionListId = resReturn.Name.OptionListId;
			ReturnValue.Name.ResourceId = resReturn.Name.ResourceId;
			ReturnValue.Name.Modifiable = resReturn.Name.Modifiable;
			ReturnValue.Name.FieldLabel = resReturn.Name.FieldLabel;
			ReturnValue.Name.FieldName = resReturn.Name.FieldName;
			ReturnValue.Name.Tag = resReturn.Name.Tag;
			// Type and Key are assigned as whole values, unlike Name, which is copied one member
			// at a time. Whatever they reference is shared with the data-layer object instead of
			// being copied member by member.
			ReturnValue.Type = resReturn.Type;
			ReturnValue.Key = resReturn.Key;
		}
		catch (MxException merr)
		{
			// We failed, mark the call as failed
			bReturn = false;

			// Create an error message
			errMsg = new ErrorMessage();

			// Populate it with our error info			
			errMsg.Detail = merr.ErrorDetail;
			// Only the detail and message text of the MxException reach the caller. If GetResource
			// failed, ReturnValue has not yet been replaced.
			errMsg.Message = merr.ErrorMessage;
		}

		// Return the value
		return(bReturn);
	}
}
