/*
 * Exposes address book operations as ASP.NET web methods on a partial web service class. Each
 * method gets the master object from GetAddressBookMaster. Per-login calls then create an access
 * object from the login string, turn off field-label population and call one operation on it. List
 * results are copied property by property from the data-layer lists into new arrays of the
 * service's own types, which go back through the ref parameter. Each method returns true on
 * success with errMsg left null. An MxException instead becomes false plus an ErrorMessage holding
 * its detail and message, and other exceptions are not caught here.
 */
using Valraria.Data;
using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the location resources for the given login. On success ReturnValue is replaced by a
    /// new array with one entry per list item, in list order, and an empty list yields a
    /// zero-length array. On MxException, ReturnValue keeps whatever the caller passed in.
    /// </summary>
    [WebMethod]
    public bool ResourceAccessGetLocationList( 
        string sLoginString,
        
        ref Resource[] ReturnValue,
        
        out ErrorMessage errMsg )
    {
        // ret stays true unless the catch block runs, and errMsg is assigned first because an out
        // parameter must be set on every return path.
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            

            // The login string is passed straight to the master without any check in this method,
            // so the access object works under that login.
            ResourceAccess acc = master.CreateResourceAccess( sLoginString );
            // This is set before GetLocationList runs so that it applies to that read, and the
            // FieldLabel values copied below are whatever the read produced under this setting.
            acc.PopulateFieldLabels = false;
            
            ResourceList OutValue = null;
            OutValue = acc.GetLocationList( );
            
            // The array is sized from Count before the copy loop, so three locations give indexes
            // 0 to 2 and the loop fills each of them.
            ReturnValue = new Resource[OutValue.Count];
            for ( int i = 0; i < OutValue.Count; i++ )
            {
                // The assignments below write into ReturnValue[i].Name straight after
                // construction, so they rely on the Resource constructor leaving Name non-null;
                // otherwise the loop throws a NullReferenceException, which the catch block does
                // not handle.
                ReturnValue[i] = new Resource();
                // Fifteen properties of Name are copied one by one: the value and key, the key
                // rules, the character limits, the option-list settings and flags, the resource
                // id, the label, name and tag.
                ReturnValue[i].Name.MustBeUserOrGroupKey = OutValue[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = OutValue[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = OutValue[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = OutValue[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value =  OutValue[i].Name.Value ;
                ReturnValue[i].Name.Key = OutValue[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = OutValue[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = OutValue[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = OutValue[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = OutValue[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = OutValue[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = OutValue[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = OutValue[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = OutValue[i].Name.FieldName;
                ReturnValue[i].Name.Tag = OutValue[i].Name.Tag;
                // Type and Key are the only top-level properties of each resource copied besides
                // Name.
                ReturnValue[i].Type =  OutValue[i].Type ;
                ReturnValue[i].Key = OutValue[i].Key;
            }
        }
        catch ( MxException ex )
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret;
    }

    /// <summary>
    /// Returns the recent favorite list entries for the login, following the same steps as
    /// ResourceAccessGetLocationList but with a larger per-entry copy.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessReadRecentEntryList( 
        string sLoginString,
        
        ref FavoriteList[] ReturnValue,
        
        out ErrorMessage errMsg )
    {
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            

            FavoriteListAccess acc = master.CreateFavoriteListAccess( sLoginString );
            // As in the location lookup, this is set before the read so that the
            // ReadRecentEntryList call sees it.
            acc.PopulateFieldLabels = false;
            
            FavoriteListList OutValue = null;
            OutValue = acc.ReadRecentEntryList( );
            
            // One output entry per list item, in list order; an empty recent list gives a
            // zero-length array rather than null.
            ReturnValue = new FavoriteList[OutValue.Count];
            for ( int i = 0; i < OutValue.Count; i++ )
            {
                ReturnValue[i] = new FavoriteList();
                // Owner, ReadAccess, Name and Creator each receive the same fifteen-property copy,
                // so a property added to that field type has to be added to all four blocks and to
                // the Name block in the location method.
                ReturnValue[i].Owner.Modifiable = OutValue[i].Owner.Modifiable;
                ReturnValue[i].Owner.MustBeUserOrGroupKey = OutValue[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = OutValue[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = OutValue[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = OutValue[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value =  OutValue[i].Owner.Value ;
                ReturnValue[i].Owner.Key = OutValue[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = OutValue[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = OutValue[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = OutValue[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = OutValue[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = OutValue[i].Owner.ResourceId;
                ReturnValue[i].Owner.FieldLabel = OutValue[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = OutValue[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = OutValue[i].Owner.Tag;
                ReturnValue[i].ReadAccess.Modifiable = OutValue[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = OutValue[i].ReadAccess.MustBeUserOrGroupKey;
                ReturnValue[i].ReadAccess.MustBeUserKey = OutValue[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = OutValue[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = OutValue[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value =  OutValue[i].ReadAccess.Value ;
                ReturnValue[i].ReadAccess.Key = OutValue[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = OutValue[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = OutValue[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = OutValue[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = OutValue[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = OutValue[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.FieldLabel = OutValue[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = OutValue[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = OutValue[i].ReadAccess.Tag;
                ReturnValue[i].Name.Modifiable = OutValue[i].Name.Modifiable;
                ReturnValue[i].Name.MustBeUserOrGroupKey = OutValue[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = OutValue[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = OutValue[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = OutValue[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value =  OutValue[i].Name.Value ;
                ReturnValue[i].Name.Key = OutValue[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = OutValue[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = OutValue[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = OutValue[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = OutValue[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = OutValue[i].Name.ResourceId;
                ReturnValue[i].Name.FieldLabel = OutValue[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = OutValue[i].Name.FieldName;
                ReturnValue[i].Name.Tag = OutValue[i].Name.Tag;
                ReturnValue[i].Creator.Modifiable = OutValue[i].Creator.Modifiable;
                ReturnValue[i].Creator.MustBeUserOrGroupKey = OutValue[i].Creator.MustBeUserOrGroupKey;
                ReturnValue[i].Creator.MustBeUserKey = OutValue[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = OutValue[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = OutValue[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value =  OutValue[i].Creator.Value ;
                ReturnValue[i].Creator.Key = OutValue[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = OutValue[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = OutValue[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = OutValue[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = OutValue[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = OutValue[i].Creator.ResourceId;
                ReturnValue[i].Creator.FieldLabel = OutValue[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = OutValue[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = OutValue[i].Creator.Tag;
                // CreationDate uses a date-specific set: NullPossible, TimeValue and DateValue
                // take the place of the key rules and character limits.
                ReturnValue[i].CreationDate.Modifiable = OutValue[i].CreationDate.Modifiable;
                ReturnValue[i].CreationDate.NullPossible = OutValue[i].CreationDate.NullPossible;
                ReturnValue[i].CreationDate.TimeValue = OutValue[i].CreationDate.TimeValue;
                ReturnValue[i].CreationDate.DateValue = OutValue[i].CreationDate.DateValue;
                ReturnValue[i].CreationDate.Value = OutValue[i].CreationDate.Value;
                // The pattern comes from the static MxDateTime.MxDateTimePattern rather than from
                // the entry, so every returned date carries the same pattern.
                ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].CreationDate.Key = OutValue[i].CreationDate.Key;
                ReturnValue[i].CreationDate.OptionListDefined = OutValue[i].CreationDate.OptionListDefined;
                ReturnValue[i].CreationDate.OptionListExclusive = OutValue[i].CreationDate.OptionListExclusive;
                ReturnValue[i].CreationDate.Mandatory = OutValue[i].CreationDate.Mandatory;
                ReturnValue[i].CreationDate.OptionListId = OutValue[i].CreationDate.OptionListId;
                ReturnValue[i].CreationDate.ResourceId = OutValue[i].CreationDate.ResourceId;
                ReturnValue[i].CreationDate.FieldLabel = OutValue[i].CreationDate.FieldLabel;
                ReturnValue[i].CreationDate.FieldName = OutValue[i].CreationDate.FieldName;
                ReturnValue[i].CreationDate.Tag = OutValue[i].CreationDate.Tag;
                // DisplayName and Key are the only top-level entry properties copied.
                ReturnValue[i].DisplayName =  OutValue[i].DisplayName ;
                ReturnValue[i].Key = OutValue[i].Key;
            }
        }
        catch ( MxException ex )
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret;
    }

    /// <summary>
    /// Passes a ResourceManager to the master returned by GetAddressBookMaster instead of to a
    /// per-login access object, so this call takes no login string.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterSetAlternateCommonStringsResourceManager( 
        System.Resources.ResourceManager rm,

        out ErrorMessage errMsg )
    {
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            
            // Success here means only that this call raised no MxException; nothing is returned to
            // the caller besides the bool.
            master.SetAlternateCommonStringsResourceManager( rm );
        }
        catch ( MxException ex )
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret;
    }

    /// <summary>
    /// Asks the login's UDF access object to clone folder contents between two UDF setup folders;
    /// no data comes back, only the bool and errMsg.
    /// </summary>
    [WebMethod]
    public bool UdfAccessUdfSetupCloneUserFolderContents( 
        string sLoginString,
        string udfSetupFolderKey,
        string udfSetupFolderToCloneKey,

        out ErrorMessage errMsg )
    {
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            

            UdfAccess acc = master.CreateUdfAccess( sLoginString );
            // The flag is set as in the other methods even though this operation returns no
            // fields.
            acc.PopulateFieldLabels = false;
            
            // Both keys are passed unchanged and in the same order they arrive, udfSetupFolderKey
            // first and udfSetupFolderToCloneKey second, so callers must keep that order.
            acc.UdfSetupCloneUserFolderContents( udfSetupFolderKey, udfSetupFolderToCloneKey );
        }
        catch ( MxException ex )
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret;
    }

}
