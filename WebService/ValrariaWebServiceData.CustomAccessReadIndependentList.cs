/*
 * Runs a search over custom independent records as an ASMX web method and copies each record found
 * into a new array of web-facing CustomIndependent objects, field by field. An access object is
 * built from the caller's login string, the label flag is set on it, and it reads a list matching
 * the search string and record limit. That list is copied into an array that replaces the caller's
 * ref array, with each element constructed before any of its fields are written. Each record
 * carries 31 field objects plus a record Key, and each field's value travels with its key,
 * option-list settings, flags, labels, name, tag and the constraints of its shape: text, number,
 * date or currency. The bool result and the out ErrorMessage report the outcome, and only
 * MxException is turned into an error message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService 
{
    #region Custom Access
    /// <summary>
    /// Fills ReturnValue with the records found for sSearchString and reports the outcome through
    /// its bool result and errMsg. sLoginString goes only to CreateCustomAccess, and sSearchString
    /// and iMaxRecords go only to ReadIndependentList; this method checks none of them itself.
    /// ReturnValue is ref, so the array the caller passes in is replaced once the read returns, and
    /// its old contents are never read here.
    /// </summary>
    [WebMethod]
    public bool CustomAccessReadIndependentList
    (
        string sLoginString, 
        string sSearchString, 
        int iMaxRecords, 
        ref CustomIndependent[] ReturnValue, 
        out ErrorMessage errMsg
    )
    {
        // Starts as success, and only the MxException handler sets it to false. Any run through
        // the try without an MxException returns true, including a search that finds no records.
        bool bRet = true;
        // An out parameter must be assigned on every path before the method returns, and assigning
        // it first covers the success path. A null errMsg therefore goes with a true result; the
        // catch block replaces it with a filled ErrorMessage.
        errMsg = null;
        try
        {
            // Every later step depends on the object returned here. An exception thrown from this
            // call that is not an MxException is not caught by this method.
            AddressBookMaster boAddrMaster = GetAddressBookMaster();
            // The access object is created from the caller's login string, and all reading below
            // goes through it. The records returned are only those its ReadIndependentList yields.
            // If an MxException is thrown here, ReturnValue is left as the caller passed it and
            // the method returns false.
            CustomAccess boCustomAccess = boAddrMaster.CreateCustomAccess(sLoginString);
            // The flag is set before ReadIndependentList is called so that the read runs with it
            // in effect. Moving this line after the read would leave the read under whatever
            // setting the access object had before. FieldLabel is still copied for every field
            // below, whatever value it then holds.
            boCustomAccess.PopulateFieldLabels = false;

            // Runs the search with the caller's string and record limit, both passed through
            // unchanged. The list is used here only through Count and the indexer, and this method
            // keeps no reference to it after returning.
            CustomIndependentList boList = boCustomAccess.ReadIndependentList(sSearchString, iMaxRecords);
            // Sizes the array to one entry per record and assigns it straight to the ref
            // parameter, so from here on the caller's reference points at it. With Count 3, the
            // array has length 3 and all entries stay null until the loop fills them. With Count
            // 0, the caller gets an empty array rather than null, and the method returns true.
            ReturnValue = new CustomIndependent[boList.Count];
            // r runs from 0 to Count - 1, so record r of the list lands at index r of the array
            // and the list order is kept. With Count 3, r takes 0, 1 and 2, and the loop stops
            // when r reaches 3.
            for (int r = 0; r < boList.Count; r++)
            {
                // Each entry must be constructed before any of its fields are written, because
                // every write below goes through a member of ReturnValue[r]. Those writes rely on
                // the constructor having already created the field objects, since no field object
                // is created in this loop. Without this line ReturnValue[r] stays null, and the
                // first write throws NullReferenceException, which the MxException handler does
                // not catch.
                ReturnValue[r] = new CustomIndependent();

                // CustomId is copied as a text-shaped field in fifteen assignments. They cover the
                // two key-kind flags, the character limits, Value and Key, then the nine
                // properties every shape shares: OptionListDefined, OptionListExclusive,
                // Mandatory, OptionListId, ResourceId, Modifiable, FieldLabel, FieldName and Tag.
                // Properties are assigned one by one, so a property not listed in a block does not
                // reach the returned object.
                ReturnValue[r].CustomId.MustBeUserOrGroupKey = boList[r].CustomId.MustBeUserOrGroupKey;
                ReturnValue[r].CustomId.MustBeUserKey = boList[r].CustomId.MustBeUserKey;
                ReturnValue[r].CustomId.MaximumCharacters = boList[r].CustomId.MaximumCharacters;
                ReturnValue[r].CustomId.MinimumCharacters = boList[r].CustomId.MinimumCharacters;
                // Value is copied beside its character limits, not checked against them. This
                // method compares no length with MinimumCharacters or MaximumCharacters.
                ReturnValue[r].CustomId.Value = boList[r].CustomId.Value;
                // This is the field's own Key, separate from the record-level Key assigned at the
                // end of the loop body.
                ReturnValue[r].CustomId.Key = boList[r].CustomId.Key;
                ReturnValue[r].CustomId.OptionListDefined = boList[r].CustomId.OptionListDefined;
                ReturnValue[r].CustomId.OptionListExclusive = boList[r].CustomId.OptionListExclusive;
                ReturnValue[r].CustomId.Mandatory = boList[r].CustomId.Mandatory;
                ReturnValue[r].CustomId.OptionListId = boList[r].CustomId.OptionListId;
                ReturnValue[r].CustomId.ResourceId = boList[r].CustomId.ResourceId;
                ReturnValue[r].CustomId.Modifiable = boList[r].CustomId.Modifiable;
                // Copied even though PopulateFieldLabels was set to false before the read.
                // Whatever the source holds for FieldLabel after such a read is passed on
                // unchanged.
                ReturnValue[r].CustomId.FieldLabel = boList[r].CustomId.FieldLabel;
                ReturnValue[r].CustomId.FieldName = boList[r].CustomId.FieldName;
                // Tag closes every field block. Each assignment writes a different property, so
                // their order within a block does not change the result. Keeping the same order in
                // every block still makes a missing line easier to spot.
                ReturnValue[r].CustomId.Tag = boList[r].CustomId.Tag;

                // CustomNumber uses the number shape: Value, MaximumValue and MinimumValue replace
                // the text shape's key-kind flags and character limits, followed by Key and the
                // shared nine, thirteen assignments in all.
                ReturnValue[r].CustomNumber.Value = boList[r].CustomNumber.Value;
                // The bounds are copied beside Value, and nothing here compares them with it. A
                // Value outside its bounds on the source record is returned as read.
                ReturnValue[r].CustomNumber.MaximumValue = boList[r].CustomNumber.MaximumValue;
                ReturnValue[r].CustomNumber.MinimumValue = boList[r].CustomNumber.MinimumValue;
                ReturnValue[r].CustomNumber.Key = boList[r].CustomNumber.Key;
                ReturnValue[r].CustomNumber.OptionListDefined = boList[r].CustomNumber.OptionListDefined;
                ReturnValue[r].CustomNumber.OptionListExclusive = boList[r].CustomNumber.OptionListExclusive;
                ReturnValue[r].CustomNumber.Mandatory = boList[r].CustomNumber.Mandatory;
                ReturnValue[r].CustomNumber.OptionListId = boList[r].CustomNumber.OptionListId;
                ReturnValue[r].CustomNumber.ResourceId = boList[r].CustomNumber.ResourceId;
                ReturnValue[r].CustomNumber.Modifiable = boList[r].CustomNumber.Modifiable;
                ReturnValue[r].CustomNumber.FieldLabel = boList[r].CustomNumber.FieldLabel;
                ReturnValue[r].CustomNumber.FieldName = boList[r].CustomNumber.FieldName;
                ReturnValue[r].CustomNumber.Tag = boList[r].CustomNumber.Tag;

                // Creator is text-shaped and copied with the same fifteen assignments as CustomId.
                // Its MustBeUserOrGroupKey and MustBeUserKey flags come across from the source
                // record; they are not set here.
                ReturnValue[r].Creator.MustBeUserOrGroupKey = boList[r].Creator.MustBeUserOrGroupKey;
                ReturnValue[r].Creator.MustBeUserKey = boList[r].Creator.MustBeUserKey;
                ReturnValue[r].Creator.MaximumCharacters = boList[r].Creator.MaximumCharacters;
                ReturnValue[r].Creator.MinimumCharacters = boList[r].Creator.MinimumCharacters;
                ReturnValue[r].Creator.Value = boList[r].Creator.Value;
                ReturnValue[r].Creator.Key = boList[r].Creator.Key;
                ReturnValue[r].Creator.OptionListDefined = boList[r].Creator.OptionListDefined;
                ReturnValue[r].Creator.OptionListExclusive = boList[r].Creator.OptionListExclusive;
                ReturnValue[r].Creator.Mandatory = boList[r].Creator.Mandatory;
                ReturnValue[r].Creator.OptionListId = boList[r].Creator.OptionListId;
                ReturnValue[r].Creator.ResourceId = boList[r].Creator.ResourceId;
                ReturnValue[r].Creator.Modifiable = boList[r].Creator.Modifiable;
                ReturnValue[r].Creator.FieldLabel = boList[r].Creator.FieldLabel;
                ReturnValue[r].Creator.FieldName = boList[r].Creator.FieldName;
                ReturnValue[r].Creator.Tag = boList[r].Creator.Tag;

                // CreationDate is date-shaped: NullPossible, TimeValue, DateValue and Value come
                // from the source, then the pattern, Key and the shared nine, fifteen assignments
                // in all.
                ReturnValue[r].CreationDate.NullPossible = boList[r].CreationDate.NullPossible;
                // TimeValue, DateValue and Value are copied as three separate properties, and none
                // is derived from another here. The returned object holds whatever each one was on
                // the source record.
                ReturnValue[r].CreationDate.TimeValue = boList[r].CreationDate.TimeValue;
                ReturnValue[r].CreationDate.DateValue = boList[r].CreationDate.DateValue;
                ReturnValue[r].CreationDate.Value = boList[r].CreationDate.Value;
                // Unlike every other property in the loop, the pattern is not read from boList[r].
                // It comes from the static Valraria.Data.MxDateTime.MxDateTimePattern, so every
                // date field of every returned record carries that same pattern, whatever the
                // source field held.
                ReturnValue[r].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[r].CreationDate.Key = boList[r].CreationDate.Key;
                ReturnValue[r].CreationDate.OptionListDefined = boList[r].CreationDate.OptionListDefined;
                ReturnValue[r].CreationDate.OptionListExclusive = boList[r].CreationDate.OptionListExclusive;
                ReturnValue[r].CreationDate.Mandatory = boList[r].CreationDate.Mandatory;
                ReturnValue[r].CreationDate.OptionListId = boList[r].CreationDate.OptionListId;
                ReturnValue[r].CreationDate.ResourceId = boList[r].CreationDate.ResourceId;
                ReturnValue[r].CreationDate.Modifiable = boList[r].CreationDate.Modifiable;
                ReturnValue[r].CreationDate.FieldLabel = boList[r].CreationDate.FieldLabel;
                ReturnValue[r].CreationDate.FieldName = boList[r].CreationDate.FieldName;
                ReturnValue[r].CreationDate.Tag = boList[r].CreationDate.Tag;

                // Owner follows the text shape, with fifteen assignments mirroring Creator's. As
                // with every field, it is copied whether or not its value is empty.
                ReturnValue[r].Owner.MustBeUserOrGroupKey = boList[r].Owner.MustBeUserOrGroupKey;
                ReturnValue[r].Owner.MustBeUserKey = boList[r].Owner.MustBeUserKey;
                ReturnValue[r].Owner.MaximumCharacters = boList[r].Owner.MaximumCharacters;
                ReturnValue[r].Owner.MinimumCharacters = boList[r].Owner.MinimumCharacters;
                ReturnValue[r].Owner.Value = boList[r].Owner.Value;
                ReturnValue[r].Owner.Key = boList[r].Owner.Key;
                ReturnValue[r].Owner.OptionListDefined = boList[r].Owner.OptionListDefined;
                ReturnValue[r].Owner.OptionListExclusive = boList[r].Owner.OptionListExclusive;
                ReturnValue[r].Owner.Mandatory = boList[r].Owner.Mandatory;
                ReturnValue[r].Owner.OptionListId = boList[r].Owner.OptionListId;
                ReturnValue[r].Owner.ResourceId = boList[r].Owner.ResourceId;
                ReturnValue[r].Owner.Modifiable = boList[r].Owner.Modifiable;
                ReturnValue[r].Owner.FieldLabel = boList[r].Owner.FieldLabel;
                ReturnValue[r].Owner.FieldName = boList[r].Owner.FieldName;
                ReturnValue[r].Owner.Tag = boList[r].Owner.Tag;

                // ReadAccess is text-shaped and copied like any other field. This method does not
                // filter or change the returned records by its value.
                ReturnValue[r].ReadAccess.MustBeUserOrGroupKey = boList[r].ReadAccess.MustBeUserOrGroupKey;
                ReturnValue[r].ReadAccess.MustBeUserKey = boList[r].ReadAccess.MustBeUserKey;
                ReturnValue[r].ReadAccess.MaximumCharacters = boList[r].ReadAccess.MaximumCharacters;
                ReturnValue[r].ReadAccess.MinimumCharacters = boList[r].ReadAccess.MinimumCharacters;
                ReturnValue[r].ReadAccess.Value = boList[r].ReadAccess.Value;
                ReturnValue[r].ReadAccess.Key = boList[r].ReadAccess.Key;
                ReturnValue[r].ReadAccess.OptionListDefined = boList[r].ReadAccess.OptionListDefined;
                ReturnValue[r].ReadAccess.OptionListExclusive = boList[r].ReadAccess.OptionListExclusive;
                ReturnValue[r].ReadAccess.Mandatory = boList[r].ReadAccess.Mandatory;
                ReturnValue[r].ReadAccess.OptionListId = boList[r].ReadAccess.OptionListId;
                ReturnValue[r].ReadAccess.ResourceId = boList[r].ReadAccess.ResourceId;
                ReturnValue[r].ReadAccess.Modifiable = boList[r].ReadAccess.Modifiable;
                ReturnValue[r].ReadAccess.FieldLabel = boList[r].ReadAccess.FieldLabel;
                ReturnValue[r].ReadAccess.FieldName = boList[r].ReadAccess.FieldName;
                ReturnValue[r].ReadAccess.Tag = boList[r].ReadAccess.Tag;

                // ApplicationId is text-shaped, and its value is copied as read without being
                // compared with anything here.
                ReturnValue[r].ApplicationId.MustBeUserOrGroupKey = boList[r].ApplicationId.MustBeUserOrGroupKey;
                ReturnValue[r].ApplicationId.MustBeUserKey = boList[r].ApplicationId.MustBeUserKey;
                ReturnValue[r].ApplicationId.MaximumCharacters = boList[r].ApplicationId.MaximumCharacters;
                ReturnValue[r].ApplicationId.MinimumCharacters = boList[r].ApplicationId.MinimumCharacters;
                ReturnValue[r].ApplicationId.Value = boList[r].ApplicationId.Value;
                ReturnValue[r].ApplicationId.Key = boList[r].ApplicationId.Key;
                ReturnValue[r].ApplicationId.OptionListDefined = boList[r].ApplicationId.OptionListDefined;
                ReturnValue[r].ApplicationId.OptionListExclusive = boList[r].ApplicationId.OptionListExclusive;
                ReturnValue[r].ApplicationId.Mandatory = boList[r].ApplicationId.Mandatory;
                ReturnValue[r].ApplicationId.OptionListId = boList[r].ApplicationId.OptionListId;
                ReturnValue[r].ApplicationId.ResourceId = boList[r].ApplicationId.ResourceId;
                ReturnValue[r].ApplicationId.Modifiable = boList[r].ApplicationId.Modifiable;
                ReturnValue[r].ApplicationId.FieldLabel = boList[r].ApplicationId.FieldLabel;
                ReturnValue[r].ApplicationId.FieldName = boList[r].ApplicationId.FieldName;
                ReturnValue[r].ApplicationId.Tag = boList[r].ApplicationId.Tag;

                // Name and the Description block after it are text-shaped, with the same fifteen
                // assignments. Neither value is trimmed or otherwise altered.
                ReturnValue[r].Name.MustBeUserOrGroupKey = boList[r].Name.MustBeUserOrGroupKey;
                ReturnValue[r].Name.MustBeUserKey = boList[r].Name.MustBeUserKey;
                ReturnValue[r].Name.MaximumCharacters = boList[r].Name.MaximumCharacters;
                ReturnValue[r].Name.MinimumCharacters = boList[r].Name.MinimumCharacters;
                ReturnValue[r].Name.Value = boList[r].Name.Value;
                ReturnValue[r].Name.Key = boList[r].Name.Key;
                ReturnValue[r].Name.OptionListDefined = boList[r].Name.OptionListDefined;
                ReturnValue[r].Name.OptionListExclusive = boList[r].Name.OptionListExclusive;
                ReturnValue[r].Name.Mandatory = boList[r].Name.Mandatory;
                ReturnValue[r].Name.OptionListId = boList[r].Name.OptionListId;
                ReturnValue[r].Name.ResourceId = boList[r].Name.ResourceId;
                ReturnValue[r].Name.Modifiable = boList[r].Name.Modifiable;
                ReturnValue[r].Name.FieldLabel = boList[r].Name.FieldLabel;
                ReturnValue[r].Name.FieldName = boList[r].Name.FieldName;
                ReturnValue[r].Name.Tag = boList[r].Name.Tag;

                // If any getter or setter in this or any other block throws an MxException, the
                // loop stops at the current record and control jumps to the handler. Records after
                // it are left null in ReturnValue.
                ReturnValue[r].Description.MustBeUserOrGroupKey = boList[r].Description.MustBeUserOrGroupKey;
                ReturnValue[r].Description.MustBeUserKey = boList[r].Description.MustBeUserKey;
                ReturnValue[r].Description.MaximumCharacters = boList[r].Description.MaximumCharacters;
                ReturnValue[r].Description.MinimumCharacters = boList[r].Description.MinimumCharacters;
                ReturnValue[r].Description.Value = boList[r].Description.Value;
                ReturnValue[r].Description.Key = boList[r].Description.Key;
                ReturnValue[r].Description.OptionListDefined = boList[r].Description.OptionListDefined;
                ReturnValue[r].Description.OptionListExclusive = boList[r].Description.OptionListExclusive;
                ReturnValue[r].Description.Mandatory = boList[r].Description.Mandatory;
                ReturnValue[r].Description.OptionListId = boList[r].Description.OptionListId;
                ReturnValue[r].Description.ResourceId = boList[r].Description.ResourceId;
                ReturnValue[r].Description.Modifiable = boList[r].Description.Modifiable;
                ReturnValue[r].Description.FieldLabel = boList[r].Description.FieldLabel;
                ReturnValue[r].Description.FieldName = boList[r].Description.FieldName;
                ReturnValue[r].Description.Tag = boList[r].Description.Tag;

                // Text1 to Text4 are four text-shaped fields whose blocks differ only in the
                // member name. A change to the text shape has to be repeated in these four and in
                // the other text-shaped blocks: CustomId, Creator, Owner, ReadAccess,
                // ApplicationId, Name, Description and ModifiedBy.
                ReturnValue[r].Text1.MustBeUserOrGroupKey = boList[r].Text1.MustBeUserOrGroupKey;
                ReturnValue[r].Text1.MustBeUserKey = boList[r].Text1.MustBeUserKey;
                ReturnValue[r].Text1.MaximumCharacters = boList[r].Text1.MaximumCharacters;
                ReturnValue[r].Text1.MinimumCharacters = boList[r].Text1.MinimumCharacters;
                ReturnValue[r].Text1.Value = boList[r].Text1.Value;
                ReturnValue[r].Text1.Key = boList[r].Text1.Key;
                ReturnValue[r].Text1.OptionListDefined = boList[r].Text1.OptionListDefined;
                ReturnValue[r].Text1.OptionListExclusive = boList[r].Text1.OptionListExclusive;
                ReturnValue[r].Text1.Mandatory = boList[r].Text1.Mandatory;
                ReturnValue[r].Text1.OptionListId = boList[r].Text1.OptionListId;
                ReturnValue[r].Text1.ResourceId = boList[r].Text1.ResourceId;
                ReturnValue[r].Text1.Modifiable = boList[r].Text1.Modifiable;
                ReturnValue[r].Text1.FieldLabel = boList[r].Text1.FieldLabel;
                ReturnValue[r].Text1.FieldName = boList[r].Text1.FieldName;
                ReturnValue[r].Text1.Tag = boList[r].Text1.Tag;

                // Text2 uses the same fifteen assignments as Text1, read from the same index r.
                ReturnValue[r].Text2.MustBeUserOrGroupKey = boList[r].Text2.MustBeUserOrGroupKey;
                ReturnValue[r].Text2.MustBeUserKey = boList[r].Text2.MustBeUserKey;
                ReturnValue[r].Text2.MaximumCharacters = boList[r].Text2.MaximumCharacters;
                ReturnValue[r].Text2.MinimumCharacters = boList[r].Text2.MinimumCharacters;
                ReturnValue[r].Text2.Value = boList[r].Text2.Value;
                ReturnValue[r].Text2.Key = boList[r].Text2.Key;
                ReturnValue[r].Text2.OptionListDefined = boList[r].Text2.OptionListDefined;
                ReturnValue[r].Text2.OptionListExclusive = boList[r].Text2.OptionListExclusive;
                ReturnValue[r].Text2.Mandatory = boList[r].Text2.Mandatory;
                ReturnValue[r].Text2.OptionListId = boList[r].Text2.OptionListId;
                ReturnValue[r].Text2.ResourceId = boList[r].Text2.ResourceId;
                ReturnValue[r].Text2.Modifiable = boList[r].Text2.Modifiable;
                ReturnValue[r].Text2.FieldLabel = boList[r].Text2.FieldLabel;
                ReturnValue[r].Text2.FieldName = boList[r].Text2.FieldName;
                ReturnValue[r].Text2.Tag = boList[r].Text2.Tag;

                // Text3 is copied exactly as Text1 and Text2 are.
                ReturnValue[r].Text3.MustBeUserOrGroupKey = boList[r].Text3.MustBeUserOrGroupKey;
                ReturnValue[r].Text3.MustBeUserKey = boList[r].Text3.MustBeUserKey;
                ReturnValue[r].Text3.MaximumCharacters = boList[r].Text3.MaximumCharacters;
                ReturnValue[r].Text3.MinimumCharacters = boList[r].Text3.MinimumCharacters;
                ReturnValue[r].Text3.Value = boList[r].Text3.Value;
                ReturnValue[r].Text3.Key = boList[r].Text3.Key;
                ReturnValue[r].Text3.OptionListDefined = boList[r].Text3.OptionListDefined;
                ReturnValue[r].Text3.OptionListExclusive = boList[r].Text3.OptionListExclusive;
                ReturnValue[r].Text3.Mandatory = boList[r].Text3.Mandatory;
                ReturnValue[r].Text3.OptionListId = boList[r].Text3.OptionListId;
                ReturnValue[r].Text3.ResourceId = boList[r].Text3.ResourceId;
                ReturnValue[r].Text3.Modifiable = boList[r].Text3.Modifiable;
                ReturnValue[r].Text3.FieldLabel = boList[r].Text3.FieldLabel;
                ReturnValue[r].Text3.FieldName = boList[r].Text3.FieldName;
                ReturnValue[r].Text3.Tag = boList[r].Text3.Tag;

                // Text4 is the last of the four generic text fields; the numbered number fields
                // follow.
                ReturnValue[r].Text4.MustBeUserOrGroupKey = boList[r].Text4.MustBeUserOrGroupKey;
                ReturnValue[r].Text4.MustBeUserKey = boList[r].Text4.MustBeUserKey;
                ReturnValue[r].Text4.MaximumCharacters = boList[r].Text4.MaximumCharacters;
                ReturnValue[r].Text4.MinimumCharacters = boList[r].Text4.MinimumCharacters;
                ReturnValue[r].Text4.Value = boList[r].Text4.Value;
                ReturnValue[r].Text4.Key = boList[r].Text4.Key;
                ReturnValue[r].Text4.OptionListDefined = boList[r].Text4.OptionListDefined;
                ReturnValue[r].Text4.OptionListExclusive = boList[r].Text4.OptionListExclusive;
                ReturnValue[r].Text4.Mandatory = boList[r].Text4.Mandatory;
                ReturnValue[r].Text4.OptionListId = boList[r].Text4.OptionListId;
                ReturnValue[r].Text4.ResourceId = boList[r].Text4.ResourceId;
                ReturnValue[r].Text4.Modifiable = boList[r].Text4.Modifiable;
                ReturnValue[r].Text4.FieldLabel = boList[r].Text4.FieldLabel;
                ReturnValue[r].Text4.FieldName = boList[r].Text4.FieldName;
                ReturnValue[r].Text4.Tag = boList[r].Text4.Tag;

                // Number1 to Number8 use the number shape of CustomNumber, thirteen assignments
                // each. There are no character limits or key-kind flags here, since those
                // properties appear only in the text-shaped blocks.
                ReturnValue[r].Number1.Value = boList[r].Number1.Value;
                ReturnValue[r].Number1.MaximumValue = boList[r].Number1.MaximumValue;
                ReturnValue[r].Number1.MinimumValue = boList[r].Number1.MinimumValue;
                ReturnValue[r].Number1.Key = boList[r].Number1.Key;
                ReturnValue[r].Number1.OptionListDefined = boList[r].Number1.OptionListDefined;
                ReturnValue[r].Number1.OptionListExclusive = boList[r].Number1.OptionListExclusive;
                ReturnValue[r].Number1.Mandatory = boList[r].Number1.Mandatory;
                ReturnValue[r].Number1.OptionListId = boList[r].Number1.OptionListId;
                ReturnValue[r].Number1.ResourceId = boList[r].Number1.ResourceId;
                ReturnValue[r].Number1.Modifiable = boList[r].Number1.Modifiable;
                ReturnValue[r].Number1.FieldLabel = boList[r].Number1.FieldLabel;
                ReturnValue[r].Number1.FieldName = boList[r].Number1.FieldName;
                ReturnValue[r].Number1.Tag = boList[r].Number1.Tag;

                // Number2 is copied like Number1; as elsewhere, its bounds are not checked against
                // its value.
                ReturnValue[r].Number2.Value = boList[r].Number2.Value;
                ReturnValue[r].Number2.MaximumValue = boList[r].Number2.MaximumValue;
                ReturnValue[r].Number2.MinimumValue = boList[r].Number2.MinimumValue;
                ReturnValue[r].Number2.Key = boList[r].Number2.Key;
                ReturnValue[r].Number2.OptionListDefined = boList[r].Number2.OptionListDefined;
                ReturnValue[r].Number2.OptionListExclusive = boList[r].Number2.OptionListExclusive;
                ReturnValue[r].Number2.Mandatory = boList[r].Number2.Mandatory;
                ReturnValue[r].Number2.OptionListId = boList[r].Number2.OptionListId;
                ReturnValue[r].Number2.ResourceId = boList[r].Number2.ResourceId;
                ReturnValue[r].Number2.Modifiable = boList[r].Number2.Modifiable;
                ReturnValue[r].Number2.FieldLabel = boList[r].Number2.FieldLabel;
                ReturnValue[r].Number2.FieldName = boList[r].Number2.FieldName;
                ReturnValue[r].Number2.Tag = boList[r].Number2.Tag;

                // Number3 uses the same thirteen assignments.
                ReturnValue[r].Number3.Value = boList[r].Number3.Value;
                ReturnValue[r].Number3.MaximumValue = boList[r].Number3.MaximumValue;
                ReturnValue[r].Number3.MinimumValue = boList[r].Number3.MinimumValue;
                ReturnValue[r].Number3.Key = boList[r].Number3.Key;
                ReturnValue[r].Number3.OptionListDefined = boList[r].Number3.OptionListDefined;
                ReturnValue[r].Number3.OptionListExclusive = boList[r].Number3.OptionListExclusive;
                ReturnValue[r].Number3.Mandatory = boList[r].Number3.Mandatory;
                ReturnValue[r].Number3.OptionListId = boList[r].Number3.OptionListId;
                ReturnValue[r].Number3.ResourceId = boList[r].Number3.ResourceId;
                ReturnValue[r].Number3.Modifiable = boList[r].Number3.Modifiable;
                ReturnValue[r].Number3.FieldLabel = boList[r].Number3.FieldLabel;
                ReturnValue[r].Number3.FieldName = boList[r].Number3.FieldName;
                ReturnValue[r].Number3.Tag = boList[r].Number3.Tag;

                // Number4 uses the same thirteen assignments.
                ReturnValue[r].Number4.Value = boList[r].Number4.Value;
                ReturnValue[r].Number4.MaximumValue = boList[r].Number4.MaximumValue;
                ReturnValue[r].Number4.MinimumValue = boList[r].Number4.MinimumValue;
                ReturnValue[r].Number4.Key = boList[r].Number4.Key;
                ReturnValue[r].Number4.OptionListDefined = boList[r].Number4.OptionListDefined;
                ReturnValue[r].Number4.OptionListExclusive = boList[r].Number4.OptionListExclusive;
                ReturnValue[r].Number4.Mandatory = boList[r].Number4.Mandatory;
                ReturnValue[r].Number4.OptionListId = boList[r].Number4.OptionListId;
                ReturnValue[r].Number4.ResourceId = boList[r].Number4.ResourceId;
                ReturnValue[r].Number4.Modifiable = boList[r].Number4.Modifiable;
                ReturnValue[r].Number4.FieldLabel = boList[r].Number4.FieldLabel;
                ReturnValue[r].Number4.FieldName = boList[r].Number4.FieldName;
                ReturnValue[r].Number4.Tag = boList[r].Number4.Tag;

                // Number5 uses the same thirteen assignments.
                ReturnValue[r].Number5.Value = boList[r].Number5.Value;
                ReturnValue[r].Number5.MaximumValue = boList[r].Number5.MaximumValue;
                ReturnValue[r].Number5.MinimumValue = boList[r].Number5.MinimumValue;
                ReturnValue[r].Number5.Key = boList[r].Number5.Key;
                ReturnValue[r].Number5.OptionListDefined = boList[r].Number5.OptionListDefined;
                ReturnValue[r].Number5.OptionListExclusive = boList[r].Number5.OptionListExclusive;
                ReturnValue[r].Number5.Mandatory = boList[r].Number5.Mandatory;
                ReturnValue[r].Number5.OptionListId = boList[r].Number5.OptionListId;
                ReturnValue[r].Number5.ResourceId = boList[r].Number5.ResourceId;
                ReturnValue[r].Number5.Modifiable = boList[r].Number5.Modifiable;
                ReturnValue[r].Number5.FieldLabel = boList[r].Number5.FieldLabel;
                ReturnValue[r].Number5.FieldName = boList[r].Number5.FieldName;
                ReturnValue[r].Number5.Tag = boList[r].Number5.Tag;

                // Number6 uses the same thirteen assignments.
                ReturnValue[r].Number6.Value = boList[r].Number6.Value;
                ReturnValue[r].Number6.MaximumValue = boList[r].Number6.MaximumValue;
                ReturnValue[r].Number6.MinimumValue = boList[r].Number6.MinimumValue;
                ReturnValue[r].Number6.Key = boList[r].Number6.Key;
                ReturnValue[r].Number6.OptionListDefined = boList[r].Number6.OptionListDefined;
                ReturnValue[r].Number6.OptionListExclusive = boList[r].Number6.OptionListExclusive;
                ReturnValue[r].Number6.Mandatory = boList[r].Number6.Mandatory;
                ReturnValue[r].Number6.OptionListId = boList[r].Number6.OptionListId;
                ReturnValue[r].Number6.ResourceId = boList[r].Number6.ResourceId;
                ReturnValue[r].Number6.Modifiable = boList[r].Number6.Modifiable;
                ReturnValue[r].Number6.FieldLabel = boList[r].Number6.FieldLabel;
                ReturnValue[r].Number6.FieldName = boList[r].Number6.FieldName;
                ReturnValue[r].Number6.Tag = boList[r].Number6.Tag;

                // Number7 uses the same thirteen assignments.
                ReturnValue[r].Number7.Value = boList[r].Number7.Value;
                ReturnValue[r].Number7.MaximumValue = boList[r].Number7.MaximumValue;
                ReturnValue[r].Number7.MinimumValue = boList[r].Number7.MinimumValue;
                ReturnValue[r].Number7.Key = boList[r].Number7.Key;
                ReturnValue[r].Number7.OptionListDefined = boList[r].Number7.OptionListDefined;
                ReturnValue[r].Number7.OptionListExclusive = boList[r].Number7.OptionListExclusive;
                ReturnValue[r].Number7.Mandatory = boList[r].Number7.Mandatory;
                ReturnValue[r].Number7.OptionListId = boList[r].Number7.OptionListId;
                ReturnValue[r].Number7.ResourceId = boList[r].Number7.ResourceId;
                ReturnValue[r].Number7.Modifiable = boList[r].Number7.Modifiable;
                ReturnValue[r].Number7.FieldLabel = boList[r].Number7.FieldLabel;
                ReturnValue[r].Number7.FieldName = boList[r].Number7.FieldName;
                ReturnValue[r].Number7.Tag = boList[r].Number7.Tag;

                // Number8 is the last number-shaped field. With CustomNumber, nine number-shaped
                // fields are copied per record.
                ReturnValue[r].Number8.Value = boList[r].Number8.Value;
                ReturnValue[r].Number8.MaximumValue = boList[r].Number8.MaximumValue;
                ReturnValue[r].Number8.MinimumValue = boList[r].Number8.MinimumValue;
                ReturnValue[r].Number8.Key = boList[r].Number8.Key;
                ReturnValue[r].Number8.OptionListDefined = boList[r].Number8.OptionListDefined;
                ReturnValue[r].Number8.OptionListExclusive = boList[r].Number8.OptionListExclusive;
                ReturnValue[r].Number8.Mandatory = boList[r].Number8.Mandatory;
                ReturnValue[r].Number8.OptionListId = boList[r].Number8.OptionListId;
                ReturnValue[r].Number8.ResourceId = boList[r].Number8.ResourceId;
                ReturnValue[r].Number8.Modifiable = boList[r].Number8.Modifiable;
                ReturnValue[r].Number8.FieldLabel = boList[r].Number8.FieldLabel;
                ReturnValue[r].Number8.FieldName = boList[r].Number8.FieldName;
                ReturnValue[r].Number8.Tag = boList[r].Number8.Tag;

                // Date1 to Date4 use the date shape of CreationDate, fifteen assignments each.
                ReturnValue[r].Date1.NullPossible = boList[r].Date1.NullPossible;
                ReturnValue[r].Date1.TimeValue = boList[r].Date1.TimeValue;
                ReturnValue[r].Date1.DateValue = boList[r].Date1.DateValue;
                ReturnValue[r].Date1.Value = boList[r].Date1.Value;
                // As with CreationDate, the pattern comes from the static
                // MxDateTime.MxDateTimePattern, not from Date1 of the source record.
                ReturnValue[r].Date1.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[r].Date1.Key = boList[r].Date1.Key;
                ReturnValue[r].Date1.OptionListDefined = boList[r].Date1.OptionListDefined;
                ReturnValue[r].Date1.OptionListExclusive = boList[r].Date1.OptionListExclusive;
                ReturnValue[r].Date1.Mandatory = boList[r].Date1.Mandatory;
                ReturnValue[r].Date1.OptionListId = boList[r].Date1.OptionListId;
                ReturnValue[r].Date1.ResourceId = boList[r].Date1.ResourceId;
                ReturnValue[r].Date1.Modifiable = boList[r].Date1.Modifiable;
                ReturnValue[r].Date1.FieldLabel = boList[r].Date1.FieldLabel;
                ReturnValue[r].Date1.FieldName = boList[r].Date1.FieldName;
                ReturnValue[r].Date1.Tag = boList[r].Date1.Tag;

                // Date2 is copied like Date1, including the static pattern.
                ReturnValue[r].Date2.NullPossible = boList[r].Date2.NullPossible;
                ReturnValue[r].Date2.TimeValue = boList[r].Date2.TimeValue;
                ReturnValue[r].Date2.DateValue = boList[r].Date2.DateValue;
                ReturnValue[r].Date2.Value = boList[r].Date2.Value;
                ReturnValue[r].Date2.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[r].Date2.Key = boList[r].Date2.Key;
                ReturnValue[r].Date2.OptionListDefined = boList[r].Date2.OptionListDefined;
                ReturnValue[r].Date2.OptionListExclusive = boList[r].Date2.OptionListExclusive;
                ReturnValue[r].Date2.Mandatory = boList[r].Date2.Mandatory;
                ReturnValue[r].Date2.OptionListId = boList[r].Date2.OptionListId;
                ReturnValue[r].Date2.ResourceId = boList[r].Date2.ResourceId;
                ReturnValue[r].Date2.Modifiable = boList[r].Date2.Modifiable;
                ReturnValue[r].Date2.FieldLabel = boList[r].Date2.FieldLabel;
                ReturnValue[r].Date2.FieldName = boList[r].Date2.FieldName;
                ReturnValue[r].Date2.Tag = boList[r].Date2.Tag;

                // Date3 is copied like Date1, including the static pattern.
                ReturnValue[r].Date3.NullPossible = boList[r].Date3.NullPossible;
                ReturnValue[r].Date3.TimeValue = boList[r].Date3.TimeValue;
                ReturnValue[r].Date3.DateValue = boList[r].Date3.DateValue;
                ReturnValue[r].Date3.Value = boList[r].Date3.Value;
                ReturnValue[r].Date3.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[r].Date3.Key = boList[r].Date3.Key;
                ReturnValue[r].Date3.OptionListDefined = boList[r].Date3.OptionListDefined;
                ReturnValue[r].Date3.OptionListExclusive = boList[r].Date3.OptionListExclusive;
                ReturnValue[r].Date3.Mandatory = boList[r].Date3.Mandatory;
                ReturnValue[r].Date3.OptionListId = boList[r].Date3.OptionListId;
                ReturnValue[r].Date3.ResourceId = boList[r].Date3.ResourceId;
                ReturnValue[r].Date3.Modifiable = boList[r].Date3.Modifiable;
                ReturnValue[r].Date3.FieldLabel = boList[r].Date3.FieldLabel;
                ReturnValue[r].Date3.FieldName = boList[r].Date3.FieldName;
                ReturnValue[r].Date3.Tag = boList[r].Date3.Tag;

                // Date4 is copied like Date1, including the static pattern.
                ReturnValue[r].Date4.NullPossible = boList[r].Date4.NullPossible;
                ReturnValue[r].Date4.TimeValue = boList[r].Date4.TimeValue;
                ReturnValue[r].Date4.DateValue = boList[r].Date4.DateValue;
                ReturnValue[r].Date4.Value = boList[r].Date4.Value;
                ReturnValue[r].Date4.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[r].Date4.Key = boList[r].Date4.Key;
                ReturnValue[r].Date4.OptionListDefined = boList[r].Date4.OptionListDefined;
                ReturnValue[r].Date4.OptionListExclusive = boList[r].Date4.OptionListExclusive;
                ReturnValue[r].Date4.Mandatory = boList[r].Date4.Mandatory;
                ReturnValue[r].Date4.OptionListId = boList[r].Date4.OptionListId;
                ReturnValue[r].Date4.ResourceId = boList[r].Date4.ResourceId;
                ReturnValue[r].Date4.Modifiable = boList[r].Date4.Modifiable;
                ReturnValue[r].Date4.FieldLabel = boList[r].Date4.FieldLabel;
                ReturnValue[r].Date4.FieldName = boList[r].Date4.FieldName;
                ReturnValue[r].Date4.Tag = boList[r].Date4.Tag;

                // Currency1 to Currency4 use the currency shape in fourteen assignments. They
                // cover DecimalPlaces, MaximumValue, MinimumValue, Value and Key, then the shared
                // nine; there is no date-style pattern or text-style character limit.
                ReturnValue[r].Currency1.DecimalPlaces = boList[r].Currency1.DecimalPlaces;
                ReturnValue[r].Currency1.MaximumValue = boList[r].Currency1.MaximumValue;
                ReturnValue[r].Currency1.MinimumValue = boList[r].Currency1.MinimumValue;
                // Value is copied as read and DecimalPlaces travels beside it; no rounding to that
                // many places and no bounds check happen here.
                ReturnValue[r].Currency1.Value = boList[r].Currency1.Value;
                ReturnValue[r].Currency1.Key = boList[r].Currency1.Key;
                ReturnValue[r].Currency1.OptionListDefined = boList[r].Currency1.OptionListDefined;
                ReturnValue[r].Currency1.OptionListExclusive = boList[r].Currency1.OptionListExclusive;
                ReturnValue[r].Currency1.Mandatory = boList[r].Currency1.Mandatory;
                ReturnValue[r].Currency1.OptionListId = boList[r].Currency1.OptionListId;
                ReturnValue[r].Currency1.ResourceId = boList[r].Currency1.ResourceId;
                ReturnValue[r].Currency1.Modifiable = boList[r].Currency1.Modifiable;
                ReturnValue[r].Currency1.FieldLabel = boList[r].Currency1.FieldLabel;
                ReturnValue[r].Currency1.FieldName = boList[r].Currency1.FieldName;
                ReturnValue[r].Currency1.Tag = boList[r].Currency1.Tag;

                // Currency2 uses the same fourteen assignments as Currency1.
                ReturnValue[r].Currency2.DecimalPlaces = boList[r].Currency2.DecimalPlaces;
                ReturnValue[r].Currency2.MaximumValue = boList[r].Currency2.MaximumValue;
                ReturnValue[r].Currency2.MinimumValue = boList[r].Currency2.MinimumValue;
                ReturnValue[r].Currency2.Value = boList[r].Currency2.Value;
                ReturnValue[r].Currency2.Key = boList[r].Currency2.Key;
                ReturnValue[r].Currency2.OptionListDefined = boList[r].Currency2.OptionListDefined;
                ReturnValue[r].Currency2.OptionListExclusive = boList[r].Currency2.OptionListExclusive;
                ReturnValue[r].Currency2.Mandatory = boList[r].Currency2.Mandatory;
                ReturnValue[r].Currency2.OptionListId = boList[r].Currency2.OptionListId;
                ReturnValue[r].Currency2.ResourceId = boList[r].Currency2.ResourceId;
                ReturnValue[r].Currency2.Modifiable = boList[r].Currency2.Modifiable;
                ReturnValue[r].Currency2.FieldLabel = boList[r].Currency2.FieldLabel;
                ReturnValue[r].Currency2.FieldName = boList[r].Currency2.FieldName;
                ReturnValue[r].Currency2.Tag = boList[r].Currency2.Tag;

                // Currency3 uses the same fourteen assignments as Currency1.
                ReturnValue[r].Currency3.DecimalPlaces = boList[r].Currency3.DecimalPlaces;
                ReturnValue[r].Currency3.MaximumValue = boList[r].Currency3.MaximumValue;
                ReturnValue[r].Currency3.MinimumValue = boList[r].Currency3.MinimumValue;
                ReturnValue[r].Currency3.Value = boList[r].Currency3.Value;
                ReturnValue[r].Currency3.Key = boList[r].Currency3.Key;
                ReturnValue[r].Currency3.OptionListDefined = boList[r].Currency3.OptionListDefined;
                ReturnValue[r].Currency3.OptionListExclusive = boList[r].Currency3.OptionListExclusive;
                ReturnValue[r].Currency3.Mandatory = boList[r].Currency3.Mandatory;
                ReturnValue[r].Currency3.OptionListId = boList[r].Currency3.OptionListId;
                ReturnValue[r].Currency3.ResourceId = boList[r].Currency3.ResourceId;
                ReturnValue[r].Currency3.Modifiable = boList[r].Currency3.Modifiable;
                ReturnValue[r].Currency3.FieldLabel = boList[r].Currency3.FieldLabel;
                ReturnValue[r].Currency3.FieldName = boList[r].Currency3.FieldName;
                ReturnValue[r].Currency3.Tag = boList[r].Currency3.Tag;

                // Currency4 is the last currency-shaped field, with the same fourteen assignments.
                ReturnValue[r].Currency4.DecimalPlaces = boList[r].Currency4.DecimalPlaces;
                ReturnValue[r].Currency4.MaximumValue = boList[r].Currency4.MaximumValue;
                ReturnValue[r].Currency4.MinimumValue = boList[r].Currency4.MinimumValue;
                ReturnValue[r].Currency4.Value = boList[r].Currency4.Value;
                ReturnValue[r].Currency4.Key = boList[r].Currency4.Key;
                ReturnValue[r].Currency4.OptionListDefined = boList[r].Currency4.OptionListDefined;
                ReturnValue[r].Currency4.OptionListExclusive = boList[r].Currency4.OptionListExclusive;
                ReturnValue[r].Currency4.Mandatory = boList[r].Currency4.Mandatory;
                ReturnValue[r].Currency4.OptionListId = boList[r].Currency4.OptionListId;
                ReturnValue[r].Currency4.ResourceId = boList[r].Currency4.ResourceId;
                ReturnValue[r].Currency4.Modifiable = boList[r].Currency4.Modifiable;
                ReturnValue[r].Currency4.FieldLabel = boList[r].Currency4.FieldLabel;
                ReturnValue[r].Currency4.FieldName = boList[r].Currency4.FieldName;
                ReturnValue[r].Currency4.Tag = boList[r].Currency4.Tag;

                // ModifiedBy returns to the text shape, with fifteen assignments like Creator and
                // Owner.
                ReturnValue[r].ModifiedBy.MustBeUserOrGroupKey = boList[r].ModifiedBy.MustBeUserOrGroupKey;
                ReturnValue[r].ModifiedBy.MustBeUserKey = boList[r].ModifiedBy.MustBeUserKey;
                ReturnValue[r].ModifiedBy.MaximumCharacters = boList[r].ModifiedBy.MaximumCharacters;
                ReturnValue[r].ModifiedBy.MinimumCharacters = boList[r].ModifiedBy.MinimumCharacters;
                ReturnValue[r].ModifiedBy.Value = boList[r].ModifiedBy.Value;
                ReturnValue[r].ModifiedBy.Key = boList[r].ModifiedBy.Key;
                ReturnValue[r].ModifiedBy.OptionListDefined = boList[r].ModifiedBy.OptionListDefined;
                ReturnValue[r].ModifiedBy.OptionListExclusive = boList[r].ModifiedBy.OptionListExclusive;
                ReturnValue[r].ModifiedBy.Mandatory = boList[r].ModifiedBy.Mandatory;
                ReturnValue[r].ModifiedBy.OptionListId = boList[r].ModifiedBy.OptionListId;
                ReturnValue[r].ModifiedBy.ResourceId = boList[r].ModifiedBy.ResourceId;
                ReturnValue[r].ModifiedBy.Modifiable = boList[r].ModifiedBy.Modifiable;
                ReturnValue[r].ModifiedBy.FieldLabel = boList[r].ModifiedBy.FieldLabel;
                ReturnValue[r].ModifiedBy.FieldName = boList[r].ModifiedBy.FieldName;
                ReturnValue[r].ModifiedBy.Tag = boList[r].ModifiedBy.Tag;

                // LastModifyDate is the sixth and last date-shaped field, after CreationDate and
                // Date1 to Date4, with the same fifteen assignments.
                ReturnValue[r].LastModifyDate.NullPossible = boList[r].LastModifyDate.NullPossible;
                ReturnValue[r].LastModifyDate.TimeValue = boList[r].LastModifyDate.TimeValue;
                ReturnValue[r].LastModifyDate.DateValue = boList[r].LastModifyDate.DateValue;
                ReturnValue[r].LastModifyDate.Value = boList[r].LastModifyDate.Value;
                // The static pattern is applied here as well, so all six date fields of a record
                // carry the same pattern.
                ReturnValue[r].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[r].LastModifyDate.Key = boList[r].LastModifyDate.Key;
                ReturnValue[r].LastModifyDate.OptionListDefined = boList[r].LastModifyDate.OptionListDefined;
                ReturnValue[r].LastModifyDate.OptionListExclusive = boList[r].LastModifyDate.OptionListExclusive;
                ReturnValue[r].LastModifyDate.Mandatory = boList[r].LastModifyDate.Mandatory;
                ReturnValue[r].LastModifyDate.OptionListId = boList[r].LastModifyDate.OptionListId;
                ReturnValue[r].LastModifyDate.ResourceId = boList[r].LastModifyDate.ResourceId;
                ReturnValue[r].LastModifyDate.Modifiable = boList[r].LastModifyDate.Modifiable;
                ReturnValue[r].LastModifyDate.FieldLabel = boList[r].LastModifyDate.FieldLabel;
                ReturnValue[r].LastModifyDate.FieldName = boList[r].LastModifyDate.FieldName;
                ReturnValue[r].LastModifyDate.Tag = boList[r].LastModifyDate.Tag;

                // The record-level Key is set last and is separate from each field's own Key.
                // After this line the entry holds all 31 field blocks plus this Key, and the loop
                // moves on to the next index.
                ReturnValue[r].Key = boList[r].Key;
            }
        }
        catch (MxException exc)
        {
            // Only MxException reaches this handler; other exception types leave the method
            // uncaught, and under ASMX they reach the client as a SOAP fault instead. If the
            // exception came from inside the loop, ReturnValue already refers to the new array.
            // Earlier entries are then complete, the failing one may be partly filled, and later
            // ones are null.
            bRet = false;
            // A fresh ErrorMessage replaces the null assigned at the start, so a non-null errMsg
            // always goes with a false result.
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's ErrorDetail and ErrorMessage
            // properties, so the caller receives both texts as separate fields.
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        // Returns true on success, including an empty result, or false after an MxException. On
        // both paths errMsg is null exactly when this value is true.
        return bRet;
    }
    #endregion
}
