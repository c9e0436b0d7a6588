using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Web method that copies a client-side key field definition list into a Valraria.Data list,
    /// saves a new description for it and returns the refreshed list through the same ref
    /// parameter. Returns true with errMsg null on success; returns false with errMsg filled when
    /// the library raises MxException. Any other exception type is not caught here and reaches the
    /// ASMX pipeline, which reports it to the caller as a SOAP fault.
    /// </summary>
    [WebMethod]
    public  bool            UdfAccessSetKeyFieldDefinitionListDescription(         string sLoginString,
                                        ref KeyFieldDefinitionList sKeyFieldDefinitionList,
                                                                                string sDescription,
                                                          out ErrorMessage errMsg)
    {
        bool    bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            
            UdfAccess MyUdfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
            MyUdfAccess.PopulateFieldLabels = false;
            
        // A fresh library object is built rather than using the incoming one, because the incoming
        // parameter is the web-service proxy type and cannot be passed to UdfAccess directly.
        Valraria.Data.KeyFieldDefinitionList mKeyFieldDefinitionList = new Valraria.Data.KeyFieldDefinitionList();
        // The key is reset only when the client sent a non-empty one. With a null or empty key the
        // list keeps whatever key a new KeyFieldDefinitionList starts with.
        if(sKeyFieldDefinitionList.Key != null && sKeyFieldDefinitionList.Key.Length >0)
        {
            mKeyFieldDefinitionList.ResetKey(sKeyFieldDefinitionList.Key);
        }


        // Each field is copied only when the library object reports it as Modifiable, so read-only
        // fields keep the values the library gave them and client input for them is ignored.
        // Because this check reads the library object, which fields are accepted depends on its
        // state after ResetKey.
        if (mKeyFieldDefinitionList.Owner.Modifiable == true)
        {
            // A null Value from the client leaves the library's value in place. Tag has no such
            // guard and is always copied, even when null.
            if (sKeyFieldDefinitionList.Owner.Value != null)
            mKeyFieldDefinitionList.Owner.Value = sKeyFieldDefinitionList.Owner.Value;
            
                mKeyFieldDefinitionList.Owner.Tag = sKeyFieldDefinitionList.Owner.Tag;
        }


        if (mKeyFieldDefinitionList.Name.Modifiable == true)
        {
            if (sKeyFieldDefinitionList.Name.Value != null)
            mKeyFieldDefinitionList.Name.Value = sKeyFieldDefinitionList.Name.Value;
            
                mKeyFieldDefinitionList.Name.Tag = sKeyFieldDefinitionList.Name.Tag;
        }


        if (mKeyFieldDefinitionList.Creator.Modifiable == true)
        {
            if (sKeyFieldDefinitionList.Creator.Value != null)
            mKeyFieldDefinitionList.Creator.Value = sKeyFieldDefinitionList.Creator.Value;
            
                mKeyFieldDefinitionList.Creator.Tag = sKeyFieldDefinitionList.Creator.Tag;
        }


        if (mKeyFieldDefinitionList.RequestedBy.Modifiable == true)
        {
            if (sKeyFieldDefinitionList.RequestedBy.Value != null)
            mKeyFieldDefinitionList.RequestedBy.Value = sKeyFieldDefinitionList.RequestedBy.Value;
            
                mKeyFieldDefinitionList.RequestedBy.Tag = sKeyFieldDefinitionList.RequestedBy.Tag;
        }


        // Date fields carry three values (TimeValue, DateValue, Value), each copied separately and
        // only when the client sent it non-null. A client can therefore update just the date or
        // just the time part.
        if (mKeyFieldDefinitionList.CreationDate.Modifiable == true)
        {
            if (sKeyFieldDefinitionList.CreationDate.TimeValue!= null)
            mKeyFieldDefinitionList.CreationDate.TimeValue = sKeyFieldDefinitionList.CreationDate.TimeValue;
            
            if (sKeyFieldDefinitionList.CreationDate.DateValue!= null)
            mKeyFieldDefinitionList.CreationDate.DateValue = sKeyFieldDefinitionList.CreationDate.DateValue;
            
            if (sKeyFieldDefinitionList.CreationDate.Value!= null)
            mKeyFieldDefinitionList.CreationDate.Value = sKeyFieldDefinitionList.CreationDate.Value;
            
                mKeyFieldDefinitionList.CreationDate.Tag = sKeyFieldDefinitionList.CreationDate.Tag;
        }


        if (mKeyFieldDefinitionList.LastModifiedDate.Modifiable == true)
        {
            if (sKeyFieldDefinitionList.LastModifiedDate.TimeValue!= null)
            mKeyFieldDefinitionList.LastModifiedDate.TimeValue = sKeyFieldDefinitionList.LastModifiedDate.TimeValue;
            
            if (sKeyFieldDefinitionList.LastModifiedDate.DateValue!= null)
            mKeyFieldDefinitionList.LastModifiedDate.DateValue = sKeyFieldDefinitionList.LastModifiedDate.DateValue;
            
            if (sKeyFieldDefinitionList.LastModifiedDate.Value!= null)
            mKeyFieldDefinitionList.LastModifiedDate.Value = sKeyFieldDefinitionList.LastModifiedDate.Value;
            
                mKeyFieldDefinitionList.LastModifiedDate.Tag = sKeyFieldDefinitionList.LastModifiedDate.Tag;
        }


        if (mKeyFieldDefinitionList.LastModifiedBy.Modifiable == true)
        {
            if (sKeyFieldDefinitionList.LastModifiedBy.Value != null)
            mKeyFieldDefinitionList.LastModifiedBy.Value = sKeyFieldDefinitionList.LastModifiedBy.Value;
            
                mKeyFieldDefinitionList.LastModifiedBy.Tag = sKeyFieldDefinitionList.LastModifiedBy.Tag;
        }


            // This is the only call that writes to the address book. Every field copied above only
            // shapes the object handed to it. If it throws MxException, the return region below is
            // skipped, so the ref parameter keeps the client's original contents.
            MyUdfAccess.SetKeyFieldDefinitionListDescription(mKeyFieldDefinitionList, sDescription);
            
        #region Return
        
                // From here on every property of every field is copied back from the library
                // object, overwriting what the client sent. This includes read-only metadata such
                // as limits, option-list settings and labels, so the caller sees the stored state
                // rather than its own input.
                sKeyFieldDefinitionList.Owner.MustBeUserOrGroupKey = mKeyFieldDefinitionList.Owner.MustBeUserOrGroupKey;
                
                sKeyFieldDefinitionList.Owner.MustBeUserKey = mKeyFieldDefinitionList.Owner.MustBeUserKey;
                
                sKeyFieldDefinitionList.Owner.MaximumCharacters = mKeyFieldDefinitionList.Owner.MaximumCharacters;
                
                sKeyFieldDefinitionList.Owner.MinimumCharacters = mKeyFieldDefinitionList.Owner.MinimumCharacters;
                
                // Value is copied back unconditionally here, so a null in the library object
                // replaces a non-null value the client sent.
                sKeyFieldDefinitionList.Owner.Value = mKeyFieldDefinitionList.Owner.Value;
                
                sKeyFieldDefinitionList.Owner.Key = mKeyFieldDefinitionList.Owner.Key;
                
                sKeyFieldDefinitionList.Owner.OptionListDefined = mKeyFieldDefinitionList.Owner.OptionListDefined;
                
                sKeyFieldDefinitionList.Owner.OptionListExclusive = mKeyFieldDefinitionList.Owner.OptionListExclusive;
                
                sKeyFieldDefinitionList.Owner.Mandatory = mKeyFieldDefinitionList.Owner.Mandatory;
                
                sKeyFieldDefinitionList.Owner.OptionListId = mKeyFieldDefinitionList.Owner.OptionListId;
                
                sKeyFieldDefinitionList.Owner.ResourceId = mKeyFieldDefinitionList.Owner.ResourceId;
                
                sKeyFieldDefinitionList.Owner.Modifiable = mKeyFieldDefinitionList.Owner.Modifiable;
                
                sKeyFieldDefinitionList.Owner.FieldLabel = mKeyFieldDefinitionList.Owner.FieldLabel;
                
                sKeyFieldDefinitionList.Owner.FieldName = mKeyFieldDefinitionList.Owner.FieldName;
                
                sKeyFieldDefinitionList.Owner.Tag = mKeyFieldDefinitionList.Owner.Tag;
                
        
                sKeyFieldDefinitionList.Name.MustBeUserOrGroupKey = mKeyFieldDefinitionList.Name.MustBeUserOrGroupKey;
                
                sKeyFieldDefinitionList.Name.MustBeUserKey = mKeyFieldDefinitionList.Name.MustBeUserKey;
                
                sKeyFieldDefinitionList.Name.MaximumCharacters = mKeyFieldDefinitionList.Name.MaximumCharacters;
                
                sKeyFieldDefinitionList.Name.MinimumCharacters = mKeyFieldDefinitionList.Name.MinimumCharacters;
                
                sKeyFieldDefinitionList.Name.Value = mKeyFieldDefinitionList.Name.Value;
                
                sKeyFieldDefinitionList.Name.Key = mKeyFieldDefinitionList.Name.Key;
                
                sKeyFieldDefinitionList.Name.OptionListDefined = mKeyFieldDefinitionList.Name.OptionListDefined;
                
                sKeyFieldDefinitionList.Name.OptionListExclusive = mKeyFieldDefinitionList.Name.OptionListExclusive;
                
                sKeyFieldDefinitionList.Name.Mandatory = mKeyFieldDefinitionList.Name.Mandatory;
                
                sKeyFieldDefinitionList.Name.OptionListId = mKeyFieldDefinitionList.Name.OptionListId;
                
                sKeyFieldDefinitionList.Name.ResourceId = mKeyFieldDefinitionList.Name.ResourceId;
                
                sKeyFieldDefinitionList.Name.Modifiable = mKeyFieldDefinitionList.Name.Modifiable;
                
                sKeyFieldDefinitionList.Name.FieldLabel = mKeyFieldDefinitionList.Name.FieldLabel;
                
                sKeyFieldDefinitionList.Name.FieldName = mKeyFieldDefinitionList.Name.FieldName;
                
                sKeyFieldDefinitionList.Name.Tag = mKeyFieldDefinitionList.Name.Tag;
                
        
                sKeyFieldDefinitionList.Creator.MustBeUserOrGroupKey = mKeyFieldDefinitionList.Creator.MustBeUserOrGroupKey;
                
                sKeyFieldDefinitionList.Creator.MustBeUserKey = mKeyFieldDefinitionList.Creator.MustBeUserKey;
                
                sKeyFieldDefinitionList.Creator.MaximumCharacters = mKeyFieldDefinitionList.Creator.MaximumCharacters;
                
                sKeyFieldDefinitionList.Creator.MinimumCharacters = mKeyFieldDefinitionList.Creator.MinimumCharacters;
                
                sKeyFieldDefinitionList.Creator.Value = mKeyFieldDefinitionList.Creator.Value;
                
                sKeyFieldDefinitionList.Creator.Key = mKeyFieldDefinitionList.Creator.Key;
                
                sKeyFieldDefinitionList.Creator.OptionListDefined = mKeyFieldDefinitionList.Creator.OptionListDefined;
                
                sKeyFieldDefinitionList.Creator.OptionListExclusive = mKeyFieldDefinitionList.Creator.OptionListExclusive;
                
                sKeyFieldDefinitionList.Creator.Mandatory = mKeyFieldDefinitionList.Creator.Mandatory;
                
                sKeyFieldDefinitionList.Creator.OptionListId = mKeyFieldDefinitionList.Creator.OptionListId;
                
                sKeyFieldDefinitionList.Creator.ResourceId = mKeyFieldDefinitionList.Creator.ResourceId;
                
                sKeyFieldDefinitionList.Creator.Modifiable = mKeyFieldDefinitionList.Creator.Modifiable;
                
                sKeyFieldDefinitionList.Creator.FieldLabel = mKeyFieldDefinitionList.Creator.FieldLabel;
                
                sKeyFieldDefinitionList.Creator.FieldName = mKeyFieldDefinitionList.Creator.FieldName;
                
                sKeyFieldDefinitionList.Creator.Tag = mKeyFieldDefinitionList.Creator.Tag;
                
        
                sKeyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey = mKeyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey;
                
                sKeyFieldDefinitionList.RequestedBy.MustBeUserKey = mKeyFieldDefinitionList.RequestedBy.MustBeUserKey;
                
                sKeyFieldDefinitionList.RequestedBy.MaximumCharacters = mKeyFieldDefinitionList.RequestedBy.MaximumCharacters;
                
                sKeyFieldDefinitionList.RequestedBy.MinimumCharacters = mKeyFieldDefinitionList.RequestedBy.MinimumCharacters;
                
                sKeyFieldDefinitionList.RequestedBy.Value = mKeyFieldDefinitionList.RequestedBy.Value;
                
                sKeyFieldDefinitionList.RequestedBy.Key = mKeyFieldDefinitionList.RequestedBy.Key;
                
                sKeyFieldDefinitionList.RequestedBy.OptionListDefined = mKeyFieldDefinitionList.RequestedBy.OptionListDefined;
                
                sKeyFieldDefinitionList.RequestedBy.OptionListExclusive = mKeyFieldDefinitionList.RequestedBy.OptionListExclusive;
                
                sKeyFieldDefinitionList.RequestedBy.Mandatory = mKeyFieldDefinitionList.RequestedBy.Mandatory;
                
                sKeyFieldDefinitionList.RequestedBy.OptionListId = mKeyFieldDefinitionList.RequestedBy.OptionListId;
                
                sKeyFieldDefinitionList.RequestedBy.ResourceId = mKeyFieldDefinitionList.RequestedBy.ResourceId;
                
                sKeyFieldDefinitionList.RequestedBy.Modifiable = mKeyFieldDefinitionList.RequestedBy.Modifiable;
                
                sKeyFieldDefinitionList.RequestedBy.FieldLabel = mKeyFieldDefinitionList.RequestedBy.FieldLabel;
                
                sKeyFieldDefinitionList.RequestedBy.FieldName = mKeyFieldDefinitionList.RequestedBy.FieldName;
                
                sKeyFieldDefinitionList.RequestedBy.Tag = mKeyFieldDefinitionList.RequestedBy.Tag;
                
        
                sKeyFieldDefinitionList.CreationDate.NullPossible = mKeyFieldDefinitionList.CreationDate.NullPossible;
                
                sKeyFieldDefinitionList.CreationDate.TimeValue = mKeyFieldDefinitionList.CreationDate.TimeValue;
                
                sKeyFieldDefinitionList.CreationDate.DateValue = mKeyFieldDefinitionList.CreationDate.DateValue;
                
                sKeyFieldDefinitionList.CreationDate.Value = mKeyFieldDefinitionList.CreationDate.Value;
                
                // The pattern is taken from the static MxDateTime setting, not from the field
                // object. Both date fields therefore report the same global pattern.
                sKeyFieldDefinitionList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

                sKeyFieldDefinitionList.CreationDate.Key = mKeyFieldDefinitionList.CreationDate.Key;
                
                sKeyFieldDefinitionList.CreationDate.OptionListDefined = mKeyFieldDefinitionList.CreationDate.OptionListDefined;
                
                sKeyFieldDefinitionList.CreationDate.OptionListExclusive = mKeyFieldDefinitionList.CreationDate.OptionListExclusive;
                
                sKeyFieldDefinitionList.CreationDate.Mandatory = mKeyFieldDefinitionList.CreationDate.Mandatory;
                
                sKeyFieldDefinitionList.CreationDate.OptionListId = mKeyFieldDefinitionList.CreationDate.OptionListId;
                
                sKeyFieldDefinitionList.CreationDate.ResourceId = mKeyFieldDefinitionList.CreationDate.ResourceId;
                
                sKeyFieldDefinitionList.CreationDate.Modifiable = mKeyFieldDefinitionList.CreationDate.Modifiable;
                
                sKeyFieldDefinitionList.CreationDate.FieldLabel = mKeyFieldDefinitionList.CreationDate.FieldLabel;
                
                sKeyFieldDefinitionList.CreationDate.FieldName = mKeyFieldDefinitionList.CreationDate.FieldName;
                
                sKeyFieldDefinitionList.CreationDate.Tag = mKeyFieldDefinitionList.CreationDate.Tag;
                
        
                sKeyFieldDefinitionList.LastModifiedDate.NullPossible = mKeyFieldDefinitionList.LastModifiedDate.NullPossible;
                
                sKeyFieldDefinitionList.LastModifiedDate.TimeValue = mKeyFieldDefinitionList.LastModifiedDate.TimeValue;
                
                sKeyFieldDefinitionList.LastModifiedDate.DateValue = mKeyFieldDefinitionList.LastModifiedDate.DateValue;
                
                sKeyFieldDefinitionList.LastModifiedDate.Value = mKeyFieldDefinitionList.LastModifiedDate.Value;
                
                sKeyFieldDefinitionList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

                sKeyFieldDefinitionList.LastModifiedDate.Key = mKeyFieldDefinitionList.LastModifiedDate.Key;
                
                sKeyFieldDefinitionList.LastModifiedDate.OptionListDefined = mKeyFieldDefinitionList.LastModifiedDate.OptionListDefined;
                
                sKeyFieldDefinitionList.LastModifiedDate.OptionListExclusive = mKeyFieldDefinitionList.LastModifiedDate.OptionListExclusive;
                
                sKeyFieldDefinitionList.LastModifiedDate.Mandatory = mKeyFieldDefinitionList.LastModifiedDate.Mandatory;
                
                sKeyFieldDefinitionList.LastModifiedDate.OptionListId = mKeyFieldDefinitionList.LastModifiedDate.OptionListId;
                
                sKeyFieldDefinitionList.LastModifiedDate.ResourceId = mKeyFieldDefinitionList.LastModifiedDate.ResourceId;
                
                sKeyFieldDefinitionList.LastModifiedDate.Modifiable = mKeyFieldDefinitionList.LastModifiedDate.Modifiable;
                
                sKeyFieldDefinitionList.LastModifiedDate.FieldLabel = mKeyFieldDefinitionList.LastModifiedDate.FieldLabel;
                
                sKeyFieldDefinitionList.LastModifiedDate.FieldName = mKeyFieldDefinitionList.LastModifiedDate.FieldName;
                
                sKeyFieldDefinitionList.LastModifiedDate.Tag = mKeyFieldDefinitionList.LastModifiedDate.Tag;
                
        
                sKeyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey = mKeyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey;
                
                sKeyFieldDefinitionList.LastModifiedBy.MustBeUserKey = mKeyFieldDefinitionList.LastModifiedBy.MustBeUserKey;
                
                sKeyFieldDefinitionList.LastModifiedBy.MaximumCharacters = mKeyFieldDefinitionList.LastModifiedBy.MaximumCharacters;
                
                sKeyFieldDefinitionList.LastModifiedBy.MinimumCharacters = mKeyFieldDefinitionList.LastModifiedBy.MinimumCharacters;
                
                sKeyFieldDefinitionList.LastModifiedBy.Value = mKeyFieldDefinitionList.LastModifiedBy.Value;
                
                sKeyFieldDefinitionList.LastModifiedBy.Key = mKeyFieldDefinitionList.LastModifiedBy.Key;
                
                sKeyFieldDefinitionList.LastModifiedBy.OptionListDefined = mKeyFieldDefinitionList.LastModifiedBy.OptionListDefined;
                
                sKeyFieldDefinitionList.LastModifiedBy.OptionListExclusive = mKeyFieldDefinitionList.LastModifiedBy.OptionListExclusive;
                
                sKeyFieldDefinitionList.LastModifiedBy.Mandatory = mKeyFieldDefinitionList.LastModifiedBy.Mandatory;
                
                sKeyFieldDefinitionList.LastModifiedBy.OptionListId = mKeyFieldDefinitionList.LastModifiedBy.OptionListId;
                
                sKeyFieldDefinitionList.LastModifiedBy.ResourceId = mKeyFieldDefinitionList.LastModifiedBy.ResourceId;
                
                sKeyFieldDefinitionList.LastModifiedBy.Modifiable = mKeyFieldDefinitionList.LastModifiedBy.Modifiable;
                
                sKeyFieldDefinitionList.LastModifiedBy.FieldLabel = mKeyFieldDefinitionList.LastModifiedBy.FieldLabel;
                
                sKeyFieldDefinitionList.LastModifiedBy.FieldName = mKeyFieldDefinitionList.LastModifiedBy.FieldName;
                
                sKeyFieldDefinitionList.LastModifiedBy.Tag = mKeyFieldDefinitionList.LastModifiedBy.Tag;
                

                // DisplayName and Key are returned last. Key may differ from the one the client
                // sent when the client left it empty.
                sKeyFieldDefinitionList.DisplayName = mKeyFieldDefinitionList.DisplayName;

                sKeyFieldDefinitionList.Key = mKeyFieldDefinitionList.Key;
                
        #endregion
        }
        catch (MxException err)
        {
            // Only MxException is turned into an ErrorMessage. Its ErrorDetail and ErrorMessage
            // are passed to the client unchanged.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
            
        }


        return bSuccess;
    }
}
