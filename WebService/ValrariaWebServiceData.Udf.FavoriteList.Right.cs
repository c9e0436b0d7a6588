/*
 * Adds four web methods to the partial web service class, and each one wraps a single call on an
 * access object created from the address book master for the caller's login string. All four
 * follow the same shape: the boolean result starts true and errMsg starts null, an access object
 * is created with field label population switched off, the work is delegated, and any MxException
 * is turned into a false result plus an ErrorMessage. Exceptions of other types are not caught
 * here and leave the method. The UDF setup table method is the only one that reshapes data: it
 * copies the client items into a data-layer list, passes that list to the data layer, and then
 * rebuilds the caller's array from the list so the reply carries values and field metadata.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
    /// This method allows to set a collection of UDF Setup Table items.
    /// </summary>
    /// <param name="sLoginString">login string of user</param>
    /// <param name="udfSetupKey">key of table UDF setup</param>
    /// <param name="itemList">collection of table items</param>
    /// <param name="errMsg">error message returned by method</param>
    /// <returns>true if success; otherwise, false</returns>
	[WebMethod]
    public bool UdfAccessUdfSetupTableItemSet(string sLoginString, string udfSetupKey, ref UdfSetupTableItem[] itemList, out ErrorMessage errMsg)
    {
        // Stays true unless the MxException handler below runs, so a normal return always reports
        // success.
        bool retVal = true;
        // An out parameter must be assigned before any normal return, so null is set up front and
        // means no error on the success path.
        errMsg = null;
        try
        {
			Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The access object is bound to sLoginString, and every data-layer call below goes
            // through it.
            Valraria.Data.UdfAccess udfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
            // Label population is switched off before any data is built, yet FieldLabel is still
            // copied back in the return loop, so whatever value the data layer leaves there is
            // what the client receives.
            udfAccess.PopulateFieldLabels = false;

			// Built fresh on each call and filled in the same order as itemList, so position i in
			// data corresponds to itemList[i] when the results are copied back.
			Valraria.Data.UdfSetupTableItemList data = new Valraria.Data.UdfSetupTableItemList();
			  // A null itemList throws here when the loop asks for its enumerator, and that
			  // exception is not an MxException, so it leaves the method instead of filling
			  // errMsg.
			  foreach (UdfSetupTableItem itemItem in itemList)
            {
				int index = 0;
				// Add returns the position of the new empty item, and every assignment below
				// reaches that item through this index.
				index = data.Add(new Valraria.Data.UdfSetupTableItem());
				// The key is reset only for a non-empty client key, so an item sent with a null or
				// "" key keeps whatever key a new data-layer item starts with.
				if (itemItem.Key != null && itemItem.Key.Length > 0)
					data[index].ResetKey(itemItem.Key);
				// Each field is copied only when the fresh data-layer item reports it as
				// Modifiable, so client input for a non-modifiable field is silently dropped
				// rather than rejected.
				if (data[index].Name.Modifiable)
				{
					// A null client Value leaves the data-layer default in place, but Tag is
					// copied unconditionally inside the block, even when it is null.
					if (itemItem.Name.Value != null)
						data[index].Name.Value = itemItem.Name.Value;
					data[index].Name.Tag = itemItem.Name.Tag;
				}
				if (data[index].AlternateSortValue.Modifiable)
				{
					if (itemItem.AlternateSortValue.Value != null)
						data[index].AlternateSortValue.Value = itemItem.AlternateSortValue.Value;
					data[index].AlternateSortValue.Tag = itemItem.AlternateSortValue.Tag;
				}
				if (data[index].CreationDate.Modifiable)
				{
					// The three date parts are applied in the order TimeValue, DateValue, Value,
					// and each is skipped when null, so a client can send only some of them.
					if (itemItem.CreationDate.TimeValue != null)
						data[index].CreationDate.TimeValue = itemItem.CreationDate.TimeValue;
					if (itemItem.CreationDate.DateValue != null)
						data[index].CreationDate.DateValue = itemItem.CreationDate.DateValue;
					if (itemItem.CreationDate.Value != null)
						data[index].CreationDate.Value = itemItem.CreationDate.Value;
					data[index].CreationDate.Tag = itemItem.CreationDate.Tag;
				}
				if (data[index].Creator.Modifiable)
				{
					if (itemItem.Creator.Value != null)
						data[index].Creator.Value = itemItem.Creator.Value;
					data[index].Creator.Tag = itemItem.Creator.Tag;
				}
				if (data[index].RequestedBy.Modifiable)
				{
					if (itemItem.RequestedBy.Value != null)
						data[index].RequestedBy.Value = itemItem.RequestedBy.Value;
					data[index].RequestedBy.Tag = itemItem.RequestedBy.Tag;
				}
				if (data[index].IsSystemField.Modifiable)
				{
					// The flag fields have no null check, so the client value is always written
					// when the field is modifiable.
					data[index].IsSystemField.Value = itemItem.IsSystemField.Value;
					data[index].IsSystemField.Tag = itemItem.IsSystemField.Tag;
				}
				if (data[index].IsInactive.Modifiable)
				{
					data[index].IsInactive.Value = itemItem.IsInactive.Value;
					data[index].IsInactive.Tag = itemItem.IsInactive.Tag;
				}
				if (data[index].Owner.Modifiable)
				{
					if (itemItem.Owner.Value != null)
						data[index].Owner.Value = itemItem.Owner.Value;
					data[index].Owner.Tag = itemItem.Owner.Tag;
				}
				if (data[index].ReadAccess.Modifiable)
				{
					if (itemItem.ReadAccess.Value != null)
						data[index].ReadAccess.Value = itemItem.ReadAccess.Value;
					data[index].ReadAccess.Tag = itemItem.ReadAccess.Tag;
				}
            }
           // The whole list goes to the data layer in one call, and the items in data are read
           // back afterwards, so anything that call changes on them is visible in the reply.
           udfAccess.UdfSetupTableItemSet(udfSetupKey, data);

			// Each entry of the caller's array is replaced in order, and because the array is
			// passed by ref, the rebuilt items are what the client gets back.
			for (int i = 0; i < data.Count; i++)
			{
				// A new object is created rather than updating the client's one, so no input value
				// survives unless the data layer kept it.
				itemList[i] = new UdfSetupTableItem();
				// Besides the value, each field's constraints are returned (modifiability, user or
				// group key rules, length limits, option list settings, mandatory flag, label and
				// name), letting a client see why an input was ignored.
				itemList[i].Name.Modifiable = data[i].Name.Modifiable;
					itemList[i].Name.MustBeUserOrGroupKey = data[i].Name.MustBeUserOrGroupKey;
					itemList[i].Name.MustBeUserKey = data[i].Name.MustBeUserKey;
					itemList[i].Name.MaximumCharacters = data[i].Name.MaximumCharacters;
					itemList[i].Name.MinimumCharacters = data[i].Name.MinimumCharacters;
					itemList[i].Name.Value = data[i].Name.Value;
					itemList[i].Name.Key = data[i].Name.Key;
					itemList[i].Name.OptionListDefined = data[i].Name.OptionListDefined;
					itemList[i].Name.OptionListExclusive = data[i].Name.OptionListExclusive;
					itemList[i].Name.Mandatory = data[i].Name.Mandatory;
					itemList[i].Name.OptionListId = data[i].Name.OptionListId;
					itemList[i].Name.ResourceId = data[i].Name.ResourceId;
					itemList[i].Name.FieldLabel = data[i].Name.FieldLabel;
					itemList[i].Name.FieldName = data[i].Name.FieldName;
					itemList[i].Name.Tag = data[i].Name.Tag;
				itemList[i].AlternateSortValue.Modifiable = data[i].AlternateSortValue.Modifiable;
					itemList[i].AlternateSortValue.MustBeUserOrGroupKey = data[i].AlternateSortValue.MustBeUserOrGroupKey;
					itemList[i].AlternateSortValue.MustBeUserKey = data[i].AlternateSortValue.MustBeUserKey;
					itemList[i].AlternateSortValue.MaximumCharacters = data[i].AlternateSortValue.MaximumCharacters;
					itemList[i].AlternateSortValue.MinimumCharacters = data[i].AlternateSortValue.MinimumCharacters;
					itemList[i].AlternateSortValue.Value = data[i].AlternateSortValue.Value;
					itemList[i].AlternateSortValue.Key = data[i].AlternateSortValue.Key;
					itemList[i].AlternateSortValue.OptionListDefined = data[i].AlternateSortValue.OptionListDefined;
					itemList[i].AlternateSortValue.OptionListExclusive = data[i].AlternateSortValue.OptionListExclusive;
					itemList[i].AlternateSortValue.Mandatory = data[i].AlternateSortValue.Mandatory;
					itemList[i].AlternateSortValue.OptionListId = data[i].AlternateSortValue.OptionListId;
					itemList[i].AlternateSortValue.ResourceId = data[i].AlternateSortValue.ResourceId;
					itemList[i].AlternateSortValue.FieldLabel = data[i].AlternateSortValue.FieldLabel;
					itemList[i].AlternateSortValue.FieldName = data[i].AlternateSortValue.FieldName;
					itemList[i].AlternateSortValue.Tag = data[i].AlternateSortValue.Tag;
				itemList[i].CreationDate.Modifiable = data[i].CreationDate.Modifiable;
					// The date field carries NullPossible instead of the text-field limits copied
					// for the string fields.
					itemList[i].CreationDate.NullPossible = data[i].CreationDate.NullPossible;
					itemList[i].CreationDate.TimeValue = data[i].CreationDate.TimeValue;
					itemList[i].CreationDate.DateValue = data[i].CreationDate.DateValue;
					itemList[i].CreationDate.Value = data[i].CreationDate.Value;
					// The pattern is read from a static member of MxDateTime rather than from the
					// item, so every returned CreationDate carries the same value.
					itemList[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
					itemList[i].CreationDate.Key = data[i].CreationDate.Key;
					itemList[i].CreationDate.OptionListDefined = data[i].CreationDate.OptionListDefined;
					itemList[i].CreationDate.OptionListExclusive = data[i].CreationDate.OptionListExclusive;
					itemList[i].CreationDate.Mandatory = data[i].CreationDate.Mandatory;
					itemList[i].CreationDate.OptionListId = data[i].CreationDate.OptionListId;
					itemList[i].CreationDate.ResourceId = data[i].CreationDate.ResourceId;
					itemList[i].CreationDate.FieldLabel = data[i].CreationDate.FieldLabel;
					itemList[i].CreationDate.FieldName = data[i].CreationDate.FieldName;
					itemList[i].CreationDate.Tag = data[i].CreationDate.Tag;
				itemList[i].Creator.Modifiable = data[i].Creator.Modifiable;
					itemList[i].Creator.MustBeUserOrGroupKey = data[i].Creator.MustBeUserOrGroupKey;
					itemList[i].Creator.MustBeUserKey = data[i].Creator.MustBeUserKey;
					itemList[i].Creator.MaximumCharacters = data[i].Creator.MaximumCharacters;
					itemList[i].Creator.MinimumCharacters = data[i].Creator.MinimumCharacters;
					itemList[i].Creator.Value = data[i].Creator.Value;
					itemList[i].Creator.Key = data[i].Creator.Key;
					itemList[i].Creator.OptionListDefined = data[i].Creator.OptionListDefined;
					itemList[i].Creator.OptionListExclusive = data[i].Creator.OptionListExclusive;
					itemList[i].Creator.Mandatory = data[i].Creator.Mandatory;
					itemList[i].Creator.OptionListId = data[i].Creator.OptionListId;
					itemList[i].Creator.ResourceId = data[i].Creator.ResourceId;
					itemList[i].Creator.FieldLabel = data[i].Creator.FieldLabel;
					itemList[i].Creator.FieldName = data[i].Creator.FieldName;
					itemList[i].Creator.Tag = data[i].Creator.Tag;
				itemList[i].RequestedBy.Modifiable = data[i].RequestedBy.Modifiable;
					itemList[i].RequestedBy.MustBeUserOrGroupKey = data[i].RequestedBy.MustBeUserOrGroupKey;
					itemList[i].RequestedBy.MustBeUserKey = data[i].RequestedBy.MustBeUserKey;
					itemList[i].RequestedBy.MaximumCharacters = data[i].RequestedBy.MaximumCharacters;
					itemList[i].RequestedBy.MinimumCharacters = data[i].RequestedBy.MinimumCharacters;
					itemList[i].RequestedBy.Value = data[i].RequestedBy.Value;
					itemList[i].RequestedBy.Key = data[i].RequestedBy.Key;
					itemList[i].RequestedBy.OptionListDefined = data[i].RequestedBy.OptionListDefined;
					itemList[i].RequestedBy.OptionListExclusive = data[i].RequestedBy.OptionListExclusive;
					itemList[i].RequestedBy.Mandatory = data[i].RequestedBy.Mandatory;
					itemList[i].RequestedBy.OptionListId = data[i].RequestedBy.OptionListId;
					itemList[i].RequestedBy.ResourceId = data[i].RequestedBy.ResourceId;
					itemList[i].RequestedBy.FieldLabel = data[i].RequestedBy.FieldLabel;
					itemList[i].RequestedBy.FieldName = data[i].RequestedBy.FieldName;
					itemList[i].RequestedBy.Tag = data[i].RequestedBy.Tag;
				// The two flag fields carry no length or user-key rules, so only their value and
				// the shared option list and label metadata are copied.
				itemList[i].IsSystemField.Modifiable = data[i].IsSystemField.Modifiable;
					itemList[i].IsSystemField.Value = data[i].IsSystemField.Value;
					itemList[i].IsSystemField.Key = data[i].IsSystemField.Key;
					itemList[i].IsSystemField.OptionListDefined = data[i].IsSystemField.OptionListDefined;
					itemList[i].IsSystemField.OptionListExclusive = data[i].IsSystemField.OptionListExclusive;
					itemList[i].IsSystemField.Mandatory = data[i].IsSystemField.Mandatory;
					itemList[i].IsSystemField.OptionListId = data[i].IsSystemField.OptionListId;
					itemList[i].IsSystemField.ResourceId = data[i].IsSystemField.ResourceId;
					itemList[i].IsSystemField.FieldLabel = data[i].IsSystemField.FieldLabel;
					itemList[i].IsSystemField.FieldName = data[i].IsSystemField.FieldName;
					itemList[i].IsSystemField.Tag = data[i].IsSystemField.Tag;
				itemList[i].IsInactive.Modifiable = data[i].IsInactive.Modifiable;
					itemList[i].IsInactive.Value = data[i].IsInactive.Value;
					itemList[i].IsInactive.Key = data[i].IsInactive.Key;
					itemList[i].IsInactive.OptionListDefined = data[i].IsInactive.OptionListDefined;
					itemList[i].IsInactive.OptionListExclusive = data[i].IsInactive.OptionListExclusive;
					itemList[i].IsInactive.Mandatory = data[i].IsInactive.Mandatory;
					itemList[i].IsInactive.OptionListId = data[i].IsInactive.OptionListId;
					itemList[i].IsInactive.ResourceId = data[i].IsInactive.ResourceId;
					itemList[i].IsInactive.FieldLabel = data[i].IsInactive.FieldLabel;
					itemList[i].IsInactive.FieldName = data[i].IsInactive.FieldName;
					itemList[i].IsInactive.Tag = data[i].IsInactive.Tag;
				itemList[i].Owner.Modifiable = data[i].Owner.Modifiable;
					itemList[i].Owner.MustBeUserOrGroupKey = data[i].Owner.MustBeUserOrGroupKey;
					itemList[i].Owner.MustBeUserKey = data[i].Owner.MustBeUserKey;
					itemList[i].Owner.MaximumCharacters = data[i].Owner.MaximumCharacters;
					itemList[i].Owner.MinimumCharacters = data[i].Owner.MinimumCharacters;
					itemList[i].Owner.Value = data[i].Owner.Value;
					itemList[i].Owner.Key = data[i].Owner.Key;
					itemList[i].Owner.OptionListDefined = data[i].Owner.OptionListDefined;
					itemList[i].Owner.OptionListExclusive = data[i].Owner.OptionListExclusive;
					itemList[i].Owner.Mandatory = data[i].Owner.Mandatory;
					itemList[i].Owner.OptionListId = data[i].Owner.OptionListId;
					itemList[i].Owner.ResourceId = data[i].Owner.ResourceId;
					itemList[i].Owner.FieldLabel = data[i].Owner.FieldLabel;
					itemList[i].Owner.FieldName = data[i].Owner.FieldName;
					itemList[i].Owner.Tag = data[i].Owner.Tag;
				itemList[i].ReadAccess.Modifiable = data[i].ReadAccess.Modifiable;
					itemList[i].ReadAccess.MustBeUserOrGroupKey = data[i].ReadAccess.MustBeUserOrGroupKey;
					itemList[i].ReadAccess.MustBeUserKey = data[i].ReadAccess.MustBeUserKey;
					itemList[i].ReadAccess.MaximumCharacters = data[i].ReadAccess.MaximumCharacters;
					itemList[i].ReadAccess.MinimumCharacters = data[i].ReadAccess.MinimumCharacters;
					itemList[i].ReadAccess.Value = data[i].ReadAccess.Value;
					itemList[i].ReadAccess.Key = data[i].ReadAccess.Key;
					itemList[i].ReadAccess.OptionListDefined = data[i].ReadAccess.OptionListDefined;
					itemList[i].ReadAccess.OptionListExclusive = data[i].ReadAccess.OptionListExclusive;
					itemList[i].ReadAccess.Mandatory = data[i].ReadAccess.Mandatory;
					itemList[i].ReadAccess.OptionListId = data[i].ReadAccess.OptionListId;
					itemList[i].ReadAccess.ResourceId = data[i].ReadAccess.ResourceId;
					itemList[i].ReadAccess.FieldLabel = data[i].ReadAccess.FieldLabel;
					itemList[i].ReadAccess.FieldName = data[i].ReadAccess.FieldName;
					itemList[i].ReadAccess.Tag = data[i].ReadAccess.Tag;
				// The item key is copied last, taken from data after the set call rather than from
				// the client input.
				itemList[i].Key = data[i].Key;
			}
        }
        catch (Valraria.Data.MxException ex)
        {
            // Any MxException thrown during setup, the set call or the copy-back lands here, so
            // itemList may already be partly rebuilt when false is returned.
            retVal = false;
            errMsg = new ErrorMessage();
            // Detail and message are taken as they come from the exception, with nothing added by
            // this method.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // A false result is the only failure signal the client gets, and errMsg is non-null
        // exactly in that case.
        return retVal;
    }

	/// <summary>
    /// This method allows to read a list of DbIdSeqNo values of favorite lists.
    /// </summary>
    /// <param name="sLoginString">login string of user</param>
    /// <param name="pKeyList">key list of favorite lists (fridIdSeqNo)</param>
    /// <param name="ReturnValue">list of favorite items (fridIdSeqNo)</param>
    /// <param name="errMsg">error message returned by method</param>
    /// <returns>true if success; otherwise, false</returns>
	[WebMethod]
    public bool FavoriteListAccessReadListOfDbIdSeqNo(string sLoginString, System.Collections.ArrayList pKeyList, ref System.Collections.ArrayList ReturnValue, out ErrorMessage errMsg)
    {
        // Same result convention as the other methods: true unless an MxException is caught.
        bool retVal = true;
        errMsg = null;
        try
        {
			Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // A favorite list access object is created for the caller's login, following the same
            // pattern as the UDF access in the method above.
            Valraria.Data.FavoriteListAccess favoriteListAccess = addressBookMaster.CreateFavoriteListAccess(sLoginString);
            favoriteListAccess.PopulateFieldLabels = false;

           // ReturnValue is replaced by the list the data layer returns, and pKeyList is passed
           // through unchanged; if the call throws, ReturnValue keeps whatever list the caller
           // sent, because it is a ref parameter.
           ReturnValue = favoriteListAccess.ReadListOfDbIdSeqNo(pKeyList);
        }
        catch (Valraria.Data.MxException ex)
        {
            // On failure the caller must check the boolean result, since ReturnValue does not
            // change to signal the error.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVal;
    }
	/// <summary>
    /// This method allows to convert an amount in a foreign currency into its corporate currency equivalent.
    /// </summary>
    /// <param name="sLoginString">login string of user</param>
    /// <param name="sCurrencyKey">key of foreign currency {ces} (if empty, then amount is in corporate currency)</param>
    /// <param name="dAmount">amount to convert</param>
    /// <param name="sEffectiveDateTime">datetime of conversion (xsd:dateTime format)</param>
    /// <param name="ReturnValue">corporate currency equivalent of specified amount</param>
    /// <param name="errMsg">error message returned by method</param>
    /// <returns>true if success; otherwise, false</returns>
	[WebMethod]
    public bool RightAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        // The boolean result reports only whether the call succeeded, and the converted amount
        // comes back through ReturnValue.
        bool retVal = true;
        errMsg = null;
        try
        {
			Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The conversion runs through a right access object created for the caller's login,
            // following the same pattern as the other methods.
            Valraria.Data.RightAccess rightAccess = addressBookMaster.CreateRightAccess(sLoginString);
            rightAccess.PopulateFieldLabels = false;

           // The effective date and time is passed on as a string and the currency key is passed
           // through unchanged, so parsing and the empty-key case are handled by the data layer;
           // on an MxException ReturnValue keeps the value the caller sent.
           ReturnValue = rightAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (Valraria.Data.MxException ex)
        {
            // Since ReturnValue may still hold the caller's input amount after a failure, only a
            // true result makes it a converted value.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVal;
    }
	/// <summary>
    /// This method allows to check <see cref="Valraria.Data.UdfAccess.IsUserUdfSetupNameTakenInFolder(System.String,System.String,System.String)">IsUserUdfSetupNameTakenInFolder</see> method functionality.
    /// </summary>
    /// <param name="sLoginString">login string of user</param>
    /// <param name="folderKey">table folder key (if empty, then search is performed among all tables including system tables)</param>
    /// <param name="name">user UDF setup name</param>
    /// <param name="ignoreKey">UDF setup key to ignore on checking (optional)</param>
    /// <param name="ReturnValue">true if specified name is already taken in specified folder; otherwise, false</param>
    /// <param name="errMsg">error message returned by method</param>
    /// <returns>true if success; otherwise, false</returns>
	[WebMethod]
    public bool UdfAccessIsUserUdfSetupNameTakenInFolder(string sLoginString, string folderKey, string name, string ignoreKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        // A true result means the check ran; whether the name is taken is reported separately
        // through ReturnValue.
        bool retVal = true;
        errMsg = null;
        try
        {
			Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.UdfAccess udfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
            // Label population is turned off here as well, even though this call returns only a
            // boolean.
            udfAccess.PopulateFieldLabels = false;

           // folderKey, name and ignoreKey are all passed through unchanged, so an empty folderKey
           // or ignoreKey is interpreted by the data layer, not here.
           ReturnValue = udfAccess.IsUserUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        catch (Valraria.Data.MxException ex)
        {
            // On an MxException ReturnValue keeps the caller's boolean, so a client reading it
            // without checking the result could take a stale value as an answer.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // Every method in this class ends the same way, returning the flag that the catch block
        // may have cleared.
        return retVal;
    }
}
