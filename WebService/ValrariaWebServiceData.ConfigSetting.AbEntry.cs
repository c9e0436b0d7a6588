/*
 * Exposes three SOAP web methods that forward requests to data-layer access objects and report
 * failures through an ErrorMessage out parameter. Each method follows the same path: obtain the
 * AddressBookMaster, create an access object bound to the caller's login string, switch off field
 * label population, make one call, and turn an MxException into a false return plus an
 * ErrorMessage. The update method builds a fresh ConfigSetting from the caller's copy, letting the
 * new object's Modifiable flags decide which fields are taken. It then calls Update and writes the
 * stored values and field metadata back into the ref parameter. The other two methods each return
 * a single bool read from an access object.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Takes the caller's ConfigSetting by ref, so a successful call replaces its values, field
    /// rules and Key with what the data layer holds after Update. On an MxException it returns
    /// false, and pConfigSetting keeps exactly what the caller sent, because nothing is written
    /// back to it before Update succeeds.
    /// </summary>
    [WebMethod]
	public bool ConfigSettingAccessUpdate(string sLoginString, ref ConfigSetting pConfigSetting, out ErrorMessage errMsg) {	
		// Starts true and is cleared only in the MxException handler; any other exception type
		// escapes the method instead of producing a false return.
		bool success = true;		
 		// An out parameter must be assigned on every path, so callers see null here whenever the
 		// call succeeds.
 		errMsg = null;
		
        try {	
			// Each request builds its own access object from the master below. Nothing created in
			// this method outlives the call.
			AddressBookMaster AddressBookMasterObj = GetAddressBookMaster();		
			
			// The login string goes straight to the data layer, which performs any login or
			// permission checks; a rejection that surfaces as MxException ends in the catch block.
			ConfigSettingAccess ConfigSettingAccessObj = AddressBookMasterObj.CreateConfigSettingAccess(sLoginString);
			
			// Set before any other call on the access object, so it is in force for the Update
			// below; the other two methods set it the same way.
			ConfigSettingAccessObj.PopulateFieldLabels = false;
			
			// A new data-layer object is filled from the caller's fields rather than used
			// directly, so only the fields whose Modifiable flag this object reports as true are
			// taken from the request.
			Valraria.Data.ConfigSetting ConfigSettingObj = new Valraria.Data.ConfigSetting();
			
			
			// The key is reset only when the caller supplied a non-empty one. A null or empty Key
			// leaves the new object with whatever key its constructor gave it. The copy-back at
			// the end of this method returns the stored Key so the next update can pass it in
			// here.
			if (pConfigSetting.Key != null && pConfigSetting.Key.Length > 0 )  
				ConfigSettingObj.ResetKey(pConfigSetting.Key);
			
			// Modifiable is read from the new object, not from the caller's copy, so a client
			// cannot unlock a field by setting its own flag. RecordId, Flag and IntegerValue are
			// copied without a null check, while the text fields are checked first.
			if (ConfigSettingObj.RecordId.Modifiable) {
						
				ConfigSettingObj.RecordId.Value = pConfigSetting.RecordId.Value;
			
				ConfigSettingObj.RecordId.Tag = pConfigSetting.RecordId.Tag;
			} 
		

			if (ConfigSettingObj.ApplicationCode.Modifiable) {
			
				// A null text value leaves the new object's own value in place instead of
				// overwriting it. For example, a caller sending ApplicationCode.Value = null keeps
				// the default, and the copy-back later returns that default to the caller. Tag is
				// copied whether or not Value was null.
				if (pConfigSetting.ApplicationCode.Value !=  null)	
					ConfigSettingObj.ApplicationCode.Value = pConfigSetting.ApplicationCode.Value;
													
				ConfigSettingObj.ApplicationCode.Tag = pConfigSetting.ApplicationCode.Tag;
			} 
		

			if (ConfigSettingObj.TaskCode.Modifiable) {
			
				if (pConfigSetting.TaskCode.Value !=  null)	
					ConfigSettingObj.TaskCode.Value = pConfigSetting.TaskCode.Value;
													
				ConfigSettingObj.TaskCode.Tag = pConfigSetting.TaskCode.Tag;
			} 
		

			if (ConfigSettingObj.KeyCode.Modifiable) {
			
				if (pConfigSetting.KeyCode.Value !=  null)	
					ConfigSettingObj.KeyCode.Value = pConfigSetting.KeyCode.Value;
													
				ConfigSettingObj.KeyCode.Tag = pConfigSetting.KeyCode.Tag;
			} 
		

			if (ConfigSettingObj.SubKeyCode.Modifiable) {
			
				if (pConfigSetting.SubKeyCode.Value !=  null)	
					ConfigSettingObj.SubKeyCode.Value = pConfigSetting.SubKeyCode.Value;
													
				ConfigSettingObj.SubKeyCode.Tag = pConfigSetting.SubKeyCode.Tag;
			} 
		

			if (ConfigSettingObj.KeyName.Modifiable) {
			
				if (pConfigSetting.KeyName.Value !=  null)	
					ConfigSettingObj.KeyName.Value = pConfigSetting.KeyName.Value;
													
				ConfigSettingObj.KeyName.Tag = pConfigSetting.KeyName.Tag;
			} 
		

			if (ConfigSettingObj.KeyDescription.Modifiable) {
			
				if (pConfigSetting.KeyDescription.Value !=  null)	
					ConfigSettingObj.KeyDescription.Value = pConfigSetting.KeyDescription.Value;
													
				ConfigSettingObj.KeyDescription.Tag = pConfigSetting.KeyDescription.Tag;
			} 
		

			if (ConfigSettingObj.Flag.Modifiable) {
						
				ConfigSettingObj.Flag.Value = pConfigSetting.Flag.Value;
			
				ConfigSettingObj.Flag.Tag = pConfigSetting.Flag.Tag;
			} 
		

			// Each date part is copied on its own and only when non-null, in the order TimeValue,
			// DateValue, Value. A caller can therefore send just one part and leave the other
			// parts as the new object has them.
			if (ConfigSettingObj.CreationDate.Modifiable) {
			
				if (pConfigSetting.CreationDate.TimeValue != null) 
					ConfigSettingObj.CreationDate.TimeValue = pConfigSetting.CreationDate.TimeValue;

				if (pConfigSetting.CreationDate.DateValue != null) 
					ConfigSettingObj.CreationDate.DateValue = pConfigSetting.CreationDate.DateValue;

				if (pConfigSetting.CreationDate.Value != null) 
					ConfigSettingObj.CreationDate.Value = pConfigSetting.CreationDate.Value;

				ConfigSettingObj.CreationDate.Tag = pConfigSetting.CreationDate.Tag;
			} 
		

			// Treated the same way as CreationDate: each non-null part is copied in the same
			// order, and Tag is copied once the field is modifiable.
			if (ConfigSettingObj.LastModifyDate.Modifiable) {
			
				if (pConfigSetting.LastModifyDate.TimeValue != null) 
					ConfigSettingObj.LastModifyDate.TimeValue = pConfigSetting.LastModifyDate.TimeValue;

				if (pConfigSetting.LastModifyDate.DateValue != null) 
					ConfigSettingObj.LastModifyDate.DateValue = pConfigSetting.LastModifyDate.DateValue;

				if (pConfigSetting.LastModifyDate.Value != null) 
					ConfigSettingObj.LastModifyDate.Value = pConfigSetting.LastModifyDate.Value;

				ConfigSettingObj.LastModifyDate.Tag = pConfigSetting.LastModifyDate.Tag;
			} 
		

			// Like RecordId and Flag, the numeric value is taken as sent, with no null check,
			// whenever the field is modifiable.
			if (ConfigSettingObj.IntegerValue.Modifiable) {
						
				ConfigSettingObj.IntegerValue.Value = pConfigSetting.IntegerValue.Value;
			
				ConfigSettingObj.IntegerValue.Tag = pConfigSetting.IntegerValue.Tag;
			} 
		

			// Same null rule as the other text fields: a null StringValue keeps the new object's
			// value.
			if (ConfigSettingObj.StringValue.Modifiable) {
			
				if (pConfigSetting.StringValue.Value !=  null)	
					ConfigSettingObj.StringValue.Value = pConfigSetting.StringValue.Value;
													
				ConfigSettingObj.StringValue.Tag = pConfigSetting.StringValue.Tag;
			} 
		
			
			
			
						
			// This is the one call that stores anything. If it throws MxException, control jumps
			// to the catch, and none of the copy-back below runs.
			ConfigSettingAccessObj.Update(ConfigSettingObj);
			
			
			// From here on the caller's object is overwritten with the post-Update state. Value
			// fields are copied along with the rules attached to each field (range, mandatory,
			// option list, modifiable, label, name, tag), so a client can use them to validate its
			// next edit.
			pConfigSetting.RecordId.Value = ConfigSettingObj.RecordId.Value;
			
			// Numeric fields report their allowed range through MaximumValue and MinimumValue,
			// while text fields use character counts instead.
			pConfigSetting.RecordId.MaximumValue = ConfigSettingObj.RecordId.MaximumValue;
			
			pConfigSetting.RecordId.MinimumValue = ConfigSettingObj.RecordId.MinimumValue;
			
			
			pConfigSetting.RecordId.Key = ConfigSettingObj.RecordId.Key;
			
			pConfigSetting.RecordId.OptionListDefined = ConfigSettingObj.RecordId.OptionListDefined;
			
			pConfigSetting.RecordId.OptionListExclusive = ConfigSettingObj.RecordId.OptionListExclusive;
			
			pConfigSetting.RecordId.Mandatory = ConfigSettingObj.RecordId.Mandatory;
			
			pConfigSetting.RecordId.OptionListId = ConfigSettingObj.RecordId.OptionListId;
			
			pConfigSetting.RecordId.ResourceId = ConfigSettingObj.RecordId.ResourceId;
			
			// The returned Modifiable flag comes from the data layer's object. The caller sees the
			// same flags the input filter above used.
			pConfigSetting.RecordId.Modifiable = ConfigSettingObj.RecordId.Modifiable;
			
			pConfigSetting.RecordId.FieldLabel = ConfigSettingObj.RecordId.FieldLabel;
			
			pConfigSetting.RecordId.FieldName = ConfigSettingObj.RecordId.FieldName;
			
			pConfigSetting.RecordId.Tag = ConfigSettingObj.RecordId.Tag;
			
			
			// Text fields carry four extra rules not present on numeric fields: two key
			// restrictions and a character-count range. These are copied before Value.
			pConfigSetting.ApplicationCode.MustBeUserOrGroupKey = ConfigSettingObj.ApplicationCode.MustBeUserOrGroupKey;
			
			pConfigSetting.ApplicationCode.MustBeUserKey = ConfigSettingObj.ApplicationCode.MustBeUserKey;
			
			pConfigSetting.ApplicationCode.MaximumCharacters = ConfigSettingObj.ApplicationCode.MaximumCharacters;
			
			pConfigSetting.ApplicationCode.MinimumCharacters = ConfigSettingObj.ApplicationCode.MinimumCharacters;
			
			// Value is copied back unconditionally, including null. After the call the caller
			// holds whatever Update left, even for fields that were not modifiable and so were
			// never taken from the request.
			pConfigSetting.ApplicationCode.Value = ConfigSettingObj.ApplicationCode.Value;
			
			
			pConfigSetting.ApplicationCode.Key = ConfigSettingObj.ApplicationCode.Key;
			
			pConfigSetting.ApplicationCode.OptionListDefined = ConfigSettingObj.ApplicationCode.OptionListDefined;
			
			pConfigSetting.ApplicationCode.OptionListExclusive = ConfigSettingObj.ApplicationCode.OptionListExclusive;
			
			pConfigSetting.ApplicationCode.Mandatory = ConfigSettingObj.ApplicationCode.Mandatory;
			
			pConfigSetting.ApplicationCode.OptionListId = ConfigSettingObj.ApplicationCode.OptionListId;
			
			pConfigSetting.ApplicationCode.ResourceId = ConfigSettingObj.ApplicationCode.ResourceId;
			
			pConfigSetting.ApplicationCode.Modifiable = ConfigSettingObj.ApplicationCode.Modifiable;
			
			pConfigSetting.ApplicationCode.FieldLabel = ConfigSettingObj.ApplicationCode.FieldLabel;
			
			pConfigSetting.ApplicationCode.FieldName = ConfigSettingObj.ApplicationCode.FieldName;
			
			pConfigSetting.ApplicationCode.Tag = ConfigSettingObj.ApplicationCode.Tag;
			
			
			// Same set of properties as ApplicationCode, copied in the same order.
			pConfigSetting.TaskCode.MustBeUserOrGroupKey = ConfigSettingObj.TaskCode.MustBeUserOrGroupKey;
			
			pConfigSetting.TaskCode.MustBeUserKey = ConfigSettingObj.TaskCode.MustBeUserKey;
			
			pConfigSetting.TaskCode.MaximumCharacters = ConfigSettingObj.TaskCode.MaximumCharacters;
			
			pConfigSetting.TaskCode.MinimumCharacters = ConfigSettingObj.TaskCode.MinimumCharacters;
			
			pConfigSetting.TaskCode.Value = ConfigSettingObj.TaskCode.Value;
			
			
			pConfigSetting.TaskCode.Key = ConfigSettingObj.TaskCode.Key;
			
			pConfigSetting.TaskCode.OptionListDefined = ConfigSettingObj.TaskCode.OptionListDefined;
			
			pConfigSetting.TaskCode.OptionListExclusive = ConfigSettingObj.TaskCode.OptionListExclusive;
			
			pConfigSetting.TaskCode.Mandatory = ConfigSettingObj.TaskCode.Mandatory;
			
			pConfigSetting.TaskCode.OptionListId = ConfigSettingObj.TaskCode.OptionListId;
			
			pConfigSetting.TaskCode.ResourceId = ConfigSettingObj.TaskCode.ResourceId;
			
			pConfigSetting.TaskCode.Modifiable = ConfigSettingObj.TaskCode.Modifiable;
			
			pConfigSetting.TaskCode.FieldLabel = ConfigSettingObj.TaskCode.FieldLabel;
			
			pConfigSetting.TaskCode.FieldName = ConfigSettingObj.TaskCode.FieldName;
			
			pConfigSetting.TaskCode.Tag = ConfigSettingObj.TaskCode.Tag;
			
			
			// Same copy-back pattern as the other text fields.
			pConfigSetting.KeyCode.MustBeUserOrGroupKey = ConfigSettingObj.KeyCode.MustBeUserOrGroupKey;
			
			pConfigSetting.KeyCode.MustBeUserKey = ConfigSettingObj.KeyCode.MustBeUserKey;
			
			pConfigSetting.KeyCode.MaximumCharacters = ConfigSettingObj.KeyCode.MaximumCharacters;
			
			pConfigSetting.KeyCode.MinimumCharacters = ConfigSettingObj.KeyCode.MinimumCharacters;
			
			pConfigSetting.KeyCode.Value = ConfigSettingObj.KeyCode.Value;
			
			
			pConfigSetting.KeyCode.Key = ConfigSettingObj.KeyCode.Key;
			
			pConfigSetting.KeyCode.OptionListDefined = ConfigSettingObj.KeyCode.OptionListDefined;
			
			pConfigSetting.KeyCode.OptionListExclusive = ConfigSettingObj.KeyCode.OptionListExclusive;
			
			pConfigSetting.KeyCode.Mandatory = ConfigSettingObj.KeyCode.Mandatory;
			
			pConfigSetting.KeyCode.OptionListId = ConfigSettingObj.KeyCode.OptionListId;
			
			pConfigSetting.KeyCode.ResourceId = ConfigSettingObj.KeyCode.ResourceId;
			
			pConfigSetting.KeyCode.Modifiable = ConfigSettingObj.KeyCode.Modifiable;
			
			pConfigSetting.KeyCode.FieldLabel = ConfigSettingObj.KeyCode.FieldLabel;
			
			pConfigSetting.KeyCode.FieldName = ConfigSettingObj.KeyCode.FieldName;
			
			pConfigSetting.KeyCode.Tag = ConfigSettingObj.KeyCode.Tag;
			
			
			// Same copy-back pattern as the other text fields.
			pConfigSetting.SubKeyCode.MustBeUserOrGroupKey = ConfigSettingObj.SubKeyCode.MustBeUserOrGroupKey;
			
			pConfigSetting.SubKeyCode.MustBeUserKey = ConfigSettingObj.SubKeyCode.MustBeUserKey;
			
			pConfigSetting.SubKeyCode.MaximumCharacters = ConfigSettingObj.SubKeyCode.MaximumCharacters;
			
			pConfigSetting.SubKeyCode.MinimumCharacters = ConfigSettingObj.SubKeyCode.MinimumCharacters;
			
			pConfigSetting.SubKeyCode.Value = ConfigSettingObj.SubKeyCode.Value;
			
			
			pConfigSetting.SubKeyCode.Key = ConfigSettingObj.SubKeyCode.Key;
			
			pConfigSetting.SubKeyCode.OptionListDefined = ConfigSettingObj.SubKeyCode.OptionListDefined;
			
			pConfigSetting.SubKeyCode.OptionListExclusive = ConfigSettingObj.SubKeyCode.OptionListExclusive;
			
			pConfigSetting.SubKeyCode.Mandatory = ConfigSettingObj.SubKeyCode.Mandatory;
			
			pConfigSetting.SubKeyCode.OptionListId = ConfigSettingObj.SubKeyCode.OptionListId;
			
			pConfigSetting.SubKeyCode.ResourceId = ConfigSettingObj.SubKeyCode.ResourceId;
			
			pConfigSetting.SubKeyCode.Modifiable = ConfigSettingObj.SubKeyCode.Modifiable;
			
			pConfigSetting.SubKeyCode.FieldLabel = ConfigSettingObj.SubKeyCode.FieldLabel;
			
			pConfigSetting.SubKeyCode.FieldName = ConfigSettingObj.SubKeyCode.FieldName;
			
			pConfigSetting.SubKeyCode.Tag = ConfigSettingObj.SubKeyCode.Tag;
			
			
			// Same copy-back pattern as the other text fields.
			pConfigSetting.KeyName.MustBeUserOrGroupKey = ConfigSettingObj.KeyName.MustBeUserOrGroupKey;
			
			pConfigSetting.KeyName.MustBeUserKey = ConfigSettingObj.KeyName.MustBeUserKey;
			
			pConfigSetting.KeyName.MaximumCharacters = ConfigSettingObj.KeyName.MaximumCharacters;
			
			pConfigSetting.KeyName.MinimumCharacters = ConfigSettingObj.KeyName.MinimumCharacters;
			
			pConfigSetting.KeyName.Value = ConfigSettingObj.KeyName.Value;
			
			
			pConfigSetting.KeyName.Key = ConfigSettingObj.KeyName.Key;
			
			pConfigSetting.KeyName.OptionListDefined = ConfigSettingObj.KeyName.OptionListDefined;
			
			pConfigSetting.KeyName.OptionListExclusive = ConfigSettingObj.KeyName.OptionListExclusive;
			
			pConfigSetting.KeyName.Mandatory = ConfigSettingObj.KeyName.Mandatory;
			
			pConfigSetting.KeyName.OptionListId = ConfigSettingObj.KeyName.OptionListId;
			
			pConfigSetting.KeyName.ResourceId = ConfigSettingObj.KeyName.ResourceId;
			
			pConfigSetting.KeyName.Modifiable = ConfigSettingObj.KeyName.Modifiable;
			
			pConfigSetting.KeyName.FieldLabel = ConfigSettingObj.KeyName.FieldLabel;
			
			pConfigSetting.KeyName.FieldName = ConfigSettingObj.KeyName.FieldName;
			
			pConfigSetting.KeyName.Tag = ConfigSettingObj.KeyName.Tag;
			
			
			// Same copy-back pattern as the other text fields.
			pConfigSetting.KeyDescription.MustBeUserOrGroupKey = ConfigSettingObj.KeyDescription.MustBeUserOrGroupKey;
			
			pConfigSetting.KeyDescription.MustBeUserKey = ConfigSettingObj.KeyDescription.MustBeUserKey;
			
			pConfigSetting.KeyDescription.MaximumCharacters = ConfigSettingObj.KeyDescription.MaximumCharacters;
			
			pConfigSetting.KeyDescription.MinimumCharacters = ConfigSettingObj.KeyDescription.MinimumCharacters;
			
			pConfigSetting.KeyDescription.Value = ConfigSettingObj.KeyDescription.Value;
			
			
			pConfigSetting.KeyDescription.Key = ConfigSettingObj.KeyDescription.Key;
			
			pConfigSetting.KeyDescription.OptionListDefined = ConfigSettingObj.KeyDescription.OptionListDefined;
			
			pConfigSetting.KeyDescription.OptionListExclusive = ConfigSettingObj.KeyDescription.OptionListExclusive;
			
			pConfigSetting.KeyDescription.Mandatory = ConfigSettingObj.KeyDescription.Mandatory;
			
			pConfigSetting.KeyDescription.OptionListId = ConfigSettingObj.KeyDescription.OptionListId;
			
			pConfigSetting.KeyDescription.ResourceId = ConfigSettingObj.KeyDescription.ResourceId;
			
			pConfigSetting.KeyDescription.Modifiable = ConfigSettingObj.KeyDescription.Modifiable;
			
			pConfigSetting.KeyDescription.FieldLabel = ConfigSettingObj.KeyDescription.FieldLabel;
			
			pConfigSetting.KeyDescription.FieldName = ConfigSettingObj.KeyDescription.FieldName;
			
			pConfigSetting.KeyDescription.Tag = ConfigSettingObj.KeyDescription.Tag;
			
			
			// Flag is returned with the numeric set of rules (Value, MaximumValue, MinimumValue)
			// rather than the text set.
			pConfigSetting.Flag.Value = ConfigSettingObj.Flag.Value;
			
			pConfigSetting.Flag.MaximumValue = ConfigSettingObj.Flag.MaximumValue;
			
			pConfigSetting.Flag.MinimumValue = ConfigSettingObj.Flag.MinimumValue;
			
			
			pConfigSetting.Flag.Key = ConfigSettingObj.Flag.Key;
			
			pConfigSetting.Flag.OptionListDefined = ConfigSettingObj.Flag.OptionListDefined;
			
			pConfigSetting.Flag.OptionListExclusive = ConfigSettingObj.Flag.OptionListExclusive;
			
			pConfigSetting.Flag.Mandatory = ConfigSettingObj.Flag.Mandatory;
			
			pConfigSetting.Flag.OptionListId = ConfigSettingObj.Flag.OptionListId;
			
			pConfigSetting.Flag.ResourceId = ConfigSettingObj.Flag.ResourceId;
			
			pConfigSetting.Flag.Modifiable = ConfigSettingObj.Flag.Modifiable;
			
			pConfigSetting.Flag.FieldLabel = ConfigSettingObj.Flag.FieldLabel;
			
			pConfigSetting.Flag.FieldName = ConfigSettingObj.Flag.FieldName;
			
			pConfigSetting.Flag.Tag = ConfigSettingObj.Flag.Tag;
			
			
			// Date fields return NullPossible and all three value parts. All parts are copied even
			// when null, unlike the input side, which skipped nulls.
			pConfigSetting.CreationDate.NullPossible = ConfigSettingObj.CreationDate.NullPossible;
			
			pConfigSetting.CreationDate.TimeValue = ConfigSettingObj.CreationDate.TimeValue;
			
			pConfigSetting.CreationDate.DateValue = ConfigSettingObj.CreationDate.DateValue;
			
			pConfigSetting.CreationDate.Value = ConfigSettingObj.CreationDate.Value;
			
			// The pattern is read from the static MxDateTime member, not from the object. Every
			// date field returned by this method therefore carries the same pattern.
			pConfigSetting.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			
	
			pConfigSetting.CreationDate.Key = ConfigSettingObj.CreationDate.Key;
			
			pConfigSetting.CreationDate.OptionListDefined = ConfigSettingObj.CreationDate.OptionListDefined;
			
			pConfigSetting.CreationDate.OptionListExclusive = ConfigSettingObj.CreationDate.OptionListExclusive;
			
			pConfigSetting.CreationDate.Mandatory = ConfigSettingObj.CreationDate.Mandatory;
			
			pConfigSetting.CreationDate.OptionListId = ConfigSettingObj.CreationDate.OptionListId;
			
			pConfigSetting.CreationDate.ResourceId = ConfigSettingObj.CreationDate.ResourceId;
			
			pConfigSetting.CreationDate.Modifiable = ConfigSettingObj.CreationDate.Modifiable;
			
			pConfigSetting.CreationDate.FieldLabel = ConfigSettingObj.CreationDate.FieldLabel;
			
			pConfigSetting.CreationDate.FieldName = ConfigSettingObj.CreationDate.FieldName;
			
			pConfigSetting.CreationDate.Tag = ConfigSettingObj.CreationDate.Tag;
			
			
			// Same date copy-back as CreationDate, including the shared static pattern.
			pConfigSetting.LastModifyDate.NullPossible = ConfigSettingObj.LastModifyDate.NullPossible;
			
			pConfigSetting.LastModifyDate.TimeValue = ConfigSettingObj.LastModifyDate.TimeValue;
			
			pConfigSetting.LastModifyDate.DateValue = ConfigSettingObj.LastModifyDate.DateValue;
			
			pConfigSetting.LastModifyDate.Value = ConfigSettingObj.LastModifyDate.Value;
			
			pConfigSetting.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			
	
			pConfigSetting.LastModifyDate.Key = ConfigSettingObj.LastModifyDate.Key;
			
			pConfigSetting.LastModifyDate.OptionListDefined = ConfigSettingObj.LastModifyDate.OptionListDefined;
			
			pConfigSetting.LastModifyDate.OptionListExclusive = ConfigSettingObj.LastModifyDate.OptionListExclusive;
			
			pConfigSetting.LastModifyDate.Mandatory = ConfigSettingObj.LastModifyDate.Mandatory;
			
			pConfigSetting.LastModifyDate.OptionListId = ConfigSettingObj.LastModifyDate.OptionListId;
			
			pConfigSetting.LastModifyDate.ResourceId = ConfigSettingObj.LastModifyDate.ResourceId;
			
			pConfigSetting.LastModifyDate.Modifiable = ConfigSettingObj.LastModifyDate.Modifiable;
			
			pConfigSetting.LastModifyDate.FieldLabel = ConfigSettingObj.LastModifyDate.FieldLabel;
			
			pConfigSetting.LastModifyDate.FieldName = ConfigSettingObj.LastModifyDate.FieldName;
			
			pConfigSetting.LastModifyDate.Tag = ConfigSettingObj.LastModifyDate.Tag;
			
			
			// Same numeric copy-back as RecordId and Flag.
			pConfigSetting.IntegerValue.Value = ConfigSettingObj.IntegerValue.Value;
			
			pConfigSetting.IntegerValue.MaximumValue = ConfigSettingObj.IntegerValue.MaximumValue;
			
			pConfigSetting.IntegerValue.MinimumValue = ConfigSettingObj.IntegerValue.MinimumValue;
			
			
			pConfigSetting.IntegerValue.Key = ConfigSettingObj.IntegerValue.Key;
			
			pConfigSetting.IntegerValue.OptionListDefined = ConfigSettingObj.IntegerValue.OptionListDefined;
			
			pConfigSetting.IntegerValue.OptionListExclusive = ConfigSettingObj.IntegerValue.OptionListExclusive;
			
			pConfigSetting.IntegerValue.Mandatory = ConfigSettingObj.IntegerValue.Mandatory;
			
			pConfigSetting.IntegerValue.OptionListId = ConfigSettingObj.IntegerValue.OptionListId;
			
			pConfigSetting.IntegerValue.ResourceId = ConfigSettingObj.IntegerValue.ResourceId;
			
			pConfigSetting.IntegerValue.Modifiable = ConfigSettingObj.IntegerValue.Modifiable;
			
			pConfigSetting.IntegerValue.FieldLabel = ConfigSettingObj.IntegerValue.FieldLabel;
			
			pConfigSetting.IntegerValue.FieldName = ConfigSettingObj.IntegerValue.FieldName;
			
			pConfigSetting.IntegerValue.Tag = ConfigSettingObj.IntegerValue.Tag;
			
			
			// Last text field, returned with the same rules as the others.
			pConfigSetting.StringValue.MustBeUserOrGroupKey = ConfigSettingObj.StringValue.MustBeUserOrGroupKey;
			
			pConfigSetting.StringValue.MustBeUserKey = ConfigSettingObj.StringValue.MustBeUserKey;
			
			pConfigSetting.StringValue.MaximumCharacters = ConfigSettingObj.StringValue.MaximumCharacters;
			
			pConfigSetting.StringValue.MinimumCharacters = ConfigSettingObj.StringValue.MinimumCharacters;
			
			pConfigSetting.StringValue.Value = ConfigSettingObj.StringValue.Value;
			
			
			pConfigSetting.StringValue.Key = ConfigSettingObj.StringValue.Key;
			
			pConfigSetting.StringValue.OptionListDefined = ConfigSettingObj.StringValue.OptionListDefined;
			
			pConfigSetting.StringValue.OptionListExclusive = ConfigSettingObj.StringValue.OptionListExclusive;
			
			pConfigSetting.StringValue.Mandatory = ConfigSettingObj.StringValue.Mandatory;
			
			pConfigSetting.StringValue.OptionListId = ConfigSettingObj.StringValue.OptionListId;
			
			pConfigSetting.StringValue.ResourceId = ConfigSettingObj.StringValue.ResourceId;
			
			pConfigSetting.StringValue.Modifiable = ConfigSettingObj.StringValue.Modifiable;
			
			pConfigSetting.StringValue.FieldLabel = ConfigSettingObj.StringValue.FieldLabel;
			
			pConfigSetting.StringValue.FieldName = ConfigSettingObj.StringValue.FieldName;
			
			pConfigSetting.StringValue.Tag = ConfigSettingObj.StringValue.Tag;

			
			// The key is written back last, after every field, so a caller that reuses this object
			// in another update sends the stored key. The reset at the top then applies it.
			pConfigSetting.Key = ConfigSettingObj.Key;
		} catch (MxException e) {	
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		// True means Update and the whole copy-back completed. False means errMsg is non-null and
		// describes the MxException.
		return success;
	}  
    /// <summary>
    /// Reads one bool setting through ConfigSettingAccess. ReturnValue is ref rather than out, so
    /// on failure it keeps the value the caller passed in, and only the false return and errMsg
    /// signal the error.
    /// </summary>
    [WebMethod]
	public bool ConfigSettingAccessGetPartnerNotificationOnBool(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg) {	
		// Same success and errMsg contract as the update method: true with null errMsg, or false
		// with errMsg filled.
		bool success = true;		
 		errMsg = null;
		
        try {	
			AddressBookMaster AddressBookMasterObj = GetAddressBookMaster();		
			
			// A separate access object is built for this read. Nothing is shared with the update
			// method.
			ConfigSettingAccess ConfigSettingAccessObj = AddressBookMasterObj.CreateConfigSettingAccess(sLoginString);
			
			// Set before the read, just as in the update method.
			ConfigSettingAccessObj.PopulateFieldLabels = false;
			
			// Assigned only if the call returns normally. An MxException here skips the assignment
			// and leaves the caller's value in place.
			ReturnValue = ConfigSettingAccessObj.GetPartnerNotificationOnBool();
			
		} catch (MxException e) {	
			// The same MxException-to-ErrorMessage mapping as the update method is used here.
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
    /// <summary>
    /// Asks the address book entry access object whether the user tied to sLoginString may add
    /// duplicates. It follows the same pattern as the previous method, but uses CreateAbEntryAccess
    /// instead of the config setting access.
    /// </summary>
    [WebMethod]
	public bool AbEntryAccessIsAddingDuplicatesAllowedForLoggedInUser(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg) {	
		bool success = true;		
 		errMsg = null;
		
        try {	
			AddressBookMaster AddressBookMasterObj = GetAddressBookMaster();		
			
			// Bound to the same login string, so the answer depends on whatever user the data
			// layer resolves from it.
			AbEntryAccess AbEntryAccessObj = AddressBookMasterObj.CreateAbEntryAccess(sLoginString);
			
			// Set before the query, in line with the other two methods.
			AbEntryAccessObj.PopulateFieldLabels = false;
			
			// As with the previous method, a thrown MxException leaves ReturnValue holding the
			// caller's input.
			ReturnValue = AbEntryAccessObj.IsAddingDuplicatesAllowedForLoggedInUser();
			
		} catch (MxException e) {	
			// Any other exception type is not caught here and leaves the web method unhandled.
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
}
