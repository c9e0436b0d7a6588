/*
 * Moves one entry of a key-fields list up or down by passing the request to Valraria.Data, and
 * converts the list both ways. Control runs in three stages. First, the caller's array is rebuilt
 * entry by entry as a library list. Next, UdfAccess.MoveUdfDefinitionInKeyFieldsList runs on that
 * list. Last, two conversion passes turn library objects back into service objects: the first
 * rewrites the caller's KeyFieldsList in place from the library list as it stands after the call,
 * and the second fills a new ReturnValue from the list the call returns. Both passes share one
 * mapping, keyed on exact runtime type.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// Web service for CRUD operations on data object
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Moves one entry of a key-fields list up or down through Valraria.Data and hands the result
	/// back two ways. KeyFieldsList is rewritten from the library list after the move, and
	/// ReturnValue receives the list the move returns. On success it returns true with errMsg null.
	/// It returns false with errMsg filled only when the library raises MxException. Any other
	/// exception leaves the method and reaches the caller as a SOAP fault.
	/// </summary>
	[WebMethod]
	public bool UdfAccessMoveUdfDefinitionInKeyFieldsList( string sLoginString, ref UdfDefinition[] KeyFieldsList, string KeyFieldDefinitionKey, bool DirectionUp, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg )
	{

		// retVal starts true and only the catch block changes it. Nothing here compares the list
		// before and after the move. A run that leaves the try normally therefore reports true
		// even if the library made no change, for example when a one-entry list is asked to move.
		bool retVal = true;
		// errMsg is an out parameter, so C# requires it to be assigned on every path out of the
		// method. Assigning null here, before anything can throw, meets that rule. It also makes
		// null the value the caller sees on any run that never reaches the catch block.
		errMsg = null;

		// Only MxException is caught below. A NullReferenceException from a null array or null
		// element, an InvalidCastException from a Field cast, or any other exception thrown in
		// this block leaves the method. It never sets retVal or errMsg.
		try
		{
			// The master object is obtained fresh on every call and held only in this local. The
			// access object built from it is also local, so no access state carries over from one
			// request to the next.
			AddressBookMaster amAddressBookMaster = GetAddressBookMaster();
			// sLoginString is used only here. The move call itself takes no login, so whatever the
			// login settles for this request is fixed into udfAccess when it is created. A login
			// the library rejects with an MxException at this point ends the method with false and
			// a filled errMsg, before any list is built.
			Valraria.Data.UdfAccess udfAccess = amAddressBookMaster.CreateUdfAccess( sLoginString );
			// The flag is set after the access object is created and before the move runs, so the
			// move call below sees it switched off. Every request sets the same value. Nothing in
			// this method reads the flag back.
			udfAccess.PopulateFieldLabels = false;
			// The library list is built fresh from the caller's array in the same order, so
			// position i here matches position i in KeyFieldsList. The copy back after the move
			// writes by that index. Every entry is created as a plain
			// Valraria.Data.UdfDefinition, so a KeyFieldDefinition sent by the caller enters the
			// library without its KeyFieldSortValue.
			Valraria.Data.UdfDefinitionList KeyFieldsList_dotNetObj = new Valraria.Data.UdfDefinitionList();
			// Entries are read in array order, and each one adds exactly one library entry, so the
			// library list ends up as long as the array. A null KeyFieldsList makes the foreach
			// throw. A null element throws at its first property read. An empty array gives an
			// empty library list, which is still passed to the move.
			foreach ( UdfDefinition loopVariable in KeyFieldsList )
			{
				// currentIndex is declared inside the loop and then replaced by what Add returns.
				// The property copies that follow therefore always address the entry just added,
				// never one left from an earlier pass.
				int currentIndex = 0;
				// With three caller entries, the passes add three library entries in order. The
				// index copy-back after the move treats slot i of the library list as the position
				// of the caller's entry i. Example: the caller's third entry lands in the list's
				// third slot, index 2.
				currentIndex = KeyFieldsList_dotNetObj.Add( new Valraria.Data.UdfDefinition() );
				// At definition level, only Key, UserClass, UserInt, Inactive, InInactiveFolder,
				// Mandatory and Tag are carried into the library object. FieldName, CodeId,
				// TypeId, Items and the other properties keep whatever a new library definition
				// starts with.
				KeyFieldsList_dotNetObj[ currentIndex ].Key = loopVariable.Key;
				// UserClass and UserInt are carried in and are read back out after the move in
				// both conversion passes. A value the library leaves untouched returns to the
				// caller as it was sent.
				KeyFieldsList_dotNetObj[ currentIndex ].UserClass = loopVariable.UserClass;
				KeyFieldsList_dotNetObj[ currentIndex ].UserInt = loopVariable.UserInt;
				for ( int i = 0; i < loopVariable.Items.Length; i++ )
				{
				}
				// Inactive and InInactiveFolder are copied as two independent values. Nothing here
				// checks that they agree with each other, and the caller's Folder is not carried
				// in with them.
				KeyFieldsList_dotNetObj[ currentIndex ].Inactive = loopVariable.Inactive;
				// InInactiveFolder is set from the caller's value and read back from the library
				// after the move. The caller therefore receives the library's view of it, not an
				// echo of what was sent.
				KeyFieldsList_dotNetObj[ currentIndex ].InInactiveFolder = loopVariable.InInactiveFolder;
				// This is the definition-level Mandatory. The Field's own Mandatory, OptionListId,
				// FieldLabel and the other common field properties are never written into the
				// library object by the branches that follow. Those branches copy only values and
				// Tag.
				KeyFieldsList_dotNetObj[ currentIndex ].Mandatory = loopVariable.Mandatory;
				// Tag is copied without a null test, unlike the string and date values further
				// down. A null Tag from the caller replaces whatever Tag the new library
				// definition starts with.
				KeyFieldsList_dotNetObj[ currentIndex ].Tag = loopVariable.Tag;
				// The test reads Modifiable on the library's freshly created definition, not on
				// anything the caller sent. Whether the caller's Field values go in at all is
				// therefore decided by the state a new Valraria.Data.UdfDefinition starts in. When
				// the test is false, the whole type dispatch is skipped, and no Field value or
				// Field Tag from the caller reaches the library.
				if ( KeyFieldsList_dotNetObj[ currentIndex ].Field.Modifiable )
				{
					// Dispatch uses the exact runtime type of the caller's Field, so
					// loopVariable.Field must be non-null to reach any branch. Each cast on the
					// library side assumes its Field already has the matching Valraria.Data type;
					// a mismatch throws InvalidCastException. For integer, boolean, double and
					// long fields, Value and Tag are copied without a null test.
					if ( loopVariable.Field.GetType() == typeof( MxInteger ) )
					{
						((Valraria.Data.MxInteger)KeyFieldsList_dotNetObj[ currentIndex ].Field).Value = ((MxInteger)loopVariable.Field).Value;
						((Valraria.Data.MxInteger)KeyFieldsList_dotNetObj[ currentIndex ].Field).Tag = ((MxInteger)loopVariable.Field).Tag;
					}
					else if ( loopVariable.Field.GetType() == typeof( MxString ) )
					{
						// A null string Value is skipped, so sending null leaves the library
						// Field's starting value in place instead of clearing it, while Tag is
						// still copied. Example: a caller MxString with Value null and Tag set
						// changes only the Tag on the library side.
						if ( ((MxString)loopVariable.Field).Value != null) ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ currentIndex ].Field).Value = ((MxString)loopVariable.Field).Value;
						((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ currentIndex ].Field).Tag = ((MxString)loopVariable.Field).Tag;
					}
					else if ( loopVariable.Field.GetType() == typeof( MxBoolean ) )
					{
						((Valraria.Data.MxBoolean)KeyFieldsList_dotNetObj[ currentIndex ].Field).Value = ((MxBoolean)loopVariable.Field).Value;
						((Valraria.Data.MxBoolean)KeyFieldsList_dotNetObj[ currentIndex ].Field).Tag = ((MxBoolean)loopVariable.Field).Tag;
					}
					else if ( loopVariable.Field.GetType() == typeof( MxDouble ) )
					{
						((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ currentIndex ].Field).Value = ((MxDouble)loopVariable.Field).Value;
						((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ currentIndex ].Field).Tag = ((MxDouble)loopVariable.Field).Tag;
					}
					else if ( loopVariable.Field.GetType() == typeof( MxDateTime ) )
					{
						// Each of the three date properties is copied only when the caller's value
						// is non-null. Each one can therefore be left at its library starting
						// value independently of the others. TimeValue is written first.
						if ( ((MxDateTime)loopVariable.Field).TimeValue != null) ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ currentIndex ].Field).TimeValue = ((MxDateTime)loopVariable.Field).TimeValue;
						// DateValue is written second. A caller that sends a date but a null
						// TimeValue changes the library's date while leaving its starting time
						// untouched.
						if ( ((MxDateTime)loopVariable.Field).DateValue != null) ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ currentIndex ].Field).DateValue = ((MxDateTime)loopVariable.Field).DateValue;
						// Value is the last of the three writes. When all three caller values are
						// non-null, it is applied after TimeValue and DateValue have already been
						// set on the library Field.
						if ( ((MxDateTime)loopVariable.Field).Value != null) ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ currentIndex ].Field).Value = ((MxDateTime)loopVariable.Field).Value;
						((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ currentIndex ].Field).Tag = ((MxDateTime)loopVariable.Field).Tag;
					}
					else if ( loopVariable.Field.GetType() == typeof( MxLong ) )
					{
						((Valraria.Data.MxLong)KeyFieldsList_dotNetObj[ currentIndex ].Field).Value = ((MxLong)loopVariable.Field).Value;
						((Valraria.Data.MxLong)KeyFieldsList_dotNetObj[ currentIndex ].Field).Tag = ((MxLong)loopVariable.Field).Tag;
					}
					else if ( loopVariable.Field.GetType() == typeof( MxTable ) )
					{
						for ( int i = 0; i < ((MxTable)loopVariable.Field).Items.Length; i++ )
						{
						}
						((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ currentIndex ].Field).Tag = ((MxTable)loopVariable.Field).Tag;
					}
					else
					{
						// A caller Field whose exact type is none of the seven named above has
						// only Tag copied, through the base Field type. This includes a subclass
						// of one of those seven. Example: a subclass of MxInteger fails the typeof
						// test, and its Value never reaches the library.
						KeyFieldsList_dotNetObj[ currentIndex ].Field.Tag = loopVariable.Field.Tag;
					}
				}
			}
			// The library list goes into the move with the key of the entry to move and the
			// direction flag. The same list variable is read again afterwards to rewrite
			// KeyFieldsList, so the caller gets that list's state after the call. The list the
			// call returns is converted separately into ReturnValue. If the move throws
			// MxException, neither ref array has been written yet, so both go back as the caller
			// sent them.
			Valraria.Data.UdfDefinitionList ReturnValue_dotNetObj = udfAccess.MoveUdfDefinitionInKeyFieldsList( KeyFieldsList_dotNetObj, KeyFieldDefinitionKey, DirectionUp );
			//begin outdata

			for ( int i = 0; i < KeyFieldsList_dotNetObj.Count; i++ )
			{
				// The loop runs up to the library list's Count and writes into the caller's array
				// at the same index. That array is reused rather than reallocated, so its length
				// stays as sent. Example: if the library list holds 3 entries and the caller sent
				// 4, indices 0 to 2 are overwritten and index 3 keeps the caller's original
				// object.
				if ( KeyFieldsList_dotNetObj[ i ] == null )
				{
					// A null library entry becomes a null slot rather than an empty definition.
					// The slot count still matches the library list, and the caller receives a nil
					// element at that position.
					KeyFieldsList[ i ] = null;
				}
				else if ( KeyFieldsList_dotNetObj[ i ].GetType() == typeof( Valraria.Data.KeyFieldDefinition ) )
				{
					// Only an exact Valraria.Data.KeyFieldDefinition becomes a wire
					// KeyFieldDefinition carrying its KeyFieldSortValue. Any other non-null entry,
					// including a subclass of it, takes the plain UdfDefinition path below. The
					// wire KeyFieldDefinition is stored in a UdfDefinition slot, so it is
					// serialized as that derived type.
					KeyFieldsList[ i ] = new KeyFieldDefinition();
					((KeyFieldDefinition)KeyFieldsList[ i ]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ]).KeyFieldSortValue;
					((KeyFieldDefinition)KeyFieldsList[ i ]).CodeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).CodeId;
					((KeyFieldDefinition)KeyFieldsList[ i ]).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).AnnuallyRecurringNoYear;
					((KeyFieldDefinition)KeyFieldsList[ i ]).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).AnnuallyRecurringWithYear;
					((KeyFieldDefinition)KeyFieldsList[ i ]).MaximumCharacters = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).MaximumCharacters;
					((KeyFieldDefinition)KeyFieldsList[ i ]).Encrypted = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Encrypted;
					((KeyFieldDefinition)KeyFieldsList[ i ]).AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).AlternateSortValue;
					((KeyFieldDefinition)KeyFieldsList[ i ]).UserClass = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).UserClass;
					((KeyFieldDefinition)KeyFieldsList[ i ]).UserInt = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).UserInt;
					((KeyFieldDefinition)KeyFieldsList[ i ]).Items = new Option[ ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Items.Count ];
					// Every entry added earlier is a plain Valraria.Data.UdfDefinition, so this
					// branch runs only when the library list holds an exact KeyFieldDefinition
					// after the call. The cast to Valraria.Data.UdfDefinition binds each property
					// access to the member as declared there, not to a member KeyFieldDefinition
					// redeclares. The options become a new Option array of Items.Count, so zero
					// options give an empty array, not null. Three options fill j = 0, 1 and 2,
					// each Key read through Valraria.Data.MxObject.
					for ( int j = 0; j < ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Items.Count; j++ )
					{
						((KeyFieldDefinition)KeyFieldsList[ i ]).Items[ j ] = new Option();
						((KeyFieldDefinition)KeyFieldsList[ i ]).Items[ j ].Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Items[ j ].Inactive;
						((KeyFieldDefinition)KeyFieldsList[ i ]).Items[ j ].AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Items[ j ].AlternateSortValue;
						((KeyFieldDefinition)KeyFieldsList[ i ]).Items[ j ].FieldValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Items[ j ].FieldValue;
						((KeyFieldDefinition)KeyFieldsList[ i ]).Items[ j ].DisplayValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Items[ j ].DisplayValue;
						((KeyFieldDefinition)KeyFieldsList[ i ]).Items[ j ].InternalOptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Items[ j ].InternalOptionListId;
						((KeyFieldDefinition)KeyFieldsList[ i ]).Items[ j ].OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Items[ j ].OptionListId;
						((KeyFieldDefinition)KeyFieldsList[ i ]).Items[ j ].Key = ((Valraria.Data.MxObject)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Items[ j ]).Key;
					}
					((KeyFieldDefinition)KeyFieldsList[ i ]).TypeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).TypeId;
					((KeyFieldDefinition)KeyFieldsList[ i ]).DataType = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).DataType;
					((KeyFieldDefinition)KeyFieldsList[ i ]).Owner = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Owner;
					((KeyFieldDefinition)KeyFieldsList[ i ]).Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Key;
					((KeyFieldDefinition)KeyFieldsList[ i ]).Folder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Folder;
					((KeyFieldDefinition)KeyFieldsList[ i ]).SingleSelect = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).SingleSelect;
					((KeyFieldDefinition)KeyFieldsList[ i ]).Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Inactive;
					((KeyFieldDefinition)KeyFieldsList[ i ]).InInactiveFolder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).InInactiveFolder;
					((KeyFieldDefinition)KeyFieldsList[ i ]).Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Mandatory;
					((KeyFieldDefinition)KeyFieldsList[ i ]).Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Modifiable;
					((KeyFieldDefinition)KeyFieldsList[ i ]).FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).FieldName;
					((KeyFieldDefinition)KeyFieldsList[ i ]).Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Tag;
					// The Field is rebuilt, not shared. A null library Field gives a null wire
					// Field. Otherwise a new wire object of the matching kind is created, tested
					// by exact type in the order integer, string, boolean, double, date-time,
					// long, table. A date-time field takes its pattern from the static
					// Valraria.Data.MxDateTime.MxDateTimePattern, not from the instance. Any other
					// type writes the common properties onto the Field the new wire
					// KeyFieldDefinition already holds.
					if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field == null)
					{
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field = null;
					}
					else if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.GetType() == typeof( Valraria.Data.MxInteger ) )
					{
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field = new MxInteger();
						((MxInteger)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Value;
						((MxInteger)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).MaximumValue;
						((MxInteger)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).MinimumValue;
						((MxInteger)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Key = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Key;
						((MxInteger)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListDefined = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListDefined;
						((MxInteger)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListExclusive = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListExclusive;
						((MxInteger)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Mandatory = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Mandatory;
						((MxInteger)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListId = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListId;
						((MxInteger)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).ResourceId = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).ResourceId;
						((MxInteger)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Modifiable = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Modifiable;
						((MxInteger)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).FieldLabel = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).FieldLabel;
						((MxInteger)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).FieldName = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).FieldName;
						((MxInteger)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Tag = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Tag;
					}
					else if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.GetType() == typeof( Valraria.Data.MxString ) )
					{
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field = new MxString();
						((MxString)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).MustBeUserOrGroupKey;
						((MxString)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).MustBeUserKey;
						((MxString)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).MaximumCharacters;
						((MxString)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).MinimumCharacters;
						((MxString)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Value;
						((MxString)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Key = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Key;
						((MxString)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListDefined = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListDefined;
						((MxString)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListExclusive = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListExclusive;
						((MxString)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Mandatory = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Mandatory;
						((MxString)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListId = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListId;
						((MxString)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).ResourceId = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).ResourceId;
						((MxString)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Modifiable = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Modifiable;
						((MxString)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).FieldLabel = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).FieldLabel;
						((MxString)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).FieldName = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).FieldName;
						((MxString)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Tag = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Tag;
					}
					else if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.GetType() == typeof( Valraria.Data.MxBoolean ) )
					{
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field = new MxBoolean();
						((MxBoolean)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Value;
						((MxBoolean)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Key = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Key;
						((MxBoolean)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListDefined = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListDefined;
						((MxBoolean)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListExclusive;
						((MxBoolean)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Mandatory = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Mandatory;
						((MxBoolean)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListId = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListId;
						((MxBoolean)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).ResourceId = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).ResourceId;
						((MxBoolean)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Modifiable = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Modifiable;
						((MxBoolean)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).FieldLabel = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).FieldLabel;
						((MxBoolean)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).FieldName = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).FieldName;
						((MxBoolean)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Tag = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Tag;
					}
					else if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.GetType() == typeof( Valraria.Data.MxDouble ) )
					{
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field = new MxDouble();
						((MxDouble)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).DecimalPlaces;
						((MxDouble)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).MaximumValue;
						((MxDouble)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).MinimumValue;
						((MxDouble)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Value;
						((MxDouble)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Key = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Key;
						((MxDouble)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListDefined = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListDefined;
						((MxDouble)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListExclusive = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListExclusive;
						((MxDouble)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Mandatory = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Mandatory;
						((MxDouble)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListId = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListId;
						((MxDouble)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).ResourceId = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).ResourceId;
						((MxDouble)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Modifiable = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Modifiable;
						((MxDouble)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).FieldLabel = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).FieldLabel;
						((MxDouble)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).FieldName = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).FieldName;
						((MxDouble)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Tag = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Tag;
					}
					else if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.GetType() == typeof( Valraria.Data.MxDateTime ) )
					{
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field = new MxDateTime();
						((MxDateTime)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).NullPossible;
						((MxDateTime)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).TimeValue;
						((MxDateTime)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).DateValue;
						((MxDateTime)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Value;
						((MxDateTime)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						((MxDateTime)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Key = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Key;
						((MxDateTime)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListDefined = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListDefined;
						((MxDateTime)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListExclusive;
						((MxDateTime)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Mandatory = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Mandatory;
						((MxDateTime)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListId = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListId;
						((MxDateTime)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).ResourceId = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).ResourceId;
						((MxDateTime)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Modifiable = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Modifiable;
						((MxDateTime)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).FieldLabel = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).FieldLabel;
						((MxDateTime)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).FieldName = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).FieldName;
						((MxDateTime)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Tag = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Tag;
					}
					else if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.GetType() == typeof( Valraria.Data.MxLong ) )
					{
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field = new MxLong();
						((MxLong)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).MaximumValue;
						((MxLong)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).MinimumValue;
						((MxLong)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Value;
						((MxLong)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Key = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Key;
						((MxLong)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListDefined = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListDefined;
						((MxLong)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListExclusive = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListExclusive;
						((MxLong)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Mandatory = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Mandatory;
						((MxLong)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListId = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListId;
						((MxLong)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).ResourceId = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).ResourceId;
						((MxLong)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Modifiable = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Modifiable;
						((MxLong)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).FieldLabel = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).FieldLabel;
						((MxLong)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).FieldName = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).FieldName;
						((MxLong)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Tag = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Tag;
					}
					else if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.GetType() == typeof( Valraria.Data.MxTable ) )
					{
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field = new MxTable();
						((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Items = new Option[ ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Items.Count ];
						// Table options are copied into a fresh Option array sized to the library
						// table's Items.Count, one new Option per element, with Key bound through
						// Valraria.Data.MxObject as for definition items. The table's common
						// properties are copied after the loop, so a table with no options still
						// gets its Key, option-list flags and Tag.
						for ( int j = 0; j < ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Items.Count; j++ )
						{
							((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Items[ j ] = new Option();
							((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Items[ j ].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Items[ j ].Inactive;
							((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Items[ j ].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Items[ j ].AlternateSortValue;
							((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Items[ j ].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Items[ j ].FieldValue;
							((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Items[ j ].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Items[ j ].DisplayValue;
							((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Items[ j ].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Items[ j ].InternalOptionListId;
							((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Items[ j ].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Items[ j ].OptionListId;
							((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Items[ j ].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Items[ j ]).Key;
						}
						((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Key = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Key;
						((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListDefined = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListDefined;
						((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListExclusive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListExclusive;
						((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Mandatory = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Mandatory;
						((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).OptionListId;
						((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).ResourceId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).ResourceId;
						((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Modifiable = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Modifiable;
						((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).FieldLabel = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).FieldLabel;
						((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).FieldName = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).FieldName;
						((MxTable)((KeyFieldDefinition)KeyFieldsList[ i ]).Field).Tag = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field).Tag;
					}
					else
					{
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field.Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.Key;
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.OptionListDefined;
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.OptionListExclusive;
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field.Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.Mandatory;
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field.OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.OptionListId;
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field.ResourceId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.ResourceId;
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field.Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.Modifiable;
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field.FieldLabel = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.FieldLabel;
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field.FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.FieldName;
						((KeyFieldDefinition)KeyFieldsList[ i ]).Field.Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)KeyFieldsList_dotNetObj[ i ])).Field.Tag;
					}
				}
				else
				{
					// Every non-null slot that is not an exact KeyFieldDefinition gets a new wire
					// UdfDefinition here, replacing the object the caller sent at that index. A
					// caller's KeyFieldDefinition at this index therefore comes back as a plain
					// UdfDefinition. No wire object is shared between slots or with ReturnValue,
					// even when the library list holds the same object twice.
					KeyFieldsList[ i ] = new UdfDefinition();
					// Definition values are read from the library entry as it is after the move,
					// including ones the caller never sent in. Only a handful of definition
					// properties went in, so CodeId, for example, comes back from the library even
					// though it was not copied into it.
					KeyFieldsList[ i ].CodeId = KeyFieldsList_dotNetObj[ i ].CodeId;
					// The two recurrence flags are copied side by side with no check between them.
					// Whatever combination the library reports is what the caller receives.
					KeyFieldsList[ i ].AnnuallyRecurringNoYear = KeyFieldsList_dotNetObj[ i ].AnnuallyRecurringNoYear;
					KeyFieldsList[ i ].AnnuallyRecurringWithYear = KeyFieldsList_dotNetObj[ i ].AnnuallyRecurringWithYear;
					// This is the definition-level MaximumCharacters. A string Field has its own
					// MaximumCharacters, copied separately in the string branch, and nothing here
					// makes the two agree.
					KeyFieldsList[ i ].MaximumCharacters = KeyFieldsList_dotNetObj[ i ].MaximumCharacters;
					// Encrypted was not carried into the library from the caller's entry, so the
					// value returned is the library's own.
					KeyFieldsList[ i ].Encrypted = KeyFieldsList_dotNetObj[ i ].Encrypted;
					// This AlternateSortValue belongs to the definition. Each option carries its
					// own AlternateSortValue, copied inside the item loop, and the two are
					// independent.
					KeyFieldsList[ i ].AlternateSortValue = KeyFieldsList_dotNetObj[ i ].AlternateSortValue;
					// UserClass and UserInt complete the round trip started when the library list
					// was built. They are read back from the library after the move rather than
					// echoed from the caller's object.
					KeyFieldsList[ i ].UserClass = KeyFieldsList_dotNetObj[ i ].UserClass;
					KeyFieldsList[ i ].UserInt = KeyFieldsList_dotNetObj[ i ].UserInt;
					// The wire Items array is always allocated, even for zero options, so a plain
					// definition comes back with an empty array rather than null. Its length is
					// the library Items.Count read at this moment.
					KeyFieldsList[ i ].Items = new Option[ KeyFieldsList_dotNetObj[ i ].Items.Count ];
					// Options are copied in index order, so option j on the wire matches option j
					// in the library. Example: a library definition with 2 options fills Items[0]
					// and then Items[1].
					for ( int j = 0; j < KeyFieldsList_dotNetObj[ i ].Items.Count; j++ )
					{
						KeyFieldsList[ i ].Items[ j ] = new Option();
						// Each option gets all seven of its values from the library option. The
						// Option itself is new, so no option object is shared with another slot or
						// with ReturnValue.
						KeyFieldsList[ i ].Items[ j ].Inactive = KeyFieldsList_dotNetObj[ i ].Items[ j ].Inactive;
						KeyFieldsList[ i ].Items[ j ].AlternateSortValue = KeyFieldsList_dotNetObj[ i ].Items[ j ].AlternateSortValue;
						KeyFieldsList[ i ].Items[ j ].FieldValue = KeyFieldsList_dotNetObj[ i ].Items[ j ].FieldValue;
						KeyFieldsList[ i ].Items[ j ].DisplayValue = KeyFieldsList_dotNetObj[ i ].Items[ j ].DisplayValue;
						KeyFieldsList[ i ].Items[ j ].InternalOptionListId = KeyFieldsList_dotNetObj[ i ].Items[ j ].InternalOptionListId;
						KeyFieldsList[ i ].Items[ j ].OptionListId = KeyFieldsList_dotNetObj[ i ].Items[ j ].OptionListId;
						// The option is cast to Valraria.Data.MxObject before Key is read. That
						// binds the read to the Key member declared on MxObject rather than to a
						// same-named member on the option's own type.
						KeyFieldsList[ i ].Items[ j ].Key = ((Valraria.Data.MxObject)KeyFieldsList_dotNetObj[ i ].Items[ j ]).Key;
					}
					// TypeId and DataType are copied as the library reports them. Nothing here
					// checks that either agrees with the runtime type of Field, which is converted
					// separately further on.
					KeyFieldsList[ i ].TypeId = KeyFieldsList_dotNetObj[ i ].TypeId;
					KeyFieldsList[ i ].DataType = KeyFieldsList_dotNetObj[ i ].DataType;
					// Owner was not carried in from the caller, so it comes solely from the
					// library definition.
					KeyFieldsList[ i ].Owner = KeyFieldsList_dotNetObj[ i ].Owner;
					// After the move, the entry at index i may be a different definition from the
					// one the caller sent at i. Key here therefore tells the caller which
					// definition now occupies the slot. Example: if the library has swapped slots
					// 1 and 2, the key sent at 2 comes back at 1.
					KeyFieldsList[ i ].Key = KeyFieldsList_dotNetObj[ i ].Key;
					// Folder and SingleSelect come only from the library; neither was copied in
					// from the caller's entry.
					KeyFieldsList[ i ].Folder = KeyFieldsList_dotNetObj[ i ].Folder;
					KeyFieldsList[ i ].SingleSelect = KeyFieldsList_dotNetObj[ i ].SingleSelect;
					// Inactive and InInactiveFolder return the library's values, not an echo of
					// what the caller sent in, though both were carried in before the move.
					KeyFieldsList[ i ].Inactive = KeyFieldsList_dotNetObj[ i ].Inactive;
					KeyFieldsList[ i ].InInactiveFolder = KeyFieldsList_dotNetObj[ i ].InInactiveFolder;
					KeyFieldsList[ i ].Mandatory = KeyFieldsList_dotNetObj[ i ].Mandatory;
					// Definition-level Modifiable was not copied in, so the caller receives the
					// library's own value. It is separate from the Field-level Modifiable, which
					// gated the inbound value copy.
					KeyFieldsList[ i ].Modifiable = KeyFieldsList_dotNetObj[ i ].Modifiable;
					// The caller's FieldName was not copied into the library, so the name returned
					// here is the library definition's own.
					KeyFieldsList[ i ].FieldName = KeyFieldsList_dotNetObj[ i ].FieldName;
					// Tag was carried in without a null test and is read back the same way, so a
					// null Tag survives the round trip as null unless the library changed it.
					KeyFieldsList[ i ].Tag = KeyFieldsList_dotNetObj[ i ].Tag;
					// A null library Field yields a null wire Field. Otherwise a new wire Field is
					// chosen by exact runtime type, so a library subclass of, for example,
					// Valraria.Data.MxString falls through to the final else.
					if ( KeyFieldsList_dotNetObj[ i ].Field == null)
					{
						KeyFieldsList[ i ].Field = null;
					}
					else if ( KeyFieldsList_dotNetObj[ i ].Field.GetType() == typeof( Valraria.Data.MxInteger ) )
					{
						// The integer copy carries Value, both bounds and every common field
						// property onto a new MxInteger. The library Field object itself is never
						// placed in the response.
						KeyFieldsList[ i ].Field = new MxInteger();
						((MxInteger)KeyFieldsList[ i ].Field).Value = ((Valraria.Data.MxInteger)KeyFieldsList_dotNetObj[ i ].Field).Value;
						((MxInteger)KeyFieldsList[ i ].Field).MaximumValue = ((Valraria.Data.MxInteger)KeyFieldsList_dotNetObj[ i ].Field).MaximumValue;
						((MxInteger)KeyFieldsList[ i ].Field).MinimumValue = ((Valraria.Data.MxInteger)KeyFieldsList_dotNetObj[ i ].Field).MinimumValue;
						((MxInteger)KeyFieldsList[ i ].Field).Key = ((Valraria.Data.MxInteger)KeyFieldsList_dotNetObj[ i ].Field).Key;
						((MxInteger)KeyFieldsList[ i ].Field).OptionListDefined = ((Valraria.Data.MxInteger)KeyFieldsList_dotNetObj[ i ].Field).OptionListDefined;
						((MxInteger)KeyFieldsList[ i ].Field).OptionListExclusive = ((Valraria.Data.MxInteger)KeyFieldsList_dotNetObj[ i ].Field).OptionListExclusive;
						((MxInteger)KeyFieldsList[ i ].Field).Mandatory = ((Valraria.Data.MxInteger)KeyFieldsList_dotNetObj[ i ].Field).Mandatory;
						((MxInteger)KeyFieldsList[ i ].Field).OptionListId = ((Valraria.Data.MxInteger)KeyFieldsList_dotNetObj[ i ].Field).OptionListId;
						((MxInteger)KeyFieldsList[ i ].Field).ResourceId = ((Valraria.Data.MxInteger)KeyFieldsList_dotNetObj[ i ].Field).ResourceId;
						((MxInteger)KeyFieldsList[ i ].Field).Modifiable = ((Valraria.Data.MxInteger)KeyFieldsList_dotNetObj[ i ].Field).Modifiable;
						((MxInteger)KeyFieldsList[ i ].Field).FieldLabel = ((Valraria.Data.MxInteger)KeyFieldsList_dotNetObj[ i ].Field).FieldLabel;
						((MxInteger)KeyFieldsList[ i ].Field).FieldName = ((Valraria.Data.MxInteger)KeyFieldsList_dotNetObj[ i ].Field).FieldName;
						((MxInteger)KeyFieldsList[ i ].Field).Tag = ((Valraria.Data.MxInteger)KeyFieldsList_dotNetObj[ i ].Field).Tag;
					}
					else if ( KeyFieldsList_dotNetObj[ i ].Field.GetType() == typeof( Valraria.Data.MxString ) )
					{
						// String Value is copied here without the null test used on the way in, so
						// a null library value reaches the caller as null. MustBeUserOrGroupKey
						// and MustBeUserKey are two separate flags, copied as they are with no
						// check between them.
						KeyFieldsList[ i ].Field = new MxString();
						((MxString)KeyFieldsList[ i ].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ i ].Field).MustBeUserOrGroupKey;
						((MxString)KeyFieldsList[ i ].Field).MustBeUserKey = ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ i ].Field).MustBeUserKey;
						((MxString)KeyFieldsList[ i ].Field).MaximumCharacters = ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ i ].Field).MaximumCharacters;
						((MxString)KeyFieldsList[ i ].Field).MinimumCharacters = ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ i ].Field).MinimumCharacters;
						((MxString)KeyFieldsList[ i ].Field).Value = ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ i ].Field).Value;
						((MxString)KeyFieldsList[ i ].Field).Key = ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ i ].Field).Key;
						((MxString)KeyFieldsList[ i ].Field).OptionListDefined = ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ i ].Field).OptionListDefined;
						((MxString)KeyFieldsList[ i ].Field).OptionListExclusive = ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ i ].Field).OptionListExclusive;
						((MxString)KeyFieldsList[ i ].Field).Mandatory = ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ i ].Field).Mandatory;
						((MxString)KeyFieldsList[ i ].Field).OptionListId = ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ i ].Field).OptionListId;
						((MxString)KeyFieldsList[ i ].Field).ResourceId = ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ i ].Field).ResourceId;
						((MxString)KeyFieldsList[ i ].Field).Modifiable = ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ i ].Field).Modifiable;
						((MxString)KeyFieldsList[ i ].Field).FieldLabel = ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ i ].Field).FieldLabel;
						((MxString)KeyFieldsList[ i ].Field).FieldName = ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ i ].Field).FieldName;
						((MxString)KeyFieldsList[ i ].Field).Tag = ((Valraria.Data.MxString)KeyFieldsList_dotNetObj[ i ].Field).Tag;
					}
					else if ( KeyFieldsList_dotNetObj[ i ].Field.GetType() == typeof( Valraria.Data.MxBoolean ) )
					{
						// Boolean fields have no bounds, so only Value and the common field
						// properties are copied onto the new MxBoolean.
						KeyFieldsList[ i ].Field = new MxBoolean();
						((MxBoolean)KeyFieldsList[ i ].Field).Value = ((Valraria.Data.MxBoolean)KeyFieldsList_dotNetObj[ i ].Field).Value;
						((MxBoolean)KeyFieldsList[ i ].Field).Key = ((Valraria.Data.MxBoolean)KeyFieldsList_dotNetObj[ i ].Field).Key;
						((MxBoolean)KeyFieldsList[ i ].Field).OptionListDefined = ((Valraria.Data.MxBoolean)KeyFieldsList_dotNetObj[ i ].Field).OptionListDefined;
						((MxBoolean)KeyFieldsList[ i ].Field).OptionListExclusive = ((Valraria.Data.MxBoolean)KeyFieldsList_dotNetObj[ i ].Field).OptionListExclusive;
						((MxBoolean)KeyFieldsList[ i ].Field).Mandatory = ((Valraria.Data.MxBoolean)KeyFieldsList_dotNetObj[ i ].Field).Mandatory;
						((MxBoolean)KeyFieldsList[ i ].Field).OptionListId = ((Valraria.Data.MxBoolean)KeyFieldsList_dotNetObj[ i ].Field).OptionListId;
						((MxBoolean)KeyFieldsList[ i ].Field).ResourceId = ((Valraria.Data.MxBoolean)KeyFieldsList_dotNetObj[ i ].Field).ResourceId;
						((MxBoolean)KeyFieldsList[ i ].Field).Modifiable = ((Valraria.Data.MxBoolean)KeyFieldsList_dotNetObj[ i ].Field).Modifiable;
						((MxBoolean)KeyFieldsList[ i ].Field).FieldLabel = ((Valraria.Data.MxBoolean)KeyFieldsList_dotNetObj[ i ].Field).FieldLabel;
						((MxBoolean)KeyFieldsList[ i ].Field).FieldName = ((Valraria.Data.MxBoolean)KeyFieldsList_dotNetObj[ i ].Field).FieldName;
						((MxBoolean)KeyFieldsList[ i ].Field).Tag = ((Valraria.Data.MxBoolean)KeyFieldsList_dotNetObj[ i ].Field).Tag;
					}
					else if ( KeyFieldsList_dotNetObj[ i ].Field.GetType() == typeof( Valraria.Data.MxDouble ) )
					{
						// DecimalPlaces, both bounds and Value are copied as four separate
						// properties. Nothing here rounds Value to DecimalPlaces or checks it
						// against the bounds.
						KeyFieldsList[ i ].Field = new MxDouble();
						((MxDouble)KeyFieldsList[ i ].Field).DecimalPlaces = ((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ i ].Field).DecimalPlaces;
						((MxDouble)KeyFieldsList[ i ].Field).MaximumValue = ((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ i ].Field).MaximumValue;
						((MxDouble)KeyFieldsList[ i ].Field).MinimumValue = ((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ i ].Field).MinimumValue;
						((MxDouble)KeyFieldsList[ i ].Field).Value = ((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ i ].Field).Value;
						((MxDouble)KeyFieldsList[ i ].Field).Key = ((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ i ].Field).Key;
						((MxDouble)KeyFieldsList[ i ].Field).OptionListDefined = ((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ i ].Field).OptionListDefined;
						((MxDouble)KeyFieldsList[ i ].Field).OptionListExclusive = ((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ i ].Field).OptionListExclusive;
						((MxDouble)KeyFieldsList[ i ].Field).Mandatory = ((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ i ].Field).Mandatory;
						((MxDouble)KeyFieldsList[ i ].Field).OptionListId = ((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ i ].Field).OptionListId;
						((MxDouble)KeyFieldsList[ i ].Field).ResourceId = ((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ i ].Field).ResourceId;
						((MxDouble)KeyFieldsList[ i ].Field).Modifiable = ((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ i ].Field).Modifiable;
						((MxDouble)KeyFieldsList[ i ].Field).FieldLabel = ((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ i ].Field).FieldLabel;
						((MxDouble)KeyFieldsList[ i ].Field).FieldName = ((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ i ].Field).FieldName;
						((MxDouble)KeyFieldsList[ i ].Field).Tag = ((Valraria.Data.MxDouble)KeyFieldsList_dotNetObj[ i ].Field).Tag;
					}
					else if ( KeyFieldsList_dotNetObj[ i ].Field.GetType() == typeof( Valraria.Data.MxDateTime ) )
					{
						// The time, date and combined values are copied unconditionally here,
						// nulls included. On the way in, by contrast, a null left the library
						// value alone. MxDateTimePattern is read from the library type's static
						// member, so every wire date field in the response carries the same
						// pattern.
						KeyFieldsList[ i ].Field = new MxDateTime();
						((MxDateTime)KeyFieldsList[ i ].Field).NullPossible = ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ i ].Field).NullPossible;
						((MxDateTime)KeyFieldsList[ i ].Field).TimeValue = ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ i ].Field).TimeValue;
						((MxDateTime)KeyFieldsList[ i ].Field).DateValue = ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ i ].Field).DateValue;
						((MxDateTime)KeyFieldsList[ i ].Field).Value = ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ i ].Field).Value;
						((MxDateTime)KeyFieldsList[ i ].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						((MxDateTime)KeyFieldsList[ i ].Field).Key = ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ i ].Field).Key;
						((MxDateTime)KeyFieldsList[ i ].Field).OptionListDefined = ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ i ].Field).OptionListDefined;
						((MxDateTime)KeyFieldsList[ i ].Field).OptionListExclusive = ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ i ].Field).OptionListExclusive;
						((MxDateTime)KeyFieldsList[ i ].Field).Mandatory = ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ i ].Field).Mandatory;
						((MxDateTime)KeyFieldsList[ i ].Field).OptionListId = ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ i ].Field).OptionListId;
						((MxDateTime)KeyFieldsList[ i ].Field).ResourceId = ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ i ].Field).ResourceId;
						((MxDateTime)KeyFieldsList[ i ].Field).Modifiable = ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ i ].Field).Modifiable;
						((MxDateTime)KeyFieldsList[ i ].Field).FieldLabel = ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ i ].Field).FieldLabel;
						((MxDateTime)KeyFieldsList[ i ].Field).FieldName = ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ i ].Field).FieldName;
						((MxDateTime)KeyFieldsList[ i ].Field).Tag = ((Valraria.Data.MxDateTime)KeyFieldsList_dotNetObj[ i ].Field).Tag;
					}
					else if ( KeyFieldsList_dotNetObj[ i ].Field.GetType() == typeof( Valraria.Data.MxLong ) )
					{
						// Long fields copy both bounds and then Value, the same set as integer
						// fields. Only the wire type created differs.
						KeyFieldsList[ i ].Field = new MxLong();
						((MxLong)KeyFieldsList[ i ].Field).MaximumValue = ((Valraria.Data.MxLong)KeyFieldsList_dotNetObj[ i ].Field).MaximumValue;
						((MxLong)KeyFieldsList[ i ].Field).MinimumValue = ((Valraria.Data.MxLong)KeyFieldsList_dotNetObj[ i ].Field).MinimumValue;
						((MxLong)KeyFieldsList[ i ].Field).Value = ((Valraria.Data.MxLong)KeyFieldsList_dotNetObj[ i ].Field).Value;
						((MxLong)KeyFieldsList[ i ].Field).Key = ((Valraria.Data.MxLong)KeyFieldsList_dotNetObj[ i ].Field).Key;
						((MxLong)KeyFieldsList[ i ].Field).OptionListDefined = ((Valraria.Data.MxLong)KeyFieldsList_dotNetObj[ i ].Field).OptionListDefined;
						((MxLong)KeyFieldsList[ i ].Field).OptionListExclusive = ((Valraria.Data.MxLong)KeyFieldsList_dotNetObj[ i ].Field).OptionListExclusive;
						((MxLong)KeyFieldsList[ i ].Field).Mandatory = ((Valraria.Data.MxLong)KeyFieldsList_dotNetObj[ i ].Field).Mandatory;
						((MxLong)KeyFieldsList[ i ].Field).OptionListId = ((Valraria.Data.MxLong)KeyFieldsList_dotNetObj[ i ].Field).OptionListId;
						((MxLong)KeyFieldsList[ i ].Field).ResourceId = ((Valraria.Data.MxLong)KeyFieldsList_dotNetObj[ i ].Field).ResourceId;
						((MxLong)KeyFieldsList[ i ].Field).Modifiable = ((Valraria.Data.MxLong)KeyFieldsList_dotNetObj[ i ].Field).Modifiable;
						((MxLong)KeyFieldsList[ i ].Field).FieldLabel = ((Valraria.Data.MxLong)KeyFieldsList_dotNetObj[ i ].Field).FieldLabel;
						((MxLong)KeyFieldsList[ i ].Field).FieldName = ((Valraria.Data.MxLong)KeyFieldsList_dotNetObj[ i ].Field).FieldName;
						((MxLong)KeyFieldsList[ i ].Field).Tag = ((Valraria.Data.MxLong)KeyFieldsList_dotNetObj[ i ].Field).Tag;
					}
					else if ( KeyFieldsList_dotNetObj[ i ].Field.GetType() == typeof( Valraria.Data.MxTable ) )
					{
						// The new MxTable gets an Option array sized to the library table's
						// Items.Count before the loop fills it. An empty table therefore still
						// arrives as a zero-length array.
						KeyFieldsList[ i ].Field = new MxTable();
						((MxTable)KeyFieldsList[ i ].Field).Items = new Option[ ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).Items.Count ];
						// Each table option becomes a new Option at the same position, with Key
						// bound through Valraria.Data.MxObject. The table's own common properties
						// are copied after the loop ends.
						for ( int j = 0; j < ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).Items.Count; j++ )
						{
							((MxTable)KeyFieldsList[ i ].Field).Items[ j ] = new Option();
							((MxTable)KeyFieldsList[ i ].Field).Items[ j ].Inactive = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).Items[ j ].Inactive;
							((MxTable)KeyFieldsList[ i ].Field).Items[ j ].AlternateSortValue = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).Items[ j ].AlternateSortValue;
							((MxTable)KeyFieldsList[ i ].Field).Items[ j ].FieldValue = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).Items[ j ].FieldValue;
							((MxTable)KeyFieldsList[ i ].Field).Items[ j ].DisplayValue = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).Items[ j ].DisplayValue;
							((MxTable)KeyFieldsList[ i ].Field).Items[ j ].InternalOptionListId = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).Items[ j ].InternalOptionListId;
							((MxTable)KeyFieldsList[ i ].Field).Items[ j ].OptionListId = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).Items[ j ].OptionListId;
							((MxTable)KeyFieldsList[ i ].Field).Items[ j ].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).Items[ j ]).Key;
						}
						((MxTable)KeyFieldsList[ i ].Field).Key = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).Key;
						((MxTable)KeyFieldsList[ i ].Field).OptionListDefined = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).OptionListDefined;
						((MxTable)KeyFieldsList[ i ].Field).OptionListExclusive = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).OptionListExclusive;
						((MxTable)KeyFieldsList[ i ].Field).Mandatory = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).Mandatory;
						((MxTable)KeyFieldsList[ i ].Field).OptionListId = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).OptionListId;
						((MxTable)KeyFieldsList[ i ].Field).ResourceId = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).ResourceId;
						((MxTable)KeyFieldsList[ i ].Field).Modifiable = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).Modifiable;
						((MxTable)KeyFieldsList[ i ].Field).FieldLabel = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).FieldLabel;
						((MxTable)KeyFieldsList[ i ].Field).FieldName = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).FieldName;
						((MxTable)KeyFieldsList[ i ].Field).Tag = ((Valraria.Data.MxTable)KeyFieldsList_dotNetObj[ i ].Field).Tag;
					}
					else
					{
						// A library Field whose exact type none of the seven branches names is not
						// rebuilt. No new wire Field is created, and its common properties are
						// written onto the Field the new wire UdfDefinition already holds.
						KeyFieldsList[ i ].Field.Key = KeyFieldsList_dotNetObj[ i ].Field.Key;
						// The option-list flags and id are copied in the same order as in every
						// typed branch, so each field type reports the same set of common
						// properties.
						KeyFieldsList[ i ].Field.OptionListDefined = KeyFieldsList_dotNetObj[ i ].Field.OptionListDefined;
						KeyFieldsList[ i ].Field.OptionListExclusive = KeyFieldsList_dotNetObj[ i ].Field.OptionListExclusive;
						KeyFieldsList[ i ].Field.Mandatory = KeyFieldsList_dotNetObj[ i ].Field.Mandatory;
						KeyFieldsList[ i ].Field.OptionListId = KeyFieldsList_dotNetObj[ i ].Field.OptionListId;
						KeyFieldsList[ i ].Field.ResourceId = KeyFieldsList_dotNetObj[ i ].Field.ResourceId;
						// Modifiable is copied for every field type, fallback included. The caller
						// therefore sees, for each field, the library-side flag that gated the
						// inbound value copy.
						KeyFieldsList[ i ].Field.Modifiable = KeyFieldsList_dotNetObj[ i ].Field.Modifiable;
						// FieldLabel reaches the caller only from the library; the inbound path
						// never sets it.
						KeyFieldsList[ i ].Field.FieldLabel = KeyFieldsList_dotNetObj[ i ].Field.FieldLabel;
						KeyFieldsList[ i ].Field.FieldName = KeyFieldsList_dotNetObj[ i ].Field.FieldName;
						KeyFieldsList[ i ].Field.Tag = KeyFieldsList_dotNetObj[ i ].Field.Tag;
					}
				}
			}
			//end outdata
			//begin outdata

			ReturnValue = new UdfDefinition[ ReturnValue_dotNetObj.Count ];
			// ReturnValue is a new array sized to the returned list's Count, so the array the
			// caller passed in is discarded, not reused. An empty returned list gives a
			// zero-length array, not null.
			for ( int i = 0; i < ReturnValue_dotNetObj.Count; i++ )
			{
				// The returned list is converted with the same rules as KeyFieldsList, but into
				// separate new objects. Where the returned list holds the same library objects as
				// the list passed in, the caller still gets two independent copies.
				if ( ReturnValue_dotNetObj[ i ] == null )
				{
					// Null entries stay null here as well, so ReturnValue's length always equals
					// the returned Count.
					ReturnValue[ i ] = null;
				}
				else if ( ReturnValue_dotNetObj[ i ].GetType() == typeof( Valraria.Data.KeyFieldDefinition ) )
				{
					// Only an exact Valraria.Data.KeyFieldDefinition in the returned list takes
					// this branch and keeps its KeyFieldSortValue. Base members are read through
					// the UdfDefinition cast, in the same order used when rewriting KeyFieldsList.
					ReturnValue[ i ] = new KeyFieldDefinition();
					((KeyFieldDefinition)ReturnValue[ i ]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ]).KeyFieldSortValue;
					((KeyFieldDefinition)ReturnValue[ i ]).CodeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).CodeId;
					((KeyFieldDefinition)ReturnValue[ i ]).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).AnnuallyRecurringNoYear;
					((KeyFieldDefinition)ReturnValue[ i ]).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).AnnuallyRecurringWithYear;
					((KeyFieldDefinition)ReturnValue[ i ]).MaximumCharacters = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).MaximumCharacters;
					((KeyFieldDefinition)ReturnValue[ i ]).Encrypted = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Encrypted;
					((KeyFieldDefinition)ReturnValue[ i ]).AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).AlternateSortValue;
					((KeyFieldDefinition)ReturnValue[ i ]).UserClass = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).UserClass;
					((KeyFieldDefinition)ReturnValue[ i ]).UserInt = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).UserInt;
					((KeyFieldDefinition)ReturnValue[ i ]).Items = new Option[ ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Items.Count ];
					// Definition options are rebuilt as a fresh Option array of the returned
					// entry's Items.Count, filled position by position, each Key bound through
					// Valraria.Data.MxObject.
					for ( int j = 0; j < ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Items.Count; j++ )
					{
						((KeyFieldDefinition)ReturnValue[ i ]).Items[ j ] = new Option();
						((KeyFieldDefinition)ReturnValue[ i ]).Items[ j ].Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Items[ j ].Inactive;
						((KeyFieldDefinition)ReturnValue[ i ]).Items[ j ].AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Items[ j ].AlternateSortValue;
						((KeyFieldDefinition)ReturnValue[ i ]).Items[ j ].FieldValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Items[ j ].FieldValue;
						((KeyFieldDefinition)ReturnValue[ i ]).Items[ j ].DisplayValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Items[ j ].DisplayValue;
						((KeyFieldDefinition)ReturnValue[ i ]).Items[ j ].InternalOptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Items[ j ].InternalOptionListId;
						((KeyFieldDefinition)ReturnValue[ i ]).Items[ j ].OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Items[ j ].OptionListId;
						((KeyFieldDefinition)ReturnValue[ i ]).Items[ j ].Key = ((Valraria.Data.MxObject)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Items[ j ]).Key;
					}
					((KeyFieldDefinition)ReturnValue[ i ]).TypeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).TypeId;
					((KeyFieldDefinition)ReturnValue[ i ]).DataType = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).DataType;
					((KeyFieldDefinition)ReturnValue[ i ]).Owner = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Owner;
					((KeyFieldDefinition)ReturnValue[ i ]).Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Key;
					((KeyFieldDefinition)ReturnValue[ i ]).Folder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Folder;
					((KeyFieldDefinition)ReturnValue[ i ]).SingleSelect = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).SingleSelect;
					((KeyFieldDefinition)ReturnValue[ i ]).Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Inactive;
					((KeyFieldDefinition)ReturnValue[ i ]).InInactiveFolder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).InInactiveFolder;
					((KeyFieldDefinition)ReturnValue[ i ]).Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Mandatory;
					((KeyFieldDefinition)ReturnValue[ i ]).Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Modifiable;
					((KeyFieldDefinition)ReturnValue[ i ]).FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).FieldName;
					((KeyFieldDefinition)ReturnValue[ i ]).Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Tag;
					// Field conversion follows the same exact-type chain. A date-time Field again
					// takes its pattern from the library's static member, and an unnamed type
					// writes onto the Field the new KeyFieldDefinition already holds.
					if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field == null)
					{
						((KeyFieldDefinition)ReturnValue[ i ]).Field = null;
					}
					else if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.GetType() == typeof( Valraria.Data.MxInteger ) )
					{
						((KeyFieldDefinition)ReturnValue[ i ]).Field = new MxInteger();
						((MxInteger)((KeyFieldDefinition)ReturnValue[ i ]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Value;
						((MxInteger)((KeyFieldDefinition)ReturnValue[ i ]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).MaximumValue;
						((MxInteger)((KeyFieldDefinition)ReturnValue[ i ]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).MinimumValue;
						((MxInteger)((KeyFieldDefinition)ReturnValue[ i ]).Field).Key = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Key;
						((MxInteger)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListDefined = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListDefined;
						((MxInteger)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListExclusive = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListExclusive;
						((MxInteger)((KeyFieldDefinition)ReturnValue[ i ]).Field).Mandatory = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Mandatory;
						((MxInteger)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListId = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListId;
						((MxInteger)((KeyFieldDefinition)ReturnValue[ i ]).Field).ResourceId = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).ResourceId;
						((MxInteger)((KeyFieldDefinition)ReturnValue[ i ]).Field).Modifiable = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Modifiable;
						((MxInteger)((KeyFieldDefinition)ReturnValue[ i ]).Field).FieldLabel = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).FieldLabel;
						((MxInteger)((KeyFieldDefinition)ReturnValue[ i ]).Field).FieldName = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).FieldName;
						((MxInteger)((KeyFieldDefinition)ReturnValue[ i ]).Field).Tag = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Tag;
					}
					else if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.GetType() == typeof( Valraria.Data.MxString ) )
					{
						((KeyFieldDefinition)ReturnValue[ i ]).Field = new MxString();
						((MxString)((KeyFieldDefinition)ReturnValue[ i ]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).MustBeUserOrGroupKey;
						((MxString)((KeyFieldDefinition)ReturnValue[ i ]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).MustBeUserKey;
						((MxString)((KeyFieldDefinition)ReturnValue[ i ]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).MaximumCharacters;
						((MxString)((KeyFieldDefinition)ReturnValue[ i ]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).MinimumCharacters;
						((MxString)((KeyFieldDefinition)ReturnValue[ i ]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Value;
						((MxString)((KeyFieldDefinition)ReturnValue[ i ]).Field).Key = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Key;
						((MxString)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListDefined = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListDefined;
						((MxString)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListExclusive = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListExclusive;
						((MxString)((KeyFieldDefinition)ReturnValue[ i ]).Field).Mandatory = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Mandatory;
						((MxString)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListId = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListId;
						((MxString)((KeyFieldDefinition)ReturnValue[ i ]).Field).ResourceId = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).ResourceId;
						((MxString)((KeyFieldDefinition)ReturnValue[ i ]).Field).Modifiable = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Modifiable;
						((MxString)((KeyFieldDefinition)ReturnValue[ i ]).Field).FieldLabel = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).FieldLabel;
						((MxString)((KeyFieldDefinition)ReturnValue[ i ]).Field).FieldName = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).FieldName;
						((MxString)((KeyFieldDefinition)ReturnValue[ i ]).Field).Tag = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Tag;
					}
					else if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.GetType() == typeof( Valraria.Data.MxBoolean ) )
					{
						((KeyFieldDefinition)ReturnValue[ i ]).Field = new MxBoolean();
						((MxBoolean)((KeyFieldDefinition)ReturnValue[ i ]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Value;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[ i ]).Field).Key = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Key;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListDefined = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListDefined;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListExclusive;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[ i ]).Field).Mandatory = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Mandatory;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListId = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListId;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[ i ]).Field).ResourceId = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).ResourceId;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[ i ]).Field).Modifiable = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Modifiable;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[ i ]).Field).FieldLabel = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).FieldLabel;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[ i ]).Field).FieldName = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).FieldName;
						((MxBoolean)((KeyFieldDefinition)ReturnValue[ i ]).Field).Tag = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Tag;
					}
					else if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.GetType() == typeof( Valraria.Data.MxDouble ) )
					{
						((KeyFieldDefinition)ReturnValue[ i ]).Field = new MxDouble();
						((MxDouble)((KeyFieldDefinition)ReturnValue[ i ]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).DecimalPlaces;
						((MxDouble)((KeyFieldDefinition)ReturnValue[ i ]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).MaximumValue;
						((MxDouble)((KeyFieldDefinition)ReturnValue[ i ]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).MinimumValue;
						((MxDouble)((KeyFieldDefinition)ReturnValue[ i ]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Value;
						((MxDouble)((KeyFieldDefinition)ReturnValue[ i ]).Field).Key = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Key;
						((MxDouble)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListDefined = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListDefined;
						((MxDouble)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListExclusive = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListExclusive;
						((MxDouble)((KeyFieldDefinition)ReturnValue[ i ]).Field).Mandatory = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Mandatory;
						((MxDouble)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListId = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListId;
						((MxDouble)((KeyFieldDefinition)ReturnValue[ i ]).Field).ResourceId = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).ResourceId;
						((MxDouble)((KeyFieldDefinition)ReturnValue[ i ]).Field).Modifiable = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Modifiable;
						((MxDouble)((KeyFieldDefinition)ReturnValue[ i ]).Field).FieldLabel = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).FieldLabel;
						((MxDouble)((KeyFieldDefinition)ReturnValue[ i ]).Field).FieldName = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).FieldName;
						((MxDouble)((KeyFieldDefinition)ReturnValue[ i ]).Field).Tag = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Tag;
					}
					else if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.GetType() == typeof( Valraria.Data.MxDateTime ) )
					{
						((KeyFieldDefinition)ReturnValue[ i ]).Field = new MxDateTime();
						((MxDateTime)((KeyFieldDefinition)ReturnValue[ i ]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).NullPossible;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[ i ]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).TimeValue;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[ i ]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).DateValue;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[ i ]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Value;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[ i ]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[ i ]).Field).Key = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Key;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListDefined = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListDefined;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListExclusive;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[ i ]).Field).Mandatory = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Mandatory;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListId = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListId;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[ i ]).Field).ResourceId = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).ResourceId;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[ i ]).Field).Modifiable = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Modifiable;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[ i ]).Field).FieldLabel = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).FieldLabel;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[ i ]).Field).FieldName = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).FieldName;
						((MxDateTime)((KeyFieldDefinition)ReturnValue[ i ]).Field).Tag = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Tag;
					}
					else if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.GetType() == typeof( Valraria.Data.MxLong ) )
					{
						((KeyFieldDefinition)ReturnValue[ i ]).Field = new MxLong();
						((MxLong)((KeyFieldDefinition)ReturnValue[ i ]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).MaximumValue;
						((MxLong)((KeyFieldDefinition)ReturnValue[ i ]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).MinimumValue;
						((MxLong)((KeyFieldDefinition)ReturnValue[ i ]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Value;
						((MxLong)((KeyFieldDefinition)ReturnValue[ i ]).Field).Key = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Key;
						((MxLong)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListDefined = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListDefined;
						((MxLong)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListExclusive = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListExclusive;
						((MxLong)((KeyFieldDefinition)ReturnValue[ i ]).Field).Mandatory = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Mandatory;
						((MxLong)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListId = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListId;
						((MxLong)((KeyFieldDefinition)ReturnValue[ i ]).Field).ResourceId = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).ResourceId;
						((MxLong)((KeyFieldDefinition)ReturnValue[ i ]).Field).Modifiable = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Modifiable;
						((MxLong)((KeyFieldDefinition)ReturnValue[ i ]).Field).FieldLabel = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).FieldLabel;
						((MxLong)((KeyFieldDefinition)ReturnValue[ i ]).Field).FieldName = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).FieldName;
						((MxLong)((KeyFieldDefinition)ReturnValue[ i ]).Field).Tag = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Tag;
					}
					else if ( ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.GetType() == typeof( Valraria.Data.MxTable ) )
					{
						((KeyFieldDefinition)ReturnValue[ i ]).Field = new MxTable();
						((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).Items = new Option[ ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Items.Count ];
						// Table options in a returned KeyFieldDefinition are copied one new Option
						// per element, keys read through Valraria.Data.MxObject. The table's
						// common properties follow the loop.
						for ( int j = 0; j < ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Items.Count; j++ )
						{
							((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).Items[ j ] = new Option();
							((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).Items[ j ].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Items[ j ].Inactive;
							((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).Items[ j ].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Items[ j ].AlternateSortValue;
							((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).Items[ j ].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Items[ j ].FieldValue;
							((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).Items[ j ].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Items[ j ].DisplayValue;
							((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).Items[ j ].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Items[ j ].InternalOptionListId;
							((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).Items[ j ].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Items[ j ].OptionListId;
							((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).Items[ j ].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Items[ j ]).Key;
						}
						((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).Key = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Key;
						((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListDefined = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListDefined;
						((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListExclusive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListExclusive;
						((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).Mandatory = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Mandatory;
						((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).OptionListId;
						((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).ResourceId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).ResourceId;
						((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).Modifiable = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Modifiable;
						((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).FieldLabel = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).FieldLabel;
						((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).FieldName = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).FieldName;
						((MxTable)((KeyFieldDefinition)ReturnValue[ i ]).Field).Tag = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field).Tag;
					}
					else
					{
						((KeyFieldDefinition)ReturnValue[ i ]).Field.Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.Key;
						((KeyFieldDefinition)ReturnValue[ i ]).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.OptionListDefined;
						((KeyFieldDefinition)ReturnValue[ i ]).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.OptionListExclusive;
						((KeyFieldDefinition)ReturnValue[ i ]).Field.Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.Mandatory;
						((KeyFieldDefinition)ReturnValue[ i ]).Field.OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.OptionListId;
						((KeyFieldDefinition)ReturnValue[ i ]).Field.ResourceId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.ResourceId;
						((KeyFieldDefinition)ReturnValue[ i ]).Field.Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.Modifiable;
						((KeyFieldDefinition)ReturnValue[ i ]).Field.FieldLabel = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.FieldLabel;
						((KeyFieldDefinition)ReturnValue[ i ]).Field.FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.FieldName;
						((KeyFieldDefinition)ReturnValue[ i ]).Field.Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)ReturnValue_dotNetObj[ i ])).Field.Tag;
					}
				}
				else
				{
					// Returned entries that are not exact KeyFieldDefinitions become plain wire
					// UdfDefinitions. A library subclass of KeyFieldDefinition therefore comes
					// back without its sort value.
					ReturnValue[ i ] = new UdfDefinition();
					// Values are read from the returned entry, not from the list passed in. Where
					// the two lists differ, ReturnValue and KeyFieldsList can report different
					// definitions at the same index.
					ReturnValue[ i ].CodeId = ReturnValue_dotNetObj[ i ].CodeId;
					ReturnValue[ i ].AnnuallyRecurringNoYear = ReturnValue_dotNetObj[ i ].AnnuallyRecurringNoYear;
					ReturnValue[ i ].AnnuallyRecurringWithYear = ReturnValue_dotNetObj[ i ].AnnuallyRecurringWithYear;
					ReturnValue[ i ].MaximumCharacters = ReturnValue_dotNetObj[ i ].MaximumCharacters;
					// Encrypted, like every definition value in this pass, is read from the
					// returned list's entry, not from the rewritten KeyFieldsList.
					ReturnValue[ i ].Encrypted = ReturnValue_dotNetObj[ i ].Encrypted;
					ReturnValue[ i ].AlternateSortValue = ReturnValue_dotNetObj[ i ].AlternateSortValue;
					ReturnValue[ i ].UserClass = ReturnValue_dotNetObj[ i ].UserClass;
					ReturnValue[ i ].UserInt = ReturnValue_dotNetObj[ i ].UserInt;
					// Items is always allocated, zero-length when the returned entry has no
					// options, so the caller never receives a null options array for a non-null
					// entry.
					ReturnValue[ i ].Items = new Option[ ReturnValue_dotNetObj[ i ].Items.Count ];
					// Options keep their library order, so option j of the returned entry becomes
					// Items[j]. Example: an entry with 3 options fills positions 0, 1 and 2.
					for ( int j = 0; j < ReturnValue_dotNetObj[ i ].Items.Count; j++ )
					{
						ReturnValue[ i ].Items[ j ] = new Option();
						ReturnValue[ i ].Items[ j ].Inactive = ReturnValue_dotNetObj[ i ].Items[ j ].Inactive;
						ReturnValue[ i ].Items[ j ].AlternateSortValue = ReturnValue_dotNetObj[ i ].Items[ j ].AlternateSortValue;
						ReturnValue[ i ].Items[ j ].FieldValue = ReturnValue_dotNetObj[ i ].Items[ j ].FieldValue;
						ReturnValue[ i ].Items[ j ].DisplayValue = ReturnValue_dotNetObj[ i ].Items[ j ].DisplayValue;
						ReturnValue[ i ].Items[ j ].InternalOptionListId = ReturnValue_dotNetObj[ i ].Items[ j ].InternalOptionListId;
						ReturnValue[ i ].Items[ j ].OptionListId = ReturnValue_dotNetObj[ i ].Items[ j ].OptionListId;
						// Key is bound through Valraria.Data.MxObject here as in every other
						// option copy, so all option keys come from the same declared member.
						ReturnValue[ i ].Items[ j ].Key = ((Valraria.Data.MxObject)ReturnValue_dotNetObj[ i ].Items[ j ]).Key;
					}
					// TypeId and DataType are copied without being checked against the Field
					// conversion that follows.
					ReturnValue[ i ].TypeId = ReturnValue_dotNetObj[ i ].TypeId;
					ReturnValue[ i ].DataType = ReturnValue_dotNetObj[ i ].DataType;
					ReturnValue[ i ].Owner = ReturnValue_dotNetObj[ i ].Owner;
					// Key identifies which definition each returned position holds, so a caller
					// can find the moved entry by matching KeyFieldDefinitionKey against these
					// keys.
					ReturnValue[ i ].Key = ReturnValue_dotNetObj[ i ].Key;
					ReturnValue[ i ].Folder = ReturnValue_dotNetObj[ i ].Folder;
					ReturnValue[ i ].SingleSelect = ReturnValue_dotNetObj[ i ].SingleSelect;
					ReturnValue[ i ].Inactive = ReturnValue_dotNetObj[ i ].Inactive;
					ReturnValue[ i ].InInactiveFolder = ReturnValue_dotNetObj[ i ].InInactiveFolder;
					ReturnValue[ i ].Mandatory = ReturnValue_dotNetObj[ i ].Mandatory;
					// Definition-level Modifiable comes from the returned entry, separate from the
					// Field-level flag copied inside each typed branch.
					ReturnValue[ i ].Modifiable = ReturnValue_dotNetObj[ i ].Modifiable;
					ReturnValue[ i ].FieldName = ReturnValue_dotNetObj[ i ].FieldName;
					ReturnValue[ i ].Tag = ReturnValue_dotNetObj[ i ].Tag;
					// A null Field on a returned entry yields a null wire Field. Otherwise a new
					// wire Field is built by exact runtime type, as for KeyFieldsList.
					if ( ReturnValue_dotNetObj[ i ].Field == null)
					{
						ReturnValue[ i ].Field = null;
					}
					else if ( ReturnValue_dotNetObj[ i ].Field.GetType() == typeof( Valraria.Data.MxInteger ) )
					{
						// Returned integer fields become new MxInteger objects carrying Value,
						// both bounds and every common field property.
						ReturnValue[ i ].Field = new MxInteger();
						((MxInteger)ReturnValue[ i ].Field).Value = ((Valraria.Data.MxInteger)ReturnValue_dotNetObj[ i ].Field).Value;
						((MxInteger)ReturnValue[ i ].Field).MaximumValue = ((Valraria.Data.MxInteger)ReturnValue_dotNetObj[ i ].Field).MaximumValue;
						((MxInteger)ReturnValue[ i ].Field).MinimumValue = ((Valraria.Data.MxInteger)ReturnValue_dotNetObj[ i ].Field).MinimumValue;
						((MxInteger)ReturnValue[ i ].Field).Key = ((Valraria.Data.MxInteger)ReturnValue_dotNetObj[ i ].Field).Key;
						((MxInteger)ReturnValue[ i ].Field).OptionListDefined = ((Valraria.Data.MxInteger)ReturnValue_dotNetObj[ i ].Field).OptionListDefined;
						((MxInteger)ReturnValue[ i ].Field).OptionListExclusive = ((Valraria.Data.MxInteger)ReturnValue_dotNetObj[ i ].Field).OptionListExclusive;
						((MxInteger)ReturnValue[ i ].Field).Mandatory = ((Valraria.Data.MxInteger)ReturnValue_dotNetObj[ i ].Field).Mandatory;
						((MxInteger)ReturnValue[ i ].Field).OptionListId = ((Valraria.Data.MxInteger)ReturnValue_dotNetObj[ i ].Field).OptionListId;
						((MxInteger)ReturnValue[ i ].Field).ResourceId = ((Valraria.Data.MxInteger)ReturnValue_dotNetObj[ i ].Field).ResourceId;
						((MxInteger)ReturnValue[ i ].Field).Modifiable = ((Valraria.Data.MxInteger)ReturnValue_dotNetObj[ i ].Field).Modifiable;
						((MxInteger)ReturnValue[ i ].Field).FieldLabel = ((Valraria.Data.MxInteger)ReturnValue_dotNetObj[ i ].Field).FieldLabel;
						((MxInteger)ReturnValue[ i ].Field).FieldName = ((Valraria.Data.MxInteger)ReturnValue_dotNetObj[ i ].Field).FieldName;
						((MxInteger)ReturnValue[ i ].Field).Tag = ((Valraria.Data.MxInteger)ReturnValue_dotNetObj[ i ].Field).Tag;
					}
					else if ( ReturnValue_dotNetObj[ i ].Field.GetType() == typeof( Valraria.Data.MxString ) )
					{
						// Returned string values are copied with no null test, so a null library
						// Value reaches the caller as null, and both user-key flags are copied
						// separately.
						ReturnValue[ i ].Field = new MxString();
						((MxString)ReturnValue[ i ].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)ReturnValue_dotNetObj[ i ].Field).MustBeUserOrGroupKey;
						((MxString)ReturnValue[ i ].Field).MustBeUserKey = ((Valraria.Data.MxString)ReturnValue_dotNetObj[ i ].Field).MustBeUserKey;
						((MxString)ReturnValue[ i ].Field).MaximumCharacters = ((Valraria.Data.MxString)ReturnValue_dotNetObj[ i ].Field).MaximumCharacters;
						((MxString)ReturnValue[ i ].Field).MinimumCharacters = ((Valraria.Data.MxString)ReturnValue_dotNetObj[ i ].Field).MinimumCharacters;
						((MxString)ReturnValue[ i ].Field).Value = ((Valraria.Data.MxString)ReturnValue_dotNetObj[ i ].Field).Value;
						((MxString)ReturnValue[ i ].Field).Key = ((Valraria.Data.MxString)ReturnValue_dotNetObj[ i ].Field).Key;
						((MxString)ReturnValue[ i ].Field).OptionListDefined = ((Valraria.Data.MxString)ReturnValue_dotNetObj[ i ].Field).OptionListDefined;
						((MxString)ReturnValue[ i ].Field).OptionListExclusive = ((Valraria.Data.MxString)ReturnValue_dotNetObj[ i ].Field).OptionListExclusive;
						((MxString)ReturnValue[ i ].Field).Mandatory = ((Valraria.Data.MxString)ReturnValue_dotNetObj[ i ].Field).Mandatory;
						((MxString)ReturnValue[ i ].Field).OptionListId = ((Valraria.Data.MxString)ReturnValue_dotNetObj[ i ].Field).OptionListId;
						((MxString)ReturnValue[ i ].Field).ResourceId = ((Valraria.Data.MxString)ReturnValue_dotNetObj[ i ].Field).ResourceId;
						((MxString)ReturnValue[ i ].Field).Modifiable = ((Valraria.Data.MxString)ReturnValue_dotNetObj[ i ].Field).Modifiable;
						((MxString)ReturnValue[ i ].Field).FieldLabel = ((Valraria.Data.MxString)ReturnValue_dotNetObj[ i ].Field).FieldLabel;
						((MxString)ReturnValue[ i ].Field).FieldName = ((Valraria.Data.MxString)ReturnValue_dotNetObj[ i ].Field).FieldName;
						((MxString)ReturnValue[ i ].Field).Tag = ((Valraria.Data.MxString)ReturnValue_dotNetObj[ i ].Field).Tag;
					}
					else if ( ReturnValue_dotNetObj[ i ].Field.GetType() == typeof( Valraria.Data.MxBoolean ) )
					{
						// Returned boolean fields carry Value and the common field properties;
						// there are no bounds to copy.
						ReturnValue[ i ].Field = new MxBoolean();
						((MxBoolean)ReturnValue[ i ].Field).Value = ((Valraria.Data.MxBoolean)ReturnValue_dotNetObj[ i ].Field).Value;
						((MxBoolean)ReturnValue[ i ].Field).Key = ((Valraria.Data.MxBoolean)ReturnValue_dotNetObj[ i ].Field).Key;
						((MxBoolean)ReturnValue[ i ].Field).OptionListDefined = ((Valraria.Data.MxBoolean)ReturnValue_dotNetObj[ i ].Field).OptionListDefined;
						((MxBoolean)ReturnValue[ i ].Field).OptionListExclusive = ((Valraria.Data.MxBoolean)ReturnValue_dotNetObj[ i ].Field).OptionListExclusive;
						((MxBoolean)ReturnValue[ i ].Field).Mandatory = ((Valraria.Data.MxBoolean)ReturnValue_dotNetObj[ i ].Field).Mandatory;
						((MxBoolean)ReturnValue[ i ].Field).OptionListId = ((Valraria.Data.MxBoolean)ReturnValue_dotNetObj[ i ].Field).OptionListId;
						((MxBoolean)ReturnValue[ i ].Field).ResourceId = ((Valraria.Data.MxBoolean)ReturnValue_dotNetObj[ i ].Field).ResourceId;
						((MxBoolean)ReturnValue[ i ].Field).Modifiable = ((Valraria.Data.MxBoolean)ReturnValue_dotNetObj[ i ].Field).Modifiable;
						((MxBoolean)ReturnValue[ i ].Field).FieldLabel = ((Valraria.Data.MxBoolean)ReturnValue_dotNetObj[ i ].Field).FieldLabel;
						((MxBoolean)ReturnValue[ i ].Field).FieldName = ((Valraria.Data.MxBoolean)ReturnValue_dotNetObj[ i ].Field).FieldName;
						((MxBoolean)ReturnValue[ i ].Field).Tag = ((Valraria.Data.MxBoolean)ReturnValue_dotNetObj[ i ].Field).Tag;
					}
					else if ( ReturnValue_dotNetObj[ i ].Field.GetType() == typeof( Valraria.Data.MxDouble ) )
					{
						// Returned double fields copy DecimalPlaces, bounds and Value as separate
						// properties, with no rounding or range check.
						ReturnValue[ i ].Field = new MxDouble();
						((MxDouble)ReturnValue[ i ].Field).DecimalPlaces = ((Valraria.Data.MxDouble)ReturnValue_dotNetObj[ i ].Field).DecimalPlaces;
						((MxDouble)ReturnValue[ i ].Field).MaximumValue = ((Valraria.Data.MxDouble)ReturnValue_dotNetObj[ i ].Field).MaximumValue;
						((MxDouble)ReturnValue[ i ].Field).MinimumValue = ((Valraria.Data.MxDouble)ReturnValue_dotNetObj[ i ].Field).MinimumValue;
						((MxDouble)ReturnValue[ i ].Field).Value = ((Valraria.Data.MxDouble)ReturnValue_dotNetObj[ i ].Field).Value;
						((MxDouble)ReturnValue[ i ].Field).Key = ((Valraria.Data.MxDouble)ReturnValue_dotNetObj[ i ].Field).Key;
						((MxDouble)ReturnValue[ i ].Field).OptionListDefined = ((Valraria.Data.MxDouble)ReturnValue_dotNetObj[ i ].Field).OptionListDefined;
						((MxDouble)ReturnValue[ i ].Field).OptionListExclusive = ((Valraria.Data.MxDouble)ReturnValue_dotNetObj[ i ].Field).OptionListExclusive;
						((MxDouble)ReturnValue[ i ].Field).Mandatory = ((Valraria.Data.MxDouble)ReturnValue_dotNetObj[ i ].Field).Mandatory;
						((MxDouble)ReturnValue[ i ].Field).OptionListId = ((Valraria.Data.MxDouble)ReturnValue_dotNetObj[ i ].Field).OptionListId;
						((MxDouble)ReturnValue[ i ].Field).ResourceId = ((Valraria.Data.MxDouble)ReturnValue_dotNetObj[ i ].Field).ResourceId;
						((MxDouble)ReturnValue[ i ].Field).Modifiable = ((Valraria.Data.MxDouble)ReturnValue_dotNetObj[ i ].Field).Modifiable;
						((MxDouble)ReturnValue[ i ].Field).FieldLabel = ((Valraria.Data.MxDouble)ReturnValue_dotNetObj[ i ].Field).FieldLabel;
						((MxDouble)ReturnValue[ i ].Field).FieldName = ((Valraria.Data.MxDouble)ReturnValue_dotNetObj[ i ].Field).FieldName;
						((MxDouble)ReturnValue[ i ].Field).Tag = ((Valraria.Data.MxDouble)ReturnValue_dotNetObj[ i ].Field).Tag;
					}
					else if ( ReturnValue_dotNetObj[ i ].Field.GetType() == typeof( Valraria.Data.MxDateTime ) )
					{
						// Returned date fields take time, date and combined values as they are,
						// nulls included. The pattern comes from the library type's static member,
						// not from the Field instance.
						ReturnValue[ i ].Field = new MxDateTime();
						((MxDateTime)ReturnValue[ i ].Field).NullPossible = ((Valraria.Data.MxDateTime)ReturnValue_dotNetObj[ i ].Field).NullPossible;
						((MxDateTime)ReturnValue[ i ].Field).TimeValue = ((Valraria.Data.MxDateTime)ReturnValue_dotNetObj[ i ].Field).TimeValue;
						((MxDateTime)ReturnValue[ i ].Field).DateValue = ((Valraria.Data.MxDateTime)ReturnValue_dotNetObj[ i ].Field).DateValue;
						((MxDateTime)ReturnValue[ i ].Field).Value = ((Valraria.Data.MxDateTime)ReturnValue_dotNetObj[ i ].Field).Value;
						((MxDateTime)ReturnValue[ i ].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						((MxDateTime)ReturnValue[ i ].Field).Key = ((Valraria.Data.MxDateTime)ReturnValue_dotNetObj[ i ].Field).Key;
						((MxDateTime)ReturnValue[ i ].Field).OptionListDefined = ((Valraria.Data.MxDateTime)ReturnValue_dotNetObj[ i ].Field).OptionListDefined;
						((MxDateTime)ReturnValue[ i ].Field).OptionListExclusive = ((Valraria.Data.MxDateTime)ReturnValue_dotNetObj[ i ].Field).OptionListExclusive;
						((MxDateTime)ReturnValue[ i ].Field).Mandatory = ((Valraria.Data.MxDateTime)ReturnValue_dotNetObj[ i ].Field).Mandatory;
						((MxDateTime)ReturnValue[ i ].Field).OptionListId = ((Valraria.Data.MxDateTime)ReturnValue_dotNetObj[ i ].Field).OptionListId;
						((MxDateTime)ReturnValue[ i ].Field).ResourceId = ((Valraria.Data.MxDateTime)ReturnValue_dotNetObj[ i ].Field).ResourceId;
						((MxDateTime)ReturnValue[ i ].Field).Modifiable = ((Valraria.Data.MxDateTime)ReturnValue_dotNetObj[ i ].Field).Modifiable;
						((MxDateTime)ReturnValue[ i ].Field).FieldLabel = ((Valraria.Data.MxDateTime)ReturnValue_dotNetObj[ i ].Field).FieldLabel;
						((MxDateTime)ReturnValue[ i ].Field).FieldName = ((Valraria.Data.MxDateTime)ReturnValue_dotNetObj[ i ].Field).FieldName;
						((MxDateTime)ReturnValue[ i ].Field).Tag = ((Valraria.Data.MxDateTime)ReturnValue_dotNetObj[ i ].Field).Tag;
					}
					else if ( ReturnValue_dotNetObj[ i ].Field.GetType() == typeof( Valraria.Data.MxLong ) )
					{
						// Returned long fields copy both bounds and Value onto a new MxLong,
						// matching the integer branch property for property.
						ReturnValue[ i ].Field = new MxLong();
						((MxLong)ReturnValue[ i ].Field).MaximumValue = ((Valraria.Data.MxLong)ReturnValue_dotNetObj[ i ].Field).MaximumValue;
						((MxLong)ReturnValue[ i ].Field).MinimumValue = ((Valraria.Data.MxLong)ReturnValue_dotNetObj[ i ].Field).MinimumValue;
						((MxLong)ReturnValue[ i ].Field).Value = ((Valraria.Data.MxLong)ReturnValue_dotNetObj[ i ].Field).Value;
						((MxLong)ReturnValue[ i ].Field).Key = ((Valraria.Data.MxLong)ReturnValue_dotNetObj[ i ].Field).Key;
						((MxLong)ReturnValue[ i ].Field).OptionListDefined = ((Valraria.Data.MxLong)ReturnValue_dotNetObj[ i ].Field).OptionListDefined;
						((MxLong)ReturnValue[ i ].Field).OptionListExclusive = ((Valraria.Data.MxLong)ReturnValue_dotNetObj[ i ].Field).OptionListExclusive;
						((MxLong)ReturnValue[ i ].Field).Mandatory = ((Valraria.Data.MxLong)ReturnValue_dotNetObj[ i ].Field).Mandatory;
						((MxLong)ReturnValue[ i ].Field).OptionListId = ((Valraria.Data.MxLong)ReturnValue_dotNetObj[ i ].Field).OptionListId;
						((MxLong)ReturnValue[ i ].Field).ResourceId = ((Valraria.Data.MxLong)ReturnValue_dotNetObj[ i ].Field).ResourceId;
						((MxLong)ReturnValue[ i ].Field).Modifiable = ((Valraria.Data.MxLong)ReturnValue_dotNetObj[ i ].Field).Modifiable;
						((MxLong)ReturnValue[ i ].Field).FieldLabel = ((Valraria.Data.MxLong)ReturnValue_dotNetObj[ i ].Field).FieldLabel;
						((MxLong)ReturnValue[ i ].Field).FieldName = ((Valraria.Data.MxLong)ReturnValue_dotNetObj[ i ].Field).FieldName;
						((MxLong)ReturnValue[ i ].Field).Tag = ((Valraria.Data.MxLong)ReturnValue_dotNetObj[ i ].Field).Tag;
					}
					else if ( ReturnValue_dotNetObj[ i ].Field.GetType() == typeof( Valraria.Data.MxTable ) )
					{
						// Returned table fields get an Option array sized to the library table's
						// Items.Count, zero-length for an empty table.
						ReturnValue[ i ].Field = new MxTable();
						((MxTable)ReturnValue[ i ].Field).Items = new Option[ ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).Items.Count ];
						// Each returned table option becomes a new Option at the same index. The
						// table's common properties are copied after the loop.
						for ( int j = 0; j < ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).Items.Count; j++ )
						{
							((MxTable)ReturnValue[ i ].Field).Items[ j ] = new Option();
							((MxTable)ReturnValue[ i ].Field).Items[ j ].Inactive = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).Items[ j ].Inactive;
							((MxTable)ReturnValue[ i ].Field).Items[ j ].AlternateSortValue = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).Items[ j ].AlternateSortValue;
							((MxTable)ReturnValue[ i ].Field).Items[ j ].FieldValue = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).Items[ j ].FieldValue;
							((MxTable)ReturnValue[ i ].Field).Items[ j ].DisplayValue = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).Items[ j ].DisplayValue;
							((MxTable)ReturnValue[ i ].Field).Items[ j ].InternalOptionListId = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).Items[ j ].InternalOptionListId;
							((MxTable)ReturnValue[ i ].Field).Items[ j ].OptionListId = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).Items[ j ].OptionListId;
							((MxTable)ReturnValue[ i ].Field).Items[ j ].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).Items[ j ]).Key;
						}
						((MxTable)ReturnValue[ i ].Field).Key = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).Key;
						((MxTable)ReturnValue[ i ].Field).OptionListDefined = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).OptionListDefined;
						((MxTable)ReturnValue[ i ].Field).OptionListExclusive = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).OptionListExclusive;
						((MxTable)ReturnValue[ i ].Field).Mandatory = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).Mandatory;
						((MxTable)ReturnValue[ i ].Field).OptionListId = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).OptionListId;
						((MxTable)ReturnValue[ i ].Field).ResourceId = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).ResourceId;
						((MxTable)ReturnValue[ i ].Field).Modifiable = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).Modifiable;
						((MxTable)ReturnValue[ i ].Field).FieldLabel = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).FieldLabel;
						((MxTable)ReturnValue[ i ].Field).FieldName = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).FieldName;
						((MxTable)ReturnValue[ i ].Field).Tag = ((Valraria.Data.MxTable)ReturnValue_dotNetObj[ i ].Field).Tag;
					}
					else
					{
						// A returned Field whose exact type is none of the seven gets no new wire
						// Field. Its common properties are written onto the Field the new wire
						// UdfDefinition already holds.
						ReturnValue[ i ].Field.Key = ReturnValue_dotNetObj[ i ].Field.Key;
						ReturnValue[ i ].Field.OptionListDefined = ReturnValue_dotNetObj[ i ].Field.OptionListDefined;
						ReturnValue[ i ].Field.OptionListExclusive = ReturnValue_dotNetObj[ i ].Field.OptionListExclusive;
						ReturnValue[ i ].Field.Mandatory = ReturnValue_dotNetObj[ i ].Field.Mandatory;
						ReturnValue[ i ].Field.OptionListId = ReturnValue_dotNetObj[ i ].Field.OptionListId;
						ReturnValue[ i ].Field.ResourceId = ReturnValue_dotNetObj[ i ].Field.ResourceId;
						ReturnValue[ i ].Field.Modifiable = ReturnValue_dotNetObj[ i ].Field.Modifiable;
						ReturnValue[ i ].Field.FieldLabel = ReturnValue_dotNetObj[ i ].Field.FieldLabel;
						ReturnValue[ i ].Field.FieldName = ReturnValue_dotNetObj[ i ].Field.FieldName;
						ReturnValue[ i ].Field.Tag = ReturnValue_dotNetObj[ i ].Field.Tag;
					}
				}
			}
			//end outdata
		}
		catch ( MxException mxe )
		{
			// Reached only for an MxException thrown inside the try; every other exception passes
			// this catch by.
			retVal = false;
			// A new ErrorMessage replaces the null set at the start. Only this block sets retVal
			// to false, so a non-null errMsg always comes with false.
			errMsg = new ErrorMessage();
			// Detail and Message come from the exception's ErrorDetail and ErrorMessage
			// properties, not from the standard Exception.Message.
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		// retVal is returned whether or not the catch ran. After an MxException, each ref array
		// holds whatever had been written to it before the throw.
		return retVal;
	}
}
