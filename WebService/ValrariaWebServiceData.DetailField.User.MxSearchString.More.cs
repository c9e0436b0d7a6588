/*
 * Exposes several Valraria.Data operations as web methods and hands their results back through ref
 * and out parameters. Most methods get the AddressBookMaster from GetAddressBookMaster, create an
 * access object for the caller's login string, set PopulateFieldLabels to false, and then make one
 * call. When the call returns a list, each element is copied property by property into a new
 * result object, and the element's exact runtime type picks which copy branch runs. Each method
 * returns true on success. An MxException becomes false plus an ErrorMessage holding the
 * exception's detail and message, and any other exception is not caught here.
 */
using System;
using System.Web;
using System.Web.Services;


using Valraria.Data;

public partial class ValrariaWebServiceData
{
	#region DetailFieldAccessProxy
	/// <summary>
	/// Reads the UDF list for a parent key and a field key and returns it as an array. If
	/// ReadUdfList throws an MxException, ReturnValue keeps whatever the caller passed in, because
	/// the array is replaced only after the read returns.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessReadUdfList(String sLoginString,
		String sParentKey,
		String sFieldKey,
		ref MxField[] ReturnValue,
		out ErrorMessage errMsg)
	{
		// Starts as true; only the catch block below changes it.
		bool bRetVal = true;
		// errMsg is an out parameter, so it must be set on every path; null here means no error
		// occurred.
		errMsg = null;
		
		// Only MxException is caught, so any other exception leaves this method unhandled and
		// errMsg is never filled.
		try
		{
			// The master object is the factory for the access object used below.
			Valraria.Data.AddressBookMaster loaAddressBookMaster = GetAddressBookMaster();
			Valraria.Data.DetailFieldAccess oDetailFieldAccess = loaAddressBookMaster.CreateDetailFieldAccess(sLoginString);
			// The flag is set before ReadUdfList so that it applies to that call.
			oDetailFieldAccess.PopulateFieldLabels = false;
			
			MxFieldList retVal = oDetailFieldAccess.ReadUdfList(sParentKey, sFieldKey);

			// The array is sized to the list count, so an empty list gives a zero-length array
			// rather than null.
			ReturnValue = new MxField[retVal.Count];
			
			// Copies index by index, so ReturnValue[i] always matches retVal[i]; for example,
			// three source fields give three results in the same order.
			for (int i = 0; i < retVal.Count; i++)
			{
				// A null entry stays null at the same index instead of being skipped, which keeps
				// the positions aligned.
				if (retVal[i] == null)
				{
					ReturnValue[i] = null;
				}
				else if (retVal[i].GetType() == typeof(Valraria.Data.MxInteger))
				{
					// This branch is chosen by GetType() equality, not by an "is" test, so it runs
					// only for elements whose runtime type is exactly MxInteger. It copies the
					// value, the minimum and maximum, and the shared option-list and label
					// properties.
					ReturnValue[i] = new MxInteger();
					
					((MxInteger)ReturnValue[i]).Value = ((Valraria.Data.MxInteger)retVal[i]).Value;
					((MxInteger)ReturnValue[i]).MaximumValue = ((Valraria.Data.MxInteger)retVal[i]).MaximumValue;
					((MxInteger)ReturnValue[i]).MinimumValue = ((Valraria.Data.MxInteger)retVal[i]).MinimumValue;
					((MxInteger)ReturnValue[i]).Key = ((Valraria.Data.MxInteger)retVal[i]).Key;
					((MxInteger)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxInteger)retVal[i]).OptionListDefined;
					((MxInteger)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxInteger)retVal[i]).OptionListExclusive;
					((MxInteger)ReturnValue[i]).Mandatory = ((Valraria.Data.MxInteger)retVal[i]).Mandatory;
					((MxInteger)ReturnValue[i]).OptionListId = ((Valraria.Data.MxInteger)retVal[i]).OptionListId;
					((MxInteger)ReturnValue[i]).ResourceId = ((Valraria.Data.MxInteger)retVal[i]).ResourceId;
					((MxInteger)ReturnValue[i]).Modifiable = ((Valraria.Data.MxInteger)retVal[i]).Modifiable;
					((MxInteger)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxInteger)retVal[i]).FieldLabel;
					((MxInteger)ReturnValue[i]).FieldName = ((Valraria.Data.MxInteger)retVal[i]).FieldName;
					((MxInteger)ReturnValue[i]).Tag = ((Valraria.Data.MxInteger)retVal[i]).Tag;
				}
				else if (retVal[i].GetType() == typeof(Valraria.Data.MxString))
				{
					// Besides the shared properties, strings carry the user/group-key constraints
					// and the character-count limits.
					ReturnValue[i] = new MxString();

					((MxString)ReturnValue[i]).MustBeUserOrGroupKey = ((Valraria.Data.MxString)retVal[i]).MustBeUserOrGroupKey;
					((MxString)ReturnValue[i]).MustBeUserKey = ((Valraria.Data.MxString)retVal[i]).MustBeUserKey;
					((MxString)ReturnValue[i]).MaximumCharacters = ((Valraria.Data.MxString)retVal[i]).MaximumCharacters;
					((MxString)ReturnValue[i]).MinimumCharacters = ((Valraria.Data.MxString)retVal[i]).MinimumCharacters;
					((MxString)ReturnValue[i]).Value = ((Valraria.Data.MxString)retVal[i]).Value;
					((MxString)ReturnValue[i]).Key = ((Valraria.Data.MxString)retVal[i]).Key;
					((MxString)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxString)retVal[i]).OptionListDefined;
					((MxString)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxString)retVal[i]).OptionListExclusive;
					((MxString)ReturnValue[i]).Mandatory = ((Valraria.Data.MxString)retVal[i]).Mandatory;
					((MxString)ReturnValue[i]).OptionListId = ((Valraria.Data.MxString)retVal[i]).OptionListId;
					((MxString)ReturnValue[i]).ResourceId = ((Valraria.Data.MxString)retVal[i]).ResourceId;
					((MxString)ReturnValue[i]).Modifiable = ((Valraria.Data.MxString)retVal[i]).Modifiable;
					((MxString)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxString)retVal[i]).FieldLabel;
					((MxString)ReturnValue[i]).FieldName = ((Valraria.Data.MxString)retVal[i]).FieldName;
					((MxString)ReturnValue[i]).Tag = ((Valraria.Data.MxString)retVal[i]).Tag;
				}
				else if (retVal[i].GetType() == typeof(Valraria.Data.MxBoolean))
				{
					// Booleans carry only Value on top of the shared properties.
					ReturnValue[i] = new MxBoolean();

					((MxBoolean)ReturnValue[i]).Value = ((Valraria.Data.MxBoolean)retVal[i]).Value;
					((MxBoolean)ReturnValue[i]).Key = ((Valraria.Data.MxBoolean)retVal[i]).Key;
					((MxBoolean)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxBoolean)retVal[i]).OptionListDefined;
					((MxBoolean)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxBoolean)retVal[i]).OptionListExclusive;
					((MxBoolean)ReturnValue[i]).Mandatory = ((Valraria.Data.MxBoolean)retVal[i]).Mandatory;
					((MxBoolean)ReturnValue[i]).OptionListId = ((Valraria.Data.MxBoolean)retVal[i]).OptionListId;
					((MxBoolean)ReturnValue[i]).ResourceId = ((Valraria.Data.MxBoolean)retVal[i]).ResourceId;
					((MxBoolean)ReturnValue[i]).Modifiable = ((Valraria.Data.MxBoolean)retVal[i]).Modifiable;
					((MxBoolean)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxBoolean)retVal[i]).FieldLabel;
					((MxBoolean)ReturnValue[i]).FieldName = ((Valraria.Data.MxBoolean)retVal[i]).FieldName;
					((MxBoolean)ReturnValue[i]).Tag = ((Valraria.Data.MxBoolean)retVal[i]).Tag;
				}
				else if (retVal[i].GetType() == typeof(Valraria.Data.MxDouble))
				{
					// Doubles add DecimalPlaces and a minimum/maximum range to Value.
					ReturnValue[i] = new MxDouble();
				
					((MxDouble)ReturnValue[i]).DecimalPlaces = ((Valraria.Data.MxDouble)retVal[i]).DecimalPlaces;
					((MxDouble)ReturnValue[i]).MaximumValue = ((Valraria.Data.MxDouble)retVal[i]).MaximumValue;
					((MxDouble)ReturnValue[i]).MinimumValue = ((Valraria.Data.MxDouble)retVal[i]).MinimumValue;
					((MxDouble)ReturnValue[i]).Value = ((Valraria.Data.MxDouble)retVal[i]).Value;
					((MxDouble)ReturnValue[i]).Key = ((Valraria.Data.MxDouble)retVal[i]).Key;
					((MxDouble)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxDouble)retVal[i]).OptionListDefined;
					((MxDouble)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxDouble)retVal[i]).OptionListExclusive;
					((MxDouble)ReturnValue[i]).Mandatory = ((Valraria.Data.MxDouble)retVal[i]).Mandatory;
					((MxDouble)ReturnValue[i]).OptionListId = ((Valraria.Data.MxDouble)retVal[i]).OptionListId;
					((MxDouble)ReturnValue[i]).ResourceId = ((Valraria.Data.MxDouble)retVal[i]).ResourceId;
					((MxDouble)ReturnValue[i]).Modifiable = ((Valraria.Data.MxDouble)retVal[i]).Modifiable;
					((MxDouble)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxDouble)retVal[i]).FieldLabel;
					((MxDouble)ReturnValue[i]).FieldName = ((Valraria.Data.MxDouble)retVal[i]).FieldName;
					((MxDouble)ReturnValue[i]).Tag = ((Valraria.Data.MxDouble)retVal[i]).Tag;
				}
				else if (retVal[i].GetType() == typeof(Valraria.Data.MxDateTime))
				{
					// MxDateTimePattern is read from the type-level member
					// Valraria.Data.MxDateTime.MxDateTimePattern, not from the element, so every
					// date-time result in one response gets the same pattern.
					ReturnValue[i] = new MxDateTime();
					
					((MxDateTime)ReturnValue[i]).NullPossible = ((Valraria.Data.MxDateTime)retVal[i]).NullPossible;
					((MxDateTime)ReturnValue[i]).TimeValue = ((Valraria.Data.MxDateTime)retVal[i]).TimeValue;
					((MxDateTime)ReturnValue[i]).DateValue = ((Valraria.Data.MxDateTime)retVal[i]).DateValue;
					((MxDateTime)ReturnValue[i]).Value = ((Valraria.Data.MxDateTime)retVal[i]).Value;
					((MxDateTime)ReturnValue[i]).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
					((MxDateTime)ReturnValue[i]).Key = ((Valraria.Data.MxDateTime)retVal[i]).Key;
					((MxDateTime)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxDateTime)retVal[i]).OptionListDefined;
					((MxDateTime)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxDateTime)retVal[i]).OptionListExclusive;
					((MxDateTime)ReturnValue[i]).Mandatory = ((Valraria.Data.MxDateTime)retVal[i]).Mandatory;
					((MxDateTime)ReturnValue[i]).OptionListId = ((Valraria.Data.MxDateTime)retVal[i]).OptionListId;
					((MxDateTime)ReturnValue[i]).ResourceId = ((Valraria.Data.MxDateTime)retVal[i]).ResourceId;
					((MxDateTime)ReturnValue[i]).Modifiable = ((Valraria.Data.MxDateTime)retVal[i]).Modifiable;
					((MxDateTime)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxDateTime)retVal[i]).FieldLabel;
					((MxDateTime)ReturnValue[i]).FieldName = ((Valraria.Data.MxDateTime)retVal[i]).FieldName;
					((MxDateTime)ReturnValue[i]).Tag = ((Valraria.Data.MxDateTime)retVal[i]).Tag;
				}
				else if (retVal[i].GetType() == typeof(Valraria.Data.MxLong))
				{
					// Longs copy the value and the range, the same way as the integer branch.
					ReturnValue[i] = new MxLong();
				
					((MxLong)ReturnValue[i]).MaximumValue = ((Valraria.Data.MxLong)retVal[i]).MaximumValue;
					((MxLong)ReturnValue[i]).MinimumValue = ((Valraria.Data.MxLong)retVal[i]).MinimumValue;
					((MxLong)ReturnValue[i]).Value = ((Valraria.Data.MxLong)retVal[i]).Value;
					((MxLong)ReturnValue[i]).Key = ((Valraria.Data.MxLong)retVal[i]).Key;
					((MxLong)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxLong)retVal[i]).OptionListDefined;
					((MxLong)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxLong)retVal[i]).OptionListExclusive;
					((MxLong)ReturnValue[i]).Mandatory = ((Valraria.Data.MxLong)retVal[i]).Mandatory;
					((MxLong)ReturnValue[i]).OptionListId = ((Valraria.Data.MxLong)retVal[i]).OptionListId;
					((MxLong)ReturnValue[i]).ResourceId = ((Valraria.Data.MxLong)retVal[i]).ResourceId;
					((MxLong)ReturnValue[i]).Modifiable = ((Valraria.Data.MxLong)retVal[i]).Modifiable;
					((MxLong)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxLong)retVal[i]).FieldLabel;
					((MxLong)ReturnValue[i]).FieldName = ((Valraria.Data.MxLong)retVal[i]).FieldName;
					((MxLong)ReturnValue[i]).Tag = ((Valraria.Data.MxLong)retVal[i]).Tag;
				}
				else if (retVal[i].GetType() == typeof(Valraria.Data.MxTable))
				{
					// The Items array is sized to the source item count, and each Option is built
					// fresh and then filled.
					ReturnValue[i] = new MxTable();

					((MxTable)ReturnValue[i]).Items = new Option[((Valraria.Data.MxTable)retVal[i]).Items.Count];

					// Item j of the source maps to Items[j] of the result, so the option order is
					// kept.
					for (int j = 0; j < ((Valraria.Data.MxTable)retVal[i]).Items.Count; j++)
					{
						((MxTable)ReturnValue[i]).Items[j] = new Option();
						((MxTable)ReturnValue[i]).Items[j].Inactive = ((Valraria.Data.MxTable)retVal[i]).Items[j].Inactive;
						((MxTable)ReturnValue[i]).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)retVal[i]).Items[j].AlternateSortValue;
						((MxTable)ReturnValue[i]).Items[j].FieldValue = ((Valraria.Data.MxTable)retVal[i]).Items[j].FieldValue;
						((MxTable)ReturnValue[i]).Items[j].DisplayValue = ((Valraria.Data.MxTable)retVal[i]).Items[j].DisplayValue;
						((MxTable)ReturnValue[i]).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)retVal[i]).Items[j].InternalOptionListId;
						((MxTable)ReturnValue[i]).Items[j].OptionListId = ((Valraria.Data.MxTable)retVal[i]).Items[j].OptionListId;
						((MxTable)ReturnValue[i]).Items[j].Key = ((Valraria.Data.MxTable)retVal[i]).Items[j].Key;
					}

					((MxTable)ReturnValue[i]).Key = ((Valraria.Data.MxTable)retVal[i]).Key;
					((MxTable)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxTable)retVal[i]).OptionListDefined;
					((MxTable)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxTable)retVal[i]).OptionListExclusive;
					((MxTable)ReturnValue[i]).Mandatory = ((Valraria.Data.MxTable)retVal[i]).Mandatory;
					((MxTable)ReturnValue[i]).OptionListId = ((Valraria.Data.MxTable)retVal[i]).OptionListId;
					((MxTable)ReturnValue[i]).ResourceId = ((Valraria.Data.MxTable)retVal[i]).ResourceId;
					((MxTable)ReturnValue[i]).Modifiable = ((Valraria.Data.MxTable)retVal[i]).Modifiable;
					((MxTable)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxTable)retVal[i]).FieldLabel;
					((MxTable)ReturnValue[i]).FieldName = ((Valraria.Data.MxTable)retVal[i]).FieldName;
					((MxTable)ReturnValue[i]).Tag = ((Valraria.Data.MxTable)retVal[i]).Tag;
				}
				else
				{
					// Any other runtime type ends up here, including a subclass of one of the
					// types above. The result is a plain MxField with only the shared properties,
					// so type-specific data such as Value is not carried over.
					ReturnValue[i] = new MxField();
					ReturnValue[i].Key = retVal[i].Key;
					ReturnValue[i].OptionListDefined = retVal[i].OptionListDefined;
					ReturnValue[i].OptionListExclusive = retVal[i].OptionListExclusive;
					ReturnValue[i].Mandatory = retVal[i].Mandatory;
					ReturnValue[i].OptionListId = retVal[i].OptionListId;
					ReturnValue[i].ResourceId = retVal[i].ResourceId;
					ReturnValue[i].Modifiable = retVal[i].Modifiable;
					ReturnValue[i].FieldLabel = retVal[i].FieldLabel;
					ReturnValue[i].FieldName = retVal[i].FieldName;
					ReturnValue[i].Tag = retVal[i].Tag;
				}
			}
		}
		catch (Valraria.Data.MxException ex)
		{
			// The failure path; any partly built ReturnValue is still returned to the caller.
			bRetVal = false;
			
			// The error text comes only from the exception's ErrorDetail and ErrorMessage.
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		
		// The caller checks this flag first and reads errMsg only when it is false.
		return bRetVal;
	}
	#endregion

	#region UserAccessProxy
	/// <summary>
	/// Returns the privilege rights for userKey. It uses the same flow as
	/// DetailFieldAccessReadUdfList, but with a UserAccess object and a list of rights.
	/// </summary>
	[WebMethod]
	public bool UserAccessGetUserPrivilegeRights(String sLoginString,
		String userKey,
		ref Right[] ReturnValue,
		out ErrorMessage errMsg)
	{
		// Only the catch block sets this to false.
		bool bRetVal = true;
		// Null means success to the caller.
		errMsg = null;
		
		// Only MxException is turned into an error result.
		try
		{
			// Gets the shared master object that creates the UserAccess instance.
			Valraria.Data.AddressBookMaster loaAddressBookMaster = GetAddressBookMaster();
			Valraria.Data.UserAccess oUserAccess = loaAddressBookMaster.CreateUserAccess(sLoginString);
			// The flag is set before GetUserPrivilegeRights so it is in effect for that call.
			oUserAccess.PopulateFieldLabels = false;
			
			// The list is replaced into the array only after this call succeeds.
			RightList retVal = oUserAccess.GetUserPrivilegeRights(userKey);

			// A zero-length list gives an empty array, not null.
			ReturnValue = new Right[retVal.Count];
			
			// Positions are kept, so ReturnValue[i] corresponds to retVal[i].
			for (int i = 0; i < retVal.Count; i++)
			{
				// Null rights are kept as null at their index.
				if (retVal[i] == null)
				{
					ReturnValue[i] = null;
				}
				else if (retVal[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
				{
					// Chosen only when the runtime type is exactly SecurityPermissions. It copies
					// the four flags, Delete, Modify, Insert and Read, plus RightCode and Key.
					ReturnValue[i] = new SecurityPermissions();

					((SecurityPermissions)ReturnValue[i]).Delete = ((Valraria.Data.SecurityPermissions)retVal[i]).Delete;
					((SecurityPermissions)ReturnValue[i]).Modify = ((Valraria.Data.SecurityPermissions)retVal[i]).Modify;
					((SecurityPermissions)ReturnValue[i]).Insert = ((Valraria.Data.SecurityPermissions)retVal[i]).Insert;
					((SecurityPermissions)ReturnValue[i]).Read = ((Valraria.Data.SecurityPermissions)retVal[i]).Read;
					((SecurityPermissions)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPermissions)retVal[i]).RightCode;
					((SecurityPermissions)ReturnValue[i]).Key = ((Valraria.Data.SecurityPermissions)retVal[i]).Key;
				}
				else if (retVal[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
				{
					// The printing, role and privilege branches each copy only Access, RightCode
					// and Key.
					ReturnValue[i] = new SecurityPrinting();

					((SecurityPrinting)ReturnValue[i]).Access = ((Valraria.Data.SecurityPrinting)retVal[i]).Access;
					((SecurityPrinting)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPrinting)retVal[i]).RightCode;
					((SecurityPrinting)ReturnValue[i]).Key = ((Valraria.Data.SecurityPrinting)retVal[i]).Key;
				}
				else if (retVal[i].GetType() == typeof(Valraria.Data.SecurityRole))
				{
					// The role branch selects on the exact runtime type, the same way as the
					// branches above.
					ReturnValue[i] = new SecurityRole();

					((SecurityRole)ReturnValue[i]).Access = ((Valraria.Data.SecurityRole)retVal[i]).Access;
					((SecurityRole)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityRole)retVal[i]).RightCode;
					((SecurityRole)ReturnValue[i]).Key = ((Valraria.Data.SecurityRole)retVal[i]).Key;
				}
				else if (retVal[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
				{
					// The privilege branch copies the same three properties as the printing and
					// role branches.
					ReturnValue[i] = new SecurityPrivilege();

					((SecurityPrivilege)ReturnValue[i]).Access = ((Valraria.Data.SecurityPrivilege)retVal[i]).Access;
					((SecurityPrivilege)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPrivilege)retVal[i]).RightCode;
					((SecurityPrivilege)ReturnValue[i]).Key = ((Valraria.Data.SecurityPrivilege)retVal[i]).Key;
				}
				else
				{
					// Any other runtime type becomes a bare Right with only Key set, so RightCode
					// and any access data are not copied.
					ReturnValue[i] = new Right();
					ReturnValue[i].Key = retVal[i].Key;
				}
			}
		}
		catch (Valraria.Data.MxException ex)
		{
			// The failure result; ReturnValue may already hold a partly built array.
			bRetVal = false;
			
			// The error is built from the exception's two text properties.
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		
		// True only if no MxException was thrown.
		return bRetVal;
	}
	#endregion

	#region DetailFieldAccessProxy
	/// <summary>
	/// Deletes the key field list with the given key. It returns no data, so true only means that
	/// DeleteKeyFieldList threw no MxException.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessDeleteKeyFieldList(String sLoginString,
		String sKeyFieldListKey,
		out ErrorMessage errMsg)
	{
		// Set to false only in the catch block.
		bool bRetVal = true;
		// errMsg stays null on success.
		errMsg = null;
		
		// Only MxException is converted into an error result.
		try
		{
			// The access object is created from the master for this login.
			Valraria.Data.AddressBookMaster loaAddressBookMaster = GetAddressBookMaster();
			Valraria.Data.DetailFieldAccess oDetailFieldAccess = loaAddressBookMaster.CreateDetailFieldAccess(sLoginString);
			// The flag is set before the delete call.
			oDetailFieldAccess.PopulateFieldLabels = false;
			
			// The key is passed on unchanged.
			oDetailFieldAccess.DeleteKeyFieldList(sKeyFieldListKey);
		}
		catch (Valraria.Data.MxException ex)
		{
			// The deletion failed with an MxException.
			bRetVal = false;
			
			// The error message is copied from the exception.
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		
		// True means the call completed without an MxException.
		return bRetVal;
	}
	#endregion

	#region DetailFieldAccessProxy
	/// <summary>
	/// Passes two folder keys to UdfSetupCloneUserFolderContents in the same order they arrive:
	/// udfSetupFolderKey first, then udfSetupFolderToCloneKey. Swapping the arguments at either
	/// level would change which folder is the source and which is the target.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessUdfSetupCloneUserFolderContents(String sLoginString,
		String udfSetupFolderKey,
		String udfSetupFolderToCloneKey,
		out ErrorMessage errMsg)
	{
		// Starts as true; only the catch block changes it.
		bool bRetVal = true;
		// errMsg must be assigned because it is an out parameter.
		errMsg = null;
		
		// Only MxException is caught.
		try
		{
			// The access object is created for this login.
			Valraria.Data.AddressBookMaster loaAddressBookMaster = GetAddressBookMaster();
			Valraria.Data.DetailFieldAccess oDetailFieldAccess = loaAddressBookMaster.CreateDetailFieldAccess(sLoginString);
			// The flag is set before the clone call.
			oDetailFieldAccess.PopulateFieldLabels = false;
			
			// No result is returned from this call.
			oDetailFieldAccess.UdfSetupCloneUserFolderContents(udfSetupFolderKey, udfSetupFolderToCloneKey);
		}
		catch (Valraria.Data.MxException ex)
		{
			// The clone failed with an MxException.
			bRetVal = false;
			
			// The message is built from the exception.
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		
		// Reports success or failure as a boolean.
		return bRetVal;
	}
	#endregion

	#region MxSearchStringProxy
	/// <summary>
	/// Calls MakeEQ directly as a static method with the field name and search text. It takes no
	/// login string and creates no access object.
	/// </summary>
	[WebMethod]
	public bool MxSearchStringMakeEQ(String sFieldName,
		String sSearch,
		ref String ReturnValue,
		out ErrorMessage errMsg)
	{
		// Only the catch block clears this.
		bool bRetVal = true;
		// Null when the call succeeds.
		errMsg = null;
		
		// Any MxException from MakeEQ becomes an error result.
		try
		{
			// ReturnValue is assigned only if MakeEQ returns normally.
			ReturnValue = Valraria.Data.MxSearchString.MakeEQ(sFieldName, sSearch);
		}
		catch (Valraria.Data.MxException ex)
		{
			// On failure, ReturnValue keeps the value the caller passed in.
			bRetVal = false;
			
			// The error comes from the exception's detail and message.
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		
		// The caller reads ReturnValue only when this is true.
		return bRetVal;
	}
	#endregion

	#region ResourceAccessProxy
	/// <summary>
	/// Returns the user key that ResourceAccess reports for the logged-in login string.
	/// </summary>
	[WebMethod]
	public bool ResourceAccessGetLoggedInUserKey(String sLoginString,
		ref String ReturnValue,
		out ErrorMessage errMsg)
	{
		// Only the catch block sets this to false.
		bool bRetVal = true;
		// errMsg stays null on success.
		errMsg = null;
		
		// Only MxException is handled.
		try
		{
			// Uses the same master object as the other methods in this class.
			Valraria.Data.AddressBookMaster loaAddressBookMaster = GetAddressBookMaster();
			Valraria.Data.ResourceAccess oResourceAccess = loaAddressBookMaster.CreateResourceAccess(sLoginString);
			// The flag is set before GetLoggedInUserKey.
			oResourceAccess.PopulateFieldLabels = false;
			
			// ReturnValue is left untouched if this call throws.
			ReturnValue = oResourceAccess.GetLoggedInUserKey();
		}
		catch (Valraria.Data.MxException ex)
		{
			// The lookup failed with an MxException.
			bRetVal = false;
			
			// The error is copied from the exception.
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		
		// True when a key was read without an MxException.
		return bRetVal;
	}
	#endregion

}
