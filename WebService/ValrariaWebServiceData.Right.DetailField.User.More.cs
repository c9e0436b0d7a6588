/*
 * Exposes five library operations as SOAP web methods, and each follows the same path. It gets the
 * AddressBookMaster, creates an access object for the caller's login string with
 * PopulateFieldLabels turned off, makes one library call, and copies the results into the
 * service's own serializable types. Data comes in through plain parameters or the ref right, and
 * goes back through ref ReturnValue or the updated right. Each method reports success through its
 * boolean result: an MxException becomes false plus an ErrorMessage, while any other exception
 * leaves the method uncaught.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

	// Wrapper for RightAccess::Insert.
	[WebMethod()]
	public System.Boolean RightAccessInsert (	System.String sLoginString, 
												System.String ownerKey, 
												ref Right right,
												out ErrorMessage errMsg)
	{
		// Starts true, and only the MxException handler sets it to false, so callers must check it
		// before trusting what came back in right or errMsg.
		System.Boolean result = true;
		// As an out parameter it must be assigned on every path; it stays null on success and is
		// replaced only in the catch.
		errMsg = null;
		
		// Only Valraria.Data.MxException is caught here, so anything else, including cast or null
		// errors in the copying below, propagates out of the web method.
		try
		{
			// Create a local stub for the data.
			Valraria.Data.AddressBookMaster abm = this.GetAddressBookMaster();
			// A fresh RightAccess is created for every request from the caller's login string; no
			// access object is reused across calls in this code.
			Valraria.Data.RightAccess ca = abm.CreateRightAccess(sLoginString);
			// Set before Insert is called, so the setting is in force for that call.
			ca.PopulateFieldLabels = false;
	
			// Create local right 'stub'.
			Valraria.Data.Right localright;
			// Types are matched exactly with GetType(), not with "is", so a subclass of one of
			// these four web-side types falls through to the plain Right branch and none of its
			// fields are sent. The unqualified names are the service's own serializable types, and
			// the Valraria.Data ones are the library's. A null right throws
			// NullReferenceException here, which the catch below does not handle.
			if (right.GetType() == typeof(SecurityPermissions))  
			{
				// For permissions, the four flags and RightCode are copied in, but Key is not; Key
				// only travels the other way, read back from localright after Insert.
				localright = new Valraria.Data.SecurityPermissions();
				((Valraria.Data.SecurityPermissions)localright).Delete = ((SecurityPermissions)right).Delete;
				((Valraria.Data.SecurityPermissions)localright).Modify = ((SecurityPermissions)right).Modify;
				((Valraria.Data.SecurityPermissions)localright).Insert = ((SecurityPermissions)right).Insert;
				((Valraria.Data.SecurityPermissions)localright).Read = ((SecurityPermissions)right).Read;
				((Valraria.Data.SecurityPermissions)localright).RightCode = ((SecurityPermissions)right).RightCode;
			}
			else if (right.GetType() == typeof(SecurityPrinting))  
			{
				// Printing rights carry only Access and RightCode inward.
				localright = new Valraria.Data.SecurityPrinting();
				((Valraria.Data.SecurityPrinting)localright).Access = ((SecurityPrinting)right).Access;
				((Valraria.Data.SecurityPrinting)localright).RightCode = ((SecurityPrinting)right).RightCode;
			}
			else if (right.GetType() == typeof(SecurityRole))  
			{
				// Role rights carry only Access and RightCode inward, the same shape as printing
				// and privilege.
				localright = new Valraria.Data.SecurityRole();
				((Valraria.Data.SecurityRole)localright).Access = ((SecurityRole)right).Access;
				((Valraria.Data.SecurityRole)localright).RightCode = ((SecurityRole)right).RightCode;
			}
			else if (right.GetType() == typeof(SecurityPrivilege))  
			{
				// Privilege rights carry only Access and RightCode inward.
				localright = new Valraria.Data.SecurityPrivilege();
				((Valraria.Data.SecurityPrivilege)localright).Access = ((SecurityPrivilege)right).Access;
				((Valraria.Data.SecurityPrivilege)localright).RightCode = ((SecurityPrivilege)right).RightCode;
			}
			else
			{
				// None of the caller's properties are copied in this fallback, so Insert receives
				// a bare library Right with whatever its constructor sets.
				localright = new Valraria.Data.Right();
			}
			
			// Invoke wrapped method.
			ca.Insert (ownerKey, localright);
			
			// Create output right from local right 'stub'.
			if (localright.GetType() == typeof(Valraria.Data.SecurityPermissions))
			{
				((SecurityPermissions)right).Delete = ((Valraria.Data.SecurityPermissions)localright).Delete;
				((SecurityPermissions)right).Modify = ((Valraria.Data.SecurityPermissions)localright).Modify;
				((SecurityPermissions)right).Insert = ((Valraria.Data.SecurityPermissions)localright).Insert;
				((SecurityPermissions)right).Read = ((Valraria.Data.SecurityPermissions)localright).Read;
				((SecurityPermissions)right).RightCode = ((Valraria.Data.SecurityPermissions)localright).RightCode;
				((SecurityPermissions)right).Key = ((Valraria.Data.SecurityPermissions)localright).Key;
			}
			else if (localright.GetType() == typeof(Valraria.Data.SecurityPrinting)) 
			{
				((SecurityPrinting)right).Access = ((Valraria.Data.SecurityPrinting)localright).Access;
				((SecurityPrinting)right).RightCode = ((Valraria.Data.SecurityPrinting)localright).RightCode;
				((SecurityPrinting)right).Key = ((Valraria.Data.SecurityPrinting)localright).Key;
			}
			else if (localright.GetType() == typeof(Valraria.Data.SecurityRole))
			{
				((SecurityRole)right).Access = ((Valraria.Data.SecurityRole)localright).Access;
				((SecurityRole)right).RightCode = ((Valraria.Data.SecurityRole)localright).RightCode;
				((SecurityRole)right).Key = ((Valraria.Data.SecurityRole)localright).Key;
			}
			else if (localright.GetType() == typeof(Valraria.Data.SecurityPrivilege))  
			{
				((SecurityPrivilege)right).Access = ((Valraria.Data.SecurityPrivilege)localright).Access;
				((SecurityPrivilege)right).RightCode = ((Valraria.Data.SecurityPrivilege)localright).RightCode;
				((SecurityPrivilege)right).Key = ((Valraria.Data.SecurityPrivilege)localright).Key;
			}
			else
			{
				// The write-back branch is picked from localright's type, which was itself chosen
				// by right's exact type, so each cast of right back to a web type matches. For
				// example, a SecurityRole maps to Valraria.Data.SecurityRole, lands in the role
				// branch, and gets Access, RightCode and Key back. In this fallback, only Key is
				// returned.
				right.Key = localright.Key;
			}
		}
		catch (Valraria.Data.MxException exception)
		{
			// If Insert throws, the write-back never runs, so the client's right comes back as it
			// was sent.
			result = false;
			// A new ErrorMessage is built only on failure, from the exception's two text
			// properties.
			errMsg = new ErrorMessage();
			// ErrorDetail maps to Detail and ErrorMessage maps to Message; the exception object
			// itself is not sent back.
			errMsg.Detail = exception.ErrorDetail;
			errMsg.Message = exception.ErrorMessage;
		}

		// True means the library call and all copying finished without an MxException.
		return result;
	}

	// Wrapper for DetailFieldAccess::SetObjectCulture.
	[WebMethod()]
	public System.Boolean DetailFieldAccessSetObjectCulture (System.String sLoginString, System.String sCultureString,out ErrorMessage errMsg)
	{
		// Same success contract as the other wrappers: true unless an MxException is caught.
		System.Boolean result = true;
		// Null on success; filled only by the catch below.
		errMsg = null;
		
		// Nothing is returned besides the flag, so a caller learns of failure only through false
		// and errMsg.
		try
		{
			// Create a local stub for the data.
			Valraria.Data.AddressBookMaster abm = this.GetAddressBookMaster();
			// A DetailFieldAccess is built per request for the given login string.
			Valraria.Data.DetailFieldAccess detailFieldAccess = abm.CreateDetailFieldAccess(sLoginString);
			// Set before SetObjectCulture, matching the other wrappers in this class.
			detailFieldAccess.PopulateFieldLabels = false;
	
			// Invoke wrapped method.
			detailFieldAccess.SetObjectCulture (sCultureString);
		}
		catch (Valraria.Data.MxException exception)
		{
			// A failed culture change is reported, not rethrown.
			result = false;
			// The error text is copied from the MxException so the SOAP client receives it as
			// data.
			errMsg = new ErrorMessage();
			// Detail takes ErrorDetail.
			errMsg.Detail = exception.ErrorDetail;
			// Message takes ErrorMessage.
			errMsg.Message = exception.ErrorMessage;
		}

		// True when SetObjectCulture returned without an MxException.
		return result;
	}

	// Wrapper for UserAccess::ReadCorporateCurrencyKey.
	[WebMethod()]
	public System.Boolean UserAccessReadCorporateCurrencyKey (System.String sLoginString,ref System.String ReturnValue,out ErrorMessage errMsg)
	{
		// Success flag; the string result travels through ReturnValue instead.
		System.Boolean result = true;
		// Null unless the library throws MxException.
		errMsg = null;
		
		// ReturnValue is ref, not out, so it is assigned only after the read succeeds; on failure
		// the caller's sent value comes back unchanged.
		try
		{
			// Create a local stub for the data.
			Valraria.Data.AddressBookMaster abm = this.GetAddressBookMaster();
			// A UserAccess is created for the caller's login string on every request.
			Valraria.Data.UserAccess ua = abm.CreateUserAccess(sLoginString);
			// Turned off before the read, like the other wrappers here.
			ua.PopulateFieldLabels = false;
	
			// Invoke wrapped method.
			ReturnValue = ua.ReadCorporateCurrencyKey ();
		}
		catch (Valraria.Data.MxException exception)
		{
			// The ReturnValue assignment is skipped when the read throws.
			result = false;
			// The MxException is converted into the service's ErrorMessage type.
			errMsg = new ErrorMessage();
			// Detail takes ErrorDetail.
			errMsg.Detail = exception.ErrorDetail;
			// Message takes ErrorMessage.
			errMsg.Message = exception.ErrorMessage;
		}

		// Callers should read ReturnValue only when this is true.
		return result;
	}

	// Wrapper for UdfAccess::UdfSetupTableItemMoveUp.
	[WebMethod()]
	public System.Boolean UdfAccessUdfSetupTableItemMoveUp (System.String sLoginString,System.String udfSetupTableItemKey,out ErrorMessage errMsg)
	{
		// Success flag; the move itself returns nothing.
		System.Boolean result = true;
		// Null unless an MxException is caught.
		errMsg = null;
		
		// udfSetupTableItemKey is passed to the library unchanged; it is not checked here for null
		// or empty values.
		try
		{
			// Create a local stub for the data.
			Valraria.Data.AddressBookMaster abm = this.GetAddressBookMaster();
			// A UdfAccess is created for the caller's login string on each request.
			Valraria.Data.UdfAccess ua = abm.CreateUdfAccess(sLoginString);
			// Disabled before the move call.
			ua.PopulateFieldLabels = false;
	
			// Invoke wrapped method.
			ua.UdfSetupTableItemMoveUp (udfSetupTableItemKey);
		}
		catch (Valraria.Data.MxException exception)
		{
			// A failed move is reported through the flag and errMsg instead of being thrown.
			result = false;
			// Built only on failure.
			errMsg = new ErrorMessage();
			// Detail takes ErrorDetail.
			errMsg.Detail = exception.ErrorDetail;
			// Message takes ErrorMessage.
			errMsg.Message = exception.ErrorMessage;
		}

		// True when UdfSetupTableItemMoveUp finished without an MxException.
		return result;
	}

	// Wrapper for CSCaseAccess::ReadStatusOptionListForResolve.
	[WebMethod()]
	public System.Boolean CSCaseAccessReadStatusOptionListForResolve (System.String sLoginString,ref Option[] ReturnValue,out ErrorMessage errMsg)
	{
		// Success flag; the options come back through the ref array.
		System.Boolean result = true;
		// Null unless an MxException is caught.
		errMsg = null;
		
		// ReturnValue is replaced only after the read succeeds, so on failure the client's sent
		// array comes back untouched.
		try
		{
			// Create a local stub for the data.
			Valraria.Data.AddressBookMaster abm = this.GetAddressBookMaster();
			// A CSCaseAccess is created for the caller's login string on each request.
			Valraria.Data.CSCaseAccess csa = abm.CreateCSCaseAccess(sLoginString);
			// Disabled before the read.
			csa.PopulateFieldLabels = false;
	
			// Invoke wrapped method.
			// Calculate output length for array allocation
			Valraria.Data.OptionList localReturnValue = csa.ReadStatusOptionListForResolve ();
			// Allocate array.
			ReturnValue = new Option[localReturnValue.Count];
			// Populate output array.
			for (int i = 0; i < localReturnValue.Count; ++i)
			{
				// Because the array was sized from Count, an empty option list produces a
				// zero-length array rather than null. Each slot gets a new web Option, so no
				// library object is exposed to the client.
				ReturnValue[i] = new Option();
				// Each element is copied property by property from the library Option at the same
				// index, so order is kept; index 0 maps to slot 0.
				ReturnValue[i].Inactive = localReturnValue[i].Inactive;
				ReturnValue[i].AlternateSortValue = localReturnValue[i].AlternateSortValue;
				ReturnValue[i].FieldValue = localReturnValue[i].FieldValue;
				ReturnValue[i].DisplayValue = localReturnValue[i].DisplayValue;
				ReturnValue[i].InternalOptionListId = localReturnValue[i].InternalOptionListId;
				ReturnValue[i].OptionListId = localReturnValue[i].OptionListId;
				// Properties of the web Option that are not assigned in this loop keep their
				// default values.
				ReturnValue[i].Key = localReturnValue[i].Key;
				// NOT HANDLING write-back of new objects in return value arrays as 
				// it is not needed while no methods create and return new objects.
			}
		}
		catch (Valraria.Data.MxException exception)
		{
			// If the read throws, the array is never allocated.
			result = false;
			// Built only on failure.
			errMsg = new ErrorMessage();
			// Detail takes ErrorDetail.
			errMsg.Detail = exception.ErrorDetail;
			// Message takes ErrorMessage.
			errMsg.Message = exception.ErrorMessage;
		}

		// True when the list was read and every option was copied.
		return result;
	}

	// Wrapper for NoteAccess::ReadDefaultAbEntryNote.
	[WebMethod()]
	public System.Boolean NoteAccessReadDefaultAbEntryNote (System.String sLoginString,System.String sUserKey,ref DefaultNote ReturnValue,out ErrorMessage errMsg)
	{
		// Success flag; the note comes back through the ref ReturnValue.
		System.Boolean result = true;
		// Null unless an MxException is caught.
		errMsg = null;
		
		// If the read throws, ReturnValue has not yet been replaced, so the client gets back what
		// it sent.
		try
		{
			// Create a local stub for the data.
			Valraria.Data.AddressBookMaster abm = this.GetAddressBookMaster();
			// A NoteAccess is created for the caller's login string on each request; sUserKey is
			// passed to the read unchanged.
			Valraria.Data.NoteAccess na = abm.CreateNoteAccess(sLoginString);
			// Disabled before the read.
			na.PopulateFieldLabels = false;
	
			// Invoke wrapped method.
			Valraria.Data.DefaultNote localReturnValue = na.ReadDefaultAbEntryNote (sUserKey);
			// Convert output.
			ReturnValue = new DefaultNote();
			// These assignments write into sub-objects such as RecordId without creating them, so
			// they depend on new DefaultNote() having built them. RecordId and Type share a
			// numeric-style shape with Value, MaximumValue and MinimumValue.
			ReturnValue.RecordId.Value = localReturnValue.RecordId.Value;
			ReturnValue.RecordId.MaximumValue = localReturnValue.RecordId.MaximumValue;
			ReturnValue.RecordId.MinimumValue = localReturnValue.RecordId.MinimumValue;
			ReturnValue.RecordId.Key = localReturnValue.RecordId.Key;
			ReturnValue.RecordId.OptionListDefined = localReturnValue.RecordId.OptionListDefined;
			ReturnValue.RecordId.OptionListExclusive = localReturnValue.RecordId.OptionListExclusive;
			ReturnValue.RecordId.Mandatory = localReturnValue.RecordId.Mandatory;
			ReturnValue.RecordId.OptionListId = localReturnValue.RecordId.OptionListId;
			ReturnValue.RecordId.ResourceId = localReturnValue.RecordId.ResourceId;
			ReturnValue.RecordId.Modifiable = localReturnValue.RecordId.Modifiable;
			ReturnValue.RecordId.FieldLabel = localReturnValue.RecordId.FieldLabel;
			ReturnValue.RecordId.FieldName = localReturnValue.RecordId.FieldName;
			ReturnValue.RecordId.Tag = localReturnValue.RecordId.Tag;
			// Owner, ReadAccess, TypeName, Creator, Category and Text share a string-style shape:
			// MustBeUserOrGroupKey, MustBeUserKey, and character limits in addition to Value.
			ReturnValue.Owner.MustBeUserOrGroupKey = localReturnValue.Owner.MustBeUserOrGroupKey;
			ReturnValue.Owner.MustBeUserKey = localReturnValue.Owner.MustBeUserKey;
			ReturnValue.Owner.MaximumCharacters = localReturnValue.Owner.MaximumCharacters;
			ReturnValue.Owner.MinimumCharacters = localReturnValue.Owner.MinimumCharacters;
			ReturnValue.Owner.Value = localReturnValue.Owner.Value;
			ReturnValue.Owner.Key = localReturnValue.Owner.Key;
			ReturnValue.Owner.OptionListDefined = localReturnValue.Owner.OptionListDefined;
			ReturnValue.Owner.OptionListExclusive = localReturnValue.Owner.OptionListExclusive;
			ReturnValue.Owner.Mandatory = localReturnValue.Owner.Mandatory;
			ReturnValue.Owner.OptionListId = localReturnValue.Owner.OptionListId;
			ReturnValue.Owner.ResourceId = localReturnValue.Owner.ResourceId;
			ReturnValue.Owner.Modifiable = localReturnValue.Owner.Modifiable;
			ReturnValue.Owner.FieldLabel = localReturnValue.Owner.FieldLabel;
			ReturnValue.Owner.FieldName = localReturnValue.Owner.FieldName;
			ReturnValue.Owner.Tag = localReturnValue.Owner.Tag;
			// ReadAccess is copied with the same fields as Owner.
			ReturnValue.ReadAccess.MustBeUserOrGroupKey = localReturnValue.ReadAccess.MustBeUserOrGroupKey;
			ReturnValue.ReadAccess.MustBeUserKey = localReturnValue.ReadAccess.MustBeUserKey;
			ReturnValue.ReadAccess.MaximumCharacters = localReturnValue.ReadAccess.MaximumCharacters;
			ReturnValue.ReadAccess.MinimumCharacters = localReturnValue.ReadAccess.MinimumCharacters;
			ReturnValue.ReadAccess.Value = localReturnValue.ReadAccess.Value;
			ReturnValue.ReadAccess.Key = localReturnValue.ReadAccess.Key;
			ReturnValue.ReadAccess.OptionListDefined = localReturnValue.ReadAccess.OptionListDefined;
			ReturnValue.ReadAccess.OptionListExclusive = localReturnValue.ReadAccess.OptionListExclusive;
			ReturnValue.ReadAccess.Mandatory = localReturnValue.ReadAccess.Mandatory;
			ReturnValue.ReadAccess.OptionListId = localReturnValue.ReadAccess.OptionListId;
			ReturnValue.ReadAccess.ResourceId = localReturnValue.ReadAccess.ResourceId;
			ReturnValue.ReadAccess.Modifiable = localReturnValue.ReadAccess.Modifiable;
			ReturnValue.ReadAccess.FieldLabel = localReturnValue.ReadAccess.FieldLabel;
			ReturnValue.ReadAccess.FieldName = localReturnValue.ReadAccess.FieldName;
			ReturnValue.ReadAccess.Tag = localReturnValue.ReadAccess.Tag;
			// Type uses the numeric shape again, the same as RecordId.
			ReturnValue.Type.Value = localReturnValue.Type.Value;
			ReturnValue.Type.MaximumValue = localReturnValue.Type.MaximumValue;
			ReturnValue.Type.MinimumValue = localReturnValue.Type.MinimumValue;
			ReturnValue.Type.Key = localReturnValue.Type.Key;
			ReturnValue.Type.OptionListDefined = localReturnValue.Type.OptionListDefined;
			ReturnValue.Type.OptionListExclusive = localReturnValue.Type.OptionListExclusive;
			ReturnValue.Type.Mandatory = localReturnValue.Type.Mandatory;
			ReturnValue.Type.OptionListId = localReturnValue.Type.OptionListId;
			ReturnValue.Type.ResourceId = localReturnValue.Type.ResourceId;
			ReturnValue.Type.Modifiable = localReturnValue.Type.Modifiable;
			ReturnValue.Type.FieldLabel = localReturnValue.Type.FieldLabel;
			ReturnValue.Type.FieldName = localReturnValue.Type.FieldName;
			ReturnValue.Type.Tag = localReturnValue.Type.Tag;
			// TypeName is copied with the string-style fields.
			ReturnValue.TypeName.MustBeUserOrGroupKey = localReturnValue.TypeName.MustBeUserOrGroupKey;
			ReturnValue.TypeName.MustBeUserKey = localReturnValue.TypeName.MustBeUserKey;
			ReturnValue.TypeName.MaximumCharacters = localReturnValue.TypeName.MaximumCharacters;
			ReturnValue.TypeName.MinimumCharacters = localReturnValue.TypeName.MinimumCharacters;
			ReturnValue.TypeName.Value = localReturnValue.TypeName.Value;
			ReturnValue.TypeName.Key = localReturnValue.TypeName.Key;
			ReturnValue.TypeName.OptionListDefined = localReturnValue.TypeName.OptionListDefined;
			ReturnValue.TypeName.OptionListExclusive = localReturnValue.TypeName.OptionListExclusive;
			ReturnValue.TypeName.Mandatory = localReturnValue.TypeName.Mandatory;
			ReturnValue.TypeName.OptionListId = localReturnValue.TypeName.OptionListId;
			ReturnValue.TypeName.ResourceId = localReturnValue.TypeName.ResourceId;
			ReturnValue.TypeName.Modifiable = localReturnValue.TypeName.Modifiable;
			ReturnValue.TypeName.FieldLabel = localReturnValue.TypeName.FieldLabel;
			ReturnValue.TypeName.FieldName = localReturnValue.TypeName.FieldName;
			ReturnValue.TypeName.Tag = localReturnValue.TypeName.Tag;
			// DateTime carries NullPossible plus separate TimeValue and DateValue alongside Value.
			ReturnValue.DateTime.NullPossible = localReturnValue.DateTime.NullPossible;
			ReturnValue.DateTime.TimeValue = localReturnValue.DateTime.TimeValue;
			ReturnValue.DateTime.DateValue = localReturnValue.DateTime.DateValue;
			ReturnValue.DateTime.Value = localReturnValue.DateTime.Value;
			// Unlike every other assignment here, the pattern is read from the static
			// Valraria.Data.MxDateTime.MxDateTimePattern rather than from the note, so every
			// returned note carries the library-wide pattern.
			ReturnValue.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			ReturnValue.DateTime.Key = localReturnValue.DateTime.Key;
			ReturnValue.DateTime.OptionListDefined = localReturnValue.DateTime.OptionListDefined;
			ReturnValue.DateTime.OptionListExclusive = localReturnValue.DateTime.OptionListExclusive;
			ReturnValue.DateTime.Mandatory = localReturnValue.DateTime.Mandatory;
			ReturnValue.DateTime.OptionListId = localReturnValue.DateTime.OptionListId;
			ReturnValue.DateTime.ResourceId = localReturnValue.DateTime.ResourceId;
			ReturnValue.DateTime.Modifiable = localReturnValue.DateTime.Modifiable;
			ReturnValue.DateTime.FieldLabel = localReturnValue.DateTime.FieldLabel;
			ReturnValue.DateTime.FieldName = localReturnValue.DateTime.FieldName;
			ReturnValue.DateTime.Tag = localReturnValue.DateTime.Tag;
			// Creator is copied with the string-style fields.
			ReturnValue.Creator.MustBeUserOrGroupKey = localReturnValue.Creator.MustBeUserOrGroupKey;
			ReturnValue.Creator.MustBeUserKey = localReturnValue.Creator.MustBeUserKey;
			ReturnValue.Creator.MaximumCharacters = localReturnValue.Creator.MaximumCharacters;
			ReturnValue.Creator.MinimumCharacters = localReturnValue.Creator.MinimumCharacters;
			ReturnValue.Creator.Value = localReturnValue.Creator.Value;
			ReturnValue.Creator.Key = localReturnValue.Creator.Key;
			ReturnValue.Creator.OptionListDefined = localReturnValue.Creator.OptionListDefined;
			ReturnValue.Creator.OptionListExclusive = localReturnValue.Creator.OptionListExclusive;
			ReturnValue.Creator.Mandatory = localReturnValue.Creator.Mandatory;
			ReturnValue.Creator.OptionListId = localReturnValue.Creator.OptionListId;
			ReturnValue.Creator.ResourceId = localReturnValue.Creator.ResourceId;
			ReturnValue.Creator.Modifiable = localReturnValue.Creator.Modifiable;
			ReturnValue.Creator.FieldLabel = localReturnValue.Creator.FieldLabel;
			ReturnValue.Creator.FieldName = localReturnValue.Creator.FieldName;
			ReturnValue.Creator.Tag = localReturnValue.Creator.Tag;
			// Category is copied with the string-style fields.
			ReturnValue.Category.MustBeUserOrGroupKey = localReturnValue.Category.MustBeUserOrGroupKey;
			ReturnValue.Category.MustBeUserKey = localReturnValue.Category.MustBeUserKey;
			ReturnValue.Category.MaximumCharacters = localReturnValue.Category.MaximumCharacters;
			ReturnValue.Category.MinimumCharacters = localReturnValue.Category.MinimumCharacters;
			ReturnValue.Category.Value = localReturnValue.Category.Value;
			ReturnValue.Category.Key = localReturnValue.Category.Key;
			ReturnValue.Category.OptionListDefined = localReturnValue.Category.OptionListDefined;
			ReturnValue.Category.OptionListExclusive = localReturnValue.Category.OptionListExclusive;
			ReturnValue.Category.Mandatory = localReturnValue.Category.Mandatory;
			ReturnValue.Category.OptionListId = localReturnValue.Category.OptionListId;
			ReturnValue.Category.ResourceId = localReturnValue.Category.ResourceId;
			ReturnValue.Category.Modifiable = localReturnValue.Category.Modifiable;
			ReturnValue.Category.FieldLabel = localReturnValue.Category.FieldLabel;
			ReturnValue.Category.FieldName = localReturnValue.Category.FieldName;
			ReturnValue.Category.Tag = localReturnValue.Category.Tag;
			// Text is copied with the string-style fields.
			ReturnValue.Text.MustBeUserOrGroupKey = localReturnValue.Text.MustBeUserOrGroupKey;
			ReturnValue.Text.MustBeUserKey = localReturnValue.Text.MustBeUserKey;
			ReturnValue.Text.MaximumCharacters = localReturnValue.Text.MaximumCharacters;
			ReturnValue.Text.MinimumCharacters = localReturnValue.Text.MinimumCharacters;
			ReturnValue.Text.Value = localReturnValue.Text.Value;
			ReturnValue.Text.Key = localReturnValue.Text.Key;
			ReturnValue.Text.OptionListDefined = localReturnValue.Text.OptionListDefined;
			ReturnValue.Text.OptionListExclusive = localReturnValue.Text.OptionListExclusive;
			ReturnValue.Text.Mandatory = localReturnValue.Text.Mandatory;
			ReturnValue.Text.OptionListId = localReturnValue.Text.OptionListId;
			ReturnValue.Text.ResourceId = localReturnValue.Text.ResourceId;
			ReturnValue.Text.Modifiable = localReturnValue.Text.Modifiable;
			ReturnValue.Text.FieldLabel = localReturnValue.Text.FieldLabel;
			ReturnValue.Text.FieldName = localReturnValue.Text.FieldName;
			ReturnValue.Text.Tag = localReturnValue.Text.Tag;
			// The note's own Key is copied after all of its field objects.
			ReturnValue.Key = localReturnValue.Key;
			// NOT HANDLING write-back of new objects in return value types as 
			// it is not needed while no methods create and return new objects.
		}
		catch (Valraria.Data.MxException exception)
		{
			// A failed read is reported through the flag and errMsg.
			result = false;
			// Built only on failure.
			errMsg = new ErrorMessage();
			// Detail takes ErrorDetail.
			errMsg.Detail = exception.ErrorDetail;
			// Message takes ErrorMessage.
			errMsg.Message = exception.ErrorMessage;
		}

		// True when the note was read and fully copied without an MxException.
		return result;
	}

}
