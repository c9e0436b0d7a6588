/*
 * Exposes a SOAP web method that sends the caller's field definitions to the library's
 * DetailFieldAccess, has it load the current user's default case entry values into them, and
 * copies the results back into the caller's array. Data makes a round trip: each caller
 * UdfDefinition is converted into a Valraria.Data.UdfDefinition inside a UdfDefinitionList, that
 * list goes by reference to LoadCurrentUserDefaultCSCaseEntryValues, and each returned entry is
 * rebuilt as a new caller-side UdfDefinition or KeyFieldDefinition in the matching array slot.
 * Typed field values move between two parallel sets of Mx types, and in both directions the branch
 * is picked by exact runtime type. An MxException from the library becomes a false return with a
 * filled ErrorMessage instead of being thrown to the caller.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region 'Detail Field Access'
    /// <summary>
    /// Returns true and leaves errMsg null when the load completes, and returns false with errMsg
    /// filled when the library throws MxException. The slots of pUdfList are overwritten with newly
    /// built objects, so a caller must read results from the array after the call, not through
    /// references it held before. Only Key, UserClass, UserInt, Inactive, InInactiveFolder,
    /// Mandatory, Tag and, for modifiable fields, the typed value and its Tag are sent in. Every
    /// member of a returned definition is read from the library's list after the call.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessLoadCurrentUserDefaultCSCaseEntryValues(string sLoginString, ref UdfDefinition[] pUdfList, out ErrorMessage errMsg) {
        //initialize the return variable
        bool bReturn = true;
        // errMsg is an out parameter, so it must be assigned on every path. Setting it to null
        // here covers the success path, and the catch block replaces it with a filled
        // ErrorMessage.
        errMsg = null;
        // Only MxException is caught below. A null pUdfList, a null element inside it, an
        // InvalidCastException from the casts or any other exception type leaves this method
        // unhandled, and then no bool is returned.
        try {
            //create a new address master to do the work
            AddressBookMaster abMaster = GetAddressBookMaster();
            // The access object is created from sLoginString on every call and is not stored
            // anywhere, so each request works with its own DetailFieldAccess instance.
            DetailFieldAccess   detFieldAccess  = abMaster.CreateDetailFieldAccess( sLoginString );
            // The flag is set on this same object before the load call that follows the conversion
            // loop, so LoadCurrentUserDefaultCSCaseEntryValues runs with PopulateFieldLabels off.
            // The FieldLabel values copied back later are whatever the library leaves in them
            // under that setting.
            detFieldAccess.PopulateFieldLabels = false;

            //convert the udfdefinition to the struct that is used to pass them to the server
            Valraria.Data.UdfDefinitionList udfList = new Valraria.Data.UdfDefinitionList();
              
            // Each caller definition gets one new library entry, written through the index that
            // Add returns. The write-back loop after the load pairs library entry i with array
            // slot i, so the caller's order is what ties results back to inputs.
            foreach( UdfDefinition udfDef in pUdfList) {
                int index = 0;
                // Add returns the position of the entry it stored. Every later write in this
                // iteration goes through that position, so the copies land on the entry just added
                // and not on a fixed slot.
                index = udfList.Add( new Valraria.Data.UdfDefinition());
                udfList[index].Key = udfDef.Key;
 
                // UserClass and UserInt are copied as they are on the way in and again on the way
                // out, so the caller's values in them come back unchanged unless the library
                // alters them.
                udfList[index].UserClass = udfDef.UserClass;
                udfList[index].UserInt = udfDef.UserInt;

                for(int j = 0; j < udfDef.Items.Length; j++) {
                    //Don't copy this unless it's required for Option Lists...
                }

                // These three flags and the Tag are the only other definition-level members sent
                // to the library. Members such as CodeId, TypeId, DataType, Owner, Folder and
                // FieldName are not copied in, so the new library entry keeps whatever values it
                // was created with for those.
                udfList[index].Inactive = udfDef.Inactive;
                udfList[index].InInactiveFolder = udfDef.InInactiveFolder;
                // Mandatory is sent at definition level only. The Mandatory inside Field is not
                // copied in, though both are read back from the library afterwards.
                udfList[index].Mandatory = udfDef.Mandatory;
                udfList[index].Tag = udfDef.Tag;

                // The typed value is copied only when the Field of the freshly added library
                // definition reports Modifiable. This test reads the library entry, not udfDef, so
                // the caller's own Modifiable setting does not decide it. When the test fails,
                // neither the field's value nor its Tag is sent.
                if( udfList[index].Field.Modifiable){
                    // Field types are matched with GetType() ==, which is an exact test. A
                    // subclass of one of these types does not enter its base type's branch; it
                    // falls through to the final else, which copies only Tag. Each branch casts
                    // the library entry's Field to the Valraria.Data type of the same name, so
                    // that Field must already be of the matching type, or the cast throws
                    // InvalidCastException, which the catch below does not handle.
                    if( udfDef.Field.GetType() == typeof( MxInteger )){
                        ((Valraria.Data.MxInteger)udfList[index].Field).Value = ((MxInteger)udfDef.Field).Value;
                        ((Valraria.Data.MxInteger)udfList[index].Field).Tag = ((MxInteger)udfDef.Field).Tag;
                    }
                    else if( udfDef.Field.GetType() == typeof( MxString)){
                        // A null string is not written, so the library field keeps the value it
                        // already held. Tag is copied whether or not Value was.
                        if( ((MxString)udfDef.Field).Value != null)
                            ((Valraria.Data.MxString) udfList[index].Field).Value = ((MxString) udfDef.Field).Value;
                        ((Valraria.Data.MxString)udfList[index].Field).Tag = ((MxString)udfDef.Field).Tag;
                    }
                    else if( udfDef.Field.GetType() == typeof( MxBoolean)){
                        ((Valraria.Data.MxBoolean) udfList[index].Field).Value = ((MxBoolean) udfDef.Field).Value;
                        ((Valraria.Data.MxBoolean)udfList[index].Field).Tag = ((MxBoolean)udfDef.Field).Tag;
                    }
                    else if( udfDef.Field.GetType() == typeof( MxDouble)){
                        ((Valraria.Data.MxDouble) udfList[index].Field).Value = ((MxDouble) udfDef.Field).Value;
                        ((Valraria.Data.MxDouble)udfList[index].Field).Tag = ((MxDouble)udfDef.Field).Tag;
                    }
                    else if( udfDef.Field.GetType() == typeof( MxDateTime )){
                        // Each of the three date and time parts is copied only when it is
                        // non-null, so a caller can send just a date or just a time and the
                        // library field keeps its own value for the part left out. Value is
                        // written last, after TimeValue and DateValue, so when all three are
                        // present Value is the final assignment the library field receives.
                        if( ((MxDateTime)udfDef.Field).TimeValue != null)
                            ((Valraria.Data.MxDateTime) udfList[index].Field).TimeValue = ((MxDateTime) udfDef.Field).TimeValue;
                        if( ((MxDateTime)udfDef.Field).DateValue != null)
                            ((Valraria.Data.MxDateTime) udfList[index].Field).DateValue = ((MxDateTime) udfDef.Field).DateValue;
                        if( ((MxDateTime)udfDef.Field).Value != null)
                            ((Valraria.Data.MxDateTime) udfList[index].Field).Value = ((MxDateTime) udfDef.Field).Value;
                        ((Valraria.Data.MxDateTime)udfList[index].Field).Tag = ((MxDateTime)udfDef.Field).Tag;
                    }
                    else if( udfDef.Field.GetType() == typeof( MxLong)){
                        ((Valraria.Data.MxLong) udfList[index].Field).Value = ((MxLong) udfDef.Field).Value;
                        ((Valraria.Data.MxLong)udfList[index].Field).Tag = ((MxLong)udfDef.Field).Tag;
                    }
                    else if( udfDef.Field.GetType() == typeof( MxTable )){
                        for(int j = 0; j < ((MxTable)udfDef.Field).Items.Length; j++) {
                        }
                        ((Valraria.Data.MxTable)udfList[index].Field).Tag = ((MxTable)udfDef.Field).Tag;
                    }
                    else{
                        // This is the fallback for any field type not matched exactly above. It
                        // copies only Tag through the base field type, so no value reaches the
                        // library for such a field.
                        udfList[index].Field.Tag = udfDef.Field.Tag;
                    }

                 }


            }
    
            // udfList is passed by ref, so the library may update the entries in place or hand
            // back a different list object. Everything below reads through the variable after this
            // call, so it sees whichever list the library left there.
            detFieldAccess.LoadCurrentUserDefaultCSCaseEntryValues( ref udfList );
            // The bound is the Count of the list after the load, not pUdfList.Length, and results
            // are written back by position. With three definitions sent and three entries
            // returned, slots 0, 1 and 2 are each replaced by a new object built from library
            // entries 0, 1 and 2.
            for( int i = 0; i < udfList.Count; i++){
                // A null entry in the result clears the matching slot in the caller's array; the
                // caller's original definition is not kept there.
                if (udfList[i] == null) 
                    pUdfList[i] = null;
                else { 
                    // This is an exact type test, so a subclass of KeyFieldDefinition would fall
                    // to the UdfDefinition branch below. The key-field branch exists so that
                    // KeyFieldSortValue comes back to the caller. It copies the same members as
                    // the plain branch, reading them through the library's UdfDefinition.
                    if( udfList[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition) ){
                        // A fresh KeyFieldDefinition replaces whatever object was in the slot. The
                        // caller's original definition is not updated, so the slot holds only what
                        // is read from the library entry in the lines below.
                        pUdfList[i] = new KeyFieldDefinition();
                        ((KeyFieldDefinition)pUdfList[i]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)udfList[i]).KeyFieldSortValue;
                        ((KeyFieldDefinition)pUdfList[i]).CodeId = udfList[i].CodeId;
                        ((KeyFieldDefinition)pUdfList[i]).AnnuallyRecurringNoYear = udfList[i].AnnuallyRecurringNoYear;
                        ((KeyFieldDefinition)pUdfList[i]).AnnuallyRecurringWithYear  = udfList[i].AnnuallyRecurringWithYear;
                        ((KeyFieldDefinition)pUdfList[i]).MaximumCharacters = udfList[i].MaximumCharacters;
                        ((KeyFieldDefinition)pUdfList[i]).Encrypted = udfList[i].Encrypted;
                        ((KeyFieldDefinition)pUdfList[i]).AlternateSortValue = udfList[i].AlternateSortValue;
                        ((KeyFieldDefinition)pUdfList[i]).UserClass= udfList[i].UserClass;
                        ((KeyFieldDefinition)pUdfList[i]).UserInt = udfList[i].UserInt;
                        ((KeyFieldDefinition)pUdfList[i]).Items = new Option[udfList[i].Items.Count];
                        // Options go into a new array sized from the library's Count. Two library
                        // options give new Option[2], filled at indexes 0 and 1, and a Count of
                        // zero gives an empty array, not null. Each Option receives seven members:
                        // Inactive, AlternateSortValue, FieldValue, DisplayValue,
                        // InternalOptionListId, OptionListId and Key.
                        for(int j = 0; j < udfList[i].Items.Count; j++) {
                            ((KeyFieldDefinition)pUdfList[i]).Items[j] = new Option();
                            ((KeyFieldDefinition)pUdfList[i]).Items[j].Inactive= udfList[i].Items[j].Inactive;
                            ((KeyFieldDefinition)pUdfList[i]).Items[j].AlternateSortValue = udfList[i].Items[j].AlternateSortValue;
                            ((KeyFieldDefinition)pUdfList[i]).Items[j].FieldValue = udfList[i].Items[j].FieldValue;
                            ((KeyFieldDefinition)pUdfList[i]).Items[j].DisplayValue= udfList[i].Items[j].DisplayValue;
                            ((KeyFieldDefinition)pUdfList[i]).Items[j].InternalOptionListId = udfList[i].Items[j].InternalOptionListId;
                            ((KeyFieldDefinition)pUdfList[i]).Items[j].OptionListId = udfList[i].Items[j].OptionListId;
                            ((KeyFieldDefinition)pUdfList[i]).Items[j].Key = udfList[i].Items[j].Key;
                        }
                        ((KeyFieldDefinition)pUdfList[i]).TypeId= udfList[i].TypeId;
                        ((KeyFieldDefinition)pUdfList[i]).DataType= udfList[i].DataType;
                        ((KeyFieldDefinition)pUdfList[i]).Owner= udfList[i].Owner;
                        ((KeyFieldDefinition)pUdfList[i]).Key = udfList[i].Key;
                        ((KeyFieldDefinition)pUdfList[i]).Folder = udfList[i].Folder;
                        ((KeyFieldDefinition)pUdfList[i]).SingleSelect  = udfList[i].SingleSelect;
                        ((KeyFieldDefinition)pUdfList[i]).Inactive = udfList[i].Inactive;
                        ((KeyFieldDefinition)pUdfList[i]).InInactiveFolder = udfList[i].InInactiveFolder;
                        ((KeyFieldDefinition)pUdfList[i]).Mandatory = udfList[i].Mandatory;
                        ((KeyFieldDefinition)pUdfList[i]).Modifiable = udfList[i].Modifiable;
                        ((KeyFieldDefinition)pUdfList[i]).FieldName = udfList[i].FieldName;
                        ((KeyFieldDefinition)pUdfList[i]).Tag= udfList[i].Tag;
                        // The returned field is rebuilt as a new caller-side object of the type
                        // that exactly matches the library field's runtime type, so the caller can
                        // cast Field to that concrete Mx type. A null library field maps to a null
                        // Field. Every typed branch ends with the same ten common members: Key,
                        // OptionListDefined, OptionListExclusive, Mandatory, OptionListId,
                        // ResourceId, Modifiable, FieldLabel, FieldName and Tag.
                        if( udfList[i].Field == null )
                            ((KeyFieldDefinition)pUdfList[i]).Field = null;
                        else if(udfList[i].Field.GetType() == typeof( Valraria.Data.MxInteger )){
                            ((KeyFieldDefinition)pUdfList[i]).Field = new MxInteger();
                            ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxInteger)udfList[i].Field).Value;
                            ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxInteger)udfList[i].Field).MaximumValue;
                            ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxInteger)udfList[i].Field).MinimumValue;
                            ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxInteger)udfList[i].Field).Key;
                            ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxInteger)udfList[i].Field).OptionListDefined;
                            ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxInteger)udfList[i].Field).OptionListExclusive;
                            ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxInteger)udfList[i].Field).Mandatory;
                            ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxInteger)udfList[i].Field).OptionListId;
                            ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxInteger)udfList[i].Field).ResourceId;
                            ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxInteger)udfList[i].Field).Modifiable;
                            ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxInteger)udfList[i].Field).FieldLabel;
                            ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxInteger)udfList[i].Field).FieldName;
                            ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Tag= ((Valraria.Data.MxInteger)udfList[i].Field).Tag;
                        }
                        else if(udfList[i].Field.GetType() == typeof( Valraria.Data.MxString )){
                            ((KeyFieldDefinition)pUdfList[i]).Field = new MxString();
                            ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)udfList[i].Field).MustBeUserOrGroupKey;
                            ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MustBeUserKey = ((Valraria.Data.MxString)udfList[i].Field).MustBeUserKey;
                            ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MaximumCharacters = ((Valraria.Data.MxString)udfList[i].Field).MaximumCharacters;
                            ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MinimumCharacters = ((Valraria.Data.MxString)udfList[i].Field).MinimumCharacters;
                            ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxString)udfList[i].Field).Value;
                            ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxString)udfList[i].Field).Key;
                            ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxString)udfList[i].Field).OptionListDefined;
                            ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxString)udfList[i].Field).OptionListExclusive;
                            ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxString)udfList[i].Field).Mandatory;
                            ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxString)udfList[i].Field).OptionListId;
                            ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxString)udfList[i].Field).ResourceId;
                            ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxString)udfList[i].Field).Modifiable;
                            ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxString)udfList[i].Field).FieldLabel;
                            ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxString)udfList[i].Field).FieldName;
                            ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Tag= ((Valraria.Data.MxString)udfList[i].Field).Tag;
                        }
                        else if(udfList[i].Field.GetType() == typeof( Valraria.Data.MxBoolean )){
                            ((KeyFieldDefinition)pUdfList[i]).Field = new MxBoolean();
                            ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxBoolean)udfList[i].Field).Value;
                            ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxBoolean)udfList[i].Field).Key;
                            ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxBoolean)udfList[i].Field).OptionListDefined;
                            ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)udfList[i].Field).OptionListExclusive;
                            ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxBoolean)udfList[i].Field).Mandatory;
                            ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxBoolean)udfList[i].Field).OptionListId;
                            ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxBoolean)udfList[i].Field).ResourceId;
                            ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxBoolean)udfList[i].Field).Modifiable;
                            ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxBoolean)udfList[i].Field).FieldLabel;
                            ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxBoolean)udfList[i].Field).FieldName;
                            ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Tag= ((Valraria.Data.MxBoolean)udfList[i].Field).Tag;
                        }
                        else if(udfList[i].Field.GetType() == typeof( Valraria.Data.MxDouble)){
                            ((KeyFieldDefinition)pUdfList[i]).Field = new MxDouble();
                            ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)udfList[i].Field).DecimalPlaces;
                            ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxDouble)udfList[i].Field).MaximumValue;
                            ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxDouble)udfList[i].Field).MinimumValue;
                            ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxDouble)udfList[i].Field).Value;
                            ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxDouble)udfList[i].Field).Key;
                            ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxDouble)udfList[i].Field).OptionListDefined;
                            ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxDouble)udfList[i].Field).OptionListExclusive;
                            ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxDouble)udfList[i].Field).Mandatory;
                            ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxDouble)udfList[i].Field).OptionListId;
                            ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxDouble)udfList[i].Field).ResourceId;
                            ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxDouble)udfList[i].Field).Modifiable;
                            ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxDouble)udfList[i].Field).FieldLabel;
                            ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxDouble)udfList[i].Field).FieldName;
                            ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Tag= ((Valraria.Data.MxDouble)udfList[i].Field).Tag;
                        }
                        else if(udfList[i].Field.GetType() == typeof( Valraria.Data.MxDateTime)){
                            ((KeyFieldDefinition)pUdfList[i]).Field = new MxDateTime();
                            ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).NullPossible = ((Valraria.Data.MxDateTime)udfList[i].Field).NullPossible;
                            ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).TimeValue = ((Valraria.Data.MxDateTime)udfList[i].Field).TimeValue;
                            ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).DateValue = ((Valraria.Data.MxDateTime)udfList[i].Field).DateValue;
                            ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxDateTime)udfList[i].Field).Value;
                            ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                            ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxDateTime)udfList[i].Field).Key;
                            ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxDateTime)udfList[i].Field).OptionListDefined;
                            ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)udfList[i].Field).OptionListExclusive;
                            ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxDateTime)udfList[i].Field).Mandatory;
                            ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxDateTime)udfList[i].Field).OptionListId;
                            ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxDateTime)udfList[i].Field).ResourceId;
                            ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxDateTime)udfList[i].Field).Modifiable;
                            ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxDateTime)udfList[i].Field).FieldLabel;
                            ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxDateTime)udfList[i].Field).FieldName;
                            ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Tag= ((Valraria.Data.MxDateTime)udfList[i].Field).Tag;
                        }
                        else if(udfList[i].Field.GetType() == typeof( Valraria.Data.MxLong)){
                            ((KeyFieldDefinition)pUdfList[i]).Field = new MxLong();
                            ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxLong)udfList[i].Field).MaximumValue;
                            ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxLong)udfList[i].Field).MinimumValue;
                            ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxLong)udfList[i].Field).Value;
                            ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxLong)udfList[i].Field).Key;
                            ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxLong)udfList[i].Field).OptionListDefined;
                            ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxLong)udfList[i].Field).OptionListExclusive;
                            ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxLong)udfList[i].Field).Mandatory;
                            ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxLong)udfList[i].Field).OptionListId;
                            ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxLong)udfList[i].Field).ResourceId;
                            ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxLong)udfList[i].Field).Modifiable;
                            ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxLong)udfList[i].Field).FieldLabel;
                            ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxLong)udfList[i].Field).FieldName;
                            ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Tag= ((Valraria.Data.MxLong)udfList[i].Field).Tag;
                        }
                        else if(udfList[i].Field.GetType() == typeof( Valraria.Data.MxTable )){
                            ((KeyFieldDefinition)pUdfList[i]).Field = new MxTable();
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items = new Option[((Valraria.Data.MxTable)udfList[i].Field).Items.Count];
                            // Table rows are copied the same way as the definition's own Items: a
                            // new Option array of the library table's Count, with the same seven
                            // members set on each new Option. The caller's table therefore holds
                            // its own Option objects, separate from those in the library list.
                            for(int j = 0; j < ((Valraria.Data.MxTable)udfList[i].Field).Items.Count; j++) {
                                ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j] = new Option();
                                ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].Inactive= ((Valraria.Data.MxTable)udfList[i].Field).Items[j].Inactive;
                                ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)udfList[i].Field).Items[j].AlternateSortValue;
                                ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].FieldValue = ((Valraria.Data.MxTable)udfList[i].Field).Items[j].FieldValue;
                                ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].DisplayValue= ((Valraria.Data.MxTable)udfList[i].Field).Items[j].DisplayValue;
                                ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)udfList[i].Field).Items[j].InternalOptionListId;
                                ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].OptionListId = ((Valraria.Data.MxTable)udfList[i].Field).Items[j].OptionListId;
                                ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].Key = ((Valraria.Data.MxTable)udfList[i].Field).Items[j].Key;
                            }
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxTable)udfList[i].Field).Key;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxTable)udfList[i].Field).OptionListDefined;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxTable)udfList[i].Field).OptionListExclusive;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxTable)udfList[i].Field).Mandatory;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxTable)udfList[i].Field).OptionListId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxTable)udfList[i].Field).ResourceId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxTable)udfList[i].Field).Modifiable;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxTable)udfList[i].Field).FieldLabel;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxTable)udfList[i].Field).FieldName;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Tag= ((Valraria.Data.MxTable)udfList[i].Field).Tag;

                        }
                        else {
                            ((KeyFieldDefinition)pUdfList[i]).Field.Key = udfList[i].Field.Key;
                            ((KeyFieldDefinition)pUdfList[i]).Field.OptionListDefined = udfList[i].Field.OptionListDefined;
                            ((KeyFieldDefinition)pUdfList[i]).Field.OptionListExclusive = udfList[i].Field.OptionListExclusive;
                            ((KeyFieldDefinition)pUdfList[i]).Field.Mandatory = udfList[i].Field.Mandatory;
                            ((KeyFieldDefinition)pUdfList[i]).Field.OptionListId = udfList[i].Field.OptionListId;
                            ((KeyFieldDefinition)pUdfList[i]).Field.ResourceId = udfList[i].Field.ResourceId;
                            ((KeyFieldDefinition)pUdfList[i]).Field.Modifiable = udfList[i].Field.Modifiable;
                            ((KeyFieldDefinition)pUdfList[i]).Field.FieldLabel = udfList[i].Field.FieldLabel;
                            ((KeyFieldDefinition)pUdfList[i]).Field.FieldName = udfList[i].Field.FieldName;
                            ((KeyFieldDefinition)pUdfList[i]).Field.Tag= udfList[i].Field.Tag;
                        }
                    }
                    else{
                        // This branch takes every entry whose runtime type is not exactly
                        // Valraria.Data.KeyFieldDefinition, including any other subclass of the
                        // library's UdfDefinition, and returns it as a caller-side UdfDefinition.
                        // Members that only such a subclass carries are not copied.
                        pUdfList[i] = new UdfDefinition();
                        // Any member added to this copy also needs a matching line in the
                        // key-field branch above. Without that, key fields and plain fields come
                        // back with different members filled.
                        pUdfList[i].CodeId = udfList[i].CodeId;
                        pUdfList[i].AnnuallyRecurringNoYear = udfList[i].AnnuallyRecurringNoYear;
                        pUdfList[i].AnnuallyRecurringWithYear  = udfList[i].AnnuallyRecurringWithYear;
                        // MaximumCharacters on the definition is separate from the MxString
                        // field's own MaximumCharacters copied further down. Each comes back as
                        // the library set it.
                        pUdfList[i].MaximumCharacters = udfList[i].MaximumCharacters;
                        // Encrypted is copied only as a flag. This method does not change the
                        // field value based on it, so the value comes back in whatever form the
                        // library put in the field.
                        pUdfList[i].Encrypted = udfList[i].Encrypted;
                        pUdfList[i].AlternateSortValue = udfList[i].AlternateSortValue;
                        pUdfList[i].UserClass= udfList[i].UserClass;
                        pUdfList[i].UserInt = udfList[i].UserInt;
                        // Items is rebuilt as a new array and does not reuse the caller's original
                        // options. A library definition with four options yields new Option[4],
                        // filled at indexes 0 to 3, and one with none yields an empty array.
                        pUdfList[i].Items = new Option[udfList[i].Items.Count];
                        for(int j = 0; j < udfList[i].Items.Count; j++) {
                            pUdfList[i].Items[j] = new Option();
                            pUdfList[i].Items[j].Inactive= udfList[i].Items[j].Inactive;
                            pUdfList[i].Items[j].AlternateSortValue = udfList[i].Items[j].AlternateSortValue;
                            pUdfList[i].Items[j].FieldValue = udfList[i].Items[j].FieldValue;
                            pUdfList[i].Items[j].DisplayValue= udfList[i].Items[j].DisplayValue;
                            pUdfList[i].Items[j].InternalOptionListId = udfList[i].Items[j].InternalOptionListId;
                            pUdfList[i].Items[j].OptionListId = udfList[i].Items[j].OptionListId;
                            pUdfList[i].Items[j].Key = udfList[i].Items[j].Key;
                        }
                        // TypeId, DataType, Owner, Folder, SingleSelect, Modifiable and FieldName
                        // were never sent to the library, so their values here come wholly from
                        // the library entry. Key, Inactive, InInactiveFolder, Mandatory and Tag
                        // were sent in and come back as the library left them.
                        pUdfList[i].TypeId= udfList[i].TypeId;
                        // DataType is returned as the library reports it and is not compared with
                        // the concrete type of Field. The typed branch below is chosen from
                        // Field's runtime type alone.
                        pUdfList[i].DataType= udfList[i].DataType;
                        pUdfList[i].Owner= udfList[i].Owner;
                        pUdfList[i].Key = udfList[i].Key;
                        pUdfList[i].Folder = udfList[i].Folder;
                        pUdfList[i].SingleSelect  = udfList[i].SingleSelect;
                        pUdfList[i].Inactive = udfList[i].Inactive;
                        pUdfList[i].InInactiveFolder = udfList[i].InInactiveFolder;
                        pUdfList[i].Mandatory = udfList[i].Mandatory;
                        // This Modifiable belongs to the definition. The Field has its own
                        // Modifiable, copied in the typed branches, and that one is what the
                        // conversion loop tested on the library entry before sending values in.
                        pUdfList[i].Modifiable = udfList[i].Modifiable;
                        pUdfList[i].FieldName = udfList[i].FieldName;
                        // The definition's Tag and the Field's own Tag are separate members. Both
                        // are returned, the second inside whichever typed branch runs below.
                        pUdfList[i].Tag= udfList[i].Tag;
                        // A null library Field gives a null Field here, so callers must check
                        // Field before casting it to a typed Mx class.
                        if( udfList[i].Field == null )
                            pUdfList[i].Field = null;
                        else if(udfList[i].Field.GetType() == typeof( Valraria.Data.MxInteger )){
                            // For an exact Valraria.Data.MxInteger, a new caller-side MxInteger is
                            // created and given Value, MaximumValue and MinimumValue, followed by
                            // the ten members every typed branch copies.
                            pUdfList[i].Field = new MxInteger();
                            ((MxInteger)pUdfList[i].Field).Value = ((Valraria.Data.MxInteger)udfList[i].Field).Value;
                            ((MxInteger)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxInteger)udfList[i].Field).MaximumValue;
                            ((MxInteger)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxInteger)udfList[i].Field).MinimumValue;
                            ((MxInteger)pUdfList[i].Field).Key = ((Valraria.Data.MxInteger)udfList[i].Field).Key;
                            ((MxInteger)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxInteger)udfList[i].Field).OptionListDefined;
                            ((MxInteger)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxInteger)udfList[i].Field).OptionListExclusive;
                            ((MxInteger)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxInteger)udfList[i].Field).Mandatory;
                            ((MxInteger)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxInteger)udfList[i].Field).OptionListId;
                            ((MxInteger)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxInteger)udfList[i].Field).ResourceId;
                            ((MxInteger)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxInteger)udfList[i].Field).Modifiable;
                            ((MxInteger)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxInteger)udfList[i].Field).FieldLabel;
                            ((MxInteger)pUdfList[i].Field).FieldName = ((Valraria.Data.MxInteger)udfList[i].Field).FieldName;
                            ((MxInteger)pUdfList[i].Field).Tag= ((Valraria.Data.MxInteger)udfList[i].Field).Tag;
                        }
                        else if(udfList[i].Field.GetType() == typeof( Valraria.Data.MxString )){
                            // The string branch copies four string-only members,
                            // MustBeUserOrGroupKey, MustBeUserKey, MaximumCharacters and
                            // MinimumCharacters, before Value. Unlike the conversion loop on the
                            // way in, a null Value is copied through here as null.
                            pUdfList[i].Field = new MxString();
                            ((MxString)pUdfList[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)udfList[i].Field).MustBeUserOrGroupKey;
                            ((MxString)pUdfList[i].Field).MustBeUserKey = ((Valraria.Data.MxString)udfList[i].Field).MustBeUserKey;
                            ((MxString)pUdfList[i].Field).MaximumCharacters = ((Valraria.Data.MxString)udfList[i].Field).MaximumCharacters;
                            ((MxString)pUdfList[i].Field).MinimumCharacters = ((Valraria.Data.MxString)udfList[i].Field).MinimumCharacters;
                            ((MxString)pUdfList[i].Field).Value = ((Valraria.Data.MxString)udfList[i].Field).Value;
                            ((MxString)pUdfList[i].Field).Key = ((Valraria.Data.MxString)udfList[i].Field).Key;
                            ((MxString)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxString)udfList[i].Field).OptionListDefined;
                            ((MxString)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxString)udfList[i].Field).OptionListExclusive;
                            ((MxString)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxString)udfList[i].Field).Mandatory;
                            ((MxString)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxString)udfList[i].Field).OptionListId;
                            ((MxString)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxString)udfList[i].Field).ResourceId;
                            ((MxString)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxString)udfList[i].Field).Modifiable;
                            ((MxString)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxString)udfList[i].Field).FieldLabel;
                            ((MxString)pUdfList[i].Field).FieldName = ((Valraria.Data.MxString)udfList[i].Field).FieldName;
                            ((MxString)pUdfList[i].Field).Tag= ((Valraria.Data.MxString)udfList[i].Field).Tag;
                        }
                        else if(udfList[i].Field.GetType() == typeof( Valraria.Data.MxBoolean )){
                            // The boolean branch copies only Value beyond the ten common members.
                            pUdfList[i].Field = new MxBoolean();
                            ((MxBoolean)pUdfList[i].Field).Value = ((Valraria.Data.MxBoolean)udfList[i].Field).Value;
                            ((MxBoolean)pUdfList[i].Field).Key = ((Valraria.Data.MxBoolean)udfList[i].Field).Key;
                            ((MxBoolean)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxBoolean)udfList[i].Field).OptionListDefined;
                            ((MxBoolean)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxBoolean)udfList[i].Field).OptionListExclusive;
                            ((MxBoolean)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxBoolean)udfList[i].Field).Mandatory;
                            ((MxBoolean)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxBoolean)udfList[i].Field).OptionListId;
                            ((MxBoolean)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxBoolean)udfList[i].Field).ResourceId;
                            ((MxBoolean)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxBoolean)udfList[i].Field).Modifiable;
                            ((MxBoolean)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxBoolean)udfList[i].Field).FieldLabel;
                            ((MxBoolean)pUdfList[i].Field).FieldName = ((Valraria.Data.MxBoolean)udfList[i].Field).FieldName;
                            ((MxBoolean)pUdfList[i].Field).Tag= ((Valraria.Data.MxBoolean)udfList[i].Field).Tag;
                        }
                        else if(udfList[i].Field.GetType() == typeof( Valraria.Data.MxDouble)){
                            // The double branch returns DecimalPlaces together with MinimumValue
                            // and MaximumValue, so the caller gets the precision the library
                            // reports along with the range.
                            pUdfList[i].Field = new MxDouble();
                            ((MxDouble)pUdfList[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)udfList[i].Field).DecimalPlaces;
                            ((MxDouble)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxDouble)udfList[i].Field).MaximumValue;
                            ((MxDouble)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxDouble)udfList[i].Field).MinimumValue;
                            ((MxDouble)pUdfList[i].Field).Value = ((Valraria.Data.MxDouble)udfList[i].Field).Value;
                            ((MxDouble)pUdfList[i].Field).Key = ((Valraria.Data.MxDouble)udfList[i].Field).Key;
                            ((MxDouble)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxDouble)udfList[i].Field).OptionListDefined;
                            ((MxDouble)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxDouble)udfList[i].Field).OptionListExclusive;
                            ((MxDouble)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxDouble)udfList[i].Field).Mandatory;
                            ((MxDouble)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxDouble)udfList[i].Field).OptionListId;
                            ((MxDouble)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxDouble)udfList[i].Field).ResourceId;
                            ((MxDouble)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxDouble)udfList[i].Field).Modifiable;
                            ((MxDouble)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxDouble)udfList[i].Field).FieldLabel;
                            ((MxDouble)pUdfList[i].Field).FieldName = ((Valraria.Data.MxDouble)udfList[i].Field).FieldName;
                            ((MxDouble)pUdfList[i].Field).Tag= ((Valraria.Data.MxDouble)udfList[i].Field).Tag;
                        }
                        else if(udfList[i].Field.GetType() == typeof( Valraria.Data.MxDateTime)){
                            // All three date and time parts are copied unconditionally here, nulls
                            // included, unlike the null-guarded copy on the way in.
                            // MxDateTimePattern is read from the Valraria.Data.MxDateTime type
                            // itself and not from the library field instance, so every date field
                            // returned in one call gets the same pattern.
                            pUdfList[i].Field = new MxDateTime();
                            ((MxDateTime)pUdfList[i].Field).NullPossible = ((Valraria.Data.MxDateTime)udfList[i].Field).NullPossible;
                            ((MxDateTime)pUdfList[i].Field).TimeValue = ((Valraria.Data.MxDateTime)udfList[i].Field).TimeValue;
                            ((MxDateTime)pUdfList[i].Field).DateValue = ((Valraria.Data.MxDateTime)udfList[i].Field).DateValue;
                            ((MxDateTime)pUdfList[i].Field).Value = ((Valraria.Data.MxDateTime)udfList[i].Field).Value;
                            ((MxDateTime)pUdfList[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                            ((MxDateTime)pUdfList[i].Field).Key = ((Valraria.Data.MxDateTime)udfList[i].Field).Key;
                            ((MxDateTime)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxDateTime)udfList[i].Field).OptionListDefined;
                            ((MxDateTime)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxDateTime)udfList[i].Field).OptionListExclusive;
                            ((MxDateTime)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxDateTime)udfList[i].Field).Mandatory;
                            ((MxDateTime)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxDateTime)udfList[i].Field).OptionListId;
                            ((MxDateTime)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxDateTime)udfList[i].Field).ResourceId;
                            ((MxDateTime)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxDateTime)udfList[i].Field).Modifiable;
                            ((MxDateTime)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxDateTime)udfList[i].Field).FieldLabel;
                            ((MxDateTime)pUdfList[i].Field).FieldName = ((Valraria.Data.MxDateTime)udfList[i].Field).FieldName;
                            ((MxDateTime)pUdfList[i].Field).Tag= ((Valraria.Data.MxDateTime)udfList[i].Field).Tag;
                        }
                        else if(udfList[i].Field.GetType() == typeof( Valraria.Data.MxLong)){
                            // The long branch copies the same members as the integer branch: Value
                            // with MaximumValue and MinimumValue, then the ten common members.
                            pUdfList[i].Field = new MxLong();
                            ((MxLong)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxLong)udfList[i].Field).MaximumValue;
                            ((MxLong)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxLong)udfList[i].Field).MinimumValue;
                            ((MxLong)pUdfList[i].Field).Value = ((Valraria.Data.MxLong)udfList[i].Field).Value;
                            ((MxLong)pUdfList[i].Field).Key = ((Valraria.Data.MxLong)udfList[i].Field).Key;
                            ((MxLong)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxLong)udfList[i].Field).OptionListDefined;
                            ((MxLong)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxLong)udfList[i].Field).OptionListExclusive;
                            ((MxLong)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxLong)udfList[i].Field).Mandatory;
                            ((MxLong)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxLong)udfList[i].Field).OptionListId;
                            ((MxLong)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxLong)udfList[i].Field).ResourceId;
                            ((MxLong)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxLong)udfList[i].Field).Modifiable;
                            ((MxLong)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxLong)udfList[i].Field).FieldLabel;
                            ((MxLong)pUdfList[i].Field).FieldName = ((Valraria.Data.MxLong)udfList[i].Field).FieldName;
                            ((MxLong)pUdfList[i].Field).Tag= ((Valraria.Data.MxLong)udfList[i].Field).Tag;
                        }
                        else if(udfList[i].Field.GetType() == typeof( Valraria.Data.MxTable )){
                            // A table field comes back with its rows copied into a new Option
                            // array. A library table with two rows yields Items of length two,
                            // each a new Option carrying the seven option members.
                            pUdfList[i].Field = new MxTable();
                            ((MxTable)pUdfList[i].Field).Items = new Option[((Valraria.Data.MxTable)udfList[i].Field).Items.Count];
                            // The loop bound reads the library table's Items.Count on each pass.
                            // The target array was sized from the same Count one line above, so
                            // the indexes line up while the library table stays unchanged during
                            // the copy.
                            for(int j = 0; j < ((Valraria.Data.MxTable)udfList[i].Field).Items.Count; j++) {
                                ((MxTable)pUdfList[i].Field).Items[j] = new Option();
                                ((MxTable)pUdfList[i].Field).Items[j].Inactive= ((Valraria.Data.MxTable)udfList[i].Field).Items[j].Inactive;
                                ((MxTable)pUdfList[i].Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)udfList[i].Field).Items[j].AlternateSortValue;
                                ((MxTable)pUdfList[i].Field).Items[j].FieldValue = ((Valraria.Data.MxTable)udfList[i].Field).Items[j].FieldValue;
                                ((MxTable)pUdfList[i].Field).Items[j].DisplayValue= ((Valraria.Data.MxTable)udfList[i].Field).Items[j].DisplayValue;
                                ((MxTable)pUdfList[i].Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)udfList[i].Field).Items[j].InternalOptionListId;
                                ((MxTable)pUdfList[i].Field).Items[j].OptionListId = ((Valraria.Data.MxTable)udfList[i].Field).Items[j].OptionListId;
                                ((MxTable)pUdfList[i].Field).Items[j].Key = ((Valraria.Data.MxTable)udfList[i].Field).Items[j].Key;
                            }
                            ((MxTable)pUdfList[i].Field).Key = ((Valraria.Data.MxTable)udfList[i].Field).Key;
                            ((MxTable)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxTable)udfList[i].Field).OptionListDefined;
                            ((MxTable)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxTable)udfList[i].Field).OptionListExclusive;
                            ((MxTable)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxTable)udfList[i].Field).Mandatory;
                            ((MxTable)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxTable)udfList[i].Field).OptionListId;
                            ((MxTable)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxTable)udfList[i].Field).ResourceId;
                            ((MxTable)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxTable)udfList[i].Field).Modifiable;
                            ((MxTable)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxTable)udfList[i].Field).FieldLabel;
                            ((MxTable)pUdfList[i].Field).FieldName = ((Valraria.Data.MxTable)udfList[i].Field).FieldName;
                            ((MxTable)pUdfList[i].Field).Tag= ((Valraria.Data.MxTable)udfList[i].Field).Tag;
                        }
                        else {
                            // This fallback handles a library field whose type matches none of the
                            // branches above. No new field object is created here, so the ten
                            // common members are written into the Field that the newly constructed
                            // UdfDefinition already carries.
                            pUdfList[i].Field.Key = udfList[i].Field.Key;
                            pUdfList[i].Field.OptionListDefined = udfList[i].Field.OptionListDefined;
                            pUdfList[i].Field.OptionListExclusive = udfList[i].Field.OptionListExclusive;
                            pUdfList[i].Field.Mandatory = udfList[i].Field.Mandatory;
                            pUdfList[i].Field.OptionListId = udfList[i].Field.OptionListId;
                            pUdfList[i].Field.ResourceId = udfList[i].Field.ResourceId;
                            pUdfList[i].Field.Modifiable = udfList[i].Field.Modifiable;
                            pUdfList[i].Field.FieldLabel = udfList[i].Field.FieldLabel;
                            pUdfList[i].Field.FieldName = udfList[i].Field.FieldName;
                            pUdfList[i].Field.Tag= udfList[i].Field.Tag;
                        }
                    }
                 }
            }
        }
        catch(MxException ee){
            //turn the return value to false
            bReturn = false;
            //fill the error message struct with the error information
            errMsg            = new ErrorMessage();
            // ErrorDetail and ErrorMessage are passed through from the exception as they are, so
            // the caller sees the library's own text. bReturn was set to false above, and that is
            // the value returned for this path.
            errMsg.Detail     = ee.ErrorDetail;
            errMsg.Message    = ee.ErrorMessage;
        }
        //return the result
        return bReturn;
    }
    #endregion
}
