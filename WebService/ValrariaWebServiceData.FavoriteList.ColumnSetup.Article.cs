/*
 * Three web methods that each get the address-book master, create an access object from the
 * caller's login string, switch off field-label population, make one data call and translate the
 * result into web-service types. FavoriteListAccessUpdate copies a client favorite list onto a new
 * data object, updates it, then writes the stored values and per-field rules back into the same
 * ref parameter. ColumnSetupAccessReadColumnList reads the columns of one column setup and
 * flattens them into a Column array. ArticleAccessGetLoggedInUserKey returns the key of the user
 * behind the login string. Each reports failure by returning false with errMsg filled from a
 * caught MxException; exceptions of any other type are not caught here.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Round-trips one favorite list: the client's object goes in through the ref parameter and
    /// comes back overwritten with what Update left in the data object, including Key and
    /// DisplayName. pFavoriteList and its Owner, ReadAccess, Name, Creator and CreationDate members
    /// are dereferenced without null checks, so they must all be set. A null there raises a
    /// NullReferenceException, which the MxException handler below does not catch.
    /// </summary>
    [WebMethod]
    public Boolean FavoriteListAccessUpdate(
        String               sLoginString,
        ref FavoriteList     pFavoriteList,
        out ErrorMessage     errMsg)
    {
        // Stays true unless the MxException handler runs, so it is the success flag the caller
        // checks before reading pFavoriteList.
        Boolean Ret_Val = true;
        // errMsg is an out parameter and must be assigned on every path; null here means no error
        // on the success path.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mxDataObj;
            // Every Valraria.Data call in this method goes through access objects created from
            // this master.
            mxDataObj = GetAddressBookMaster();
            Valraria.Data.FavoriteListAccess mxAccessObj;
            // The access object lives only in this local, so every request gets one from its own
            // login string and nothing is shared between requests through it.
            mxAccessObj = mxDataObj.CreateFavoriteListAccess(sLoginString);
            // Set before Update so the setting applies to that call and to the field data copied
            // back afterwards.
            mxAccessObj.PopulateFieldLabels = false;
            Valraria.Data.FavoriteList mxObj;
            // A new data object is built on each call rather than loaded, so only fields copied
            // below reach Update.
            mxObj = new Valraria.Data.FavoriteList();
            // A null or empty key is skipped, so ResetKey is only called with a non-empty key. For
            // example, Key "" leaves mxObj with the key its constructor gave it.
            if (pFavoriteList.Key != null && pFavoriteList.Key.Length > 0)
                mxObj.ResetKey( pFavoriteList.Key );
            // The Modifiable flag is read from mxObj, not from the client's copy. A client sending
            // Modifiable = true cannot force a field to be written, and a field not modifiable on
            // mxObj keeps its constructed value and tag.
            if (mxObj.Owner.Modifiable)
            {
                // A null Value is not copied, so the field keeps its constructed value. Tag on the
                // next line is copied even when null.
                if (pFavoriteList.Owner.Value != null)
                    mxObj.Owner.Value = pFavoriteList.Owner.Value;
                mxObj.Owner.Tag = pFavoriteList.Owner.Tag;
            }
            // Same rule as Owner: copied only when mxObj reports the field modifiable, with Value
            // skipped on null.
            if (mxObj.ReadAccess.Modifiable)
            {
                if (pFavoriteList.ReadAccess.Value != null)
                    mxObj.ReadAccess.Value = pFavoriteList.ReadAccess.Value;
                mxObj.ReadAccess.Tag = pFavoriteList.ReadAccess.Tag;
            }
            // Same modifiable and null-value rule as Owner, applied to Name.
            if (mxObj.Name.Modifiable)
            {
                if (pFavoriteList.Name.Value != null)
                    mxObj.Name.Value = pFavoriteList.Name.Value;
                mxObj.Name.Tag = pFavoriteList.Name.Tag;
            }
            // Same modifiable and null-value rule as Owner, applied to Creator.
            if (mxObj.Creator.Modifiable)
            {
                if (pFavoriteList.Creator.Value != null)
                    mxObj.Creator.Value = pFavoriteList.Creator.Value;
                mxObj.Creator.Tag = pFavoriteList.Creator.Tag;
            }
            // The date field is set in three parts, in the order TimeValue, DateValue, Value, and
            // each part only when non-null. When a client sends all three, Value is the last one
            // assigned.
            if (mxObj.CreationDate.Modifiable)
            {
                if (pFavoriteList.CreationDate.TimeValue != null)
                    mxObj.CreationDate.TimeValue = pFavoriteList.CreationDate.TimeValue;
                if (pFavoriteList.CreationDate.DateValue != null)
                    mxObj.CreationDate.DateValue = pFavoriteList.CreationDate.DateValue;
                if (pFavoriteList.CreationDate.Value != null)
                    mxObj.CreationDate.Value = pFavoriteList.CreationDate.Value;
                mxObj.CreationDate.Tag = pFavoriteList.CreationDate.Tag;
            }
            // From here on mxObj holds whatever Update left in it, and every field below is copied
            // from it. If Update throws an MxException, none of the copy-back runs and
            // pFavoriteList keeps what the client sent.
            mxAccessObj.Update( mxObj );
            // The copy-back covers every field, whether or not it was written above, so the client
            // receives the current constraints (modifiable, length limits, option list, mandatory)
            // and values. Values the client sent are overwritten by mxObj's values, including
            // nulls.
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
            // ReadAccess is copied back with the same set of members as Owner.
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
            // Name is copied back with the same set of members as Owner.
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
            // Creator is copied back with the same set of members as Owner.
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
            // The date field carries NullPossible and the three value parts instead of the
            // user-key and character-limit members of the text fields.
            pFavoriteList.CreationDate.Modifiable = mxObj.CreationDate.Modifiable;
            pFavoriteList.CreationDate.NullPossible = mxObj.CreationDate.NullPossible;
            pFavoriteList.CreationDate.TimeValue = mxObj.CreationDate.TimeValue;
            pFavoriteList.CreationDate.DateValue = mxObj.CreationDate.DateValue;
            pFavoriteList.CreationDate.Value = mxObj.CreationDate.Value;
            // The pattern comes from the static MxDateTime member rather than from mxObj, so every
            // favorite list returns the same pattern.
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
            // DisplayName and Key are returned last. A client that sent no key receives whatever
            // key mxObj has after Update.
            pFavoriteList.DisplayName = mxObj.DisplayName;
            pFavoriteList.Key = mxObj.Key;
        }
        catch (Valraria.Data.MxException e )
        {
            // Failure is reported through the return value and errMsg, not by letting the
            // exception reach the SOAP layer.
            Ret_Val = false;
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception's ErrorDetail and ErrorMessage.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // True on success; false only when an MxException was caught.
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
        // Same success-flag and errMsg convention as FavoriteListAccessUpdate.
        Boolean Ret_Val = true;
        errMsg = null;


        try
        {
            Valraria.Data.AddressBookMaster mxDataObj;
            // A new access object is created per request from sLoginString, as in the other
            // methods of this class.
            mxDataObj = GetAddressBookMaster();
            Valraria.Data.ColumnSetupAccess mxAccessObj;
            mxAccessObj = mxDataObj.CreateColumnSetupAccess(sLoginString);
            // Set before ReadColumnList so the read runs with field-label population off.
            mxAccessObj.PopulateFieldLabels = false;
            Valraria.Data.ColumnList  retobj;
            // sColumnSetupKey and bStripProblemColumns go to ReadColumnList as received, with no
            // checks here.
            retobj = mxAccessObj.ReadColumnList(
                sColumnSetupKey,
                bStripProblemColumns);
            // ReturnValue is replaced only after ReadColumnList returns. If that call throws, the
            // caller keeps the array it passed in. A list with zero columns yields an empty array,
            // not null.
            ReturnValue = new Column[retobj.Count];
            // Columns keep the order and index of the ColumnList; ReturnValue[i] always
            // corresponds to retobj[i].
            for (int i = 0; i < retobj.Count; i++)
            {
                // Every sub-field assigned below is dereferenced at once, so the Column
                // constructor has to create ColumnSetupId, ColumnId, Header, Width, Text, SortText
                // and IncludeIcon.
                ReturnValue[i] = new Column();
                // Numeric fields such as ColumnSetupId and Width carry MaximumValue and
                // MinimumValue. Text fields such as Header carry MaximumCharacters and
                // MinimumCharacters instead.
                ReturnValue[i].ColumnSetupId.Value = retobj[i].ColumnSetupId.Value ;
                ReturnValue[i].ColumnSetupId.MaximumValue = retobj[i].ColumnSetupId.MaximumValue ;
                ReturnValue[i].ColumnSetupId.MinimumValue = retobj[i].ColumnSetupId.MinimumValue ;
                ReturnValue[i].ColumnSetupId.Key = retobj[i].ColumnSetupId.Key ;
                ReturnValue[i].ColumnSetupId.OptionListDefined = retobj[i].ColumnSetupId.OptionListDefined ;
                ReturnValue[i].ColumnSetupId.OptionListExclusive = retobj[i].ColumnSetupId.OptionListExclusive ;
                ReturnValue[i].ColumnSetupId.Mandatory = retobj[i].ColumnSetupId.Mandatory ;
                ReturnValue[i].ColumnSetupId.OptionListId = retobj[i].ColumnSetupId.OptionListId ;
                ReturnValue[i].ColumnSetupId.ResourceId = retobj[i].ColumnSetupId.ResourceId ;
                ReturnValue[i].ColumnSetupId.Modifiable = retobj[i].ColumnSetupId.Modifiable ;
                ReturnValue[i].ColumnSetupId.FieldLabel = retobj[i].ColumnSetupId.FieldLabel ;
                ReturnValue[i].ColumnSetupId.FieldName = retobj[i].ColumnSetupId.FieldName ;
                ReturnValue[i].ColumnSetupId.Tag = retobj[i].ColumnSetupId.Tag ;
                // ColumnId is copied with the same members as ColumnSetupId.
                ReturnValue[i].ColumnId.Value = retobj[i].ColumnId.Value ;
                ReturnValue[i].ColumnId.MaximumValue = retobj[i].ColumnId.MaximumValue ;
                ReturnValue[i].ColumnId.MinimumValue = retobj[i].ColumnId.MinimumValue ;
                ReturnValue[i].ColumnId.Key = retobj[i].ColumnId.Key ;
                ReturnValue[i].ColumnId.OptionListDefined = retobj[i].ColumnId.OptionListDefined ;
                ReturnValue[i].ColumnId.OptionListExclusive = retobj[i].ColumnId.OptionListExclusive ;
                ReturnValue[i].ColumnId.Mandatory = retobj[i].ColumnId.Mandatory ;
                ReturnValue[i].ColumnId.OptionListId = retobj[i].ColumnId.OptionListId ;
                ReturnValue[i].ColumnId.ResourceId = retobj[i].ColumnId.ResourceId ;
                ReturnValue[i].ColumnId.Modifiable = retobj[i].ColumnId.Modifiable ;
                ReturnValue[i].ColumnId.FieldLabel = retobj[i].ColumnId.FieldLabel ;
                ReturnValue[i].ColumnId.FieldName = retobj[i].ColumnId.FieldName ;
                ReturnValue[i].ColumnId.Tag = retobj[i].ColumnId.Tag ;
                // Header is the first text field. Unlike the favorite-list copy-back, the text
                // fields here are copied with their value in the middle of the list, but the set
                // of members matches the favorite-list text fields.
                ReturnValue[i].Header.MustBeUserOrGroupKey = retobj[i].Header.MustBeUserOrGroupKey ;
                ReturnValue[i].Header.MustBeUserKey = retobj[i].Header.MustBeUserKey ;
                ReturnValue[i].Header.MaximumCharacters = retobj[i].Header.MaximumCharacters ;
                ReturnValue[i].Header.MinimumCharacters = retobj[i].Header.MinimumCharacters ;
                ReturnValue[i].Header.Value = retobj[i].Header.Value ;
                ReturnValue[i].Header.Key = retobj[i].Header.Key ;
                ReturnValue[i].Header.OptionListDefined = retobj[i].Header.OptionListDefined ;
                ReturnValue[i].Header.OptionListExclusive = retobj[i].Header.OptionListExclusive ;
                ReturnValue[i].Header.Mandatory = retobj[i].Header.Mandatory ;
                ReturnValue[i].Header.OptionListId = retobj[i].Header.OptionListId ;
                ReturnValue[i].Header.ResourceId = retobj[i].Header.ResourceId ;
                ReturnValue[i].Header.Modifiable = retobj[i].Header.Modifiable ;
                ReturnValue[i].Header.FieldLabel = retobj[i].Header.FieldLabel ;
                ReturnValue[i].Header.FieldName = retobj[i].Header.FieldName ;
                ReturnValue[i].Header.Tag = retobj[i].Header.Tag ;
                // Width is copied with the same members as ColumnSetupId, including its value
                // range.
                ReturnValue[i].Width.Value = retobj[i].Width.Value ;
                ReturnValue[i].Width.MaximumValue = retobj[i].Width.MaximumValue ;
                ReturnValue[i].Width.MinimumValue = retobj[i].Width.MinimumValue ;
                ReturnValue[i].Width.Key = retobj[i].Width.Key ;
                ReturnValue[i].Width.OptionListDefined = retobj[i].Width.OptionListDefined ;
                ReturnValue[i].Width.OptionListExclusive = retobj[i].Width.OptionListExclusive ;
                ReturnValue[i].Width.Mandatory = retobj[i].Width.Mandatory ;
                ReturnValue[i].Width.OptionListId = retobj[i].Width.OptionListId ;
                ReturnValue[i].Width.ResourceId = retobj[i].Width.ResourceId ;
                ReturnValue[i].Width.Modifiable = retobj[i].Width.Modifiable ;
                ReturnValue[i].Width.FieldLabel = retobj[i].Width.FieldLabel ;
                ReturnValue[i].Width.FieldName = retobj[i].Width.FieldName ;
                ReturnValue[i].Width.Tag = retobj[i].Width.Tag ;
                // Text is copied with the same members as Header.
                ReturnValue[i].Text.MustBeUserOrGroupKey = retobj[i].Text.MustBeUserOrGroupKey ;
                ReturnValue[i].Text.MustBeUserKey = retobj[i].Text.MustBeUserKey ;
                ReturnValue[i].Text.MaximumCharacters = retobj[i].Text.MaximumCharacters ;
                ReturnValue[i].Text.MinimumCharacters = retobj[i].Text.MinimumCharacters ;
                ReturnValue[i].Text.Value = retobj[i].Text.Value ;
                ReturnValue[i].Text.Key = retobj[i].Text.Key ;
                ReturnValue[i].Text.OptionListDefined = retobj[i].Text.OptionListDefined ;
                ReturnValue[i].Text.OptionListExclusive = retobj[i].Text.OptionListExclusive ;
                ReturnValue[i].Text.Mandatory = retobj[i].Text.Mandatory ;
                ReturnValue[i].Text.OptionListId = retobj[i].Text.OptionListId ;
                ReturnValue[i].Text.ResourceId = retobj[i].Text.ResourceId ;
                ReturnValue[i].Text.Modifiable = retobj[i].Text.Modifiable ;
                ReturnValue[i].Text.FieldLabel = retobj[i].Text.FieldLabel ;
                ReturnValue[i].Text.FieldName = retobj[i].Text.FieldName ;
                ReturnValue[i].Text.Tag = retobj[i].Text.Tag ;
                // SortText is copied with the same members as Header.
                ReturnValue[i].SortText.MustBeUserOrGroupKey = retobj[i].SortText.MustBeUserOrGroupKey ;
                ReturnValue[i].SortText.MustBeUserKey = retobj[i].SortText.MustBeUserKey ;
                ReturnValue[i].SortText.MaximumCharacters = retobj[i].SortText.MaximumCharacters ;
                ReturnValue[i].SortText.MinimumCharacters = retobj[i].SortText.MinimumCharacters ;
                ReturnValue[i].SortText.Value = retobj[i].SortText.Value ;
                ReturnValue[i].SortText.Key = retobj[i].SortText.Key ;
                ReturnValue[i].SortText.OptionListDefined = retobj[i].SortText.OptionListDefined ;
                ReturnValue[i].SortText.OptionListExclusive = retobj[i].SortText.OptionListExclusive ;
                ReturnValue[i].SortText.Mandatory = retobj[i].SortText.Mandatory ;
                ReturnValue[i].SortText.OptionListId = retobj[i].SortText.OptionListId ;
                ReturnValue[i].SortText.ResourceId = retobj[i].SortText.ResourceId ;
                ReturnValue[i].SortText.Modifiable = retobj[i].SortText.Modifiable ;
                ReturnValue[i].SortText.FieldLabel = retobj[i].SortText.FieldLabel ;
                ReturnValue[i].SortText.FieldName = retobj[i].SortText.FieldName ;
                ReturnValue[i].SortText.Tag = retobj[i].SortText.Tag ;
                // IncludeIcon is copied with neither a value range nor character limits; only its
                // value and the shared option-list, mandatory, modifiable, label and tag members
                // are transferred.
                ReturnValue[i].IncludeIcon.Value = retobj[i].IncludeIcon.Value ;
                ReturnValue[i].IncludeIcon.Key = retobj[i].IncludeIcon.Key ;
                ReturnValue[i].IncludeIcon.OptionListDefined = retobj[i].IncludeIcon.OptionListDefined ;
                ReturnValue[i].IncludeIcon.OptionListExclusive = retobj[i].IncludeIcon.OptionListExclusive ;
                ReturnValue[i].IncludeIcon.Mandatory = retobj[i].IncludeIcon.Mandatory ;
                ReturnValue[i].IncludeIcon.OptionListId = retobj[i].IncludeIcon.OptionListId ;
                ReturnValue[i].IncludeIcon.ResourceId = retobj[i].IncludeIcon.ResourceId ;
                ReturnValue[i].IncludeIcon.Modifiable = retobj[i].IncludeIcon.Modifiable ;
                ReturnValue[i].IncludeIcon.FieldLabel = retobj[i].IncludeIcon.FieldLabel ;
                ReturnValue[i].IncludeIcon.FieldName = retobj[i].IncludeIcon.FieldName ;
                ReturnValue[i].IncludeIcon.Tag = retobj[i].IncludeIcon.Tag ;
                // The column's own key is copied last, after all its fields.
                ReturnValue[i].Key = retobj[i].Key;
            }
        }
        catch (Valraria.Data.MxException e )
        {
            // If the exception is thrown inside the loop, ReturnValue has already been replaced
            // and may be only partly filled, so callers should check the return value before
            // reading it.
            Ret_Val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // True when the read and the copy finished; false only after an MxException.
        return Ret_Val;
    }

    /// <summary>
    /// Returns, through ReturnValue, the user key that ArticleAccess reports for the login string.
    /// The access object is created and configured in the same way as in the two methods above.
    /// </summary>
    [WebMethod]
    public Boolean ArticleAccessGetLoggedInUserKey(
        String                 sLoginString,
        ref string             ReturnValue,
        out ErrorMessage       errMsg)
    {
        // Same success-flag and errMsg convention as the other methods of this class.
        Boolean Ret_Val = true;
        errMsg = null;


        try
        {
            Valraria.Data.AddressBookMaster mxDataObj;
            mxDataObj = GetAddressBookMaster();
            Valraria.Data.ArticleAccess mxAccessObj;
            mxAccessObj = mxDataObj.CreateArticleAccess(sLoginString);
            // Set before the call, as in the other methods, even though only a key string is
            // returned.
            mxAccessObj.PopulateFieldLabels = false;

            // ReturnValue is assigned only when GetLoggedInUserKey returns. On an MxException it
            // keeps the value the caller passed in.
            ReturnValue = mxAccessObj.GetLoggedInUserKey();
        }
        catch (Valraria.Data.MxException e )
        {
            // The MxException is turned into a false return and an ErrorMessage with Detail and
            // Message.
            Ret_Val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // True when the key was read; false when errMsg has been filled.
        return Ret_Val;
    }
}
