using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Saves a favourite list and hands it back through the same ref parameter. Values go in only
    /// where the new object reports a field as modifiable. After the update, every field is
    /// overwritten with what the data object holds. Callers should therefore read pFavoriteList
    /// again after a successful call, not trust what they sent.
    /// </summary>
    [WebMethod]
    public Boolean FavoriteListAccessUpdate(
        String               sLoginString,
        ref FavoriteList     pFavoriteList,
        out ErrorMessage     errMsg)
    {
        Boolean Ret_Val = true;
        // errMsg stays null on success. It is set only in the catch block, together with a false
        // return.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mxDataObj;
            mxDataObj = GetAddressBookMaster();
            Valraria.Data.FavoriteListAccess mxAccessObj;
            // The access object is tied to sLoginString. Every read and update below happens under
            // that login.
            mxAccessObj = mxDataObj.CreateFavoriteListAccess(sLoginString);
            // Field labels are switched off before any call on this access object.
            mxAccessObj.PopulateFieldLabels = false;
            Valraria.Data.FavoriteList mxObj;
            // A fresh object is built for every call, so the Modifiable flags tested below are
            // those of a new FavoriteList. They are not read from any stored list. A field that is
            // not modifiable here keeps the new object's default, whatever the caller sent.
            mxObj = new Valraria.Data.FavoriteList();
            // The key is applied only when it is non-null and non-empty. A null or empty key
            // leaves the new object without one when Update is called.
            if (pFavoriteList.Key != null && pFavoriteList.Key.Length > 0)
                mxObj.ResetKey( pFavoriteList.Key );
            if (mxObj.Owner.Modifiable)
            {
                // A null Value is skipped, so it never overwrites the object's own value. Tag is
                // copied unconditionally, so a null Tag from the caller is passed on as null.
                if (pFavoriteList.Owner.Value != null)
                    mxObj.Owner.Value = pFavoriteList.Owner.Value;
                mxObj.Owner.Tag = pFavoriteList.Owner.Tag;
            }
            if (mxObj.ReadAccess.Modifiable)
            {
                if (pFavoriteList.ReadAccess.Value != null)
                    mxObj.ReadAccess.Value = pFavoriteList.ReadAccess.Value;
                mxObj.ReadAccess.Tag = pFavoriteList.ReadAccess.Tag;
            }
            if (mxObj.Name.Modifiable)
            {
                if (pFavoriteList.Name.Value != null)
                    mxObj.Name.Value = pFavoriteList.Name.Value;
                mxObj.Name.Tag = pFavoriteList.Name.Tag;
            }
            if (mxObj.Creator.Modifiable)
            {
                if (pFavoriteList.Creator.Value != null)
                    mxObj.Creator.Value = pFavoriteList.Creator.Value;
                mxObj.Creator.Tag = pFavoriteList.Creator.Tag;
            }
            if (mxObj.CreationDate.Modifiable)
            {
                // TimeValue and DateValue are assigned before Value. When the caller sends all
                // three, this order decides what the object finally holds, so keep it if these
                // lines are reordered.
                if (pFavoriteList.CreationDate.TimeValue != null)
                    mxObj.CreationDate.TimeValue = pFavoriteList.CreationDate.TimeValue;
                if (pFavoriteList.CreationDate.DateValue != null)
                    mxObj.CreationDate.DateValue = pFavoriteList.CreationDate.DateValue;
                if (pFavoriteList.CreationDate.Value != null)
                    mxObj.CreationDate.Value = pFavoriteList.CreationDate.Value;
                mxObj.CreationDate.Tag = pFavoriteList.CreationDate.Tag;
            }
            // The update runs before any value is copied back. If it throws, none of the copy-back
            // lines run, and pFavoriteList goes back to the caller exactly as it was sent.
            mxAccessObj.Update( mxObj );
            // From here every property of each field is copied back, including the constraints the
            // caller cannot set: length limits, option list settings, Mandatory and the key rules.
            pFavoriteList.Owner.Modifiable = mxObj.Owner.Modifiable;
            pFavoriteList.Owner.MustBeUserOrGroupKey = mxObj.Owner.MustBeUserOrGroupKey;
            pFavoriteList.Owner.MustBeUserKey = mxObj.Owner.MustBeUserKey;
            pFavoriteList.Owner.MaximumCharacters = mxObj.Owner.MaximumCharacters;
            pFavoriteList.Owner.MinimumCharacters = mxObj.Owner.MinimumCharacters;
            pFavoriteList.Owner.Value = mxObj.Owner.Value;
            pFavoriteList.Owner.Key = mxObj.Owner.Key;
            pFavoriteList.Owner.OptionListDefined = mxObj.Owner.OptionListDefined;
            pFavoriteList.Owner.OptionListExclusive = mxObj.Owner.OptionListExclusive;
            pFavoriteList.Owner.Mandatory = mxObj.Owner.Mandatory;
            pFavoriteList.Owner.OptionListId = mxObj.Owner.OptionListId;
            pFavoriteList.Owner.ResourceId = mxObj.Owner.ResourceId;
            pFavoriteList.Owner.FieldLabel = mxObj.Owner.FieldLabel;
            pFavoriteList.Owner.FieldName = mxObj.Owner.FieldName;
            pFavoriteList.Owner.Tag = mxObj.Owner.Tag;
            pFavoriteList.ReadAccess.Modifiable = mxObj.ReadAccess.Modifiable;
            pFavoriteList.ReadAccess.MustBeUserOrGroupKey = mxObj.ReadAccess.MustBeUserOrGroupKey;
            pFavoriteList.ReadAccess.MustBeUserKey = mxObj.ReadAccess.MustBeUserKey;
            pFavoriteList.ReadAccess.MaximumCharacters = mxObj.ReadAccess.MaximumCharacters;
            pFavoriteList.ReadAccess.MinimumCharacters = mxObj.ReadAccess.MinimumCharacters;
            pFavoriteList.ReadAccess.Value = mxObj.ReadAccess.Value;
            pFavoriteList.ReadAccess.Key = mxObj.ReadAccess.Key;
            pFavoriteList.ReadAccess.OptionListDefined = mxObj.ReadAccess.OptionListDefined;
            pFavoriteList.ReadAccess.OptionListExclusive = mxObj.ReadAccess.OptionListExclusive;
            pFavoriteList.ReadAccess.Mandatory = mxObj.ReadAccess.Mandatory;
            pFavoriteList.ReadAccess.OptionListId = mxObj.ReadAccess.OptionListId;
            pFavoriteList.ReadAccess.ResourceId = mxObj.ReadAccess.ResourceId;
            pFavoriteList.ReadAccess.FieldLabel = mxObj.ReadAccess.FieldLabel;
            pFavoriteList.ReadAccess.FieldName = mxObj.ReadAccess.FieldName;
            pFavoriteList.ReadAccess.Tag = mxObj.ReadAccess.Tag;
            pFavoriteList.Name.Modifiable = mxObj.Name.Modifiable;
            pFavoriteList.Name.MustBeUserOrGroupKey = mxObj.Name.MustBeUserOrGroupKey;
            pFavoriteList.Name.MustBeUserKey = mxObj.Name.MustBeUserKey;
            pFavoriteList.Name.MaximumCharacters = mxObj.Name.MaximumCharacters;
            pFavoriteList.Name.MinimumCharacters = mxObj.Name.MinimumCharacters;
            pFavoriteList.Name.Value = mxObj.Name.Value;
            pFavoriteList.Name.Key = mxObj.Name.Key;
            pFavoriteList.Name.OptionListDefined = mxObj.Name.OptionListDefined;
            pFavoriteList.Name.OptionListExclusive = mxObj.Name.OptionListExclusive;
            pFavoriteList.Name.Mandatory = mxObj.Name.Mandatory;
            pFavoriteList.Name.OptionListId = mxObj.Name.OptionListId;
            pFavoriteList.Name.ResourceId = mxObj.Name.ResourceId;
            pFavoriteList.Name.FieldLabel = mxObj.Name.FieldLabel;
            pFavoriteList.Name.FieldName = mxObj.Name.FieldName;
            pFavoriteList.Name.Tag = mxObj.Name.Tag;
            pFavoriteList.Creator.Modifiable = mxObj.Creator.Modifiable;
            pFavoriteList.Creator.MustBeUserOrGroupKey = mxObj.Creator.MustBeUserOrGroupKey;
            pFavoriteList.Creator.MustBeUserKey = mxObj.Creator.MustBeUserKey;
            pFavoriteList.Creator.MaximumCharacters = mxObj.Creator.MaximumCharacters;
            pFavoriteList.Creator.MinimumCharacters = mxObj.Creator.MinimumCharacters;
            pFavoriteList.Creator.Value = mxObj.Creator.Value;
            pFavoriteList.Creator.Key = mxObj.Creator.Key;
            pFavoriteList.Creator.OptionListDefined = mxObj.Creator.OptionListDefined;
            pFavoriteList.Creator.OptionListExclusive = mxObj.Creator.OptionListExclusive;
            pFavoriteList.Creator.Mandatory = mxObj.Creator.Mandatory;
            pFavoriteList.Creator.OptionListId = mxObj.Creator.OptionListId;
            pFavoriteList.Creator.ResourceId = mxObj.Creator.ResourceId;
            pFavoriteList.Creator.FieldLabel = mxObj.Creator.FieldLabel;
            pFavoriteList.Creator.FieldName = mxObj.Creator.FieldName;
            pFavoriteList.Creator.Tag = mxObj.Creator.Tag;
            pFavoriteList.CreationDate.Modifiable = mxObj.CreationDate.Modifiable;
            pFavoriteList.CreationDate.NullPossible = mxObj.CreationDate.NullPossible;
            pFavoriteList.CreationDate.TimeValue = mxObj.CreationDate.TimeValue;
            pFavoriteList.CreationDate.DateValue = mxObj.CreationDate.DateValue;
            pFavoriteList.CreationDate.Value = mxObj.CreationDate.Value;
            // The pattern comes from the static MxDateTime setting, not from this object. Every
            // returned CreationDate carries the same pattern.
            pFavoriteList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pFavoriteList.CreationDate.Key = mxObj.CreationDate.Key;
            pFavoriteList.CreationDate.OptionListDefined = mxObj.CreationDate.OptionListDefined;
            pFavoriteList.CreationDate.OptionListExclusive = mxObj.CreationDate.OptionListExclusive;
            pFavoriteList.CreationDate.Mandatory = mxObj.CreationDate.Mandatory;
            pFavoriteList.CreationDate.OptionListId = mxObj.CreationDate.OptionListId;
            pFavoriteList.CreationDate.ResourceId = mxObj.CreationDate.ResourceId;
            pFavoriteList.CreationDate.FieldLabel = mxObj.CreationDate.FieldLabel;
            pFavoriteList.CreationDate.FieldName = mxObj.CreationDate.FieldName;
            pFavoriteList.CreationDate.Tag = mxObj.CreationDate.Tag;
            pFavoriteList.DisplayName = mxObj.DisplayName;
            // The key is copied last. A list sent without a key comes back with whatever key the
            // object holds after Update, and that is the value to send on later calls.
            pFavoriteList.Key = mxObj.Key;
        }
        catch (Valraria.Data.MxException e )
        {
            // Only MxException is turned into a false return with errMsg filled. Any other
            // exception, including a NullReferenceException from a null pFavoriteList or a null
            // field object, leaves the method, and ASMX reports it to the client as a SOAP fault.
            Ret_Val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return Ret_Val;
    }

    /// <summary>
    /// Reads the columns of one column setup, flattening each Valraria.Data.Column into a
    /// web-service Column. bStripProblemColumns is passed through to ReadColumnList unchanged.
    /// Returns false with errMsg filled only when an MxException is thrown.
    /// </summary>
    [WebMethod]
    public Boolean ColumnSetupAccessReadColumnList(
        String             sLoginString,
        String             sColumnSetupKey,
        Boolean            bStripProblemColumns,
        ref Column[]       ReturnValue,
        out ErrorMessage              errMsg)
    {
        Boolean Ret_Val = true;
        errMsg = null;


        try
        {
            Valraria.Data.AddressBookMaster mxDataObj;
            mxDataObj = GetAddressBookMaster();
            Valraria.Data.ColumnSetupAccess mxAccessObj;
            mxAccessObj = mxDataObj.CreateColumnSetupAccess(sLoginString);
            // Field labels are switched off before the column list is read.
            mxAccessObj.PopulateFieldLabels = false;
            Valraria.Data.ColumnList  retobj;
            retobj = mxAccessObj.ReadColumnList(
                sColumnSetupKey,
                bStripProblemColumns);
            // The array is sized from Count before the loop, so a column list with no entries
            // comes back as a zero-length array and a true result, not as null.
            ReturnValue = new Column[retobj.Count];
            for (int i = 0; i < retobj.Count; i++)
            {
                ReturnValue[i] = new Column();
                // Each element is read through an as cast. An element that is not a
                // Valraria.Data.Column gives null, and the property access then throws a
                // NullReferenceException, which the catch below does not handle. Numeric fields
                // such as ColumnSetupId and Width carry MaximumValue and MinimumValue. Text fields
                // such as Header carry MaximumCharacters and MinimumCharacters instead.
                ReturnValue[i].ColumnSetupId.Value = (retobj[i] as Valraria.Data.Column).ColumnSetupId.Value ;
                ReturnValue[i].ColumnSetupId.MaximumValue = (retobj[i] as Valraria.Data.Column).ColumnSetupId.MaximumValue ;
                ReturnValue[i].ColumnSetupId.MinimumValue = (retobj[i] as Valraria.Data.Column).ColumnSetupId.MinimumValue ;
                ReturnValue[i].ColumnSetupId.Key = (retobj[i] as Valraria.Data.Column).ColumnSetupId.Key ;
                ReturnValue[i].ColumnSetupId.OptionListDefined = (retobj[i] as Valraria.Data.Column).ColumnSetupId.OptionListDefined ;
                ReturnValue[i].ColumnSetupId.OptionListExclusive = (retobj[i] as Valraria.Data.Column).ColumnSetupId.OptionListExclusive ;
                ReturnValue[i].ColumnSetupId.Mandatory = (retobj[i] as Valraria.Data.Column).ColumnSetupId.Mandatory ;
                ReturnValue[i].ColumnSetupId.OptionListId = (retobj[i] as Valraria.Data.Column).ColumnSetupId.OptionListId ;
                ReturnValue[i].ColumnSetupId.ResourceId = (retobj[i] as Valraria.Data.Column).ColumnSetupId.ResourceId ;
                ReturnValue[i].ColumnSetupId.Modifiable = (retobj[i] as Valraria.Data.Column).ColumnSetupId.Modifiable ;
                ReturnValue[i].ColumnSetupId.FieldLabel = (retobj[i] as Valraria.Data.Column).ColumnSetupId.FieldLabel ;
                ReturnValue[i].ColumnSetupId.FieldName = (retobj[i] as Valraria.Data.Column).ColumnSetupId.FieldName ;
                ReturnValue[i].ColumnSetupId.Tag = (retobj[i] as Valraria.Data.Column).ColumnSetupId.Tag ;
                ReturnValue[i].ColumnId.Value = (retobj[i] as Valraria.Data.Column).ColumnId.Value ;
                ReturnValue[i].ColumnId.MaximumValue = (retobj[i] as Valraria.Data.Column).ColumnId.MaximumValue ;
                ReturnValue[i].ColumnId.MinimumValue = (retobj[i] as Valraria.Data.Column).ColumnId.MinimumValue ;
                ReturnValue[i].ColumnId.Key = (retobj[i] as Valraria.Data.Column).ColumnId.Key ;
                ReturnValue[i].ColumnId.OptionListDefined = (retobj[i] as Valraria.Data.Column).ColumnId.OptionListDefined ;
                ReturnValue[i].ColumnId.OptionListExclusive = (retobj[i] as Valraria.Data.Column).ColumnId.OptionListExclusive ;
                ReturnValue[i].ColumnId.Mandatory = (retobj[i] as Valraria.Data.Column).ColumnId.Mandatory ;
                ReturnValue[i].ColumnId.OptionListId = (retobj[i] as Valraria.Data.Column).ColumnId.OptionListId ;
                ReturnValue[i].ColumnId.ResourceId = (retobj[i] as Valraria.Data.Column).ColumnId.ResourceId ;
                ReturnValue[i].ColumnId.Modifiable = (retobj[i] as Valraria.Data.Column).ColumnId.Modifiable ;
                ReturnValue[i].ColumnId.FieldLabel = (retobj[i] as Valraria.Data.Column).ColumnId.FieldLabel ;
                ReturnValue[i].ColumnId.FieldName = (retobj[i] as Valraria.Data.Column).ColumnId.FieldName ;
                ReturnValue[i].ColumnId.Tag = (retobj[i] as Valraria.Data.Column).ColumnId.Tag ;
                ReturnValue[i].Header.MustBeUserOrGroupKey = (retobj[i] as Valraria.Data.Column).Header.MustBeUserOrGroupKey ;
                ReturnValue[i].Header.MustBeUserKey = (retobj[i] as Valraria.Data.Column).Header.MustBeUserKey ;
                ReturnValue[i].Header.MaximumCharacters = (retobj[i] as Valraria.Data.Column).Header.MaximumCharacters ;
                ReturnValue[i].Header.MinimumCharacters = (retobj[i] as Valraria.Data.Column).Header.MinimumCharacters ;
                ReturnValue[i].Header.Value = (retobj[i] as Valraria.Data.Column).Header.Value ;
                ReturnValue[i].Header.Key = (retobj[i] as Valraria.Data.Column).Header.Key ;
                ReturnValue[i].Header.OptionListDefined = (retobj[i] as Valraria.Data.Column).Header.OptionListDefined ;
                ReturnValue[i].Header.OptionListExclusive = (retobj[i] as Valraria.Data.Column).Header.OptionListExclusive ;
                ReturnValue[i].Header.Mandatory = (retobj[i] as Valraria.Data.Column).Header.Mandatory ;
                ReturnValue[i].Header.OptionListId = (retobj[i] as Valraria.Data.Column).Header.OptionListId ;
                ReturnValue[i].Header.ResourceId = (retobj[i] as Valraria.Data.Column).Header.ResourceId ;
                ReturnValue[i].Header.Modifiable = (retobj[i] as Valraria.Data.Column).Header.Modifiable ;
                ReturnValue[i].Header.FieldLabel = (retobj[i] as Valraria.Data.Column).Header.FieldLabel ;
                ReturnValue[i].Header.FieldName = (retobj[i] as Valraria.Data.Column).Header.FieldName ;
                ReturnValue[i].Header.Tag = (retobj[i] as Valraria.Data.Column).Header.Tag ;
                ReturnValue[i].Width.Value = (retobj[i] as Valraria.Data.Column).Width.Value ;
                ReturnValue[i].Width.MaximumValue = (retobj[i] as Valraria.Data.Column).Width.MaximumValue ;
                ReturnValue[i].Width.MinimumValue = (retobj[i] as Valraria.Data.Column).Width.MinimumValue ;
                ReturnValue[i].Width.Key = (retobj[i] as Valraria.Data.Column).Width.Key ;
                ReturnValue[i].Width.OptionListDefined = (retobj[i] as Valraria.Data.Column).Width.OptionListDefined ;
                ReturnValue[i].Width.OptionListExclusive = (retobj[i] as Valraria.Data.Column).Width.OptionListExclusive ;
                ReturnValue[i].Width.Mandatory = (retobj[i] as Valraria.Data.Column).Width.Mandatory ;
                ReturnValue[i].Width.OptionListId = (retobj[i] as Valraria.Data.Column).Width.OptionListId ;
                ReturnValue[i].Width.ResourceId = (retobj[i] as Valraria.Data.Column).Width.ResourceId ;
                ReturnValue[i].Width.Modifiable = (retobj[i] as Valraria.Data.Column).Width.Modifiable ;
                ReturnValue[i].Width.FieldLabel = (retobj[i] as Valraria.Data.Column).Width.FieldLabel ;
                ReturnValue[i].Width.FieldName = (retobj[i] as Valraria.Data.Column).Width.FieldName ;
                ReturnValue[i].Width.Tag = (retobj[i] as Valraria.Data.Column).Width.Tag ;
                ReturnValue[i].Text.MustBeUserOrGroupKey = (retobj[i] as Valraria.Data.Column).Text.MustBeUserOrGroupKey ;
                ReturnValue[i].Text.MustBeUserKey = (retobj[i] as Valraria.Data.Column).Text.MustBeUserKey ;
                ReturnValue[i].Text.MaximumCharacters = (retobj[i] as Valraria.Data.Column).Text.MaximumCharacters ;
                ReturnValue[i].Text.MinimumCharacters = (retobj[i] as Valraria.Data.Column).Text.MinimumCharacters ;
                ReturnValue[i].Text.Value = (retobj[i] as Valraria.Data.Column).Text.Value ;
                ReturnValue[i].Text.Key = (retobj[i] as Valraria.Data.Column).Text.Key ;
                ReturnValue[i].Text.OptionListDefined = (retobj[i] as Valraria.Data.Column).Text.OptionListDefined ;
                ReturnValue[i].Text.OptionListExclusive = (retobj[i] as Valraria.Data.Column).Text.OptionListExclusive ;
                ReturnValue[i].Text.Mandatory = (retobj[i] as Valraria.Data.Column).Text.Mandatory ;
                ReturnValue[i].Text.OptionListId = (retobj[i] as Valraria.Data.Column).Text.OptionListId ;
                ReturnValue[i].Text.ResourceId = (retobj[i] as Valraria.Data.Column).Text.ResourceId ;
                ReturnValue[i].Text.Modifiable = (retobj[i] as Valraria.Data.Column).Text.Modifiable ;
                ReturnValue[i].Text.FieldLabel = (retobj[i] as Valraria.Data.Column).Text.FieldLabel ;
                ReturnValue[i].Text.FieldName = (retobj[i] as Valraria.Data.Column).Text.FieldName ;
                ReturnValue[i].Text.Tag = (retobj[i] as Valraria.Data.Column).Text.Tag ;
                ReturnValue[i].SortText.MustBeUserOrGroupKey = (retobj[i] as Valraria.Data.Column).SortText.MustBeUserOrGroupKey ;
                ReturnValue[i].SortText.MustBeUserKey = (retobj[i] as Valraria.Data.Column).SortText.MustBeUserKey ;
                ReturnValue[i].SortText.MaximumCharacters = (retobj[i] as Valraria.Data.Column).SortText.MaximumCharacters ;
                ReturnValue[i].SortText.MinimumCharacters = (retobj[i] as Valraria.Data.Column).SortText.MinimumCharacters ;
                ReturnValue[i].SortText.Value = (retobj[i] as Valraria.Data.Column).SortText.Value ;
                ReturnValue[i].SortText.Key = (retobj[i] as Valraria.Data.Column).SortText.Key ;
                ReturnValue[i].SortText.OptionListDefined = (retobj[i] as Valraria.Data.Column).SortText.OptionListDefined ;
                ReturnValue[i].SortText.OptionListExclusive = (retobj[i] as Valraria.Data.Column).SortText.OptionListExclusive ;
                ReturnValue[i].SortText.Mandatory = (retobj[i] as Valraria.Data.Column).SortText.Mandatory ;
                ReturnValue[i].SortText.OptionListId = (retobj[i] as Valraria.Data.Column).SortText.OptionListId ;
                ReturnValue[i].SortText.ResourceId = (retobj[i] as Valraria.Data.Column).SortText.ResourceId ;
                ReturnValue[i].SortText.Modifiable = (retobj[i] as Valraria.Data.Column).SortText.Modifiable ;
                ReturnValue[i].SortText.FieldLabel = (retobj[i] as Valraria.Data.Column).SortText.FieldLabel ;
                ReturnValue[i].SortText.FieldName = (retobj[i] as Valraria.Data.Column).SortText.FieldName ;
                ReturnValue[i].SortText.Tag = (retobj[i] as Valraria.Data.Column).SortText.Tag ;
                ReturnValue[i].IncludeIcon.Value = (retobj[i] as Valraria.Data.Column).IncludeIcon.Value ;
                ReturnValue[i].IncludeIcon.Key = (retobj[i] as Valraria.Data.Column).IncludeIcon.Key ;
                ReturnValue[i].IncludeIcon.OptionListDefined = (retobj[i] as Valraria.Data.Column).IncludeIcon.OptionListDefined ;
                ReturnValue[i].IncludeIcon.OptionListExclusive = (retobj[i] as Valraria.Data.Column).IncludeIcon.OptionListExclusive ;
                ReturnValue[i].IncludeIcon.Mandatory = (retobj[i] as Valraria.Data.Column).IncludeIcon.Mandatory ;
                ReturnValue[i].IncludeIcon.OptionListId = (retobj[i] as Valraria.Data.Column).IncludeIcon.OptionListId ;
                ReturnValue[i].IncludeIcon.ResourceId = (retobj[i] as Valraria.Data.Column).IncludeIcon.ResourceId ;
                ReturnValue[i].IncludeIcon.Modifiable = (retobj[i] as Valraria.Data.Column).IncludeIcon.Modifiable ;
                ReturnValue[i].IncludeIcon.FieldLabel = (retobj[i] as Valraria.Data.Column).IncludeIcon.FieldLabel ;
                ReturnValue[i].IncludeIcon.FieldName = (retobj[i] as Valraria.Data.Column).IncludeIcon.FieldName ;
                ReturnValue[i].IncludeIcon.Tag = (retobj[i] as Valraria.Data.Column).IncludeIcon.Tag ;
                // The column's own key is copied after all of its fields. Each returned Column
                // carries the key of the column it was built from.
                ReturnValue[i].Key = (retobj[i] as Valraria.Data.Column).Key;
            }
        }
        catch (Valraria.Data.MxException e )
        {
            // If ReadColumnList throws, ReturnValue keeps whatever the caller sent. An MxException
            // raised after the array is allocated leaves ReturnValue replaced by a partly filled
            // array.
            Ret_Val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return Ret_Val;
    }

    /// <summary>
    /// Returns the key of the user identified by sLoginString, through the ref parameter.
    /// ArticleAccess is used only to open a session for that login.
    /// </summary>
    [WebMethod]
    public Boolean ArticleAccessGetLoggedInUserKey(
        String                 sLoginString,
        ref string             ReturnValue,
        out ErrorMessage       errMsg)
    {
        Boolean Ret_Val = true;
        errMsg = null;


        try
        {
            Valraria.Data.AddressBookMaster mxDataObj;
            mxDataObj = GetAddressBookMaster();
            Valraria.Data.ArticleAccess mxAccessObj;
            mxAccessObj = mxDataObj.CreateArticleAccess(sLoginString);
            // Field labels are switched off as in the other methods, although only a user key is
            // read here.
            mxAccessObj.PopulateFieldLabels = false;

            // ReturnValue is written only when the call succeeds. On an MxException it goes back
            // to the caller unchanged, and errMsg carries the reason.
            ReturnValue = mxAccessObj.GetLoggedInUserKey();
        }
        catch (Valraria.Data.MxException e )
        {
            // As in the other methods, only MxException is reported through errMsg. Other
            // exceptions reach the client as SOAP faults.
            Ret_Val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return Ret_Val;
    }
}
