/*
 * Two SOAP web methods wrap Valraria.Data address-book access objects and report the outcome as a
 * bool result plus an ErrorMessage out parameter. Each method gets an AddressBookMaster, creates
 * an access object from the caller's login string, turns off field label population, and makes its
 * data call inside a try block. An MxException is caught, and its detail and message are copied
 * into errMsg. Other exception types are not caught here and pass up to the web service runtime.
 * The update method moves the client item into a data-layer item, runs the update on it by
 * reference, and then copies the result back into the caller's item.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Reads the prefix for sCurrencyKey, which is passed straight to ReadCurrencyPrefix. On
    /// success it returns true with errMsg null. On MxException it returns false with errMsg filled
    /// in.
    /// </summary>
    [WebMethod]
    public bool AddressAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // bReturn starts as true and is cleared only in the catch, so any run that reaches the
        // return without an MxException reports success.
        bool bReturn = true;
        // An out parameter must be assigned on every path; null here tells the client there was no
        // error.
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
		    // A new access object is created for each call and bound to the caller's login string;
		    // nothing is kept between requests.
		    AddressAccess aa = abm.CreateAddressAccess(sLoginString);
		    // The flag is set on the new access object before any call on it, so it applies to the
		    // read below.
		    aa.PopulateFieldLabels = false;
		    // ReturnValue is assigned only once the read returns, so it is left unchanged if the
		    // read throws.
		    ReturnValue = aa.ReadCurrencyPrefix(sCurrencyKey);
		}
        catch (MxException ex)
        {
            // The false result and the filled errMsg always come together, so clients can check
            // either one.
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bReturn;
    }

    /// <summary>
    /// item is both input and output. Its fields go into a data item, through
    /// UdfSetupTableItemUpdate, and back into item. Nothing is written to item before the update
    /// call, so if the update throws, the copy-back is skipped and item goes back to the caller
    /// with its incoming values.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessUdfSetupTableItemUpdate(string sLoginString, string udfSetupKey, ref UdfSetupTableItem item, out ErrorMessage errMsg)
    {
        bool bReturn = true;
        // errMsg stays null on success and is replaced only in the catch below.
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
			DetailFieldAccess dfa = abm.CreateDetailFieldAccess(sLoginString);
	
			dfa.PopulateFieldLabels = false;
		    // The client type and Valraria.Data.UdfSetupTableItem are distinct classes, so values
		    // must be moved field by field in both directions. A property added to either side has
		    // to be added to both copy sections.
		    Valraria.Data.UdfSetupTableItem oudfsti = new Valraria.Data.UdfSetupTableItem();
	
	
	
	
		    // The key is applied only when it is non-empty. For example, a Key of "" or null skips
		    // ResetKey, and the new data item keeps the key its constructor gave it.
		    if (item.Key != null && item.Key.Length > 0)
			    oudfsti.ResetKey(item.Key);
		    // Modifiable is read from the freshly built data item, not from the client. The data
		    // layer's defaults therefore decide which fields the client may set, and the client's
		    // own Modifiable flags are ignored on input. A null client value is skipped so it does
		    // not overwrite the default, while Tag is copied even when null.
		    if (oudfsti.Name.Modifiable)
		    {
			    if (item.Name.Value != null)
				    oudfsti.Name.Value = item.Name.Value;
			    oudfsti.Name.Tag = item.Name.Tag;
		    }
		    if (oudfsti.AlternateSortValue.Modifiable)
		    {
			    if (item.AlternateSortValue.Value != null)
				    oudfsti.AlternateSortValue.Value = item.AlternateSortValue.Value;
			    oudfsti.AlternateSortValue.Tag = item.AlternateSortValue.Tag;
		    }
		    if (oudfsti.CreationDate.Modifiable)
		    {
			    // CreationDate carries three value parts. They are copied in the order TimeValue,
			    // DateValue, Value, and each one only when it is non-null.
			    if (item.CreationDate.TimeValue != null)
				    oudfsti.CreationDate.TimeValue = item.CreationDate.TimeValue;
			    if (item.CreationDate.DateValue != null)
				    oudfsti.CreationDate.DateValue = item.CreationDate.DateValue;
			    if (item.CreationDate.Value != null)
				    oudfsti.CreationDate.Value = item.CreationDate.Value;
			    oudfsti.CreationDate.Tag = item.CreationDate.Tag;
		    }
		    if (oudfsti.Creator.Modifiable)
		    {
			    if (item.Creator.Value != null)
				    oudfsti.Creator.Value = item.Creator.Value;
			    
			    oudfsti.Creator.Tag = item.Creator.Tag;
		    }
		    if (oudfsti.RequestedBy.Modifiable)
		    {
			    if (item.RequestedBy.Value != null)
				    oudfsti.RequestedBy.Value = item.RequestedBy.Value;
			    
			    oudfsti.RequestedBy.Tag = item.RequestedBy.Tag;
		    }
		    if (oudfsti.IsSystemField.Modifiable)
		    {
			    // Unlike the string fields, this Value is copied without a null check whenever the
			    // field is modifiable.
			    oudfsti.IsSystemField.Value = item.IsSystemField.Value;
			    
			    oudfsti.IsSystemField.Tag = item.IsSystemField.Tag;
		    }
		    if (oudfsti.IsInactive.Modifiable)
		    {
			    oudfsti.IsInactive.Value = item.IsInactive.Value;
			    
			    oudfsti.IsInactive.Tag = item.IsInactive.Tag;
		    }
		    if (oudfsti.Owner.Modifiable)
		    {
			    if (item.Owner.Value != null)
				    oudfsti.Owner.Value = item.Owner.Value;
			    
			    oudfsti.Owner.Tag = item.Owner.Tag;
		    }
		    if (oudfsti.ReadAccess.Modifiable)
		    {
			    if (item.ReadAccess.Value != null)
				    oudfsti.ReadAccess.Value = item.ReadAccess.Value;
			    
			    oudfsti.ReadAccess.Tag = item.ReadAccess.Tag;
		    }
		    // oudfsti is passed by ref, so the update may change it or replace it. The copy-back
		    // below reads from whatever oudfsti refers to after the call returns.
		    dfa.UdfSetupTableItemUpdate(udfSetupKey, ref oudfsti);
		    // The copy-back overwrites the value and also the constraint metadata of each field,
		    // such as Modifiable, Mandatory, character limits and option list settings. The client
		    // therefore sees the data layer's rules after the call. Value is copied here even when
		    // it is null, unlike on the inbound side.
		    item.Name.Modifiable = oudfsti.Name.Modifiable;
            item.Name.MustBeUserOrGroupKey = oudfsti.Name.MustBeUserOrGroupKey;
            item.Name.MustBeUserKey = oudfsti.Name.MustBeUserKey;
            item.Name.MaximumCharacters = oudfsti.Name.MaximumCharacters;
            item.Name.MinimumCharacters = oudfsti.Name.MinimumCharacters;
            item.Name.Value = oudfsti.Name.Value;
            item.Name.Key = oudfsti.Name.Key;
            item.Name.OptionListDefined = oudfsti.Name.OptionListDefined;
            item.Name.OptionListExclusive = oudfsti.Name.OptionListExclusive;
            item.Name.Mandatory = oudfsti.Name.Mandatory;
            item.Name.OptionListId = oudfsti.Name.OptionListId;
            item.Name.ResourceId = oudfsti.Name.ResourceId;
            item.Name.FieldLabel = oudfsti.Name.FieldLabel;
            item.Name.FieldName = oudfsti.Name.FieldName;
            item.Name.Tag = oudfsti.Name.Tag;
            item.AlternateSortValue.Modifiable = oudfsti.AlternateSortValue.Modifiable;
            item.AlternateSortValue.MustBeUserOrGroupKey = oudfsti.AlternateSortValue.MustBeUserOrGroupKey;
            item.AlternateSortValue.MustBeUserKey = oudfsti.AlternateSortValue.MustBeUserKey;
            item.AlternateSortValue.MaximumCharacters = oudfsti.AlternateSortValue.MaximumCharacters;
            item.AlternateSortValue.MinimumCharacters = oudfsti.AlternateSortValue.MinimumCharacters;
            item.AlternateSortValue.Value = oudfsti.AlternateSortValue.Value;
            item.AlternateSortValue.Key = oudfsti.AlternateSortValue.Key;
            item.AlternateSortValue.OptionListDefined = oudfsti.AlternateSortValue.OptionListDefined;
            item.AlternateSortValue.OptionListExclusive = oudfsti.AlternateSortValue.OptionListExclusive;
            item.AlternateSortValue.Mandatory = oudfsti.AlternateSortValue.Mandatory;
            item.AlternateSortValue.OptionListId = oudfsti.AlternateSortValue.OptionListId;
            item.AlternateSortValue.ResourceId = oudfsti.AlternateSortValue.ResourceId;
            item.AlternateSortValue.FieldLabel = oudfsti.AlternateSortValue.FieldLabel;
            item.AlternateSortValue.FieldName = oudfsti.AlternateSortValue.FieldName;
            item.AlternateSortValue.Tag = oudfsti.AlternateSortValue.Tag;
            // Date fields return NullPossible and a date pattern instead of the character-limit
            // and user-key settings the string fields return.
            item.CreationDate.Modifiable = oudfsti.CreationDate.Modifiable;
            item.CreationDate.NullPossible = oudfsti.CreationDate.NullPossible;
            item.CreationDate.TimeValue = oudfsti.CreationDate.TimeValue;
            item.CreationDate.DateValue = oudfsti.CreationDate.DateValue;
            item.CreationDate.Value = oudfsti.CreationDate.Value;
            // The pattern comes from the static MxDateTime.MxDateTimePattern rather than from
            // oudfsti, so every returned item carries the same pattern.
            item.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            item.CreationDate.Key = oudfsti.CreationDate.Key;
            item.CreationDate.OptionListDefined = oudfsti.CreationDate.OptionListDefined;
            item.CreationDate.OptionListExclusive = oudfsti.CreationDate.OptionListExclusive;
            item.CreationDate.Mandatory = oudfsti.CreationDate.Mandatory;
            item.CreationDate.OptionListId = oudfsti.CreationDate.OptionListId;
            item.CreationDate.ResourceId = oudfsti.CreationDate.ResourceId;
            item.CreationDate.FieldLabel = oudfsti.CreationDate.FieldLabel;
            item.CreationDate.FieldName = oudfsti.CreationDate.FieldName;
            item.CreationDate.Tag = oudfsti.CreationDate.Tag;
            item.Creator.Modifiable = oudfsti.Creator.Modifiable;
            item.Creator.MustBeUserOrGroupKey = oudfsti.Creator.MustBeUserOrGroupKey;
            item.Creator.MustBeUserKey = oudfsti.Creator.MustBeUserKey;
            item.Creator.MaximumCharacters = oudfsti.Creator.MaximumCharacters;
            item.Creator.MinimumCharacters = oudfsti.Creator.MinimumCharacters;
            item.Creator.Value = oudfsti.Creator.Value;
            item.Creator.Key = oudfsti.Creator.Key;
            item.Creator.OptionListDefined = oudfsti.Creator.OptionListDefined;
            item.Creator.OptionListExclusive = oudfsti.Creator.OptionListExclusive;
            item.Creator.Mandatory = oudfsti.Creator.Mandatory;
            item.Creator.OptionListId = oudfsti.Creator.OptionListId;
            item.Creator.ResourceId = oudfsti.Creator.ResourceId;
            item.Creator.FieldLabel = oudfsti.Creator.FieldLabel;
            item.Creator.FieldName = oudfsti.Creator.FieldName;
            item.Creator.Tag = oudfsti.Creator.Tag;
            item.RequestedBy.Modifiable = oudfsti.RequestedBy.Modifiable;
            item.RequestedBy.MustBeUserOrGroupKey = oudfsti.RequestedBy.MustBeUserOrGroupKey;
            item.RequestedBy.MustBeUserKey = oudfsti.RequestedBy.MustBeUserKey;
            item.RequestedBy.MaximumCharacters = oudfsti.RequestedBy.MaximumCharacters;
            item.RequestedBy.MinimumCharacters = oudfsti.RequestedBy.MinimumCharacters;
            item.RequestedBy.Value = oudfsti.RequestedBy.Value;
            item.RequestedBy.Key = oudfsti.RequestedBy.Key;
            item.RequestedBy.OptionListDefined = oudfsti.RequestedBy.OptionListDefined;
            item.RequestedBy.OptionListExclusive = oudfsti.RequestedBy.OptionListExclusive;
            item.RequestedBy.Mandatory = oudfsti.RequestedBy.Mandatory;
            item.RequestedBy.OptionListId = oudfsti.RequestedBy.OptionListId;
            item.RequestedBy.ResourceId = oudfsti.RequestedBy.ResourceId;
            item.RequestedBy.FieldLabel = oudfsti.RequestedBy.FieldLabel;
            item.RequestedBy.FieldName = oudfsti.RequestedBy.FieldName;
            item.RequestedBy.Tag = oudfsti.RequestedBy.Tag;
            // IsSystemField and IsInactive return no character limits or user-key rules, only the
            // value and the shared option-list, label and tag settings.
            item.IsSystemField.Modifiable = oudfsti.IsSystemField.Modifiable;
            item.IsSystemField.Value = oudfsti.IsSystemField.Value;
            item.IsSystemField.Key = oudfsti.IsSystemField.Key;
            item.IsSystemField.OptionListDefined = oudfsti.IsSystemField.OptionListDefined;
            item.IsSystemField.OptionListExclusive = oudfsti.IsSystemField.OptionListExclusive;
            item.IsSystemField.Mandatory = oudfsti.IsSystemField.Mandatory;
            item.IsSystemField.OptionListId = oudfsti.IsSystemField.OptionListId;
            item.IsSystemField.ResourceId = oudfsti.IsSystemField.ResourceId;
            item.IsSystemField.FieldLabel = oudfsti.IsSystemField.FieldLabel;
            item.IsSystemField.FieldName = oudfsti.IsSystemField.FieldName;
            item.IsSystemField.Tag = oudfsti.IsSystemField.Tag;
            item.IsInactive.Modifiable = oudfsti.IsInactive.Modifiable;
            item.IsInactive.Value = oudfsti.IsInactive.Value;
            item.IsInactive.Key = oudfsti.IsInactive.Key;
            item.IsInactive.OptionListDefined = oudfsti.IsInactive.OptionListDefined;
            item.IsInactive.OptionListExclusive = oudfsti.IsInactive.OptionListExclusive;
            item.IsInactive.Mandatory = oudfsti.IsInactive.Mandatory;
            item.IsInactive.OptionListId = oudfsti.IsInactive.OptionListId;
            item.IsInactive.ResourceId = oudfsti.IsInactive.ResourceId;
            item.IsInactive.FieldLabel = oudfsti.IsInactive.FieldLabel;
            item.IsInactive.FieldName = oudfsti.IsInactive.FieldName;
            item.IsInactive.Tag = oudfsti.IsInactive.Tag;
            item.Owner.Modifiable = oudfsti.Owner.Modifiable;
            item.Owner.MustBeUserOrGroupKey = oudfsti.Owner.MustBeUserOrGroupKey;
            item.Owner.MustBeUserKey = oudfsti.Owner.MustBeUserKey;
            item.Owner.MaximumCharacters = oudfsti.Owner.MaximumCharacters;
            item.Owner.MinimumCharacters = oudfsti.Owner.MinimumCharacters;
            item.Owner.Value = oudfsti.Owner.Value;
            item.Owner.Key = oudfsti.Owner.Key;
            item.Owner.OptionListDefined = oudfsti.Owner.OptionListDefined;
            item.Owner.OptionListExclusive = oudfsti.Owner.OptionListExclusive;
            item.Owner.Mandatory = oudfsti.Owner.Mandatory;
            item.Owner.OptionListId = oudfsti.Owner.OptionListId;
            item.Owner.ResourceId = oudfsti.Owner.ResourceId;
            item.Owner.FieldLabel = oudfsti.Owner.FieldLabel;
            item.Owner.FieldName = oudfsti.Owner.FieldName;
            item.Owner.Tag = oudfsti.Owner.Tag;
            item.ReadAccess.Modifiable = oudfsti.ReadAccess.Modifiable;
            item.ReadAccess.MustBeUserOrGroupKey = oudfsti.ReadAccess.MustBeUserOrGroupKey;
            item.ReadAccess.MustBeUserKey = oudfsti.ReadAccess.MustBeUserKey;
            item.ReadAccess.MaximumCharacters = oudfsti.ReadAccess.MaximumCharacters;
            item.ReadAccess.MinimumCharacters = oudfsti.ReadAccess.MinimumCharacters;
            item.ReadAccess.Value = oudfsti.ReadAccess.Value;
            item.ReadAccess.Key = oudfsti.ReadAccess.Key;
            item.ReadAccess.OptionListDefined = oudfsti.ReadAccess.OptionListDefined;
            item.ReadAccess.OptionListExclusive = oudfsti.ReadAccess.OptionListExclusive;
            item.ReadAccess.Mandatory = oudfsti.ReadAccess.Mandatory;
            item.ReadAccess.OptionListId = oudfsti.ReadAccess.OptionListId;
            item.ReadAccess.ResourceId = oudfsti.ReadAccess.ResourceId;
            item.ReadAccess.FieldLabel = oudfsti.ReadAccess.FieldLabel;
            item.ReadAccess.FieldName = oudfsti.ReadAccess.FieldName;
            item.ReadAccess.Tag = oudfsti.ReadAccess.Tag;
            // item.Key receives the data item's key after the update. When the incoming key was
            // null or empty and ResetKey was skipped, this is the only key the client gets back.
            item.Key = oudfsti.Key;
        }
        catch (MxException ex)
        {
            // The same error mapping as in the read method: the MxException's detail and message
            // become the client's ErrorMessage.
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
	// true is returned only when the update and the full copy-back finished without an
	// MxException.
	return bReturn;
    }
}
