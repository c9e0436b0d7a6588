/*
 * Exposes a SOAP web method that reads the user-defined field definitions for key fields under a
 * parent key and returns them as an array of newly built result objects. The request goes through
 * an access object created from the caller's login string. Each entry of the returned list is then
 * copied, property by property, into a new object at the same index. An entry that is exactly
 * Valraria.Data.KeyFieldDefinition becomes a result KeyFieldDefinition that keeps its sort value,
 * and any other non-null entry becomes a plain UdfDefinition. A Field of one of seven recognised
 * types is rebuilt as a new object of the matching result type, and an MxException becomes a false
 * return with an ErrorMessage.
 */
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

	/// <summary>
	/// Returns true with errMsg null when the read and the copy complete, and false with errMsg
	/// filled when the Valraria.Data layer throws an MxException. ReturnValue is passed by ref, but
	/// the method never reads its incoming contents. On success it is replaced by a new array as
	/// long as the source list. On failure it keeps whatever it held at the moment of the throw:
	/// the caller's own array if the failure came before the allocation, or a new array filled only
	/// up to the failing index. Other exception types are not caught here and leave the method.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessReadUdfDefinitionListForKeyFields( string sLoginString, string sParentKey, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg )
	{
		// Starts as true, and only the MxException handler below sets it false. Any run that
		// finishes the loop therefore returns true, including a run over an empty list.
		bool blnReturn = true;
		// An out parameter has to be assigned on every path, so it is set before any call that
		// might throw. Null is what callers see on success, because only the catch block replaces
		// it with an ErrorMessage.
		errMsg = null;
		// The try block covers everything from getting the master object to the last copied
		// property. An MxException raised while creating the access object, while reading the
		// list, or by any Valraria.Data member read during the copy therefore ends in the same
		// false result with the same errMsg handling.
		try
		{
			// The master object is used only to create the access object on the next line and is
			// not referenced after that.
			Valraria.Data.AddressBookMaster ABMaster = GetAddressBookMaster();
			// One access object is created per call from the caller's login string, and both the
			// setting change and the read that follow use it. It is cast to Valraria.Data.MxAccess
			// so that PopulateFieldLabels can be switched off before the read, which puts the
			// setting in force when the list is produced. Moving the read above that assignment
			// would run it with whatever value the object starts with. FieldLabel values are still
			// copied below, exactly as the read returns them under this setting.
			Valraria.Data.DetailFieldAccess DetailFieldAccessObject = ABMaster.CreateDetailFieldAccess( sLoginString );
			((Valraria.Data.MxAccess)(DetailFieldAccessObject)).PopulateFieldLabels = false;
			// The same object is cast to Valraria.Data.UdfAccess to call
			// ReadUdfDefinitionListForKeyFields with sParentKey exactly as received. The method
			// does no checking of its own on the key, so an empty or unknown key leads to whatever
			// the read produces: a list, possibly empty, or an MxException that the handler below
			// turns into a false return.
			Valraria.Data.UdfDefinitionList UdfDefinitionListObject = ((Valraria.Data.UdfAccess)(DetailFieldAccessObject)).ReadUdfDefinitionListForKeyFields( sParentKey );
			// The result array is sized to the list's Count and filled in step with it, so entry j
			// of the source always lands at ReturnValue[j]. A Count of zero gives an empty array
			// and a true return. For example, a source list of three entries, one of them null,
			// yields a three-element array with a null in the matching slot.
			ReturnValue = new UdfDefinition[UdfDefinitionListObject.Count];
			// Each pass takes exactly one of three paths for its index: the null path, the exact
			// key-field path, or the plain-definition path that starts after the key-field block.
			// Each path ends in a continue or at the loop end, so no index is written twice.
			for ( int j=0 ; j < UdfDefinitionListObject.Count ; j++ )
			{
				// A null entry stays null at the same index instead of being skipped or compacted,
				// so positions in ReturnValue match positions in the source list. The test has to
				// come first because the GetType call in the next check would throw on a null
				// entry.
				if ( UdfDefinitionListObject[j] == null )
				{
					ReturnValue[j] = null;
					// Skipping to the next index here is what stops the type checks below from
					// running on a null entry.
					continue;
				}
				// The check is on the exact runtime type, not "is". Only an object whose type is
				// exactly Valraria.Data.KeyFieldDefinition takes this branch. Any subclass of it
				// falls through to the plain UdfDefinition copy below and loses KeyFieldSortValue.
				// This branch must stay before the generic one, because the generic copy would
				// also accept a key field and drop its sort value.
				if ( UdfDefinitionListObject[j].GetType() == typeof( Valraria.Data.KeyFieldDefinition ) )
				{
					// A new result KeyFieldDefinition goes into the array slot. Every later line
					// in this branch reaches it by casting ReturnValue[j] back to
					// KeyFieldDefinition, because the array's element type is UdfDefinition.
					// KeyFieldSortValue is read through the source's
					// Valraria.Data.KeyFieldDefinition type, and every other property through its
					// Valraria.Data.UdfDefinition view. The rest of this branch copies the same
					// properties, in the same order, as the plain path near the bottom of the
					// loop, so any change to what gets copied has to be made in both places.
					ReturnValue[j] = new KeyFieldDefinition();
					((KeyFieldDefinition)(ReturnValue[j])).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])).KeyFieldSortValue;
					((KeyFieldDefinition)(ReturnValue[j])).CodeId = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).CodeId;
					((KeyFieldDefinition)(ReturnValue[j])).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).AnnuallyRecurringNoYear;
					((KeyFieldDefinition)(ReturnValue[j])).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).AnnuallyRecurringWithYear;
					((KeyFieldDefinition)(ReturnValue[j])).MaximumCharacters = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).MaximumCharacters;
					((KeyFieldDefinition)(ReturnValue[j])).Encrypted = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Encrypted;
					((KeyFieldDefinition)(ReturnValue[j])).AlternateSortValue = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).AlternateSortValue;
					((KeyFieldDefinition)(ReturnValue[j])).UserClass = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).UserClass;
					((KeyFieldDefinition)(ReturnValue[j])).UserInt = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).UserInt;
					((KeyFieldDefinition)(ReturnValue[j])).Items = new Option[((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Items.Count];
					// Each option becomes a new Option at the same index, so the order is kept. An
					// Items collection with Count zero gives an empty array, not null. Key is read
					// through the source option's Valraria.Data.MxObject view, and the other six
					// option properties are read directly. For example, a definition with options
					// A and B yields Items of length 2, with A's values at [0] and B's at [1].
					for ( int k=0 ; k < ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Items.Count ; k++ )
					{
						((KeyFieldDefinition)(ReturnValue[j])).Items[k] = new Option();
						((KeyFieldDefinition)(ReturnValue[j])).Items[k].Inactive = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Items[k].Inactive;
						((KeyFieldDefinition)(ReturnValue[j])).Items[k].AlternateSortValue = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Items[k].AlternateSortValue;
						((KeyFieldDefinition)(ReturnValue[j])).Items[k].FieldValue = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Items[k].FieldValue;
						((KeyFieldDefinition)(ReturnValue[j])).Items[k].DisplayValue = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Items[k].DisplayValue;
						((KeyFieldDefinition)(ReturnValue[j])).Items[k].InternalOptionListId = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Items[k].InternalOptionListId;
						((KeyFieldDefinition)(ReturnValue[j])).Items[k].OptionListId = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Items[k].OptionListId;
						((KeyFieldDefinition)(ReturnValue[j])).Items[k].Key = ((Valraria.Data.MxObject)(((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Items[k])).Key;
					}
					((KeyFieldDefinition)(ReturnValue[j])).TypeId = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).TypeId;
					((KeyFieldDefinition)(ReturnValue[j])).DataType = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).DataType;
					((KeyFieldDefinition)(ReturnValue[j])).Owner = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Owner;
					((KeyFieldDefinition)(ReturnValue[j])).Key = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Key;
					((KeyFieldDefinition)(ReturnValue[j])).Folder = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Folder;
					((KeyFieldDefinition)(ReturnValue[j])).SingleSelect = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).SingleSelect;
					((KeyFieldDefinition)(ReturnValue[j])).Inactive = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Inactive;
					((KeyFieldDefinition)(ReturnValue[j])).InInactiveFolder = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).InInactiveFolder;
					((KeyFieldDefinition)(ReturnValue[j])).Mandatory = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Mandatory;
					((KeyFieldDefinition)(ReturnValue[j])).Modifiable = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Modifiable;
					((KeyFieldDefinition)(ReturnValue[j])).FieldName = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).FieldName;
					((KeyFieldDefinition)(ReturnValue[j])).Tag = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Tag;
					// This null test has to come before any GetType call on Field, which would
					// throw on null. A key field without a Field is returned with Field null and
					// with every definition-level property above already copied.
					if ( ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field == null )
					{
						((KeyFieldDefinition)(ReturnValue[j])).Field = null;
						// This continue moves on to the next list entry, not just out of this
						// inner block. That is correct here because all copying for this entry is
						// already done.
						continue;
					}
					// Field is tested against seven exact runtime types: MxInteger, MxString,
					// MxBoolean, MxDouble, MxDateTime, MxLong and MxTable. The comparison uses ==
					// on Type rather than is, so each test accepts only that exact class, not a
					// class derived from it. The tests are exact and exclude one another, so their
					// order does not decide which one matches. Each matching block creates a new
					// result field of the same name, copies its type-specific properties, and then
					// copies the ten common ones read through the Valraria.Data.MxField view.
					if ( ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.GetType() == typeof( Valraria.Data.MxInteger ) )
					{
						((KeyFieldDefinition)(ReturnValue[j])).Field = new MxInteger();
						((MxInteger)((KeyFieldDefinition)(ReturnValue[j])).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).Value;
						((MxInteger)((KeyFieldDefinition)(ReturnValue[j])).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).MaximumValue;
						((MxInteger)((KeyFieldDefinition)(ReturnValue[j])).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).MinimumValue;
						((MxInteger)((KeyFieldDefinition)(ReturnValue[j])).Field).Key = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Key;
						((MxInteger)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListDefined = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListDefined;
						((MxInteger)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListExclusive = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListExclusive;
						((MxInteger)((KeyFieldDefinition)(ReturnValue[j])).Field).Mandatory = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Mandatory;
						((MxInteger)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListId = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListId;
						((MxInteger)((KeyFieldDefinition)(ReturnValue[j])).Field).ResourceId = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).ResourceId;
						((MxInteger)((KeyFieldDefinition)(ReturnValue[j])).Field).Modifiable = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Modifiable;
						((MxInteger)((KeyFieldDefinition)(ReturnValue[j])).Field).FieldLabel = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).FieldLabel;
						((MxInteger)((KeyFieldDefinition)(ReturnValue[j])).Field).FieldName = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).FieldName;
						((MxInteger)((KeyFieldDefinition)(ReturnValue[j])).Field).Tag = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Tag;
						// Each type block ends with continue. That skips the remaining type tests
						// and the common-property assignments after the last block for an entry
						// that has already been copied in full.
						continue;
					}
					// For MxString, MustBeUserOrGroupKey, MustBeUserKey, MaximumCharacters,
					// MinimumCharacters and Value are copied before the common MxField properties.
					// This field-level MaximumCharacters is a separate value from the
					// definition-level MaximumCharacters copied earlier in the branch. Both go
					// into the result unchanged, and nothing here checks that they agree.
					if ( ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.GetType() == typeof( Valraria.Data.MxString ) )
					{
						((KeyFieldDefinition)(ReturnValue[j])).Field = new MxString();
						((MxString)((KeyFieldDefinition)(ReturnValue[j])).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).MustBeUserOrGroupKey;
						((MxString)((KeyFieldDefinition)(ReturnValue[j])).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).MustBeUserKey;
						((MxString)((KeyFieldDefinition)(ReturnValue[j])).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).MaximumCharacters;
						((MxString)((KeyFieldDefinition)(ReturnValue[j])).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).MinimumCharacters;
						((MxString)((KeyFieldDefinition)(ReturnValue[j])).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).Value;
						((MxString)((KeyFieldDefinition)(ReturnValue[j])).Field).Key = ((Valraria.Data.MxField)(((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Key;
						((MxString)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListDefined = ((Valraria.Data.MxField)(((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListDefined;
						((MxString)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListExclusive = ((Valraria.Data.MxField)(((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListExclusive;
						((MxString)((KeyFieldDefinition)(ReturnValue[j])).Field).Mandatory = ((Valraria.Data.MxField)(((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Mandatory;
						((MxString)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListId = ((Valraria.Data.MxField)(((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListId;
						((MxString)((KeyFieldDefinition)(ReturnValue[j])).Field).ResourceId = ((Valraria.Data.MxField)(((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).ResourceId;
						((MxString)((KeyFieldDefinition)(ReturnValue[j])).Field).Modifiable = ((Valraria.Data.MxField)(((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Modifiable;
						((MxString)((KeyFieldDefinition)(ReturnValue[j])).Field).FieldLabel = ((Valraria.Data.MxField)(((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).FieldLabel;
						((MxString)((KeyFieldDefinition)(ReturnValue[j])).Field).FieldName = ((Valraria.Data.MxField)(((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).FieldName;
						((MxString)((KeyFieldDefinition)(ReturnValue[j])).Field).Tag = ((Valraria.Data.MxField)(((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Tag;
						continue;
					}
					// MxBoolean carries only Value beyond the ten common MxField properties, which
					// makes this the shortest of the seven type blocks.
					if ( ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.GetType() == typeof( Valraria.Data.MxBoolean ) )
					{
						((KeyFieldDefinition)(ReturnValue[j])).Field = new MxBoolean();
						((MxBoolean)((KeyFieldDefinition)(ReturnValue[j])).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).Value;
						((MxBoolean)((KeyFieldDefinition)(ReturnValue[j])).Field).Key = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Key;
						((MxBoolean)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListDefined = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListDefined;
						((MxBoolean)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListExclusive = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListExclusive;
						((MxBoolean)((KeyFieldDefinition)(ReturnValue[j])).Field).Mandatory = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Mandatory;
						((MxBoolean)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListId = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListId;
						((MxBoolean)((KeyFieldDefinition)(ReturnValue[j])).Field).ResourceId = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).ResourceId;
						((MxBoolean)((KeyFieldDefinition)(ReturnValue[j])).Field).Modifiable = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Modifiable;
						((MxBoolean)((KeyFieldDefinition)(ReturnValue[j])).Field).FieldLabel = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).FieldLabel;
						((MxBoolean)((KeyFieldDefinition)(ReturnValue[j])).Field).FieldName = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).FieldName;
						((MxBoolean)((KeyFieldDefinition)(ReturnValue[j])).Field).Tag = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Tag;
						continue;
					}
					// For MxDouble, DecimalPlaces, MaximumValue, MinimumValue and Value are copied
					// exactly as read. Value is not rounded to DecimalPlaces or checked against
					// the limits. For example, a source with Value 3.14159 and DecimalPlaces 2
					// yields a result with Value 3.14159 and DecimalPlaces 2.
					if ( ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.GetType() == typeof( Valraria.Data.MxDouble ) )
					{
						((KeyFieldDefinition)(ReturnValue[j])).Field = new MxDouble();
						((MxDouble)((KeyFieldDefinition)(ReturnValue[j])).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).DecimalPlaces;
						((MxDouble)((KeyFieldDefinition)(ReturnValue[j])).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).MaximumValue;
						((MxDouble)((KeyFieldDefinition)(ReturnValue[j])).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).MinimumValue;
						((MxDouble)((KeyFieldDefinition)(ReturnValue[j])).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).Value;
						((MxDouble)((KeyFieldDefinition)(ReturnValue[j])).Field).Key = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Key;
						((MxDouble)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListDefined = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListDefined;
						((MxDouble)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListExclusive = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListExclusive;
						((MxDouble)((KeyFieldDefinition)(ReturnValue[j])).Field).Mandatory = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Mandatory;
						((MxDouble)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListId = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListId;
						((MxDouble)((KeyFieldDefinition)(ReturnValue[j])).Field).ResourceId = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).ResourceId;
						((MxDouble)((KeyFieldDefinition)(ReturnValue[j])).Field).Modifiable = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Modifiable;
						((MxDouble)((KeyFieldDefinition)(ReturnValue[j])).Field).FieldLabel = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).FieldLabel;
						((MxDouble)((KeyFieldDefinition)(ReturnValue[j])).Field).FieldName = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).FieldName;
						((MxDouble)((KeyFieldDefinition)(ReturnValue[j])).Field).Tag = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Tag;
						continue;
					}
					// MxDateTime is the only type that sets a property not taken from the source
					// field. MxDateTimePattern is read from Valraria.Data.MxDateTime through the
					// type name rather than the instance, so every date-time field returned by the
					// call gets the same pattern. NullPossible, TimeValue, DateValue and Value
					// come from this instance and are passed through side by side without being
					// reconciled.
					if ( ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.GetType() == typeof( Valraria.Data.MxDateTime ) )
					{
						((KeyFieldDefinition)(ReturnValue[j])).Field = new MxDateTime();
						((MxDateTime)((KeyFieldDefinition)(ReturnValue[j])).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).NullPossible;
						((MxDateTime)((KeyFieldDefinition)(ReturnValue[j])).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).TimeValue;
						((MxDateTime)((KeyFieldDefinition)(ReturnValue[j])).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).DateValue;
						((MxDateTime)((KeyFieldDefinition)(ReturnValue[j])).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).Value;
						((MxDateTime)((KeyFieldDefinition)(ReturnValue[j])).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						((MxDateTime)((KeyFieldDefinition)(ReturnValue[j])).Field).Key = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Key;
						((MxDateTime)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListDefined = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListDefined;
						((MxDateTime)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListExclusive = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListExclusive;
						((MxDateTime)((KeyFieldDefinition)(ReturnValue[j])).Field).Mandatory = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Mandatory;
						((MxDateTime)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListId = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListId;
						((MxDateTime)((KeyFieldDefinition)(ReturnValue[j])).Field).ResourceId = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).ResourceId;
						((MxDateTime)((KeyFieldDefinition)(ReturnValue[j])).Field).Modifiable = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Modifiable;
						((MxDateTime)((KeyFieldDefinition)(ReturnValue[j])).Field).FieldLabel = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).FieldLabel;
						((MxDateTime)((KeyFieldDefinition)(ReturnValue[j])).Field).FieldName = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).FieldName;
						((MxDateTime)((KeyFieldDefinition)(ReturnValue[j])).Field).Tag = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Tag;
						continue;
					}
					// MxLong has its own block, holding the same three numeric properties as
					// MxInteger: MaximumValue, MinimumValue and Value. The exact-type test never
					// treats MxLong and MxInteger as the same type, so a long field can only be
					// rebuilt here.
					if ( ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.GetType() == typeof( Valraria.Data.MxLong ) )
					{
						((KeyFieldDefinition)(ReturnValue[j])).Field = new MxLong();
						((MxLong)((KeyFieldDefinition)(ReturnValue[j])).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).MaximumValue;
						((MxLong)((KeyFieldDefinition)(ReturnValue[j])).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).MinimumValue;
						((MxLong)((KeyFieldDefinition)(ReturnValue[j])).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).Value;
						((MxLong)((KeyFieldDefinition)(ReturnValue[j])).Field).Key = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Key;
						((MxLong)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListDefined = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListDefined;
						((MxLong)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListExclusive = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListExclusive;
						((MxLong)((KeyFieldDefinition)(ReturnValue[j])).Field).Mandatory = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Mandatory;
						((MxLong)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListId = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListId;
						((MxLong)((KeyFieldDefinition)(ReturnValue[j])).Field).ResourceId = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).ResourceId;
						((MxLong)((KeyFieldDefinition)(ReturnValue[j])).Field).Modifiable = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Modifiable;
						((MxLong)((KeyFieldDefinition)(ReturnValue[j])).Field).FieldLabel = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).FieldLabel;
						((MxLong)((KeyFieldDefinition)(ReturnValue[j])).Field).FieldName = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).FieldName;
						((MxLong)((KeyFieldDefinition)(ReturnValue[j])).Field).Tag = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Tag;
						continue;
					}
					// MxTable carries its own option list, separate from the definition's Items
					// copied earlier in this branch. The table's options are copied into a new
					// Option array with the same seven per-option assignments, and then the ten
					// common MxField properties follow.
					if ( ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.GetType() == typeof( Valraria.Data.MxTable ) )
					{
						((KeyFieldDefinition)(ReturnValue[j])).Field = new MxTable();
						((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).Items.Count];
						// The loop reads Count from the source table on each pass. A table with no
						// options gets an empty Items array.
						for ( int k=0 ; k < ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).Items.Count ; k++ )
						{
							((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).Items[k] = new Option();
							((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).Items[k].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).Items[k].Inactive;
							((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).Items[k].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).Items[k].AlternateSortValue;
							((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).Items[k].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).Items[k].FieldValue;
							((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).Items[k].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).Items[k].DisplayValue;
							((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).Items[k].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).Items[k].InternalOptionListId;
							((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).Items[k].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).Items[k].OptionListId;
							((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).Items[k].Key = ((Valraria.Data.MxObject)(((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field).Items[k])).Key;
						}
						((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).Key = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Key;
						((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListDefined = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListDefined;
						((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListExclusive = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListExclusive;
						((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).Mandatory = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Mandatory;
						((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).OptionListId = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).OptionListId;
						((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).ResourceId = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).ResourceId;
						((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).Modifiable = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Modifiable;
						((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).FieldLabel = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).FieldLabel;
						((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).FieldName = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).FieldName;
						((MxTable)((KeyFieldDefinition)(ReturnValue[j])).Field).Tag = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field))).Tag;
						// Ends the MxTable case, the last of the seven type blocks, and moves on
						// to the next list entry.
						continue;
					}
					((KeyFieldDefinition)(ReturnValue[j])).Field.Key = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.Key;
					((KeyFieldDefinition)(ReturnValue[j])).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.OptionListDefined;
					((KeyFieldDefinition)(ReturnValue[j])).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.OptionListExclusive;
					((KeyFieldDefinition)(ReturnValue[j])).Field.Mandatory = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.Mandatory;
					((KeyFieldDefinition)(ReturnValue[j])).Field.OptionListId = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.OptionListId;
					((KeyFieldDefinition)(ReturnValue[j])).Field.ResourceId = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.ResourceId;
					((KeyFieldDefinition)(ReturnValue[j])).Field.Modifiable = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.Modifiable;
					((KeyFieldDefinition)(ReturnValue[j])).Field.FieldLabel = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.FieldLabel;
					((KeyFieldDefinition)(ReturnValue[j])).Field.FieldName = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.FieldName;
					((KeyFieldDefinition)(ReturnValue[j])).Field.Tag = ((Valraria.Data.UdfDefinition)(((Valraria.Data.KeyFieldDefinition)(UdfDefinitionListObject[j])))).Field.Tag;
					// Without this continue, control would fall into the plain path below, and
					// ReturnValue[j] would be replaced by a new UdfDefinition in place of the
					// KeyFieldDefinition just built.
					continue;
				}
				// Reached by every non-null entry that did not match the exact key-field test. The
				// source is read straight through the list indexer, with none of the casts used in
				// the key-field branch. The properties copied and their order match that branch,
				// without KeyFieldSortValue.
				ReturnValue[j] = new UdfDefinition();
				ReturnValue[j].CodeId = UdfDefinitionListObject[j].CodeId;
				ReturnValue[j].AnnuallyRecurringNoYear = UdfDefinitionListObject[j].AnnuallyRecurringNoYear;
				ReturnValue[j].AnnuallyRecurringWithYear = UdfDefinitionListObject[j].AnnuallyRecurringWithYear;
				// This definition-level MaximumCharacters is separate from the one an MxString
				// Field carries. Each is copied from its own source object, and no check ties the
				// two together.
				ReturnValue[j].MaximumCharacters = UdfDefinitionListObject[j].MaximumCharacters;
				// Encrypted is copied only as a flag. Nothing in this method encrypts or decrypts
				// a value, and Field values below are copied exactly as the read returned them.
				ReturnValue[j].Encrypted = UdfDefinitionListObject[j].Encrypted;
				ReturnValue[j].AlternateSortValue = UdfDefinitionListObject[j].AlternateSortValue;
				ReturnValue[j].UserClass = UdfDefinitionListObject[j].UserClass;
				ReturnValue[j].UserInt = UdfDefinitionListObject[j].UserInt;
				// Items is allocated at the source count before the loop fills it. A definition
				// with no options therefore returns an empty array rather than null, and the array
				// length always equals the source count.
				ReturnValue[j].Items = new Option[UdfDefinitionListObject[j].Items.Count];
				// This is the same per-option copy as in the key-field branch. Each index gets a
				// new Option, the order is kept, and Key is taken through the MxObject view.
				for ( int k=0 ; k < UdfDefinitionListObject[j].Items.Count ; k++ )
				{
					ReturnValue[j].Items[k] = new Option();
					ReturnValue[j].Items[k].Inactive = UdfDefinitionListObject[j].Items[k].Inactive;
					ReturnValue[j].Items[k].AlternateSortValue = UdfDefinitionListObject[j].Items[k].AlternateSortValue;
					ReturnValue[j].Items[k].FieldValue = UdfDefinitionListObject[j].Items[k].FieldValue;
					ReturnValue[j].Items[k].DisplayValue = UdfDefinitionListObject[j].Items[k].DisplayValue;
					ReturnValue[j].Items[k].InternalOptionListId = UdfDefinitionListObject[j].Items[k].InternalOptionListId;
					ReturnValue[j].Items[k].OptionListId = UdfDefinitionListObject[j].Items[k].OptionListId;
					// Key is the only option property read through a cast to
					// Valraria.Data.MxObject. The six properties above are read directly from the
					// option.
					ReturnValue[j].Items[k].Key = ((Valraria.Data.MxObject)(UdfDefinitionListObject[j].Items[k])).Key;
				}
				ReturnValue[j].TypeId = UdfDefinitionListObject[j].TypeId;
				ReturnValue[j].DataType = UdfDefinitionListObject[j].DataType;
				ReturnValue[j].Owner = UdfDefinitionListObject[j].Owner;
				// The definition's Key is one of three separate keys the copy carries, along with
				// each option's Key and the Field's Key. Each is read from its own source object.
				ReturnValue[j].Key = UdfDefinitionListObject[j].Key;
				ReturnValue[j].Folder = UdfDefinitionListObject[j].Folder;
				ReturnValue[j].SingleSelect = UdfDefinitionListObject[j].SingleSelect;
				// Inactive and InInactiveFolder are copied as two independent values. Neither is
				// worked out from Folder in this method.
				ReturnValue[j].Inactive = UdfDefinitionListObject[j].Inactive;
				ReturnValue[j].InInactiveFolder = UdfDefinitionListObject[j].InInactiveFolder;
				// The definition's Mandatory and Modifiable are copied here, and the Field's own
				// Mandatory and Modifiable are copied separately from the Field below. Each level
				// keeps its own value, so a definition and its Field can disagree in the result
				// exactly as they did in the source.
				ReturnValue[j].Mandatory = UdfDefinitionListObject[j].Mandatory;
				ReturnValue[j].Modifiable = UdfDefinitionListObject[j].Modifiable;
				ReturnValue[j].FieldName = UdfDefinitionListObject[j].FieldName;
				ReturnValue[j].Tag = UdfDefinitionListObject[j].Tag;
				// This is the same null guard as in the key-field branch, and it has to precede
				// the GetType calls below. A definition without a Field is returned with Field
				// null and every other property filled.
				if ( UdfDefinitionListObject[j].Field == null )
				{
					ReturnValue[j].Field = null;
					// Moves on to the next list entry, since there is no Field to rebuild.
					continue;
				}
				// The seven exact-type blocks below correspond one for one to those in the
				// key-field branch and copy the same properties in the same order. The only
				// difference is how the source is reached: through
				// UdfDefinitionListObject[j].Field, without the KeyFieldDefinition and
				// UdfDefinition casts.
				if ( UdfDefinitionListObject[j].Field.GetType() == typeof( Valraria.Data.MxInteger ) )
				{
					// The new MxInteger is stored in Field first, and each following line reaches
					// it through a cast of Field back to MxInteger. For a source with MinimumValue
					// 1, MaximumValue 10 and Value 5, the result carries 1, 10 and 5 unchanged. No
					// range check is applied here.
					ReturnValue[j].Field = new MxInteger();
					((MxInteger)ReturnValue[j].Field).Value = ((Valraria.Data.MxInteger)UdfDefinitionListObject[j].Field).Value;
					((MxInteger)ReturnValue[j].Field).MaximumValue = ((Valraria.Data.MxInteger)UdfDefinitionListObject[j].Field).MaximumValue;
					((MxInteger)ReturnValue[j].Field).MinimumValue = ((Valraria.Data.MxInteger)UdfDefinitionListObject[j].Field).MinimumValue;
					((MxInteger)ReturnValue[j].Field).Key = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)(UdfDefinitionListObject[j].Field)))).Key;
					((MxInteger)ReturnValue[j].Field).OptionListDefined = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)(UdfDefinitionListObject[j].Field)))).OptionListDefined;
					((MxInteger)ReturnValue[j].Field).OptionListExclusive = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)(UdfDefinitionListObject[j].Field)))).OptionListExclusive;
					((MxInteger)ReturnValue[j].Field).Mandatory = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)(UdfDefinitionListObject[j].Field)))).Mandatory;
					((MxInteger)ReturnValue[j].Field).OptionListId = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)(UdfDefinitionListObject[j].Field)))).OptionListId;
					((MxInteger)ReturnValue[j].Field).ResourceId = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)(UdfDefinitionListObject[j].Field)))).ResourceId;
					((MxInteger)ReturnValue[j].Field).Modifiable = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)(UdfDefinitionListObject[j].Field)))).Modifiable;
					((MxInteger)ReturnValue[j].Field).FieldLabel = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)(UdfDefinitionListObject[j].Field)))).FieldLabel;
					((MxInteger)ReturnValue[j].Field).FieldName = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)(UdfDefinitionListObject[j].Field)))).FieldName;
					((MxInteger)ReturnValue[j].Field).Tag = ((Valraria.Data.MxField)(((Valraria.Data.MxInteger)(UdfDefinitionListObject[j].Field)))).Tag;
					// Leaves this entry once the integer field is complete, so no other type test
					// runs for it.
					continue;
				}
				if ( UdfDefinitionListObject[j].Field.GetType() == typeof( Valraria.Data.MxString ) )
				{
					// For a string field, Value and the character limits pass through as they are.
					// For example, MinimumCharacters 0, MaximumCharacters 50 and a 12-character
					// Value come out as 0, 50 and the same 12 characters. Value's length is not
					// compared with the limits here.
					ReturnValue[j].Field = new MxString();
					((MxString)ReturnValue[j].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)UdfDefinitionListObject[j].Field).MustBeUserOrGroupKey;
					((MxString)ReturnValue[j].Field).MustBeUserKey = ((Valraria.Data.MxString)UdfDefinitionListObject[j].Field).MustBeUserKey;
					((MxString)ReturnValue[j].Field).MaximumCharacters = ((Valraria.Data.MxString)UdfDefinitionListObject[j].Field).MaximumCharacters;
					((MxString)ReturnValue[j].Field).MinimumCharacters = ((Valraria.Data.MxString)UdfDefinitionListObject[j].Field).MinimumCharacters;
					((MxString)ReturnValue[j].Field).Value = ((Valraria.Data.MxString)UdfDefinitionListObject[j].Field).Value;
					((MxString)ReturnValue[j].Field).Key = ((Valraria.Data.MxField)(((Valraria.Data.MxString)(UdfDefinitionListObject[j].Field)))).Key;
					((MxString)ReturnValue[j].Field).OptionListDefined = ((Valraria.Data.MxField)(((Valraria.Data.MxString)(UdfDefinitionListObject[j].Field)))).OptionListDefined;
					((MxString)ReturnValue[j].Field).OptionListExclusive = ((Valraria.Data.MxField)(((Valraria.Data.MxString)(UdfDefinitionListObject[j].Field)))).OptionListExclusive;
					((MxString)ReturnValue[j].Field).Mandatory = ((Valraria.Data.MxField)(((Valraria.Data.MxString)(UdfDefinitionListObject[j].Field)))).Mandatory;
					((MxString)ReturnValue[j].Field).OptionListId = ((Valraria.Data.MxField)(((Valraria.Data.MxString)(UdfDefinitionListObject[j].Field)))).OptionListId;
					((MxString)ReturnValue[j].Field).ResourceId = ((Valraria.Data.MxField)(((Valraria.Data.MxString)(UdfDefinitionListObject[j].Field)))).ResourceId;
					((MxString)ReturnValue[j].Field).Modifiable = ((Valraria.Data.MxField)(((Valraria.Data.MxString)(UdfDefinitionListObject[j].Field)))).Modifiable;
					((MxString)ReturnValue[j].Field).FieldLabel = ((Valraria.Data.MxField)(((Valraria.Data.MxString)(UdfDefinitionListObject[j].Field)))).FieldLabel;
					((MxString)ReturnValue[j].Field).FieldName = ((Valraria.Data.MxField)(((Valraria.Data.MxString)(UdfDefinitionListObject[j].Field)))).FieldName;
					((MxString)ReturnValue[j].Field).Tag = ((Valraria.Data.MxField)(((Valraria.Data.MxString)(UdfDefinitionListObject[j].Field)))).Tag;
					continue;
				}
				if ( UdfDefinitionListObject[j].Field.GetType() == typeof( Valraria.Data.MxBoolean ) )
				{
					// For MxBoolean, only Value is copied beyond the ten common MxField
					// properties: Key, OptionListDefined, OptionListExclusive, Mandatory,
					// OptionListId, ResourceId, Modifiable, FieldLabel, FieldName and Tag.
					ReturnValue[j].Field = new MxBoolean();
					((MxBoolean)ReturnValue[j].Field).Value = ((Valraria.Data.MxBoolean)UdfDefinitionListObject[j].Field).Value;
					((MxBoolean)ReturnValue[j].Field).Key = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)(UdfDefinitionListObject[j].Field)))).Key;
					((MxBoolean)ReturnValue[j].Field).OptionListDefined = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)(UdfDefinitionListObject[j].Field)))).OptionListDefined;
					((MxBoolean)ReturnValue[j].Field).OptionListExclusive = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)(UdfDefinitionListObject[j].Field)))).OptionListExclusive;
					((MxBoolean)ReturnValue[j].Field).Mandatory = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)(UdfDefinitionListObject[j].Field)))).Mandatory;
					((MxBoolean)ReturnValue[j].Field).OptionListId = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)(UdfDefinitionListObject[j].Field)))).OptionListId;
					((MxBoolean)ReturnValue[j].Field).ResourceId = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)(UdfDefinitionListObject[j].Field)))).ResourceId;
					((MxBoolean)ReturnValue[j].Field).Modifiable = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)(UdfDefinitionListObject[j].Field)))).Modifiable;
					((MxBoolean)ReturnValue[j].Field).FieldLabel = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)(UdfDefinitionListObject[j].Field)))).FieldLabel;
					((MxBoolean)ReturnValue[j].Field).FieldName = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)(UdfDefinitionListObject[j].Field)))).FieldName;
					((MxBoolean)ReturnValue[j].Field).Tag = ((Valraria.Data.MxField)(((Valraria.Data.MxBoolean)(UdfDefinitionListObject[j].Field)))).Tag;
					continue;
				}
				if ( UdfDefinitionListObject[j].Field.GetType() == typeof( Valraria.Data.MxDouble ) )
				{
					// Copies the same four MxDouble properties as the key-field branch, with no
					// rounding to DecimalPlaces and no check against the minimum or maximum.
					ReturnValue[j].Field = new MxDouble();
					((MxDouble)ReturnValue[j].Field).DecimalPlaces = ((Valraria.Data.MxDouble)UdfDefinitionListObject[j].Field).DecimalPlaces;
					((MxDouble)ReturnValue[j].Field).MaximumValue = ((Valraria.Data.MxDouble)UdfDefinitionListObject[j].Field).MaximumValue;
					((MxDouble)ReturnValue[j].Field).MinimumValue = ((Valraria.Data.MxDouble)UdfDefinitionListObject[j].Field).MinimumValue;
					((MxDouble)ReturnValue[j].Field).Value = ((Valraria.Data.MxDouble)UdfDefinitionListObject[j].Field).Value;
					((MxDouble)ReturnValue[j].Field).Key = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)(UdfDefinitionListObject[j].Field)))).Key;
					((MxDouble)ReturnValue[j].Field).OptionListDefined = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)(UdfDefinitionListObject[j].Field)))).OptionListDefined;
					((MxDouble)ReturnValue[j].Field).OptionListExclusive = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)(UdfDefinitionListObject[j].Field)))).OptionListExclusive;
					((MxDouble)ReturnValue[j].Field).Mandatory = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)(UdfDefinitionListObject[j].Field)))).Mandatory;
					((MxDouble)ReturnValue[j].Field).OptionListId = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)(UdfDefinitionListObject[j].Field)))).OptionListId;
					((MxDouble)ReturnValue[j].Field).ResourceId = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)(UdfDefinitionListObject[j].Field)))).ResourceId;
					((MxDouble)ReturnValue[j].Field).Modifiable = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)(UdfDefinitionListObject[j].Field)))).Modifiable;
					((MxDouble)ReturnValue[j].Field).FieldLabel = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)(UdfDefinitionListObject[j].Field)))).FieldLabel;
					((MxDouble)ReturnValue[j].Field).FieldName = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)(UdfDefinitionListObject[j].Field)))).FieldName;
					((MxDouble)ReturnValue[j].Field).Tag = ((Valraria.Data.MxField)(((Valraria.Data.MxDouble)(UdfDefinitionListObject[j].Field)))).Tag;
					continue;
				}
				if ( UdfDefinitionListObject[j].Field.GetType() == typeof( Valraria.Data.MxDateTime ) )
				{
					// As in the key-field branch, MxDateTimePattern comes from the member on the
					// Valraria.Data.MxDateTime type, not from this field. NullPossible, DateValue,
					// TimeValue and Value come from the source instance.
					ReturnValue[j].Field = new MxDateTime();
					((MxDateTime)ReturnValue[j].Field).NullPossible = ((Valraria.Data.MxDateTime)UdfDefinitionListObject[j].Field).NullPossible;
					((MxDateTime)ReturnValue[j].Field).TimeValue = ((Valraria.Data.MxDateTime)UdfDefinitionListObject[j].Field).TimeValue;
					((MxDateTime)ReturnValue[j].Field).DateValue = ((Valraria.Data.MxDateTime)UdfDefinitionListObject[j].Field).DateValue;
					((MxDateTime)ReturnValue[j].Field).Value = ((Valraria.Data.MxDateTime)UdfDefinitionListObject[j].Field).Value;
					((MxDateTime)ReturnValue[j].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
					((MxDateTime)ReturnValue[j].Field).Key = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)(UdfDefinitionListObject[j].Field)))).Key;
					((MxDateTime)ReturnValue[j].Field).OptionListDefined = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)(UdfDefinitionListObject[j].Field)))).OptionListDefined;
					((MxDateTime)ReturnValue[j].Field).OptionListExclusive = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)(UdfDefinitionListObject[j].Field)))).OptionListExclusive;
					((MxDateTime)ReturnValue[j].Field).Mandatory = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)(UdfDefinitionListObject[j].Field)))).Mandatory;
					((MxDateTime)ReturnValue[j].Field).OptionListId = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)(UdfDefinitionListObject[j].Field)))).OptionListId;
					((MxDateTime)ReturnValue[j].Field).ResourceId = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)(UdfDefinitionListObject[j].Field)))).ResourceId;
					((MxDateTime)ReturnValue[j].Field).Modifiable = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)(UdfDefinitionListObject[j].Field)))).Modifiable;
					((MxDateTime)ReturnValue[j].Field).FieldLabel = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)(UdfDefinitionListObject[j].Field)))).FieldLabel;
					((MxDateTime)ReturnValue[j].Field).FieldName = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)(UdfDefinitionListObject[j].Field)))).FieldName;
					((MxDateTime)ReturnValue[j].Field).Tag = ((Valraria.Data.MxField)(((Valraria.Data.MxDateTime)(UdfDefinitionListObject[j].Field)))).Tag;
					continue;
				}
				if ( UdfDefinitionListObject[j].Field.GetType() == typeof( Valraria.Data.MxLong ) )
				{
					// MxLong copies MaximumValue, MinimumValue and Value before the common
					// properties, with no range check applied to Value.
					ReturnValue[j].Field = new MxLong();
					((MxLong)ReturnValue[j].Field).MaximumValue = ((Valraria.Data.MxLong)UdfDefinitionListObject[j].Field).MaximumValue;
					((MxLong)ReturnValue[j].Field).MinimumValue = ((Valraria.Data.MxLong)UdfDefinitionListObject[j].Field).MinimumValue;
					((MxLong)ReturnValue[j].Field).Value = ((Valraria.Data.MxLong)UdfDefinitionListObject[j].Field).Value;
					((MxLong)ReturnValue[j].Field).Key = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)(UdfDefinitionListObject[j].Field)))).Key;
					((MxLong)ReturnValue[j].Field).OptionListDefined = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)(UdfDefinitionListObject[j].Field)))).OptionListDefined;
					((MxLong)ReturnValue[j].Field).OptionListExclusive = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)(UdfDefinitionListObject[j].Field)))).OptionListExclusive;
					((MxLong)ReturnValue[j].Field).Mandatory = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)(UdfDefinitionListObject[j].Field)))).Mandatory;
					((MxLong)ReturnValue[j].Field).OptionListId = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)(UdfDefinitionListObject[j].Field)))).OptionListId;
					((MxLong)ReturnValue[j].Field).ResourceId = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)(UdfDefinitionListObject[j].Field)))).ResourceId;
					((MxLong)ReturnValue[j].Field).Modifiable = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)(UdfDefinitionListObject[j].Field)))).Modifiable;
					((MxLong)ReturnValue[j].Field).FieldLabel = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)(UdfDefinitionListObject[j].Field)))).FieldLabel;
					((MxLong)ReturnValue[j].Field).FieldName = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)(UdfDefinitionListObject[j].Field)))).FieldName;
					((MxLong)ReturnValue[j].Field).Tag = ((Valraria.Data.MxField)(((Valraria.Data.MxLong)(UdfDefinitionListObject[j].Field)))).Tag;
					continue;
				}
				if ( UdfDefinitionListObject[j].Field.GetType() == typeof( Valraria.Data.MxTable ) )
				{
					// The table's options are copied in order into a new array of new Option
					// objects before the table's common properties are set. An empty source table
					// gives an empty array.
					ReturnValue[j].Field = new MxTable();
					((MxTable)ReturnValue[j].Field).Items = new Option[((Valraria.Data.MxTable)UdfDefinitionListObject[j].Field).Items.Count];
					// Count is read from the source table on each pass, so the result table's
					// Items length matches it exactly.
					for ( int k=0 ; k < ((Valraria.Data.MxTable)UdfDefinitionListObject[j].Field).Items.Count ; k++ )
					{
						((MxTable)ReturnValue[j].Field).Items[k] = new Option();
						((MxTable)ReturnValue[j].Field).Items[k].Inactive = ((Valraria.Data.MxTable)UdfDefinitionListObject[j].Field).Items[k].Inactive;
						((MxTable)ReturnValue[j].Field).Items[k].AlternateSortValue = ((Valraria.Data.MxTable)UdfDefinitionListObject[j].Field).Items[k].AlternateSortValue;
						((MxTable)ReturnValue[j].Field).Items[k].FieldValue = ((Valraria.Data.MxTable)UdfDefinitionListObject[j].Field).Items[k].FieldValue;
						((MxTable)ReturnValue[j].Field).Items[k].DisplayValue = ((Valraria.Data.MxTable)UdfDefinitionListObject[j].Field).Items[k].DisplayValue;
						((MxTable)ReturnValue[j].Field).Items[k].InternalOptionListId = ((Valraria.Data.MxTable)UdfDefinitionListObject[j].Field).Items[k].InternalOptionListId;
						((MxTable)ReturnValue[j].Field).Items[k].OptionListId = ((Valraria.Data.MxTable)UdfDefinitionListObject[j].Field).Items[k].OptionListId;
						((MxTable)ReturnValue[j].Field).Items[k].Key = ((Valraria.Data.MxObject)(((Valraria.Data.MxTable)UdfDefinitionListObject[j].Field).Items[k])).Key;
					}
					((MxTable)ReturnValue[j].Field).Key = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)(UdfDefinitionListObject[j].Field)))).Key;
					((MxTable)ReturnValue[j].Field).OptionListDefined = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)(UdfDefinitionListObject[j].Field)))).OptionListDefined;
					((MxTable)ReturnValue[j].Field).OptionListExclusive = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)(UdfDefinitionListObject[j].Field)))).OptionListExclusive;
					((MxTable)ReturnValue[j].Field).Mandatory = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)(UdfDefinitionListObject[j].Field)))).Mandatory;
					((MxTable)ReturnValue[j].Field).OptionListId = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)(UdfDefinitionListObject[j].Field)))).OptionListId;
					((MxTable)ReturnValue[j].Field).ResourceId = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)(UdfDefinitionListObject[j].Field)))).ResourceId;
					((MxTable)ReturnValue[j].Field).Modifiable = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)(UdfDefinitionListObject[j].Field)))).Modifiable;
					((MxTable)ReturnValue[j].Field).FieldLabel = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)(UdfDefinitionListObject[j].Field)))).FieldLabel;
					((MxTable)ReturnValue[j].Field).FieldName = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)(UdfDefinitionListObject[j].Field)))).FieldName;
					((MxTable)ReturnValue[j].Field).Tag = ((Valraria.Data.MxField)(((Valraria.Data.MxTable)(UdfDefinitionListObject[j].Field)))).Tag;
					continue;
				}
				ReturnValue[j].Field.Key = UdfDefinitionListObject[j].Field.Key;
				ReturnValue[j].Field.OptionListDefined = UdfDefinitionListObject[j].Field.OptionListDefined;
				ReturnValue[j].Field.OptionListExclusive = UdfDefinitionListObject[j].Field.OptionListExclusive;
				ReturnValue[j].Field.Mandatory = UdfDefinitionListObject[j].Field.Mandatory;
				ReturnValue[j].Field.OptionListId = UdfDefinitionListObject[j].Field.OptionListId;
				ReturnValue[j].Field.ResourceId = UdfDefinitionListObject[j].Field.ResourceId;
				ReturnValue[j].Field.Modifiable = UdfDefinitionListObject[j].Field.Modifiable;
				ReturnValue[j].Field.FieldLabel = UdfDefinitionListObject[j].Field.FieldLabel;
				ReturnValue[j].Field.FieldName = UdfDefinitionListObject[j].Field.FieldName;
				ReturnValue[j].Field.Tag = UdfDefinitionListObject[j].Field.Tag;
				continue;
			}
		}
		catch ( Valraria.Data.MxException exc )
		{
			// Only Valraria.Data.MxException is turned into a false return. ReturnValue is left
			// exactly as it stood when the exception was thrown.
			blnReturn = false;
			// A new ErrorMessage is created only on this path, so errMsg is non-null exactly when
			// the method returns false.
			errMsg = new ErrorMessage();
			// ErrorDetail and ErrorMessage from the caught exception are passed unchanged into
			// Detail and Message.
			errMsg.Detail = exc.ErrorDetail;
			errMsg.Message = exc.ErrorMessage;
		}
		// The single exit point, reached both after the loop finishes and after a handled
		// MxException. Nothing after the catch looks at ReturnValue again.
		return blnReturn;
	}
}
