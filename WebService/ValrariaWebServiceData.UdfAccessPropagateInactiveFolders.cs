/*
 * Runs inactive-folder propagation for a caller-supplied set of Udf definitions and returns the
 * resulting definitions through the same array. The method copies a chosen subset of each incoming
 * UdfDefinition into a fresh Valraria.Data.UdfDefinition and collects them in one
 * UdfDefinitionList. That list goes to UdfAccess.PropagateInactiveFolders, and the same list
 * object is read back afterwards. Its entries are then turned back into the service's own types,
 * property by property, with KeyFieldDefinition entries handled apart from plain ones. The
 * required order is: create the access object, set PopulateFieldLabels, build the list, propagate,
 * write back. An MxException at any step becomes a false result with details in errMsg.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

/// <summary>
/// The Data component of the Valraria Web Services is designed to be a 
/// flexible and powerful interface with the Valraria database.  To use
/// this service an understanding of the database design is required.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// This method enables your program to propagate changes form an inactive folder to all
    /// subfolders and items held within that inactive folder.  This makes it 
    /// simple to completely remove a complex hierarchical arrangement of folders
    /// and items and all the data within them from your visible Valraria screens.
    /// </summary>
    /// <param name="sLoginString"> string indicating the current user's login.  It may contain 2 or 3 segments, depending on whether SSO passwords are being provided and whether the user wishes to connect to a specific Location.  In the 2-segment format, "admin;Pass" is a string with the admin login followed by the semi-colon delimiter and the password appended.  When propagating SSO passwords, the string needs to instead include 3 segments, as in "admin;;jsmith" where jsmith is the Windows login to be propagated to the Valraria login admin.  If not providing a password, simply omit the middle segment.  Lastly, if a specific Locations is to be accessed, then include the Location keyname in the third segment, as in "admin;;jsmith;Paris" with Paris being this optional third segment.  Omit the location keyname in all cases where access to the Corporate Location is desired, as most single-location instances of Valraria only have that available.</param>
    /// <param name="baseUdfList">List of references to any number of Udf objects. May include Fields they refer to.  Supply the Folders you wish to propagate as COnstrants following the subsequent instructions for any properties that you ignore.</param>
    /// <param name="errMsg">Error details when the function fails; null otherwise.</param>
    /// <returns>True if function succeeds, False if function fails.  Check errMsg for resulting details.</returns>
    [WebMethod]
    public bool UdfAccessPropagateInactiveFolders(string sLoginString, ref UdfDefinition[] baseUdfList, out ErrorMessage errMsg)
    {
        // The result starts as true and is set to false only in the MxException handler, so any
        // run that reaches the end of the try block returns true.
        bool success = true;
        // An out parameter must be assigned on every path before the method returns, so it is
        // cleared here first; callers on the success path therefore always see null, while the
        // handler below replaces it with a populated ErrorMessage.
        errMsg = null;

        // The whole job, from connecting through the write-back, sits in one try block. Only
        // MxException is caught, so any other exception type, such as a NullReferenceException
        // from a null array or null element, leaves the method uncaught.
        try
        {
            // GetAddressBookMaster is a member of this partial class; the object it returns is
            // used only to create the UdfAccess instance on the next line.
            AddressBookMaster ABmaster = GetAddressBookMaster();
            // The raw login string goes to CreateUdfAccess unchanged; this method never splits or
            // checks its segments. If creating the access object raises an MxException, the
            // handler below turns it into a false return before any list is built.
            UdfAccess udfAccess = ABmaster.CreateUdfAccess(sLoginString);
            // The flag is set on this access object before PropagateInactiveFolders is called, so
            // it is in force for that call; moving this line after the call would leave it with no
            // effect on the propagation.
            udfAccess.PopulateFieldLabels = false;
            // This library-side list is the only container passed to the propagation call, and it
            // is the source for the write-back loop as well. It starts empty, so the n-th Add
            // below fills position n.
            UdfDefinitionList UdfDefinitionListConstraints = new UdfDefinitionList();
            

            // One constraint entry is added per incoming definition, in array order. If
            // baseUdfList is null, or any element in it is null, a NullReferenceException is
            // thrown here or at the first property read, and the MxException handler does not
            // catch it.
            foreach (UdfDefinition udfDef in baseUdfList)
            {

                // The zero start value is overwritten at once by the result of Add.
                int index = 0;
                // Add appends a brand-new, empty Valraria.Data.UdfDefinition and returns its
                // position, and every later assignment in this loop body goes through that
                // position. Because the list starts empty and gets one entry per input, the
                // element built from baseUdfList[2] sits at index 2.
                index = UdfDefinitionListConstraints.Add(new Valraria.Data.UdfDefinition());
                // Only selected properties of the incoming definition are carried into the
                // constraint entry: UserClass, UserInt and Key here, then Inactive,
                // InInactiveFolder, Mandatory and Tag below. Properties such as FieldName, Folder,
                // Items or TypeId keep whatever default the fresh library object has.
                UdfDefinitionListConstraints[index].UserClass = udfDef.UserClass;
                UdfDefinitionListConstraints[index].UserInt = udfDef.UserInt;
                // Key is copied as sent; no lookup or validation of it happens in this method, so
                // an unknown or empty key is passed to the propagation call unchanged.
                UdfDefinitionListConstraints[index].Key = udfDef.Key;

                for (int j = 0; j < udfDef.Items.Length ; j++ )
                {

                }
                // The folder-state flags are copied after the Key. For an incoming definition with
                // Inactive set to true and InInactiveFolder false, the constraint entry carries
                // true and false, respectively, into PropagateInactiveFolders.
                UdfDefinitionListConstraints[index].Inactive = udfDef.Inactive;
                UdfDefinitionListConstraints[index].InInactiveFolder = udfDef.InInactiveFolder;
                // Mandatory is copied from the definition itself here; the field-level Mandatory
                // on the Field object is not part of the constraint copy.
                UdfDefinitionListConstraints[index].Mandatory = udfDef.Mandatory;
                // Tag is copied as a plain value; the write-back later reads Tag back from the
                // list entry, so whatever value the entry holds after propagation is what the
                // caller receives.
                UdfDefinitionListConstraints[index].Tag = udfDef.Tag;

                // 03/25/2005, "Modifiable" can stop us from populating a ConstraintList
                if (UdfDefinitionListConstraints[index].Field.Modifiable)
                {
                    // The field branch is chosen by exact runtime type of the incoming Field,
                    // comparing GetType against each service-side type in turn, so a subclass of
                    // one of these types does not match and falls to the final else. For a match,
                    // the constraint entry's own Field is cast to the corresponding Valraria.Data
                    // type and receives the value and Tag; the incoming Field object itself is not
                    // stored in the list.
                    if (udfDef.Field.GetType() == typeof(MxInteger))
                    {
                        ((Valraria.Data.MxInteger)UdfDefinitionListConstraints[index].Field).Value = ((MxInteger)udfDef.Field).Value;
                        ((Valraria.Data.MxInteger)UdfDefinitionListConstraints[index].Field).Tag = ((MxInteger)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxString))
                    {
                        // A string value is copied only when it is non-null, so a request that
                        // omits Value leaves the library field at its own initial value rather
                        // than overwriting it with null. Tag is copied either way.
                        if (((MxString)udfDef.Field).Value != null) ((Valraria.Data.MxString)UdfDefinitionListConstraints[index].Field).Value = ((MxString)udfDef.Field).Value;
                        ((Valraria.Data.MxString)UdfDefinitionListConstraints[index].Field).Tag = ((MxString)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxBoolean))
                    {
                        ((Valraria.Data.MxBoolean)UdfDefinitionListConstraints[index].Field).Value = ((MxBoolean)udfDef.Field).Value;
                        ((Valraria.Data.MxBoolean)UdfDefinitionListConstraints[index].Field).Tag = ((MxBoolean)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxDouble))
                    {
                        ((Valraria.Data.MxDouble)UdfDefinitionListConstraints[index].Field).Value = ((MxDouble)udfDef.Field).Value;
                        ((Valraria.Data.MxDouble)UdfDefinitionListConstraints[index].Field).Tag = ((MxDouble)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxDateTime))
                    {
                        // The date-time field is filled in three independent steps, TimeValue,
                        // DateValue and then Value, and each is assigned only when the incoming
                        // part is non-null. A request that sets DateValue but leaves TimeValue and
                        // Value null writes only DateValue onto the library field.
                        if (((MxDateTime)udfDef.Field).TimeValue != null) ((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[index].Field).TimeValue = ((MxDateTime)udfDef.Field).TimeValue;
                        if (((MxDateTime)udfDef.Field).DateValue != null) ((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[index].Field).DateValue = ((MxDateTime)udfDef.Field).DateValue;
                        // Value is the last of the three date-time parts assigned, and is skipped
                        // when null just like the other two; Tag is copied regardless of which
                        // parts were present.
                        if (((MxDateTime)udfDef.Field).Value != null) ((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[index].Field).Value = ((MxDateTime)udfDef.Field).Value;
                        ((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[index].Field).Tag = ((MxDateTime)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxLong))
                    {
                        ((Valraria.Data.MxLong)UdfDefinitionListConstraints[index].Field).Value = ((MxLong)udfDef.Field).Value;
                        ((Valraria.Data.MxLong)UdfDefinitionListConstraints[index].Field).Tag = ((MxLong)udfDef.Field).Tag;
                    }
                    else if (udfDef.Field.GetType() == typeof(MxTable))
                    {
                        for (int j = 0; j < ((MxTable)udfDef.Field).Items.Length; j++)
                        {
                        }

                        ((Valraria.Data.MxTable)UdfDefinitionListConstraints[index].Field).Tag = ((MxTable)udfDef.Field).Tag;
                    }
                    else
                    {
                        // Any Field type not matched above, including subclasses of the listed
                        // types, gets only its Tag copied, through the shared base property, with
                        // no cast and no value transfer.
                        UdfDefinitionListConstraints[index].Field.Tag = udfDef.Field.Tag;
                    }
                } 


            }  // foreach UdfDefinition in baseUdfList

            // The list passed here is the same object the write-back loop reads next, so the array
            // returned to the caller reflects the list's state after this call rather than the
            // request as sent. The loop bound uses the list's Count at that point, and entry f is
            // written back to baseUdfList[f], so the array must be at least as long as that count.
            udfAccess.PropagateInactiveFolders(UdfDefinitionListConstraints);
            
            // Screen return list for KeyFieldDefinition
            for (int f = 0; f < UdfDefinitionListConstraints.Count; f++)
            {
                // Each list position is handled by one of three branches: a null entry, an entry
                // whose exact type is KeyFieldDefinition, or any other entry, which is returned as
                // a plain UdfDefinition.
                if (UdfDefinitionListConstraints[f] == null)
                {
                    // A null list entry becomes a null array element at the same position, so for
                    // a list of three with a null in the middle, baseUdfList[1] comes back as
                    // null.
                    baseUdfList[f] = null;
                }
                else if (((object)UdfDefinitionListConstraints[f]).GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // Only an entry whose exact runtime type is Valraria.Data.KeyFieldDefinition
                    // is rebuilt as the service-side KeyFieldDefinition; a subclass would go to
                    // the plain branch. The new object gets KeyFieldSortValue from the key-field
                    // type and every other property read through a cast to
                    // Valraria.Data.UdfDefinition, so the set of copied properties matches the
                    // plain branch apart from that one addition.
                    baseUdfList[f] = new KeyFieldDefinition();
                    ((KeyFieldDefinition)baseUdfList[f]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).KeyFieldSortValue;
                    ((KeyFieldDefinition)baseUdfList[f]).CodeId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).CodeId;
                    ((KeyFieldDefinition)baseUdfList[f]).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)baseUdfList[f]).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)baseUdfList[f]).MaximumCharacters = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).MaximumCharacters;
                    ((KeyFieldDefinition)baseUdfList[f]).Encrypted = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Encrypted;
                    ((KeyFieldDefinition)baseUdfList[f]).AlternateSortValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).AlternateSortValue;
                    ((KeyFieldDefinition)baseUdfList[f]).UserClass = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).UserClass;
                    ((KeyFieldDefinition)baseUdfList[f]).UserInt = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).UserInt;
                    ((KeyFieldDefinition)baseUdfList[f]).Items = new Option[((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Items.Count];
                    // The Items collection is rebuilt as a new Option array sized to the source
                    // Count, and each Option is created fresh and filled property by property, so
                    // no Option object from the library list is handed to the caller. A source
                    // with zero items yields an empty array rather than null.
                    for (int j = 0; j < ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Items.Count; j++)
                    {
                        ((KeyFieldDefinition)baseUdfList[f]).Items[j] = new Option();
                        ((KeyFieldDefinition)baseUdfList[f]).Items[j].Inactive = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Items[j].Inactive;
                        ((KeyFieldDefinition)baseUdfList[f]).Items[j].AlternateSortValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Items[j].AlternateSortValue;
                        ((KeyFieldDefinition)baseUdfList[f]).Items[j].FieldValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Items[j].FieldValue;
                        ((KeyFieldDefinition)baseUdfList[f]).Items[j].DisplayValue = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Items[j].DisplayValue;
                        ((KeyFieldDefinition)baseUdfList[f]).Items[j].InternalOptionListId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Items[j].InternalOptionListId;
                        ((KeyFieldDefinition)baseUdfList[f]).Items[j].OptionListId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Items[j].OptionListId;
                        ((KeyFieldDefinition)baseUdfList[f]).Items[j].Key = ((((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Items[j])).Key;
                    }
                    ((KeyFieldDefinition)baseUdfList[f]).TypeId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).TypeId;
                    ((KeyFieldDefinition)baseUdfList[f]).DataType = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).DataType;
                    ((KeyFieldDefinition)baseUdfList[f]).Owner = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Owner;
                    ((KeyFieldDefinition)baseUdfList[f]).Key = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Key;
                    ((KeyFieldDefinition)baseUdfList[f]).Folder = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Folder;
                    ((KeyFieldDefinition)baseUdfList[f]).SingleSelect = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).SingleSelect;
                    ((KeyFieldDefinition)baseUdfList[f]).Inactive = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Inactive;
                    ((KeyFieldDefinition)baseUdfList[f]).InInactiveFolder = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).InInactiveFolder;
                    ((KeyFieldDefinition)baseUdfList[f]).Mandatory = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Mandatory;
                    ((KeyFieldDefinition)baseUdfList[f]).Modifiable = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Modifiable;
                    ((KeyFieldDefinition)baseUdfList[f]).FieldName = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).FieldName;
                    ((KeyFieldDefinition)baseUdfList[f]).Tag = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Tag;
                    // A null Field on the key-field entry stays null. Otherwise the exact runtime
                    // type of the library Field picks one of seven typed branches, each creating a
                    // new service-side field and copying its type-specific properties first and
                    // then the shared base properties (Key, option-list flags and id, Mandatory,
                    // ResourceId, Modifiable, FieldLabel, FieldName, Tag) read through
                    // Valraria.Data.MxField.
                    if (((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field == null)
                    {
                        ((KeyFieldDefinition)baseUdfList[f]).Field = null;
                    }
                    else if (((object)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        ((KeyFieldDefinition)baseUdfList[f]).Field = new MxInteger();
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[f]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).Value;
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[f]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).MaximumValue;
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[f]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).MinimumValue;
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[f]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Key;
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListDefined;
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListExclusive;
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[f]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Mandatory;
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListId;
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[f]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).ResourceId;
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[f]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Modifiable;
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[f]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).FieldLabel;
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[f]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).FieldName;
                        ((MxInteger)((KeyFieldDefinition)baseUdfList[f]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Tag;
                    }
                    else if (((object)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).GetType() == typeof(Valraria.Data.MxString))
                    {
                        ((KeyFieldDefinition)baseUdfList[f]).Field = new MxString();
                        ((MxString)((KeyFieldDefinition)baseUdfList[f]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).MustBeUserOrGroupKey;
                        ((MxString)((KeyFieldDefinition)baseUdfList[f]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).MustBeUserKey;
                        ((MxString)((KeyFieldDefinition)baseUdfList[f]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).MaximumCharacters;
                        ((MxString)((KeyFieldDefinition)baseUdfList[f]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).MinimumCharacters;
                        ((MxString)((KeyFieldDefinition)baseUdfList[f]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).Value;
                        ((MxString)((KeyFieldDefinition)baseUdfList[f]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Key;
                        ((MxString)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListDefined;
                        ((MxString)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListExclusive;
                        ((MxString)((KeyFieldDefinition)baseUdfList[f]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Mandatory;
                        ((MxString)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListId;
                        ((MxString)((KeyFieldDefinition)baseUdfList[f]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).ResourceId;
                        ((MxString)((KeyFieldDefinition)baseUdfList[f]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Modifiable;
                        ((MxString)((KeyFieldDefinition)baseUdfList[f]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).FieldLabel;
                        ((MxString)((KeyFieldDefinition)baseUdfList[f]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).FieldName;
                        ((MxString)((KeyFieldDefinition)baseUdfList[f]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Tag;
                    }
                    else if (((object)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        ((KeyFieldDefinition)baseUdfList[f]).Field = new MxBoolean();
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[f]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).Value;
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[f]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Key;
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListDefined;
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListExclusive;
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[f]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Mandatory;
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListId;
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[f]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).ResourceId;
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[f]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Modifiable;
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[f]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).FieldLabel;
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[f]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).FieldName;
                        ((MxBoolean)((KeyFieldDefinition)baseUdfList[f]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Tag;
                    }
                    else if (((object)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        ((KeyFieldDefinition)baseUdfList[f]).Field = new MxDouble();
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[f]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).DecimalPlaces;
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[f]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).MaximumValue;
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[f]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).MinimumValue;
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[f]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).Value;
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[f]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Key;
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListDefined;
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListExclusive;
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[f]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Mandatory;
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListId;
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[f]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).ResourceId;
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[f]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Modifiable;
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[f]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).FieldLabel;
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[f]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).FieldName;
                        ((MxDouble)((KeyFieldDefinition)baseUdfList[f]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Tag;
                    }
                    else if (((object)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        ((KeyFieldDefinition)baseUdfList[f]).Field = new MxDateTime();
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[f]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).NullPossible;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[f]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).TimeValue;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[f]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).DateValue;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[f]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).Value;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[f]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[f]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Key;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListDefined;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListExclusive;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[f]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Mandatory;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListId;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[f]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).ResourceId;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[f]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Modifiable;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[f]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).FieldLabel;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[f]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).FieldName;
                        ((MxDateTime)((KeyFieldDefinition)baseUdfList[f]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Tag;
                    }
                    else if (((object)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).GetType() == typeof(Valraria.Data.MxLong))
                    {
                        ((KeyFieldDefinition)baseUdfList[f]).Field = new MxLong();
                        ((MxLong)((KeyFieldDefinition)baseUdfList[f]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).MaximumValue;
                        ((MxLong)((KeyFieldDefinition)baseUdfList[f]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).MinimumValue;
                        ((MxLong)((KeyFieldDefinition)baseUdfList[f]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).Value;
                        ((MxLong)((KeyFieldDefinition)baseUdfList[f]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Key;
                        ((MxLong)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListDefined;
                        ((MxLong)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListExclusive;
                        ((MxLong)((KeyFieldDefinition)baseUdfList[f]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Mandatory;
                        ((MxLong)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListId;
                        ((MxLong)((KeyFieldDefinition)baseUdfList[f]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).ResourceId;
                        ((MxLong)((KeyFieldDefinition)baseUdfList[f]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Modifiable;
                        ((MxLong)((KeyFieldDefinition)baseUdfList[f]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).FieldLabel;
                        ((MxLong)((KeyFieldDefinition)baseUdfList[f]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).FieldName;
                        ((MxLong)((KeyFieldDefinition)baseUdfList[f]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Tag;
                    }
                    else if (((object)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).GetType() == typeof(Valraria.Data.MxTable))
                    {
                        ((KeyFieldDefinition)baseUdfList[f]).Field = new MxTable();
                        ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).Items.Count];
                        // For a table-typed field the options are copied into a new Option array
                        // of the same length as the source Items, index for index, with each
                        // Option built fresh from its seven copied properties; the shared field
                        // properties follow after the loop.
                        for (int j = 0; j < ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).Items.Count; j++)
                        {
                            ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).Items[j] = new Option();
                            ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).Items[j].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).Items[j].Inactive;
                            ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).Items[j].AlternateSortValue;
                            ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).Items[j].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).Items[j].FieldValue;
                            ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).Items[j].DisplayValue;
                            ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).Items[j].InternalOptionListId;
                            ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).Items[j].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).Items[j].OptionListId;
                            ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).Items[j].Key = ((((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field).Items[j])).Key;
                        }
                        ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Key;
                        ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListDefined;
                        ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListExclusive;
                        ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Mandatory;
                        ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).OptionListId;
                        ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).ResourceId;
                        ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Modifiable;
                        ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).FieldLabel;
                        ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).FieldName;
                        ((MxTable)((KeyFieldDefinition)baseUdfList[f]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field)).Tag;
                    }
                    else
                    {
                        ((KeyFieldDefinition)baseUdfList[f]).Field.Key = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field.Key;
                        ((KeyFieldDefinition)baseUdfList[f]).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field.OptionListDefined;
                        ((KeyFieldDefinition)baseUdfList[f]).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field.OptionListExclusive;
                        ((KeyFieldDefinition)baseUdfList[f]).Field.Mandatory = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field.Mandatory;
                        ((KeyFieldDefinition)baseUdfList[f]).Field.OptionListId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field.OptionListId;
                        ((KeyFieldDefinition)baseUdfList[f]).Field.ResourceId = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field.ResourceId;
                        ((KeyFieldDefinition)baseUdfList[f]).Field.Modifiable = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field.Modifiable;
                        ((KeyFieldDefinition)baseUdfList[f]).Field.FieldLabel = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field.FieldLabel;
                        ((KeyFieldDefinition)baseUdfList[f]).Field.FieldName = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field.FieldName;
                        ((KeyFieldDefinition)baseUdfList[f]).Field.Tag = ((Valraria.Data.UdfDefinition)(Valraria.Data.KeyFieldDefinition)UdfDefinitionListConstraints[f]).Field.Tag;
                    }
                }
                else
                {
                    // Every non-null entry that is not exactly a KeyFieldDefinition becomes a new
                    // service-side UdfDefinition, replacing whatever object the caller sent at
                    // this position. The object is built from scratch, so properties not assigned
                    // below keep the defaults of a newly constructed UdfDefinition rather than the
                    // values from the original request.
                    baseUdfList[f] = new UdfDefinition();
                    // The scalar properties are copied one by one from the list entry; none of
                    // them is checked or converted on the way.
                    baseUdfList[f].CodeId = UdfDefinitionListConstraints[f].CodeId;
                    baseUdfList[f].AnnuallyRecurringNoYear = UdfDefinitionListConstraints[f].AnnuallyRecurringNoYear;
                    baseUdfList[f].AnnuallyRecurringWithYear = UdfDefinitionListConstraints[f].AnnuallyRecurringWithYear;
                    baseUdfList[f].MaximumCharacters = UdfDefinitionListConstraints[f].MaximumCharacters;
                    baseUdfList[f].Encrypted = UdfDefinitionListConstraints[f].Encrypted;
                    baseUdfList[f].AlternateSortValue = UdfDefinitionListConstraints[f].AlternateSortValue;
                    // UserClass and UserInt travel both ways: they went into the constraint entry
                    // before the call and are read back from that entry here.
                    baseUdfList[f].UserClass = UdfDefinitionListConstraints[f].UserClass;
                    baseUdfList[f].UserInt = UdfDefinitionListConstraints[f].UserInt;
                    // The options array is sized from the library entry's Items.Count. For a
                    // source with three items this creates an array of length three, indexes 0
                    // through 2, each slot null until the loop fills it.
                    baseUdfList[f].Items = new Option[UdfDefinitionListConstraints[f].Items.Count];
                    // Each slot gets a new Option, so the returned array shares no Option instance
                    // with the library list; all seven properties, Key last, are copied for each
                    // item.
                    for (int j = 0; j < UdfDefinitionListConstraints[f].Items.Count; j++)
                    {
                        baseUdfList[f].Items[j] = new Option();
                        baseUdfList[f].Items[j].Inactive = UdfDefinitionListConstraints[f].Items[j].Inactive;
                        baseUdfList[f].Items[j].AlternateSortValue = UdfDefinitionListConstraints[f].Items[j].AlternateSortValue;
                        baseUdfList[f].Items[j].FieldValue = UdfDefinitionListConstraints[f].Items[j].FieldValue;
                        baseUdfList[f].Items[j].DisplayValue = UdfDefinitionListConstraints[f].Items[j].DisplayValue;
                        baseUdfList[f].Items[j].InternalOptionListId = UdfDefinitionListConstraints[f].Items[j].InternalOptionListId;
                        baseUdfList[f].Items[j].OptionListId = UdfDefinitionListConstraints[f].Items[j].OptionListId;
                        baseUdfList[f].Items[j].Key = (UdfDefinitionListConstraints[f].Items[j]).Key;
                    }
                    // TypeId and DataType are copied as plain values after the items; neither is
                    // used here to pick the Field branch below, which goes by the runtime type of
                    // the Field object instead.
                    baseUdfList[f].TypeId = UdfDefinitionListConstraints[f].TypeId;
                    baseUdfList[f].DataType = UdfDefinitionListConstraints[f].DataType;
                    baseUdfList[f].Owner = UdfDefinitionListConstraints[f].Owner;
                    // Key is read back from the list entry rather than from the original request,
                    // so the returned key is whatever the entry holds after propagation.
                    baseUdfList[f].Key = UdfDefinitionListConstraints[f].Key;
                    baseUdfList[f].Folder = UdfDefinitionListConstraints[f].Folder;
                    baseUdfList[f].SingleSelect = UdfDefinitionListConstraints[f].SingleSelect;
                    // The returned Inactive and InInactiveFolder flags come from the list entry
                    // after propagation, which is how the caller sees the folder state the call
                    // left in place.
                    baseUdfList[f].Inactive = UdfDefinitionListConstraints[f].Inactive;
                    baseUdfList[f].InInactiveFolder = UdfDefinitionListConstraints[f].InInactiveFolder;
                    baseUdfList[f].Mandatory = UdfDefinitionListConstraints[f].Mandatory;
                    baseUdfList[f].Modifiable = UdfDefinitionListConstraints[f].Modifiable;
                    baseUdfList[f].FieldName = UdfDefinitionListConstraints[f].FieldName;
                    // Tag is copied last among the scalar properties, before the Field is handled.
                    baseUdfList[f].Tag = UdfDefinitionListConstraints[f].Tag;
                    // Field handling for the plain branch mirrors the key-field branch: null stays
                    // null, and otherwise the exact runtime type of the library Field selects one
                    // typed branch, so a subclass of one of these types falls to the final else.
                    if (UdfDefinitionListConstraints[f].Field == null)
                    {
                        // With no Field on the source entry, the returned definition gets an
                        // explicit null Field.
                        baseUdfList[f].Field = null;
                    }
                    else if (((object)UdfDefinitionListConstraints[f].Field).GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // The integer branch creates a fresh service-side field and copies Value,
                        // MaximumValue and MinimumValue before the shared MxField properties. A
                        // source field with Value 5, MinimumValue 0 and MaximumValue 10 comes back
                        // with those same three numbers on a new object.
                        baseUdfList[f].Field = new MxInteger();
                        ((MxInteger)baseUdfList[f].Field).Value = ((Valraria.Data.MxInteger)UdfDefinitionListConstraints[f].Field).Value;
                        ((MxInteger)baseUdfList[f].Field).MaximumValue = ((Valraria.Data.MxInteger)UdfDefinitionListConstraints[f].Field).MaximumValue;
                        ((MxInteger)baseUdfList[f].Field).MinimumValue = ((Valraria.Data.MxInteger)UdfDefinitionListConstraints[f].Field).MinimumValue;
                        ((MxInteger)baseUdfList[f].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)UdfDefinitionListConstraints[f].Field)).Key;
                        ((MxInteger)baseUdfList[f].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)UdfDefinitionListConstraints[f].Field)).OptionListDefined;
                        ((MxInteger)baseUdfList[f].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)UdfDefinitionListConstraints[f].Field)).OptionListExclusive;
                        ((MxInteger)baseUdfList[f].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)UdfDefinitionListConstraints[f].Field)).Mandatory;
                        ((MxInteger)baseUdfList[f].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)UdfDefinitionListConstraints[f].Field)).OptionListId;
                        ((MxInteger)baseUdfList[f].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)UdfDefinitionListConstraints[f].Field)).ResourceId;
                        ((MxInteger)baseUdfList[f].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)UdfDefinitionListConstraints[f].Field)).Modifiable;
                        ((MxInteger)baseUdfList[f].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)UdfDefinitionListConstraints[f].Field)).FieldLabel;
                        ((MxInteger)baseUdfList[f].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)UdfDefinitionListConstraints[f].Field)).FieldName;
                        ((MxInteger)baseUdfList[f].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)UdfDefinitionListConstraints[f].Field)).Tag;
                    }
                    else if (((object)UdfDefinitionListConstraints[f].Field).GetType() == typeof(Valraria.Data.MxString))
                    {
                        // String fields carry their user-key flags and the MinimumCharacters and
                        // MaximumCharacters bounds along with Value; unlike the request-side copy,
                        // Value is copied here even when it is null.
                        baseUdfList[f].Field = new MxString();
                        ((MxString)baseUdfList[f].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)UdfDefinitionListConstraints[f].Field).MustBeUserOrGroupKey;
                        ((MxString)baseUdfList[f].Field).MustBeUserKey = ((Valraria.Data.MxString)UdfDefinitionListConstraints[f].Field).MustBeUserKey;
                        ((MxString)baseUdfList[f].Field).MaximumCharacters = ((Valraria.Data.MxString)UdfDefinitionListConstraints[f].Field).MaximumCharacters;
                        ((MxString)baseUdfList[f].Field).MinimumCharacters = ((Valraria.Data.MxString)UdfDefinitionListConstraints[f].Field).MinimumCharacters;
                        ((MxString)baseUdfList[f].Field).Value = ((Valraria.Data.MxString)UdfDefinitionListConstraints[f].Field).Value;
                        ((MxString)baseUdfList[f].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxString)UdfDefinitionListConstraints[f].Field)).Key;
                        ((MxString)baseUdfList[f].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxString)UdfDefinitionListConstraints[f].Field)).OptionListDefined;
                        ((MxString)baseUdfList[f].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxString)UdfDefinitionListConstraints[f].Field)).OptionListExclusive;
                        ((MxString)baseUdfList[f].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxString)UdfDefinitionListConstraints[f].Field)).Mandatory;
                        ((MxString)baseUdfList[f].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxString)UdfDefinitionListConstraints[f].Field)).OptionListId;
                        ((MxString)baseUdfList[f].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxString)UdfDefinitionListConstraints[f].Field)).ResourceId;
                        ((MxString)baseUdfList[f].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxString)UdfDefinitionListConstraints[f].Field)).Modifiable;
                        ((MxString)baseUdfList[f].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxString)UdfDefinitionListConstraints[f].Field)).FieldLabel;
                        ((MxString)baseUdfList[f].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxString)UdfDefinitionListConstraints[f].Field)).FieldName;
                        ((MxString)baseUdfList[f].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxString)UdfDefinitionListConstraints[f].Field)).Tag;
                    }
                    else if (((object)UdfDefinitionListConstraints[f].Field).GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // Boolean fields have no range or length properties, so only Value is
                        // copied before the shared MxField properties.
                        baseUdfList[f].Field = new MxBoolean();
                        ((MxBoolean)baseUdfList[f].Field).Value = ((Valraria.Data.MxBoolean)UdfDefinitionListConstraints[f].Field).Value;
                        ((MxBoolean)baseUdfList[f].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)UdfDefinitionListConstraints[f].Field)).Key;
                        ((MxBoolean)baseUdfList[f].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)UdfDefinitionListConstraints[f].Field)).OptionListDefined;
                        ((MxBoolean)baseUdfList[f].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)UdfDefinitionListConstraints[f].Field)).OptionListExclusive;
                        ((MxBoolean)baseUdfList[f].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)UdfDefinitionListConstraints[f].Field)).Mandatory;
                        ((MxBoolean)baseUdfList[f].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)UdfDefinitionListConstraints[f].Field)).OptionListId;
                        ((MxBoolean)baseUdfList[f].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)UdfDefinitionListConstraints[f].Field)).ResourceId;
                        ((MxBoolean)baseUdfList[f].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)UdfDefinitionListConstraints[f].Field)).Modifiable;
                        ((MxBoolean)baseUdfList[f].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)UdfDefinitionListConstraints[f].Field)).FieldLabel;
                        ((MxBoolean)baseUdfList[f].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)UdfDefinitionListConstraints[f].Field)).FieldName;
                        ((MxBoolean)baseUdfList[f].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)UdfDefinitionListConstraints[f].Field)).Tag;
                    }
                    else if (((object)UdfDefinitionListConstraints[f].Field).GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // Double fields carry DecimalPlaces and the MinimumValue and MaximumValue
                        // bounds before Value and the shared properties.
                        baseUdfList[f].Field = new MxDouble();
                        ((MxDouble)baseUdfList[f].Field).DecimalPlaces = ((Valraria.Data.MxDouble)UdfDefinitionListConstraints[f].Field).DecimalPlaces;
                        ((MxDouble)baseUdfList[f].Field).MaximumValue = ((Valraria.Data.MxDouble)UdfDefinitionListConstraints[f].Field).MaximumValue;
                        ((MxDouble)baseUdfList[f].Field).MinimumValue = ((Valraria.Data.MxDouble)UdfDefinitionListConstraints[f].Field).MinimumValue;
                        ((MxDouble)baseUdfList[f].Field).Value = ((Valraria.Data.MxDouble)UdfDefinitionListConstraints[f].Field).Value;
                        ((MxDouble)baseUdfList[f].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)UdfDefinitionListConstraints[f].Field)).Key;
                        ((MxDouble)baseUdfList[f].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)UdfDefinitionListConstraints[f].Field)).OptionListDefined;
                        ((MxDouble)baseUdfList[f].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)UdfDefinitionListConstraints[f].Field)).OptionListExclusive;
                        ((MxDouble)baseUdfList[f].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)UdfDefinitionListConstraints[f].Field)).Mandatory;
                        ((MxDouble)baseUdfList[f].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)UdfDefinitionListConstraints[f].Field)).OptionListId;
                        ((MxDouble)baseUdfList[f].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)UdfDefinitionListConstraints[f].Field)).ResourceId;
                        ((MxDouble)baseUdfList[f].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)UdfDefinitionListConstraints[f].Field)).Modifiable;
                        ((MxDouble)baseUdfList[f].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)UdfDefinitionListConstraints[f].Field)).FieldLabel;
                        ((MxDouble)baseUdfList[f].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)UdfDefinitionListConstraints[f].Field)).FieldName;
                        ((MxDouble)baseUdfList[f].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)UdfDefinitionListConstraints[f].Field)).Tag;
                    }
                    else if (((object)UdfDefinitionListConstraints[f].Field).GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // For date-time fields, NullPossible, TimeValue, DateValue and Value are
                        // copied from the source instance without null checks, while
                        // MxDateTimePattern is taken from the static
                        // Valraria.Data.MxDateTime.MxDateTimePattern rather than from the source
                        // field.
                        baseUdfList[f].Field = new MxDateTime();
                        ((MxDateTime)baseUdfList[f].Field).NullPossible = ((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[f].Field).NullPossible;
                        ((MxDateTime)baseUdfList[f].Field).TimeValue = ((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[f].Field).TimeValue;
                        ((MxDateTime)baseUdfList[f].Field).DateValue = ((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[f].Field).DateValue;
                        ((MxDateTime)baseUdfList[f].Field).Value = ((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[f].Field).Value;
                        ((MxDateTime)baseUdfList[f].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)baseUdfList[f].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[f].Field)).Key;
                        ((MxDateTime)baseUdfList[f].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[f].Field)).OptionListDefined;
                        ((MxDateTime)baseUdfList[f].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[f].Field)).OptionListExclusive;
                        ((MxDateTime)baseUdfList[f].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[f].Field)).Mandatory;
                        ((MxDateTime)baseUdfList[f].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[f].Field)).OptionListId;
                        ((MxDateTime)baseUdfList[f].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[f].Field)).ResourceId;
                        ((MxDateTime)baseUdfList[f].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[f].Field)).Modifiable;
                        ((MxDateTime)baseUdfList[f].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[f].Field)).FieldLabel;
                        ((MxDateTime)baseUdfList[f].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[f].Field)).FieldName;
                        ((MxDateTime)baseUdfList[f].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)UdfDefinitionListConstraints[f].Field)).Tag;
                    }
                    else if (((object)UdfDefinitionListConstraints[f].Field).GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // Long fields copy their MaximumValue and MinimumValue bounds and Value,
                        // then the shared MxField properties, on a newly created service-side
                        // object.
                        baseUdfList[f].Field = new MxLong();
                        ((MxLong)baseUdfList[f].Field).MaximumValue = ((Valraria.Data.MxLong)UdfDefinitionListConstraints[f].Field).MaximumValue;
                        ((MxLong)baseUdfList[f].Field).MinimumValue = ((Valraria.Data.MxLong)UdfDefinitionListConstraints[f].Field).MinimumValue;
                        ((MxLong)baseUdfList[f].Field).Value = ((Valraria.Data.MxLong)UdfDefinitionListConstraints[f].Field).Value;
                        ((MxLong)baseUdfList[f].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxLong)UdfDefinitionListConstraints[f].Field)).Key;
                        ((MxLong)baseUdfList[f].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxLong)UdfDefinitionListConstraints[f].Field)).OptionListDefined;
                        ((MxLong)baseUdfList[f].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxLong)UdfDefinitionListConstraints[f].Field)).OptionListExclusive;
                        ((MxLong)baseUdfList[f].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxLong)UdfDefinitionListConstraints[f].Field)).Mandatory;
                        ((MxLong)baseUdfList[f].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)UdfDefinitionListConstraints[f].Field)).OptionListId;
                        ((MxLong)baseUdfList[f].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)UdfDefinitionListConstraints[f].Field)).ResourceId;
                        ((MxLong)baseUdfList[f].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxLong)UdfDefinitionListConstraints[f].Field)).Modifiable;
                        ((MxLong)baseUdfList[f].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxLong)UdfDefinitionListConstraints[f].Field)).FieldLabel;
                        ((MxLong)baseUdfList[f].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxLong)UdfDefinitionListConstraints[f].Field)).FieldName;
                        ((MxLong)baseUdfList[f].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxLong)UdfDefinitionListConstraints[f].Field)).Tag;
                    }
                    else if (((object)UdfDefinitionListConstraints[f].Field).GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // Table fields get a new Option array of the same length as the source
                        // Items and are filled index by index before the shared properties are
                        // copied; an empty source table yields a zero-length array.
                        baseUdfList[f].Field = new MxTable();
                        ((MxTable)baseUdfList[f].Field).Items = new Option[((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field).Items.Count];
                        // Each option is created new and receives Inactive, AlternateSortValue,
                        // FieldValue, DisplayValue, both option-list ids and Key from the matching
                        // source index.
                        for (int j = 0; j < ((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field).Items.Count; j++)
                        {
                            ((MxTable)baseUdfList[f].Field).Items[j] = new Option();
                            ((MxTable)baseUdfList[f].Field).Items[j].Inactive = ((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field).Items[j].Inactive;
                            ((MxTable)baseUdfList[f].Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field).Items[j].AlternateSortValue;
                            ((MxTable)baseUdfList[f].Field).Items[j].FieldValue = ((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field).Items[j].FieldValue;
                            ((MxTable)baseUdfList[f].Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field).Items[j].DisplayValue;
                            ((MxTable)baseUdfList[f].Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field).Items[j].InternalOptionListId;
                            ((MxTable)baseUdfList[f].Field).Items[j].OptionListId = ((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field).Items[j].OptionListId;
                            ((MxTable)baseUdfList[f].Field).Items[j].Key = (((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field).Items[j]).Key;
                        }
                        ((MxTable)baseUdfList[f].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field)).Key;
                        ((MxTable)baseUdfList[f].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field)).OptionListDefined;
                        ((MxTable)baseUdfList[f].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field)).OptionListExclusive;
                        ((MxTable)baseUdfList[f].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field)).Mandatory;
                        ((MxTable)baseUdfList[f].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field)).OptionListId;
                        ((MxTable)baseUdfList[f].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field)).ResourceId;
                        ((MxTable)baseUdfList[f].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field)).Modifiable;
                        ((MxTable)baseUdfList[f].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field)).FieldLabel;
                        ((MxTable)baseUdfList[f].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field)).FieldName;
                        ((MxTable)baseUdfList[f].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxTable)UdfDefinitionListConstraints[f].Field)).Tag;
                    }
                    else
                    {
                        // For a Field whose exact type matched none of the seven branches, no new
                        // typed field is created; the shared MxField properties are assigned
                        // directly onto the Field property of the UdfDefinition built above.
                        baseUdfList[f].Field.Key = UdfDefinitionListConstraints[f].Field.Key;
                        baseUdfList[f].Field.OptionListDefined = UdfDefinitionListConstraints[f].Field.OptionListDefined;
                        baseUdfList[f].Field.OptionListExclusive = UdfDefinitionListConstraints[f].Field.OptionListExclusive;
                        // Field-level Mandatory is copied separately from the definition-level
                        // Mandatory assigned earlier; the two come from different source
                        // properties.
                        baseUdfList[f].Field.Mandatory = UdfDefinitionListConstraints[f].Field.Mandatory;
                        baseUdfList[f].Field.OptionListId = UdfDefinitionListConstraints[f].Field.OptionListId;
                        baseUdfList[f].Field.ResourceId = UdfDefinitionListConstraints[f].Field.ResourceId;
                        // Modifiable, FieldLabel and FieldName come from the library field; the
                        // definition-level Modifiable and FieldName were copied from the entry
                        // itself earlier.
                        baseUdfList[f].Field.Modifiable = UdfDefinitionListConstraints[f].Field.Modifiable;
                        baseUdfList[f].Field.FieldLabel = UdfDefinitionListConstraints[f].Field.FieldLabel;
                        baseUdfList[f].Field.FieldName = UdfDefinitionListConstraints[f].Field.FieldName;
                        baseUdfList[f].Field.Tag = UdfDefinitionListConstraints[f].Field.Tag;
                    }
                }
            }
        }  // try
        catch (MxException x)
        {
            // Only an MxException lands here. Because baseUdfList is rewritten in place, an
            // MxException raised partway through the write-back leaves earlier positions replaced
            // and later ones still holding what the caller sent.
            success = false;
            // A new ErrorMessage is created only on this path; every successful return leaves
            // errMsg at the null assigned at the start.
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception's ErrorDetail and ErrorMessage
            // properties, so callers read the library's own description of the failure.
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        // The boolean and errMsg always agree: true pairs with a null errMsg and false with a
        // populated one, since both are set together in the handler.
        return success;
	}
    
}
