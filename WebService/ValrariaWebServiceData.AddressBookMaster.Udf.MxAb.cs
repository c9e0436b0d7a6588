/*
 * Exposes three SOAP web methods that forward calls to the Valraria.Data layer and pass the
 * results back to the caller. Each method follows the same contract: the bool return starts true
 * and errMsg starts null, the data call runs inside a try, and a Valraria.Data.MxException turns
 * the result to false and is copied into a new ErrorMessage. Data goes back through a ref
 * ReturnValue parameter rather than the return value. Only MxException is caught, so any other
 * exception leaves the method and is handled by the ASP.NET web service pipeline. The largest
 * method rebuilds each data-layer field object as the matching service-side MxField subtype,
 * choosing the branch by exact runtime type, so the field list can be serialized to the client.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : WebService
{

    #region ADDRESSBOOK MASTER CLASS
    /// <summary>
    /// Sends the source text to AnalyzeString on the address book master returned by
    /// GetAddressBookMaster, and hands back the resulting string through ReturnValue.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterAnalyzeString(string source, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Stays true unless the catch block runs, so callers can rely on the bool alone to know
        // whether ReturnValue was set.
        bool result = true;

        // An out parameter must be assigned on every path; null here is what a caller sees on
        // success.
        errMsg = null;

        try
        {
            // Both the lookup of the master and the analysis sit inside the try, so an MxException
            // from either one is reported through errMsg.
            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
            // Because ReturnValue is passed by ref, a failure before this assignment completes
            // leaves the caller's original string in place.
            ReturnValue = abMaster.AnalyzeString(source);
        }
        catch (Valraria.Data.MxException Ex)
        {
            // Marks the call as failed; ReturnValue is not reset here.
            result = false;

            // A new ErrorMessage is built for each failure and carries the exception's detail and
            // message text to the client.
            errMsg = new ErrorMessage();
            errMsg.Detail = Ex.ErrorDetail;
            errMsg.Message = Ex.ErrorMessage;
        }

        // Returns true when AnalyzeString completed, false when an MxException was caught.
        return result;
    }
    #endregion ADDRESSBOOK MASTER CLASS
        #region MxUdfAccessREAD
    /// <summary>
    /// Reads user-defined field definitions for a parent key and field key, using a UdfAccess
    /// created for the caller's login string, and converts each returned field into the
    /// service-side type that matches its exact data-layer type.
    /// </summary>
    [WebMethod]
        public bool UdfAccessReadUdfList(string sLoginString,
            string sParentKey,
            string sFieldKey,
            ref MxField[] ReturnValue,
            out ErrorMessage errMsg)
        {

            // Stays true unless an MxException is caught anywhere in the read or the conversion
            // loop.
            bool lResult = true;
            // Assigned up front to meet the out-parameter rule; null means no error.
            errMsg = null;

            try
            {
                Valraria.Data.AddressBookMaster abMaster = this.GetAddressBookMaster();
                // The login string goes to CreateUdfAccess, so the access object for this read is
                // tied to that login rather than shared between calls.
                Valraria.Data.UdfAccess MyMxAccess = abMaster.CreateUdfAccess(sLoginString);
                // Set before ReadUdfList so the setting is in effect for that read.
                MyMxAccess.PopulateFieldLabels = false;
                // The list returned here is the only source of the entries copied below; its Count
                // drives both the array size and the loop.
                Valraria.Data.MxFieldList MyReturnVal = MyMxAccess.ReadUdfList(sParentKey, sFieldKey);

                // Sizing the array to Count keeps indexes one-to-one with the source list; an
                // empty list yields a zero-length array, not null.
                ReturnValue = new MxField[MyReturnVal.Count];

                // Each index is filled exactly once, by the null check or by one of the type
                // branches below.
                for (int i = 0; i < MyReturnVal.Count; i++)
                {
                    // A null entry is kept as null at the same index, so positions still match the
                    // source list.
                    if (MyReturnVal[i] == null)
                    {
                        ReturnValue[i] = null;
                    }
                    else if (MyReturnVal[i].GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // Branches compare with GetType() == typeof(...), which matches only the
                        // exact type; an instance of a derived class skips every specific branch
                        // and reaches the generic MxField copy at the end. This branch copies
                        // Value, MaximumValue and MinimumValue plus the ten properties shared by
                        // every field (Key through Tag), which are read through an upcast to
                        // Valraria.Data.MxField.
                        ReturnValue[i] = new MxInteger();
                        ((MxInteger)ReturnValue[i]).Value = ((Valraria.Data.MxInteger)MyReturnVal[i]).Value;
                        ((MxInteger)ReturnValue[i]).MaximumValue = ((Valraria.Data.MxInteger)MyReturnVal[i]).MaximumValue;
                        ((MxInteger)ReturnValue[i]).MinimumValue = ((Valraria.Data.MxInteger)MyReturnVal[i]).MinimumValue;
                        ((MxInteger)ReturnValue[i]).Key = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MyReturnVal[i])).Key;
                        ((MxInteger)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MyReturnVal[i])).OptionListDefined;
                        ((MxInteger)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MyReturnVal[i])).OptionListExclusive;
                        ((MxInteger)ReturnValue[i]).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MyReturnVal[i])).Mandatory;
                        ((MxInteger)ReturnValue[i]).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MyReturnVal[i])).OptionListId;
                        ((MxInteger)ReturnValue[i]).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MyReturnVal[i])).ResourceId;
                        ((MxInteger)ReturnValue[i]).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MyReturnVal[i])).Modifiable;
                        ((MxInteger)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MyReturnVal[i])).FieldLabel;
                        ((MxInteger)ReturnValue[i]).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MyReturnVal[i])).FieldName;
                        ((MxInteger)ReturnValue[i]).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MyReturnVal[i])).Tag;
                    }
                    else if (MyReturnVal[i].GetType() == typeof(Valraria.Data.MxString))
                    {
                        // MxString branch: copies the two user or group key flags, the
                        // MinimumCharacters and MaximumCharacters limits and Value, then the same
                        // ten shared field properties as every other branch.
                        ReturnValue[i] = new MxString();
                        ((MxString)ReturnValue[i]).MustBeUserOrGroupKey = ((Valraria.Data.MxString)MyReturnVal[i]).MustBeUserOrGroupKey;
                        ((MxString)ReturnValue[i]).MustBeUserKey = ((Valraria.Data.MxString)MyReturnVal[i]).MustBeUserKey;
                        ((MxString)ReturnValue[i]).MaximumCharacters = ((Valraria.Data.MxString)MyReturnVal[i]).MaximumCharacters;
                        ((MxString)ReturnValue[i]).MinimumCharacters = ((Valraria.Data.MxString)MyReturnVal[i]).MinimumCharacters;
                        ((MxString)ReturnValue[i]).Value = ((Valraria.Data.MxString)MyReturnVal[i]).Value;
                        ((MxString)ReturnValue[i]).Key = ((Valraria.Data.MxField)((Valraria.Data.MxString)MyReturnVal[i])).Key;
                        ((MxString)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxString)MyReturnVal[i])).OptionListDefined;
                        ((MxString)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxString)MyReturnVal[i])).OptionListExclusive;
                        ((MxString)ReturnValue[i]).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxString)MyReturnVal[i])).Mandatory;
                        ((MxString)ReturnValue[i]).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxString)MyReturnVal[i])).OptionListId;
                        ((MxString)ReturnValue[i]).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxString)MyReturnVal[i])).ResourceId;
                        ((MxString)ReturnValue[i]).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxString)MyReturnVal[i])).Modifiable;
                        ((MxString)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxString)MyReturnVal[i])).FieldLabel;
                        ((MxString)ReturnValue[i]).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxString)MyReturnVal[i])).FieldName;
                        ((MxString)ReturnValue[i]).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxString)MyReturnVal[i])).Tag;
                    }
                    else if (MyReturnVal[i].GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // MxBoolean carries no range or length limits, so only Value is copied
                        // besides the shared field properties.
                        ReturnValue[i] = new MxBoolean();
                        ((MxBoolean)ReturnValue[i]).Value = ((Valraria.Data.MxBoolean)MyReturnVal[i]).Value;
                        ((MxBoolean)ReturnValue[i]).Key = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MyReturnVal[i])).Key;
                        ((MxBoolean)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MyReturnVal[i])).OptionListDefined;
                        ((MxBoolean)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MyReturnVal[i])).OptionListExclusive;
                        ((MxBoolean)ReturnValue[i]).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MyReturnVal[i])).Mandatory;
                        ((MxBoolean)ReturnValue[i]).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MyReturnVal[i])).OptionListId;
                        ((MxBoolean)ReturnValue[i]).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MyReturnVal[i])).ResourceId;
                        ((MxBoolean)ReturnValue[i]).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MyReturnVal[i])).Modifiable;
                        ((MxBoolean)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MyReturnVal[i])).FieldLabel;
                        ((MxBoolean)ReturnValue[i]).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MyReturnVal[i])).FieldName;
                        ((MxBoolean)ReturnValue[i]).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MyReturnVal[i])).Tag;
                    }
                    else if (MyReturnVal[i].GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // MxDouble branch: copies DecimalPlaces, both bounds and Value before the
                        // shared properties.
                        ReturnValue[i] = new MxDouble();
                        ((MxDouble)ReturnValue[i]).DecimalPlaces = ((Valraria.Data.MxDouble)MyReturnVal[i]).DecimalPlaces;
                        ((MxDouble)ReturnValue[i]).MaximumValue = ((Valraria.Data.MxDouble)MyReturnVal[i]).MaximumValue;
                        ((MxDouble)ReturnValue[i]).MinimumValue = ((Valraria.Data.MxDouble)MyReturnVal[i]).MinimumValue;
                        ((MxDouble)ReturnValue[i]).Value = ((Valraria.Data.MxDouble)MyReturnVal[i]).Value;
                        ((MxDouble)ReturnValue[i]).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MyReturnVal[i])).Key;
                        ((MxDouble)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MyReturnVal[i])).OptionListDefined;
                        ((MxDouble)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MyReturnVal[i])).OptionListExclusive;
                        ((MxDouble)ReturnValue[i]).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MyReturnVal[i])).Mandatory;
                        ((MxDouble)ReturnValue[i]).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MyReturnVal[i])).OptionListId;
                        ((MxDouble)ReturnValue[i]).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MyReturnVal[i])).ResourceId;
                        ((MxDouble)ReturnValue[i]).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MyReturnVal[i])).Modifiable;
                        ((MxDouble)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MyReturnVal[i])).FieldLabel;
                        ((MxDouble)ReturnValue[i]).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MyReturnVal[i])).FieldName;
                        ((MxDouble)ReturnValue[i]).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MyReturnVal[i])).Tag;
                    }
                    else if (MyReturnVal[i].GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // MxDateTime branch: NullPossible, TimeValue, DateValue and Value come
                        // from the instance, but MxDateTimePattern is read from the static member
                        // of the data-layer type, so every returned date field gets the same
                        // pattern whatever the source instance holds.
                        ReturnValue[i] = new MxDateTime();
                        ((MxDateTime)ReturnValue[i]).NullPossible = ((Valraria.Data.MxDateTime)MyReturnVal[i]).NullPossible;
                        ((MxDateTime)ReturnValue[i]).TimeValue = ((Valraria.Data.MxDateTime)MyReturnVal[i]).TimeValue;
                        ((MxDateTime)ReturnValue[i]).DateValue = ((Valraria.Data.MxDateTime)MyReturnVal[i]).DateValue;
                        ((MxDateTime)ReturnValue[i]).Value = ((Valraria.Data.MxDateTime)MyReturnVal[i]).Value;
                        ((MxDateTime)ReturnValue[i]).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)ReturnValue[i]).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MyReturnVal[i])).Key;
                        ((MxDateTime)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MyReturnVal[i])).OptionListDefined;
                        ((MxDateTime)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MyReturnVal[i])).OptionListExclusive;
                        ((MxDateTime)ReturnValue[i]).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MyReturnVal[i])).Mandatory;
                        ((MxDateTime)ReturnValue[i]).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MyReturnVal[i])).OptionListId;
                        ((MxDateTime)ReturnValue[i]).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MyReturnVal[i])).ResourceId;
                        ((MxDateTime)ReturnValue[i]).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MyReturnVal[i])).Modifiable;
                        ((MxDateTime)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MyReturnVal[i])).FieldLabel;
                        ((MxDateTime)ReturnValue[i]).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MyReturnVal[i])).FieldName;
                        ((MxDateTime)ReturnValue[i]).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MyReturnVal[i])).Tag;
                    }
                    else if (MyReturnVal[i].GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // MxLong branch: copies MaximumValue, MinimumValue and Value, following
                        // the same order as the MxInteger branch.
                        ReturnValue[i] = new MxLong();
                        ((MxLong)ReturnValue[i]).MaximumValue = ((Valraria.Data.MxLong)MyReturnVal[i]).MaximumValue;
                        ((MxLong)ReturnValue[i]).MinimumValue = ((Valraria.Data.MxLong)MyReturnVal[i]).MinimumValue;
                        ((MxLong)ReturnValue[i]).Value = ((Valraria.Data.MxLong)MyReturnVal[i]).Value;
                        ((MxLong)ReturnValue[i]).Key = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MyReturnVal[i])).Key;
                        ((MxLong)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MyReturnVal[i])).OptionListDefined;
                        ((MxLong)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MyReturnVal[i])).OptionListExclusive;
                        ((MxLong)ReturnValue[i]).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MyReturnVal[i])).Mandatory;
                        ((MxLong)ReturnValue[i]).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MyReturnVal[i])).OptionListId;
                        ((MxLong)ReturnValue[i]).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MyReturnVal[i])).ResourceId;
                        ((MxLong)ReturnValue[i]).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MyReturnVal[i])).Modifiable;
                        ((MxLong)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MyReturnVal[i])).FieldLabel;
                        ((MxLong)ReturnValue[i]).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MyReturnVal[i])).FieldName;
                        ((MxLong)ReturnValue[i]).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MyReturnVal[i])).Tag;
                    }
                    else if (MyReturnVal[i].GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // MxTable branch: the Items array is sized to the source Items count, so
                        // for example a table with 3 options yields Items[0] to Items[2], each
                        // built as a new Option in the loop below. A null Items collection on the
                        // source would throw at the Count read, and the MxException handler does
                        // not catch that.
                        ReturnValue[i] = new MxTable();
                        ((MxTable)ReturnValue[i]).Items = new Option[((Valraria.Data.MxTable)MyReturnVal[i]).Items.Count];
                        // Copies every option's Inactive, AlternateSortValue, FieldValue,
                        // DisplayValue, InternalOptionListId and OptionListId; the option's Key is
                        // read through a cast to Valraria.Data.MxObject.
                        for (int j = 0; j < ((Valraria.Data.MxTable)MyReturnVal[i]).Items.Count; j++)
                        {
                            ((MxTable)ReturnValue[i]).Items[j] = new Option();
                            ((MxTable)ReturnValue[i]).Items[j].Inactive = ((Valraria.Data.MxTable)MyReturnVal[i]).Items[j].Inactive;
                            ((MxTable)ReturnValue[i]).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)MyReturnVal[i]).Items[j].AlternateSortValue;
                            ((MxTable)ReturnValue[i]).Items[j].FieldValue = ((Valraria.Data.MxTable)MyReturnVal[i]).Items[j].FieldValue;
                            ((MxTable)ReturnValue[i]).Items[j].DisplayValue = ((Valraria.Data.MxTable)MyReturnVal[i]).Items[j].DisplayValue;
                            ((MxTable)ReturnValue[i]).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)MyReturnVal[i]).Items[j].InternalOptionListId;
                            ((MxTable)ReturnValue[i]).Items[j].OptionListId = ((Valraria.Data.MxTable)MyReturnVal[i]).Items[j].OptionListId;
                            ((MxTable)ReturnValue[i]).Items[j].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)MyReturnVal[i]).Items[j]).Key;
                        }
                        ((MxTable)ReturnValue[i]).Key = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MyReturnVal[i])).Key;
                        ((MxTable)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MyReturnVal[i])).OptionListDefined;
                        ((MxTable)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MyReturnVal[i])).OptionListExclusive;
                        ((MxTable)ReturnValue[i]).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MyReturnVal[i])).Mandatory;
                        ((MxTable)ReturnValue[i]).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MyReturnVal[i])).OptionListId;
                        ((MxTable)ReturnValue[i]).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MyReturnVal[i])).ResourceId;
                        ((MxTable)ReturnValue[i]).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MyReturnVal[i])).Modifiable;
                        ((MxTable)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MyReturnVal[i])).FieldLabel;
                        ((MxTable)ReturnValue[i]).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MyReturnVal[i])).FieldName;
                        ((MxTable)ReturnValue[i]).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MyReturnVal[i])).Tag;
                    }
                    else
                    {
                        // Fallback for any non-null entry whose exact type matched none of the
                        // branches above, including derived classes of those types. Only a plain
                        // MxField is created, so any type-specific value such as Value or range
                        // limits is not carried over.
                        ReturnValue[i] = new MxField();
                        // These ten assignments are the same shared properties every typed branch
                        // copies, read here without a cast since MyReturnVal[i] is already typed
                        // as a field.
                        ReturnValue[i].Key = MyReturnVal[i].Key;
                        ReturnValue[i].OptionListDefined = MyReturnVal[i].OptionListDefined;
                        ReturnValue[i].OptionListExclusive = MyReturnVal[i].OptionListExclusive;
                        ReturnValue[i].Mandatory = MyReturnVal[i].Mandatory;
                        ReturnValue[i].OptionListId = MyReturnVal[i].OptionListId;
                        ReturnValue[i].ResourceId = MyReturnVal[i].ResourceId;
                        ReturnValue[i].Modifiable = MyReturnVal[i].Modifiable;
                        ReturnValue[i].FieldLabel = MyReturnVal[i].FieldLabel;
                        ReturnValue[i].FieldName = MyReturnVal[i].FieldName;
                        ReturnValue[i].Tag = MyReturnVal[i].Tag;
                    }
                }
            }
            catch (Valraria.Data.MxException Ex)
            {
                // If the exception is raised after the array has been assigned, the caller
                // receives that partly filled array together with false.
                lResult = false;

                // The exception's ErrorDetail and ErrorMessage are copied so the client gets the
                // data-layer error text.
                errMsg = new ErrorMessage();
                errMsg.Detail = Ex.ErrorDetail;
                errMsg.Message = Ex.ErrorMessage;
            }
            // True only when both the read and the conversion of every entry finished without an
            // MxException.
            return lResult;
        }
        #endregion MxUdfAccessREAD

    #region MxAbAccessREAD
    /// <summary>
    /// Reads the currency prefix for sCurrencyKey through a newly constructed MxAbAccess, which is
    /// built directly rather than from the address book master or a login string.
    /// </summary>
    [WebMethod]
    public bool MxAbAccessReadCurrencyPrefix(string sCurrencyKey, 
			    ref string ReturnValue, 
			    out ErrorMessage errMsg )
    {
	    // Becomes false only in the catch block below.
	    bool lResult = true;
	    // Null on success; set only when an MxException is caught.
	    errMsg = null;

	    try
	    {  
		    // Declared before assignment inside the try, so a failure in the constructor is also
		    // caught as an MxException.
		    Valraria.Data.MxAbAccess MyMxAbAccess = null;

		    // A fresh access object is created on every call, so no state carries over between
		    // requests.
		    MyMxAbAccess = new Valraria.Data.MxAbAccess();
            // Set before ReadCurrencyPrefix so the setting applies to that read.
            MyMxAbAccess.PopulateFieldLabels = false;
		    // On failure this assignment does not happen and the caller keeps its original
		    // ReturnValue, since the parameter is passed by ref.
		    ReturnValue = MyMxAbAccess.ReadCurrencyPrefix(sCurrencyKey);
	    }
	    catch(Valraria.Data.MxException Ex)
	    {
		    // Signals the failure to the caller; ReturnValue is left untouched.
		    lResult = false;

		    // Same error mapping as the other two methods: a new ErrorMessage carrying the
		    // exception's detail and message.
		    errMsg = new ErrorMessage();
		    errMsg.Detail = Ex.ErrorDetail;
		    errMsg.Message = Ex.ErrorMessage;
	    }
	    // Returns true when the prefix was read, false when an MxException was caught.
	    return lResult;
    }
    #endregion MxAbAccessREAD
}
