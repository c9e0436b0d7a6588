/*
 * Exposes three SOAP web methods that wrap group and right queries from the Valraria.Data address
 * book layer. Each method gets the address book master, creates an access object from the caller's
 * login string, turns off field label population and runs one query. It then copies the resulting
 * data-layer objects field by field into the service's own Group and Right types for the reply.
 * The compound right method also works the other way first: it rebuilds data-layer lists from the
 * caller's arrays, then writes the possibly changed lists back into those same ref arrays. Every
 * method reports success through its bool result and fills errMsg only when an MxException is
 * caught.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the system groups as service Group objects through ReturnValue. The bool result is
    /// true unless the data layer throws an MxException, in which case errMsg carries that
    /// exception's message and detail.
    /// </summary>
    [WebMethod]
    public bool GroupAccessGetSystemGroupList(string sLoginString,
                                              ref Group[] ReturnValue,
                                              out ErrorMessage errMsg)
    {
        // Starts as success and flips only inside the catch, so a call that reaches the end of the
        // try returns true even when the group list is empty.
        bool bSuccess = true;
        // errMsg is an out parameter, so it must be assigned on every path. Null here means no
        // error for callers that check it.
        errMsg = null;
        try
        {
        Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
        // A new access object is built from the login string on each call. That string is the only
        // caller identity this method passes to the data layer.
        Valraria.Data.GroupAccess groupAccess = abm.CreateGroupAccess(sLoginString);
        // Set before the query so the setting is in force while GetSystemGroupList builds its
        // results. The FieldLabel values copied below are whatever the data layer supplies with it
        // off.
        groupAccess.PopulateFieldLabels = false;
        Valraria.Data.GroupList ml_ReturnValue = groupAccess.GetSystemGroupList();
        int r0;
        
            // The array is replaced rather than filled, so anything the caller sent in ReturnValue
            // is discarded. An empty group list yields a zero-length array, not null. If the query
            // throws before this line, ReturnValue keeps the caller's value.
            ReturnValue = new Group[ml_ReturnValue.Count];
            for ( r0 = 0;  r0 < ml_ReturnValue.Count; r0++)
            {
                // Each field wrapper is copied member by member because the Valraria.Data objects
                // cannot be sent over the wire directly. When a property is added on either side,
                // it must be added here and in the matching blocks of the other methods.
                ReturnValue[r0] = new Group();
                // Each of the three wrapped fields, InternalGroupId, Name and Id, gets the same
                // fifteen properties in the same order. These cover the key and mandatory flags,
                // length limits, option list settings, label data, Value, Key and Tag.
                ReturnValue[r0].InternalGroupId.Modifiable = ml_ReturnValue[r0].InternalGroupId.Modifiable;
                ReturnValue[r0].InternalGroupId.MustBeUserOrGroupKey = ml_ReturnValue[r0].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[r0].InternalGroupId.MustBeUserKey = ml_ReturnValue[r0].InternalGroupId.MustBeUserKey;
                ReturnValue[r0].InternalGroupId.MaximumCharacters = ml_ReturnValue[r0].InternalGroupId.MaximumCharacters;
                ReturnValue[r0].InternalGroupId.MinimumCharacters = ml_ReturnValue[r0].InternalGroupId.MinimumCharacters;
                ReturnValue[r0].InternalGroupId.Value  = ml_ReturnValue[r0].InternalGroupId.Value;    
                ReturnValue[r0].InternalGroupId.Key = ml_ReturnValue[r0].InternalGroupId.Key;
                ReturnValue[r0].InternalGroupId.OptionListDefined = ml_ReturnValue[r0].InternalGroupId.OptionListDefined;
                ReturnValue[r0].InternalGroupId.OptionListExclusive =  ml_ReturnValue[r0].InternalGroupId.OptionListExclusive;
                ReturnValue[r0].InternalGroupId.Mandatory =  ml_ReturnValue[r0].InternalGroupId.Mandatory;
                ReturnValue[r0].InternalGroupId.OptionListId =  ml_ReturnValue[r0].InternalGroupId.OptionListId;
                ReturnValue[r0].InternalGroupId.ResourceId =  ml_ReturnValue[r0].InternalGroupId.ResourceId; 
                ReturnValue[r0].InternalGroupId.FieldLabel =  ml_ReturnValue[r0].InternalGroupId.FieldLabel; 
                ReturnValue[r0].InternalGroupId.FieldName =  ml_ReturnValue[r0].InternalGroupId.FieldName; 
                ReturnValue[r0].InternalGroupId.Tag =  ml_ReturnValue[r0].InternalGroupId.Tag; 
                ReturnValue[r0].Name.Modifiable = ml_ReturnValue[r0].Name.Modifiable;
                ReturnValue[r0].Name.MustBeUserOrGroupKey = ml_ReturnValue[r0].Name.MustBeUserOrGroupKey;
                ReturnValue[r0].Name.MustBeUserKey = ml_ReturnValue[r0].Name.MustBeUserKey;
                ReturnValue[r0].Name.MaximumCharacters = ml_ReturnValue[r0].Name.MaximumCharacters;
                ReturnValue[r0].Name.MinimumCharacters = ml_ReturnValue[r0].Name.MinimumCharacters;
                ReturnValue[r0].Name.Value  = ml_ReturnValue[r0].Name.Value;    
                ReturnValue[r0].Name.Key = ml_ReturnValue[r0].Name.Key;
                ReturnValue[r0].Name.OptionListDefined = ml_ReturnValue[r0].Name.OptionListDefined;
                ReturnValue[r0].Name.OptionListExclusive =  ml_ReturnValue[r0].Name.OptionListExclusive;
                ReturnValue[r0].Name.Mandatory =  ml_ReturnValue[r0].Name.Mandatory;
                ReturnValue[r0].Name.OptionListId =  ml_ReturnValue[r0].Name.OptionListId;
                ReturnValue[r0].Name.ResourceId =  ml_ReturnValue[r0].Name.ResourceId; 
                ReturnValue[r0].Name.FieldLabel =  ml_ReturnValue[r0].Name.FieldLabel; 
                ReturnValue[r0].Name.FieldName =  ml_ReturnValue[r0].Name.FieldName; 
                ReturnValue[r0].Name.Tag =  ml_ReturnValue[r0].Name.Tag; 
                ReturnValue[r0].Id.Modifiable = ml_ReturnValue[r0].Id.Modifiable;
                ReturnValue[r0].Id.MustBeUserOrGroupKey = ml_ReturnValue[r0].Id.MustBeUserOrGroupKey;
                ReturnValue[r0].Id.MustBeUserKey = ml_ReturnValue[r0].Id.MustBeUserKey;
                ReturnValue[r0].Id.MaximumCharacters = ml_ReturnValue[r0].Id.MaximumCharacters;
                ReturnValue[r0].Id.MinimumCharacters = ml_ReturnValue[r0].Id.MinimumCharacters;
                ReturnValue[r0].Id.Value  = ml_ReturnValue[r0].Id.Value;    
                ReturnValue[r0].Id.Key = ml_ReturnValue[r0].Id.Key;
                ReturnValue[r0].Id.OptionListDefined = ml_ReturnValue[r0].Id.OptionListDefined;
                ReturnValue[r0].Id.OptionListExclusive =  ml_ReturnValue[r0].Id.OptionListExclusive;
                ReturnValue[r0].Id.Mandatory =  ml_ReturnValue[r0].Id.Mandatory;
                ReturnValue[r0].Id.OptionListId =  ml_ReturnValue[r0].Id.OptionListId;
                ReturnValue[r0].Id.ResourceId =  ml_ReturnValue[r0].Id.ResourceId; 
                ReturnValue[r0].Id.FieldLabel =  ml_ReturnValue[r0].Id.FieldLabel; 
                ReturnValue[r0].Id.FieldName =  ml_ReturnValue[r0].Id.FieldName; 
                ReturnValue[r0].Id.Tag =  ml_ReturnValue[r0].Id.Tag; 
                // The group's own Key is copied separately from the per-field Key values above.
                // The compound right method reads this Key back through ResetKey when a client
                // returns the group.
                ReturnValue[r0].Key = ml_ReturnValue[r0].Key;
                
            }        
        }
        catch (MxException ex)
        {
            // Only MxException is turned into a false result with errMsg filled in. Any other
            // exception is not caught here and leaves the web method.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // The result is true with errMsg null, or false with errMsg set from the caught exception.
        return bSuccess;
    }
    
    /// <summary>
    /// Rebuilds the caller's user rights and groups as data-layer lists and asks RightAccess for
    /// the compound right list built from both. It returns three things: the result in ReturnValue,
    /// plus the two input arrays overwritten with the data layer's versions of their entries.
    /// </summary>
    [WebMethod]
    public bool RightAccessGetCompoundUserRightList(string sLoginString,
                                                    ref Right[] userRightList,
                                                    ref Group[] groupList,
                                                    ref Right[] ReturnValue,
                                                    out ErrorMessage errMsg)
    {
        // Same success and error handling as the group list method: true until an MxException is
        // caught.
        bool bSuccess = true;
        errMsg = null;
        try
        {
        Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
        Valraria.Data.RightAccess rightAccess = abm.CreateRightAccess(sLoginString);
        // Set before the lists are built and the query runs, so the setting applies to the
        // compound call.
        rightAccess.PopulateFieldLabels = false;
        // Only the Key of each incoming Right is carried over. Other data on the caller's objects,
        // such as RightCode, Access or the permission flags on subclasses, plays no part in
        // building this list.
        Valraria.Data.RightList ml_userRightList = new Valraria.Data.RightList(); 
            foreach (Right r in userRightList)
            {
                int i = 0;
                // Add returns the index of the new entry, and that index is used to reset its key.
                i=ml_userRightList.Add(new Valraria.Data.Right());
                // A null key and an empty key are treated alike: both leave the new data-layer
                // Right with the key it was constructed with.
                if (r.Key != null && r.Key.Length > 0)
                    ml_userRightList[i].ResetKey(r.Key);
            }
        
        // Groups are rebuilt the same way, one new data-layer Group per incoming element and in
        // the same order, so list positions match array positions.
        Valraria.Data.GroupList ml_groupList = new Valraria.Data.GroupList();
            foreach (Group g in groupList)
            {
                int i = 0;
                i=ml_groupList.Add(new Valraria.Data.Group());
                if (g.Key != null && g.Key.Length > 0)
                    ml_groupList[i].ResetKey(g.Key);

                // Modifiable is read from the freshly built data-layer Group, not from the
                // caller's copy, so the data layer decides which fields accept client values.
                if ( ml_groupList[i].InternalGroupId.Modifiable)
                {
                    if (g.InternalGroupId.Value != null )
                        ml_groupList[i].InternalGroupId.Value  = g.InternalGroupId.Value;
                    // Inside a modifiable field, Value is taken only when the caller sent a
                    // non-null one, while Tag is copied even when it is null. For example, a Name
                    // with Value null and Tag "x" keeps the data-layer Group's existing Name value
                    // but gets Tag "x".
                    ml_groupList[i].InternalGroupId.Tag  = g.InternalGroupId.Tag; 
                }

                if ( ml_groupList[i].Name.Modifiable)
                {
                    if (g.Name.Value != null )
                        ml_groupList[i].Name.Value  = g.Name.Value;
                    ml_groupList[i].Name.Tag  = g.Name.Tag; 
                }

                if ( ml_groupList[i].Id.Modifiable)
                {
                    if (g.Id.Value != null )
                        ml_groupList[i].Id.Value  = g.Id.Value;
                    ml_groupList[i].Id.Tag  = g.Id.Tag; 
                }
            }
            
        // The call receives both rebuilt lists. The loops below copy those lists back into the
        // caller's arrays, so any changes made to their entries during the call reach the caller.
        Valraria.Data.RightList ml_ReturnValue = rightAccess.GetCompoundUserRightList(ml_userRightList,ml_groupList);
        // Writes back by index into the caller's userRightList array. Its slots line up with the
        // list because one entry was added per element, in order.
        for (int r0 = 0; r0 < ml_userRightList.Count; r0++)
        {
            // Entries are matched on their exact runtime type with GetType, not with is or as. An
            // entry whose type derives from one of the four listed types therefore fails every
            // check and falls through to the plain Right branch.
            if (ml_userRightList[r0] == null)
                userRightList[r0] = null;
            else if (ml_userRightList[r0].GetType() == typeof(Valraria.Data.SecurityPermissions))
            {
                // SecurityPermissions carries four separate flags, Delete, Modify, Insert and
                // Read, while the other three right types each carry a single Access value.
                userRightList[r0] = new SecurityPermissions();
                (userRightList[r0] as SecurityPermissions).Delete = (ml_userRightList[r0] as Valraria.Data.SecurityPermissions).Delete;
                (userRightList[r0] as SecurityPermissions).Modify = (ml_userRightList[r0] as Valraria.Data.SecurityPermissions).Modify;
                (userRightList[r0] as SecurityPermissions).Insert = (ml_userRightList[r0] as Valraria.Data.SecurityPermissions).Insert;
                (userRightList[r0] as SecurityPermissions).Read = (ml_userRightList[r0] as Valraria.Data.SecurityPermissions).Read;
                (userRightList[r0] as SecurityPermissions).RightCode = (ml_userRightList[r0] as Valraria.Data.SecurityPermissions).RightCode;
                (userRightList[r0] as SecurityPermissions).Key = (ml_userRightList[r0] as Valraria.Data.SecurityPermissions).Key;
            }
            else if (ml_userRightList[r0].GetType() == typeof(Valraria.Data.SecurityPrinting))
            {
                // SecurityPrinting, SecurityRole and SecurityPrivilege are copied the same way:
                // Access, RightCode and Key.
                userRightList[r0] = new SecurityPrinting();
                (userRightList[r0] as SecurityPrinting).Access = (ml_userRightList[r0] as Valraria.Data.SecurityPrinting).Access;
                (userRightList[r0] as SecurityPrinting).RightCode = (ml_userRightList[r0] as Valraria.Data.SecurityPrinting).RightCode;
                (userRightList[r0] as SecurityPrinting).Key = (ml_userRightList[r0] as Valraria.Data.SecurityPrinting).Key;
            }
            else if (ml_userRightList[r0].GetType() == typeof(Valraria.Data.SecurityRole))
            {
                userRightList[r0] = new SecurityRole();
                (userRightList[r0] as SecurityRole).Access = (ml_userRightList[r0] as Valraria.Data.SecurityRole).Access;
                (userRightList[r0] as SecurityRole).RightCode = (ml_userRightList[r0] as Valraria.Data.SecurityRole).RightCode;
                (userRightList[r0] as SecurityRole).Key = (ml_userRightList[r0] as Valraria.Data.SecurityRole).Key;
            }
            else if (ml_userRightList[r0].GetType() == typeof(Valraria.Data.SecurityPrivilege))
            {
                userRightList[r0] = new SecurityPrivilege();
                (userRightList[r0] as SecurityPrivilege).Access = (ml_userRightList[r0] as Valraria.Data.SecurityPrivilege).Access;
                (userRightList[r0] as SecurityPrivilege).RightCode = (ml_userRightList[r0] as Valraria.Data.SecurityPrivilege).RightCode;
                (userRightList[r0] as SecurityPrivilege).Key = (ml_userRightList[r0] as Valraria.Data.SecurityPrivilege).Key;
            }
            else
            {
                // Any other type becomes a plain Right that holds only its Key. For example, a
                // data-layer entry of a type not listed above reaches the caller with everything
                // except the key dropped.
                userRightList[r0] = new Right();
                userRightList[r0].Key = ml_userRightList[r0].Key;
            }
        }

        // Every group slot is replaced with a new service Group built from the data-layer group,
        // including fields that were not modifiable. The caller's array therefore ends up with the
        // data layer's full field settings, not the values it sent.
        for ( int r1 = 0;  r1 < ml_groupList.Count; r1++)
        {
            groupList[r1] = new Group();
            groupList[r1].InternalGroupId.Modifiable = ml_groupList[r1].InternalGroupId.Modifiable;
            groupList[r1].InternalGroupId.MustBeUserOrGroupKey = ml_groupList[r1].InternalGroupId.MustBeUserOrGroupKey;
            groupList[r1].InternalGroupId.MustBeUserKey = ml_groupList[r1].InternalGroupId.MustBeUserKey;
            groupList[r1].InternalGroupId.MaximumCharacters = ml_groupList[r1].InternalGroupId.MaximumCharacters;
            groupList[r1].InternalGroupId.MinimumCharacters = ml_groupList[r1].InternalGroupId.MinimumCharacters;
            groupList[r1].InternalGroupId.Value  = ml_groupList[r1].InternalGroupId.Value;    
            groupList[r1].InternalGroupId.Key = ml_groupList[r1].InternalGroupId.Key;
            groupList[r1].InternalGroupId.OptionListDefined = ml_groupList[r1].InternalGroupId.OptionListDefined;
            groupList[r1].InternalGroupId.OptionListExclusive =  ml_groupList[r1].InternalGroupId.OptionListExclusive;
            groupList[r1].InternalGroupId.Mandatory =  ml_groupList[r1].InternalGroupId.Mandatory;
            groupList[r1].InternalGroupId.OptionListId =  ml_groupList[r1].InternalGroupId.OptionListId;
            groupList[r1].InternalGroupId.ResourceId =  ml_groupList[r1].InternalGroupId.ResourceId; 
            groupList[r1].InternalGroupId.FieldLabel =  ml_groupList[r1].InternalGroupId.FieldLabel; 
            groupList[r1].InternalGroupId.FieldName =  ml_groupList[r1].InternalGroupId.FieldName; 
            groupList[r1].InternalGroupId.Tag =  ml_groupList[r1].InternalGroupId.Tag; 
            groupList[r1].Name.Modifiable = ml_groupList[r1].Name.Modifiable;
            groupList[r1].Name.MustBeUserOrGroupKey = ml_groupList[r1].Name.MustBeUserOrGroupKey;
            groupList[r1].Name.MustBeUserKey = ml_groupList[r1].Name.MustBeUserKey;
            groupList[r1].Name.MaximumCharacters = ml_groupList[r1].Name.MaximumCharacters;
            groupList[r1].Name.MinimumCharacters = ml_groupList[r1].Name.MinimumCharacters;
            groupList[r1].Name.Value  = ml_groupList[r1].Name.Value;    
            groupList[r1].Name.Key = ml_groupList[r1].Name.Key;
            groupList[r1].Name.OptionListDefined = ml_groupList[r1].Name.OptionListDefined;
            groupList[r1].Name.OptionListExclusive =  ml_groupList[r1].Name.OptionListExclusive;
            groupList[r1].Name.Mandatory =  ml_groupList[r1].Name.Mandatory;
            groupList[r1].Name.OptionListId =  ml_groupList[r1].Name.OptionListId;
            groupList[r1].Name.ResourceId =  ml_groupList[r1].Name.ResourceId; 
            groupList[r1].Name.FieldLabel =  ml_groupList[r1].Name.FieldLabel; 
            groupList[r1].Name.FieldName =  ml_groupList[r1].Name.FieldName; 
            groupList[r1].Name.Tag =  ml_groupList[r1].Name.Tag; 
            groupList[r1].Id.Modifiable = ml_groupList[r1].Id.Modifiable;
            groupList[r1].Id.MustBeUserOrGroupKey = ml_groupList[r1].Id.MustBeUserOrGroupKey;
            groupList[r1].Id.MustBeUserKey = ml_groupList[r1].Id.MustBeUserKey;
            groupList[r1].Id.MaximumCharacters = ml_groupList[r1].Id.MaximumCharacters;
            groupList[r1].Id.MinimumCharacters = ml_groupList[r1].Id.MinimumCharacters;
            groupList[r1].Id.Value  = ml_groupList[r1].Id.Value;    
            groupList[r1].Id.Key = ml_groupList[r1].Id.Key;
            groupList[r1].Id.OptionListDefined = ml_groupList[r1].Id.OptionListDefined;
            groupList[r1].Id.OptionListExclusive =  ml_groupList[r1].Id.OptionListExclusive;
            groupList[r1].Id.Mandatory =  ml_groupList[r1].Id.Mandatory;
            groupList[r1].Id.OptionListId =  ml_groupList[r1].Id.OptionListId;
            groupList[r1].Id.ResourceId =  ml_groupList[r1].Id.ResourceId; 
            groupList[r1].Id.FieldLabel =  ml_groupList[r1].Id.FieldLabel; 
            groupList[r1].Id.FieldName =  ml_groupList[r1].Id.FieldName; 
            groupList[r1].Id.Tag =  ml_groupList[r1].Id.Tag; 
            // The group Key goes back as well, so the caller can send these groups again and have
            // them rebuilt by key.
            groupList[r1].Key = ml_groupList[r1].Key;
            
        }        
        // The result array is sized from the returned list, independent of the two input arrays,
        // and converted with the same type dispatch as the user rights above. The per-type copies
        // here and there must stay in step when a right type gains a property.
        ReturnValue = new Right[ml_ReturnValue.Count];
        for ( int r2 = 0;  r2 < ml_ReturnValue.Count; r2++)
        {
            // Null entries are kept as null slots, so positions in ReturnValue match the
            // data-layer list.
            if (ml_ReturnValue[r2] == null)
                ReturnValue[r2] = null;
            else if (ml_ReturnValue[r2].GetType() == typeof(Valraria.Data.SecurityPermissions))
            {
                ReturnValue[r2] = new SecurityPermissions();
                (ReturnValue[r2] as SecurityPermissions).Delete = (ml_ReturnValue[r2] as Valraria.Data.SecurityPermissions).Delete;
                (ReturnValue[r2] as SecurityPermissions).Modify = (ml_ReturnValue[r2] as Valraria.Data.SecurityPermissions).Modify;
                (ReturnValue[r2] as SecurityPermissions).Insert = (ml_ReturnValue[r2] as Valraria.Data.SecurityPermissions).Insert;
                (ReturnValue[r2] as SecurityPermissions).Read = (ml_ReturnValue[r2] as Valraria.Data.SecurityPermissions).Read;
                (ReturnValue[r2] as SecurityPermissions).RightCode = (ml_ReturnValue[r2] as Valraria.Data.SecurityPermissions).RightCode;
                (ReturnValue[r2] as SecurityPermissions).Key = (ml_ReturnValue[r2] as Valraria.Data.SecurityPermissions).Key;
            }
            else if (ml_ReturnValue[r2].GetType() == typeof(Valraria.Data.SecurityPrinting))
            {
                ReturnValue[r2] = new SecurityPrinting();
                (ReturnValue[r2] as SecurityPrinting).Access = (ml_ReturnValue[r2] as Valraria.Data.SecurityPrinting).Access;
                (ReturnValue[r2] as SecurityPrinting).RightCode = (ml_ReturnValue[r2] as Valraria.Data.SecurityPrinting).RightCode;
                (ReturnValue[r2] as SecurityPrinting).Key = (ml_ReturnValue[r2] as Valraria.Data.SecurityPrinting).Key;
            }
            else if (ml_ReturnValue[r2].GetType() == typeof(Valraria.Data.SecurityRole))
            {
                ReturnValue[r2] = new SecurityRole();
                (ReturnValue[r2] as SecurityRole).Access = (ml_ReturnValue[r2] as Valraria.Data.SecurityRole).Access;
                (ReturnValue[r2] as SecurityRole).RightCode = (ml_ReturnValue[r2] as Valraria.Data.SecurityRole).RightCode;
                (ReturnValue[r2] as SecurityRole).Key = (ml_ReturnValue[r2] as Valraria.Data.SecurityRole).Key;
            }
            else if (ml_ReturnValue[r2].GetType() == typeof(Valraria.Data.SecurityPrivilege))
            {
                ReturnValue[r2] = new SecurityPrivilege();
                (ReturnValue[r2] as SecurityPrivilege).Access = (ml_ReturnValue[r2] as Valraria.Data.SecurityPrivilege).Access;
                (ReturnValue[r2] as SecurityPrivilege).RightCode = (ml_ReturnValue[r2] as Valraria.Data.SecurityPrivilege).RightCode;
                (ReturnValue[r2] as SecurityPrivilege).Key = (ml_ReturnValue[r2] as Valraria.Data.SecurityPrivilege).Key;
            }
            else
            {
                // As above, an unlisted type is reduced to a plain Right with only its Key.
                ReturnValue[r2] = new Right();
                ReturnValue[r2].Key = ml_ReturnValue[r2].Key;
            }
        }
        }
        catch (MxException ex)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True only when the query and all three copy loops ran without an MxException.
        return bSuccess;
    }
    
    /// <summary>
    /// Returns the rights read for the user named by userKey, converted with the same exact-type
    /// dispatch as the compound right method. The conversion handles every listed right type, not
    /// only SecurityPrinting.
    /// </summary>
    [WebMethod]
    public bool UserAccessGetUserPrintingRights(string sLoginString,
                                                System.String userKey,
                                                ref Right[] ReturnValue,
                                                out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
        Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
        // The access object is bound to the caller's login string, while userKey names the user
        // whose rights are read; the two values reach the data layer separately.
        Valraria.Data.UserAccess userAccess = abm.CreateUserAccess(sLoginString);
        userAccess.PopulateFieldLabels = false;
        Valraria.Data.RightList ml_ReturnValue = userAccess.GetUserPrintingRights(userKey);
        // The array is replaced with one slot per returned entry. A failure before this line
        // leaves the caller's ReturnValue as it was sent.
        ReturnValue = new Right[ml_ReturnValue.Count];
        for (int r0 = 0; r0 < ml_ReturnValue.Count; r0++)
        {
            // Null entries stay null so positions match the returned list.
            if (ml_ReturnValue[r0] == null)
                ReturnValue[r0] = null;
            else if (ml_ReturnValue[r0].GetType() == typeof(Valraria.Data.SecurityPermissions))
            {
                // The permission flags are copied one by one. A flag added to the data-layer type
                // is not returned unless a line is added here.
                ReturnValue[r0] = new SecurityPermissions();
                (ReturnValue[r0] as SecurityPermissions).Delete = (ml_ReturnValue[r0] as Valraria.Data.SecurityPermissions).Delete;
                (ReturnValue[r0] as SecurityPermissions).Modify = (ml_ReturnValue[r0] as Valraria.Data.SecurityPermissions).Modify;
                (ReturnValue[r0] as SecurityPermissions).Insert = (ml_ReturnValue[r0] as Valraria.Data.SecurityPermissions).Insert;
                (ReturnValue[r0] as SecurityPermissions).Read = (ml_ReturnValue[r0] as Valraria.Data.SecurityPermissions).Read;
                (ReturnValue[r0] as SecurityPermissions).RightCode = (ml_ReturnValue[r0] as Valraria.Data.SecurityPermissions).RightCode;
                (ReturnValue[r0] as SecurityPermissions).Key = (ml_ReturnValue[r0] as Valraria.Data.SecurityPermissions).Key;
            }
            else if (ml_ReturnValue[r0].GetType() == typeof(Valraria.Data.SecurityPrinting))
            {
                ReturnValue[r0] = new SecurityPrinting();
                (ReturnValue[r0] as SecurityPrinting).Access = (ml_ReturnValue[r0] as Valraria.Data.SecurityPrinting).Access;
                (ReturnValue[r0] as SecurityPrinting).RightCode = (ml_ReturnValue[r0] as Valraria.Data.SecurityPrinting).RightCode;
                (ReturnValue[r0] as SecurityPrinting).Key = (ml_ReturnValue[r0] as Valraria.Data.SecurityPrinting).Key;
            }
            else if (ml_ReturnValue[r0].GetType() == typeof(Valraria.Data.SecurityRole))
            {
                ReturnValue[r0] = new SecurityRole();
                (ReturnValue[r0] as SecurityRole).Access = (ml_ReturnValue[r0] as Valraria.Data.SecurityRole).Access;
                (ReturnValue[r0] as SecurityRole).RightCode = (ml_ReturnValue[r0] as Valraria.Data.SecurityRole).RightCode;
                (ReturnValue[r0] as SecurityRole).Key = (ml_ReturnValue[r0] as Valraria.Data.SecurityRole).Key;
            }
            else if (ml_ReturnValue[r0].GetType() == typeof(Valraria.Data.SecurityPrivilege))
            {
                ReturnValue[r0] = new SecurityPrivilege();
                (ReturnValue[r0] as SecurityPrivilege).Access = (ml_ReturnValue[r0] as Valraria.Data.SecurityPrivilege).Access;
                (ReturnValue[r0] as SecurityPrivilege).RightCode = (ml_ReturnValue[r0] as Valraria.Data.SecurityPrivilege).RightCode;
                (ReturnValue[r0] as SecurityPrivilege).Key = (ml_ReturnValue[r0] as Valraria.Data.SecurityPrivilege).Key;
            }
            else
            {
                // Types outside the four listed ones reach the caller as plain Right objects
                // holding only the key.
                ReturnValue[r0] = new Right();
                ReturnValue[r0].Key = ml_ReturnValue[r0].Key;
            }
        }
        }
        catch (MxException ex)
        {
            // Only MxException is converted into errMsg; the message and detail come straight from
            // the exception.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // The result is true with errMsg null, or false with errMsg filled in.
        return bSuccess;
    }
    
}
