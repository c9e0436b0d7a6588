#pragma warning disable 1591

using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

    public partial class ValrariaWebServiceData : System.Web.Services.WebService {

        /// <summary>
        /// Web method that maps each client UdfDefinition onto a Valraria.Data.UdfDefinition, asks
        /// the data layer to fill in the current user's default opportunity entry values, and
        /// writes the result back into pUdfList slot by slot. It returns true unless a
        /// Valraria.Data.MxException is thrown; then it returns false and errMsg carries the error
        /// text. Any other exception type is not caught here and leaves the method.
        /// </summary>
        [WebMethod()]
        public bool DetailFieldAccessLoadCurrentUserDefaultOpportunityEntryValues(string sLoginString, ref UdfDefinition[] pUdfList, out ErrorMessage errMsg)
        {
            // Starts as true and is set to false only inside the MxException handler. Any path
            // that reaches the return without that handler running therefore reports success.
            bool bCompleted = true;
            // An out parameter must be assigned on every path that returns. Null here means a
            // successful call sends no error object back, and the handler below replaces it only
            // on failure.
            errMsg = null;

           // Only Valraria.Data.MxException is handled. A null pUdfList, a null Items array or a
           // null Field on an incoming entry raises another exception type, and that exception
           // passes through this handler.
           try
			{
				// The master object is used only to create the field-access object on the next
				// line. If obtaining it throws an MxException, the method returns false before
				// pUdfList has been touched.
				Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
				// sLoginString is handed on unchanged. The resulting field-access object is the
				// only route to the data layer in this method, and the load call further down runs
				// on it.
				Valraria.Data.DetailFieldAccess fieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
				// Set before LoadCurrentUserDefaultOpportunityEntryValues, so the setting is
				// already in place when that call runs. The outbound pass still copies FieldLabel
				// from every returned field, so whatever value the data layer leaves there reaches
				// the client.
				fieldAccess.PopulateFieldLabels = false;
				// Entries are added in the order pUdfList is visited, so the n-th entry added
				// comes from pUdfList[n]. The write-back loop later depends on that order, because
				// it uses one index for both arrays.
				Valraria.Data.UdfDefinitionList objUdfDefinitionList = new Valraria.Data.UdfDefinitionList();

                // Visits every slot of pUdfList in order. A null slot fails at the first property
                // read below with NullReferenceException, which the MxException handler does not
                // catch.
                foreach (UdfDefinition currentUDF in pUdfList)
                {
                    // The initial 0 is overwritten at once. What matters is the position Add
                    // returns, and every later access in this iteration uses it to reach the entry
                    // just added.
                    int objUdfDefIndex = 0;
                    // A fresh Valraria.Data.UdfDefinition is added with default state. Only the
                    // properties copied below come from the client. All other properties,
                    // including Field, are whatever the constructor sets.
                    objUdfDefIndex = objUdfDefinitionList.Add(new Valraria.Data.UdfDefinition());
                    // Key, UserClass and UserInt are the only identity values taken from the
                    // client. Other definition properties such as TypeId, DataType, Folder, Owner
                    // or FieldName are never copied inbound, so the data layer sees whatever the
                    // constructor gave them.
                    objUdfDefinitionList[objUdfDefIndex].Key = currentUDF.Key;
                    // UserClass is sent inbound here and read back in the outbound pass, so the
                    // client receives the value as it stands after the load call.
                    objUdfDefinitionList[objUdfDefIndex].UserClass = currentUDF.UserClass;
                    // UserInt makes the same round trip as UserClass: it is copied in here and
                    // copied back from the server entry after the load call.
                    objUdfDefinitionList[objUdfDefIndex].UserInt = currentUDF.UserInt;
                    for (int k = 0; k < currentUDF.Items.Length; k++)
                    {
                    }

                    // These four properties are copied before the Modifiable check. They therefore
                    // reach the data layer even when the client's field value is dropped.
                    objUdfDefinitionList[objUdfDefIndex].Inactive = currentUDF.Inactive;
                    // InInactiveFolder travels in beside Inactive. Both are read back after the
                    // load call, so a change the data layer makes to either one is what the client
                    // sees.
                    objUdfDefinitionList[objUdfDefIndex].InInactiveFolder = currentUDF.InInactiveFolder;
                    // This is the definition-level Mandatory. Each field object has its own
                    // Mandatory, which is never sent inbound but is returned separately in the
                    // field branches of the outbound pass.
                    objUdfDefinitionList[objUdfDefIndex].Mandatory = currentUDF.Mandatory;
                    // The definition Tag is separate from the field-level Tag copied inside the
                    // branches below. Both are read back from the data layer's objects after the
                    // load call and returned to the client.
                    objUdfDefinitionList[objUdfDefIndex].Tag = currentUDF.Tag;

                    // The decision reads Modifiable from the new entry's field, not from the
                    // client's field. When it is false, the client's field value and field Tag
                    // never reach the data layer, and the entry goes into the load call with only
                    // the properties copied above.
                    if (objUdfDefinitionList[objUdfDefIndex].Field.Modifiable)
                    {
                        // The branches compare exact runtime types with GetType() ==. A subclass
                        // of one of these types will not match and falls through to the final
                        // else, which copies only the Tag. The server field is cast to the
                        // matching Valraria.Data type, which assumes the server field has the
                        // same kind as the client field. If the kinds differ, the cast throws
                        // InvalidCastException, which the MxException handler does not catch.
                        if (currentUDF.Field.GetType() == typeof(MxInteger))
                        {
                            ((Valraria.Data.MxInteger)objUdfDefinitionList[objUdfDefIndex].Field).Value = ((MxInteger)currentUDF.Field).Value;
                            ((Valraria.Data.MxInteger)objUdfDefinitionList[objUdfDefIndex].Field).Tag = ((MxInteger)currentUDF.Field).Tag;
                        }
                        else if (currentUDF.Field.GetType() == typeof(MxString))
                        {
                            // A null client string is skipped, so the server field keeps its
                            // constructor value instead of being set to null. Tag is copied either
                            // way. For example, a client MxString with Value null and a Tag set
                            // changes only Tag on the server field.
                            if (((MxString)currentUDF.Field).Value != null)
                                ((Valraria.Data.MxString)objUdfDefinitionList[objUdfDefIndex].Field).Value = ((MxString)currentUDF.Field).Value;
                            ((Valraria.Data.MxString)objUdfDefinitionList[objUdfDefIndex].Field).Tag = ((MxString)currentUDF.Field).Tag;
                        }
                        else if (currentUDF.Field.GetType() == typeof(MxBoolean))
                        {
                            ((Valraria.Data.MxBoolean)objUdfDefinitionList[objUdfDefIndex].Field).Value = ((MxBoolean)currentUDF.Field).Value;
                            ((Valraria.Data.MxBoolean)objUdfDefinitionList[objUdfDefIndex].Field).Tag = ((MxBoolean)currentUDF.Field).Tag;
                        }
                        else if (currentUDF.Field.GetType() == typeof(MxDouble))
                        {
                            ((Valraria.Data.MxDouble)objUdfDefinitionList[objUdfDefIndex].Field).Value = ((MxDouble)currentUDF.Field).Value;
                            ((Valraria.Data.MxDouble)objUdfDefinitionList[objUdfDefIndex].Field).Tag = ((MxDouble)currentUDF.Field).Tag;
                        }
                        else if (currentUDF.Field.GetType() == typeof(MxDateTime))
                        {
                            // TimeValue, DateValue and Value are each checked for null on their
                            // own. A client can send any subset of the three, and only the
                            // non-null parts overwrite the server field.
                            if (((MxDateTime)currentUDF.Field).TimeValue != null)
                                ((Valraria.Data.MxDateTime)objUdfDefinitionList[objUdfDefIndex].Field).TimeValue = ((MxDateTime)currentUDF.Field).TimeValue;
                            // This check is independent of the TimeValue check. A client that
                            // fills only DateValue leaves the server's TimeValue and Value as the
                            // constructor set them.
                            if (((MxDateTime)currentUDF.Field).DateValue != null)
                                ((Valraria.Data.MxDateTime)objUdfDefinitionList[objUdfDefIndex].Field).DateValue = ((MxDateTime)currentUDF.Field).DateValue;
                            // Value is assigned after TimeValue and DateValue. When all three are
                            // sent, it is the last of the three written to the server field.
                            if (((MxDateTime)currentUDF.Field).Value != null)
                                ((Valraria.Data.MxDateTime)objUdfDefinitionList[objUdfDefIndex].Field).Value = ((MxDateTime)currentUDF.Field).Value;
                            ((Valraria.Data.MxDateTime)objUdfDefinitionList[objUdfDefIndex].Field).Tag = ((MxDateTime)currentUDF.Field).Tag;
                        }
                        else if (currentUDF.Field.GetType() == typeof(MxLong))
                        {
                            ((Valraria.Data.MxLong)objUdfDefinitionList[objUdfDefIndex].Field).Value = ((MxLong)currentUDF.Field).Value;
                            ((Valraria.Data.MxLong)objUdfDefinitionList[objUdfDefIndex].Field).Tag = ((MxLong)currentUDF.Field).Tag;
                        }
                        else if (currentUDF.Field.GetType() == typeof(MxTable))
                        {
                            for (int j = 0; j < ((MxTable)currentUDF.Field).Items.Length; j++)
                            {
                            }

                            ((Valraria.Data.MxTable)objUdfDefinitionList[objUdfDefIndex].Field).Tag = ((MxTable)currentUDF.Field).Tag;
                        }
                        else
                        {
                            // This assignment goes through the base field type, so unlike the
                            // typed branches above it performs no cast and cannot throw
                            // InvalidCastException. Every other property of the server field keeps
                            // its constructor state.
                            objUdfDefinitionList[objUdfDefIndex].Field.Tag = currentUDF.Field.Tag;
                        }
                    }
                }

                // The list is passed by ref, so the data layer may hand back a different list
                // object, and the write-back below reads whatever objUdfDefinitionList then refers
                // to. Up to this point pUdfList has not been written, so an MxException thrown
                // here or earlier leaves the client's array exactly as it was sent.
                fieldAccess.LoadCurrentUserDefaultOpportunityEntryValues(ref objUdfDefinitionList);

                // The count comes from the server list, not from pUdfList. If the list holds more
                // entries than pUdfList, indexing pUdfList[i] throws IndexOutOfRangeException,
                // which is not caught. If it holds fewer, the trailing client slots keep the
                // objects the client sent. Example: 3 client slots and 2 returned entries rebuild
                // slots 0 and 1 and leave slot 2 unchanged.
                for (int i = 0; i < objUdfDefinitionList.Count; i++)
                {
                    // A null server entry becomes a null slot rather than being skipped, so
                    // positions in the reply stay aligned with positions in the server list.
                    if (objUdfDefinitionList[i] == null)
                    {
                        // Nothing else runs for this index. The client's original object in this
                        // slot is discarded, not kept.
                        pUdfList[i] = null;
                    }
                    else
                    {
                        // Only an entry whose runtime type is exactly
                        // Valraria.Data.KeyFieldDefinition takes this branch and gets
                        // KeyFieldSortValue copied. Any other type, including a subclass of it,
                        // goes to the UdfDefinition branch below and returns as a plain
                        // UdfDefinition.
                        if (objUdfDefinitionList[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                        {
                            // A new client object replaces whatever the slot held, so no property
                            // of the incoming client object survives unless the data layer returns
                            // it. Items is created with exactly Items.Count elements, all null
                            // until the loop below fills them. A count of zero gives an empty
                            // array rather than null.
                            pUdfList[i] = new KeyFieldDefinition
                            {
                                KeyFieldSortValue = (objUdfDefinitionList[i] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue,
                                CodeId = objUdfDefinitionList[i].CodeId,
                                AnnuallyRecurringNoYear = objUdfDefinitionList[i].AnnuallyRecurringNoYear,
                                AnnuallyRecurringWithYear = objUdfDefinitionList[i].AnnuallyRecurringWithYear,
                                MaximumCharacters = objUdfDefinitionList[i].MaximumCharacters,
                                Encrypted = objUdfDefinitionList[i].Encrypted,
                                AlternateSortValue = objUdfDefinitionList[i].AlternateSortValue,
                                UserClass = objUdfDefinitionList[i].UserClass,
                                UserInt = objUdfDefinitionList[i].UserInt,
                                Items = new Option[objUdfDefinitionList[i].Items.Count]
                            };
                            // Each server option becomes a new client Option with seven properties
                            // copied. The reply holds no references to the data layer's option
                            // objects, and any Option property not listed keeps the Option
                            // constructor's value.
                            for (int j = 0; j < objUdfDefinitionList[i].Items.Count; j++)
                            {
                                (pUdfList[i] as KeyFieldDefinition).Items[j] = new Option
                                {
                                    Inactive = objUdfDefinitionList[i].Items[j].Inactive,
                                    AlternateSortValue = objUdfDefinitionList[i].Items[j].AlternateSortValue,
                                    FieldValue = objUdfDefinitionList[i].Items[j].FieldValue,
                                    DisplayValue = objUdfDefinitionList[i].Items[j].DisplayValue,
                                    InternalOptionListId = objUdfDefinitionList[i].Items[j].InternalOptionListId,
                                    OptionListId = objUdfDefinitionList[i].Items[j].OptionListId,
                                    Key = objUdfDefinitionList[i].Items[j].Key
                                };
                            }

                            (pUdfList[i] as KeyFieldDefinition).TypeId = objUdfDefinitionList[i].TypeId;
                            (pUdfList[i] as KeyFieldDefinition).DataType = objUdfDefinitionList[i].DataType;
                            (pUdfList[i] as KeyFieldDefinition).Owner = objUdfDefinitionList[i].Owner;
                            (pUdfList[i] as KeyFieldDefinition).Key = objUdfDefinitionList[i].Key;
                            (pUdfList[i] as KeyFieldDefinition).Folder = objUdfDefinitionList[i].Folder;
                            (pUdfList[i] as KeyFieldDefinition).SingleSelect = objUdfDefinitionList[i].SingleSelect;
                            (pUdfList[i] as KeyFieldDefinition).Inactive = objUdfDefinitionList[i].Inactive;
                            (pUdfList[i] as KeyFieldDefinition).InInactiveFolder = objUdfDefinitionList[i].InInactiveFolder;
                            (pUdfList[i] as KeyFieldDefinition).Mandatory = objUdfDefinitionList[i].Mandatory;
                            (pUdfList[i] as KeyFieldDefinition).Modifiable = objUdfDefinitionList[i].Modifiable;
                            (pUdfList[i] as KeyFieldDefinition).FieldName = objUdfDefinitionList[i].FieldName;
                            (pUdfList[i] as KeyFieldDefinition).Tag = objUdfDefinitionList[i].Tag;

                            // The field is converted with the same exact-type chain as the
                            // UdfDefinition branch below. A null field stays null, and each of the
                            // seven named kinds gets a new client field with its own and shared
                            // properties copied. Any other type writes the shared properties onto
                            // whatever Field the new KeyFieldDefinition already holds, without
                            // replacing it.
                            if (((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field == null)
                            {
                                (pUdfList[i] as KeyFieldDefinition).Field = null;
                            }
                            else if (((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.GetType() == typeof(Valraria.Data.MxInteger))
                            {
                                (pUdfList[i] as KeyFieldDefinition).Field = new MxInteger();
                                ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Value;
                                ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).MaximumValue;
                                ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).MinimumValue;
                                ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Key;
                                ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListDefined;
                                ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListExclusive;
                                ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Mandatory;
                                ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListId;
                                ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).ResourceId;
                                ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Modifiable;
                                ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).FieldLabel;
                                ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).FieldName;
                                ((MxInteger)(pUdfList[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Tag;
                            }
                            else if (((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.GetType() == typeof(Valraria.Data.MxString))
                            {
                                (pUdfList[i] as KeyFieldDefinition).Field = new MxString();
                                ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).MustBeUserOrGroupKey;
                                ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).MustBeUserKey;
                                ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).MaximumCharacters;
                                ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).MinimumCharacters;
                                ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Value;
                                ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Key;
                                ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListDefined;
                                ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListExclusive;
                                ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Mandatory;
                                ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListId;
                                ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).ResourceId;
                                ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Modifiable;
                                ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).FieldLabel;
                                ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).FieldName;
                                ((MxString)(pUdfList[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Tag;
                            }
                            else if (((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                            {
                                (pUdfList[i] as KeyFieldDefinition).Field = new MxBoolean();
                                ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Value;
                                ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Key;
                                ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListDefined;
                                ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListExclusive;
                                ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Mandatory;
                                ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListId;
                                ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).ResourceId;
                                ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Modifiable;
                                ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).FieldLabel;
                                ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).FieldName;
                                ((MxBoolean)(pUdfList[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Tag;
                            }
                            else if (((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.GetType() == typeof(Valraria.Data.MxDouble))
                            {
                                (pUdfList[i] as KeyFieldDefinition).Field = new MxDouble();
                                ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).DecimalPlaces;
                                ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).MaximumValue;
                                ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).MinimumValue;
                                ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Value;
                                ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Key;
                                ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListDefined;
                                ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListExclusive;
                                ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Mandatory;
                                ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListId;
                                ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).ResourceId;
                                ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Modifiable;
                                ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).FieldLabel;
                                ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).FieldName;
                                ((MxDouble)(pUdfList[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Tag;
                            }
                            else if (((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                            {
                                (pUdfList[i] as KeyFieldDefinition).Field = new MxDateTime();
                                ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).NullPossible;
                                ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).TimeValue;
                                ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).DateValue;
                                ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Value;
                                ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                                ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Key;
                                ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListDefined;
                                ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListExclusive;
                                ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Mandatory;
                                ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListId;
                                ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).ResourceId;
                                ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Modifiable;
                                ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).FieldLabel;
                                ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).FieldName;
                                ((MxDateTime)(pUdfList[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Tag;
                            }
                            else if (((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.GetType() == typeof(Valraria.Data.MxLong))
                            {
                                (pUdfList[i] as KeyFieldDefinition).Field = new MxLong();
                                ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).MaximumValue;
                                ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).MinimumValue;
                                ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Value;
                                ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Key;
                                ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListDefined;
                                ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListExclusive;
                                ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Mandatory;
                                ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListId;
                                ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).ResourceId;
                                ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Modifiable;
                                ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).FieldLabel;
                                ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).FieldName;
                                ((MxLong)(pUdfList[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Tag;
                            }
                            else if (((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.GetType() == typeof(Valraria.Data.MxTable))
                            {
                                (pUdfList[i] as KeyFieldDefinition).Field = new MxTable();
                                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Items.Count];
                                // Each table option is rebuilt as a new client Option with the
                                // same seven properties as the definition-level options. The array
                                // was sized to Items.Count just above, so every index from 0 to
                                // Count minus 1 is filled.
                                for (int j = 0; j < ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Items.Count; j++)
                                {
                                    ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[j] = new Option();
                                    ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[j].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Items[j].Inactive;
                                    ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Items[j].AlternateSortValue;
                                    ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[j].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Items[j].FieldValue;
                                    ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Items[j].DisplayValue;
                                    ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Items[j].InternalOptionListId;
                                    ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[j].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Items[j].OptionListId;
                                    ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Items[j].Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Items[j].Key;
                                }

                                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Key;
                                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).OptionListDefined = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListDefined;
                                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).OptionListExclusive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListExclusive;
                                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Mandatory = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Mandatory;
                                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).OptionListId;
                                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).ResourceId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).ResourceId;
                                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Modifiable = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Modifiable;
                                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).FieldLabel = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).FieldLabel;
                                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).FieldName = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).FieldName;
                                ((MxTable)(pUdfList[i] as KeyFieldDefinition).Field).Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field).Tag;
                            }
                            else
                            {
                                (pUdfList[i] as KeyFieldDefinition).Field.Key = ((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.Key;
                                (pUdfList[i] as KeyFieldDefinition).Field.OptionListDefined = ((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.OptionListDefined;
                                (pUdfList[i] as KeyFieldDefinition).Field.OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.OptionListExclusive;
                                (pUdfList[i] as KeyFieldDefinition).Field.Mandatory = ((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.Mandatory;
                                (pUdfList[i] as KeyFieldDefinition).Field.OptionListId = ((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.OptionListId;
                                (pUdfList[i] as KeyFieldDefinition).Field.ResourceId = ((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.ResourceId;
                                (pUdfList[i] as KeyFieldDefinition).Field.Modifiable = ((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.Modifiable;
                                (pUdfList[i] as KeyFieldDefinition).Field.FieldLabel = ((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.FieldLabel;
                                (pUdfList[i] as KeyFieldDefinition).Field.FieldName = ((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.FieldName;
                                (pUdfList[i] as KeyFieldDefinition).Field.Tag = ((Valraria.Data.KeyFieldDefinition)objUdfDefinitionList[i]).Field.Tag;
                            }

                        }
                        else
                        {
                            // Handles every non-null entry that is not exactly a
                            // KeyFieldDefinition. A fresh client object again replaces the
                            // incoming one, so the client sees only what is copied below.
                            pUdfList[i] = new UdfDefinition();
                            // The scalar copies here match the KeyFieldDefinition branch except
                            // for KeyFieldSortValue, which only that branch has. Here they are
                            // separate assignments rather than an object initializer.
                            pUdfList[i].CodeId = objUdfDefinitionList[i].CodeId;
                            // Neither recurrence flag is sent inbound. Both come back purely from
                            // the data layer's entry, as the constructor or the load call left
                            // them.
                            pUdfList[i].AnnuallyRecurringNoYear = objUdfDefinitionList[i].AnnuallyRecurringNoYear;
                            // Like AnnuallyRecurringNoYear, this flag is returned only from the
                            // server side and has no inbound counterpart.
                            pUdfList[i].AnnuallyRecurringWithYear = objUdfDefinitionList[i].AnnuallyRecurringWithYear;
                            // MaximumCharacters is copied at definition level here. MxString
                            // fields carry their own MaximumCharacters, which is copied separately
                            // in the string branch.
                            pUdfList[i].MaximumCharacters = objUdfDefinitionList[i].MaximumCharacters;
                            // Encrypted is not copied inbound, so the value returned is whatever
                            // the server entry holds after construction and the load call.
                            pUdfList[i].Encrypted = objUdfDefinitionList[i].Encrypted;
                            // AlternateSortValue exists both on the definition and on each Option.
                            // This is the definition's own value; the options' values are copied
                            // in the loop below.
                            pUdfList[i].AlternateSortValue = objUdfDefinitionList[i].AlternateSortValue;
                            pUdfList[i].UserClass = objUdfDefinitionList[i].UserClass;
                            // UserClass and UserInt were the identity values sent inbound, and
                            // they are read back here after the load call.
                            pUdfList[i].UserInt = objUdfDefinitionList[i].UserInt;
                            // The array is sized from the server entry's Items, not from the
                            // client's original Items array. A count of 0 produces an empty array.
                            pUdfList[i].Items = new Option[objUdfDefinitionList[i].Items.Count];
                            // The loop fills every element of the array just created, so the
                            // returned Items array holds one new Option per server option.
                            for (int j = 0; j < objUdfDefinitionList[i].Items.Count; j++)
                            {
                                // A new Option is created per element, so the client array holds
                                // no references to the data layer's option objects. Properties not
                                // copied below keep the Option constructor's values.
                                pUdfList[i].Items[j] = new Option();
                                pUdfList[i].Items[j].Inactive = objUdfDefinitionList[i].Items[j].Inactive;
                                pUdfList[i].Items[j].AlternateSortValue = objUdfDefinitionList[i].Items[j].AlternateSortValue;
                                // FieldValue and DisplayValue are copied as separate properties;
                                // the code does not derive one from the other.
                                pUdfList[i].Items[j].FieldValue = objUdfDefinitionList[i].Items[j].FieldValue;
                                pUdfList[i].Items[j].DisplayValue = objUdfDefinitionList[i].Items[j].DisplayValue;
                                // InternalOptionListId and OptionListId are copied separately.
                                // Both must be kept if one of them is removed from the Option
                                // type.
                                pUdfList[i].Items[j].InternalOptionListId = objUdfDefinitionList[i].Items[j].InternalOptionListId;
                                pUdfList[i].Items[j].OptionListId = objUdfDefinitionList[i].Items[j].OptionListId;
                                // The seven properties copied here also appear in the
                                // KeyFieldDefinition option loop and in both MxTable option loops.
                                // A new Option property has to be added in all four places to
                                // reach the client.
                                pUdfList[i].Items[j].Key = objUdfDefinitionList[i].Items[j].Key;
                            }

                            // TypeId, DataType, Owner and Folder are never sent inbound. They
                            // reach the client only from the data layer's entry, so they describe
                            // the server definition rather than anything the client supplied.
                            pUdfList[i].TypeId = objUdfDefinitionList[i].TypeId;
                            // DataType is returned at definition level. The branch taken for the
                            // field below is chosen by the field's runtime type, not by this
                            // property.
                            pUdfList[i].DataType = objUdfDefinitionList[i].DataType;
                            // Owner is another property that exists on the reply only because the
                            // server entry carries it.
                            pUdfList[i].Owner = objUdfDefinitionList[i].Owner;
                            // Key makes the full round trip: copied from the client inbound and
                            // read back here. Any change the load call made to it is what the
                            // client receives.
                            pUdfList[i].Key = objUdfDefinitionList[i].Key;
                            pUdfList[i].Folder = objUdfDefinitionList[i].Folder;
                            // SingleSelect only flows outbound; the client's own value is never
                            // sent to the data layer.
                            pUdfList[i].SingleSelect = objUdfDefinitionList[i].SingleSelect;
                            // Inactive, InInactiveFolder and Mandatory were copied inbound before
                            // the Modifiable check, and they are read back here after the load
                            // call.
                            pUdfList[i].Inactive = objUdfDefinitionList[i].Inactive;
                            pUdfList[i].InInactiveFolder = objUdfDefinitionList[i].InInactiveFolder;
                            // This is the definition-level Mandatory, returned alongside the
                            // field-level Mandatory copied in every field branch below.
                            pUdfList[i].Mandatory = objUdfDefinitionList[i].Mandatory;
                            // The definition-level Modifiable is returned as the data layer holds
                            // it. The inbound pass decided on the field's Modifiable, which is
                            // returned separately inside each field branch.
                            pUdfList[i].Modifiable = objUdfDefinitionList[i].Modifiable;
                            // FieldName exists at both levels. This is the definition's name, and
                            // each field branch also copies the field's own FieldName.
                            pUdfList[i].FieldName = objUdfDefinitionList[i].FieldName;
                            // The definition Tag sent inbound comes back through the server entry,
                            // so the client gets whatever the load call leaves in it.
                            pUdfList[i].Tag = objUdfDefinitionList[i].Tag;

                            // The null check comes first, so none of the GetType calls below ever
                            // run on a null field.
                            if (objUdfDefinitionList[i].Field == null)
                            {
                                // A missing server field gives a missing client field, rather than
                                // an empty field object.
                                pUdfList[i].Field = null;
                            }
                            else if (objUdfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                            {
                                // Integer fields copy Value, MaximumValue and MinimumValue, then
                                // the ten properties every named kind shares: Key,
                                // OptionListDefined, OptionListExclusive, Mandatory, OptionListId,
                                // ResourceId, Modifiable, FieldLabel, FieldName and Tag. A new
                                // shared field property must be added to all seven branches here,
                                // all seven in the KeyFieldDefinition branch, and both fallback
                                // branches.
                                pUdfList[i].Field = new MxInteger();
                                ((MxInteger)pUdfList[i].Field).Value = ((Valraria.Data.MxInteger)objUdfDefinitionList[i].Field).Value;
                                ((MxInteger)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxInteger)objUdfDefinitionList[i].Field).MaximumValue;
                                ((MxInteger)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxInteger)objUdfDefinitionList[i].Field).MinimumValue;
                                ((MxInteger)pUdfList[i].Field).Key = ((Valraria.Data.MxInteger)objUdfDefinitionList[i].Field).Key;
                                ((MxInteger)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxInteger)objUdfDefinitionList[i].Field).OptionListDefined;
                                ((MxInteger)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxInteger)objUdfDefinitionList[i].Field).OptionListExclusive;
                                ((MxInteger)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxInteger)objUdfDefinitionList[i].Field).Mandatory;
                                ((MxInteger)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxInteger)objUdfDefinitionList[i].Field).OptionListId;
                                ((MxInteger)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxInteger)objUdfDefinitionList[i].Field).ResourceId;
                                ((MxInteger)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxInteger)objUdfDefinitionList[i].Field).Modifiable;
                                ((MxInteger)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxInteger)objUdfDefinitionList[i].Field).FieldLabel;
                                ((MxInteger)pUdfList[i].Field).FieldName = ((Valraria.Data.MxInteger)objUdfDefinitionList[i].Field).FieldName;
                                ((MxInteger)pUdfList[i].Field).Tag = ((Valraria.Data.MxInteger)objUdfDefinitionList[i].Field).Tag;
                            }
                            else if (objUdfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxString))
                            {
                                // String fields add MustBeUserOrGroupKey, MustBeUserKey,
                                // MaximumCharacters and MinimumCharacters to the shared set. Value
                                // is copied even when null here, unlike the inbound pass, which
                                // skips a null client string.
                                pUdfList[i].Field = new MxString();
                                ((MxString)pUdfList[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)objUdfDefinitionList[i].Field).MustBeUserOrGroupKey;
                                ((MxString)pUdfList[i].Field).MustBeUserKey = ((Valraria.Data.MxString)objUdfDefinitionList[i].Field).MustBeUserKey;
                                ((MxString)pUdfList[i].Field).MaximumCharacters = ((Valraria.Data.MxString)objUdfDefinitionList[i].Field).MaximumCharacters;
                                ((MxString)pUdfList[i].Field).MinimumCharacters = ((Valraria.Data.MxString)objUdfDefinitionList[i].Field).MinimumCharacters;
                                ((MxString)pUdfList[i].Field).Value = ((Valraria.Data.MxString)objUdfDefinitionList[i].Field).Value;
                                ((MxString)pUdfList[i].Field).Key = ((Valraria.Data.MxString)objUdfDefinitionList[i].Field).Key;
                                ((MxString)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxString)objUdfDefinitionList[i].Field).OptionListDefined;
                                ((MxString)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxString)objUdfDefinitionList[i].Field).OptionListExclusive;
                                ((MxString)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxString)objUdfDefinitionList[i].Field).Mandatory;
                                ((MxString)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxString)objUdfDefinitionList[i].Field).OptionListId;
                                ((MxString)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxString)objUdfDefinitionList[i].Field).ResourceId;
                                ((MxString)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxString)objUdfDefinitionList[i].Field).Modifiable;
                                ((MxString)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxString)objUdfDefinitionList[i].Field).FieldLabel;
                                ((MxString)pUdfList[i].Field).FieldName = ((Valraria.Data.MxString)objUdfDefinitionList[i].Field).FieldName;
                                ((MxString)pUdfList[i].Field).Tag = ((Valraria.Data.MxString)objUdfDefinitionList[i].Field).Tag;
                            }
                            else if (objUdfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                            {
                                // Boolean fields carry only Value beyond the ten shared
                                // properties.
                                pUdfList[i].Field = new MxBoolean();
                                ((MxBoolean)pUdfList[i].Field).Value = ((Valraria.Data.MxBoolean)objUdfDefinitionList[i].Field).Value;
                                ((MxBoolean)pUdfList[i].Field).Key = ((Valraria.Data.MxBoolean)objUdfDefinitionList[i].Field).Key;
                                ((MxBoolean)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxBoolean)objUdfDefinitionList[i].Field).OptionListDefined;
                                ((MxBoolean)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxBoolean)objUdfDefinitionList[i].Field).OptionListExclusive;
                                ((MxBoolean)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxBoolean)objUdfDefinitionList[i].Field).Mandatory;
                                ((MxBoolean)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxBoolean)objUdfDefinitionList[i].Field).OptionListId;
                                ((MxBoolean)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxBoolean)objUdfDefinitionList[i].Field).ResourceId;
                                ((MxBoolean)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxBoolean)objUdfDefinitionList[i].Field).Modifiable;
                                ((MxBoolean)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxBoolean)objUdfDefinitionList[i].Field).FieldLabel;
                                ((MxBoolean)pUdfList[i].Field).FieldName = ((Valraria.Data.MxBoolean)objUdfDefinitionList[i].Field).FieldName;
                                ((MxBoolean)pUdfList[i].Field).Tag = ((Valraria.Data.MxBoolean)objUdfDefinitionList[i].Field).Tag;
                            }
                            else if (objUdfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                            {
                                // Double fields add DecimalPlaces and the MaximumValue and
                                // MinimumValue bounds to Value, then the ten shared properties.
                                pUdfList[i].Field = new MxDouble();
                                ((MxDouble)pUdfList[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)objUdfDefinitionList[i].Field).DecimalPlaces;
                                ((MxDouble)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxDouble)objUdfDefinitionList[i].Field).MaximumValue;
                                ((MxDouble)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxDouble)objUdfDefinitionList[i].Field).MinimumValue;
                                ((MxDouble)pUdfList[i].Field).Value = ((Valraria.Data.MxDouble)objUdfDefinitionList[i].Field).Value;
                                ((MxDouble)pUdfList[i].Field).Key = ((Valraria.Data.MxDouble)objUdfDefinitionList[i].Field).Key;
                                ((MxDouble)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxDouble)objUdfDefinitionList[i].Field).OptionListDefined;
                                ((MxDouble)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxDouble)objUdfDefinitionList[i].Field).OptionListExclusive;
                                ((MxDouble)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxDouble)objUdfDefinitionList[i].Field).Mandatory;
                                ((MxDouble)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxDouble)objUdfDefinitionList[i].Field).OptionListId;
                                ((MxDouble)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxDouble)objUdfDefinitionList[i].Field).ResourceId;
                                ((MxDouble)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxDouble)objUdfDefinitionList[i].Field).Modifiable;
                                ((MxDouble)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxDouble)objUdfDefinitionList[i].Field).FieldLabel;
                                ((MxDouble)pUdfList[i].Field).FieldName = ((Valraria.Data.MxDouble)objUdfDefinitionList[i].Field).FieldName;
                                ((MxDouble)pUdfList[i].Field).Tag = ((Valraria.Data.MxDouble)objUdfDefinitionList[i].Field).Tag;
                            }
                            else if (objUdfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                            {
                                // Date-time fields copy NullPossible and all three value parts
                                // without the null checks used inbound, so a null part is assigned
                                // as it is. MxDateTimePattern is read from the static member on
                                // Valraria.Data.MxDateTime rather than from this field instance,
                                // so every returned date-time field gets the same pattern.
                                pUdfList[i].Field = new MxDateTime();
                                ((MxDateTime)pUdfList[i].Field).NullPossible = ((Valraria.Data.MxDateTime)objUdfDefinitionList[i].Field).NullPossible;
                                ((MxDateTime)pUdfList[i].Field).TimeValue = ((Valraria.Data.MxDateTime)objUdfDefinitionList[i].Field).TimeValue;
                                ((MxDateTime)pUdfList[i].Field).DateValue = ((Valraria.Data.MxDateTime)objUdfDefinitionList[i].Field).DateValue;
                                ((MxDateTime)pUdfList[i].Field).Value = ((Valraria.Data.MxDateTime)objUdfDefinitionList[i].Field).Value;
                                ((MxDateTime)pUdfList[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                                ((MxDateTime)pUdfList[i].Field).Key = ((Valraria.Data.MxDateTime)objUdfDefinitionList[i].Field).Key;
                                ((MxDateTime)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxDateTime)objUdfDefinitionList[i].Field).OptionListDefined;
                                ((MxDateTime)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxDateTime)objUdfDefinitionList[i].Field).OptionListExclusive;
                                ((MxDateTime)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxDateTime)objUdfDefinitionList[i].Field).Mandatory;
                                ((MxDateTime)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxDateTime)objUdfDefinitionList[i].Field).OptionListId;
                                ((MxDateTime)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxDateTime)objUdfDefinitionList[i].Field).ResourceId;
                                ((MxDateTime)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxDateTime)objUdfDefinitionList[i].Field).Modifiable;
                                ((MxDateTime)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxDateTime)objUdfDefinitionList[i].Field).FieldLabel;
                                ((MxDateTime)pUdfList[i].Field).FieldName = ((Valraria.Data.MxDateTime)objUdfDefinitionList[i].Field).FieldName;
                                ((MxDateTime)pUdfList[i].Field).Tag = ((Valraria.Data.MxDateTime)objUdfDefinitionList[i].Field).Tag;
                            }
                            else if (objUdfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                            {
                                // Long fields follow the integer branch: the two bounds and Value,
                                // then the ten shared properties.
                                pUdfList[i].Field = new MxLong();
                                ((MxLong)pUdfList[i].Field).MaximumValue = ((Valraria.Data.MxLong)objUdfDefinitionList[i].Field).MaximumValue;
                                ((MxLong)pUdfList[i].Field).MinimumValue = ((Valraria.Data.MxLong)objUdfDefinitionList[i].Field).MinimumValue;
                                ((MxLong)pUdfList[i].Field).Value = ((Valraria.Data.MxLong)objUdfDefinitionList[i].Field).Value;
                                ((MxLong)pUdfList[i].Field).Key = ((Valraria.Data.MxLong)objUdfDefinitionList[i].Field).Key;
                                ((MxLong)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxLong)objUdfDefinitionList[i].Field).OptionListDefined;
                                ((MxLong)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxLong)objUdfDefinitionList[i].Field).OptionListExclusive;
                                ((MxLong)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxLong)objUdfDefinitionList[i].Field).Mandatory;
                                ((MxLong)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxLong)objUdfDefinitionList[i].Field).OptionListId;
                                ((MxLong)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxLong)objUdfDefinitionList[i].Field).ResourceId;
                                ((MxLong)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxLong)objUdfDefinitionList[i].Field).Modifiable;
                                ((MxLong)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxLong)objUdfDefinitionList[i].Field).FieldLabel;
                                ((MxLong)pUdfList[i].Field).FieldName = ((Valraria.Data.MxLong)objUdfDefinitionList[i].Field).FieldName;
                                ((MxLong)pUdfList[i].Field).Tag = ((Valraria.Data.MxLong)objUdfDefinitionList[i].Field).Tag;
                            }
                            else if (objUdfDefinitionList[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                            {
                                // The table's options array is sized to the server table's
                                // Items.Count, and the loop below fills every slot.
                                pUdfList[i].Field = new MxTable();
                                ((MxTable)pUdfList[i].Field).Items = new Option[((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).Items.Count];
                                // This is the same option copy as at definition level, but applied
                                // to the table field's own Items rather than the definition's
                                // Items.
                                for (int j = 0; j < ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).Items.Count; j++)
                                {
                                    ((MxTable)pUdfList[i].Field).Items[j] = new Option();
                                    ((MxTable)pUdfList[i].Field).Items[j].Inactive = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).Items[j].Inactive;
                                    ((MxTable)pUdfList[i].Field).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).Items[j].AlternateSortValue;
                                    ((MxTable)pUdfList[i].Field).Items[j].FieldValue = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).Items[j].FieldValue;
                                    ((MxTable)pUdfList[i].Field).Items[j].DisplayValue = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).Items[j].DisplayValue;
                                    ((MxTable)pUdfList[i].Field).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).Items[j].InternalOptionListId;
                                    ((MxTable)pUdfList[i].Field).Items[j].OptionListId = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).Items[j].OptionListId;
                                    ((MxTable)pUdfList[i].Field).Items[j].Key = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).Items[j].Key;
                                }

                                ((MxTable)pUdfList[i].Field).Key = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).Key;
                                ((MxTable)pUdfList[i].Field).OptionListDefined = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).OptionListDefined;
                                ((MxTable)pUdfList[i].Field).OptionListExclusive = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).OptionListExclusive;
                                ((MxTable)pUdfList[i].Field).Mandatory = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).Mandatory;
                                ((MxTable)pUdfList[i].Field).OptionListId = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).OptionListId;
                                ((MxTable)pUdfList[i].Field).ResourceId = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).ResourceId;
                                ((MxTable)pUdfList[i].Field).Modifiable = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).Modifiable;
                                ((MxTable)pUdfList[i].Field).FieldLabel = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).FieldLabel;
                                ((MxTable)pUdfList[i].Field).FieldName = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).FieldName;
                                ((MxTable)pUdfList[i].Field).Tag = ((Valraria.Data.MxTable)objUdfDefinitionList[i].Field).Tag;
                            }
                            else
                            {
                                // Any field type outside the seven named kinds ends up here,
                                // including a subclass of one of them, because the checks compare
                                // exact types. No new client field is created. The ten shared
                                // properties are written onto whatever Field the new UdfDefinition
                                // already holds, so kind-specific values such as Value are not
                                // returned.
                                pUdfList[i].Field.Key = objUdfDefinitionList[i].Field.Key;
                                pUdfList[i].Field.OptionListDefined = objUdfDefinitionList[i].Field.OptionListDefined;
                                pUdfList[i].Field.OptionListExclusive = objUdfDefinitionList[i].Field.OptionListExclusive;
                                pUdfList[i].Field.Mandatory = objUdfDefinitionList[i].Field.Mandatory;
                                pUdfList[i].Field.OptionListId = objUdfDefinitionList[i].Field.OptionListId;
                                pUdfList[i].Field.ResourceId = objUdfDefinitionList[i].Field.ResourceId;
                                // This field-level Modifiable is written onto the existing field
                                // object, separately from the definition-level Modifiable copied
                                // earlier.
                                pUdfList[i].Field.Modifiable = objUdfDefinitionList[i].Field.Modifiable;
                                pUdfList[i].Field.FieldLabel = objUdfDefinitionList[i].Field.FieldLabel;
                                pUdfList[i].Field.FieldName = objUdfDefinitionList[i].Field.FieldName;
                                // Tag is written last, matching the order used in every named
                                // branch above.
                                pUdfList[i].Field.Tag = objUdfDefinitionList[i].Field.Tag;
                            }

                        }

                    }
                }
			}
			catch (Valraria.Data.MxException exp)
			{
                // Reached only for Valraria.Data.MxException. Slots the write-back loop had
                // already replaced stay replaced, because pUdfList is written in place.
                bCompleted = false;
                // A new ErrorMessage is created only here, so errMsg is non-null exactly when the
                // method returns false.
                errMsg = new ErrorMessage();
                // Detail and Message come straight from the exception's ErrorDetail and
                // ErrorMessage; the exception object itself is not sent to the client.
                errMsg.Detail = exp.ErrorDetail;
                // Message is set after Detail. Both are plain assignments, so an empty
                // ErrorMessage on the exception gives an empty Message here.
                errMsg.Message = exp.ErrorMessage;
			}

           // Returns true on every path that finished without throwing, and false only after the
           // handler ran. Other exception types leave the method without reaching this line.
           return bCompleted;
        }
    }
