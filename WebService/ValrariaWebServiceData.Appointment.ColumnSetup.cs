/*
 * Exposes two web methods that share one pattern: get the address book master, create an access
 * object bound to the caller's login string, switch off field label population, then run a single
 * data call. Results go back through a ref parameter, while the bool return value and the out
 * ErrorMessage report success or failure. Only MxException is turned into an ErrorMessage; any
 * other exception leaves the method unhandled. The second method turns a data-layer list into an
 * array of serializable ColumnSetup objects.
 */
using System.Web;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

	/// <summary>
	/// Translates sKey for the user sUserId through an appointment access object. ReturnValue is
	/// only assigned once TranslateKeyForUser returns, so on an MxException the caller's ref value
	/// is left as it was passed in.
	/// </summary>
	[WebMethod]
	public bool AppointmentAccessTranslateKeyForUser(string sLoginString, string sKey, string sUserId, ref string ReturnValue, out ErrorMessage errMsg) {
		// Starts as true, and only the catch block sets it to false, so every path that completes
		// without an MxException reports success.
		bool WebMethodResult = true;
		// An out parameter must be assigned on every path; null here means "no error" to the
		// caller.
		errMsg = null;
		try {
			Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
			Valraria.Data.AppointmentAccess appointmentAccess = abMaster.CreateAppointmentAccess(sLoginString);
			// Set before the data call so the access object does not fill field labels for this
			// request.
			appointmentAccess.PopulateFieldLabels = false;
			ReturnValue = appointmentAccess.TranslateKeyForUser(sKey,sUserId);
		}
		catch (Valraria.Data.MxException mxEx) {
			// Only MxException reaches this block; both its ErrorDetail and its ErrorMessage are
			// copied into a fresh ErrorMessage for the caller.
			WebMethodResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxEx.ErrorDetail;
			errMsg.Message = mxEx.ErrorMessage;
		}
		// True with errMsg null on success, false with errMsg set after an MxException.
		return WebMethodResult;
	}
	/// <summary>
	/// Copies each Valraria.Data column setup into the serializable ColumnSetup type, property by
	/// property. Failure reporting works the same as in AppointmentAccessTranslateKeyForUser.
	/// </summary>
	[WebMethod]
	public bool ColumnSetupAccessReadOpportunityColumnSetupList(string sLoginString, ref ColumnSetup[] ReturnValue, out ErrorMessage errMsg) {
		bool WebMethodResult = true;
		errMsg = null;
		try {
			Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
			Valraria.Data.ColumnSetupAccess columnSetupAccess = abMaster.CreateColumnSetupAccess(sLoginString);
			// As in the appointment method, field labels are turned off before the list is read.
			columnSetupAccess.PopulateFieldLabels = false;
			Valraria.Data.ColumnSetupList list0 = columnSetupAccess.ReadOpportunityColumnSetupList();
			// The array is sized to the list's Count, so an empty list gives a zero-length array
			// rather than null. If the read itself throws an MxException, ReturnValue keeps the
			// caller's value.
			ReturnValue = new ColumnSetup[list0.Count];
			for (int i0 = 0; i0 < list0.Count; i0++) {
				// Name, ObjectType, LastModifyDate, Owner, ReadAccess and ColumnSetupId are
				// written to directly after construction. The ColumnSetup constructor must
				// therefore create these sub-objects, because a NullReferenceException would not
				// be caught by the MxException handler.
				ReturnValue[i0] = new ColumnSetup();
				// Name, Owner and ReadAccess carry the same set of members: character limits and
				// the user or group key flags, plus the common option list, mandatory, resource
				// and label members.
				ReturnValue[i0].Name.MustBeUserOrGroupKey = list0[i0].Name.MustBeUserOrGroupKey;
				ReturnValue[i0].Name.MustBeUserKey = list0[i0].Name.MustBeUserKey;
				ReturnValue[i0].Name.MaximumCharacters = list0[i0].Name.MaximumCharacters;
				ReturnValue[i0].Name.MinimumCharacters = list0[i0].Name.MinimumCharacters;
				ReturnValue[i0].Name.Value = list0[i0].Name.Value;
				ReturnValue[i0].Name.Key = list0[i0].Name.Key;
				ReturnValue[i0].Name.OptionListDefined = list0[i0].Name.OptionListDefined;
				ReturnValue[i0].Name.OptionListExclusive = list0[i0].Name.OptionListExclusive;
				ReturnValue[i0].Name.Mandatory = list0[i0].Name.Mandatory;
				ReturnValue[i0].Name.OptionListId = list0[i0].Name.OptionListId;
				ReturnValue[i0].Name.ResourceId = list0[i0].Name.ResourceId;
				ReturnValue[i0].Name.Modifiable = list0[i0].Name.Modifiable;
				ReturnValue[i0].Name.FieldLabel = list0[i0].Name.FieldLabel;
				ReturnValue[i0].Name.FieldName = list0[i0].Name.FieldName;
				ReturnValue[i0].Name.Tag = list0[i0].Name.Tag;

				// ObjectType and ColumnSetupId carry MaximumValue and MinimumValue where the text
				// fields carry character limits.
				ReturnValue[i0].ObjectType.Value = list0[i0].ObjectType.Value;
				ReturnValue[i0].ObjectType.MaximumValue = list0[i0].ObjectType.MaximumValue;
				ReturnValue[i0].ObjectType.MinimumValue = list0[i0].ObjectType.MinimumValue;
				ReturnValue[i0].ObjectType.Key = list0[i0].ObjectType.Key;
				ReturnValue[i0].ObjectType.OptionListDefined = list0[i0].ObjectType.OptionListDefined;
				ReturnValue[i0].ObjectType.OptionListExclusive = list0[i0].ObjectType.OptionListExclusive;
				ReturnValue[i0].ObjectType.Mandatory = list0[i0].ObjectType.Mandatory;
				ReturnValue[i0].ObjectType.OptionListId = list0[i0].ObjectType.OptionListId;
				ReturnValue[i0].ObjectType.ResourceId = list0[i0].ObjectType.ResourceId;
				ReturnValue[i0].ObjectType.Modifiable = list0[i0].ObjectType.Modifiable;
				ReturnValue[i0].ObjectType.FieldLabel = list0[i0].ObjectType.FieldLabel;
				ReturnValue[i0].ObjectType.FieldName = list0[i0].ObjectType.FieldName;
				ReturnValue[i0].ObjectType.Tag = list0[i0].ObjectType.Tag;

				ReturnValue[i0].LastModifyDate.NullPossible = list0[i0].LastModifyDate.NullPossible;
				// TimeValue, DateValue and Value are each copied on their own; nothing here
				// derives one from another.
				ReturnValue[i0].LastModifyDate.TimeValue = list0[i0].LastModifyDate.TimeValue;
				ReturnValue[i0].LastModifyDate.DateValue = list0[i0].LastModifyDate.DateValue;
				ReturnValue[i0].LastModifyDate.Value = list0[i0].LastModifyDate.Value;
				// The pattern comes from the static Valraria.Data.MxDateTime member and not from
				// the source item, so every element in the array gets the same pattern.
				ReturnValue[i0].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i0].LastModifyDate.Key = list0[i0].LastModifyDate.Key;
				ReturnValue[i0].LastModifyDate.OptionListDefined = list0[i0].LastModifyDate.OptionListDefined;
				ReturnValue[i0].LastModifyDate.OptionListExclusive = list0[i0].LastModifyDate.OptionListExclusive;
				ReturnValue[i0].LastModifyDate.Mandatory = list0[i0].LastModifyDate.Mandatory;
				ReturnValue[i0].LastModifyDate.OptionListId = list0[i0].LastModifyDate.OptionListId;
				ReturnValue[i0].LastModifyDate.ResourceId = list0[i0].LastModifyDate.ResourceId;
				ReturnValue[i0].LastModifyDate.Modifiable = list0[i0].LastModifyDate.Modifiable;
				ReturnValue[i0].LastModifyDate.FieldLabel = list0[i0].LastModifyDate.FieldLabel;
				ReturnValue[i0].LastModifyDate.FieldName = list0[i0].LastModifyDate.FieldName;
				ReturnValue[i0].LastModifyDate.Tag = list0[i0].LastModifyDate.Tag;

				ReturnValue[i0].Owner.MustBeUserOrGroupKey = list0[i0].Owner.MustBeUserOrGroupKey;
				ReturnValue[i0].Owner.MustBeUserKey = list0[i0].Owner.MustBeUserKey;
				ReturnValue[i0].Owner.MaximumCharacters = list0[i0].Owner.MaximumCharacters;
				ReturnValue[i0].Owner.MinimumCharacters = list0[i0].Owner.MinimumCharacters;
				ReturnValue[i0].Owner.Value = list0[i0].Owner.Value;
				ReturnValue[i0].Owner.Key = list0[i0].Owner.Key;
				ReturnValue[i0].Owner.OptionListDefined = list0[i0].Owner.OptionListDefined;
				ReturnValue[i0].Owner.OptionListExclusive = list0[i0].Owner.OptionListExclusive;
				ReturnValue[i0].Owner.Mandatory = list0[i0].Owner.Mandatory;
				ReturnValue[i0].Owner.OptionListId = list0[i0].Owner.OptionListId;
				ReturnValue[i0].Owner.ResourceId = list0[i0].Owner.ResourceId;
				ReturnValue[i0].Owner.Modifiable = list0[i0].Owner.Modifiable;
				ReturnValue[i0].Owner.FieldLabel = list0[i0].Owner.FieldLabel;
				ReturnValue[i0].Owner.FieldName = list0[i0].Owner.FieldName;
				ReturnValue[i0].Owner.Tag = list0[i0].Owner.Tag;

				ReturnValue[i0].ReadAccess.MustBeUserOrGroupKey = list0[i0].ReadAccess.MustBeUserOrGroupKey;
				ReturnValue[i0].ReadAccess.MustBeUserKey = list0[i0].ReadAccess.MustBeUserKey;
				ReturnValue[i0].ReadAccess.MaximumCharacters = list0[i0].ReadAccess.MaximumCharacters;
				ReturnValue[i0].ReadAccess.MinimumCharacters = list0[i0].ReadAccess.MinimumCharacters;
				ReturnValue[i0].ReadAccess.Value = list0[i0].ReadAccess.Value;
				ReturnValue[i0].ReadAccess.Key = list0[i0].ReadAccess.Key;
				ReturnValue[i0].ReadAccess.OptionListDefined = list0[i0].ReadAccess.OptionListDefined;
				ReturnValue[i0].ReadAccess.OptionListExclusive = list0[i0].ReadAccess.OptionListExclusive;
				ReturnValue[i0].ReadAccess.Mandatory = list0[i0].ReadAccess.Mandatory;
				ReturnValue[i0].ReadAccess.OptionListId = list0[i0].ReadAccess.OptionListId;
				ReturnValue[i0].ReadAccess.ResourceId = list0[i0].ReadAccess.ResourceId;
				ReturnValue[i0].ReadAccess.Modifiable = list0[i0].ReadAccess.Modifiable;
				ReturnValue[i0].ReadAccess.FieldLabel = list0[i0].ReadAccess.FieldLabel;
				ReturnValue[i0].ReadAccess.FieldName = list0[i0].ReadAccess.FieldName;
				ReturnValue[i0].ReadAccess.Tag = list0[i0].ReadAccess.Tag;

				ReturnValue[i0].ColumnSetupId.Value = list0[i0].ColumnSetupId.Value;
				ReturnValue[i0].ColumnSetupId.MaximumValue = list0[i0].ColumnSetupId.MaximumValue;
				ReturnValue[i0].ColumnSetupId.MinimumValue = list0[i0].ColumnSetupId.MinimumValue;
				ReturnValue[i0].ColumnSetupId.Key = list0[i0].ColumnSetupId.Key;
				ReturnValue[i0].ColumnSetupId.OptionListDefined = list0[i0].ColumnSetupId.OptionListDefined;
				ReturnValue[i0].ColumnSetupId.OptionListExclusive = list0[i0].ColumnSetupId.OptionListExclusive;
				ReturnValue[i0].ColumnSetupId.Mandatory = list0[i0].ColumnSetupId.Mandatory;
				ReturnValue[i0].ColumnSetupId.OptionListId = list0[i0].ColumnSetupId.OptionListId;
				ReturnValue[i0].ColumnSetupId.ResourceId = list0[i0].ColumnSetupId.ResourceId;
				ReturnValue[i0].ColumnSetupId.Modifiable = list0[i0].ColumnSetupId.Modifiable;
				ReturnValue[i0].ColumnSetupId.FieldLabel = list0[i0].ColumnSetupId.FieldLabel;
				ReturnValue[i0].ColumnSetupId.FieldName = list0[i0].ColumnSetupId.FieldName;
				ReturnValue[i0].ColumnSetupId.Tag = list0[i0].ColumnSetupId.Tag;

				// DisplayValue and Key belong to the column setup item itself, not to any of its
				// fields.
				ReturnValue[i0].DisplayValue = list0[i0].DisplayValue;
				ReturnValue[i0].Key = list0[i0].Key;

			}
		}
		catch (Valraria.Data.MxException mxEx) {
			// ReturnValue is replaced before the loop starts. An MxException raised while copying
			// therefore leaves the caller with a partly filled array whose remaining slots are
			// null.
			WebMethodResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxEx.ErrorDetail;
			errMsg.Message = mxEx.ErrorMessage;
		}
		// Callers should check this result before reading ReturnValue, because after a failure the
		// array may be the caller's original one or a partly filled one.
		return WebMethodResult;
	}
}
