/*
 * Reads a list of custom child records for a login and copies them, field by field, into an array
 * returned through a SOAP web method. The method gets an address book master, opens a
 * custom-access object for the caller's login string, turns off field-label population, runs the
 * search and then builds one CustomChild per result. Each result is a fixed set of field objects
 * of four shapes: text-like, numeric, date and currency. A caught MxException turns into a false
 * return plus a filled ErrorMessage; every other exception leaves the method uncaught.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;

using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Exposed through ASMX, so the bool return, the ref array and the out error all travel back to
    /// the SOAP client in the response. The caller's incoming ReturnValue is ignored on success: it
    /// is replaced by a fresh array sized to the search result. Results are only read here; nothing
    /// in the method writes back to the data layer.
    /// </summary>
    [WebMethod]
    public bool CustomAccessReadChildList(string sLoginString, string sSearchString, int iMaxRecords, ref CustomChild[] ReturnValue, out ErrorMessage errMsg)
    {
        // Success is the default; only the MxException handler below switches it to false, so a
        // normal run with zero matches still returns true.
        bool retVal = true;
        // The out parameter must be assigned on every path, and on success it stays null, so
        // callers can test errMsg for null as well as the bool.
        errMsg = null;
        // Setup, the search and the whole copy loop sit inside one try block, so an MxException
        // from any of them ends up in the same handler with the same false result.
        try
        {
            // The master object is the entry point for creating the access object on the next
            // line; it is requested fresh on every call rather than held in a field of this
            // method.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The raw login string from the SOAP request goes straight to CreateCustomAccess with
            // no checks here, so an empty or null login is judged entirely by that call and any
            // MxException it raises is reported through errMsg.
            CustomAccess custAcc = addressBookMaster.CreateCustomAccess(sLoginString);
            // This flag is set before ReadChildList so that it is already in effect when the
            // search runs. FieldLabel is still copied for every field below; whatever value the
            // read leaves in it is what the client receives.
            custAcc.PopulateFieldLabels = false;
            // Search text and record cap pass through unchanged; this method adds no default,
            // lower bound or upper bound for iMaxRecords, so how zero or negative values behave
            // depends on ReadChildList.
            CustomChildList list = custAcc.ReadChildList(sSearchString, iMaxRecords);

            // The output array is sized to the result count before any copying. If the search
            // finds 3 children, ReturnValue becomes a 3-element array filled at indices 0, 1 and
            // 2; with no matches it becomes an empty array, not null. If an MxException is raised
            // after this line, the caller still gets this array, with the entries not yet reached
            // left null.
            ReturnValue = new CustomChild[list.Count];
            // Each pass maps exactly one source record to the output element with the same index,
            // so the order of ReturnValue matches the order of the list returned by the search.
            for (int i = 0; i < list.Count; ++i)
            {
                // The element is created empty and then filled property by property. No nested
                // field object is created here, so every assignment below writes into whatever
                // this constructor provides.
                ReturnValue[i] = new CustomChild();
                // Text-like fields such as CustomId are copied as fifteen properties: the two
                // key-kind flags, the character limits, Value and Key, the option-list settings,
                // Mandatory, ResourceId, Modifiable, FieldLabel, FieldName and Tag. The same
                // fifteen-line block is repeated below for every other text-like field.
                ReturnValue[i].CustomId.MustBeUserOrGroupKey = list[i].CustomId.MustBeUserOrGroupKey;
                ReturnValue[i].CustomId.MustBeUserKey = list[i].CustomId.MustBeUserKey;
                ReturnValue[i].CustomId.MaximumCharacters = list[i].CustomId.MaximumCharacters;
                ReturnValue[i].CustomId.MinimumCharacters = list[i].CustomId.MinimumCharacters;
                // Value carries the field's content and Key the field's own key. Both are copied
                // alongside the metadata, so the client gets the data together with the rules that
                // govern it.
                ReturnValue[i].CustomId.Value = list[i].CustomId.Value;
                ReturnValue[i].CustomId.Key = list[i].CustomId.Key;
                ReturnValue[i].CustomId.OptionListDefined = list[i].CustomId.OptionListDefined;
                ReturnValue[i].CustomId.OptionListExclusive = list[i].CustomId.OptionListExclusive;
                ReturnValue[i].CustomId.Mandatory = list[i].CustomId.Mandatory;
                ReturnValue[i].CustomId.OptionListId = list[i].CustomId.OptionListId;
                ReturnValue[i].CustomId.ResourceId = list[i].CustomId.ResourceId;
                ReturnValue[i].CustomId.Modifiable = list[i].CustomId.Modifiable;
                // FieldLabel is copied even though label population was turned off before the
                // read; the client receives whatever the source object holds here.
                ReturnValue[i].CustomId.FieldLabel = list[i].CustomId.FieldLabel;
                ReturnValue[i].CustomId.FieldName = list[i].CustomId.FieldName;
                ReturnValue[i].CustomId.Tag = list[i].CustomId.Tag;
                // Numeric fields copy thirteen properties: Value and its MaximumValue and
                // MinimumValue bounds, then the same metadata tail used by text fields (Key
                // through Tag). They have no character limits or key-kind flags.
                ReturnValue[i].CustomNumber.Value = list[i].CustomNumber.Value;
                ReturnValue[i].CustomNumber.MaximumValue = list[i].CustomNumber.MaximumValue;
                ReturnValue[i].CustomNumber.MinimumValue = list[i].CustomNumber.MinimumValue;
                ReturnValue[i].CustomNumber.Key = list[i].CustomNumber.Key;
                ReturnValue[i].CustomNumber.OptionListDefined = list[i].CustomNumber.OptionListDefined;
                ReturnValue[i].CustomNumber.OptionListExclusive = list[i].CustomNumber.OptionListExclusive;
                ReturnValue[i].CustomNumber.Mandatory = list[i].CustomNumber.Mandatory;
                ReturnValue[i].CustomNumber.OptionListId = list[i].CustomNumber.OptionListId;
                ReturnValue[i].CustomNumber.ResourceId = list[i].CustomNumber.ResourceId;
                ReturnValue[i].CustomNumber.Modifiable = list[i].CustomNumber.Modifiable;
                ReturnValue[i].CustomNumber.FieldLabel = list[i].CustomNumber.FieldLabel;
                ReturnValue[i].CustomNumber.FieldName = list[i].CustomNumber.FieldName;
                ReturnValue[i].CustomNumber.Tag = list[i].CustomNumber.Tag;
                // ParentKey uses the text-like shape, so it is carried as a full fifteen-property
                // field object rather than as a bare key value.
                ReturnValue[i].ParentKey.MustBeUserOrGroupKey = list[i].ParentKey.MustBeUserOrGroupKey;
                ReturnValue[i].ParentKey.MustBeUserKey = list[i].ParentKey.MustBeUserKey;
                ReturnValue[i].ParentKey.MaximumCharacters = list[i].ParentKey.MaximumCharacters;
                ReturnValue[i].ParentKey.MinimumCharacters = list[i].ParentKey.MinimumCharacters;
                ReturnValue[i].ParentKey.Value = list[i].ParentKey.Value;
                ReturnValue[i].ParentKey.Key = list[i].ParentKey.Key;
                ReturnValue[i].ParentKey.OptionListDefined = list[i].ParentKey.OptionListDefined;
                ReturnValue[i].ParentKey.OptionListExclusive = list[i].ParentKey.OptionListExclusive;
                ReturnValue[i].ParentKey.Mandatory = list[i].ParentKey.Mandatory;
                ReturnValue[i].ParentKey.OptionListId = list[i].ParentKey.OptionListId;
                ReturnValue[i].ParentKey.ResourceId = list[i].ParentKey.ResourceId;
                ReturnValue[i].ParentKey.Modifiable = list[i].ParentKey.Modifiable;
                ReturnValue[i].ParentKey.FieldLabel = list[i].ParentKey.FieldLabel;
                ReturnValue[i].ParentKey.FieldName = list[i].ParentKey.FieldName;
                ReturnValue[i].ParentKey.Tag = list[i].ParentKey.Tag;
                // Creator is another text-like field, copied with the same fifteen properties in
                // the same order as CustomId.
                ReturnValue[i].Creator.MustBeUserOrGroupKey = list[i].Creator.MustBeUserOrGroupKey;
                ReturnValue[i].Creator.MustBeUserKey = list[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = list[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = list[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value = list[i].Creator.Value;
                ReturnValue[i].Creator.Key = list[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = list[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = list[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = list[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = list[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = list[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = list[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = list[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = list[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = list[i].Creator.Tag;
                // Date fields use a third shape: NullPossible, TimeValue, DateValue and Value, a
                // pattern string, then the shared metadata tail from Key to Tag. CreationDate is
                // the first of six date fields handled this way.
                ReturnValue[i].CreationDate.NullPossible = list[i].CreationDate.NullPossible;
                // TimeValue, DateValue and Value are copied as three separate properties. Nothing
                // here derives one from another; each is taken as the source object holds it.
                ReturnValue[i].CreationDate.TimeValue = list[i].CreationDate.TimeValue;
                ReturnValue[i].CreationDate.DateValue = list[i].CreationDate.DateValue;
                ReturnValue[i].CreationDate.Value = list[i].CreationDate.Value;
                // The pattern is not read from the source record. It comes from the static
                // MxDateTime.MxDateTimePattern, so every date field of every returned child
                // carries that same pattern string, whatever the source field held.
                ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].CreationDate.Key = list[i].CreationDate.Key;
                ReturnValue[i].CreationDate.OptionListDefined = list[i].CreationDate.OptionListDefined;
                ReturnValue[i].CreationDate.OptionListExclusive = list[i].CreationDate.OptionListExclusive;
                ReturnValue[i].CreationDate.Mandatory = list[i].CreationDate.Mandatory;
                ReturnValue[i].CreationDate.OptionListId = list[i].CreationDate.OptionListId;
                ReturnValue[i].CreationDate.ResourceId = list[i].CreationDate.ResourceId;
                ReturnValue[i].CreationDate.Modifiable = list[i].CreationDate.Modifiable;
                ReturnValue[i].CreationDate.FieldLabel = list[i].CreationDate.FieldLabel;
                ReturnValue[i].CreationDate.FieldName = list[i].CreationDate.FieldName;
                ReturnValue[i].CreationDate.Tag = list[i].CreationDate.Tag;
                // Owner, like Creator, is a text-like field copied with all fifteen properties.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = list[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = list[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = list[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = list[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = list[i].Owner.Value;
                ReturnValue[i].Owner.Key = list[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = list[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = list[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = list[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = list[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = list[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = list[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = list[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = list[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = list[i].Owner.Tag;
                // ReadAccess is copied as a text-like field object in the same way. This method
                // does no access check of its own on the value.
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = list[i].ReadAccess.MustBeUserOrGroupKey;
                ReturnValue[i].ReadAccess.MustBeUserKey = list[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = list[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = list[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value = list[i].ReadAccess.Value;
                ReturnValue[i].ReadAccess.Key = list[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = list[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = list[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = list[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = list[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = list[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.Modifiable = list[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = list[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = list[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = list[i].ReadAccess.Tag;
                // ApplicationId follows the text-like pattern of fifteen property copies.
                ReturnValue[i].ApplicationId.MustBeUserOrGroupKey = list[i].ApplicationId.MustBeUserOrGroupKey;
                ReturnValue[i].ApplicationId.MustBeUserKey = list[i].ApplicationId.MustBeUserKey;
                ReturnValue[i].ApplicationId.MaximumCharacters = list[i].ApplicationId.MaximumCharacters;
                ReturnValue[i].ApplicationId.MinimumCharacters = list[i].ApplicationId.MinimumCharacters;
                ReturnValue[i].ApplicationId.Value = list[i].ApplicationId.Value;
                ReturnValue[i].ApplicationId.Key = list[i].ApplicationId.Key;
                ReturnValue[i].ApplicationId.OptionListDefined = list[i].ApplicationId.OptionListDefined;
                ReturnValue[i].ApplicationId.OptionListExclusive = list[i].ApplicationId.OptionListExclusive;
                ReturnValue[i].ApplicationId.Mandatory = list[i].ApplicationId.Mandatory;
                ReturnValue[i].ApplicationId.OptionListId = list[i].ApplicationId.OptionListId;
                ReturnValue[i].ApplicationId.ResourceId = list[i].ApplicationId.ResourceId;
                ReturnValue[i].ApplicationId.Modifiable = list[i].ApplicationId.Modifiable;
                ReturnValue[i].ApplicationId.FieldLabel = list[i].ApplicationId.FieldLabel;
                ReturnValue[i].ApplicationId.FieldName = list[i].ApplicationId.FieldName;
                ReturnValue[i].ApplicationId.Tag = list[i].ApplicationId.Tag;
                // Name is text-like and copied with the same fifteen properties.
                ReturnValue[i].Name.MustBeUserOrGroupKey = list[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = list[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = list[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = list[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = list[i].Name.Value;
                ReturnValue[i].Name.Key = list[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = list[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = list[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = list[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = list[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = list[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = list[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = list[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = list[i].Name.FieldName;
                ReturnValue[i].Name.Tag = list[i].Name.Tag;
                // Description is text-like and is copied with the same fifteen properties.
                ReturnValue[i].Description.MustBeUserOrGroupKey = list[i].Description.MustBeUserOrGroupKey;
                ReturnValue[i].Description.MustBeUserKey = list[i].Description.MustBeUserKey;
                ReturnValue[i].Description.MaximumCharacters = list[i].Description.MaximumCharacters;
                ReturnValue[i].Description.MinimumCharacters = list[i].Description.MinimumCharacters;
                ReturnValue[i].Description.Value = list[i].Description.Value;
                ReturnValue[i].Description.Key = list[i].Description.Key;
                ReturnValue[i].Description.OptionListDefined = list[i].Description.OptionListDefined;
                ReturnValue[i].Description.OptionListExclusive = list[i].Description.OptionListExclusive;
                ReturnValue[i].Description.Mandatory = list[i].Description.Mandatory;
                ReturnValue[i].Description.OptionListId = list[i].Description.OptionListId;
                ReturnValue[i].Description.ResourceId = list[i].Description.ResourceId;
                ReturnValue[i].Description.Modifiable = list[i].Description.Modifiable;
                ReturnValue[i].Description.FieldLabel = list[i].Description.FieldLabel;
                ReturnValue[i].Description.FieldName = list[i].Description.FieldName;
                ReturnValue[i].Description.Tag = list[i].Description.Tag;
                // Text1 through Text4 are four text-like fields in the same fifteen-property
                // shape. A property added to this field type later is not transferred unless a
                // matching line is added to each of these blocks.
                ReturnValue[i].Text1.MustBeUserOrGroupKey = list[i].Text1.MustBeUserOrGroupKey;
                ReturnValue[i].Text1.MustBeUserKey = list[i].Text1.MustBeUserKey;
                ReturnValue[i].Text1.MaximumCharacters = list[i].Text1.MaximumCharacters;
                ReturnValue[i].Text1.MinimumCharacters = list[i].Text1.MinimumCharacters;
                ReturnValue[i].Text1.Value = list[i].Text1.Value;
                ReturnValue[i].Text1.Key = list[i].Text1.Key;
                ReturnValue[i].Text1.OptionListDefined = list[i].Text1.OptionListDefined;
                ReturnValue[i].Text1.OptionListExclusive = list[i].Text1.OptionListExclusive;
                ReturnValue[i].Text1.Mandatory = list[i].Text1.Mandatory;
                ReturnValue[i].Text1.OptionListId = list[i].Text1.OptionListId;
                ReturnValue[i].Text1.ResourceId = list[i].Text1.ResourceId;
                ReturnValue[i].Text1.Modifiable = list[i].Text1.Modifiable;
                ReturnValue[i].Text1.FieldLabel = list[i].Text1.FieldLabel;
                ReturnValue[i].Text1.FieldName = list[i].Text1.FieldName;
                ReturnValue[i].Text1.Tag = list[i].Text1.Tag;
                ReturnValue[i].Text2.MustBeUserOrGroupKey = list[i].Text2.MustBeUserOrGroupKey;
                ReturnValue[i].Text2.MustBeUserKey = list[i].Text2.MustBeUserKey;
                ReturnValue[i].Text2.MaximumCharacters = list[i].Text2.MaximumCharacters;
                ReturnValue[i].Text2.MinimumCharacters = list[i].Text2.MinimumCharacters;
                ReturnValue[i].Text2.Value = list[i].Text2.Value;
                ReturnValue[i].Text2.Key = list[i].Text2.Key;
                ReturnValue[i].Text2.OptionListDefined = list[i].Text2.OptionListDefined;
                ReturnValue[i].Text2.OptionListExclusive = list[i].Text2.OptionListExclusive;
                ReturnValue[i].Text2.Mandatory = list[i].Text2.Mandatory;
                ReturnValue[i].Text2.OptionListId = list[i].Text2.OptionListId;
                ReturnValue[i].Text2.ResourceId = list[i].Text2.ResourceId;
                ReturnValue[i].Text2.Modifiable = list[i].Text2.Modifiable;
                ReturnValue[i].Text2.FieldLabel = list[i].Text2.FieldLabel;
                ReturnValue[i].Text2.FieldName = list[i].Text2.FieldName;
                ReturnValue[i].Text2.Tag = list[i].Text2.Tag;
                ReturnValue[i].Text3.MustBeUserOrGroupKey = list[i].Text3.MustBeUserOrGroupKey;
                ReturnValue[i].Text3.MustBeUserKey = list[i].Text3.MustBeUserKey;
                ReturnValue[i].Text3.MaximumCharacters = list[i].Text3.MaximumCharacters;
                ReturnValue[i].Text3.MinimumCharacters = list[i].Text3.MinimumCharacters;
                ReturnValue[i].Text3.Value = list[i].Text3.Value;
                ReturnValue[i].Text3.Key = list[i].Text3.Key;
                ReturnValue[i].Text3.OptionListDefined = list[i].Text3.OptionListDefined;
                ReturnValue[i].Text3.OptionListExclusive = list[i].Text3.OptionListExclusive;
                ReturnValue[i].Text3.Mandatory = list[i].Text3.Mandatory;
                ReturnValue[i].Text3.OptionListId = list[i].Text3.OptionListId;
                ReturnValue[i].Text3.ResourceId = list[i].Text3.ResourceId;
                ReturnValue[i].Text3.Modifiable = list[i].Text3.Modifiable;
                ReturnValue[i].Text3.FieldLabel = list[i].Text3.FieldLabel;
                ReturnValue[i].Text3.FieldName = list[i].Text3.FieldName;
                ReturnValue[i].Text3.Tag = list[i].Text3.Tag;
                ReturnValue[i].Text4.MustBeUserOrGroupKey = list[i].Text4.MustBeUserOrGroupKey;
                ReturnValue[i].Text4.MustBeUserKey = list[i].Text4.MustBeUserKey;
                ReturnValue[i].Text4.MaximumCharacters = list[i].Text4.MaximumCharacters;
                ReturnValue[i].Text4.MinimumCharacters = list[i].Text4.MinimumCharacters;
                ReturnValue[i].Text4.Value = list[i].Text4.Value;
                ReturnValue[i].Text4.Key = list[i].Text4.Key;
                ReturnValue[i].Text4.OptionListDefined = list[i].Text4.OptionListDefined;
                ReturnValue[i].Text4.OptionListExclusive = list[i].Text4.OptionListExclusive;
                ReturnValue[i].Text4.Mandatory = list[i].Text4.Mandatory;
                ReturnValue[i].Text4.OptionListId = list[i].Text4.OptionListId;
                ReturnValue[i].Text4.ResourceId = list[i].Text4.ResourceId;
                ReturnValue[i].Text4.Modifiable = list[i].Text4.Modifiable;
                ReturnValue[i].Text4.FieldLabel = list[i].Text4.FieldLabel;
                ReturnValue[i].Text4.FieldName = list[i].Text4.FieldName;
                ReturnValue[i].Text4.Tag = list[i].Text4.Tag;
                // Number1 through Number8 repeat the thirteen-property numeric shape first used
                // for CustomNumber; each block copies only its own field of the same record.
                ReturnValue[i].Number1.Value = list[i].Number1.Value;
                ReturnValue[i].Number1.MaximumValue = list[i].Number1.MaximumValue;
                ReturnValue[i].Number1.MinimumValue = list[i].Number1.MinimumValue;
                ReturnValue[i].Number1.Key = list[i].Number1.Key;
                ReturnValue[i].Number1.OptionListDefined = list[i].Number1.OptionListDefined;
                ReturnValue[i].Number1.OptionListExclusive = list[i].Number1.OptionListExclusive;
                ReturnValue[i].Number1.Mandatory = list[i].Number1.Mandatory;
                ReturnValue[i].Number1.OptionListId = list[i].Number1.OptionListId;
                ReturnValue[i].Number1.ResourceId = list[i].Number1.ResourceId;
                ReturnValue[i].Number1.Modifiable = list[i].Number1.Modifiable;
                ReturnValue[i].Number1.FieldLabel = list[i].Number1.FieldLabel;
                ReturnValue[i].Number1.FieldName = list[i].Number1.FieldName;
                ReturnValue[i].Number1.Tag = list[i].Number1.Tag;
                ReturnValue[i].Number2.Value = list[i].Number2.Value;
                ReturnValue[i].Number2.MaximumValue = list[i].Number2.MaximumValue;
                ReturnValue[i].Number2.MinimumValue = list[i].Number2.MinimumValue;
                ReturnValue[i].Number2.Key = list[i].Number2.Key;
                ReturnValue[i].Number2.OptionListDefined = list[i].Number2.OptionListDefined;
                ReturnValue[i].Number2.OptionListExclusive = list[i].Number2.OptionListExclusive;
                ReturnValue[i].Number2.Mandatory = list[i].Number2.Mandatory;
                ReturnValue[i].Number2.OptionListId = list[i].Number2.OptionListId;
                ReturnValue[i].Number2.ResourceId = list[i].Number2.ResourceId;
                ReturnValue[i].Number2.Modifiable = list[i].Number2.Modifiable;
                ReturnValue[i].Number2.FieldLabel = list[i].Number2.FieldLabel;
                ReturnValue[i].Number2.FieldName = list[i].Number2.FieldName;
                ReturnValue[i].Number2.Tag = list[i].Number2.Tag;
                ReturnValue[i].Number3.Value = list[i].Number3.Value;
                ReturnValue[i].Number3.MaximumValue = list[i].Number3.MaximumValue;
                ReturnValue[i].Number3.MinimumValue = list[i].Number3.MinimumValue;
                ReturnValue[i].Number3.Key = list[i].Number3.Key;
                ReturnValue[i].Number3.OptionListDefined = list[i].Number3.OptionListDefined;
                ReturnValue[i].Number3.OptionListExclusive = list[i].Number3.OptionListExclusive;
                ReturnValue[i].Number3.Mandatory = list[i].Number3.Mandatory;
                ReturnValue[i].Number3.OptionListId = list[i].Number3.OptionListId;
                ReturnValue[i].Number3.ResourceId = list[i].Number3.ResourceId;
                ReturnValue[i].Number3.Modifiable = list[i].Number3.Modifiable;
                ReturnValue[i].Number3.FieldLabel = list[i].Number3.FieldLabel;
                ReturnValue[i].Number3.FieldName = list[i].Number3.FieldName;
                ReturnValue[i].Number3.Tag = list[i].Number3.Tag;
                ReturnValue[i].Number4.Value = list[i].Number4.Value;
                ReturnValue[i].Number4.MaximumValue = list[i].Number4.MaximumValue;
                ReturnValue[i].Number4.MinimumValue = list[i].Number4.MinimumValue;
                ReturnValue[i].Number4.Key = list[i].Number4.Key;
                ReturnValue[i].Number4.OptionListDefined = list[i].Number4.OptionListDefined;
                ReturnValue[i].Number4.OptionListExclusive = list[i].Number4.OptionListExclusive;
                ReturnValue[i].Number4.Mandatory = list[i].Number4.Mandatory;
                ReturnValue[i].Number4.OptionListId = list[i].Number4.OptionListId;
                ReturnValue[i].Number4.ResourceId = list[i].Number4.ResourceId;
                ReturnValue[i].Number4.Modifiable = list[i].Number4.Modifiable;
                ReturnValue[i].Number4.FieldLabel = list[i].Number4.FieldLabel;
                ReturnValue[i].Number4.FieldName = list[i].Number4.FieldName;
                ReturnValue[i].Number4.Tag = list[i].Number4.Tag;
                ReturnValue[i].Number5.Value = list[i].Number5.Value;
                ReturnValue[i].Number5.MaximumValue = list[i].Number5.MaximumValue;
                ReturnValue[i].Number5.MinimumValue = list[i].Number5.MinimumValue;
                ReturnValue[i].Number5.Key = list[i].Number5.Key;
                ReturnValue[i].Number5.OptionListDefined = list[i].Number5.OptionListDefined;
                ReturnValue[i].Number5.OptionListExclusive = list[i].Number5.OptionListExclusive;
                ReturnValue[i].Number5.Mandatory = list[i].Number5.Mandatory;
                ReturnValue[i].Number5.OptionListId = list[i].Number5.OptionListId;
                ReturnValue[i].Number5.ResourceId = list[i].Number5.ResourceId;
                ReturnValue[i].Number5.Modifiable = list[i].Number5.Modifiable;
                ReturnValue[i].Number5.FieldLabel = list[i].Number5.FieldLabel;
                ReturnValue[i].Number5.FieldName = list[i].Number5.FieldName;
                ReturnValue[i].Number5.Tag = list[i].Number5.Tag;
                ReturnValue[i].Number6.Value = list[i].Number6.Value;
                ReturnValue[i].Number6.MaximumValue = list[i].Number6.MaximumValue;
                ReturnValue[i].Number6.MinimumValue = list[i].Number6.MinimumValue;
                ReturnValue[i].Number6.Key = list[i].Number6.Key;
                ReturnValue[i].Number6.OptionListDefined = list[i].Number6.OptionListDefined;
                ReturnValue[i].Number6.OptionListExclusive = list[i].Number6.OptionListExclusive;
                ReturnValue[i].Number6.Mandatory = list[i].Number6.Mandatory;
                ReturnValue[i].Number6.OptionListId = list[i].Number6.OptionListId;
                ReturnValue[i].Number6.ResourceId = list[i].Number6.ResourceId;
                ReturnValue[i].Number6.Modifiable = list[i].Number6.Modifiable;
                ReturnValue[i].Number6.FieldLabel = list[i].Number6.FieldLabel;
                ReturnValue[i].Number6.FieldName = list[i].Number6.FieldName;
                ReturnValue[i].Number6.Tag = list[i].Number6.Tag;
                ReturnValue[i].Number7.Value = list[i].Number7.Value;
                ReturnValue[i].Number7.MaximumValue = list[i].Number7.MaximumValue;
                ReturnValue[i].Number7.MinimumValue = list[i].Number7.MinimumValue;
                ReturnValue[i].Number7.Key = list[i].Number7.Key;
                ReturnValue[i].Number7.OptionListDefined = list[i].Number7.OptionListDefined;
                ReturnValue[i].Number7.OptionListExclusive = list[i].Number7.OptionListExclusive;
                ReturnValue[i].Number7.Mandatory = list[i].Number7.Mandatory;
                ReturnValue[i].Number7.OptionListId = list[i].Number7.OptionListId;
                ReturnValue[i].Number7.ResourceId = list[i].Number7.ResourceId;
                ReturnValue[i].Number7.Modifiable = list[i].Number7.Modifiable;
                ReturnValue[i].Number7.FieldLabel = list[i].Number7.FieldLabel;
                ReturnValue[i].Number7.FieldName = list[i].Number7.FieldName;
                ReturnValue[i].Number7.Tag = list[i].Number7.Tag;
                ReturnValue[i].Number8.Value = list[i].Number8.Value;
                ReturnValue[i].Number8.MaximumValue = list[i].Number8.MaximumValue;
                ReturnValue[i].Number8.MinimumValue = list[i].Number8.MinimumValue;
                ReturnValue[i].Number8.Key = list[i].Number8.Key;
                ReturnValue[i].Number8.OptionListDefined = list[i].Number8.OptionListDefined;
                ReturnValue[i].Number8.OptionListExclusive = list[i].Number8.OptionListExclusive;
                ReturnValue[i].Number8.Mandatory = list[i].Number8.Mandatory;
                ReturnValue[i].Number8.OptionListId = list[i].Number8.OptionListId;
                ReturnValue[i].Number8.ResourceId = list[i].Number8.ResourceId;
                ReturnValue[i].Number8.Modifiable = list[i].Number8.Modifiable;
                ReturnValue[i].Number8.FieldLabel = list[i].Number8.FieldLabel;
                ReturnValue[i].Number8.FieldName = list[i].Number8.FieldName;
                ReturnValue[i].Number8.Tag = list[i].Number8.Tag;
                // Date1 through Date4 repeat the date-field block used for CreationDate, including
                // the substitution of the shared static pattern.
                ReturnValue[i].Date1.NullPossible = list[i].Date1.NullPossible;
                ReturnValue[i].Date1.TimeValue = list[i].Date1.TimeValue;
                ReturnValue[i].Date1.DateValue = list[i].Date1.DateValue;
                ReturnValue[i].Date1.Value = list[i].Date1.Value;
                // As for CreationDate, the pattern is taken from the static MxDateTime value
                // rather than from the source Date1; the same holds for Date2, Date3, Date4 and
                // LastModifyDate.
                ReturnValue[i].Date1.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].Date1.Key = list[i].Date1.Key;
                ReturnValue[i].Date1.OptionListDefined = list[i].Date1.OptionListDefined;
                ReturnValue[i].Date1.OptionListExclusive = list[i].Date1.OptionListExclusive;
                ReturnValue[i].Date1.Mandatory = list[i].Date1.Mandatory;
                ReturnValue[i].Date1.OptionListId = list[i].Date1.OptionListId;
                ReturnValue[i].Date1.ResourceId = list[i].Date1.ResourceId;
                ReturnValue[i].Date1.Modifiable = list[i].Date1.Modifiable;
                ReturnValue[i].Date1.FieldLabel = list[i].Date1.FieldLabel;
                ReturnValue[i].Date1.FieldName = list[i].Date1.FieldName;
                ReturnValue[i].Date1.Tag = list[i].Date1.Tag;
                ReturnValue[i].Date2.NullPossible = list[i].Date2.NullPossible;
                ReturnValue[i].Date2.TimeValue = list[i].Date2.TimeValue;
                ReturnValue[i].Date2.DateValue = list[i].Date2.DateValue;
                ReturnValue[i].Date2.Value = list[i].Date2.Value;
                ReturnValue[i].Date2.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].Date2.Key = list[i].Date2.Key;
                ReturnValue[i].Date2.OptionListDefined = list[i].Date2.OptionListDefined;
                ReturnValue[i].Date2.OptionListExclusive = list[i].Date2.OptionListExclusive;
                ReturnValue[i].Date2.Mandatory = list[i].Date2.Mandatory;
                ReturnValue[i].Date2.OptionListId = list[i].Date2.OptionListId;
                ReturnValue[i].Date2.ResourceId = list[i].Date2.ResourceId;
                ReturnValue[i].Date2.Modifiable = list[i].Date2.Modifiable;
                ReturnValue[i].Date2.FieldLabel = list[i].Date2.FieldLabel;
                ReturnValue[i].Date2.FieldName = list[i].Date2.FieldName;
                ReturnValue[i].Date2.Tag = list[i].Date2.Tag;
                ReturnValue[i].Date3.NullPossible = list[i].Date3.NullPossible;
                ReturnValue[i].Date3.TimeValue = list[i].Date3.TimeValue;
                ReturnValue[i].Date3.DateValue = list[i].Date3.DateValue;
                ReturnValue[i].Date3.Value = list[i].Date3.Value;
                ReturnValue[i].Date3.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].Date3.Key = list[i].Date3.Key;
                ReturnValue[i].Date3.OptionListDefined = list[i].Date3.OptionListDefined;
                ReturnValue[i].Date3.OptionListExclusive = list[i].Date3.OptionListExclusive;
                ReturnValue[i].Date3.Mandatory = list[i].Date3.Mandatory;
                ReturnValue[i].Date3.OptionListId = list[i].Date3.OptionListId;
                ReturnValue[i].Date3.ResourceId = list[i].Date3.ResourceId;
                ReturnValue[i].Date3.Modifiable = list[i].Date3.Modifiable;
                ReturnValue[i].Date3.FieldLabel = list[i].Date3.FieldLabel;
                ReturnValue[i].Date3.FieldName = list[i].Date3.FieldName;
                ReturnValue[i].Date3.Tag = list[i].Date3.Tag;
                ReturnValue[i].Date4.NullPossible = list[i].Date4.NullPossible;
                ReturnValue[i].Date4.TimeValue = list[i].Date4.TimeValue;
                ReturnValue[i].Date4.DateValue = list[i].Date4.DateValue;
                ReturnValue[i].Date4.Value = list[i].Date4.Value;
                ReturnValue[i].Date4.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].Date4.Key = list[i].Date4.Key;
                ReturnValue[i].Date4.OptionListDefined = list[i].Date4.OptionListDefined;
                ReturnValue[i].Date4.OptionListExclusive = list[i].Date4.OptionListExclusive;
                ReturnValue[i].Date4.Mandatory = list[i].Date4.Mandatory;
                ReturnValue[i].Date4.OptionListId = list[i].Date4.OptionListId;
                ReturnValue[i].Date4.ResourceId = list[i].Date4.ResourceId;
                ReturnValue[i].Date4.Modifiable = list[i].Date4.Modifiable;
                ReturnValue[i].Date4.FieldLabel = list[i].Date4.FieldLabel;
                ReturnValue[i].Date4.FieldName = list[i].Date4.FieldName;
                ReturnValue[i].Date4.Tag = list[i].Date4.Tag;
                // Currency fields have a fourth shape with fourteen properties: DecimalPlaces,
                // MaximumValue, MinimumValue and Value, then the shared metadata tail. Currency1
                // through Currency4 are copied identically.
                ReturnValue[i].Currency1.DecimalPlaces = list[i].Currency1.DecimalPlaces;
                ReturnValue[i].Currency1.MaximumValue = list[i].Currency1.MaximumValue;
                ReturnValue[i].Currency1.MinimumValue = list[i].Currency1.MinimumValue;
                ReturnValue[i].Currency1.Value = list[i].Currency1.Value;
                ReturnValue[i].Currency1.Key = list[i].Currency1.Key;
                ReturnValue[i].Currency1.OptionListDefined = list[i].Currency1.OptionListDefined;
                ReturnValue[i].Currency1.OptionListExclusive = list[i].Currency1.OptionListExclusive;
                ReturnValue[i].Currency1.Mandatory = list[i].Currency1.Mandatory;
                ReturnValue[i].Currency1.OptionListId = list[i].Currency1.OptionListId;
                ReturnValue[i].Currency1.ResourceId = list[i].Currency1.ResourceId;
                ReturnValue[i].Currency1.Modifiable = list[i].Currency1.Modifiable;
                ReturnValue[i].Currency1.FieldLabel = list[i].Currency1.FieldLabel;
                ReturnValue[i].Currency1.FieldName = list[i].Currency1.FieldName;
                ReturnValue[i].Currency1.Tag = list[i].Currency1.Tag;
                ReturnValue[i].Currency2.DecimalPlaces = list[i].Currency2.DecimalPlaces;
                ReturnValue[i].Currency2.MaximumValue = list[i].Currency2.MaximumValue;
                ReturnValue[i].Currency2.MinimumValue = list[i].Currency2.MinimumValue;
                ReturnValue[i].Currency2.Value = list[i].Currency2.Value;
                ReturnValue[i].Currency2.Key = list[i].Currency2.Key;
                ReturnValue[i].Currency2.OptionListDefined = list[i].Currency2.OptionListDefined;
                ReturnValue[i].Currency2.OptionListExclusive = list[i].Currency2.OptionListExclusive;
                ReturnValue[i].Currency2.Mandatory = list[i].Currency2.Mandatory;
                ReturnValue[i].Currency2.OptionListId = list[i].Currency2.OptionListId;
                ReturnValue[i].Currency2.ResourceId = list[i].Currency2.ResourceId;
                ReturnValue[i].Currency2.Modifiable = list[i].Currency2.Modifiable;
                ReturnValue[i].Currency2.FieldLabel = list[i].Currency2.FieldLabel;
                ReturnValue[i].Currency2.FieldName = list[i].Currency2.FieldName;
                ReturnValue[i].Currency2.Tag = list[i].Currency2.Tag;
                ReturnValue[i].Currency3.DecimalPlaces = list[i].Currency3.DecimalPlaces;
                ReturnValue[i].Currency3.MaximumValue = list[i].Currency3.MaximumValue;
                ReturnValue[i].Currency3.MinimumValue = list[i].Currency3.MinimumValue;
                ReturnValue[i].Currency3.Value = list[i].Currency3.Value;
                ReturnValue[i].Currency3.Key = list[i].Currency3.Key;
                ReturnValue[i].Currency3.OptionListDefined = list[i].Currency3.OptionListDefined;
                ReturnValue[i].Currency3.OptionListExclusive = list[i].Currency3.OptionListExclusive;
                ReturnValue[i].Currency3.Mandatory = list[i].Currency3.Mandatory;
                ReturnValue[i].Currency3.OptionListId = list[i].Currency3.OptionListId;
                ReturnValue[i].Currency3.ResourceId = list[i].Currency3.ResourceId;
                ReturnValue[i].Currency3.Modifiable = list[i].Currency3.Modifiable;
                ReturnValue[i].Currency3.FieldLabel = list[i].Currency3.FieldLabel;
                ReturnValue[i].Currency3.FieldName = list[i].Currency3.FieldName;
                ReturnValue[i].Currency3.Tag = list[i].Currency3.Tag;
                ReturnValue[i].Currency4.DecimalPlaces = list[i].Currency4.DecimalPlaces;
                ReturnValue[i].Currency4.MaximumValue = list[i].Currency4.MaximumValue;
                ReturnValue[i].Currency4.MinimumValue = list[i].Currency4.MinimumValue;
                ReturnValue[i].Currency4.Value = list[i].Currency4.Value;
                ReturnValue[i].Currency4.Key = list[i].Currency4.Key;
                ReturnValue[i].Currency4.OptionListDefined = list[i].Currency4.OptionListDefined;
                ReturnValue[i].Currency4.OptionListExclusive = list[i].Currency4.OptionListExclusive;
                ReturnValue[i].Currency4.Mandatory = list[i].Currency4.Mandatory;
                ReturnValue[i].Currency4.OptionListId = list[i].Currency4.OptionListId;
                ReturnValue[i].Currency4.ResourceId = list[i].Currency4.ResourceId;
                ReturnValue[i].Currency4.Modifiable = list[i].Currency4.Modifiable;
                ReturnValue[i].Currency4.FieldLabel = list[i].Currency4.FieldLabel;
                ReturnValue[i].Currency4.FieldName = list[i].Currency4.FieldName;
                ReturnValue[i].Currency4.Tag = list[i].Currency4.Tag;
                // ModifiedBy is text-like and is copied with the same fifteen properties as
                // Creator.
                ReturnValue[i].ModifiedBy.MustBeUserOrGroupKey = list[i].ModifiedBy.MustBeUserOrGroupKey;
                ReturnValue[i].ModifiedBy.MustBeUserKey = list[i].ModifiedBy.MustBeUserKey;
                ReturnValue[i].ModifiedBy.MaximumCharacters = list[i].ModifiedBy.MaximumCharacters;
                ReturnValue[i].ModifiedBy.MinimumCharacters = list[i].ModifiedBy.MinimumCharacters;
                ReturnValue[i].ModifiedBy.Value = list[i].ModifiedBy.Value;
                ReturnValue[i].ModifiedBy.Key = list[i].ModifiedBy.Key;
                ReturnValue[i].ModifiedBy.OptionListDefined = list[i].ModifiedBy.OptionListDefined;
                ReturnValue[i].ModifiedBy.OptionListExclusive = list[i].ModifiedBy.OptionListExclusive;
                ReturnValue[i].ModifiedBy.Mandatory = list[i].ModifiedBy.Mandatory;
                ReturnValue[i].ModifiedBy.OptionListId = list[i].ModifiedBy.OptionListId;
                ReturnValue[i].ModifiedBy.ResourceId = list[i].ModifiedBy.ResourceId;
                ReturnValue[i].ModifiedBy.Modifiable = list[i].ModifiedBy.Modifiable;
                ReturnValue[i].ModifiedBy.FieldLabel = list[i].ModifiedBy.FieldLabel;
                ReturnValue[i].ModifiedBy.FieldName = list[i].ModifiedBy.FieldName;
                ReturnValue[i].ModifiedBy.Tag = list[i].ModifiedBy.Tag;
                // LastModifyDate is the last field object copied and uses the date shape,
                // including the static pattern substitution.
                ReturnValue[i].LastModifyDate.NullPossible = list[i].LastModifyDate.NullPossible;
                ReturnValue[i].LastModifyDate.TimeValue = list[i].LastModifyDate.TimeValue;
                ReturnValue[i].LastModifyDate.DateValue = list[i].LastModifyDate.DateValue;
                ReturnValue[i].LastModifyDate.Value = list[i].LastModifyDate.Value;
                // Same substitution as the other date fields: the shared static pattern replaces
                // whatever the source LastModifyDate carried.
                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastModifyDate.Key = list[i].LastModifyDate.Key;
                ReturnValue[i].LastModifyDate.OptionListDefined = list[i].LastModifyDate.OptionListDefined;
                ReturnValue[i].LastModifyDate.OptionListExclusive = list[i].LastModifyDate.OptionListExclusive;
                ReturnValue[i].LastModifyDate.Mandatory = list[i].LastModifyDate.Mandatory;
                ReturnValue[i].LastModifyDate.OptionListId = list[i].LastModifyDate.OptionListId;
                ReturnValue[i].LastModifyDate.ResourceId = list[i].LastModifyDate.ResourceId;
                ReturnValue[i].LastModifyDate.Modifiable = list[i].LastModifyDate.Modifiable;
                ReturnValue[i].LastModifyDate.FieldLabel = list[i].LastModifyDate.FieldLabel;
                ReturnValue[i].LastModifyDate.FieldName = list[i].LastModifyDate.FieldName;
                ReturnValue[i].LastModifyDate.Tag = list[i].LastModifyDate.Tag;
                // The record's own Key is copied after all its field objects. This is a separate
                // value from the Key properties inside each field.
                ReturnValue[i].Key = list[i].Key;
            }
        }
        catch (MxException e)
        {
            // Reached only for MxException, so false tells the client that a data-layer error was
            // caught, rather than that the search found nothing.
            retVal = false;
            // A new ErrorMessage is built here; before this point errMsg was null, so it is
            // non-null exactly when retVal is false.
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage are copied from the exception into two separate fields,
            // so the client receives both.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // Returns true after a full copy, including an empty result, and false only after the
        // MxException handler ran.
        return retVal;
    }
}
