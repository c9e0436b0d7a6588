/*
 * Exposes, as a web method on the partial ValrariaWebServiceData class, a read of the UDF
 * definitions held in inactive folders, and turns each Valraria.Data result into the service's own
 * types of the same names. Data flows from the login string to a UdfAccess created by the address
 * book master, then through ReadInactiveFolders, then through a member-by-member copy into a new
 * array handed back in the ref parameter. Each entry is sorted by its exact runtime type: null,
 * KeyFieldDefinition, or any other definition. Its Field is then sorted as null, one of seven
 * known value types, or anything else. Nested Option arrays are rebuilt one element at a time. An
 * MxException becomes a false return plus an ErrorMessage.
 */
using System.Web.Services;

/// <summary>
/// <b>[Valraria Web Service Data]</b><br/><hr/>
/// This web service class abstracts the Valraria business logic into WebMethods.<br/><hr/>
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// This web method answers the UdfAccessReadInactiveFolders method call to the UdfAccess object.
	/// It returns the UDF definition array (not the actual UDF values) of all UDF fields that are in inactive UDF folders.
	/// </summary>
	/// <param name="sLoginString">Login string (of the user) to be used to create a new UdfAccess object.</param>
	/// <param name="ReturnValue">UDF definition array of all UDF fields that are in inactive UDF folders.</param>
	/// <param name="errMsg">Error message.</param>
	/// <returns>True if the access is successful. False if an error occurred.</returns>
	[WebMethod]
	public bool UdfAccessReadInactiveFolders(string sLoginString, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg)
	{
		// Starts as true and is cleared only in the MxException handler, so any path that finishes
		// the copy loop reports success; an exception of any other type leaves the method without
		// returning a value at all.
		bool success = true;
		// An out parameter must be assigned on every path before return; null here means the
		// caller receives no ErrorMessage when the call succeeds, and only the catch block
		// replaces it.
		errMsg = null;
		// Everything from obtaining the address book master to the last copied member runs inside
		// this try, so an MxException raised during creation, during the read or by any property
		// getter during the copy lands in the same handler.
		try
		{
			// The address book master is the factory for the access object below; how it is
			// obtained is left to GetAddressBookMaster, which is called once per request here.
			Valraria.Data.AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
			// The login string is passed straight through with no parsing or checking in this
			// method, so any validation of it happens inside CreateUdfAccess, and a rejection
			// there that surfaces as MxException becomes a false return.
			Valraria.Data.UdfAccess oUdfAccess = oAddressBookMaster.CreateUdfAccess(sLoginString);
			// Set on the new access object before ReadInactiveFolders, the only read made on it;
			// the FieldLabel members copied further down carry whatever value the read leaves with
			// this setting off.
			oUdfAccess.PopulateFieldLabels = false;
			// Returns the Valraria.Data list of definitions; everything after this converts that
			// list into the service-side types, and every access to the source objects below is a
			// read, so they are not modified here.
			Valraria.Data.UdfDefinitionList returnUdfDefinitions = oUdfAccess.ReadInactiveFolders();
			// The result array has one slot per source entry and keeps the source order, so index
			// i in the reply matches index i of the list; an empty list gives a zero-length array,
			// not null. Because ReturnValue is ref, it is replaced only from here on: an
			// MxException before this line leaves the caller's array as sent, and one during the
			// loop leaves this new array partly filled.
			ReturnValue = new UdfDefinition[returnUdfDefinitions.Count];
			// Each iteration writes slot i exactly once with a fresh object or null; nothing is
			// shared between slots, so two source entries that refer to one object still become
			// two separate copies in the reply.
			for (int i = 0; i < returnUdfDefinitions.Count; i++)
			{
				// Null entries are kept as null at the same index instead of being skipped, which
				// keeps positions aligned with the source; testing for null first also keeps the
				// GetType calls below from running on a null reference.
				if (returnUdfDefinitions[i] == null)
				{
					// The slot already holds null from the array allocation, so this assignment
					// only makes the null case explicit.
					ReturnValue[i] = null;
				}
				else if (returnUdfDefinitions[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
				{
					// The test uses GetType() == typeof(...), so only an exact
					// Valraria.Data.KeyFieldDefinition takes this branch; a type derived from it
					// falls to the generic branch and its KeyFieldSortValue is not copied. The new
					// service-side KeyFieldDefinition is stored in the UdfDefinition array. The
					// lines below copy KeyFieldSortValue and then the same members as the generic
					// branch, casting the source back to its base type to reach them.
					ReturnValue[i] = new KeyFieldDefinition();
					((KeyFieldDefinition)ReturnValue[i]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i]).KeyFieldSortValue;
					((KeyFieldDefinition)ReturnValue[i]).CodeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).CodeId;
					((KeyFieldDefinition)ReturnValue[i]).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).AnnuallyRecurringNoYear;
					((KeyFieldDefinition)ReturnValue[i]).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).AnnuallyRecurringWithYear;
					((KeyFieldDefinition)ReturnValue[i]).MaximumCharacters = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).MaximumCharacters;
					((KeyFieldDefinition)ReturnValue[i]).Encrypted = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Encrypted;
					((KeyFieldDefinition)ReturnValue[i]).AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).AlternateSortValue;
					((KeyFieldDefinition)ReturnValue[i]).UserClass = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).UserClass;
					((KeyFieldDefinition)ReturnValue[i]).UserInt = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).UserInt;
					((KeyFieldDefinition)ReturnValue[i]).Items = new Option[((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Items.Count];
					// Rebuilds the option list one Option at a time, copying seven members each,
					// so the reply holds its own Option objects; for a list of three options,
					// indexes 0, 1 and 2 are each created and filled in order. The bound re-reads
					// Count from the source on every pass, and the target array was sized from the
					// same Count, so both agree as long as the source list does not change during
					// the copy.
					for (int j = 0; j < ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Items.Count; j++)
					{
						((KeyFieldDefinition)ReturnValue[i]).Items[j] = new Option();
						((KeyFieldDefinition)ReturnValue[i]).Items[j].Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Items[j].Inactive;
						((KeyFieldDefinition)ReturnValue[i]).Items[j].AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Items[j].AlternateSortValue;
						((KeyFieldDefinition)ReturnValue[i]).Items[j].FieldValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Items[j].FieldValue;
						((KeyFieldDefinition)ReturnValue[i]).Items[j].DisplayValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Items[j].DisplayValue;
						((KeyFieldDefinition)ReturnValue[i]).Items[j].InternalOptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Items[j].InternalOptionListId;
						((KeyFieldDefinition)ReturnValue[i]).Items[j].OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Items[j].OptionListId;
						((KeyFieldDefinition)ReturnValue[i]).Items[j].Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Items[j].Key;
					}
					((KeyFieldDefinition)ReturnValue[i]).TypeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).TypeId;
					((KeyFieldDefinition)ReturnValue[i]).DataType = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).DataType;
					((KeyFieldDefinition)ReturnValue[i]).Owner = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Owner;
					((KeyFieldDefinition)ReturnValue[i]).Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Key;
					((KeyFieldDefinition)ReturnValue[i]).Folder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Folder;
					((KeyFieldDefinition)ReturnValue[i]).SingleSelect = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).SingleSelect;
					((KeyFieldDefinition)ReturnValue[i]).Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Inactive;
					((KeyFieldDefinition)ReturnValue[i]).InInactiveFolder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).InInactiveFolder;
					((KeyFieldDefinition)ReturnValue[i]).Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Mandatory;
					((KeyFieldDefinition)ReturnValue[i]).Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Modifiable;
					((KeyFieldDefinition)ReturnValue[i]).FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).FieldName;
					((KeyFieldDefinition)ReturnValue[i]).Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Tag;
					// The Field copy here follows the same exact-type dispatch as in the generic
					// branch. Null is kept as null. Each of the seven known value types is
					// recreated as its service-side counterpart and given its own members plus the
					// shared ones. Any other type gets only the shared members. Checking null
					// first keeps Field.GetType() from running on null.
					if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field == null)
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = null;
					}
					else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.GetType() == typeof(Valraria.Data.MxInteger))
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = new MxInteger();
						((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Value;
						((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).MaximumValue;
						((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).MinimumValue;
						((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Key;
						((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListDefined;
						((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListExclusive;
						((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Mandatory;
						((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListId;
						((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).ResourceId;
						((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Modifiable;
						((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).FieldLabel;
						((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).FieldName;
						((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Tag;
					}
					else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.GetType() == typeof(Valraria.Data.MxString))
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = new MxString();
						((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).MustBeUserOrGroupKey;
						((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).MustBeUserKey;
						((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).MaximumCharacters;
						((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).MinimumCharacters;
						((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Value;
						((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Key;
						((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListDefined;
						((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListExclusive;
						((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Mandatory;
						((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListId;
						((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).ResourceId;
						((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Modifiable;
						((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).FieldLabel;
						((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).FieldName;
						((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Tag;
					}
					else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.GetType() == typeof(Valraria.Data.MxBoolean))
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = new MxBoolean();
						((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Value;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Key;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListDefined;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListExclusive;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Mandatory;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListId;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).ResourceId;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Modifiable;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).FieldLabel;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).FieldName;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Tag;
					}
					else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.GetType() == typeof(Valraria.Data.MxDouble))
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = new MxDouble();
						((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).DecimalPlaces;
						((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).MaximumValue;
						((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).MinimumValue;
						((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Value;
						((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Key;
						((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListDefined;
						((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListExclusive;
						((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Mandatory;
						((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListId;
						((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).ResourceId;
						((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Modifiable;
						((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).FieldLabel;
						((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).FieldName;
						((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Tag;
					}
					else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.GetType() == typeof(Valraria.Data.MxDateTime))
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = new MxDateTime();
						((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).NullPossible;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).TimeValue;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).DateValue;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Value;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Key;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListDefined;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListExclusive;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Mandatory;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListId;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).ResourceId;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Modifiable;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).FieldLabel;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).FieldName;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Tag;
					}
					else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.GetType() == typeof(Valraria.Data.MxLong))
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = new MxLong();
						((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).MaximumValue;
						((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).MinimumValue;
						((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Value;
						((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Key;
						((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListDefined;
						((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListExclusive;
						((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Mandatory;
						((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListId;
						((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).ResourceId;
						((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Modifiable;
						((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).FieldLabel;
						((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).FieldName;
						((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Tag;
					}
					else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.GetType() == typeof(Valraria.Data.MxTable))
					{
						((KeyFieldDefinition)ReturnValue[i]).Field = new MxTable();
						((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Items.Count];
						// Table fields carry their own option list, separate from the definition's
						// Items copied earlier; it is rebuilt the same way, one new Option per
						// source entry, so a table with no entries yields a zero-length Items
						// array rather than null.
						for (int j = 0; j < ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Items.Count; j++)
						{
							((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j] = new Option();
							((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Items[j].Inactive;
							((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Items[j].AlternateSortValue;
							((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Items[j].FieldValue;
							((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Items[j].DisplayValue;
							((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Items[j].InternalOptionListId;
							((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Items[j].OptionListId;
							((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[j].Key = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Items[j].Key;
						}
						((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Key;
						((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListDefined;
						((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListExclusive;
						((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Mandatory;
						((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).OptionListId;
						((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).ResourceId;
						((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Modifiable;
						((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).FieldLabel;
						((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).FieldName;
						((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field).Tag;
					}
					else
					{
						((KeyFieldDefinition)ReturnValue[i]).Field.Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.Key;
						((KeyFieldDefinition)ReturnValue[i]).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.OptionListDefined;
						((KeyFieldDefinition)ReturnValue[i]).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.OptionListExclusive;
						((KeyFieldDefinition)ReturnValue[i]).Field.Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.Mandatory;
						((KeyFieldDefinition)ReturnValue[i]).Field.OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.OptionListId;
						((KeyFieldDefinition)ReturnValue[i]).Field.ResourceId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.ResourceId;
						((KeyFieldDefinition)ReturnValue[i]).Field.Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.Modifiable;
						((KeyFieldDefinition)ReturnValue[i]).Field.FieldLabel = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.FieldLabel;
						((KeyFieldDefinition)ReturnValue[i]).Field.FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.FieldName;
						((KeyFieldDefinition)ReturnValue[i]).Field.Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)returnUdfDefinitions[i])).Field.Tag;
					}
				}
				else
				{
					// Every entry that is neither null nor exactly a KeyFieldDefinition lands here
					// and is copied as a plain service-side UdfDefinition, including types derived
					// from the source definition classes, whose own extra members are not carried.
					// For example, a source list holding [KeyFieldDefinition, UdfDefinition, null]
					// yields [KeyFieldDefinition, UdfDefinition, null] in the reply.
					ReturnValue[i] = new UdfDefinition();
					// Scalar members are assigned one by one from the source, with no conversion
					// or defaulting in this method, so the reply mirrors the definition's state as
					// the read returned it.
					ReturnValue[i].CodeId = returnUdfDefinitions[i].CodeId;
					// AnnuallyRecurringNoYear and the next member, AnnuallyRecurringWithYear, are
					// two separate flags copied independently; this method does not reconcile them
					// with each other.
					ReturnValue[i].AnnuallyRecurringNoYear = returnUdfDefinitions[i].AnnuallyRecurringNoYear;
					ReturnValue[i].AnnuallyRecurringWithYear = returnUdfDefinitions[i].AnnuallyRecurringWithYear;
					// This definition-level MaximumCharacters is copied separately from the
					// MaximumCharacters that an MxString Field carries; the method keeps both as
					// read and does not make them agree.
					ReturnValue[i].MaximumCharacters = returnUdfDefinitions[i].MaximumCharacters;
					// Encrypted is passed on as a flag only; no encryption or decryption happens
					// in this method.
					ReturnValue[i].Encrypted = returnUdfDefinitions[i].Encrypted;
					ReturnValue[i].AlternateSortValue = returnUdfDefinitions[i].AlternateSortValue;
					ReturnValue[i].UserClass = returnUdfDefinitions[i].UserClass;
					ReturnValue[i].UserInt = returnUdfDefinitions[i].UserInt;
					// Items is read here without a null check, so every source definition that
					// reaches this branch needs a non-null list; its Count sizes the new array,
					// and an empty list gives a zero-length array.
					ReturnValue[i].Items = new Option[returnUdfDefinitions[i].Items.Count];
					// Same element-by-element rebuild as in the key-field branch; because each
					// Option is new, later changes by the caller touch only the reply.
					for (int j = 0; j < returnUdfDefinitions[i].Items.Count; j++)
					{
						// Each slot gets a fresh Option before its members are set; the array
						// allocated above starts with every slot null, so the member assignments
						// that follow depend on this line running first.
						ReturnValue[i].Items[j] = new Option();
						ReturnValue[i].Items[j].Inactive = returnUdfDefinitions[i].Items[j].Inactive;
						ReturnValue[i].Items[j].AlternateSortValue = returnUdfDefinitions[i].Items[j].AlternateSortValue;
						ReturnValue[i].Items[j].FieldValue = returnUdfDefinitions[i].Items[j].FieldValue;
						ReturnValue[i].Items[j].DisplayValue = returnUdfDefinitions[i].Items[j].DisplayValue;
						// InternalOptionListId and OptionListId are two distinct identifiers on
						// each option and are copied separately, neither derived from the other.
						ReturnValue[i].Items[j].InternalOptionListId = returnUdfDefinitions[i].Items[j].InternalOptionListId;
						ReturnValue[i].Items[j].OptionListId = returnUdfDefinitions[i].Items[j].OptionListId;
						ReturnValue[i].Items[j].Key = returnUdfDefinitions[i].Items[j].Key;
					}
					// TypeId and DataType are copied as two separate members; this method does not
					// check either of them against the runtime type of Field that is dispatched
					// below.
					ReturnValue[i].TypeId = returnUdfDefinitions[i].TypeId;
					ReturnValue[i].DataType = returnUdfDefinitions[i].DataType;
					ReturnValue[i].Owner = returnUdfDefinitions[i].Owner;
					// Key is copied at three levels in this method: on each Option, on the
					// definition and on its Field. Each one is taken from its own source object,
					// never from one another.
					ReturnValue[i].Key = returnUdfDefinitions[i].Key;
					ReturnValue[i].Folder = returnUdfDefinitions[i].Folder;
					ReturnValue[i].SingleSelect = returnUdfDefinitions[i].SingleSelect;
					// Inactive and the next member, InInactiveFolder, are separate flags; both are
					// copied as read, so a definition returned by ReadInactiveFolders carries
					// whatever InInactiveFolder value the source holds.
					ReturnValue[i].Inactive = returnUdfDefinitions[i].Inactive;
					ReturnValue[i].InInactiveFolder = returnUdfDefinitions[i].InInactiveFolder;
					// Mandatory and Modifiable exist both on the definition and on its Field; the
					// two levels are copied independently and may differ.
					ReturnValue[i].Mandatory = returnUdfDefinitions[i].Mandatory;
					ReturnValue[i].Modifiable = returnUdfDefinitions[i].Modifiable;
					// FieldName and Tag here belong to the definition; the Field object has its
					// own FieldName and Tag, which are copied from the source Field further down,
					// not from these.
					ReturnValue[i].FieldName = returnUdfDefinitions[i].FieldName;
					ReturnValue[i].Tag = returnUdfDefinitions[i].Tag;
					// Field is dispatched on its exact runtime type after every scalar member is
					// set; the exact-type tests exclude one another, so their order matters only
					// in that null must be tested before GetType is called.
					if (returnUdfDefinitions[i].Field == null)
					{
						// A missing field stays missing in the reply rather than being replaced by
						// an empty field object.
						ReturnValue[i].Field = null;
					}
					else if (returnUdfDefinitions[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
					{
						// Each known value type is rebuilt as a new service-side object of the
						// matching name and then filled through a cast, because Field is typed as
						// the base; the integer variant carries Value with its MinimumValue and
						// MaximumValue bounds plus the shared members.
						ReturnValue[i].Field = new MxInteger();
						((MxInteger)ReturnValue[i].Field).Value = ((Valraria.Data.MxInteger)returnUdfDefinitions[i].Field).Value;
						((MxInteger)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxInteger)returnUdfDefinitions[i].Field).MaximumValue;
						((MxInteger)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxInteger)returnUdfDefinitions[i].Field).MinimumValue;
						((MxInteger)ReturnValue[i].Field).Key = ((Valraria.Data.MxInteger)returnUdfDefinitions[i].Field).Key;
						((MxInteger)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxInteger)returnUdfDefinitions[i].Field).OptionListDefined;
						((MxInteger)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxInteger)returnUdfDefinitions[i].Field).OptionListExclusive;
						((MxInteger)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxInteger)returnUdfDefinitions[i].Field).Mandatory;
						((MxInteger)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxInteger)returnUdfDefinitions[i].Field).OptionListId;
						((MxInteger)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxInteger)returnUdfDefinitions[i].Field).ResourceId;
						((MxInteger)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxInteger)returnUdfDefinitions[i].Field).Modifiable;
						((MxInteger)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxInteger)returnUdfDefinitions[i].Field).FieldLabel;
						((MxInteger)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxInteger)returnUdfDefinitions[i].Field).FieldName;
						((MxInteger)ReturnValue[i].Field).Tag = ((Valraria.Data.MxInteger)returnUdfDefinitions[i].Field).Tag;
					}
					else if (returnUdfDefinitions[i].Field.GetType() == typeof(Valraria.Data.MxString))
					{
						// The string variant adds MustBeUserOrGroupKey, MustBeUserKey,
						// MinimumCharacters and MaximumCharacters to Value and the shared members;
						// they are copied as flags and limits, and Value is not checked against
						// them here.
						ReturnValue[i].Field = new MxString();
						((MxString)ReturnValue[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)returnUdfDefinitions[i].Field).MustBeUserOrGroupKey;
						((MxString)ReturnValue[i].Field).MustBeUserKey = ((Valraria.Data.MxString)returnUdfDefinitions[i].Field).MustBeUserKey;
						((MxString)ReturnValue[i].Field).MaximumCharacters = ((Valraria.Data.MxString)returnUdfDefinitions[i].Field).MaximumCharacters;
						((MxString)ReturnValue[i].Field).MinimumCharacters = ((Valraria.Data.MxString)returnUdfDefinitions[i].Field).MinimumCharacters;
						((MxString)ReturnValue[i].Field).Value = ((Valraria.Data.MxString)returnUdfDefinitions[i].Field).Value;
						((MxString)ReturnValue[i].Field).Key = ((Valraria.Data.MxString)returnUdfDefinitions[i].Field).Key;
						((MxString)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxString)returnUdfDefinitions[i].Field).OptionListDefined;
						((MxString)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxString)returnUdfDefinitions[i].Field).OptionListExclusive;
						((MxString)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxString)returnUdfDefinitions[i].Field).Mandatory;
						((MxString)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxString)returnUdfDefinitions[i].Field).OptionListId;
						((MxString)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxString)returnUdfDefinitions[i].Field).ResourceId;
						((MxString)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxString)returnUdfDefinitions[i].Field).Modifiable;
						((MxString)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxString)returnUdfDefinitions[i].Field).FieldLabel;
						((MxString)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxString)returnUdfDefinitions[i].Field).FieldName;
						((MxString)ReturnValue[i].Field).Tag = ((Valraria.Data.MxString)returnUdfDefinitions[i].Field).Tag;
					}
					else if (returnUdfDefinitions[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
					{
						// The boolean variant has no member of its own besides Value; everything
						// else copied is the set shared by all field types.
						ReturnValue[i].Field = new MxBoolean();
						((MxBoolean)ReturnValue[i].Field).Value = ((Valraria.Data.MxBoolean)returnUdfDefinitions[i].Field).Value;
						((MxBoolean)ReturnValue[i].Field).Key = ((Valraria.Data.MxBoolean)returnUdfDefinitions[i].Field).Key;
						((MxBoolean)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxBoolean)returnUdfDefinitions[i].Field).OptionListDefined;
						((MxBoolean)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxBoolean)returnUdfDefinitions[i].Field).OptionListExclusive;
						((MxBoolean)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxBoolean)returnUdfDefinitions[i].Field).Mandatory;
						((MxBoolean)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxBoolean)returnUdfDefinitions[i].Field).OptionListId;
						((MxBoolean)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxBoolean)returnUdfDefinitions[i].Field).ResourceId;
						((MxBoolean)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxBoolean)returnUdfDefinitions[i].Field).Modifiable;
						((MxBoolean)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxBoolean)returnUdfDefinitions[i].Field).FieldLabel;
						((MxBoolean)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxBoolean)returnUdfDefinitions[i].Field).FieldName;
						((MxBoolean)ReturnValue[i].Field).Tag = ((Valraria.Data.MxBoolean)returnUdfDefinitions[i].Field).Tag;
					}
					else if (returnUdfDefinitions[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
					{
						// The double variant also copies DecimalPlaces alongside its bounds; Value
						// is assigned as read and is not rounded to DecimalPlaces in this method.
						ReturnValue[i].Field = new MxDouble();
						((MxDouble)ReturnValue[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)returnUdfDefinitions[i].Field).DecimalPlaces;
						((MxDouble)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxDouble)returnUdfDefinitions[i].Field).MaximumValue;
						((MxDouble)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxDouble)returnUdfDefinitions[i].Field).MinimumValue;
						((MxDouble)ReturnValue[i].Field).Value = ((Valraria.Data.MxDouble)returnUdfDefinitions[i].Field).Value;
						((MxDouble)ReturnValue[i].Field).Key = ((Valraria.Data.MxDouble)returnUdfDefinitions[i].Field).Key;
						((MxDouble)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxDouble)returnUdfDefinitions[i].Field).OptionListDefined;
						((MxDouble)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxDouble)returnUdfDefinitions[i].Field).OptionListExclusive;
						((MxDouble)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxDouble)returnUdfDefinitions[i].Field).Mandatory;
						((MxDouble)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxDouble)returnUdfDefinitions[i].Field).OptionListId;
						((MxDouble)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxDouble)returnUdfDefinitions[i].Field).ResourceId;
						((MxDouble)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxDouble)returnUdfDefinitions[i].Field).Modifiable;
						((MxDouble)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxDouble)returnUdfDefinitions[i].Field).FieldLabel;
						((MxDouble)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxDouble)returnUdfDefinitions[i].Field).FieldName;
						((MxDouble)ReturnValue[i].Field).Tag = ((Valraria.Data.MxDouble)returnUdfDefinitions[i].Field).Tag;
					}
					else if (returnUdfDefinitions[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
					{
						// The date-time variant copies NullPossible, TimeValue, DateValue and
						// Value from the source instance. MxDateTimePattern comes from the static
						// member of the Valraria.Data type instead, so every returned date-time
						// field carries the same pattern, whatever the source instance holds.
						ReturnValue[i].Field = new MxDateTime();
						((MxDateTime)ReturnValue[i].Field).NullPossible = ((Valraria.Data.MxDateTime)returnUdfDefinitions[i].Field).NullPossible;
						((MxDateTime)ReturnValue[i].Field).TimeValue = ((Valraria.Data.MxDateTime)returnUdfDefinitions[i].Field).TimeValue;
						((MxDateTime)ReturnValue[i].Field).DateValue = ((Valraria.Data.MxDateTime)returnUdfDefinitions[i].Field).DateValue;
						((MxDateTime)ReturnValue[i].Field).Value = ((Valraria.Data.MxDateTime)returnUdfDefinitions[i].Field).Value;
						((MxDateTime)ReturnValue[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						((MxDateTime)ReturnValue[i].Field).Key = ((Valraria.Data.MxDateTime)returnUdfDefinitions[i].Field).Key;
						((MxDateTime)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxDateTime)returnUdfDefinitions[i].Field).OptionListDefined;
						((MxDateTime)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxDateTime)returnUdfDefinitions[i].Field).OptionListExclusive;
						((MxDateTime)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxDateTime)returnUdfDefinitions[i].Field).Mandatory;
						((MxDateTime)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxDateTime)returnUdfDefinitions[i].Field).OptionListId;
						((MxDateTime)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxDateTime)returnUdfDefinitions[i].Field).ResourceId;
						((MxDateTime)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxDateTime)returnUdfDefinitions[i].Field).Modifiable;
						((MxDateTime)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxDateTime)returnUdfDefinitions[i].Field).FieldLabel;
						((MxDateTime)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxDateTime)returnUdfDefinitions[i].Field).FieldName;
						((MxDateTime)ReturnValue[i].Field).Tag = ((Valraria.Data.MxDateTime)returnUdfDefinitions[i].Field).Tag;
					}
					else if (returnUdfDefinitions[i].Field.GetType() == typeof(Valraria.Data.MxLong))
					{
						// The long variant copies the same value and bound members as the integer
						// one, but as its own exact-type case, so an MxLong source always arrives
						// as an MxLong and never as an MxInteger.
						ReturnValue[i].Field = new MxLong();
						((MxLong)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxLong)returnUdfDefinitions[i].Field).MaximumValue;
						((MxLong)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxLong)returnUdfDefinitions[i].Field).MinimumValue;
						((MxLong)ReturnValue[i].Field).Value = ((Valraria.Data.MxLong)returnUdfDefinitions[i].Field).Value;
						((MxLong)ReturnValue[i].Field).Key = ((Valraria.Data.MxLong)returnUdfDefinitions[i].Field).Key;
						((MxLong)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxLong)returnUdfDefinitions[i].Field).OptionListDefined;
						((MxLong)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxLong)returnUdfDefinitions[i].Field).OptionListExclusive;
						((MxLong)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxLong)returnUdfDefinitions[i].Field).Mandatory;
						((MxLong)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxLong)returnUdfDefinitions[i].Field).OptionListId;
						((MxLong)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxLong)returnUdfDefinitions[i].Field).ResourceId;
						((MxLong)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxLong)returnUdfDefinitions[i].Field).Modifiable;
						((MxLong)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxLong)returnUdfDefinitions[i].Field).FieldLabel;
						((MxLong)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxLong)returnUdfDefinitions[i].Field).FieldName;
						((MxLong)ReturnValue[i].Field).Tag = ((Valraria.Data.MxLong)returnUdfDefinitions[i].Field).Tag;
					}
					else if (returnUdfDefinitions[i].Field.GetType() == typeof(Valraria.Data.MxTable))
					{
						// The table variant has no Value member; its content is its own Items list
						// of Option entries, rebuilt below before the shared members are copied.
						ReturnValue[i].Field = new MxTable();
						((MxTable)ReturnValue[i].Field).Items = new Option[((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).Items.Count];
						// Bounded by the source table's Items.Count, read on each pass; the target
						// array was sized from the same count, so for a table with four options j
						// runs from 0 to 3 and fills every slot.
						for (int j = 0; j < ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).Items.Count; j++)
						{
							((MxTable)ReturnValue[i].Field).Items[j] = new Option();
							((MxTable)ReturnValue[i].Field).Items[j].Inactive = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).Items[j].Inactive;
							((MxTable)ReturnValue[i].Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).Items[j].AlternateSortValue;
							((MxTable)ReturnValue[i].Field).Items[j].FieldValue = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).Items[j].FieldValue;
							((MxTable)ReturnValue[i].Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).Items[j].DisplayValue;
							((MxTable)ReturnValue[i].Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).Items[j].InternalOptionListId;
							((MxTable)ReturnValue[i].Field).Items[j].OptionListId = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).Items[j].OptionListId;
							((MxTable)ReturnValue[i].Field).Items[j].Key = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).Items[j].Key;
						}
						((MxTable)ReturnValue[i].Field).Key = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).Key;
						((MxTable)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).OptionListDefined;
						((MxTable)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).OptionListExclusive;
						((MxTable)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).Mandatory;
						((MxTable)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).OptionListId;
						((MxTable)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).ResourceId;
						((MxTable)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).Modifiable;
						((MxTable)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).FieldLabel;
						((MxTable)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).FieldName;
						((MxTable)ReturnValue[i].Field).Tag = ((Valraria.Data.MxTable)returnUdfDefinitions[i].Field).Tag;
					}
					else
					{
						// Reached for any non-null Field whose exact type is none of the seven
						// above, including types derived from them. Only the ten members shared by
						// all field types are copied, onto the Field of the definition created for
						// this slot. No service-side object of a specific field type is created in
						// this branch.
						ReturnValue[i].Field.Key = returnUdfDefinitions[i].Field.Key;
						ReturnValue[i].Field.OptionListDefined = returnUdfDefinitions[i].Field.OptionListDefined;
						ReturnValue[i].Field.OptionListExclusive = returnUdfDefinitions[i].Field.OptionListExclusive;
						ReturnValue[i].Field.Mandatory = returnUdfDefinitions[i].Field.Mandatory;
						ReturnValue[i].Field.OptionListId = returnUdfDefinitions[i].Field.OptionListId;
						ReturnValue[i].Field.ResourceId = returnUdfDefinitions[i].Field.ResourceId;
						ReturnValue[i].Field.Modifiable = returnUdfDefinitions[i].Field.Modifiable;
						ReturnValue[i].Field.FieldLabel = returnUdfDefinitions[i].Field.FieldLabel;
						// This is the Field's own FieldName, copied from the source Field, not
						// from the definition-level FieldName set earlier for the same entry.
						ReturnValue[i].Field.FieldName = returnUdfDefinitions[i].Field.FieldName;
						ReturnValue[i].Field.Tag = returnUdfDefinitions[i].Field.Tag;
					}
				}
			}
		}
		catch (Valraria.Data.MxException ex)
		{
			// Only MxException is caught; the result becomes false and the loop stops at the
			// failing entry, so ReturnValue keeps whatever had been assigned before the throw.
			success = false;
			// A new ErrorMessage is built only on this path, replacing the null set at the start,
			// so a non-null errMsg always goes together with a false return.
			errMsg = new ErrorMessage();
			// Detail and Message come from the exception's ErrorDetail and ErrorMessage members;
			// nothing else from the exception is passed back to the caller.
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		// A single return serves both outcomes: true with errMsg null after a full copy, or false
		// with errMsg set after an MxException. An exception of any other type leaves the method
		// before this line is reached.
		return success;
	}
}
