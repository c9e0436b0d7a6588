/*
 * Fills in the current user's default entry values for a caller-supplied list of user-defined
 * field definitions and returns them through the same ref array. The unqualified types travel in
 * the SOAP message; the Valraria.Data types are what the data layer works on, and the code copies
 * member by member between the two. A first pass builds a Valraria.Data.UdfDefinitionList from the
 * request, carrying identity, flags, Tag and, for fields the data layer reports as modifiable, the
 * caller's values. After DetailFieldAccess.LoadCurrentUserDefaultEntryValues runs, each list entry
 * is rebuilt by exact runtime type into a new SOAP object at the same array index. Both passes
 * rely on list index i and array index i naming the same definition. A Valraria.Data.MxException
 * becomes a false return with errMsg filled in; other exceptions are not caught.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// sLoginString selects the DetailFieldAccess, and pUdfList is both input and output. Because
    /// pUdfList is passed by ref, the array rewritten below is what the SOAP response carries back.
    /// On success, each slot below list.Count holds a new object or null rather than the object the
    /// caller sent.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessLoadCurrentUserDefaultEntryValues(string sLoginString, ref UdfDefinition[] pUdfList, out ErrorMessage errMsg)
    {
        // Only the MxException handler sets this to false; every other completed path returns
        // true.
        bool rtn = true;
        // The out parameter must be assigned on all paths. Null is what a successful call returns,
        // and only the catch block replaces it.
        errMsg = null;

        // Only Valraria.Data.MxException is handled. A null pUdfList, a null entry in it, a null
        // Field, a failed cast or an index past the end of pUdfList raises other exceptions, which
        // leave the method unhandled.
        try
        {
            // The address book master is used only to create the DetailFieldAccess for
            // sLoginString on the next line.
            AddressBookMaster abm = this.GetAddressBookMaster();
            // sLoginString is passed on unchanged and is not checked here. If
            // CreateDetailFieldAccess throws a Valraria.Data.MxException, it becomes the false
            // return with errMsg.
            Valraria.Data.DetailFieldAccess df = abm.CreateDetailFieldAccess(sLoginString);

            // Label population is switched off before the load call. The FieldLabel values copied
            // back into the response further down are whatever the loader leaves under this
            // setting.
            df.PopulateFieldLabels = false;

            // This is the data-layer copy of the request. It is passed by ref to the loader and
            // afterwards read back by index, so its order must match pUdfList.
            Valraria.Data.UdfDefinitionList list = new Valraria.Data.UdfDefinitionList();

            // foreach visits pUdfList in index order, which keeps list positions aligned with
            // array positions. An empty array gives an empty list; the loader is still called, the
            // copy-back loop does nothing, and the caller gets the same empty array and true.
            foreach (UdfDefinition d in pUdfList) 
            {
                int i = 0;
                // Add returns the index of the new entry, and every assignment below goes through
                // that index, so entry i of list corresponds to element i of pUdfList. Only
                // Key, UserClass, UserInt, the flags and Tag are taken from the request; field
                // names and option items are not copied in.
                i = list.Add(new Valraria.Data.UdfDefinition());

                // Key tells the data layer which definition this entry is. The other definition
                // metadata returned later, such as TypeId, DataType, Owner and Folder, is read
                // from the data-layer entry and never from the request.
                list[i].Key = d.Key;
                // UserClass and UserInt are set from the request here and read back from list[i]
                // after the load. Unless the loader changes them, they return to the caller as
                // sent.
                list[i].UserClass = d.UserClass;
                list[i].UserInt = d.UserInt;
                for (int j = 0; j < d.Items.Length; j++) 
                {
                    
               
                }
                // Inactive, InInactiveFolder and Mandatory reach the loader as the caller sent
                // them. The response reports the data-layer values after the load, not these
                // request values.
                list[i].Inactive = d.Inactive;
                list[i].InInactiveFolder = d.InInactiveFolder;
                list[i].Mandatory = d.Mandatory;
                // This sets the definition-level Tag. The field-level Tag is copied separately in
                // the branches below, and only when the Modifiable check passes.
                list[i].Tag = d.Tag;

                // The check reads the Field of the newly created data-layer definition, not any
                // flag from the request. Only when that field reports Modifiable are the caller's
                // field value and field Tag copied in; otherwise the field keeps what the data
                // layer gave it. list[i].Field must be non-null here, and inside the block d.Field
                // must be non-null as well.
                if (list[i].Field.Modifiable) 
                {
                    // Each type test uses exact GetType equality on the request's field, so a
                    // derived type matches no branch and falls to the final else, which copies
                    // only Tag. Each branch then casts list[i].Field to the matching Valraria.Data
                    // type. The data-layer field must therefore be of the corresponding kind, or
                    // an InvalidCastException is thrown, and it is not caught.
                    if (d.Field.GetType() == typeof(MxInteger)) 
                    {
                        ((Valraria.Data.MxInteger)list[i].Field).Value = ((MxInteger)d.Field).Value;
                        ((Valraria.Data.MxField)(Valraria.Data.MxInteger)list[i].Field).Tag = ((MxInteger)d.Field).Tag;
                    }    
                    else if (d.Field.GetType() == typeof(MxString))
                    {
                        // A null string value from the caller is not assigned, so the data-layer
                        // field keeps its current value. The field Tag is copied whether or not
                        // Value was.
                        if (((MxString)d.Field).Value != null)
                            ((Valraria.Data.MxString)list[i].Field).Value = ((MxString)d.Field).Value;
                        ((Valraria.Data.MxField)(Valraria.Data.MxString)list[i].Field).Tag = ((MxString)d.Field).Tag;
                    }        
                    else if (d.Field.GetType() == typeof(MxBoolean))
                    {
                        ((Valraria.Data.MxBoolean)list[i].Field).Value = ((MxBoolean)d.Field).Value;
                        ((Valraria.Data.MxField)(Valraria.Data.MxBoolean)list[i].Field).Tag = ((MxBoolean)d.Field).Tag;
                    }        
                    else if (d.Field.GetType() == typeof(MxDouble))
                    {
                        ((Valraria.Data.MxDouble)list[i].Field).Value = ((MxDouble)d.Field).Value;
                        ((Valraria.Data.MxField)(Valraria.Data.MxDouble)list[i].Field).Tag = ((MxDouble)d.Field).Tag;
                    }        
                    else if (d.Field.GetType() == typeof(MxDateTime))
                    {
                        // The three parts are assigned in the order TimeValue, DateValue, Value,
                        // each behind its own != null test. When Value passes its test, it is the
                        // last value assignment the data-layer field receives before its Tag.
                        if (((MxDateTime)d.Field).TimeValue != null)
                            ((Valraria.Data.MxDateTime)list[i].Field).TimeValue = ((MxDateTime)d.Field).TimeValue;
                        if (((MxDateTime)d.Field).DateValue != null)
                            ((Valraria.Data.MxDateTime)list[i].Field).DateValue = ((MxDateTime)d.Field).DateValue;
                        if (((MxDateTime)d.Field).Value != null)
                            ((Valraria.Data.MxDateTime)list[i].Field).Value = ((MxDateTime)d.Field).Value;
                        ((Valraria.Data.MxField)(Valraria.Data.MxDateTime)list[i].Field).Tag = ((MxDateTime)d.Field).Tag;
                    }        
                    else if (d.Field.GetType() == typeof(MxLong))
                    {
                        ((Valraria.Data.MxLong)list[i].Field).Value = ((MxLong)d.Field).Value;
                        ((Valraria.Data.MxField)(Valraria.Data.MxLong)list[i].Field).Tag = ((MxLong)d.Field).Tag;
                    }        
                    else if (d.Field.GetType() == typeof(MxTable))
                    {
                        for (int j = 0; j < ((MxTable)d.Field).Items.Length; j++) 
                        {
                                    
                        }
                        ((Valraria.Data.MxField)(Valraria.Data.MxTable)list[i].Field).Tag = ((MxTable)d.Field).Tag;
                    }        
                    else 
                    {
                        // This is the fallback for any other request field type, including
                        // subclasses of the listed ones. No value is transferred; only the Tag
                        // goes in, through the common MxField member.
                        list[i].Field.Tag = d.Field.Tag;
                    }
                }
            } // foreach (UdfDefinition d in pUdfList) 
            // The loader receives list by ref, so it may fill entries in place or substitute a
            // different list; everything after this line reads whatever list refers to now. An
            // MxException raised here leaves pUdfList exactly as the caller sent it, because the
            // first pass only read from it.
            df.LoadCurrentUserDefaultEntryValues(ref list);
            // The copy-back is driven by list.Count, not pUdfList.Length, and pUdfList is never
            // resized. If list has more entries than the array, an IndexOutOfRangeException is
            // thrown; if it has fewer, the remaining slots keep the caller's original objects. For
            // example, with 3 entries sent and list.Count still 3 after the load, slots 0 to 2 are
            // all replaced.
            for (int i = 0; i < list.Count; i++) 
            {
                // A null data-layer entry becomes a null slot in the response at the same index,
                // so results still line up with requests by position.
                if (list[i] == null) 
                {
                    pUdfList[i] = null;
                }        
                else if (list[i].GetType() ==  typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // Only entries whose runtime type is exactly Valraria.Data.KeyFieldDefinition
                    // take this branch and come back as KeyFieldDefinition with KeyFieldSortValue.
                    // Any other subtype goes to the plain UdfDefinition branch and loses its extra
                    // members. This branch repeats the plain branch's copying through casts, so a
                    // member added to one must be added to the other.
                    pUdfList[i] = new KeyFieldDefinition();
                    ((KeyFieldDefinition)pUdfList[i]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)list[i]).KeyFieldSortValue;
                    ((KeyFieldDefinition)pUdfList[i]).CodeId = list[i].CodeId;
                    ((KeyFieldDefinition)pUdfList[i]).AnnuallyRecurringNoYear = list[i].AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)pUdfList[i]).AnnuallyRecurringWithYear = list[i].AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)pUdfList[i]).MaximumCharacters = list[i].MaximumCharacters;
                    ((KeyFieldDefinition)pUdfList[i]).Encrypted = list[i].Encrypted;
                    ((KeyFieldDefinition)pUdfList[i]).AlternateSortValue = list[i].AlternateSortValue;
                    ((KeyFieldDefinition)pUdfList[i]).UserClass = list[i].UserClass;
                    ((KeyFieldDefinition)pUdfList[i]).UserInt = list[i].UserInt;
                    ((KeyFieldDefinition)pUdfList[i]).Items = new Option[list[i].Items.Count];
                    // Items are copied into a new Option array sized to list[i].Items.Count, so an
                    // empty collection comes back as a zero-length array, not null. Each Option's
                    // Key is read through the Valraria.Data.MxObject view of the item; the other
                    // members are read from the item as the collection types it.
                    for (int j = 0; j < list[i].Items.Count; j++) 
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Items[j] = new Option();
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].Inactive = list[i].Items[j].Inactive;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].AlternateSortValue = list[i].Items[j].AlternateSortValue;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].FieldValue = list[i].Items[j].FieldValue;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].DisplayValue = list[i].Items[j].DisplayValue;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].InternalOptionListId = list[i].Items[j].InternalOptionListId;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].OptionListId = list[i].Items[j].OptionListId;
                        ((KeyFieldDefinition)pUdfList[i]).Items[j].Key = ((Valraria.Data.MxObject)list[i].Items[j]).Key;
                    }                
                    ((KeyFieldDefinition)pUdfList[i]).TypeId = list[i].TypeId;
                    ((KeyFieldDefinition)pUdfList[i]).DataType = list[i].DataType;
                    ((KeyFieldDefinition)pUdfList[i]).Owner = list[i].Owner;
                    ((KeyFieldDefinition)pUdfList[i]).Key = list[i].Key;
                    ((KeyFieldDefinition)pUdfList[i]).Folder = list[i].Folder;
                    ((KeyFieldDefinition)pUdfList[i]).SingleSelect = list[i].SingleSelect;
                    ((KeyFieldDefinition)pUdfList[i]).Inactive = list[i].Inactive;
                    ((KeyFieldDefinition)pUdfList[i]).InInactiveFolder = list[i].InInactiveFolder;
                    ((KeyFieldDefinition)pUdfList[i]).Mandatory = list[i].Mandatory;
                    ((KeyFieldDefinition)pUdfList[i]).Modifiable = list[i].Modifiable;
                    ((KeyFieldDefinition)pUdfList[i]).FieldName = list[i].FieldName;
                    ((KeyFieldDefinition)pUdfList[i]).Tag = list[i].Tag;
                    // Field conversion mirrors the plain-definition branch. A null Field stays
                    // null, and each known data-layer type, matched by exact type, is rebuilt as
                    // the SOAP type. Anything else has only its common MxField members copied onto
                    // the Field the new KeyFieldDefinition already holds.
                    if (list[i].Field == null) 
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = null;
                    }            
                    else if (list[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxInteger();
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxInteger)list[i].Field).Value;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxInteger)list[i].Field).MaximumValue;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxInteger)list[i].Field).MinimumValue;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).Key;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).OptionListDefined;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).OptionListExclusive;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).Mandatory;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).OptionListId;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).ResourceId;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).Modifiable;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).FieldLabel;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).FieldName;
                        ((MxInteger)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).Tag;
                    }                
                    else if (list[i].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxString();
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)list[i].Field).MustBeUserOrGroupKey;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MustBeUserKey = ((Valraria.Data.MxString)list[i].Field).MustBeUserKey;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MaximumCharacters = ((Valraria.Data.MxString)list[i].Field).MaximumCharacters;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).MinimumCharacters = ((Valraria.Data.MxString)list[i].Field).MinimumCharacters;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxString)list[i].Field).Value;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).Key;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).OptionListDefined;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).OptionListExclusive;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).Mandatory;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).OptionListId;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).ResourceId;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).Modifiable;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).FieldLabel;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).FieldName;
                        ((MxString)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).Tag;
                    }                
                    else if (list[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxBoolean();
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxBoolean)list[i].Field).Value;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).Key;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).OptionListDefined;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).OptionListExclusive;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).Mandatory;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).OptionListId;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).ResourceId;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).Modifiable;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).FieldLabel;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).FieldName;
                        ((MxBoolean)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).Tag;
                    }                
                    else if (list[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxDouble();
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)list[i].Field).DecimalPlaces;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxDouble)list[i].Field).MaximumValue;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxDouble)list[i].Field).MinimumValue;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxDouble)list[i].Field).Value;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).Key;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).OptionListDefined;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).OptionListExclusive;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).Mandatory;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).OptionListId;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).ResourceId;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).Modifiable;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).FieldLabel;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).FieldName;
                        ((MxDouble)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).Tag;
                    }                
                    else if (list[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxDateTime();
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).NullPossible = ((Valraria.Data.MxDateTime)list[i].Field).NullPossible;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).TimeValue = ((Valraria.Data.MxDateTime)list[i].Field).TimeValue;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).DateValue = ((Valraria.Data.MxDateTime)list[i].Field).DateValue;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxDateTime)list[i].Field).Value;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).Key;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).OptionListDefined;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).OptionListExclusive;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).Mandatory;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).OptionListId;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).ResourceId;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).Modifiable;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).FieldLabel;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).FieldName;
                        ((MxDateTime)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).Tag;
                    }                
                    else if (list[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxLong();
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).MaximumValue = ((Valraria.Data.MxLong)list[i].Field).MaximumValue;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).MinimumValue = ((Valraria.Data.MxLong)list[i].Field).MinimumValue;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Value = ((Valraria.Data.MxLong)list[i].Field).Value;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).Key;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).OptionListDefined;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).OptionListExclusive;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).Mandatory;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).OptionListId;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).ResourceId;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).Modifiable;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).FieldLabel;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).FieldName;
                        ((MxLong)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).Tag;
                    }                
                    else if (list[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field = new MxTable();
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items = new Option[((Valraria.Data.MxTable)list[i].Field).Items.Count];
                        // Table options are rebuilt one by one into a new Option array of the same
                        // count, copying the same seven members as definition-level items. No
                        // data-layer option object is placed in the response.
                        for (int j = 0; j < ((Valraria.Data.MxTable)list[i].Field).Items.Count; j++) 
                        {
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j] = new Option();
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].Inactive = ((Valraria.Data.MxTable)list[i].Field).Items[j].Inactive;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)list[i].Field).Items[j].AlternateSortValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].FieldValue = ((Valraria.Data.MxTable)list[i].Field).Items[j].FieldValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)list[i].Field).Items[j].DisplayValue;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)list[i].Field).Items[j].InternalOptionListId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].OptionListId = ((Valraria.Data.MxTable)list[i].Field).Items[j].OptionListId;
                            ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Items[j].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)list[i].Field).Items[j]).Key;
                        }                
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).Key;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).OptionListDefined;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).OptionListExclusive;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).Mandatory;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).OptionListId;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).ResourceId;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).Modifiable;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).FieldLabel;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).FieldName;
                        ((MxTable)((KeyFieldDefinition)pUdfList[i]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).Tag;
                    }                
                    else 
                    {
                        ((KeyFieldDefinition)pUdfList[i]).Field.Key = list[i].Field.Key;
                        ((KeyFieldDefinition)pUdfList[i]).Field.OptionListDefined = list[i].Field.OptionListDefined;
                        ((KeyFieldDefinition)pUdfList[i]).Field.OptionListExclusive = list[i].Field.OptionListExclusive;
                        ((KeyFieldDefinition)pUdfList[i]).Field.Mandatory = list[i].Field.Mandatory;
                        ((KeyFieldDefinition)pUdfList[i]).Field.OptionListId = list[i].Field.OptionListId;
                        ((KeyFieldDefinition)pUdfList[i]).Field.ResourceId = list[i].Field.ResourceId;
                        ((KeyFieldDefinition)pUdfList[i]).Field.Modifiable = list[i].Field.Modifiable;
                        ((KeyFieldDefinition)pUdfList[i]).Field.FieldLabel = list[i].Field.FieldLabel;
                        ((KeyFieldDefinition)pUdfList[i]).Field.FieldName = list[i].Field.FieldName;
                        ((KeyFieldDefinition)pUdfList[i]).Field.Tag = list[i].Field.Tag;
                    }                

                }        
                else
                {
                    // Every entry that is neither null nor exactly a KeyFieldDefinition comes back
                    // as a new plain UdfDefinition. It replaces whatever object the caller had in
                    // this slot.
                    pUdfList[i] = new UdfDefinition();
                    // CodeId and the members up to Tag below are read from the data-layer entry
                    // after the load. Any values the caller sent for them are discarded by this
                    // assignment.
                    pUdfList[i].CodeId = list[i].CodeId;
                    // The recurrence flags and MaximumCharacters were never set in the first pass.
                    // The values here are purely what the data layer holds for this definition
                    // after the load.
                    pUdfList[i].AnnuallyRecurringNoYear = list[i].AnnuallyRecurringNoYear;
                    pUdfList[i].AnnuallyRecurringWithYear = list[i].AnnuallyRecurringWithYear;
                    pUdfList[i].MaximumCharacters = list[i].MaximumCharacters;
                    // Encrypted and AlternateSortValue likewise come only from the data-layer
                    // entry.
                    pUdfList[i].Encrypted = list[i].Encrypted;
                    pUdfList[i].AlternateSortValue = list[i].AlternateSortValue;
                    pUdfList[i].UserClass = list[i].UserClass;
                    pUdfList[i].UserInt = list[i].UserInt;
                    // list[i].Items must be non-null here, since its Count sizes the array. The
                    // array length always equals that count, so index j is valid on both sides of
                    // the loop.
                    pUdfList[i].Items = new Option[list[i].Items.Count];
                    for (int j = 0; j < list[i].Items.Count; j++) 
                    {
                        // A new Option is created for each item, so the response shares no objects
                        // with the data-layer collection. The seven members copied below are the
                        // only ones returned.
                        pUdfList[i].Items[j] = new Option();
                        pUdfList[i].Items[j].Inactive = list[i].Items[j].Inactive;
                        pUdfList[i].Items[j].AlternateSortValue = list[i].Items[j].AlternateSortValue;
                        pUdfList[i].Items[j].FieldValue = list[i].Items[j].FieldValue;
                        pUdfList[i].Items[j].DisplayValue = list[i].Items[j].DisplayValue;
                        pUdfList[i].Items[j].InternalOptionListId = list[i].Items[j].InternalOptionListId;
                        pUdfList[i].Items[j].OptionListId = list[i].Items[j].OptionListId;
                        // Key is read through the Valraria.Data.MxObject view, the same way as in
                        // the KeyFieldDefinition branch.
                        pUdfList[i].Items[j].Key = ((Valraria.Data.MxObject)list[i].Items[j]).Key;
                    }                
                    pUdfList[i].TypeId = list[i].TypeId;
                    // TypeId and DataType are never taken from the request, so this method returns
                    // the data layer's type for the definition whatever the caller sent.
                    pUdfList[i].DataType = list[i].DataType;
                    pUdfList[i].Owner = list[i].Owner;
                    pUdfList[i].Key = list[i].Key;
                    // Owner, Folder and SingleSelect also come only from the data layer.
                    pUdfList[i].Folder = list[i].Folder;
                    pUdfList[i].SingleSelect = list[i].SingleSelect;
                    // Inactive, InInactiveFolder and Mandatory were sent in from the request. Here
                    // the response reports whatever the loader left on the data-layer entry.
                    pUdfList[i].Inactive = list[i].Inactive;
                    pUdfList[i].InInactiveFolder = list[i].InInactiveFolder;
                    pUdfList[i].Mandatory = list[i].Mandatory;
                    // This is the definition-level Modifiable. The Field's own Modifiable is
                    // copied separately in the branches below, and that field flag is the one the
                    // first pass tested.
                    pUdfList[i].Modifiable = list[i].Modifiable;
                    // FieldName here is the definition-level name; each Field branch below also
                    // copies the field's own FieldName.
                    pUdfList[i].FieldName = list[i].FieldName;
                    pUdfList[i].Tag = list[i].Tag;
                    // The null test must come first, because every following branch calls GetType
                    // on list[i].Field.
                    if (list[i].Field == null) 
                    {
                        // A null data-layer Field is passed on as null, so the response can
                        // contain a definition with no field.
                        pUdfList[i].Field = null;
                    }            
                    else if (list[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // Each Field branch allocates a new SOAP field and copies its
                        // type-specific members, here Value and the range bounds. It then copies
                        // the common members, read through a cast to Valraria.Data.MxField.
                        pUdfList[i].Field = new MxInteger();
                        ((MxInteger)pUdfList[i].Field).Value = ((Valraria.Data.MxInteger)list[i].Field).Value;
                        ((MxInteger)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxInteger)list[i].Field).MaximumValue;
                        ((MxInteger)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxInteger)list[i].Field).MinimumValue;
                        ((MxInteger)pUdfList[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).Key;
                        ((MxInteger)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).OptionListDefined;
                        ((MxInteger)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).OptionListExclusive;
                        ((MxInteger)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).Mandatory;
                        ((MxInteger)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).OptionListId;
                        ((MxInteger)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).ResourceId;
                        ((MxInteger)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).Modifiable;
                        ((MxInteger)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).FieldLabel;
                        ((MxInteger)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).FieldName;
                        ((MxInteger)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)list[i].Field)).Tag;
                    }                
                    else if (list[i].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        // String fields also carry MustBeUserOrGroupKey, MustBeUserKey and the
                        // minimum and maximum character counts. Value is copied as it stands, null
                        // included; the first pass, by contrast, did not assign a null request
                        // value.
                        pUdfList[i].Field = new MxString();
                        ((MxString)pUdfList[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)list[i].Field).MustBeUserOrGroupKey;
                        ((MxString)pUdfList[i].Field).MustBeUserKey = ((Valraria.Data.MxString)list[i].Field).MustBeUserKey;
                        ((MxString)pUdfList[i].Field).MaximumCharacters = ((Valraria.Data.MxString)list[i].Field).MaximumCharacters;
                        ((MxString)pUdfList[i].Field).MinimumCharacters = ((Valraria.Data.MxString)list[i].Field).MinimumCharacters;
                        ((MxString)pUdfList[i].Field).Value = ((Valraria.Data.MxString)list[i].Field).Value;
                        ((MxString)pUdfList[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).Key;
                        ((MxString)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).OptionListDefined;
                        ((MxString)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).OptionListExclusive;
                        ((MxString)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).Mandatory;
                        ((MxString)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).OptionListId;
                        ((MxString)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).ResourceId;
                        ((MxString)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).Modifiable;
                        ((MxString)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).FieldLabel;
                        ((MxString)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).FieldName;
                        ((MxString)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxString)list[i].Field)).Tag;
                    }                
                    else if (list[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // Boolean fields carry only Value beyond the common MxField members.
                        pUdfList[i].Field = new MxBoolean();
                        ((MxBoolean)pUdfList[i].Field).Value = ((Valraria.Data.MxBoolean)list[i].Field).Value;
                        ((MxBoolean)pUdfList[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).Key;
                        ((MxBoolean)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).OptionListDefined;
                        ((MxBoolean)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).OptionListExclusive;
                        ((MxBoolean)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).Mandatory;
                        ((MxBoolean)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).OptionListId;
                        ((MxBoolean)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).ResourceId;
                        ((MxBoolean)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).Modifiable;
                        ((MxBoolean)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).FieldLabel;
                        ((MxBoolean)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).FieldName;
                        ((MxBoolean)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)list[i].Field)).Tag;
                    }                
                    else if (list[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // Double fields return DecimalPlaces and both range bounds along with
                        // Value, then the common members.
                        pUdfList[i].Field = new MxDouble();
                        ((MxDouble)pUdfList[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)list[i].Field).DecimalPlaces;
                        ((MxDouble)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxDouble)list[i].Field).MaximumValue;
                        ((MxDouble)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxDouble)list[i].Field).MinimumValue;
                        ((MxDouble)pUdfList[i].Field).Value = ((Valraria.Data.MxDouble)list[i].Field).Value;
                        ((MxDouble)pUdfList[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).Key;
                        ((MxDouble)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).OptionListDefined;
                        ((MxDouble)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).OptionListExclusive;
                        ((MxDouble)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).Mandatory;
                        ((MxDouble)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).OptionListId;
                        ((MxDouble)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).ResourceId;
                        ((MxDouble)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).Modifiable;
                        ((MxDouble)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).FieldLabel;
                        ((MxDouble)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).FieldName;
                        ((MxDouble)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)list[i].Field)).Tag;
                    }                
                    else if (list[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // MxDateTimePattern is read from the type Valraria.Data.MxDateTime rather
                        // than from this field instance, so every returned date field gets the
                        // same pattern. NullPossible, TimeValue, DateValue and Value are copied
                        // without the != null tests used in the first pass.
                        pUdfList[i].Field = new MxDateTime();
                        ((MxDateTime)pUdfList[i].Field).NullPossible = ((Valraria.Data.MxDateTime)list[i].Field).NullPossible;
                        ((MxDateTime)pUdfList[i].Field).TimeValue = ((Valraria.Data.MxDateTime)list[i].Field).TimeValue;
                        ((MxDateTime)pUdfList[i].Field).DateValue = ((Valraria.Data.MxDateTime)list[i].Field).DateValue;
                        ((MxDateTime)pUdfList[i].Field).Value = ((Valraria.Data.MxDateTime)list[i].Field).Value;
                        ((MxDateTime)pUdfList[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)pUdfList[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).Key;
                        ((MxDateTime)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).OptionListDefined;
                        ((MxDateTime)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).OptionListExclusive;
                        ((MxDateTime)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).Mandatory;
                        ((MxDateTime)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).OptionListId;
                        ((MxDateTime)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).ResourceId;
                        ((MxDateTime)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).Modifiable;
                        ((MxDateTime)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).FieldLabel;
                        ((MxDateTime)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).FieldName;
                        ((MxDateTime)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)list[i].Field)).Tag;
                    }                
                    else if (list[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // Long fields follow the integer branch: both range bounds, Value, then
                        // the common members.
                        pUdfList[i].Field = new MxLong();
                        ((MxLong)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxLong)list[i].Field).MaximumValue;
                        ((MxLong)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxLong)list[i].Field).MinimumValue;
                        ((MxLong)pUdfList[i].Field).Value = ((Valraria.Data.MxLong)list[i].Field).Value;
                        ((MxLong)pUdfList[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).Key;
                        ((MxLong)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).OptionListDefined;
                        ((MxLong)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).OptionListExclusive;
                        ((MxLong)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).Mandatory;
                        ((MxLong)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).OptionListId;
                        ((MxLong)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).ResourceId;
                        ((MxLong)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).Modifiable;
                        ((MxLong)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).FieldLabel;
                        ((MxLong)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).FieldName;
                        ((MxLong)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxLong)list[i].Field)).Tag;
                    }                
                    else if (list[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // Table fields return their options as an Option array rebuilt from the
                        // data-layer Items collection, followed by the common members. This branch
                        // assigns no separate Value.
                        pUdfList[i].Field = new MxTable();
                        ((MxTable)pUdfList[i].Field).Items = new Option[((Valraria.Data.MxTable)list[i].Field).Items.Count];
                        // Index j addresses both the new array and the data-layer collection,
                        // whose Count sized the array.
                        for (int j = 0; j < ((Valraria.Data.MxTable)list[i].Field).Items.Count; j++) 
                        {
                            ((MxTable)pUdfList[i].Field).Items[j] = new Option();
                            ((MxTable)pUdfList[i].Field).Items[j].Inactive = ((Valraria.Data.MxTable)list[i].Field).Items[j].Inactive;
                            ((MxTable)pUdfList[i].Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)list[i].Field).Items[j].AlternateSortValue;
                            ((MxTable)pUdfList[i].Field).Items[j].FieldValue = ((Valraria.Data.MxTable)list[i].Field).Items[j].FieldValue;
                            ((MxTable)pUdfList[i].Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)list[i].Field).Items[j].DisplayValue;
                            ((MxTable)pUdfList[i].Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)list[i].Field).Items[j].InternalOptionListId;
                            ((MxTable)pUdfList[i].Field).Items[j].OptionListId = ((Valraria.Data.MxTable)list[i].Field).Items[j].OptionListId;
                            ((MxTable)pUdfList[i].Field).Items[j].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)list[i].Field).Items[j]).Key;
                        }                
                        ((MxTable)pUdfList[i].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).Key;
                        ((MxTable)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).OptionListDefined;
                        ((MxTable)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).OptionListExclusive;
                        ((MxTable)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).Mandatory;
                        ((MxTable)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).OptionListId;
                        ((MxTable)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).ResourceId;
                        ((MxTable)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).Modifiable;
                        ((MxTable)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).FieldLabel;
                        ((MxTable)pUdfList[i].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).FieldName;
                        ((MxTable)pUdfList[i].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxTable)list[i].Field)).Tag;
                    }                
                    else 
                    {
                        // This is the fallback for a data-layer field of any other type,
                        // subclasses of the listed ones included. No new field object is created,
                        // so these lines write into the Field the newly constructed UdfDefinition
                        // already holds, copying only the common MxField members and no value.
                        pUdfList[i].Field.Key = list[i].Field.Key;
                        pUdfList[i].Field.OptionListDefined = list[i].Field.OptionListDefined;
                        pUdfList[i].Field.OptionListExclusive = list[i].Field.OptionListExclusive;
                        pUdfList[i].Field.Mandatory = list[i].Field.Mandatory;
                        pUdfList[i].Field.OptionListId = list[i].Field.OptionListId;
                        pUdfList[i].Field.ResourceId = list[i].Field.ResourceId;
                        // Modifiable reports the data layer's flag for the field, the same flag
                        // the first pass tested before copying the caller's values in.
                        pUdfList[i].Field.Modifiable = list[i].Field.Modifiable;
                        // FieldLabel is whatever the loader left, with label population switched
                        // off before the load.
                        pUdfList[i].Field.FieldLabel = list[i].Field.FieldLabel;
                        pUdfList[i].Field.FieldName = list[i].Field.FieldName;
                        pUdfList[i].Field.Tag = list[i].Field.Tag;
                    }                
                }        
            }
        }
        catch (Valraria.Data.MxException ex)
        {
            // For data-layer errors, the result flips to false. pUdfList stays as it was when the
            // exception arose: unchanged if the exception came before the copy-back loop,
            // otherwise with the slots already written.
            rtn = false;
            // errMsg is created only in this handler, so a non-null errMsg goes with a false
            // return.
            errMsg = new ErrorMessage();
            // Detail and Message are taken directly from the exception's ErrorDetail and
            // ErrorMessage members.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True on every completed path except the MxException handler; other exceptions never
        // reach this return.
        return rtn;
    }

}
