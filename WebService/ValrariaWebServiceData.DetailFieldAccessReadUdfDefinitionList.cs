/*
 * Reads user-defined field definitions for a parent key and a field key, and returns them to a web
 * service caller as newly built service-side objects. The method gets an AddressBookMaster,
 * creates a DetailFieldAccess for the caller's login string, turns PopulateFieldLabels off, and
 * reads a UdfDefinitionList. It then copies each list entry member by member into a new array of
 * the service's own UdfDefinition or KeyFieldDefinition objects. The nested Field is rebuilt
 * according to its exact runtime type, and option Items are copied into Option arrays. Success
 * comes back as the bool result; an MxException becomes a filled ErrorMessage and a false result.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

/// <summary>
/// The UDF Service is a service that allows a user to read 
/// a UDF or to retrieve a list of UDFs
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Reads and returns an array of UDF Definitions. </summary>
    /// <param name="sParentKey">what kind of parent object has this UDF. ie: "K0000121", "U0000122"</param>
    /// <param name="sFieldKey">The key of UdfDefinition. ie: "UDF 0001", "UREMIND 00"</param>
    /// <param name="ReturnValue">An array of UdfDefinitions that were read. </param>
    /// <param name="errMsg">The ErrorMessage object that will be populated in case of a faliure</param>
    /// <returns>Returns true if the operation is successful. If there was an error it returns false</returns>
    [WebMethod]
    public bool DetailFieldAccessReadUdfDefinitionList(string sLoginString, string sParentKey, string sFieldKey, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg)
    {
        // bSuccess starts true and only the MxException handler clears it. Any run that gets
        // through the whole try block returns true, including a read that yields zero definitions;
        // ReturnValue is then an empty array, not null.
        bool bSuccess = true;
        // errMsg is an out parameter, so C# requires it to be assigned on every path. Setting it
        // to null here means a successful call hands back null, and only the catch block replaces
        // it with a filled ErrorMessage.
        errMsg = null;
        // The try covers both the read and the whole copy loop. Only MxException is caught below.
        // Any other exception type leaves the method without a bool result, and the ASMX framework
        // reports it to the client as a SOAP fault instead of a false return.
        try
        {
            // The master object is used only to create the DetailFieldAccess on the next line.
            // Nothing else in this method touches it.
            AddressBookMaster amAddressBookMaster = GetAddressBookMaster();

            // The login string is passed through unchanged and is not checked here. Any rejection
            // of it has to come from CreateDetailFieldAccess. It reaches the caller as a false
            // result with an ErrorMessage only if it is raised as an MxException.
            Valraria.Data.DetailFieldAccess dtfDetailFieldAccess = amAddressBookMaster.CreateDetailFieldAccess(sLoginString);

            // The flag is set on the access object before the read so that the read runs with it
            // already off. Field.FieldLabel is still copied from every field below, so the client
            // receives whatever label value the read leaves in place with this flag off.
            dtfDetailFieldAccess.PopulateFieldLabels = false;
            // Both keys are forwarded exactly as received. How an empty or unmatched key is
            // treated is decided inside ReadUdfDefinitionList. Whatever list comes back, including
            // an empty one, is copied entry for entry.
            Valraria.Data.UdfDefinitionList udfDefinitionList = dtfDetailFieldAccess.ReadUdfDefinitionList(sParentKey, sFieldKey);

            // The new array replaces the array the caller passed by ref. If an MxException is
            // raised before this line, ReturnValue keeps the caller's incoming value. If one is
            // raised after it, the caller gets back this new array with only the slots filled so
            // far, together with a false result.
            ReturnValue = new UdfDefinition[udfDefinitionList.Count];
            // Each source definition is turned into a new service-side object. The web service
            // types share names with the Valraria.Data types but are separate classes, so the
            // serializer needs these copies rather than the library objects.
            for (int i = 0; i < udfDefinitionList.Count; ++i)
            {
                // A null source entry stays null in the same slot, so indices line up between
                // source and result. For example, a list of [null, A, B] gives [null, copy of A,
                // copy of B], and the result length always equals Count.
                if (udfDefinitionList[i] == null)
                {
                    // Assigning null matches the default of a freshly allocated reference array,
                    // so this line only makes the pass-through explicit.
                    ReturnValue[i] = null;
                    // continue skips both copy branches, which would otherwise call GetType on the
                    // null entry.
                    continue;
                }
                // This compares exact runtime types, not "is". Only objects whose type is exactly
                // Valraria.Data.KeyFieldDefinition take the key-field branch. A class derived
                // from it would go to the plain UdfDefinition branch and lose KeyFieldSortValue.
                if (udfDefinitionList[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {

                    // ReturnValue is typed UdfDefinition[], and this slot holds the derived
                    // service-side KeyFieldDefinition. Every later line in this branch reaches it
                    // through an as cast, which cannot give null here because the object was just
                    // created as that type. KeyFieldSortValue is the only definition member this
                    // branch copies that the plain branch does not; all other members and the
                    // Field handling repeat the plain branch line for line.
                    ReturnValue[i] = new KeyFieldDefinition();
                    (ReturnValue[i] as KeyFieldDefinition).KeyFieldSortValue = (udfDefinitionList[i] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;

                    (ReturnValue[i] as KeyFieldDefinition).CodeId = udfDefinitionList[i].CodeId;
                    (ReturnValue[i] as KeyFieldDefinition).AnnuallyRecurringNoYear = udfDefinitionList[i].AnnuallyRecurringNoYear;
                    (ReturnValue[i] as KeyFieldDefinition).AnnuallyRecurringWithYear = udfDefinitionList[i].AnnuallyRecurringWithYear;
                    (ReturnValue[i] as KeyFieldDefinition).MaximumCharacters = udfDefinitionList[i].MaximumCharacters;
                    (ReturnValue[i] as KeyFieldDefinition).Encrypted = udfDefinitionList[i].Encrypted;
                    (ReturnValue[i] as KeyFieldDefinition).AlternateSortValue = udfDefinitionList[i].AlternateSortValue;
                    (ReturnValue[i] as KeyFieldDefinition).UserClass = udfDefinitionList[i].UserClass;
                    (ReturnValue[i] as KeyFieldDefinition).UserInt = udfDefinitionList[i].UserInt;

                    (ReturnValue[i] as KeyFieldDefinition).Items = new Option[udfDefinitionList[i].Items.Count];
                    // Builds one new Option per source option and copies the same seven members as
                    // the plain branch. Items is read without a null check, so every non-null
                    // definition must carry an Items collection; an empty one gives a zero-length
                    // array.
                    for (int j = 0; j < udfDefinitionList[i].Items.Count; ++j)
                    {

                        (ReturnValue[i] as KeyFieldDefinition).Items[j] = new Option();
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].Inactive = udfDefinitionList[i].Items[j].Inactive;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].AlternateSortValue = udfDefinitionList[i].Items[j].AlternateSortValue;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].FieldValue = udfDefinitionList[i].Items[j].FieldValue;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].DisplayValue = udfDefinitionList[i].Items[j].DisplayValue;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].InternalOptionListId = udfDefinitionList[i].Items[j].InternalOptionListId;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].OptionListId = udfDefinitionList[i].Items[j].OptionListId;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].Key = udfDefinitionList[i].Items[j].Key;
                    }

                    (ReturnValue[i] as KeyFieldDefinition).TypeId = udfDefinitionList[i].TypeId;
                    (ReturnValue[i] as KeyFieldDefinition).DataType = udfDefinitionList[i].DataType;
                    (ReturnValue[i] as KeyFieldDefinition).Owner = udfDefinitionList[i].Owner;
                    (ReturnValue[i] as KeyFieldDefinition).Key = udfDefinitionList[i].Key;
                    (ReturnValue[i] as KeyFieldDefinition).Folder = udfDefinitionList[i].Folder;
                    (ReturnValue[i] as KeyFieldDefinition).SingleSelect = udfDefinitionList[i].SingleSelect;
                    (ReturnValue[i] as KeyFieldDefinition).Inactive = udfDefinitionList[i].Inactive;
                    (ReturnValue[i] as KeyFieldDefinition).InInactiveFolder = udfDefinitionList[i].InInactiveFolder;
                    (ReturnValue[i] as KeyFieldDefinition).Mandatory = udfDefinitionList[i].Mandatory;
                    (ReturnValue[i] as KeyFieldDefinition).Modifiable = udfDefinitionList[i].Modifiable;
                    (ReturnValue[i] as KeyFieldDefinition).FieldName = udfDefinitionList[i].FieldName;
                    (ReturnValue[i] as KeyFieldDefinition).Tag = udfDefinitionList[i].Tag;

                    // A missing Field passes through as null, so the client sees no field element
                    // for this definition. Otherwise the field is rebuilt by the exact-type chain
                    // below.
                    if (udfDefinitionList[i].Field == null)
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = null;
                    }
                    else
                    {
                        // Each test compares the exact runtime type, so at most one branch
                        // matches, whatever their order. Each branch creates the matching
                        // service-side type, copies that type's own members through a cast, and
                        // then copies the ten members shared by every field type. The seven types
                        // and their member lists are the same as in the plain branch.
                        if (udfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                        {
                            (ReturnValue[i] as KeyFieldDefinition).Field = new MxInteger();

                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).Value = (udfDefinitionList[i].Field as Valraria.Data.MxInteger).Value;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).MaximumValue = (udfDefinitionList[i].Field as Valraria.Data.MxInteger).MaximumValue;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxInteger).MinimumValue = (udfDefinitionList[i].Field as Valraria.Data.MxInteger).MinimumValue;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Key = udfDefinitionList[i].Field.Key;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Tag = udfDefinitionList[i].Field.Tag;

                        }
                        else if (udfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxString))
                        {
                            (ReturnValue[i] as KeyFieldDefinition).Field = new MxString();
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MustBeUserOrGroupKey = (udfDefinitionList[i].Field as Valraria.Data.MxString).MustBeUserOrGroupKey;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MustBeUserKey = (udfDefinitionList[i].Field as Valraria.Data.MxString).MustBeUserKey;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MaximumCharacters = (udfDefinitionList[i].Field as Valraria.Data.MxString).MaximumCharacters;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).MinimumCharacters = (udfDefinitionList[i].Field as Valraria.Data.MxString).MinimumCharacters;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxString).Value = (udfDefinitionList[i].Field as Valraria.Data.MxString).Value;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Key = udfDefinitionList[i].Field.Key;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Tag = udfDefinitionList[i].Field.Tag;

                        }
                        else if (udfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                        {
                            (ReturnValue[i] as KeyFieldDefinition).Field = new MxBoolean();

                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxBoolean).Value = (udfDefinitionList[i].Field as Valraria.Data.MxBoolean).Value;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Key = udfDefinitionList[i].Field.Key;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Tag = udfDefinitionList[i].Field.Tag;

                        }
                        else if (udfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                        {
                            (ReturnValue[i] as KeyFieldDefinition).Field = new MxDouble();

                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).DecimalPlaces = (udfDefinitionList[i].Field as Valraria.Data.MxDouble).DecimalPlaces;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).MaximumValue = (udfDefinitionList[i].Field as Valraria.Data.MxDouble).MaximumValue;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).MinimumValue = (udfDefinitionList[i].Field as Valraria.Data.MxDouble).MinimumValue;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxDouble).Value = (udfDefinitionList[i].Field as Valraria.Data.MxDouble).Value;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Key = udfDefinitionList[i].Field.Key;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Tag = udfDefinitionList[i].Field.Tag;

                        }
                        else if (udfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                        {
                            (ReturnValue[i] as KeyFieldDefinition).Field = new MxDateTime();

                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).NullPossible = (udfDefinitionList[i].Field as Valraria.Data.MxDateTime).NullPossible;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).TimeValue = (udfDefinitionList[i].Field as Valraria.Data.MxDateTime).TimeValue;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).DateValue = (udfDefinitionList[i].Field as Valraria.Data.MxDateTime).DateValue;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).Value = (udfDefinitionList[i].Field as Valraria.Data.MxDateTime).Value;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxDateTime).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Key = udfDefinitionList[i].Field.Key;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Tag = udfDefinitionList[i].Field.Tag;

                        }
                        else if (udfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                        {
                            (ReturnValue[i] as KeyFieldDefinition).Field = new MxLong();

                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).MaximumValue = (udfDefinitionList[i].Field as Valraria.Data.MxLong).MaximumValue;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).MinimumValue = (udfDefinitionList[i].Field as Valraria.Data.MxLong).MinimumValue;
                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxLong).Value = (udfDefinitionList[i].Field as Valraria.Data.MxLong).Value;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Key = udfDefinitionList[i].Field.Key;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Tag = udfDefinitionList[i].Field.Tag;

                        }
                        else if (udfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                        {
                            (ReturnValue[i] as KeyFieldDefinition).Field = new MxTable();

                            ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items = new Option[(udfDefinitionList[i].Field as Valraria.Data.MxTable).Items.Count];
                            // Each table option becomes a new Option with the same seven members
                            // as the definition's own Items. A table with four options therefore
                            // yields an array of four new Option objects in the same order.
                            for (int j = 0; j < (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items.Count; ++j)
                            {

                                ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j] = new Option();
                                ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].Inactive = (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items[j].Inactive;
                                ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].AlternateSortValue = (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items[j].AlternateSortValue;
                                ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].FieldValue = (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items[j].FieldValue;
                                ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].DisplayValue = (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items[j].DisplayValue;
                                ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].InternalOptionListId = (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items[j].InternalOptionListId;
                                ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].OptionListId = (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items[j].OptionListId;
                                ((ReturnValue[i] as KeyFieldDefinition).Field as MxTable).Items[j].Key = (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items[j].Key;
                            }

                            (ReturnValue[i] as KeyFieldDefinition).Field.Key = udfDefinitionList[i].Field.Key;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Tag = udfDefinitionList[i].Field.Tag;

                        }
                        else
                        {
                            (ReturnValue[i] as KeyFieldDefinition).Field.Key = udfDefinitionList[i].Field.Key;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            (ReturnValue[i] as KeyFieldDefinition).Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            (ReturnValue[i] as KeyFieldDefinition).Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            (ReturnValue[i] as KeyFieldDefinition).Field.Tag = udfDefinitionList[i].Field.Tag;
                        }
                    }


                }
                else
                {
                    // Reached for every non-null entry whose exact type is not
                    // Valraria.Data.KeyFieldDefinition. It copies the same definition members as
                    // the key-field branch except KeyFieldSortValue. Because these members belong
                    // to UdfDefinition itself, it assigns through ReturnValue[i] directly without
                    // casts. A member added to the service type has to be copied in both branches,
                    // or it will be missing from one kind of result.
                    ReturnValue[i] = new UdfDefinition();
                    // This first group of scalar definition members appears in the same order as
                    // in the key-field branch, so the two branches can be compared line by line
                    // when either one changes.
                    ReturnValue[i].CodeId = udfDefinitionList[i].CodeId;
                    ReturnValue[i].AnnuallyRecurringNoYear = udfDefinitionList[i].AnnuallyRecurringNoYear;
                    ReturnValue[i].AnnuallyRecurringWithYear = udfDefinitionList[i].AnnuallyRecurringWithYear;
                    ReturnValue[i].MaximumCharacters = udfDefinitionList[i].MaximumCharacters;
                    ReturnValue[i].Encrypted = udfDefinitionList[i].Encrypted;
                    ReturnValue[i].AlternateSortValue = udfDefinitionList[i].AlternateSortValue;
                    ReturnValue[i].UserClass = udfDefinitionList[i].UserClass;
                    ReturnValue[i].UserInt = udfDefinitionList[i].UserInt;

                    // The option array is sized from the source count, so a definition with no
                    // options gets an empty array rather than null. As in the key-field branch,
                    // Items must not be null on the source entry.
                    ReturnValue[i].Items = new Option[udfDefinitionList[i].Items.Count];
                    // The same index j addresses both the source collection and the new array.
                    // That is safe because the array was just sized from the same Count the loop
                    // tests.
                    for (int j = 0; j < udfDefinitionList[i].Items.Count; ++j)
                    {

                        // Each slot gets a new Option rather than the source option object, so the
                        // returned array holds service-side objects that the web service can
                        // serialize.
                        ReturnValue[i].Items[j] = new Option();
                        // Only these seven option members are carried over. Any other state on the
                        // source option does not reach the client.
                        ReturnValue[i].Items[j].Inactive = udfDefinitionList[i].Items[j].Inactive;
                        ReturnValue[i].Items[j].AlternateSortValue = udfDefinitionList[i].Items[j].AlternateSortValue;
                        ReturnValue[i].Items[j].FieldValue = udfDefinitionList[i].Items[j].FieldValue;
                        ReturnValue[i].Items[j].DisplayValue = udfDefinitionList[i].Items[j].DisplayValue;
                        ReturnValue[i].Items[j].InternalOptionListId = udfDefinitionList[i].Items[j].InternalOptionListId;
                        ReturnValue[i].Items[j].OptionListId = udfDefinitionList[i].Items[j].OptionListId;
                        ReturnValue[i].Items[j].Key = udfDefinitionList[i].Items[j].Key;
                    }

                    // The second group of definition members follows Items. Key and FieldName here
                    // describe the definition itself, separately from the Field's own Key and
                    // FieldName copied further down.
                    ReturnValue[i].TypeId = udfDefinitionList[i].TypeId;
                    ReturnValue[i].DataType = udfDefinitionList[i].DataType;
                    ReturnValue[i].Owner = udfDefinitionList[i].Owner;
                    ReturnValue[i].Key = udfDefinitionList[i].Key;
                    ReturnValue[i].Folder = udfDefinitionList[i].Folder;
                    ReturnValue[i].SingleSelect = udfDefinitionList[i].SingleSelect;
                    ReturnValue[i].Inactive = udfDefinitionList[i].Inactive;
                    ReturnValue[i].InInactiveFolder = udfDefinitionList[i].InInactiveFolder;
                    ReturnValue[i].Mandatory = udfDefinitionList[i].Mandatory;
                    ReturnValue[i].Modifiable = udfDefinitionList[i].Modifiable;
                    ReturnValue[i].FieldName = udfDefinitionList[i].FieldName;
                    ReturnValue[i].Tag = udfDefinitionList[i].Tag;

                    // Same null pass-through as the key-field branch: no source Field means a null
                    // Field on the result.
                    if (udfDefinitionList[i].Field == null)
                    {
                        // Setting null matches the property's state on the new object only if its
                        // constructor leaves it null; assigning it here states the result
                        // directly.
                        ReturnValue[i].Field = null;
                    }
                    else
                    {
                        // Same exact-type dispatch as the key-field branch, over the same seven
                        // source field types, each mapped to the service-side type of the same
                        // name.
                        if (udfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                        {
                            // For an integer field, Value, MaximumValue and MinimumValue are
                            // copied through the cast before the shared members.
                            ReturnValue[i].Field = new MxInteger();

                            (ReturnValue[i].Field as MxInteger).Value = (udfDefinitionList[i].Field as Valraria.Data.MxInteger).Value;
                            (ReturnValue[i].Field as MxInteger).MaximumValue = (udfDefinitionList[i].Field as Valraria.Data.MxInteger).MaximumValue;
                            (ReturnValue[i].Field as MxInteger).MinimumValue = (udfDefinitionList[i].Field as Valraria.Data.MxInteger).MinimumValue;
                            // These ten shared members (Key, OptionListDefined,
                            // OptionListExclusive, Mandatory, OptionListId, ResourceId,
                            // Modifiable, FieldLabel, FieldName, Tag) are repeated in every typed
                            // branch. A new field type needs its own branch that creates the
                            // service type and repeats all ten lines.
                            ReturnValue[i].Field.Key = udfDefinitionList[i].Field.Key;
                            ReturnValue[i].Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            ReturnValue[i].Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            ReturnValue[i].Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            ReturnValue[i].Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            ReturnValue[i].Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            ReturnValue[i].Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            ReturnValue[i].Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            ReturnValue[i].Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            ReturnValue[i].Field.Tag = udfDefinitionList[i].Field.Tag;

                        }
                        else if (udfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxString))
                        {
                            // A string field carries five members of its own: the two
                            // key-restriction flags, the character limits and Value. They are
                            // copied unchanged before the shared members.
                            ReturnValue[i].Field = new MxString();
                            (ReturnValue[i].Field as MxString).MustBeUserOrGroupKey = (udfDefinitionList[i].Field as Valraria.Data.MxString).MustBeUserOrGroupKey;
                            (ReturnValue[i].Field as MxString).MustBeUserKey = (udfDefinitionList[i].Field as Valraria.Data.MxString).MustBeUserKey;
                            (ReturnValue[i].Field as MxString).MaximumCharacters = (udfDefinitionList[i].Field as Valraria.Data.MxString).MaximumCharacters;
                            (ReturnValue[i].Field as MxString).MinimumCharacters = (udfDefinitionList[i].Field as Valraria.Data.MxString).MinimumCharacters;
                            (ReturnValue[i].Field as MxString).Value = (udfDefinitionList[i].Field as Valraria.Data.MxString).Value;
                            // Same shared ten members as the integer branch, applied to the new
                            // MxString.
                            ReturnValue[i].Field.Key = udfDefinitionList[i].Field.Key;
                            ReturnValue[i].Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            ReturnValue[i].Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            ReturnValue[i].Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            ReturnValue[i].Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            ReturnValue[i].Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            ReturnValue[i].Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            ReturnValue[i].Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            ReturnValue[i].Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            ReturnValue[i].Field.Tag = udfDefinitionList[i].Field.Tag;

                        }
                        else if (udfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                        {
                            // A boolean field has a single member of its own, Value. Everything
                            // else it carries comes from the shared ten.
                            ReturnValue[i].Field = new MxBoolean();

                            (ReturnValue[i].Field as MxBoolean).Value = (udfDefinitionList[i].Field as Valraria.Data.MxBoolean).Value;
                            // Shared members for the boolean field, copied exactly as in the other
                            // typed branches.
                            ReturnValue[i].Field.Key = udfDefinitionList[i].Field.Key;
                            ReturnValue[i].Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            ReturnValue[i].Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            ReturnValue[i].Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            ReturnValue[i].Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            ReturnValue[i].Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            ReturnValue[i].Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            ReturnValue[i].Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            ReturnValue[i].Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            ReturnValue[i].Field.Tag = udfDefinitionList[i].Field.Tag;

                        }
                        else if (udfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                        {
                            // A double field copies DecimalPlaces in addition to the value limits
                            // and Value. The long and integer branches have no DecimalPlaces to
                            // copy.
                            ReturnValue[i].Field = new MxDouble();

                            (ReturnValue[i].Field as MxDouble).DecimalPlaces = (udfDefinitionList[i].Field as Valraria.Data.MxDouble).DecimalPlaces;
                            (ReturnValue[i].Field as MxDouble).MaximumValue = (udfDefinitionList[i].Field as Valraria.Data.MxDouble).MaximumValue;
                            (ReturnValue[i].Field as MxDouble).MinimumValue = (udfDefinitionList[i].Field as Valraria.Data.MxDouble).MinimumValue;
                            (ReturnValue[i].Field as MxDouble).Value = (udfDefinitionList[i].Field as Valraria.Data.MxDouble).Value;
                            // Shared members for the double field.
                            ReturnValue[i].Field.Key = udfDefinitionList[i].Field.Key;
                            ReturnValue[i].Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            ReturnValue[i].Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            ReturnValue[i].Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            ReturnValue[i].Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            ReturnValue[i].Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            ReturnValue[i].Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            ReturnValue[i].Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            ReturnValue[i].Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            ReturnValue[i].Field.Tag = udfDefinitionList[i].Field.Tag;

                        }
                        else if (udfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                        {
                            // NullPossible, TimeValue, DateValue and Value come from the source
                            // instance. MxDateTimePattern, however, is read through the type name
                            // Valraria.Data.MxDateTime, not from the instance. Every returned
                            // date-time field, in both branches, therefore gets the same pattern
                            // value regardless of which source field it came from.
                            ReturnValue[i].Field = new MxDateTime();

                            (ReturnValue[i].Field as MxDateTime).NullPossible = (udfDefinitionList[i].Field as Valraria.Data.MxDateTime).NullPossible;
                            (ReturnValue[i].Field as MxDateTime).TimeValue = (udfDefinitionList[i].Field as Valraria.Data.MxDateTime).TimeValue;
                            (ReturnValue[i].Field as MxDateTime).DateValue = (udfDefinitionList[i].Field as Valraria.Data.MxDateTime).DateValue;
                            (ReturnValue[i].Field as MxDateTime).Value = (udfDefinitionList[i].Field as Valraria.Data.MxDateTime).Value;
                            (ReturnValue[i].Field as MxDateTime).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                            // Shared members for the date-time field, copied after the type's own
                            // members and the pattern.
                            ReturnValue[i].Field.Key = udfDefinitionList[i].Field.Key;
                            ReturnValue[i].Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            ReturnValue[i].Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            ReturnValue[i].Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            ReturnValue[i].Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            ReturnValue[i].Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            ReturnValue[i].Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            ReturnValue[i].Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            ReturnValue[i].Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            ReturnValue[i].Field.Tag = udfDefinitionList[i].Field.Tag;

                        }
                        else if (udfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                        {
                            // A long field copies MaximumValue, MinimumValue and Value, the same
                            // set as the integer branch but on the long-typed service field.
                            ReturnValue[i].Field = new MxLong();

                            (ReturnValue[i].Field as MxLong).MaximumValue = (udfDefinitionList[i].Field as Valraria.Data.MxLong).MaximumValue;
                            (ReturnValue[i].Field as MxLong).MinimumValue = (udfDefinitionList[i].Field as Valraria.Data.MxLong).MinimumValue;
                            (ReturnValue[i].Field as MxLong).Value = (udfDefinitionList[i].Field as Valraria.Data.MxLong).Value;
                            // Shared members for the long field.
                            ReturnValue[i].Field.Key = udfDefinitionList[i].Field.Key;
                            ReturnValue[i].Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            ReturnValue[i].Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            ReturnValue[i].Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            ReturnValue[i].Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            ReturnValue[i].Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            ReturnValue[i].Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            ReturnValue[i].Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            ReturnValue[i].Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            ReturnValue[i].Field.Tag = udfDefinitionList[i].Field.Tag;

                        }
                        else if (udfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                        {
                            // A table field has no single Value. Its own content is the option
                            // list copied in the loop below, after which the shared ten members
                            // follow.
                            ReturnValue[i].Field = new MxTable();

                            (ReturnValue[i].Field as MxTable).Items = new Option[(udfDefinitionList[i].Field as Valraria.Data.MxTable).Items.Count];
                            // Same per-option copy as in the key-field table branch. The loop
                            // bound is re-read from the cast source field on each pass, and it
                            // stays equal to the length the array was given.
                            for (int j = 0; j < (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items.Count; ++j)
                            {

                                (ReturnValue[i].Field as MxTable).Items[j] = new Option();
                                (ReturnValue[i].Field as MxTable).Items[j].Inactive = (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items[j].Inactive;
                                (ReturnValue[i].Field as MxTable).Items[j].AlternateSortValue = (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items[j].AlternateSortValue;
                                (ReturnValue[i].Field as MxTable).Items[j].FieldValue = (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items[j].FieldValue;
                                (ReturnValue[i].Field as MxTable).Items[j].DisplayValue = (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items[j].DisplayValue;
                                (ReturnValue[i].Field as MxTable).Items[j].InternalOptionListId = (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items[j].InternalOptionListId;
                                (ReturnValue[i].Field as MxTable).Items[j].OptionListId = (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items[j].OptionListId;
                                (ReturnValue[i].Field as MxTable).Items[j].Key = (udfDefinitionList[i].Field as Valraria.Data.MxTable).Items[j].Key;
                            }

                            // Shared members for the table field, copied once the option array is
                            // complete.
                            ReturnValue[i].Field.Key = udfDefinitionList[i].Field.Key;
                            ReturnValue[i].Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            ReturnValue[i].Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            ReturnValue[i].Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            ReturnValue[i].Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            ReturnValue[i].Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            ReturnValue[i].Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            ReturnValue[i].Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            ReturnValue[i].Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            ReturnValue[i].Field.Tag = udfDefinitionList[i].Field.Tag;

                        }
                        else
                        {
                            ReturnValue[i].Field.Key = udfDefinitionList[i].Field.Key;
                            ReturnValue[i].Field.OptionListDefined = udfDefinitionList[i].Field.OptionListDefined;
                            ReturnValue[i].Field.OptionListExclusive = udfDefinitionList[i].Field.OptionListExclusive;
                            ReturnValue[i].Field.Mandatory = udfDefinitionList[i].Field.Mandatory;
                            ReturnValue[i].Field.OptionListId = udfDefinitionList[i].Field.OptionListId;
                            ReturnValue[i].Field.ResourceId = udfDefinitionList[i].Field.ResourceId;
                            ReturnValue[i].Field.Modifiable = udfDefinitionList[i].Field.Modifiable;
                            ReturnValue[i].Field.FieldLabel = udfDefinitionList[i].Field.FieldLabel;
                            ReturnValue[i].Field.FieldName = udfDefinitionList[i].Field.FieldName;
                            ReturnValue[i].Field.Tag = udfDefinitionList[i].Field.Tag;
                        }
                    }


                }
            }
        }
        catch (MxException _MxException)
        {
            // Reached only for MxException. The failure is reported through the false result and
            // errMsg instead of escaping to the client as a fault.
            bSuccess = false;
            // A new ErrorMessage is created only here, so a non-null errMsg always comes with a
            // false result.
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception's ErrorDetail and ErrorMessage
            // members, not from the standard Exception.Message.
            errMsg.Detail = _MxException.ErrorDetail;
            errMsg.Message = _MxException.ErrorMessage;
        }
        // This is the single return point. It returns true unless the MxException handler ran, in
        // which case ReturnValue holds whatever state it had reached when the exception was
        // thrown.
        return bSuccess;
    }
}
