using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Adds one custom child record under the parent given by sParentKey and hands the saved record
    /// back through pCustomChild. Because the record is passed by ref, its fields travel in both
    /// directions. On the way in, only the editable values are read from it. On the way out, every
    /// field's value and metadata is written back to it, so the caller sees what was actually
    /// stored, not what it sent. The return value is true unless the data library throws an
    /// MxException. In that case the result is false and errMsg carries the library's message and
    /// detail. Any other exception is not caught here. It leaves the method and reaches the caller
    /// as a SOAP fault, with no ErrorMessage set. A null pCustomChild, or a null field object
    /// inside it, ends that way as well, because the copy code reads members of those objects.
    /// </summary>
    [WebMethod]
    public bool CustomAccessInsert(string sLoginString, ref CustomChild pCustomChild, string sParentKey, out ErrorMessage errMsg)
    {
        // This starts as true and only the MxException handler clears it. That means a run that
        // reaches the end of the try block reports success whatever the individual copies did.
        bool bSuccess = true;
        // An out parameter must be assigned on every path. Setting it to null here means a
        // successful call always returns a null errMsg, so callers can test errMsg for null as
        // well as checking the boolean.
        errMsg = null;
        try
        {
            // The access object is created per call from the login string. Field rights and the
            // editable flags checked below therefore reflect that login, not a shared identity.
            Valraria.Data.AddressBookMaster pAddressBookMaster = GetAddressBookMaster();
            // The login string is handed straight to the library. An MxException thrown from here,
            // for example on a bad login, is caught below and turned into an error message instead
            // of a fault.
            Valraria.Data.CustomAccess pDataCustomAccess = pAddressBookMaster.CreateCustomAccess(sLoginString);
            // This is switched off before any record is built or read. Under that setting the
            // FieldLabel values copied back to the caller may not be filled in by this call, and
            // callers should not depend on them being present.
            pDataCustomAccess.PopulateFieldLabels = false;
            //objects are created down here to allow for any other initial access logic.
            Valraria.Data.CustomChild pDataCustomChild = new Valraria.Data.CustomChild(sParentKey);
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.CustomId.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.CustomId.Value != null) && (pCustomChild.CustomId.Value != ""))
                    pDataCustomChild.CustomId.Value = pCustomChild.CustomId.Value;
                // Tag is copied whenever the field is editable, even when Value was skipped as
                // empty. A caller can therefore clear a tag but cannot clear a value through this
                // path. An empty string keeps whatever value the record got when it was built. The
                // same applies to every string field below.
                pDataCustomChild.CustomId.Tag = pCustomChild.CustomId.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.CustomNumber.Modifiable)
            {
                // Numeric fields get no null or empty check. The caller's value always replaces
                // the default when the field is editable, so a caller that leaves a number unset
                // sends its own default, not the record's.
                pDataCustomChild.CustomNumber.Value = pCustomChild.CustomNumber.Value;
                // This follows the same rule as every other editable field. When Modifiable is
                // false, both the value and the tag from the caller are ignored without any error
                // being raised.
                pDataCustomChild.CustomNumber.Tag = pCustomChild.CustomNumber.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.ParentKey.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.ParentKey.Value != null) && (pCustomChild.ParentKey.Value != ""))
                    pDataCustomChild.ParentKey.Value = pCustomChild.ParentKey.Value;
                // ParentKey has already been set from sParentKey in the constructor. A non-empty
                // ParentKey inside pCustomChild overrides that argument when the field is
                // editable. An empty one leaves the argument's key in place.
                pDataCustomChild.ParentKey.Tag = pCustomChild.ParentKey.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Creator.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Creator.Value != null) && (pCustomChild.Creator.Value != ""))
                    pDataCustomChild.Creator.Value = pCustomChild.Creator.Value;
                // Creator is only taken from the caller when the library marks it editable.
                // Otherwise the value the library assigned when the record was built stands, and
                // it is reported back after the insert.
                pDataCustomChild.Creator.Tag = pCustomChild.Creator.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.CreationDate.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.CreationDate.TimeValue != null) && (pCustomChild.CreationDate.TimeValue != ""))
                    pDataCustomChild.CreationDate.TimeValue = pCustomChild.CreationDate.TimeValue;
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.CreationDate.DateValue != null) && (pCustomChild.CreationDate.DateValue != ""))
                    pDataCustomChild.CreationDate.DateValue = pCustomChild.CreationDate.DateValue;
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.CreationDate.Value != null) && (pCustomChild.CreationDate.Value != ""))
                    pDataCustomChild.CreationDate.Value = pCustomChild.CreationDate.Value;
                // The three date parts are applied in this order: time, then date, then the
                // combined Value. When a caller sends all three, Value is assigned last. Any
                // effect the earlier parts had on the field can therefore be replaced by it. Keep
                // this order if the block is changed, so callers see the same result as before.
                pDataCustomChild.CreationDate.Tag = pCustomChild.CreationDate.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Owner.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Owner.Value != null) && (pCustomChild.Owner.Value != ""))
                    pDataCustomChild.Owner.Value = pCustomChild.Owner.Value;
                // Owner follows the same rule: a non-empty caller value is applied only when the
                // field is editable. An empty value keeps the record's own default.
                pDataCustomChild.Owner.Tag = pCustomChild.Owner.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.ReadAccess.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.ReadAccess.Value != null) && (pCustomChild.ReadAccess.Value != ""))
                    pDataCustomChild.ReadAccess.Value = pCustomChild.ReadAccess.Value;
                // ReadAccess follows the same rule. A blank value from the caller never clears the
                // access that the record starts with.
                pDataCustomChild.ReadAccess.Tag = pCustomChild.ReadAccess.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.ApplicationId.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.ApplicationId.Value != null) && (pCustomChild.ApplicationId.Value != ""))
                    pDataCustomChild.ApplicationId.Value = pCustomChild.ApplicationId.Value;
                // ApplicationId follows the same rule. A blank value keeps the value the record
                // had when it was built.
                pDataCustomChild.ApplicationId.Tag = pCustomChild.ApplicationId.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Name.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Name.Value != null) && (pCustomChild.Name.Value != ""))
                    pDataCustomChild.Name.Value = pCustomChild.Name.Value;
                // Name follows the same rule. A blank name from the caller does not overwrite the
                // record's own default.
                pDataCustomChild.Name.Tag = pCustomChild.Name.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Description.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Description.Value != null) && (pCustomChild.Description.Value != ""))
                    pDataCustomChild.Description.Value = pCustomChild.Description.Value;
                // Description follows the same rule. A blank description keeps the record's
                // default.
                pDataCustomChild.Description.Tag = pCustomChild.Description.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Text1.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Text1.Value != null) && (pCustomChild.Text1.Value != ""))
                    pDataCustomChild.Text1.Value = pCustomChild.Text1.Value;
                // Text fields 1 to 4 share the same rule. Only non-empty values replace the
                // defaults, and the tag is always copied when the field is editable.
                pDataCustomChild.Text1.Tag = pCustomChild.Text1.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Text2.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Text2.Value != null) && (pCustomChild.Text2.Value != ""))
                    pDataCustomChild.Text2.Value = pCustomChild.Text2.Value;
                // This uses the same non-empty rule as Text1.
                pDataCustomChild.Text2.Tag = pCustomChild.Text2.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Text3.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Text3.Value != null) && (pCustomChild.Text3.Value != ""))
                    pDataCustomChild.Text3.Value = pCustomChild.Text3.Value;
                // This uses the same non-empty rule as Text1.
                pDataCustomChild.Text3.Tag = pCustomChild.Text3.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Text4.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Text4.Value != null) && (pCustomChild.Text4.Value != ""))
                    pDataCustomChild.Text4.Value = pCustomChild.Text4.Value;
                // This uses the same non-empty rule as Text1.
                pDataCustomChild.Text4.Tag = pCustomChild.Text4.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Number1.Modifiable)
            {
                // As with CustomNumber, this is an unconditional copy when the field is editable.
                // The caller's value is used as sent, including a zero.
                pDataCustomChild.Number1.Value = pCustomChild.Number1.Value;
                // The tag is copied together with the value under the same editable check.
                pDataCustomChild.Number1.Tag = pCustomChild.Number1.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Number2.Modifiable)
            {
                // This is the same unconditional numeric copy as Number1.
                pDataCustomChild.Number2.Value = pCustomChild.Number2.Value;
                pDataCustomChild.Number2.Tag = pCustomChild.Number2.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Number3.Modifiable)
            {
                // This is the same unconditional numeric copy as Number1.
                pDataCustomChild.Number3.Value = pCustomChild.Number3.Value;
                pDataCustomChild.Number3.Tag = pCustomChild.Number3.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Number4.Modifiable)
            {
                // This is the same unconditional numeric copy as Number1.
                pDataCustomChild.Number4.Value = pCustomChild.Number4.Value;
                pDataCustomChild.Number4.Tag = pCustomChild.Number4.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Number5.Modifiable)
            {
                // This is the same unconditional numeric copy as Number1.
                pDataCustomChild.Number5.Value = pCustomChild.Number5.Value;
                pDataCustomChild.Number5.Tag = pCustomChild.Number5.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Number6.Modifiable)
            {
                // This is the same unconditional numeric copy as Number1.
                pDataCustomChild.Number6.Value = pCustomChild.Number6.Value;
                pDataCustomChild.Number6.Tag = pCustomChild.Number6.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Number7.Modifiable)
            {
                // This is the same unconditional numeric copy as Number1.
                pDataCustomChild.Number7.Value = pCustomChild.Number7.Value;
                pDataCustomChild.Number7.Tag = pCustomChild.Number7.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Number8.Modifiable)
            {
                // This is the same unconditional numeric copy as Number1.
                pDataCustomChild.Number8.Value = pCustomChild.Number8.Value;
                pDataCustomChild.Number8.Tag = pCustomChild.Number8.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Date1.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Date1.TimeValue != null) && (pCustomChild.Date1.TimeValue != ""))
                    pDataCustomChild.Date1.TimeValue = pCustomChild.Date1.TimeValue;
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Date1.DateValue != null) && (pCustomChild.Date1.DateValue != ""))
                    pDataCustomChild.Date1.DateValue = pCustomChild.Date1.DateValue;
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Date1.Value != null) && (pCustomChild.Date1.Value != ""))
                    pDataCustomChild.Date1.Value = pCustomChild.Date1.Value;
                // The date parts use the same time, date, then Value order as CreationDate. Each
                // part is skipped on its own when it is blank, so a caller may send just one of
                // them.
                pDataCustomChild.Date1.Tag = pCustomChild.Date1.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Date2.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Date2.TimeValue != null) && (pCustomChild.Date2.TimeValue != ""))
                    pDataCustomChild.Date2.TimeValue = pCustomChild.Date2.TimeValue;
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Date2.DateValue != null) && (pCustomChild.Date2.DateValue != ""))
                    pDataCustomChild.Date2.DateValue = pCustomChild.Date2.DateValue;
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Date2.Value != null) && (pCustomChild.Date2.Value != ""))
                    pDataCustomChild.Date2.Value = pCustomChild.Date2.Value;
                // This uses the same per-part order and blank handling as Date1.
                pDataCustomChild.Date2.Tag = pCustomChild.Date2.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Date3.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Date3.TimeValue != null) && (pCustomChild.Date3.TimeValue != ""))
                    pDataCustomChild.Date3.TimeValue = pCustomChild.Date3.TimeValue;
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Date3.DateValue != null) && (pCustomChild.Date3.DateValue != ""))
                    pDataCustomChild.Date3.DateValue = pCustomChild.Date3.DateValue;
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Date3.Value != null) && (pCustomChild.Date3.Value != ""))
                    pDataCustomChild.Date3.Value = pCustomChild.Date3.Value;
                // This uses the same per-part order and blank handling as Date1.
                pDataCustomChild.Date3.Tag = pCustomChild.Date3.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Date4.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Date4.TimeValue != null) && (pCustomChild.Date4.TimeValue != ""))
                    pDataCustomChild.Date4.TimeValue = pCustomChild.Date4.TimeValue;
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Date4.DateValue != null) && (pCustomChild.Date4.DateValue != ""))
                    pDataCustomChild.Date4.DateValue = pCustomChild.Date4.DateValue;
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.Date4.Value != null) && (pCustomChild.Date4.Value != ""))
                    pDataCustomChild.Date4.Value = pCustomChild.Date4.Value;
                // This uses the same per-part order and blank handling as Date1.
                pDataCustomChild.Date4.Tag = pCustomChild.Date4.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Currency1.Modifiable)
            {
                // Currency values are copied without an empty check, as the numeric fields are. An
                // editable currency field always takes the caller's value.
                pDataCustomChild.Currency1.Value = pCustomChild.Currency1.Value;
                pDataCustomChild.Currency1.Tag = pCustomChild.Currency1.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Currency2.Modifiable)
            {
                // This is the same unconditional copy as Currency1.
                pDataCustomChild.Currency2.Value = pCustomChild.Currency2.Value;
                pDataCustomChild.Currency2.Tag = pCustomChild.Currency2.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Currency3.Modifiable)
            {
                // This is the same unconditional copy as Currency1.
                pDataCustomChild.Currency3.Value = pCustomChild.Currency3.Value;
                pDataCustomChild.Currency3.Tag = pCustomChild.Currency3.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.Currency4.Modifiable)
            {
                // This is the same unconditional copy as Currency1.
                pDataCustomChild.Currency4.Value = pCustomChild.Currency4.Value;
                pDataCustomChild.Currency4.Tag = pCustomChild.Currency4.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.ModifiedBy.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.ModifiedBy.Value != null) && (pCustomChild.ModifiedBy.Value != ""))
                    pDataCustomChild.ModifiedBy.Value = pCustomChild.ModifiedBy.Value;
                // ModifiedBy is taken from the caller only when it is editable and non-empty.
                // Otherwise the library's own value is kept and later reported back.
                pDataCustomChild.ModifiedBy.Tag = pCustomChild.ModifiedBy.Tag;
            }
            //since modifiable could(??) be set to false after instantiation
            if (pDataCustomChild.LastModifyDate.Modifiable)
            {
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.LastModifyDate.TimeValue != null) && (pCustomChild.LastModifyDate.TimeValue != ""))
                    pDataCustomChild.LastModifyDate.TimeValue = pCustomChild.LastModifyDate.TimeValue;
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.LastModifyDate.DateValue != null) && (pCustomChild.LastModifyDate.DateValue != ""))
                    pDataCustomChild.LastModifyDate.DateValue = pCustomChild.LastModifyDate.DateValue;
                //sometimes we are sent an empty object back from the calling application like VB/ASP.  When this happens we
                // should still be able to instantiate and continue as normal.
                if ((pCustomChild.LastModifyDate.Value != null) && (pCustomChild.LastModifyDate.Value != ""))
                    pDataCustomChild.LastModifyDate.Value = pCustomChild.LastModifyDate.Value;
                // This uses the same date-part order and blank handling as CreationDate.
                pDataCustomChild.LastModifyDate.Tag = pCustomChild.LastModifyDate.Tag;
            }
            // The insert must happen before the copy-back below. Keys and any values set by the
            // library during the save only exist on the record after this call. If Insert throws,
            // none of the copy-back runs, and the caller's object returns as it was sent.
            pDataCustomAccess.Insert(pDataCustomChild);

            // From here on, the saved record overwrites what the caller sent, field by field,
            // including fields that were not editable. The response therefore shows the stored
            // state along with each field's rules: limits, option lists, whether it is mandatory
            // and whether it is editable. The caller can use these for its next edit.
            pCustomChild.CustomId.Modifiable = pDataCustomChild.CustomId.Modifiable;
            // The user and group key flags only exist on the string-type fields. Number, date and
            // currency fields further down copy their own limits instead.
            pCustomChild.CustomId.MustBeUserOrGroupKey = pDataCustomChild.CustomId.MustBeUserOrGroupKey;
            pCustomChild.CustomId.MustBeUserKey = pDataCustomChild.CustomId.MustBeUserKey;
            pCustomChild.CustomId.MaximumCharacters = pDataCustomChild.CustomId.MaximumCharacters;
            pCustomChild.CustomId.MinimumCharacters = pDataCustomChild.CustomId.MinimumCharacters;
            // If a value was skipped as blank on input, this line returns the value the library
            // actually holds, not the empty string the caller sent.
            pCustomChild.CustomId.Value = pDataCustomChild.CustomId.Value;
            pCustomChild.CustomId.Key = pDataCustomChild.CustomId.Key;
            pCustomChild.CustomId.OptionListDefined = pDataCustomChild.CustomId.OptionListDefined;
            pCustomChild.CustomId.OptionListExclusive = pDataCustomChild.CustomId.OptionListExclusive;
            pCustomChild.CustomId.Mandatory = pDataCustomChild.CustomId.Mandatory;
            pCustomChild.CustomId.OptionListId = pDataCustomChild.CustomId.OptionListId;
            pCustomChild.CustomId.ResourceId = pDataCustomChild.CustomId.ResourceId;
            pCustomChild.CustomId.FieldLabel = pDataCustomChild.CustomId.FieldLabel;
            pCustomChild.CustomId.FieldName = pDataCustomChild.CustomId.FieldName;
            // The tag is echoed back after the save, so a caller can match the response to its own
            // request data.
            pCustomChild.CustomId.Tag = pDataCustomChild.CustomId.Tag;

            // CustomNumber copies a minimum and maximum value instead of character limits, which
            // suits its numeric type.
            pCustomChild.CustomNumber.Modifiable = pDataCustomChild.CustomNumber.Modifiable;
            pCustomChild.CustomNumber.Value = pDataCustomChild.CustomNumber.Value;
            pCustomChild.CustomNumber.MaximumValue = pDataCustomChild.CustomNumber.MaximumValue;
            pCustomChild.CustomNumber.MinimumValue = pDataCustomChild.CustomNumber.MinimumValue;
            pCustomChild.CustomNumber.Key = pDataCustomChild.CustomNumber.Key;
            pCustomChild.CustomNumber.OptionListDefined = pDataCustomChild.CustomNumber.OptionListDefined;
            pCustomChild.CustomNumber.OptionListExclusive = pDataCustomChild.CustomNumber.OptionListExclusive;
            pCustomChild.CustomNumber.Mandatory = pDataCustomChild.CustomNumber.Mandatory;
            pCustomChild.CustomNumber.OptionListId = pDataCustomChild.CustomNumber.OptionListId;
            pCustomChild.CustomNumber.ResourceId = pDataCustomChild.CustomNumber.ResourceId;
            pCustomChild.CustomNumber.FieldLabel = pDataCustomChild.CustomNumber.FieldLabel;
            pCustomChild.CustomNumber.FieldName = pDataCustomChild.CustomNumber.FieldName;
            pCustomChild.CustomNumber.Tag = pDataCustomChild.CustomNumber.Tag;

            // ParentKey is reported back as stored. This shows whether sParentKey or the caller's
            // own ParentKey value took effect.
            pCustomChild.ParentKey.Modifiable = pDataCustomChild.ParentKey.Modifiable;
            pCustomChild.ParentKey.MustBeUserOrGroupKey = pDataCustomChild.ParentKey.MustBeUserOrGroupKey;
            pCustomChild.ParentKey.MustBeUserKey = pDataCustomChild.ParentKey.MustBeUserKey;
            pCustomChild.ParentKey.MaximumCharacters = pDataCustomChild.ParentKey.MaximumCharacters;
            pCustomChild.ParentKey.MinimumCharacters = pDataCustomChild.ParentKey.MinimumCharacters;
            pCustomChild.ParentKey.Value = pDataCustomChild.ParentKey.Value;
            pCustomChild.ParentKey.Key = pDataCustomChild.ParentKey.Key;
            pCustomChild.ParentKey.OptionListDefined = pDataCustomChild.ParentKey.OptionListDefined;
            pCustomChild.ParentKey.OptionListExclusive = pDataCustomChild.ParentKey.OptionListExclusive;
            pCustomChild.ParentKey.Mandatory = pDataCustomChild.ParentKey.Mandatory;
            pCustomChild.ParentKey.OptionListId = pDataCustomChild.ParentKey.OptionListId;
            pCustomChild.ParentKey.ResourceId = pDataCustomChild.ParentKey.ResourceId;
            pCustomChild.ParentKey.FieldLabel = pDataCustomChild.ParentKey.FieldLabel;
            pCustomChild.ParentKey.FieldName = pDataCustomChild.ParentKey.FieldName;
            pCustomChild.ParentKey.Tag = pDataCustomChild.ParentKey.Tag;

            pCustomChild.Creator.Modifiable = pDataCustomChild.Creator.Modifiable;
            pCustomChild.Creator.MustBeUserOrGroupKey = pDataCustomChild.Creator.MustBeUserOrGroupKey;
            pCustomChild.Creator.MustBeUserKey = pDataCustomChild.Creator.MustBeUserKey;
            pCustomChild.Creator.MaximumCharacters = pDataCustomChild.Creator.MaximumCharacters;
            pCustomChild.Creator.MinimumCharacters = pDataCustomChild.Creator.MinimumCharacters;
            pCustomChild.Creator.Value = pDataCustomChild.Creator.Value;
            pCustomChild.Creator.Key = pDataCustomChild.Creator.Key;
            pCustomChild.Creator.OptionListDefined = pDataCustomChild.Creator.OptionListDefined;
            pCustomChild.Creator.OptionListExclusive = pDataCustomChild.Creator.OptionListExclusive;
            pCustomChild.Creator.Mandatory = pDataCustomChild.Creator.Mandatory;
            pCustomChild.Creator.OptionListId = pDataCustomChild.Creator.OptionListId;
            pCustomChild.Creator.ResourceId = pDataCustomChild.Creator.ResourceId;
            pCustomChild.Creator.FieldLabel = pDataCustomChild.Creator.FieldLabel;
            pCustomChild.Creator.FieldName = pDataCustomChild.Creator.FieldName;
            pCustomChild.Creator.Tag = pDataCustomChild.Creator.Tag;

            // Date fields copy NullPossible and the three value parts. They have no user key or
            // character limit members.
            pCustomChild.CreationDate.Modifiable = pDataCustomChild.CreationDate.Modifiable;
            pCustomChild.CreationDate.NullPossible = pDataCustomChild.CreationDate.NullPossible;
            pCustomChild.CreationDate.TimeValue = pDataCustomChild.CreationDate.TimeValue;
            pCustomChild.CreationDate.DateValue = pDataCustomChild.CreationDate.DateValue;
            pCustomChild.CreationDate.Value = pDataCustomChild.CreationDate.Value;
            // The pattern comes from a static member of the library, not from this record. Every
            // date field in the response therefore carries the same pattern string.
            pCustomChild.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.CreationDate.Key = pDataCustomChild.CreationDate.Key;
            pCustomChild.CreationDate.OptionListDefined = pDataCustomChild.CreationDate.OptionListDefined;
            pCustomChild.CreationDate.OptionListExclusive = pDataCustomChild.CreationDate.OptionListExclusive;
            pCustomChild.CreationDate.Mandatory = pDataCustomChild.CreationDate.Mandatory;
            pCustomChild.CreationDate.OptionListId = pDataCustomChild.CreationDate.OptionListId;
            pCustomChild.CreationDate.ResourceId = pDataCustomChild.CreationDate.ResourceId;
            pCustomChild.CreationDate.FieldLabel = pDataCustomChild.CreationDate.FieldLabel;
            pCustomChild.CreationDate.FieldName = pDataCustomChild.CreationDate.FieldName;
            pCustomChild.CreationDate.Tag = pDataCustomChild.CreationDate.Tag;

            // Owner is returned with its key rules so the caller can tell what kind of key the
            // field accepts.
            pCustomChild.Owner.Modifiable = pDataCustomChild.Owner.Modifiable;
            pCustomChild.Owner.MustBeUserOrGroupKey = pDataCustomChild.Owner.MustBeUserOrGroupKey;
            pCustomChild.Owner.MustBeUserKey = pDataCustomChild.Owner.MustBeUserKey;
            pCustomChild.Owner.MaximumCharacters = pDataCustomChild.Owner.MaximumCharacters;
            pCustomChild.Owner.MinimumCharacters = pDataCustomChild.Owner.MinimumCharacters;
            pCustomChild.Owner.Value = pDataCustomChild.Owner.Value;
            pCustomChild.Owner.Key = pDataCustomChild.Owner.Key;
            pCustomChild.Owner.OptionListDefined = pDataCustomChild.Owner.OptionListDefined;
            pCustomChild.Owner.OptionListExclusive = pDataCustomChild.Owner.OptionListExclusive;
            pCustomChild.Owner.Mandatory = pDataCustomChild.Owner.Mandatory;
            pCustomChild.Owner.OptionListId = pDataCustomChild.Owner.OptionListId;
            pCustomChild.Owner.ResourceId = pDataCustomChild.Owner.ResourceId;
            pCustomChild.Owner.FieldLabel = pDataCustomChild.Owner.FieldLabel;
            pCustomChild.Owner.FieldName = pDataCustomChild.Owner.FieldName;
            pCustomChild.Owner.Tag = pDataCustomChild.Owner.Tag;

            pCustomChild.ReadAccess.Modifiable = pDataCustomChild.ReadAccess.Modifiable;
            pCustomChild.ReadAccess.MustBeUserOrGroupKey = pDataCustomChild.ReadAccess.MustBeUserOrGroupKey;
            pCustomChild.ReadAccess.MustBeUserKey = pDataCustomChild.ReadAccess.MustBeUserKey;
            pCustomChild.ReadAccess.MaximumCharacters = pDataCustomChild.ReadAccess.MaximumCharacters;
            pCustomChild.ReadAccess.MinimumCharacters = pDataCustomChild.ReadAccess.MinimumCharacters;
            pCustomChild.ReadAccess.Value = pDataCustomChild.ReadAccess.Value;
            pCustomChild.ReadAccess.Key = pDataCustomChild.ReadAccess.Key;
            pCustomChild.ReadAccess.OptionListDefined = pDataCustomChild.ReadAccess.OptionListDefined;
            pCustomChild.ReadAccess.OptionListExclusive = pDataCustomChild.ReadAccess.OptionListExclusive;
            pCustomChild.ReadAccess.Mandatory = pDataCustomChild.ReadAccess.Mandatory;
            pCustomChild.ReadAccess.OptionListId = pDataCustomChild.ReadAccess.OptionListId;
            pCustomChild.ReadAccess.ResourceId = pDataCustomChild.ReadAccess.ResourceId;
            pCustomChild.ReadAccess.FieldLabel = pDataCustomChild.ReadAccess.FieldLabel;
            pCustomChild.ReadAccess.FieldName = pDataCustomChild.ReadAccess.FieldName;
            pCustomChild.ReadAccess.Tag = pDataCustomChild.ReadAccess.Tag;

            pCustomChild.ApplicationId.Modifiable = pDataCustomChild.ApplicationId.Modifiable;
            pCustomChild.ApplicationId.MustBeUserOrGroupKey = pDataCustomChild.ApplicationId.MustBeUserOrGroupKey;
            pCustomChild.ApplicationId.MustBeUserKey = pDataCustomChild.ApplicationId.MustBeUserKey;
            pCustomChild.ApplicationId.MaximumCharacters = pDataCustomChild.ApplicationId.MaximumCharacters;
            pCustomChild.ApplicationId.MinimumCharacters = pDataCustomChild.ApplicationId.MinimumCharacters;
            pCustomChild.ApplicationId.Value = pDataCustomChild.ApplicationId.Value;
            pCustomChild.ApplicationId.Key = pDataCustomChild.ApplicationId.Key;
            pCustomChild.ApplicationId.OptionListDefined = pDataCustomChild.ApplicationId.OptionListDefined;
            pCustomChild.ApplicationId.OptionListExclusive = pDataCustomChild.ApplicationId.OptionListExclusive;
            pCustomChild.ApplicationId.Mandatory = pDataCustomChild.ApplicationId.Mandatory;
            pCustomChild.ApplicationId.OptionListId = pDataCustomChild.ApplicationId.OptionListId;
            pCustomChild.ApplicationId.ResourceId = pDataCustomChild.ApplicationId.ResourceId;
            pCustomChild.ApplicationId.FieldLabel = pDataCustomChild.ApplicationId.FieldLabel;
            pCustomChild.ApplicationId.FieldName = pDataCustomChild.ApplicationId.FieldName;
            pCustomChild.ApplicationId.Tag = pDataCustomChild.ApplicationId.Tag;

            pCustomChild.Name.Modifiable = pDataCustomChild.Name.Modifiable;
            pCustomChild.Name.MustBeUserOrGroupKey = pDataCustomChild.Name.MustBeUserOrGroupKey;
            pCustomChild.Name.MustBeUserKey = pDataCustomChild.Name.MustBeUserKey;
            pCustomChild.Name.MaximumCharacters = pDataCustomChild.Name.MaximumCharacters;
            pCustomChild.Name.MinimumCharacters = pDataCustomChild.Name.MinimumCharacters;
            pCustomChild.Name.Value = pDataCustomChild.Name.Value;
            pCustomChild.Name.Key = pDataCustomChild.Name.Key;
            pCustomChild.Name.OptionListDefined = pDataCustomChild.Name.OptionListDefined;
            pCustomChild.Name.OptionListExclusive = pDataCustomChild.Name.OptionListExclusive;
            pCustomChild.Name.Mandatory = pDataCustomChild.Name.Mandatory;
            pCustomChild.Name.OptionListId = pDataCustomChild.Name.OptionListId;
            pCustomChild.Name.ResourceId = pDataCustomChild.Name.ResourceId;
            pCustomChild.Name.FieldLabel = pDataCustomChild.Name.FieldLabel;
            pCustomChild.Name.FieldName = pDataCustomChild.Name.FieldName;
            pCustomChild.Name.Tag = pDataCustomChild.Name.Tag;

            pCustomChild.Description.Modifiable = pDataCustomChild.Description.Modifiable;
            pCustomChild.Description.MustBeUserOrGroupKey = pDataCustomChild.Description.MustBeUserOrGroupKey;
            pCustomChild.Description.MustBeUserKey = pDataCustomChild.Description.MustBeUserKey;
            pCustomChild.Description.MaximumCharacters = pDataCustomChild.Description.MaximumCharacters;
            pCustomChild.Description.MinimumCharacters = pDataCustomChild.Description.MinimumCharacters;
            pCustomChild.Description.Value = pDataCustomChild.Description.Value;
            pCustomChild.Description.Key = pDataCustomChild.Description.Key;
            pCustomChild.Description.OptionListDefined = pDataCustomChild.Description.OptionListDefined;
            pCustomChild.Description.OptionListExclusive = pDataCustomChild.Description.OptionListExclusive;
            pCustomChild.Description.Mandatory = pDataCustomChild.Description.Mandatory;
            pCustomChild.Description.OptionListId = pDataCustomChild.Description.OptionListId;
            pCustomChild.Description.ResourceId = pDataCustomChild.Description.ResourceId;
            pCustomChild.Description.FieldLabel = pDataCustomChild.Description.FieldLabel;
            pCustomChild.Description.FieldName = pDataCustomChild.Description.FieldName;
            pCustomChild.Description.Tag = pDataCustomChild.Description.Tag;

            pCustomChild.Text1.Modifiable = pDataCustomChild.Text1.Modifiable;
            pCustomChild.Text1.MustBeUserOrGroupKey = pDataCustomChild.Text1.MustBeUserOrGroupKey;
            pCustomChild.Text1.MustBeUserKey = pDataCustomChild.Text1.MustBeUserKey;
            pCustomChild.Text1.MaximumCharacters = pDataCustomChild.Text1.MaximumCharacters;
            pCustomChild.Text1.MinimumCharacters = pDataCustomChild.Text1.MinimumCharacters;
            pCustomChild.Text1.Value = pDataCustomChild.Text1.Value;
            pCustomChild.Text1.Key = pDataCustomChild.Text1.Key;
            pCustomChild.Text1.OptionListDefined = pDataCustomChild.Text1.OptionListDefined;
            pCustomChild.Text1.OptionListExclusive = pDataCustomChild.Text1.OptionListExclusive;
            pCustomChild.Text1.Mandatory = pDataCustomChild.Text1.Mandatory;
            pCustomChild.Text1.OptionListId = pDataCustomChild.Text1.OptionListId;
            pCustomChild.Text1.ResourceId = pDataCustomChild.Text1.ResourceId;
            pCustomChild.Text1.FieldLabel = pDataCustomChild.Text1.FieldLabel;
            pCustomChild.Text1.FieldName = pDataCustomChild.Text1.FieldName;
            pCustomChild.Text1.Tag = pDataCustomChild.Text1.Tag;

            pCustomChild.Text2.Modifiable = pDataCustomChild.Text2.Modifiable;
            pCustomChild.Text2.MustBeUserOrGroupKey = pDataCustomChild.Text2.MustBeUserOrGroupKey;
            pCustomChild.Text2.MustBeUserKey = pDataCustomChild.Text2.MustBeUserKey;
            pCustomChild.Text2.MaximumCharacters = pDataCustomChild.Text2.MaximumCharacters;
            pCustomChild.Text2.MinimumCharacters = pDataCustomChild.Text2.MinimumCharacters;
            pCustomChild.Text2.Value = pDataCustomChild.Text2.Value;
            pCustomChild.Text2.Key = pDataCustomChild.Text2.Key;
            pCustomChild.Text2.OptionListDefined = pDataCustomChild.Text2.OptionListDefined;
            pCustomChild.Text2.OptionListExclusive = pDataCustomChild.Text2.OptionListExclusive;
            pCustomChild.Text2.Mandatory = pDataCustomChild.Text2.Mandatory;
            pCustomChild.Text2.OptionListId = pDataCustomChild.Text2.OptionListId;
            pCustomChild.Text2.ResourceId = pDataCustomChild.Text2.ResourceId;
            pCustomChild.Text2.FieldLabel = pDataCustomChild.Text2.FieldLabel;
            pCustomChild.Text2.FieldName = pDataCustomChild.Text2.FieldName;
            pCustomChild.Text2.Tag = pDataCustomChild.Text2.Tag;

            pCustomChild.Text3.Modifiable = pDataCustomChild.Text3.Modifiable;
            pCustomChild.Text3.MustBeUserOrGroupKey = pDataCustomChild.Text3.MustBeUserOrGroupKey;
            pCustomChild.Text3.MustBeUserKey = pDataCustomChild.Text3.MustBeUserKey;
            pCustomChild.Text3.MaximumCharacters = pDataCustomChild.Text3.MaximumCharacters;
            pCustomChild.Text3.MinimumCharacters = pDataCustomChild.Text3.MinimumCharacters;
            pCustomChild.Text3.Value = pDataCustomChild.Text3.Value;
            pCustomChild.Text3.Key = pDataCustomChild.Text3.Key;
            pCustomChild.Text3.OptionListDefined = pDataCustomChild.Text3.OptionListDefined;
            pCustomChild.Text3.OptionListExclusive = pDataCustomChild.Text3.OptionListExclusive;
            pCustomChild.Text3.Mandatory = pDataCustomChild.Text3.Mandatory;
            pCustomChild.Text3.OptionListId = pDataCustomChild.Text3.OptionListId;
            pCustomChild.Text3.ResourceId = pDataCustomChild.Text3.ResourceId;
            pCustomChild.Text3.FieldLabel = pDataCustomChild.Text3.FieldLabel;
            pCustomChild.Text3.FieldName = pDataCustomChild.Text3.FieldName;
            pCustomChild.Text3.Tag = pDataCustomChild.Text3.Tag;

            pCustomChild.Text4.Modifiable = pDataCustomChild.Text4.Modifiable;
            pCustomChild.Text4.MustBeUserOrGroupKey = pDataCustomChild.Text4.MustBeUserOrGroupKey;
            pCustomChild.Text4.MustBeUserKey = pDataCustomChild.Text4.MustBeUserKey;
            pCustomChild.Text4.MaximumCharacters = pDataCustomChild.Text4.MaximumCharacters;
            pCustomChild.Text4.MinimumCharacters = pDataCustomChild.Text4.MinimumCharacters;
            pCustomChild.Text4.Value = pDataCustomChild.Text4.Value;
            pCustomChild.Text4.Key = pDataCustomChild.Text4.Key;
            pCustomChild.Text4.OptionListDefined = pDataCustomChild.Text4.OptionListDefined;
            pCustomChild.Text4.OptionListExclusive = pDataCustomChild.Text4.OptionListExclusive;
            pCustomChild.Text4.Mandatory = pDataCustomChild.Text4.Mandatory;
            pCustomChild.Text4.OptionListId = pDataCustomChild.Text4.OptionListId;
            pCustomChild.Text4.ResourceId = pDataCustomChild.Text4.ResourceId;
            pCustomChild.Text4.FieldLabel = pDataCustomChild.Text4.FieldLabel;
            pCustomChild.Text4.FieldName = pDataCustomChild.Text4.FieldName;
            pCustomChild.Text4.Tag = pDataCustomChild.Text4.Tag;

            // For Number, Date and Currency fields, the Modifiable flag is copied later in the
            // block than it is for string fields. The order of these plain assignments has no
            // effect on the result.
            pCustomChild.Number1.Value = pDataCustomChild.Number1.Value;
            pCustomChild.Number1.MaximumValue = pDataCustomChild.Number1.MaximumValue;
            pCustomChild.Number1.MinimumValue = pDataCustomChild.Number1.MinimumValue;
            pCustomChild.Number1.Key = pDataCustomChild.Number1.Key;
            pCustomChild.Number1.OptionListDefined = pDataCustomChild.Number1.OptionListDefined;
            pCustomChild.Number1.OptionListExclusive = pDataCustomChild.Number1.OptionListExclusive;
            pCustomChild.Number1.Mandatory = pDataCustomChild.Number1.Mandatory;
            pCustomChild.Number1.OptionListId = pDataCustomChild.Number1.OptionListId;
            pCustomChild.Number1.ResourceId = pDataCustomChild.Number1.ResourceId;
            pCustomChild.Number1.Modifiable = pDataCustomChild.Number1.Modifiable;
            pCustomChild.Number1.FieldLabel = pDataCustomChild.Number1.FieldLabel;
            pCustomChild.Number1.FieldName = pDataCustomChild.Number1.FieldName;
            pCustomChild.Number1.Tag = pDataCustomChild.Number1.Tag;

            pCustomChild.Number2.Value = pDataCustomChild.Number2.Value;
            pCustomChild.Number2.MaximumValue = pDataCustomChild.Number2.MaximumValue;
            pCustomChild.Number2.MinimumValue = pDataCustomChild.Number2.MinimumValue;
            pCustomChild.Number2.Key = pDataCustomChild.Number2.Key;
            pCustomChild.Number2.OptionListDefined = pDataCustomChild.Number2.OptionListDefined;
            pCustomChild.Number2.OptionListExclusive = pDataCustomChild.Number2.OptionListExclusive;
            pCustomChild.Number2.Mandatory = pDataCustomChild.Number2.Mandatory;
            pCustomChild.Number2.OptionListId = pDataCustomChild.Number2.OptionListId;
            pCustomChild.Number2.ResourceId = pDataCustomChild.Number2.ResourceId;
            pCustomChild.Number2.Modifiable = pDataCustomChild.Number2.Modifiable;
            pCustomChild.Number2.FieldLabel = pDataCustomChild.Number2.FieldLabel;
            pCustomChild.Number2.FieldName = pDataCustomChild.Number2.FieldName;
            pCustomChild.Number2.Tag = pDataCustomChild.Number2.Tag;

            pCustomChild.Number3.Value = pDataCustomChild.Number3.Value;
            pCustomChild.Number3.MaximumValue = pDataCustomChild.Number3.MaximumValue;
            pCustomChild.Number3.MinimumValue = pDataCustomChild.Number3.MinimumValue;
            pCustomChild.Number3.Key = pDataCustomChild.Number3.Key;
            pCustomChild.Number3.OptionListDefined = pDataCustomChild.Number3.OptionListDefined;
            pCustomChild.Number3.OptionListExclusive = pDataCustomChild.Number3.OptionListExclusive;
            pCustomChild.Number3.Mandatory = pDataCustomChild.Number3.Mandatory;
            pCustomChild.Number3.OptionListId = pDataCustomChild.Number3.OptionListId;
            pCustomChild.Number3.ResourceId = pDataCustomChild.Number3.ResourceId;
            pCustomChild.Number3.Modifiable = pDataCustomChild.Number3.Modifiable;
            pCustomChild.Number3.FieldLabel = pDataCustomChild.Number3.FieldLabel;
            pCustomChild.Number3.FieldName = pDataCustomChild.Number3.FieldName;
            pCustomChild.Number3.Tag = pDataCustomChild.Number3.Tag;

            pCustomChild.Number4.Value = pDataCustomChild.Number4.Value;
            pCustomChild.Number4.MaximumValue = pDataCustomChild.Number4.MaximumValue;
            pCustomChild.Number4.MinimumValue = pDataCustomChild.Number4.MinimumValue;
            pCustomChild.Number4.Key = pDataCustomChild.Number4.Key;
            pCustomChild.Number4.OptionListDefined = pDataCustomChild.Number4.OptionListDefined;
            pCustomChild.Number4.OptionListExclusive = pDataCustomChild.Number4.OptionListExclusive;
            pCustomChild.Number4.Mandatory = pDataCustomChild.Number4.Mandatory;
            pCustomChild.Number4.OptionListId = pDataCustomChild.Number4.OptionListId;
            pCustomChild.Number4.ResourceId = pDataCustomChild.Number4.ResourceId;
            pCustomChild.Number4.Modifiable = pDataCustomChild.Number4.Modifiable;
            pCustomChild.Number4.FieldLabel = pDataCustomChild.Number4.FieldLabel;
            pCustomChild.Number4.FieldName = pDataCustomChild.Number4.FieldName;
            pCustomChild.Number4.Tag = pDataCustomChild.Number4.Tag;

            pCustomChild.Number5.Value = pDataCustomChild.Number5.Value;
            pCustomChild.Number5.MaximumValue = pDataCustomChild.Number5.MaximumValue;
            pCustomChild.Number5.MinimumValue = pDataCustomChild.Number5.MinimumValue;
            pCustomChild.Number5.Key = pDataCustomChild.Number5.Key;
            pCustomChild.Number5.OptionListDefined = pDataCustomChild.Number5.OptionListDefined;
            pCustomChild.Number5.OptionListExclusive = pDataCustomChild.Number5.OptionListExclusive;
            pCustomChild.Number5.Mandatory = pDataCustomChild.Number5.Mandatory;
            pCustomChild.Number5.OptionListId = pDataCustomChild.Number5.OptionListId;
            pCustomChild.Number5.ResourceId = pDataCustomChild.Number5.ResourceId;
            pCustomChild.Number5.Modifiable = pDataCustomChild.Number5.Modifiable;
            pCustomChild.Number5.FieldLabel = pDataCustomChild.Number5.FieldLabel;
            pCustomChild.Number5.FieldName = pDataCustomChild.Number5.FieldName;
            pCustomChild.Number5.Tag = pDataCustomChild.Number5.Tag;

            pCustomChild.Number6.Value = pDataCustomChild.Number6.Value;
            pCustomChild.Number6.MaximumValue = pDataCustomChild.Number6.MaximumValue;
            pCustomChild.Number6.MinimumValue = pDataCustomChild.Number6.MinimumValue;
            pCustomChild.Number6.Key = pDataCustomChild.Number6.Key;
            pCustomChild.Number6.OptionListDefined = pDataCustomChild.Number6.OptionListDefined;
            pCustomChild.Number6.OptionListExclusive = pDataCustomChild.Number6.OptionListExclusive;
            pCustomChild.Number6.Mandatory = pDataCustomChild.Number6.Mandatory;
            pCustomChild.Number6.OptionListId = pDataCustomChild.Number6.OptionListId;
            pCustomChild.Number6.ResourceId = pDataCustomChild.Number6.ResourceId;
            pCustomChild.Number6.Modifiable = pDataCustomChild.Number6.Modifiable;
            pCustomChild.Number6.FieldLabel = pDataCustomChild.Number6.FieldLabel;
            pCustomChild.Number6.FieldName = pDataCustomChild.Number6.FieldName;
            pCustomChild.Number6.Tag = pDataCustomChild.Number6.Tag;

            pCustomChild.Number7.Value = pDataCustomChild.Number7.Value;
            pCustomChild.Number7.MaximumValue = pDataCustomChild.Number7.MaximumValue;
            pCustomChild.Number7.MinimumValue = pDataCustomChild.Number7.MinimumValue;
            pCustomChild.Number7.Key = pDataCustomChild.Number7.Key;
            pCustomChild.Number7.OptionListDefined = pDataCustomChild.Number7.OptionListDefined;
            pCustomChild.Number7.OptionListExclusive = pDataCustomChild.Number7.OptionListExclusive;
            pCustomChild.Number7.Mandatory = pDataCustomChild.Number7.Mandatory;
            pCustomChild.Number7.OptionListId = pDataCustomChild.Number7.OptionListId;
            pCustomChild.Number7.ResourceId = pDataCustomChild.Number7.ResourceId;
            pCustomChild.Number7.Modifiable = pDataCustomChild.Number7.Modifiable;
            pCustomChild.Number7.FieldLabel = pDataCustomChild.Number7.FieldLabel;
            pCustomChild.Number7.FieldName = pDataCustomChild.Number7.FieldName;
            pCustomChild.Number7.Tag = pDataCustomChild.Number7.Tag;

            pCustomChild.Number8.Value = pDataCustomChild.Number8.Value;
            pCustomChild.Number8.MaximumValue = pDataCustomChild.Number8.MaximumValue;
            pCustomChild.Number8.MinimumValue = pDataCustomChild.Number8.MinimumValue;
            pCustomChild.Number8.Key = pDataCustomChild.Number8.Key;
            pCustomChild.Number8.OptionListDefined = pDataCustomChild.Number8.OptionListDefined;
            pCustomChild.Number8.OptionListExclusive = pDataCustomChild.Number8.OptionListExclusive;
            pCustomChild.Number8.Mandatory = pDataCustomChild.Number8.Mandatory;
            pCustomChild.Number8.OptionListId = pDataCustomChild.Number8.OptionListId;
            pCustomChild.Number8.ResourceId = pDataCustomChild.Number8.ResourceId;
            pCustomChild.Number8.Modifiable = pDataCustomChild.Number8.Modifiable;
            pCustomChild.Number8.FieldLabel = pDataCustomChild.Number8.FieldLabel;
            pCustomChild.Number8.FieldName = pDataCustomChild.Number8.FieldName;
            pCustomChild.Number8.Tag = pDataCustomChild.Number8.Tag;

            // Date1 is returned the same way as CreationDate, with the shared date pattern.
            pCustomChild.Date1.NullPossible = pDataCustomChild.Date1.NullPossible;
            pCustomChild.Date1.TimeValue = pDataCustomChild.Date1.TimeValue;
            pCustomChild.Date1.DateValue = pDataCustomChild.Date1.DateValue;
            pCustomChild.Date1.Value = pDataCustomChild.Date1.Value;
            // This uses the same static pattern as CreationDate.
            pCustomChild.Date1.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date1.Key = pDataCustomChild.Date1.Key;
            pCustomChild.Date1.OptionListDefined = pDataCustomChild.Date1.OptionListDefined;
            pCustomChild.Date1.OptionListExclusive = pDataCustomChild.Date1.OptionListExclusive;
            pCustomChild.Date1.Mandatory = pDataCustomChild.Date1.Mandatory;
            pCustomChild.Date1.OptionListId = pDataCustomChild.Date1.OptionListId;
            pCustomChild.Date1.ResourceId = pDataCustomChild.Date1.ResourceId;
            pCustomChild.Date1.Modifiable = pDataCustomChild.Date1.Modifiable;
            pCustomChild.Date1.FieldLabel = pDataCustomChild.Date1.FieldLabel;
            pCustomChild.Date1.FieldName = pDataCustomChild.Date1.FieldName;
            pCustomChild.Date1.Tag = pDataCustomChild.Date1.Tag;

            pCustomChild.Date2.NullPossible = pDataCustomChild.Date2.NullPossible;
            pCustomChild.Date2.TimeValue = pDataCustomChild.Date2.TimeValue;
            pCustomChild.Date2.DateValue = pDataCustomChild.Date2.DateValue;
            pCustomChild.Date2.Value = pDataCustomChild.Date2.Value;
            // This uses the same static pattern as CreationDate.
            pCustomChild.Date2.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date2.Key = pDataCustomChild.Date2.Key;
            pCustomChild.Date2.OptionListDefined = pDataCustomChild.Date2.OptionListDefined;
            pCustomChild.Date2.OptionListExclusive = pDataCustomChild.Date2.OptionListExclusive;
            pCustomChild.Date2.Mandatory = pDataCustomChild.Date2.Mandatory;
            pCustomChild.Date2.OptionListId = pDataCustomChild.Date2.OptionListId;
            pCustomChild.Date2.ResourceId = pDataCustomChild.Date2.ResourceId;
            pCustomChild.Date2.Modifiable = pDataCustomChild.Date2.Modifiable;
            pCustomChild.Date2.FieldLabel = pDataCustomChild.Date2.FieldLabel;
            pCustomChild.Date2.FieldName = pDataCustomChild.Date2.FieldName;
            pCustomChild.Date2.Tag = pDataCustomChild.Date2.Tag;

            pCustomChild.Date3.NullPossible = pDataCustomChild.Date3.NullPossible;
            pCustomChild.Date3.TimeValue = pDataCustomChild.Date3.TimeValue;
            pCustomChild.Date3.DateValue = pDataCustomChild.Date3.DateValue;
            pCustomChild.Date3.Value = pDataCustomChild.Date3.Value;
            // This uses the same static pattern as CreationDate.
            pCustomChild.Date3.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date3.Key = pDataCustomChild.Date3.Key;
            pCustomChild.Date3.OptionListDefined = pDataCustomChild.Date3.OptionListDefined;
            pCustomChild.Date3.OptionListExclusive = pDataCustomChild.Date3.OptionListExclusive;
            pCustomChild.Date3.Mandatory = pDataCustomChild.Date3.Mandatory;
            pCustomChild.Date3.OptionListId = pDataCustomChild.Date3.OptionListId;
            pCustomChild.Date3.ResourceId = pDataCustomChild.Date3.ResourceId;
            pCustomChild.Date3.Modifiable = pDataCustomChild.Date3.Modifiable;
            pCustomChild.Date3.FieldLabel = pDataCustomChild.Date3.FieldLabel;
            pCustomChild.Date3.FieldName = pDataCustomChild.Date3.FieldName;
            pCustomChild.Date3.Tag = pDataCustomChild.Date3.Tag;

            pCustomChild.Date4.NullPossible = pDataCustomChild.Date4.NullPossible;
            pCustomChild.Date4.TimeValue = pDataCustomChild.Date4.TimeValue;
            pCustomChild.Date4.DateValue = pDataCustomChild.Date4.DateValue;
            pCustomChild.Date4.Value = pDataCustomChild.Date4.Value;
            // This uses the same static pattern as CreationDate.
            pCustomChild.Date4.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date4.Key = pDataCustomChild.Date4.Key;
            pCustomChild.Date4.OptionListDefined = pDataCustomChild.Date4.OptionListDefined;
            pCustomChild.Date4.OptionListExclusive = pDataCustomChild.Date4.OptionListExclusive;
            pCustomChild.Date4.Mandatory = pDataCustomChild.Date4.Mandatory;
            pCustomChild.Date4.OptionListId = pDataCustomChild.Date4.OptionListId;
            pCustomChild.Date4.ResourceId = pDataCustomChild.Date4.ResourceId;
            pCustomChild.Date4.Modifiable = pDataCustomChild.Date4.Modifiable;
            pCustomChild.Date4.FieldLabel = pDataCustomChild.Date4.FieldLabel;
            pCustomChild.Date4.FieldName = pDataCustomChild.Date4.FieldName;
            pCustomChild.Date4.Tag = pDataCustomChild.Date4.Tag;

            // DecimalPlaces is copied together with the value limits. This gives the caller the
            // precision the library uses for this currency field.
            pCustomChild.Currency1.DecimalPlaces = pDataCustomChild.Currency1.DecimalPlaces;
            pCustomChild.Currency1.MaximumValue = pDataCustomChild.Currency1.MaximumValue;
            pCustomChild.Currency1.MinimumValue = pDataCustomChild.Currency1.MinimumValue;
            pCustomChild.Currency1.Value = pDataCustomChild.Currency1.Value;
            pCustomChild.Currency1.Key = pDataCustomChild.Currency1.Key;
            pCustomChild.Currency1.OptionListDefined = pDataCustomChild.Currency1.OptionListDefined;
            pCustomChild.Currency1.OptionListExclusive = pDataCustomChild.Currency1.OptionListExclusive;
            pCustomChild.Currency1.Mandatory = pDataCustomChild.Currency1.Mandatory;
            pCustomChild.Currency1.OptionListId = pDataCustomChild.Currency1.OptionListId;
            pCustomChild.Currency1.ResourceId = pDataCustomChild.Currency1.ResourceId;
            pCustomChild.Currency1.Modifiable = pDataCustomChild.Currency1.Modifiable;
            pCustomChild.Currency1.FieldLabel = pDataCustomChild.Currency1.FieldLabel;
            pCustomChild.Currency1.FieldName = pDataCustomChild.Currency1.FieldName;
            pCustomChild.Currency1.Tag = pDataCustomChild.Currency1.Tag;

            pCustomChild.Currency2.DecimalPlaces = pDataCustomChild.Currency2.DecimalPlaces;
            pCustomChild.Currency2.MaximumValue = pDataCustomChild.Currency2.MaximumValue;
            pCustomChild.Currency2.MinimumValue = pDataCustomChild.Currency2.MinimumValue;
            pCustomChild.Currency2.Value = pDataCustomChild.Currency2.Value;
            pCustomChild.Currency2.Key = pDataCustomChild.Currency2.Key;
            pCustomChild.Currency2.OptionListDefined = pDataCustomChild.Currency2.OptionListDefined;
            pCustomChild.Currency2.OptionListExclusive = pDataCustomChild.Currency2.OptionListExclusive;
            pCustomChild.Currency2.Mandatory = pDataCustomChild.Currency2.Mandatory;
            pCustomChild.Currency2.OptionListId = pDataCustomChild.Currency2.OptionListId;
            pCustomChild.Currency2.ResourceId = pDataCustomChild.Currency2.ResourceId;
            pCustomChild.Currency2.Modifiable = pDataCustomChild.Currency2.Modifiable;
            pCustomChild.Currency2.FieldLabel = pDataCustomChild.Currency2.FieldLabel;
            pCustomChild.Currency2.FieldName = pDataCustomChild.Currency2.FieldName;
            pCustomChild.Currency2.Tag = pDataCustomChild.Currency2.Tag;

            pCustomChild.Currency3.DecimalPlaces = pDataCustomChild.Currency3.DecimalPlaces;
            pCustomChild.Currency3.MaximumValue = pDataCustomChild.Currency3.MaximumValue;
            pCustomChild.Currency3.MinimumValue = pDataCustomChild.Currency3.MinimumValue;
            pCustomChild.Currency3.Value = pDataCustomChild.Currency3.Value;
            pCustomChild.Currency3.Key = pDataCustomChild.Currency3.Key;
            pCustomChild.Currency3.OptionListDefined = pDataCustomChild.Currency3.OptionListDefined;
            pCustomChild.Currency3.OptionListExclusive = pDataCustomChild.Currency3.OptionListExclusive;
            pCustomChild.Currency3.Mandatory = pDataCustomChild.Currency3.Mandatory;
            pCustomChild.Currency3.OptionListId = pDataCustomChild.Currency3.OptionListId;
            pCustomChild.Currency3.ResourceId = pDataCustomChild.Currency3.ResourceId;
            pCustomChild.Currency3.Modifiable = pDataCustomChild.Currency3.Modifiable;
            pCustomChild.Currency3.FieldLabel = pDataCustomChild.Currency3.FieldLabel;
            pCustomChild.Currency3.FieldName = pDataCustomChild.Currency3.FieldName;
            pCustomChild.Currency3.Tag = pDataCustomChild.Currency3.Tag;

            pCustomChild.Currency4.DecimalPlaces = pDataCustomChild.Currency4.DecimalPlaces;
            pCustomChild.Currency4.MaximumValue = pDataCustomChild.Currency4.MaximumValue;
            pCustomChild.Currency4.MinimumValue = pDataCustomChild.Currency4.MinimumValue;
            pCustomChild.Currency4.Value = pDataCustomChild.Currency4.Value;
            pCustomChild.Currency4.Key = pDataCustomChild.Currency4.Key;
            pCustomChild.Currency4.OptionListDefined = pDataCustomChild.Currency4.OptionListDefined;
            pCustomChild.Currency4.OptionListExclusive = pDataCustomChild.Currency4.OptionListExclusive;
            pCustomChild.Currency4.Mandatory = pDataCustomChild.Currency4.Mandatory;
            pCustomChild.Currency4.OptionListId = pDataCustomChild.Currency4.OptionListId;
            pCustomChild.Currency4.ResourceId = pDataCustomChild.Currency4.ResourceId;
            pCustomChild.Currency4.Modifiable = pDataCustomChild.Currency4.Modifiable;
            pCustomChild.Currency4.FieldLabel = pDataCustomChild.Currency4.FieldLabel;
            pCustomChild.Currency4.FieldName = pDataCustomChild.Currency4.FieldName;
            pCustomChild.Currency4.Tag = pDataCustomChild.Currency4.Tag;

            pCustomChild.ModifiedBy.Modifiable = pDataCustomChild.ModifiedBy.Modifiable;
            pCustomChild.ModifiedBy.MustBeUserOrGroupKey = pDataCustomChild.ModifiedBy.MustBeUserOrGroupKey;
            pCustomChild.ModifiedBy.MustBeUserKey = pDataCustomChild.ModifiedBy.MustBeUserKey;
            pCustomChild.ModifiedBy.MaximumCharacters = pDataCustomChild.ModifiedBy.MaximumCharacters;
            pCustomChild.ModifiedBy.MinimumCharacters = pDataCustomChild.ModifiedBy.MinimumCharacters;
            pCustomChild.ModifiedBy.Value = pDataCustomChild.ModifiedBy.Value;
            pCustomChild.ModifiedBy.Key = pDataCustomChild.ModifiedBy.Key;
            pCustomChild.ModifiedBy.OptionListDefined = pDataCustomChild.ModifiedBy.OptionListDefined;
            pCustomChild.ModifiedBy.OptionListExclusive = pDataCustomChild.ModifiedBy.OptionListExclusive;
            pCustomChild.ModifiedBy.Mandatory = pDataCustomChild.ModifiedBy.Mandatory;
            pCustomChild.ModifiedBy.OptionListId = pDataCustomChild.ModifiedBy.OptionListId;
            pCustomChild.ModifiedBy.ResourceId = pDataCustomChild.ModifiedBy.ResourceId;
            pCustomChild.ModifiedBy.FieldLabel = pDataCustomChild.ModifiedBy.FieldLabel;
            pCustomChild.ModifiedBy.FieldName = pDataCustomChild.ModifiedBy.FieldName;
            pCustomChild.ModifiedBy.Tag = pDataCustomChild.ModifiedBy.Tag;

            pCustomChild.LastModifyDate.NullPossible = pDataCustomChild.LastModifyDate.NullPossible;
            pCustomChild.LastModifyDate.TimeValue = pDataCustomChild.LastModifyDate.TimeValue;
            pCustomChild.LastModifyDate.DateValue = pDataCustomChild.LastModifyDate.DateValue;
            pCustomChild.LastModifyDate.Value = pDataCustomChild.LastModifyDate.Value;
            // This uses the same static pattern as CreationDate.
            pCustomChild.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.LastModifyDate.Key = pDataCustomChild.LastModifyDate.Key;
            pCustomChild.LastModifyDate.OptionListDefined = pDataCustomChild.LastModifyDate.OptionListDefined;
            pCustomChild.LastModifyDate.OptionListExclusive = pDataCustomChild.LastModifyDate.OptionListExclusive;
            pCustomChild.LastModifyDate.Mandatory = pDataCustomChild.LastModifyDate.Mandatory;
            pCustomChild.LastModifyDate.OptionListId = pDataCustomChild.LastModifyDate.OptionListId;
            pCustomChild.LastModifyDate.ResourceId = pDataCustomChild.LastModifyDate.ResourceId;
            pCustomChild.LastModifyDate.Modifiable = pDataCustomChild.LastModifyDate.Modifiable;
            pCustomChild.LastModifyDate.FieldLabel = pDataCustomChild.LastModifyDate.FieldLabel;
            pCustomChild.LastModifyDate.FieldName = pDataCustomChild.LastModifyDate.FieldName;
            pCustomChild.LastModifyDate.Tag = pDataCustomChild.LastModifyDate.Tag;
            // The record key is copied last, after the insert has saved the record. This is the
            // value the caller needs to refer to the new record in later calls.
            pCustomChild.Key = pDataCustomChild.Key;

        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException is turned into a false result. Other exception types pass through
            // as a SOAP fault.
            bSuccess = false;
            // A new ErrorMessage is created only on this path, which keeps errMsg null on success.
            errMsg = new ErrorMessage();
            // Detail and Message are copied straight from the library's exception, without any
            // change.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // On failure, pCustomChild still goes back to the caller, because it is a ref parameter.
        // It then holds whatever state it had when the exception was thrown.
        return bSuccess;
    }
}
