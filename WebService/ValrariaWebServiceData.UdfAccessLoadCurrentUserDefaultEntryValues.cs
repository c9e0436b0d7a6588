/*
 * Sends the client's user-defined field definitions to the Valraria data layer, lets it fill in
 * the current user's default entry values, and copies the result back into the caller's array in
 * place. Data moves in two passes around one call. First, each client UdfDefinition is rebuilt as
 * a Valraria.Data.UdfDefinition in a UdfDefinitionList, with its key, user data and flags, and
 * with the client's field value and tag where the server-side field is modifiable. Then
 * UdfAccess.LoadCurrentUserDefaultEntryValues fills that list. Finally each returned entry is
 * converted back, by exact runtime type, into a new client KeyFieldDefinition or UdfDefinition
 * with a newly built Mx field. The client Mx types and the Valraria.Data Mx types share names but
 * are distinct classes, so every property is copied by hand, and only MxException becomes a false
 * result with an ErrorMessage.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;


public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Loads the current user default values for UDF's. Modifies the UDF Values in reference to the user in this function excludes front office UDF's.
    /// The client should call IsAlive first to check if the server is running and an user is logged in which can be used.
    /// Array Objects which are returned will always have the same length as the Array which is given to the function. Values in the Array can be null
    /// </summary> 
    /// <param name="sLoginString">Login information of the current user.</param>    
    /// <param name="pUdfList">A array of UDF's. Data materialization information for the returned or current values.</param>
    /// <param name="errMsg">In the case of an error, error details can be found in the ErrorMessage parameter</param>
    /// <returns>True, if successful otherwise false</returns>
    [WebMethod]
    public bool UdfAccessLoadCurrentUserDefaultEntryValues(string sLoginString, ref UdfDefinition[] pUdfList, out ErrorMessage errMsg)
    {
      // Starts as success. Only the MxException handler below sets it to false, so every path that
      // reaches the return without passing through that handler reports true. That includes an
      // empty input array, which produces an empty server list, one data-layer call and no writes
      // back.
      bool                      bRet = true;
      // The out parameter must be assigned on every path before returning. Null is what a caller
      // sees after a successful call; it is replaced only when an MxException is caught below.
      errMsg = null;
      // The try covers both conversion passes and the data-layer call, but the catch handles only
      // Valraria.Data.MxException. Any other exception propagates out of the web method. Examples
      // are a NullReferenceException from a null array, a null entry or a null field, or an
      // InvalidCastException when the client and server fields differ in type.
      try
      {
        // The address book master supplies the factory for the UDF access object. This method
        // fetches it on each call and keeps no reference to it after returning.
        Valraria.Data.AddressBookMaster    abm     = GetAddressBookMaster();
        // The caller's login string is passed here and nowhere else in this method. Every later
        // step works through the access object created from it.
        Valraria.Data.UdfAccess            udfAccess    = abm.CreateUdfAccess(sLoginString);
        // This is set before anything is loaded, so the later LoadCurrentUserDefaultEntryValues
        // call runs with label population switched off. The FieldLabel values copied back to the
        // client afterwards are whatever the data layer holds under this setting.
        udfAccess.PopulateFieldLabels            = false;
        // This server-side list mirrors pUdfList entry by entry. The copy-back loop uses its
        // indexes to address pUdfList, so entries must be added in the same order as the input
        // array; reordering or skipping an entry here would shift every later result into the
        // wrong slot.
        Valraria.Data.UdfDefinitionList    items   = new Valraria.Data.UdfDefinitionList();
        // The foreach walks pUdfList in index order and makes one Add per element. With three
        // inputs, the list holds positions 0, 1 and 2, matching pUdfList[0], [1] and [2], before
        // the data-layer call.
        foreach (UdfDefinition definition in pUdfList)
        {
          int pos = 0;
          // Only Key, UserClass and UserInt go into the new server definition's initializer. Add
          // returns the index where the item was stored, and every later step in this iteration
          // reaches the item through items[pos] rather than through the object built here.
          pos = items.Add(new Valraria.Data.UdfDefinition{
                            Key         = definition.Key,
                            UserClass   = definition.UserClass,
                            UserInt     = definition.UserInt,
                          });
          // Inactive, InInactiveFolder, Mandatory and Tag are copied for every entry, whether or
          // not its field is modifiable, so these definition-level flags always reach the data
          // layer as the client sent them.
          items[pos].Inactive         = definition.Inactive;
          items[pos].InInactiveFolder = definition.InInactiveFolder;
          items[pos].Mandatory        = definition.Mandatory;
          // This is the definition's own Tag, separate from the field-level Tag copied inside the
          // branches below; both travel to the data layer.
          items[pos].Tag              = definition.Tag;
          //For modifiable fields, we just run once through the field to match its
          //data value, otherwise we maintain simply the field value
          if (items[pos].Field.Modifiable)
          {
            // The branch is chosen by the exact runtime type of the client's Field, so a subclass
            // of one of these types falls to the final else and passes only its Tag. The casts on
            // the left assume the server item's Field has the matching Valraria.Data type. The
            // Modifiable test just above reads that server Field, not the client's. Integer,
            // boolean, double and long values are copied without any null check.
            if (definition.Field.GetType() == typeof(MxInteger))
            {
              ((Valraria.Data.MxInteger)items[pos].Field).Value                    = ((MxInteger)definition.Field).Value;
              ((Valraria.Data.MxInteger)items[pos].Field).Tag                      = ((MxInteger)definition.Field).Tag;
            }
            else if (definition.Field.GetType() == typeof(MxString))
            {
              // A null string Value is not sent, so the server item keeps whatever Value it
              // already held, while the Tag is copied in either case. For example, a client field
              // with Value null and Tag "A" leaves the server value untouched but still sets its
              // Tag to "A".
              if (((MxString)definition.Field).Value != null)
                ((Valraria.Data.MxString)items[pos].Field).Value                   = ((MxString)definition.Field).Value;
              ((Valraria.Data.MxString)items[pos].Field).Tag                       = ((MxString)definition.Field).Tag;
            }
            else if (definition.Field.GetType() == typeof(MxBoolean))
            {
              ((Valraria.Data.MxBoolean)items[pos].Field).Value                    = ((MxBoolean)definition.Field).Value;
              ((Valraria.Data.MxBoolean)items[pos].Field).Tag                      = ((MxBoolean)definition.Field).Tag;
            }
            else if (definition.Field.GetType() == typeof(MxDouble))
            {
              ((Valraria.Data.MxDouble)items[pos].Field).Value                     = ((MxDouble)definition.Field).Value;
              ((Valraria.Data.MxDouble)items[pos].Field).Tag                       = ((MxDouble)definition.Field).Tag;
            }
            else if (definition.Field.GetType() == typeof(MxDateTime))
            {
              // TimeValue, DateValue and Value are each forwarded only when not null, and
              // independently of one another. A client that sends only a DateValue changes just
              // that part and leaves the server item's time and combined value as they were.
              if (((MxDateTime)definition.Field).TimeValue != null)
                ((Valraria.Data.MxDateTime)items[pos].Field).TimeValue             = ((MxDateTime)definition.Field).TimeValue;
              // This is checked separately from TimeValue, so a date without a time is still
              // forwarded.
              if (((MxDateTime)definition.Field).DateValue != null)
                ((Valraria.Data.MxDateTime)items[pos].Field).DateValue             = ((MxDateTime)definition.Field).DateValue;
              // The combined Value is forwarded last and only when present. With all three parts
              // null, the server field is left unchanged apart from its Tag.
              if (((MxDateTime)definition.Field).Value != null)
                ((Valraria.Data.MxDateTime)items[pos].Field).Value                 = ((MxDateTime)definition.Field).Value;
              ((Valraria.Data.MxDateTime)items[pos].Field).Tag                     = ((MxDateTime)definition.Field).Tag;
            }
            else if (definition.Field.GetType() == typeof(MxLong))
            {
              ((Valraria.Data.MxLong)items[pos].Field).Value                       = ((MxLong)definition.Field).Value;
              ((Valraria.Data.MxLong)items[pos].Field).Tag                         = ((MxLong)definition.Field).Tag;
            }
            else if (definition.Field.GetType() == typeof(MxTable))
            {
              ((Valraria.Data.MxTable)items[pos].Field).Tag                        = ((MxTable)definition.Field).Tag;
            }
            else
              items[pos].Field.Tag                                                  = definition.Field.Tag;

          }
        }
        
        // This is the single data-layer call, made once for the whole list rather than per entry.
        // The list is passed by ref, so the loop below reads whatever list the call leaves in
        // items, and its Count, not pUdfList.Length, bounds the copy-back. If this call throws
        // MxException, nothing below runs and pUdfList still holds the caller's own objects.
        udfAccess.LoadCurrentUserDefaultEntryValues(ref items);
        
        // Results are written back by index: entry i1 of the returned list replaces pUdfList[i1].
        // The array object itself is not replaced, so its length stays as the caller sent it. The
        // loop assumes items.Count is not greater than that length, and any slots beyond
        // items.Count keep the caller's original objects.
        for (int i1 = 0; i1 < items.Count; ++i1)
        {
          // A null entry in the returned list becomes a null slot in the caller's array. This is
          // how the returned array can contain nulls while keeping its length.
          if (items[i1] == null)
          {
            pUdfList[i1] = null;
            // The continue skips the type test below, which would otherwise dereference the null
            // entry.
            continue;
          }
          // This is an exact type comparison: only a Valraria.Data.KeyFieldDefinition itself takes
          // this branch and becomes a client KeyFieldDefinition carrying KeyFieldSortValue. Every
          // other non-null entry, including any other subclass of the server UdfDefinition, is
          // rebuilt in the else branch as a plain client UdfDefinition and loses any extra
          // properties.
          if (items[i1].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
          {
            // A new client object replaces the one the caller sent, so nothing from the input
            // entry survives except what came back through the data layer. Items is only sized
            // here, with null slots, and is filled by the loop that follows. Field is set later by
            // the type dispatch further down.
            pUdfList[i1] = new KeyFieldDefinition{
                                                    KeyFieldSortValue             = ((Valraria.Data.KeyFieldDefinition)items[i1]).KeyFieldSortValue,
                                                    CodeId                        = items[i1].CodeId,
                                                    AnnuallyRecurringNoYear       = items[i1].AnnuallyRecurringNoYear,
                                                    AnnuallyRecurringWithYear     = items[i1].AnnuallyRecurringWithYear,
                                                    MaximumCharacters             = items[i1].MaximumCharacters,
                                                    Encrypted                     = items[i1].Encrypted,
                                                    AlternateSortValue            = items[i1].AlternateSortValue,
                                                    UserClass                     = items[i1].UserClass,
                                                    UserInt                       = items[i1].UserInt,
                                                    Items                         = new Option[items[i1].Items.Count],
                                                    TypeId                        = items[i1].TypeId,
                                                    DataType                      = items[i1].DataType,
                                                    Owner                         = items[i1].Owner,
                                                    Key                           = items[i1].Key,
                                                    Folder                        = items[i1].Folder,
                                                    SingleSelect                  = items[i1].SingleSelect,
                                                    Inactive                      = items[i1].Inactive,
                                                    InInactiveFolder              = items[i1].InInactiveFolder,
                                                    Mandatory                     = items[i1].Mandatory,
                                                    Modifiable                    = items[i1].Modifiable,
                                                    FieldName                     = items[i1].FieldName,
                                                    Tag                           = items[i1].Tag,
                                                  };
            // Each Option slot is filled with a new client Option copied from the server option
            // list. With two server options, indexes 0 and 1 are set, and the array created above
            // has exactly that length, so no slot stays null; zero options give an empty array,
            // not null.
            for (int j = 0; j < items[i1].Items.Count; ++j)
            {
              ((KeyFieldDefinition)pUdfList[i1]).Items[j] = new Option{
                                                                                        Inactive            = items[i1].Items[j].Inactive,
                                                                                        AlternateSortValue  = items[i1].Items[j].AlternateSortValue,
                                                                                        FieldValue          = items[i1].Items[j].FieldValue,
                                                                                        DisplayValue        = items[i1].Items[j].DisplayValue,
                                                                                        InternalOptionListId= items[i1].Items[j].InternalOptionListId,
                                                                                        OptionListId        = items[i1].Items[j].OptionListId,
                                                                                        Key                 = items[i1].Items[j].Key,
                                                                                      };
            }
            // A null server field produces a null client field. The continue ends this iteration,
            // just as reaching the end of the else chain would.
            if (items[i1].Field == null)
            {
              ((KeyFieldDefinition)pUdfList[i1]).Field = null;
              continue;  
            }
            else if (items[i1].Field.GetType() == typeof(Valraria.Data.MxInteger))
            {
              ((KeyFieldDefinition)pUdfList[i1]).Field = new MxInteger();
              ((MxInteger)((KeyFieldDefinition)pUdfList[i1]).Field).Value                      = ((Valraria.Data.MxInteger)items[i1].Field).Value;
              ((MxInteger)((KeyFieldDefinition)pUdfList[i1]).Field).MaximumValue               = ((Valraria.Data.MxInteger)items[i1].Field).MaximumValue;
              ((MxInteger)((KeyFieldDefinition)pUdfList[i1]).Field).MinimumValue               = ((Valraria.Data.MxInteger)items[i1].Field).MinimumValue;
              ((MxInteger)((KeyFieldDefinition)pUdfList[i1]).Field).Key                        = ((Valraria.Data.MxInteger)items[i1].Field).Key;
              ((MxInteger)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListDefined          = ((Valraria.Data.MxInteger)items[i1].Field).OptionListDefined;
              ((MxInteger)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListExclusive        = ((Valraria.Data.MxInteger)items[i1].Field).OptionListExclusive;
              ((MxInteger)((KeyFieldDefinition)pUdfList[i1]).Field).Mandatory                  = ((Valraria.Data.MxInteger)items[i1].Field).Mandatory;
              ((MxInteger)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListId               = ((Valraria.Data.MxInteger)items[i1].Field).OptionListId;
              ((MxInteger)((KeyFieldDefinition)pUdfList[i1]).Field).ResourceId                 = ((Valraria.Data.MxInteger)items[i1].Field).ResourceId;
              ((MxInteger)((KeyFieldDefinition)pUdfList[i1]).Field).Modifiable                 = ((Valraria.Data.MxInteger)items[i1].Field).Modifiable;
              ((MxInteger)((KeyFieldDefinition)pUdfList[i1]).Field).FieldLabel                 = ((Valraria.Data.MxInteger)items[i1].Field).FieldLabel;
              ((MxInteger)((KeyFieldDefinition)pUdfList[i1]).Field).FieldName                  = ((Valraria.Data.MxInteger)items[i1].Field).FieldName;
              ((MxInteger)((KeyFieldDefinition)pUdfList[i1]).Field).Tag                        = ((Valraria.Data.MxInteger)items[i1].Field).Tag;
            }
            else if (items[i1].Field.GetType() == typeof(Valraria.Data.MxString))
            {
              ((KeyFieldDefinition)pUdfList[i1]).Field = new MxString();
              ((MxString)((KeyFieldDefinition)pUdfList[i1]).Field).MustBeUserOrGroupKey       = ((Valraria.Data.MxString)items[i1].Field).MustBeUserOrGroupKey;
              ((MxString)((KeyFieldDefinition)pUdfList[i1]).Field).MustBeUserKey               = ((Valraria.Data.MxString)items[i1].Field).MustBeUserKey;
              ((MxString)((KeyFieldDefinition)pUdfList[i1]).Field).MaximumCharacters           = ((Valraria.Data.MxString)items[i1].Field).MaximumCharacters;
              ((MxString)((KeyFieldDefinition)pUdfList[i1]).Field).MinimumCharacters           = ((Valraria.Data.MxString)items[i1].Field).MinimumCharacters;
              ((MxString)((KeyFieldDefinition)pUdfList[i1]).Field).Value                       = ((Valraria.Data.MxString)items[i1].Field).Value;
              ((MxString)((KeyFieldDefinition)pUdfList[i1]).Field).Key                         = ((Valraria.Data.MxString)items[i1].Field).Key;
              ((MxString)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListDefined           = ((Valraria.Data.MxString)items[i1].Field).OptionListDefined;
              ((MxString)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListExclusive         = ((Valraria.Data.MxString)items[i1].Field).OptionListExclusive;
              ((MxString)((KeyFieldDefinition)pUdfList[i1]).Field).Mandatory                   = ((Valraria.Data.MxString)items[i1].Field).Mandatory;
              ((MxString)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListId                = ((Valraria.Data.MxString)items[i1].Field).OptionListId;
              ((MxString)((KeyFieldDefinition)pUdfList[i1]).Field).ResourceId                  = ((Valraria.Data.MxString)items[i1].Field).ResourceId;
              ((MxString)((KeyFieldDefinition)pUdfList[i1]).Field).Modifiable                  = ((Valraria.Data.MxString)items[i1].Field).Modifiable;
              ((MxString)((KeyFieldDefinition)pUdfList[i1]).Field).FieldLabel                  = ((Valraria.Data.MxString)items[i1].Field).FieldLabel;
              ((MxString)((KeyFieldDefinition)pUdfList[i1]).Field).FieldName                   = ((Valraria.Data.MxString)items[i1].Field).FieldName;
              ((MxString)((KeyFieldDefinition)pUdfList[i1]).Field).Tag                         = ((Valraria.Data.MxString)items[i1].Field).Tag;
            }
            else if (items[i1].Field.GetType() == typeof(Valraria.Data.MxBoolean))
            {
              ((KeyFieldDefinition)pUdfList[i1]).Field = new MxBoolean();
              ((MxBoolean)((KeyFieldDefinition)pUdfList[i1]).Field).Value                      = ((Valraria.Data.MxBoolean)items[i1].Field).Value;
              ((MxBoolean)((KeyFieldDefinition)pUdfList[i1]).Field).Key                        = ((Valraria.Data.MxBoolean)items[i1].Field).Key;
              ((MxBoolean)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListDefined          = ((Valraria.Data.MxBoolean)items[i1].Field).OptionListDefined;
              ((MxBoolean)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListExclusive        = ((Valraria.Data.MxBoolean)items[i1].Field).OptionListExclusive;
              ((MxBoolean)((KeyFieldDefinition)pUdfList[i1]).Field).Mandatory                  = ((Valraria.Data.MxBoolean)items[i1].Field).Mandatory;
              ((MxBoolean)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListId               = ((Valraria.Data.MxBoolean)items[i1].Field).OptionListId;
              ((MxBoolean)((KeyFieldDefinition)pUdfList[i1]).Field).ResourceId                 = ((Valraria.Data.MxBoolean)items[i1].Field).ResourceId;
              ((MxBoolean)((KeyFieldDefinition)pUdfList[i1]).Field).Modifiable                 = ((Valraria.Data.MxBoolean)items[i1].Field).Modifiable;
              ((MxBoolean)((KeyFieldDefinition)pUdfList[i1]).Field).FieldLabel                 = ((Valraria.Data.MxBoolean)items[i1].Field).FieldLabel;
              ((MxBoolean)((KeyFieldDefinition)pUdfList[i1]).Field).FieldName                  = ((Valraria.Data.MxBoolean)items[i1].Field).FieldName;
              ((MxBoolean)((KeyFieldDefinition)pUdfList[i1]).Field).Tag                        = ((Valraria.Data.MxBoolean)items[i1].Field).Tag;
            }
            else if (items[i1].Field.GetType() == typeof(Valraria.Data.MxDouble))
            {
              ((KeyFieldDefinition)pUdfList[i1]).Field = new MxDouble();
              ((MxDouble)((KeyFieldDefinition)pUdfList[i1]).Field).DecimalPlaces               = ((Valraria.Data.MxDouble)items[i1].Field).DecimalPlaces;
              ((MxDouble)((KeyFieldDefinition)pUdfList[i1]).Field).MaximumValue                = ((Valraria.Data.MxDouble)items[i1].Field).MaximumValue;
              ((MxDouble)((KeyFieldDefinition)pUdfList[i1]).Field).MinimumValue                = ((Valraria.Data.MxDouble)items[i1].Field).MinimumValue;
              ((MxDouble)((KeyFieldDefinition)pUdfList[i1]).Field).Value                       = ((Valraria.Data.MxDouble)items[i1].Field).Value;
              ((MxDouble)((KeyFieldDefinition)pUdfList[i1]).Field).Key                         = ((Valraria.Data.MxDouble)items[i1].Field).Key;
              ((MxDouble)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListDefined           = ((Valraria.Data.MxDouble)items[i1].Field).OptionListDefined;
              ((MxDouble)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListExclusive         = ((Valraria.Data.MxDouble)items[i1].Field).OptionListExclusive;
              ((MxDouble)((KeyFieldDefinition)pUdfList[i1]).Field).Mandatory                   = ((Valraria.Data.MxDouble)items[i1].Field).Mandatory;
              ((MxDouble)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListId                = ((Valraria.Data.MxDouble)items[i1].Field).OptionListId;
              ((MxDouble)((KeyFieldDefinition)pUdfList[i1]).Field).ResourceId                  = ((Valraria.Data.MxDouble)items[i1].Field).ResourceId;
              ((MxDouble)((KeyFieldDefinition)pUdfList[i1]).Field).Modifiable                  = ((Valraria.Data.MxDouble)items[i1].Field).Modifiable;
              ((MxDouble)((KeyFieldDefinition)pUdfList[i1]).Field).FieldLabel                  = ((Valraria.Data.MxDouble)items[i1].Field).FieldLabel;
              ((MxDouble)((KeyFieldDefinition)pUdfList[i1]).Field).FieldName                   = ((Valraria.Data.MxDouble)items[i1].Field).FieldName;
              ((MxDouble)((KeyFieldDefinition)pUdfList[i1]).Field).Tag                         = ((Valraria.Data.MxDouble)items[i1].Field).Tag;
            }
            else if (items[i1].Field.GetType() == typeof(Valraria.Data.MxDateTime))
            {
              ((KeyFieldDefinition)pUdfList[i1]).Field = new MxDateTime();
              ((MxDateTime)((KeyFieldDefinition)pUdfList[i1]).Field).NullPossible              = ((Valraria.Data.MxDateTime)items[i1].Field).NullPossible;
              ((MxDateTime)((KeyFieldDefinition)pUdfList[i1]).Field).TimeValue                 = ((Valraria.Data.MxDateTime)items[i1].Field).TimeValue;
              ((MxDateTime)((KeyFieldDefinition)pUdfList[i1]).Field).DateValue                 = ((Valraria.Data.MxDateTime)items[i1].Field).DateValue;
              ((MxDateTime)((KeyFieldDefinition)pUdfList[i1]).Field).Value                     = ((Valraria.Data.MxDateTime)items[i1].Field).Value;
              ((MxDateTime)((KeyFieldDefinition)pUdfList[i1]).Field).MxDateTimePattern         = Valraria.Data.MxDateTime.MxDateTimePattern;
              ((MxDateTime)((KeyFieldDefinition)pUdfList[i1]).Field).Key                       = ((Valraria.Data.MxDateTime)items[i1].Field).Key;
              ((MxDateTime)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListDefined         = ((Valraria.Data.MxDateTime)items[i1].Field).OptionListDefined;
              ((MxDateTime)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListExclusive       = ((Valraria.Data.MxDateTime)items[i1].Field).OptionListExclusive;
              ((MxDateTime)((KeyFieldDefinition)pUdfList[i1]).Field).Mandatory                 = ((Valraria.Data.MxDateTime)items[i1].Field).Mandatory;
              ((MxDateTime)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListId              = ((Valraria.Data.MxDateTime)items[i1].Field).OptionListId;
              ((MxDateTime)((KeyFieldDefinition)pUdfList[i1]).Field).ResourceId                = ((Valraria.Data.MxDateTime)items[i1].Field).ResourceId;
              ((MxDateTime)((KeyFieldDefinition)pUdfList[i1]).Field).Modifiable                = ((Valraria.Data.MxDateTime)items[i1].Field).Modifiable;
              ((MxDateTime)((KeyFieldDefinition)pUdfList[i1]).Field).FieldLabel                = ((Valraria.Data.MxDateTime)items[i1].Field).FieldLabel;
              ((MxDateTime)((KeyFieldDefinition)pUdfList[i1]).Field).FieldName                 = ((Valraria.Data.MxDateTime)items[i1].Field).FieldName;
              ((MxDateTime)((KeyFieldDefinition)pUdfList[i1]).Field).Tag                       = ((Valraria.Data.MxDateTime)items[i1].Field).Tag;
            }
            else if (items[i1].Field.GetType() == typeof(Valraria.Data.MxLong))
            {
              ((KeyFieldDefinition)pUdfList[i1]).Field = new MxLong();
              ((MxLong)((KeyFieldDefinition)pUdfList[i1]).Field).MaximumValue                  = ((Valraria.Data.MxLong)items[i1].Field).MaximumValue;
              ((MxLong)((KeyFieldDefinition)pUdfList[i1]).Field).MinimumValue                  = ((Valraria.Data.MxLong)items[i1].Field).MinimumValue;
              ((MxLong)((KeyFieldDefinition)pUdfList[i1]).Field).Value                         = ((Valraria.Data.MxLong)items[i1].Field).Value;
              ((MxLong)((KeyFieldDefinition)pUdfList[i1]).Field).Key                           = ((Valraria.Data.MxLong)items[i1].Field).Key;
              ((MxLong)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListDefined             = ((Valraria.Data.MxLong)items[i1].Field).OptionListDefined;
              ((MxLong)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListExclusive           = ((Valraria.Data.MxLong)items[i1].Field).OptionListExclusive;
              ((MxLong)((KeyFieldDefinition)pUdfList[i1]).Field).Mandatory                     = ((Valraria.Data.MxLong)items[i1].Field).Mandatory;
              ((MxLong)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListId                  = ((Valraria.Data.MxLong)items[i1].Field).OptionListId;
              ((MxLong)((KeyFieldDefinition)pUdfList[i1]).Field).ResourceId                    = ((Valraria.Data.MxLong)items[i1].Field).ResourceId;
              ((MxLong)((KeyFieldDefinition)pUdfList[i1]).Field).Modifiable                    = ((Valraria.Data.MxLong)items[i1].Field).Modifiable;
              ((MxLong)((KeyFieldDefinition)pUdfList[i1]).Field).FieldLabel                    = ((Valraria.Data.MxLong)items[i1].Field).FieldLabel;
              ((MxLong)((KeyFieldDefinition)pUdfList[i1]).Field).FieldName                     = ((Valraria.Data.MxLong)items[i1].Field).FieldName;
              ((MxLong)((KeyFieldDefinition)pUdfList[i1]).Field).Tag                           = ((Valraria.Data.MxLong)items[i1].Field).Tag;
            }
            else if (items[i1].Field.GetType() == typeof(Valraria.Data.MxTable))
            {
              ((KeyFieldDefinition)pUdfList[i1]).Field = new MxTable();
              ((MxTable)((KeyFieldDefinition)pUdfList[i1]).Field).Items                        = new Option[((Valraria.Data.MxTable)items[i1].Field).Items.Count];
              // Table fields carry their own option list, separate from the definition's Items. It
              // is sized from the server table's Items.Count, and each slot gets a new Option with
              // the same seven properties as the definition-level options, before the common field
              // properties are copied.
              for (int j = 0; j < ((Valraria.Data.MxTable)items[i1].Field).Items.Count; ++j)
              {
                ((MxTable)((KeyFieldDefinition)pUdfList[i1]).Field).Items[j] = new Option{
                                                                                                          Inactive            = ((Valraria.Data.MxTable)items[i1].Field).Items[j].Inactive,
                                                                                                          AlternateSortValue  = ((Valraria.Data.MxTable)items[i1].Field).Items[j].AlternateSortValue,
                                                                                                          FieldValue          = ((Valraria.Data.MxTable)items[i1].Field).Items[j].FieldValue,
                                                                                                          DisplayValue        = ((Valraria.Data.MxTable)items[i1].Field).Items[j].DisplayValue,
                                                                                                          InternalOptionListId= ((Valraria.Data.MxTable)items[i1].Field).Items[j].InternalOptionListId,
                                                                                                          OptionListId        = ((Valraria.Data.MxTable)items[i1].Field).Items[j].OptionListId,
                                                                                                          Key                 = ((Valraria.Data.MxTable)items[i1].Field).Items[j].Key
                                                                                                        };
                
              }
              ((MxTable)((KeyFieldDefinition)pUdfList[i1]).Field).Key                          = ((Valraria.Data.MxTable)items[i1].Field).Key;
              ((MxTable)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListDefined            = ((Valraria.Data.MxTable)items[i1].Field).OptionListDefined;
              ((MxTable)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListExclusive          = ((Valraria.Data.MxTable)items[i1].Field).OptionListExclusive;
              ((MxTable)((KeyFieldDefinition)pUdfList[i1]).Field).Mandatory                    = ((Valraria.Data.MxTable)items[i1].Field).Mandatory;
              ((MxTable)((KeyFieldDefinition)pUdfList[i1]).Field).OptionListId                 = ((Valraria.Data.MxTable)items[i1].Field).OptionListId;
              ((MxTable)((KeyFieldDefinition)pUdfList[i1]).Field).ResourceId                   = ((Valraria.Data.MxTable)items[i1].Field).ResourceId;
              ((MxTable)((KeyFieldDefinition)pUdfList[i1]).Field).Modifiable                   = ((Valraria.Data.MxTable)items[i1].Field).Modifiable;
              ((MxTable)((KeyFieldDefinition)pUdfList[i1]).Field).FieldLabel                   = ((Valraria.Data.MxTable)items[i1].Field).FieldLabel;
              ((MxTable)((KeyFieldDefinition)pUdfList[i1]).Field).FieldName                    = ((Valraria.Data.MxTable)items[i1].Field).FieldName;
              ((MxTable)((KeyFieldDefinition)pUdfList[i1]).Field).Tag                          = ((Valraria.Data.MxTable)items[i1].Field).Tag;
            }
            else
            {
              ((KeyFieldDefinition)pUdfList[i1]).Field.Key                                     = items[i1].Field.Key;
              ((KeyFieldDefinition)pUdfList[i1]).Field.OptionListDefined                       = items[i1].Field.OptionListDefined;
              ((KeyFieldDefinition)pUdfList[i1]).Field.OptionListExclusive                     = items[i1].Field.OptionListExclusive;
              ((KeyFieldDefinition)pUdfList[i1]).Field.Mandatory                               = items[i1].Field.Mandatory;
              ((KeyFieldDefinition)pUdfList[i1]).Field.OptionListId                            = items[i1].Field.OptionListId;
              ((KeyFieldDefinition)pUdfList[i1]).Field.ResourceId                              = items[i1].Field.ResourceId;
              ((KeyFieldDefinition)pUdfList[i1]).Field.Modifiable                              = items[i1].Field.Modifiable;
              ((KeyFieldDefinition)pUdfList[i1]).Field.FieldLabel                              = items[i1].Field.FieldLabel;
              ((KeyFieldDefinition)pUdfList[i1]).Field.FieldName                               = items[i1].Field.FieldName;
              ((KeyFieldDefinition)pUdfList[i1]).Field.Tag                                     = items[i1].Field.Tag;
            }
          }
          else
          {
            // This is the same conversion as the key-field branch without KeyFieldSortValue. A new
            // client UdfDefinition gets the shared definition properties, and its Items array is
            // sized to the server option count and filled just below.
            pUdfList[i1] = new UdfDefinition{
                                              CodeId                        = items[i1].CodeId,
                                              AnnuallyRecurringNoYear       = items[i1].AnnuallyRecurringNoYear,
                                              AnnuallyRecurringWithYear     = items[i1].AnnuallyRecurringWithYear,
                                              MaximumCharacters             = items[i1].MaximumCharacters,
                                              Encrypted                     = items[i1].Encrypted,
                                              AlternateSortValue            = items[i1].AlternateSortValue,
                                              UserClass                     = items[i1].UserClass,
                                              UserInt                       = items[i1].UserInt,
                                              Items                         = new Option[items[i1].Items.Count],
                                              TypeId                        = items[i1].TypeId,
                                              DataType                      = items[i1].DataType,
                                              Owner                         = items[i1].Owner,
                                              Key                           = items[i1].Key,
                                              Folder                        = items[i1].Folder,
                                              SingleSelect                  = items[i1].SingleSelect,
                                              Inactive                      = items[i1].Inactive,
                                              InInactiveFolder              = items[i1].InInactiveFolder,
                                              Mandatory                     = items[i1].Mandatory,
                                              Modifiable                    = items[i1].Modifiable,
                                              FieldName                     = items[i1].FieldName,
                                              Tag                           = items[i1].Tag,
                                            };
            // The server's definition-level options are copied into the array sized above, one new
            // Option per index, so the client array length always equals the server Items.Count.
            for (int j = 0; j < items[i1].Items.Count; ++j)
            {
              // Each slot gets its own new Option rather than a shared instance. The copied
              // properties are Inactive, AlternateSortValue, FieldValue, DisplayValue,
              // InternalOptionListId, OptionListId and Key.
              pUdfList[i1].Items[j] = new Option{
                                                  Inactive            = items[i1].Items[j].Inactive,
                                                  AlternateSortValue  = items[i1].Items[j].AlternateSortValue,
                                                  FieldValue          = items[i1].Items[j].FieldValue,
                                                  DisplayValue        = items[i1].Items[j].DisplayValue,
                                                  InternalOptionListId= items[i1].Items[j].InternalOptionListId,
                                                  OptionListId        = items[i1].Items[j].OptionListId,
                                                  Key                 = items[i1].Items[j].Key,
                                                };
            }
            // A null server field maps to a null client field, and the field dispatch below is
            // skipped.
            if (items[i1].Field == null)
            {
              pUdfList[i1].Field = null;
              continue;              
            }
            else if (items[i1].Field.GetType() == typeof(Valraria.Data.MxInteger))
            {
              // Each field branch first assigns a new client field of the matching type. It then
              // copies that type's own limits and value, followed by the common field properties
              // Key, OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId,
              // Modifiable, FieldLabel, FieldName and Tag. Integer fields add Value, MaximumValue
              // and MinimumValue.
              pUdfList[i1].Field = new MxInteger();
              ((MxInteger)pUdfList[i1].Field).Value                             = ((Valraria.Data.MxInteger)items[i1].Field).Value;
              ((MxInteger)pUdfList[i1].Field).MaximumValue                      = ((Valraria.Data.MxInteger)items[i1].Field).MaximumValue;
              ((MxInteger)pUdfList[i1].Field).MinimumValue                      = ((Valraria.Data.MxInteger)items[i1].Field).MinimumValue;
              ((MxInteger)pUdfList[i1].Field).Key                               = ((Valraria.Data.MxInteger)items[i1].Field).Key;
              ((MxInteger)pUdfList[i1].Field).OptionListDefined                 = ((Valraria.Data.MxInteger)items[i1].Field).OptionListDefined;
              ((MxInteger)pUdfList[i1].Field).OptionListExclusive               = ((Valraria.Data.MxInteger)items[i1].Field).OptionListExclusive;
              ((MxInteger)pUdfList[i1].Field).Mandatory                         = ((Valraria.Data.MxInteger)items[i1].Field).Mandatory;
              ((MxInteger)pUdfList[i1].Field).OptionListId                      = ((Valraria.Data.MxInteger)items[i1].Field).OptionListId;
              ((MxInteger)pUdfList[i1].Field).ResourceId                        = ((Valraria.Data.MxInteger)items[i1].Field).ResourceId;
              ((MxInteger)pUdfList[i1].Field).Modifiable                        = ((Valraria.Data.MxInteger)items[i1].Field).Modifiable;
              ((MxInteger)pUdfList[i1].Field).FieldLabel                        = ((Valraria.Data.MxInteger)items[i1].Field).FieldLabel;
              ((MxInteger)pUdfList[i1].Field).FieldName                         = ((Valraria.Data.MxInteger)items[i1].Field).FieldName;
              ((MxInteger)pUdfList[i1].Field).Tag                               = ((Valraria.Data.MxInteger)items[i1].Field).Tag;
            }
            else if (items[i1].Field.GetType() == typeof(Valraria.Data.MxString))
            {
              // String fields add MustBeUserOrGroupKey, MustBeUserKey, MaximumCharacters,
              // MinimumCharacters and Value. Unlike the inbound pass, Value is copied even when
              // null, so a null server value reaches the client as null.
              pUdfList[i1].Field = new MxString();
              ((MxString)pUdfList[i1].Field).MustBeUserOrGroupKey               = ((Valraria.Data.MxString)items[i1].Field).MustBeUserOrGroupKey;
              ((MxString)pUdfList[i1].Field).MustBeUserKey                      = ((Valraria.Data.MxString)items[i1].Field).MustBeUserKey;
              ((MxString)pUdfList[i1].Field).MaximumCharacters                  = ((Valraria.Data.MxString)items[i1].Field).MaximumCharacters;
              ((MxString)pUdfList[i1].Field).MinimumCharacters                  = ((Valraria.Data.MxString)items[i1].Field).MinimumCharacters;
              ((MxString)pUdfList[i1].Field).Value                              = ((Valraria.Data.MxString)items[i1].Field).Value;
              ((MxString)pUdfList[i1].Field).Key                                = ((Valraria.Data.MxString)items[i1].Field).Key;
              ((MxString)pUdfList[i1].Field).OptionListDefined                  = ((Valraria.Data.MxString)items[i1].Field).OptionListDefined;
              ((MxString)pUdfList[i1].Field).OptionListExclusive                = ((Valraria.Data.MxString)items[i1].Field).OptionListExclusive;
              ((MxString)pUdfList[i1].Field).Mandatory                          = ((Valraria.Data.MxString)items[i1].Field).Mandatory;
              ((MxString)pUdfList[i1].Field).OptionListId                       = ((Valraria.Data.MxString)items[i1].Field).OptionListId;
              ((MxString)pUdfList[i1].Field).ResourceId                         = ((Valraria.Data.MxString)items[i1].Field).ResourceId;
              ((MxString)pUdfList[i1].Field).Modifiable                         = ((Valraria.Data.MxString)items[i1].Field).Modifiable;
              ((MxString)pUdfList[i1].Field).FieldLabel                         = ((Valraria.Data.MxString)items[i1].Field).FieldLabel;
              ((MxString)pUdfList[i1].Field).FieldName                          = ((Valraria.Data.MxString)items[i1].Field).FieldName;
              ((MxString)pUdfList[i1].Field).Tag                                = ((Valraria.Data.MxString)items[i1].Field).Tag;
            }
            else if (items[i1].Field.GetType() == typeof(Valraria.Data.MxBoolean))
            {
              // Boolean fields carry only Value beyond the common properties.
              pUdfList[i1].Field = new MxBoolean();
              ((MxBoolean)pUdfList[i1].Field).Value                             = ((Valraria.Data.MxBoolean)items[i1].Field).Value;
              ((MxBoolean)pUdfList[i1].Field).Key                               = ((Valraria.Data.MxBoolean)items[i1].Field).Key;
              ((MxBoolean)pUdfList[i1].Field).OptionListDefined                 = ((Valraria.Data.MxBoolean)items[i1].Field).OptionListDefined;
              ((MxBoolean)pUdfList[i1].Field).OptionListExclusive               = ((Valraria.Data.MxBoolean)items[i1].Field).OptionListExclusive;
              ((MxBoolean)pUdfList[i1].Field).Mandatory                         = ((Valraria.Data.MxBoolean)items[i1].Field).Mandatory;
              ((MxBoolean)pUdfList[i1].Field).OptionListId                      = ((Valraria.Data.MxBoolean)items[i1].Field).OptionListId;
              ((MxBoolean)pUdfList[i1].Field).ResourceId                        = ((Valraria.Data.MxBoolean)items[i1].Field).ResourceId;
              ((MxBoolean)pUdfList[i1].Field).Modifiable                        = ((Valraria.Data.MxBoolean)items[i1].Field).Modifiable;
              ((MxBoolean)pUdfList[i1].Field).FieldLabel                        = ((Valraria.Data.MxBoolean)items[i1].Field).FieldLabel;
              ((MxBoolean)pUdfList[i1].Field).FieldName                         = ((Valraria.Data.MxBoolean)items[i1].Field).FieldName;
              ((MxBoolean)pUdfList[i1].Field).Tag                               = ((Valraria.Data.MxBoolean)items[i1].Field).Tag;
            }
            else if (items[i1].Field.GetType() == typeof(Valraria.Data.MxDouble))
            {
              // Double fields add DecimalPlaces, MaximumValue, MinimumValue and Value ahead of the
              // common properties.
              pUdfList[i1].Field = new MxDouble();
              ((MxDouble)pUdfList[i1].Field).DecimalPlaces                      = ((Valraria.Data.MxDouble)items[i1].Field).DecimalPlaces;
              ((MxDouble)pUdfList[i1].Field).MaximumValue                       = ((Valraria.Data.MxDouble)items[i1].Field).MaximumValue;
              ((MxDouble)pUdfList[i1].Field).MinimumValue                       = ((Valraria.Data.MxDouble)items[i1].Field).MinimumValue;
              ((MxDouble)pUdfList[i1].Field).Value                              = ((Valraria.Data.MxDouble)items[i1].Field).Value;
              ((MxDouble)pUdfList[i1].Field).Key                                = ((Valraria.Data.MxDouble)items[i1].Field).Key;
              ((MxDouble)pUdfList[i1].Field).OptionListDefined                  = ((Valraria.Data.MxDouble)items[i1].Field).OptionListDefined;
              ((MxDouble)pUdfList[i1].Field).OptionListExclusive                = ((Valraria.Data.MxDouble)items[i1].Field).OptionListExclusive;
              ((MxDouble)pUdfList[i1].Field).Mandatory                          = ((Valraria.Data.MxDouble)items[i1].Field).Mandatory;
              ((MxDouble)pUdfList[i1].Field).OptionListId                       = ((Valraria.Data.MxDouble)items[i1].Field).OptionListId;
              ((MxDouble)pUdfList[i1].Field).ResourceId                         = ((Valraria.Data.MxDouble)items[i1].Field).ResourceId;
              ((MxDouble)pUdfList[i1].Field).Modifiable                         = ((Valraria.Data.MxDouble)items[i1].Field).Modifiable;
              ((MxDouble)pUdfList[i1].Field).FieldLabel                         = ((Valraria.Data.MxDouble)items[i1].Field).FieldLabel;
              ((MxDouble)pUdfList[i1].Field).FieldName                          = ((Valraria.Data.MxDouble)items[i1].Field).FieldName;
              ((MxDouble)pUdfList[i1].Field).Tag                                = ((Valraria.Data.MxDouble)items[i1].Field).Tag;
            }
            else if (items[i1].Field.GetType() == typeof(Valraria.Data.MxDateTime))
            {
              // Date-time fields copy NullPossible and all three value parts with no null checks,
              // unlike the inbound pass. MxDateTimePattern is read from the static member of
              // Valraria.Data.MxDateTime rather than from the field instance, so every returned
              // date-time field gets the same pattern.
              pUdfList[i1].Field = new MxDateTime();
              ((MxDateTime)pUdfList[i1].Field).NullPossible                     = ((Valraria.Data.MxDateTime)items[i1].Field).NullPossible;
              ((MxDateTime)pUdfList[i1].Field).TimeValue                        = ((Valraria.Data.MxDateTime)items[i1].Field).TimeValue;
              ((MxDateTime)pUdfList[i1].Field).DateValue                        = ((Valraria.Data.MxDateTime)items[i1].Field).DateValue;
              ((MxDateTime)pUdfList[i1].Field).Value                            = ((Valraria.Data.MxDateTime)items[i1].Field).Value;
              ((MxDateTime)pUdfList[i1].Field).MxDateTimePattern                = Valraria.Data.MxDateTime.MxDateTimePattern;
              ((MxDateTime)pUdfList[i1].Field).Key                              = ((Valraria.Data.MxDateTime)items[i1].Field).Key;
              ((MxDateTime)pUdfList[i1].Field).OptionListDefined                = ((Valraria.Data.MxDateTime)items[i1].Field).OptionListDefined;
              ((MxDateTime)pUdfList[i1].Field).OptionListExclusive              = ((Valraria.Data.MxDateTime)items[i1].Field).OptionListExclusive;
              ((MxDateTime)pUdfList[i1].Field).Mandatory                        = ((Valraria.Data.MxDateTime)items[i1].Field).Mandatory;
              ((MxDateTime)pUdfList[i1].Field).OptionListId                     = ((Valraria.Data.MxDateTime)items[i1].Field).OptionListId;
              ((MxDateTime)pUdfList[i1].Field).ResourceId                       = ((Valraria.Data.MxDateTime)items[i1].Field).ResourceId;
              ((MxDateTime)pUdfList[i1].Field).Modifiable                       = ((Valraria.Data.MxDateTime)items[i1].Field).Modifiable;
              ((MxDateTime)pUdfList[i1].Field).FieldLabel                       = ((Valraria.Data.MxDateTime)items[i1].Field).FieldLabel;
              ((MxDateTime)pUdfList[i1].Field).FieldName                        = ((Valraria.Data.MxDateTime)items[i1].Field).FieldName;
              ((MxDateTime)pUdfList[i1].Field).Tag                              = ((Valraria.Data.MxDateTime)items[i1].Field).Tag;
            }
            else if (items[i1].Field.GetType() == typeof(Valraria.Data.MxLong))
            {
              // Long fields add MaximumValue, MinimumValue and Value, in the same way as the
              // integer branch.
              pUdfList[i1].Field = new MxLong();
              ((MxLong)pUdfList[i1].Field).MaximumValue                         = ((Valraria.Data.MxLong)items[i1].Field).MaximumValue;
              ((MxLong)pUdfList[i1].Field).MinimumValue                         = ((Valraria.Data.MxLong)items[i1].Field).MinimumValue;
              ((MxLong)pUdfList[i1].Field).Value                                = ((Valraria.Data.MxLong)items[i1].Field).Value;
              ((MxLong)pUdfList[i1].Field).Key                                  = ((Valraria.Data.MxLong)items[i1].Field).Key;
              ((MxLong)pUdfList[i1].Field).OptionListDefined                    = ((Valraria.Data.MxLong)items[i1].Field).OptionListDefined;
              ((MxLong)pUdfList[i1].Field).OptionListExclusive                  = ((Valraria.Data.MxLong)items[i1].Field).OptionListExclusive;
              ((MxLong)pUdfList[i1].Field).Mandatory                            = ((Valraria.Data.MxLong)items[i1].Field).Mandatory;
              ((MxLong)pUdfList[i1].Field).OptionListId                         = ((Valraria.Data.MxLong)items[i1].Field).OptionListId;
              ((MxLong)pUdfList[i1].Field).ResourceId                           = ((Valraria.Data.MxLong)items[i1].Field).ResourceId;
              ((MxLong)pUdfList[i1].Field).Modifiable                           = ((Valraria.Data.MxLong)items[i1].Field).Modifiable;
              ((MxLong)pUdfList[i1].Field).FieldLabel                           = ((Valraria.Data.MxLong)items[i1].Field).FieldLabel;
              ((MxLong)pUdfList[i1].Field).FieldName                            = ((Valraria.Data.MxLong)items[i1].Field).FieldName;
              ((MxLong)pUdfList[i1].Field).Tag                                  = ((Valraria.Data.MxLong)items[i1].Field).Tag;
            }
            else if (items[i1].Field.GetType() == typeof(Valraria.Data.MxTable))
            {
              // Table fields build their own option array, sized from the server table's
              // Items.Count, before the common properties are copied.
              pUdfList[i1].Field = new MxTable();
              ((MxTable)pUdfList[i1].Field).Items                               = new Option[((Valraria.Data.MxTable)items[i1].Field).Items.Count];
              // One new Option is created per server table option, copying the same seven option
              // properties as the definition-level list. An empty server table yields a
              // zero-length array, not null.
              for (int j = 0; j < ((Valraria.Data.MxTable)items[i1].Field).Items.Count; ++j)
              {
                ((MxTable)pUdfList[i1].Field).Items[j] = new Option{
                                                                    Inactive            = ((Valraria.Data.MxTable)items[i1].Field).Items[j].Inactive,
                                                                    AlternateSortValue  = ((Valraria.Data.MxTable)items[i1].Field).Items[j].AlternateSortValue,
                                                                    FieldValue          = ((Valraria.Data.MxTable)items[i1].Field).Items[j].FieldValue,
                                                                    DisplayValue        = ((Valraria.Data.MxTable)items[i1].Field).Items[j].DisplayValue,
                                                                    InternalOptionListId= ((Valraria.Data.MxTable)items[i1].Field).Items[j].InternalOptionListId,
                                                                    OptionListId        = ((Valraria.Data.MxTable)items[i1].Field).Items[j].OptionListId,
                                                                    Key                 = ((Valraria.Data.MxTable)items[i1].Field).Items[j].Key
                                                                  };
                
              }
              ((MxTable)pUdfList[i1].Field).Key                                 = ((Valraria.Data.MxTable)items[i1].Field).Key;
              ((MxTable)pUdfList[i1].Field).OptionListDefined                   = ((Valraria.Data.MxTable)items[i1].Field).OptionListDefined;
              ((MxTable)pUdfList[i1].Field).OptionListExclusive                 = ((Valraria.Data.MxTable)items[i1].Field).OptionListExclusive;
              ((MxTable)pUdfList[i1].Field).Mandatory                           = ((Valraria.Data.MxTable)items[i1].Field).Mandatory;
              ((MxTable)pUdfList[i1].Field).OptionListId                        = ((Valraria.Data.MxTable)items[i1].Field).OptionListId;
              ((MxTable)pUdfList[i1].Field).ResourceId                          = ((Valraria.Data.MxTable)items[i1].Field).ResourceId;
              ((MxTable)pUdfList[i1].Field).Modifiable                          = ((Valraria.Data.MxTable)items[i1].Field).Modifiable;
              ((MxTable)pUdfList[i1].Field).FieldLabel                          = ((Valraria.Data.MxTable)items[i1].Field).FieldLabel;
              ((MxTable)pUdfList[i1].Field).FieldName                           = ((Valraria.Data.MxTable)items[i1].Field).FieldName;
              ((MxTable)pUdfList[i1].Field).Tag                                 = ((Valraria.Data.MxTable)items[i1].Field).Tag;
            }
            else
            {
              // A server field type not matched above gets no new client field object. Its common
              // properties are written into whatever Field the newly constructed client
              // UdfDefinition holds from its own construction.
              pUdfList[i1].Field.Key                                            = items[i1].Field.Key;
              pUdfList[i1].Field.OptionListDefined                              = items[i1].Field.OptionListDefined;
              pUdfList[i1].Field.OptionListExclusive                            = items[i1].Field.OptionListExclusive;
              pUdfList[i1].Field.Mandatory                                      = items[i1].Field.Mandatory;
              pUdfList[i1].Field.OptionListId                                   = items[i1].Field.OptionListId;
              pUdfList[i1].Field.ResourceId                                     = items[i1].Field.ResourceId;
              // Modifiable reflects the server field after loading. The inbound pass used the
              // server field's Modifiable flag to decide whether to send the client's value.
              pUdfList[i1].Field.Modifiable                                     = items[i1].Field.Modifiable;
              pUdfList[i1].Field.FieldLabel                                     = items[i1].Field.FieldLabel;
              pUdfList[i1].Field.FieldName                                      = items[i1].Field.FieldName;
              // Tag travels both ways. The inbound pass sends the client's field Tag, and each
              // outbound branch copies back the Tag the data layer holds.
              pUdfList[i1].Field.Tag                                            = items[i1].Field.Tag;
            }
          }
        }

      }
      catch (Valraria.Data.MxException ex)
      {
        // An MxException raised before the copy-back loop leaves pUdfList as the caller sent it,
        // because the array is written only inside that loop.
        bRet = false;
        // The exception's ErrorDetail and ErrorMessage become the client ErrorMessage's Detail and
        // Message, which is the only error information the caller receives.
        errMsg = new ErrorMessage{Detail = ex.ErrorDetail, Message = ex.ErrorMessage};
      }
      
      // Returns true when every step completed and false only after an MxException; other
      // exceptions never reach this line.
      return bRet;
  }
}
