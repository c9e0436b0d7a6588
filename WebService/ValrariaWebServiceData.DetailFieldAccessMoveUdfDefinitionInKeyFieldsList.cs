/*
 * Exposes one web method that reorders a list of field definitions. It converts the caller's
 * web-service UdfDefinition array into a Valraria.Data.UdfDefinitionList, hands that list with a
 * key and a direction flag to a DetailFieldAccess created for the login string, then converts the
 * results back. CopyUdfDefinitionList does that conversion twice: in place into the caller's ref
 * array, then into a new ReturnValue array. It builds new web-side definitions, fields and
 * options, choosing each class by exact runtime type. Only MxException becomes a false result with
 * an ErrorMessage; any other exception leaves the method uncaught.
 */
using System.Web.Services;
using System;

public partial class ValrariaWebServiceData : System.Web.Services.WebService

{

     #region Methods

        /// <summary>
        /// KeyFieldsList is both input and output: its elements are read to build the library list
        /// and then overwritten slot by slot after the move. ReturnValue is replaced by a new array
        /// sized to the list the library returns, so whatever the caller passed in for it is only
        /// kept when a failure happens before that assignment. Callers must check the bool result
        /// before trusting either array.
        /// </summary>
        [WebMethod]
        public bool DetailFieldAccessMoveUdfDefinitionInKeyFieldsList(System.String sLoginString, ref UdfDefinition[] KeyFieldsList, System.String KeyFieldDefinitionKey, System.Boolean DirectionUp, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg)
        {
             // Starts as success and only the MxException handler sets it to false, so reaching
             // the end of the try block means every step completed, including both copy-backs.
             bool bReturn;
             bReturn = true;
             // An out parameter must be assigned on every path before return; null here is what
             // callers see on success, and only the handler below replaces it with a populated
             // ErrorMessage.
             errMsg = null;
             // Everything from obtaining the address book master through both copy-backs sits
             // inside this block, so an MxException raised at any of these steps is turned into
             // the false result, including one thrown partway through building the input list.
             try {
                // GetAddressBookMaster belongs to this partial class; the master it returns is
                // used here only to create the per-login DetailFieldAccess.
                Valraria.Data.AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
                // The login string is passed straight through with no local check; any rejection
                // of it happens inside CreateDetailFieldAccess and, if raised as MxException,
                // reaches the caller through errMsg like any later failure.
                Valraria.Data.DetailFieldAccess oDetailFieldAccess = oAddressBookMaster.CreateDetailFieldAccess(sLoginString);
                // Set before the access object is used for anything, so the setting is already in
                // effect when MoveUdfDefinitionInKeyFieldsList runs further down.
                oDetailFieldAccess.PopulateFieldLabels = false;
                Valraria.Data.UdfDefinitionList oKeyFieldsList;
                // Library-side copy of the caller's array, filled with one entry per input element
                // in input order, so index i here corresponds to KeyFieldsList[i] when the move
                // call starts.
                oKeyFieldsList = new Valraria.Data.UdfDefinitionList();
                // Holds the index that Add returns for the entry just appended, so the assignments
                // below address that new entry rather than a separately counted position.
                int iCounter1;
                // Shared by every inner loop in this method; each loop restarts it at 0, so no
                // value carries over between loops.
                int iCounter2;
                // A null KeyFieldsList makes this foreach throw NullReferenceException, and a null
                // element fails at its first property read; neither is an MxException, so both
                // leave the method uncaught. An empty array yields an empty library list, which is
                // still passed to the move call.
                foreach (UdfDefinition udfDefinition2 in KeyFieldsList) {
                         iCounter1 = 0;
                         // Each input gets a brand-new plain Valraria.Data.UdfDefinition whatever
                         // its own runtime type, so a web-side KeyFieldDefinition arrives at the
                         // library as a base definition. On the way back, CopyUdfDefinitionList
                         // decides the output class from what the library list holds after the
                         // move, not from what the caller sent.
                         iCounter1 = oKeyFieldsList.Add((new Valraria.Data.UdfDefinition()));
                         // Only a chosen subset of the input definition is carried over:
                         // Key, UserClass, UserInt, Inactive, InInactiveFolder, Mandatory, Tag and,
                         // below, the field contents. The rest of the new definition keeps
                         // whatever defaults the library gives it.
                         oKeyFieldsList[iCounter1].Key = udfDefinition2.Key;
                         // UserClass and UserInt go out to the library here and are read back by
                         // CopyUdfDefinitionList, which is how values a caller attached reach the
                         // caller again, provided the library entry still carries them after the
                         // move.
                         oKeyFieldsList[iCounter1].UserClass = udfDefinition2.UserClass;
                         oKeyFieldsList[iCounter1].UserInt = udfDefinition2.UserInt;
                         for (iCounter2 = 0; iCounter2 < udfDefinition2.Items.Length; iCounter2++) {
                         }
                         // Inactive, InInactiveFolder and Mandatory are plain value copies; the
                         // copy-back at the end reads the same three properties from the library
                         // entry, so the caller ends up seeing the library's values for them, not
                         // necessarily the ones sent.
                         oKeyFieldsList[iCounter1].Inactive = udfDefinition2.Inactive;
                         oKeyFieldsList[iCounter1].InInactiveFolder = udfDefinition2.InInactiveFolder;
                         oKeyFieldsList[iCounter1].Mandatory = udfDefinition2.Mandatory;
                         // This is the definition's own Tag; the Tag on its Field is a separate
                         // value that each type branch below copies on its own.
                         oKeyFieldsList[iCounter1].Tag = udfDefinition2.Tag;
                         // The test reads Modifiable on the Field of the library definition just
                         // created, not on the input's Field. When it is false, neither the input
                         // field's value nor its Tag is carried over, and the library entry keeps
                         // its default content. If the new definition held no Field, this read
                         // would throw NullReferenceException.
                         if ((oKeyFieldsList[iCounter1].Field.Modifiable == true)) {
                             // Dispatch uses exact GetType equality against the web-side field
                             // classes, so a subclass of any of them fails every test and drops to
                             // the last else, which copies only Tag. A null input Field throws
                             // NullReferenceException at this GetType call before any branch is
                             // chosen.
                             if ((udfDefinition2.Field.GetType() == typeof(MxInteger))) { 
                                 ((Valraria.Data.MxInteger)oKeyFieldsList[iCounter1].Field).Value = ((MxInteger)udfDefinition2.Field).Value;
                                 ((Valraria.Data.MxInteger)oKeyFieldsList[iCounter1].Field).Tag = ((MxInteger)udfDefinition2.Field).Tag;
                             }
                             else {
                                 // In each branch the library field is cast to the matching
                                 // Valraria.Data type. This relies on the new definition's Field
                                 // already being of that same type; if it is not, the cast throws
                                 // InvalidCastException, which is not caught below.
                                 if ((udfDefinition2.Field.GetType() == typeof(MxString))) { 
                                     // A null input Value is skipped so the library field keeps
                                     // whatever value it already had rather than being set to
                                     // null; Tag is copied in both cases. Example: an MxString
                                     // input with Value null and a Tag set changes only the Tag.
                                     if (((MxString)udfDefinition2.Field).Value != null) { ((Valraria.Data.MxString)oKeyFieldsList[iCounter1].Field).Value = ((MxString)udfDefinition2.Field).Value; }
                                     ((Valraria.Data.MxString)oKeyFieldsList[iCounter1].Field).Tag = ((MxString)udfDefinition2.Field).Tag;
                                 }
                                 else {
                                     // Boolean values are copied without a null test, unlike the
                                     // string branch above and the date-time branch below.
                                     if ((udfDefinition2.Field.GetType() == typeof(MxBoolean))) { 
                                         ((Valraria.Data.MxBoolean)oKeyFieldsList[iCounter1].Field).Value = ((MxBoolean)udfDefinition2.Field).Value;
                                         ((Valraria.Data.MxBoolean)oKeyFieldsList[iCounter1].Field).Tag = ((MxBoolean)udfDefinition2.Field).Tag;
                                     }
                                     else {
                                         // Handled like the integer branch: Value and Tag are
                                         // copied through casts on both sides, with no null test.
                                         if ((udfDefinition2.Field.GetType() == typeof(MxDouble))) { 
                                             ((Valraria.Data.MxDouble)oKeyFieldsList[iCounter1].Field).Value = ((MxDouble)udfDefinition2.Field).Value;
                                             ((Valraria.Data.MxDouble)oKeyFieldsList[iCounter1].Field).Tag = ((MxDouble)udfDefinition2.Field).Tag;
                                         }
                                         else {
                                             // Date and time parts are applied as three separate
                                             // assignments, each only when the input part is
                                             // non-null, in the order TimeValue, DateValue, Value,
                                             // followed by Tag unconditionally.
                                             if ((udfDefinition2.Field.GetType() == typeof(MxDateTime))) { 
                                                 if (((MxDateTime)udfDefinition2.Field).TimeValue != null) { ((Valraria.Data.MxDateTime)oKeyFieldsList[iCounter1].Field).TimeValue = ((MxDateTime)udfDefinition2.Field).TimeValue; }
                                                 // Example: an input with only DateValue set changes
                                                 // DateValue; TimeValue and Value keep whatever the
                                                 // new library field started with.
                                                 if (((MxDateTime)udfDefinition2.Field).DateValue != null) { ((Valraria.Data.MxDateTime)oKeyFieldsList[iCounter1].Field).DateValue = ((MxDateTime)udfDefinition2.Field).DateValue; }
                                                 // Value is assigned after both parts, so when it is
                                                 // non-null it is the last of the three writes to
                                                 // this field.
                                                 if (((MxDateTime)udfDefinition2.Field).Value != null) { ((Valraria.Data.MxDateTime)oKeyFieldsList[iCounter1].Field).Value = ((MxDateTime)udfDefinition2.Field).Value; }
                                                 ((Valraria.Data.MxDateTime)oKeyFieldsList[iCounter1].Field).Tag = ((MxDateTime)udfDefinition2.Field).Tag;
                                             }
                                             else {
                                                 // Long fields follow the integer pattern: Value and
                                                 // Tag, no null test.
                                                 if ((udfDefinition2.Field.GetType() == typeof(MxLong))) { 
                                                     ((Valraria.Data.MxLong)oKeyFieldsList[iCounter1].Field).Value = ((MxLong)udfDefinition2.Field).Value;
                                                     ((Valraria.Data.MxLong)oKeyFieldsList[iCounter1].Field).Tag = ((MxLong)udfDefinition2.Field).Tag;
                                                 }
                                                 else {
                                                     // Only the Tag reaches the library field in the
                                                     // table branch; nothing from the input table's item
                                                     // list is set on the library field by this code.
                                                     if ((udfDefinition2.Field.GetType() == typeof(MxTable))) { 
                                                         for (iCounter2 = 0; iCounter2 < ((MxTable)udfDefinition2.Field).Items.Length; iCounter2++) {
                                                         }
                                                         ((Valraria.Data.MxTable)oKeyFieldsList[iCounter1].Field).Tag = ((MxTable)udfDefinition2.Field).Tag;
                                                     }
                                                     else {
                                                         // Fallback for any input field whose exact type
                                                         // matched none of the six tests, including
                                                         // subclasses of those types: only Tag is copied,
                                                         // through the common Field member and without a
                                                         // cast.
                                                         oKeyFieldsList[iCounter1].Field.Tag = udfDefinition2.Field.Tag;
                                                     }
                                                 }
                                             }
                                         }
                                     }
                                 }
                             }
                         }
                }
                // The flag is passed unchanged; how true and false map to a movement is decided
                // inside MoveUdfDefinitionInKeyFieldsList.
                bool bMoveUdfDefinitionInKeyFieldsListDirection = DirectionUp;
                // Holds the list the library returns; this code treats it separately from
                // oKeyFieldsList and converts each into its own output array.
                Valraria.Data.UdfDefinitionList oKeyFieldsListReturn;
                // Runs only after the whole input list has been built, so any failure while
                // building an entry means the library is never asked to move anything.
                // KeyFieldDefinitionKey is passed as given, including null or a key not present in
                // the list; what happens then is up to the library.
                oKeyFieldsListReturn = oDetailFieldAccess.MoveUdfDefinitionInKeyFieldsList(oKeyFieldsList, KeyFieldDefinitionKey, bMoveUdfDefinitionInKeyFieldsListDirection);
                // Writes oKeyFieldsList back into the caller's ref array in place, index by index,
                // so the caller sees the list as it stands after the move call. Every slot
                // receives a new web-side object; the objects the caller sent are replaced, not
                // updated. The list was built with one entry per input element, so its Count
                // equals the array length unless the move call changed it.
                CopyUdfDefinitionList(oKeyFieldsList, KeyFieldsList);
                // Sized from the returned list's Count so CopyUdfDefinitionList has exactly one
                // slot per entry; a returned list with no entries gives an empty array rather than
                // null.
                ReturnValue = new UdfDefinition[oKeyFieldsListReturn.Count];
                // Because the target was allocated just above from the same Count, this copy
                // cannot run past the end of the array.
                CopyUdfDefinitionList(oKeyFieldsListReturn, ReturnValue);
            }
            catch (Valraria.Data.MxException MxExceptionValue)
            {
                 // Only MxException is turned into a false result. Because the copy-backs run in
                 // order, a failure after the first copy-back can leave KeyFieldsList rewritten
                 // while ReturnValue still holds the caller's original array.
                 bReturn = false;
            // Created only on this path, so a non-null errMsg always goes with a false return
            // value.
            errMsg = new ErrorMessage();
                // ErrorDetail and ErrorMessage are passed through from the exception as they are;
                // the exception object itself and its stack trace are not returned to the caller.
                errMsg.Detail = MxExceptionValue.ErrorDetail;
                errMsg.Message = MxExceptionValue.ErrorMessage;
             }
             // True unless an MxException was caught. On false, the ref and out arguments may hold
             // partly converted or original data, so callers should read them only after checking
             // this value.
             return bReturn;
        }

        /// <summary>
        /// Converts a library UdfDefinitionList into web-service definitions, writing by index into
        /// an array the caller has already allocated. TargetList needs at least oSourceList.Count
        /// slots, otherwise the first index past its end throws IndexOutOfRangeException; slots
        /// from Count onward are left as they were. Every definition, Field and Option placed in
        /// the target is newly created here, while individual property values are assigned as they
        /// are.
        /// </summary>
        private static void CopyUdfDefinitionList(Valraria.Data.UdfDefinitionList oSourceList, UdfDefinition[] TargetList)
        {
                // The same index addresses source and target, so entry positions are preserved one
                // to one.
                int iCounter1;
                // Shared by the definition-level and table-level option loops; each loop restarts
                // it at 0.
                int iCounter2;
                // Bounded by the source Count, not by TargetList.Length. Example: a source of 3
                // entries copied into a 5-slot array fills slots 0 to 2 and leaves slots 3 and 4
                // unchanged.
                for (iCounter1 = 0; iCounter1 < oSourceList.Count; iCounter1++) {
                     // A null library entry becomes a null slot, keeping the target's positions
                     // aligned with the source instead of shifting later entries forward.
                     if ((oSourceList[iCounter1] == null))
                     {
                        TargetList[iCounter1] = null;
                     }
                     else {
                         // Exact type test, checked before the general branch: only a source that
                         // is exactly Valraria.Data.KeyFieldDefinition becomes a web-side
                         // KeyFieldDefinition carrying KeyFieldSortValue; a subclass of it would
                         // go to the general branch and come back as a plain UdfDefinition.
                         if ((oSourceList[iCounter1].GetType() == typeof(Valraria.Data.KeyFieldDefinition))) {
                             // Created as KeyFieldDefinition so KeyFieldSortValue has somewhere to
                             // go; apart from that property, this branch copies the same
                             // definition properties, options and field types as the general
                             // branch below.
                             TargetList[iCounter1] = new KeyFieldDefinition();
                             ((KeyFieldDefinition)TargetList[iCounter1]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).KeyFieldSortValue;
                             ((KeyFieldDefinition)TargetList[iCounter1]).CodeId = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).CodeId;
                             ((KeyFieldDefinition)TargetList[iCounter1]).AnnuallyRecurringNoYear = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).AnnuallyRecurringNoYear;
                             ((KeyFieldDefinition)TargetList[iCounter1]).AnnuallyRecurringWithYear = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).AnnuallyRecurringWithYear;
                             ((KeyFieldDefinition)TargetList[iCounter1]).MaximumCharacters = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).MaximumCharacters;
                             ((KeyFieldDefinition)TargetList[iCounter1]).Encrypted = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Encrypted;
                             ((KeyFieldDefinition)TargetList[iCounter1]).AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).AlternateSortValue;
                             ((KeyFieldDefinition)TargetList[iCounter1]).UserClass = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).UserClass;
                             ((KeyFieldDefinition)TargetList[iCounter1]).UserInt = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).UserInt;
                             ((KeyFieldDefinition)TargetList[iCounter1]).Items = new Option[((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Items.Count];
                             // Options are rebuilt one for one: the target array was sized to the
                             // source Items.Count, and each slot gets a new Option with seven
                             // properties copied. A source with zero items yields an empty,
                             // non-null array.
                             for (iCounter2 = 0; iCounter2 < ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Items.Count; iCounter2++) {
                                 ((KeyFieldDefinition)TargetList[iCounter1]).Items[iCounter2] = new Option();
                                 ((KeyFieldDefinition)TargetList[iCounter1]).Items[iCounter2].Inactive = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Items[iCounter2].Inactive;
                                 ((KeyFieldDefinition)TargetList[iCounter1]).Items[iCounter2].AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Items[iCounter2].AlternateSortValue;
                                 ((KeyFieldDefinition)TargetList[iCounter1]).Items[iCounter2].FieldValue = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Items[iCounter2].FieldValue;
                                 ((KeyFieldDefinition)TargetList[iCounter1]).Items[iCounter2].DisplayValue = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Items[iCounter2].DisplayValue;
                                 ((KeyFieldDefinition)TargetList[iCounter1]).Items[iCounter2].InternalOptionListId = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Items[iCounter2].InternalOptionListId;
                                 ((KeyFieldDefinition)TargetList[iCounter1]).Items[iCounter2].OptionListId = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Items[iCounter2].OptionListId;
                                 ((KeyFieldDefinition)TargetList[iCounter1]).Items[iCounter2].Key = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Items[iCounter2].Key;
                             }
                             ((KeyFieldDefinition)TargetList[iCounter1]).TypeId = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).TypeId;
                             ((KeyFieldDefinition)TargetList[iCounter1]).DataType = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).DataType;
                             ((KeyFieldDefinition)TargetList[iCounter1]).Owner = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Owner;
                             ((KeyFieldDefinition)TargetList[iCounter1]).Key = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Key;
                             ((KeyFieldDefinition)TargetList[iCounter1]).Folder = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Folder;
                             ((KeyFieldDefinition)TargetList[iCounter1]).SingleSelect = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).SingleSelect;
                             ((KeyFieldDefinition)TargetList[iCounter1]).Inactive = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Inactive;
                             ((KeyFieldDefinition)TargetList[iCounter1]).InInactiveFolder = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).InInactiveFolder;
                             ((KeyFieldDefinition)TargetList[iCounter1]).Mandatory = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Mandatory;
                             ((KeyFieldDefinition)TargetList[iCounter1]).Modifiable = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Modifiable;
                             ((KeyFieldDefinition)TargetList[iCounter1]).FieldName = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).FieldName;
                             ((KeyFieldDefinition)TargetList[iCounter1]).Tag = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Tag;
                             // A null source Field stays null in the target; the type tests that
                             // follow call GetType on Field and so depend on this check coming
                             // first.
                             if ((((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field == null)) {
                                ((KeyFieldDefinition)TargetList[iCounter1]).Field = null;
                             }
                             else {
                                 // Field conversion in this branch mirrors the general branch type
                                 // for type, testing in the order integer, string, boolean,
                                 // double, date-time, long, table, using exact GetType comparison,
                                 // so a subclass of a field type falls through to the last else.
                                 if ((((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.GetType() == typeof(Valraria.Data.MxInteger))) {
                                     ((KeyFieldDefinition)TargetList[iCounter1]).Field = new MxInteger();
                                     ((MxInteger)((KeyFieldDefinition)TargetList[iCounter1]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Value;
                                     ((MxInteger)((KeyFieldDefinition)TargetList[iCounter1]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).MaximumValue;
                                     ((MxInteger)((KeyFieldDefinition)TargetList[iCounter1]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).MinimumValue;
                                     ((MxInteger)((KeyFieldDefinition)TargetList[iCounter1]).Field).Key = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Key;
                                     ((MxInteger)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListDefined = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListDefined;
                                     ((MxInteger)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListExclusive = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListExclusive;
                                     ((MxInteger)((KeyFieldDefinition)TargetList[iCounter1]).Field).Mandatory = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Mandatory;
                                     ((MxInteger)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListId;
                                     ((MxInteger)((KeyFieldDefinition)TargetList[iCounter1]).Field).ResourceId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).ResourceId;
                                     ((MxInteger)((KeyFieldDefinition)TargetList[iCounter1]).Field).Modifiable = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Modifiable;
                                     ((MxInteger)((KeyFieldDefinition)TargetList[iCounter1]).Field).FieldLabel = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).FieldLabel;
                                     ((MxInteger)((KeyFieldDefinition)TargetList[iCounter1]).Field).FieldName = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).FieldName;
                                     ((MxInteger)((KeyFieldDefinition)TargetList[iCounter1]).Field).Tag = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Tag;
                                 }
                                 else {
                                     // String fields also carry MustBeUserOrGroupKey,
                                     // MustBeUserKey and the minimum and maximum character counts.
                                     // Here Value is copied even when null, whereas the inbound
                                     // string branch in the web method skips a null Value.
                                     if ((((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.GetType() == typeof(Valraria.Data.MxString))) {
                                         ((KeyFieldDefinition)TargetList[iCounter1]).Field = new MxString();
                                         ((MxString)((KeyFieldDefinition)TargetList[iCounter1]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).MustBeUserOrGroupKey;
                                         ((MxString)((KeyFieldDefinition)TargetList[iCounter1]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).MustBeUserKey;
                                         ((MxString)((KeyFieldDefinition)TargetList[iCounter1]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).MaximumCharacters;
                                         ((MxString)((KeyFieldDefinition)TargetList[iCounter1]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).MinimumCharacters;
                                         ((MxString)((KeyFieldDefinition)TargetList[iCounter1]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Value;
                                         ((MxString)((KeyFieldDefinition)TargetList[iCounter1]).Field).Key = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Key;
                                         ((MxString)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListDefined = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListDefined;
                                         ((MxString)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListExclusive = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListExclusive;
                                         ((MxString)((KeyFieldDefinition)TargetList[iCounter1]).Field).Mandatory = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Mandatory;
                                         ((MxString)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListId;
                                         ((MxString)((KeyFieldDefinition)TargetList[iCounter1]).Field).ResourceId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).ResourceId;
                                         ((MxString)((KeyFieldDefinition)TargetList[iCounter1]).Field).Modifiable = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Modifiable;
                                         ((MxString)((KeyFieldDefinition)TargetList[iCounter1]).Field).FieldLabel = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).FieldLabel;
                                         ((MxString)((KeyFieldDefinition)TargetList[iCounter1]).Field).FieldName = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).FieldName;
                                         ((MxString)((KeyFieldDefinition)TargetList[iCounter1]).Field).Tag = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Tag;
                                     }
                                     else {
                                         // Boolean fields have no range properties; only Value is
                                         // copied beyond the properties common to every field.
                                         if ((((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.GetType() == typeof(Valraria.Data.MxBoolean))) {
                                             ((KeyFieldDefinition)TargetList[iCounter1]).Field = new MxBoolean();
                                             ((MxBoolean)((KeyFieldDefinition)TargetList[iCounter1]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Value;
                                             ((MxBoolean)((KeyFieldDefinition)TargetList[iCounter1]).Field).Key = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Key;
                                             ((MxBoolean)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListDefined = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListDefined;
                                             ((MxBoolean)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListExclusive;
                                             ((MxBoolean)((KeyFieldDefinition)TargetList[iCounter1]).Field).Mandatory = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Mandatory;
                                             ((MxBoolean)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListId;
                                             ((MxBoolean)((KeyFieldDefinition)TargetList[iCounter1]).Field).ResourceId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).ResourceId;
                                             ((MxBoolean)((KeyFieldDefinition)TargetList[iCounter1]).Field).Modifiable = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Modifiable;
                                             ((MxBoolean)((KeyFieldDefinition)TargetList[iCounter1]).Field).FieldLabel = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).FieldLabel;
                                             ((MxBoolean)((KeyFieldDefinition)TargetList[iCounter1]).Field).FieldName = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).FieldName;
                                             ((MxBoolean)((KeyFieldDefinition)TargetList[iCounter1]).Field).Tag = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Tag;
                                         }
                                         else {
                                             // Double fields add DecimalPlaces and the minimum and
                                             // maximum values to the common properties; Value is
                                             // copied after the range is set.
                                             if ((((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.GetType() == typeof(Valraria.Data.MxDouble))) {
                                                 ((KeyFieldDefinition)TargetList[iCounter1]).Field = new MxDouble();
                                                 ((MxDouble)((KeyFieldDefinition)TargetList[iCounter1]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).DecimalPlaces;
                                                 ((MxDouble)((KeyFieldDefinition)TargetList[iCounter1]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).MaximumValue;
                                                 ((MxDouble)((KeyFieldDefinition)TargetList[iCounter1]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).MinimumValue;
                                                 ((MxDouble)((KeyFieldDefinition)TargetList[iCounter1]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Value;
                                                 ((MxDouble)((KeyFieldDefinition)TargetList[iCounter1]).Field).Key = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Key;
                                                 ((MxDouble)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListDefined = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListDefined;
                                                 ((MxDouble)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListExclusive = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListExclusive;
                                                 ((MxDouble)((KeyFieldDefinition)TargetList[iCounter1]).Field).Mandatory = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Mandatory;
                                                 ((MxDouble)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListId;
                                                 ((MxDouble)((KeyFieldDefinition)TargetList[iCounter1]).Field).ResourceId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).ResourceId;
                                                 ((MxDouble)((KeyFieldDefinition)TargetList[iCounter1]).Field).Modifiable = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Modifiable;
                                                 ((MxDouble)((KeyFieldDefinition)TargetList[iCounter1]).Field).FieldLabel = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).FieldLabel;
                                                 ((MxDouble)((KeyFieldDefinition)TargetList[iCounter1]).Field).FieldName = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).FieldName;
                                                 ((MxDouble)((KeyFieldDefinition)TargetList[iCounter1]).Field).Tag = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Tag;
                                             }
                                             else {
                                                 // In both date-time branches MxDateTimePattern is
                                                 // taken from the static
                                                 // Valraria.Data.MxDateTime.MxDateTimePattern rather
                                                 // than from the source field, so every converted
                                                 // date field gets the same pattern. NullPossible and
                                                 // all three value parts are copied unconditionally,
                                                 // unlike the null-guarded inbound branch.
                                                 if ((((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.GetType() == typeof(Valraria.Data.MxDateTime))) {
                                                     ((KeyFieldDefinition)TargetList[iCounter1]).Field = new MxDateTime();
                                                     ((MxDateTime)((KeyFieldDefinition)TargetList[iCounter1]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).NullPossible;
                                                     ((MxDateTime)((KeyFieldDefinition)TargetList[iCounter1]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).TimeValue;
                                                     ((MxDateTime)((KeyFieldDefinition)TargetList[iCounter1]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).DateValue;
                                                     ((MxDateTime)((KeyFieldDefinition)TargetList[iCounter1]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Value;
                                                     ((MxDateTime)((KeyFieldDefinition)TargetList[iCounter1]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                                                     ((MxDateTime)((KeyFieldDefinition)TargetList[iCounter1]).Field).Key = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Key;
                                                     ((MxDateTime)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListDefined = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListDefined;
                                                     ((MxDateTime)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListExclusive;
                                                     ((MxDateTime)((KeyFieldDefinition)TargetList[iCounter1]).Field).Mandatory = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Mandatory;
                                                     ((MxDateTime)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListId;
                                                     ((MxDateTime)((KeyFieldDefinition)TargetList[iCounter1]).Field).ResourceId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).ResourceId;
                                                     ((MxDateTime)((KeyFieldDefinition)TargetList[iCounter1]).Field).Modifiable = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Modifiable;
                                                     ((MxDateTime)((KeyFieldDefinition)TargetList[iCounter1]).Field).FieldLabel = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).FieldLabel;
                                                     ((MxDateTime)((KeyFieldDefinition)TargetList[iCounter1]).Field).FieldName = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).FieldName;
                                                     ((MxDateTime)((KeyFieldDefinition)TargetList[iCounter1]).Field).Tag = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Tag;
                                                 }
                                                 else {
                                                     // Long fields carry Value plus the minimum and
                                                     // maximum, in the same shape as the integer branch.
                                                     if ((((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.GetType() == typeof(Valraria.Data.MxLong))) {
                                                         ((KeyFieldDefinition)TargetList[iCounter1]).Field = new MxLong();
                                                         ((MxLong)((KeyFieldDefinition)TargetList[iCounter1]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).MaximumValue;
                                                         ((MxLong)((KeyFieldDefinition)TargetList[iCounter1]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).MinimumValue;
                                                         ((MxLong)((KeyFieldDefinition)TargetList[iCounter1]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Value;
                                                         ((MxLong)((KeyFieldDefinition)TargetList[iCounter1]).Field).Key = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Key;
                                                         ((MxLong)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListDefined = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListDefined;
                                                         ((MxLong)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListExclusive = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListExclusive;
                                                         ((MxLong)((KeyFieldDefinition)TargetList[iCounter1]).Field).Mandatory = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Mandatory;
                                                         ((MxLong)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListId;
                                                         ((MxLong)((KeyFieldDefinition)TargetList[iCounter1]).Field).ResourceId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).ResourceId;
                                                         ((MxLong)((KeyFieldDefinition)TargetList[iCounter1]).Field).Modifiable = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Modifiable;
                                                         ((MxLong)((KeyFieldDefinition)TargetList[iCounter1]).Field).FieldLabel = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).FieldLabel;
                                                         ((MxLong)((KeyFieldDefinition)TargetList[iCounter1]).Field).FieldName = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).FieldName;
                                                         ((MxLong)((KeyFieldDefinition)TargetList[iCounter1]).Field).Tag = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Tag;
                                                     }
                                                     else {
                                                         // Table fields get a new Option array sized to the
                                                         // source items and filled the same way as the
                                                         // definition-level Items, then the common field
                                                         // properties including Key and Tag.
                                                         if ((((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.GetType() == typeof(Valraria.Data.MxTable))) {
                                                             ((KeyFieldDefinition)TargetList[iCounter1]).Field = new MxTable();
                                                             ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Items.Count];
                                                             // The loop bound is the source Count, which equals
                                                             // the length of the array allocated just above, so
                                                             // every slot is filled and none is left null.
                                                             for (iCounter2 = 0; iCounter2 < ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Items.Count; iCounter2++) {
                                                                 ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).Items[iCounter2] = new Option();
                                                                 ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).Items[iCounter2].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Items[iCounter2].Inactive;
                                                                 ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).Items[iCounter2].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Items[iCounter2].AlternateSortValue;
                                                                 ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).Items[iCounter2].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Items[iCounter2].FieldValue;
                                                                 ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).Items[iCounter2].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Items[iCounter2].DisplayValue;
                                                                 ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).Items[iCounter2].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Items[iCounter2].InternalOptionListId;
                                                                 ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).Items[iCounter2].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Items[iCounter2].OptionListId;
                                                                 ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).Items[iCounter2].Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Items[iCounter2].Key;
                                                             }
                                                             ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Key;
                                                             ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListDefined = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListDefined;
                                                             ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListExclusive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListExclusive;
                                                             ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).Mandatory = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Mandatory;
                                                             ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).OptionListId;
                                                             ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).ResourceId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).ResourceId;
                                                             ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).Modifiable = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Modifiable;
                                                             ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).FieldLabel = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).FieldLabel;
                                                             ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).FieldName = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).FieldName;
                                                             ((MxTable)((KeyFieldDefinition)TargetList[iCounter1]).Field).Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field).Tag;
                                                         }
                                                         else {
                                                             ((KeyFieldDefinition)TargetList[iCounter1]).Field.Key = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.Key;
                                                             ((KeyFieldDefinition)TargetList[iCounter1]).Field.OptionListDefined = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.OptionListDefined;
                                                             ((KeyFieldDefinition)TargetList[iCounter1]).Field.OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.OptionListExclusive;
                                                             ((KeyFieldDefinition)TargetList[iCounter1]).Field.Mandatory = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.Mandatory;
                                                             ((KeyFieldDefinition)TargetList[iCounter1]).Field.OptionListId = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.OptionListId;
                                                             ((KeyFieldDefinition)TargetList[iCounter1]).Field.ResourceId = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.ResourceId;
                                                             ((KeyFieldDefinition)TargetList[iCounter1]).Field.Modifiable = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.Modifiable;
                                                             ((KeyFieldDefinition)TargetList[iCounter1]).Field.FieldLabel = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.FieldLabel;
                                                             ((KeyFieldDefinition)TargetList[iCounter1]).Field.FieldName = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.FieldName;
                                                             ((KeyFieldDefinition)TargetList[iCounter1]).Field.Tag = ((Valraria.Data.KeyFieldDefinition)oSourceList[iCounter1]).Field.Tag;
                                                         }
                                                     }
                                                 }
                                             }
                                         }
                                     }
                                 }
                             }
                         }
                         else {
                             // General branch for every non-null source entry whose exact type is
                             // not KeyFieldDefinition; the target is always a plain UdfDefinition,
                             // whatever subclass the source was.
                             TargetList[iCounter1] = new UdfDefinition();
                             // Definition-level properties come first, then Items, then Field, in
                             // the same order as the KeyFieldDefinition branch, so the two
                             // branches can be compared line by line when a property is added to
                             // one.
                             TargetList[iCounter1].CodeId = oSourceList[iCounter1].CodeId;
                             TargetList[iCounter1].AnnuallyRecurringNoYear = oSourceList[iCounter1].AnnuallyRecurringNoYear;
                             TargetList[iCounter1].AnnuallyRecurringWithYear = oSourceList[iCounter1].AnnuallyRecurringWithYear;
                             // This is the definition-level MaximumCharacters; an MxString Field
                             // has its own MaximumCharacters and MinimumCharacters, copied
                             // separately in the string branch below.
                             TargetList[iCounter1].MaximumCharacters = oSourceList[iCounter1].MaximumCharacters;
                             TargetList[iCounter1].Encrypted = oSourceList[iCounter1].Encrypted;
                             TargetList[iCounter1].AlternateSortValue = oSourceList[iCounter1].AlternateSortValue;
                             // UserClass and UserInt are read back here, which is how values set
                             // on the inbound side reach the caller again, provided the library
                             // entry still carries them.
                             TargetList[iCounter1].UserClass = oSourceList[iCounter1].UserClass;
                             TargetList[iCounter1].UserInt = oSourceList[iCounter1].UserInt;
                             // Sized from the source Items.Count; a source with no items gives an
                             // empty, non-null array to the caller.
                             TargetList[iCounter1].Items = new Option[oSourceList[iCounter1].Items.Count];
                             // Restarts iCounter2 at 0, so a value left from an earlier entry's
                             // loops has no effect.
                             for (iCounter2 = 0; iCounter2 < oSourceList[iCounter1].Items.Count; iCounter2++) {
                                 // A new Option per slot, so the target array never holds the
                                 // library's Option objects.
                                 TargetList[iCounter1].Items[iCounter2] = new Option();
                                 // All seven Option properties are copied, including both
                                 // InternalOptionListId and OptionListId, so the web-side option
                                 // keeps both identifiers alongside its FieldValue and
                                 // DisplayValue.
                                 TargetList[iCounter1].Items[iCounter2].Inactive = oSourceList[iCounter1].Items[iCounter2].Inactive;
                                 TargetList[iCounter1].Items[iCounter2].AlternateSortValue = oSourceList[iCounter1].Items[iCounter2].AlternateSortValue;
                                 TargetList[iCounter1].Items[iCounter2].FieldValue = oSourceList[iCounter1].Items[iCounter2].FieldValue;
                                 TargetList[iCounter1].Items[iCounter2].DisplayValue = oSourceList[iCounter1].Items[iCounter2].DisplayValue;
                                 TargetList[iCounter1].Items[iCounter2].InternalOptionListId = oSourceList[iCounter1].Items[iCounter2].InternalOptionListId;
                                 TargetList[iCounter1].Items[iCounter2].OptionListId = oSourceList[iCounter1].Items[iCounter2].OptionListId;
                                 TargetList[iCounter1].Items[iCounter2].Key = oSourceList[iCounter1].Items[iCounter2].Key;
                             }
                             // TypeId and DataType are copied as plain values; the web-side Field
                             // class created below is chosen from the source Field's runtime type,
                             // not from either of these.
                             TargetList[iCounter1].TypeId = oSourceList[iCounter1].TypeId;
                             TargetList[iCounter1].DataType = oSourceList[iCounter1].DataType;
                             TargetList[iCounter1].Owner = oSourceList[iCounter1].Owner;
                             // This is the definition's key, the value the web method matches
                             // against KeyFieldDefinitionKey through the library; the Field's own
                             // Key is a separate value copied in each field branch.
                             TargetList[iCounter1].Key = oSourceList[iCounter1].Key;
                             TargetList[iCounter1].Folder = oSourceList[iCounter1].Folder;
                             TargetList[iCounter1].SingleSelect = oSourceList[iCounter1].SingleSelect;
                             // In both calls from the web method the source is a library list read
                             // after the move call, so these flags report what the library entry
                             // holds, not what the caller originally sent.
                             TargetList[iCounter1].Inactive = oSourceList[iCounter1].Inactive;
                             TargetList[iCounter1].InInactiveFolder = oSourceList[iCounter1].InInactiveFolder;
                             TargetList[iCounter1].Mandatory = oSourceList[iCounter1].Mandatory;
                             // Definition-level Modifiable; the Field has its own Modifiable,
                             // copied in each field branch, and it is the Field's flag on a new
                             // library entry that the web method tests on the inbound side.
                             TargetList[iCounter1].Modifiable = oSourceList[iCounter1].Modifiable;
                             TargetList[iCounter1].FieldName = oSourceList[iCounter1].FieldName;
                             // Definition Tag, distinct from Field.Tag, which each field branch
                             // copies separately.
                             TargetList[iCounter1].Tag = oSourceList[iCounter1].Tag;
                             // A null source Field stays null and every GetType test below is
                             // skipped, since they all dereference Field.
                             if ((oSourceList[iCounter1].Field == null)) {
                                TargetList[iCounter1].Field = null;
                             }
                             else {
                                 // Same dispatch as in the KeyFieldDefinition branch: the exact
                                 // runtime type of the library Field chooses which web-side field
                                 // class is created, tested in the order integer, string, boolean,
                                 // double, date-time, long, table.
                                 if ((oSourceList[iCounter1].Field.GetType() == typeof(Valraria.Data.MxInteger))) {
                                     // A new web-side MxInteger receives Value with its minimum
                                     // and maximum, then the properties common to every field,
                                     // ending with Tag.
                                     TargetList[iCounter1].Field = new MxInteger();
                                     ((MxInteger)TargetList[iCounter1].Field).Value = ((Valraria.Data.MxInteger)oSourceList[iCounter1].Field).Value;
                                     ((MxInteger)TargetList[iCounter1].Field).MaximumValue = ((Valraria.Data.MxInteger)oSourceList[iCounter1].Field).MaximumValue;
                                     ((MxInteger)TargetList[iCounter1].Field).MinimumValue = ((Valraria.Data.MxInteger)oSourceList[iCounter1].Field).MinimumValue;
                                     ((MxInteger)TargetList[iCounter1].Field).Key = ((Valraria.Data.MxInteger)oSourceList[iCounter1].Field).Key;
                                     ((MxInteger)TargetList[iCounter1].Field).OptionListDefined = ((Valraria.Data.MxInteger)oSourceList[iCounter1].Field).OptionListDefined;
                                     ((MxInteger)TargetList[iCounter1].Field).OptionListExclusive = ((Valraria.Data.MxInteger)oSourceList[iCounter1].Field).OptionListExclusive;
                                     ((MxInteger)TargetList[iCounter1].Field).Mandatory = ((Valraria.Data.MxInteger)oSourceList[iCounter1].Field).Mandatory;
                                     ((MxInteger)TargetList[iCounter1].Field).OptionListId = ((Valraria.Data.MxInteger)oSourceList[iCounter1].Field).OptionListId;
                                     ((MxInteger)TargetList[iCounter1].Field).ResourceId = ((Valraria.Data.MxInteger)oSourceList[iCounter1].Field).ResourceId;
                                     ((MxInteger)TargetList[iCounter1].Field).Modifiable = ((Valraria.Data.MxInteger)oSourceList[iCounter1].Field).Modifiable;
                                     ((MxInteger)TargetList[iCounter1].Field).FieldLabel = ((Valraria.Data.MxInteger)oSourceList[iCounter1].Field).FieldLabel;
                                     ((MxInteger)TargetList[iCounter1].Field).FieldName = ((Valraria.Data.MxInteger)oSourceList[iCounter1].Field).FieldName;
                                     ((MxInteger)TargetList[iCounter1].Field).Tag = ((Valraria.Data.MxInteger)oSourceList[iCounter1].Field).Tag;
                                 }
                                 else {
                                     // String branch: Value is copied even when null, along with
                                     // the user-key constraints and both character limits.
                                     if ((oSourceList[iCounter1].Field.GetType() == typeof(Valraria.Data.MxString))) {
                                         // The new MxString is placed in the target before its
                                         // properties are set, so each following line writes
                                         // through the cast on the target's Field.
                                         TargetList[iCounter1].Field = new MxString();
                                         ((MxString)TargetList[iCounter1].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)oSourceList[iCounter1].Field).MustBeUserOrGroupKey;
                                         ((MxString)TargetList[iCounter1].Field).MustBeUserKey = ((Valraria.Data.MxString)oSourceList[iCounter1].Field).MustBeUserKey;
                                         ((MxString)TargetList[iCounter1].Field).MaximumCharacters = ((Valraria.Data.MxString)oSourceList[iCounter1].Field).MaximumCharacters;
                                         ((MxString)TargetList[iCounter1].Field).MinimumCharacters = ((Valraria.Data.MxString)oSourceList[iCounter1].Field).MinimumCharacters;
                                         ((MxString)TargetList[iCounter1].Field).Value = ((Valraria.Data.MxString)oSourceList[iCounter1].Field).Value;
                                         ((MxString)TargetList[iCounter1].Field).Key = ((Valraria.Data.MxString)oSourceList[iCounter1].Field).Key;
                                         ((MxString)TargetList[iCounter1].Field).OptionListDefined = ((Valraria.Data.MxString)oSourceList[iCounter1].Field).OptionListDefined;
                                         ((MxString)TargetList[iCounter1].Field).OptionListExclusive = ((Valraria.Data.MxString)oSourceList[iCounter1].Field).OptionListExclusive;
                                         ((MxString)TargetList[iCounter1].Field).Mandatory = ((Valraria.Data.MxString)oSourceList[iCounter1].Field).Mandatory;
                                         ((MxString)TargetList[iCounter1].Field).OptionListId = ((Valraria.Data.MxString)oSourceList[iCounter1].Field).OptionListId;
                                         ((MxString)TargetList[iCounter1].Field).ResourceId = ((Valraria.Data.MxString)oSourceList[iCounter1].Field).ResourceId;
                                         ((MxString)TargetList[iCounter1].Field).Modifiable = ((Valraria.Data.MxString)oSourceList[iCounter1].Field).Modifiable;
                                         ((MxString)TargetList[iCounter1].Field).FieldLabel = ((Valraria.Data.MxString)oSourceList[iCounter1].Field).FieldLabel;
                                         ((MxString)TargetList[iCounter1].Field).FieldName = ((Valraria.Data.MxString)oSourceList[iCounter1].Field).FieldName;
                                         ((MxString)TargetList[iCounter1].Field).Tag = ((Valraria.Data.MxString)oSourceList[iCounter1].Field).Tag;
                                     }
                                     else {
                                         // Boolean branch: Value plus the common field properties;
                                         // there is no range to copy.
                                         if ((oSourceList[iCounter1].Field.GetType() == typeof(Valraria.Data.MxBoolean))) {
                                             // A new web-side MxBoolean replaces whatever Field
                                             // the new target definition was created with.
                                             TargetList[iCounter1].Field = new MxBoolean();
                                             ((MxBoolean)TargetList[iCounter1].Field).Value = ((Valraria.Data.MxBoolean)oSourceList[iCounter1].Field).Value;
                                             ((MxBoolean)TargetList[iCounter1].Field).Key = ((Valraria.Data.MxBoolean)oSourceList[iCounter1].Field).Key;
                                             ((MxBoolean)TargetList[iCounter1].Field).OptionListDefined = ((Valraria.Data.MxBoolean)oSourceList[iCounter1].Field).OptionListDefined;
                                             ((MxBoolean)TargetList[iCounter1].Field).OptionListExclusive = ((Valraria.Data.MxBoolean)oSourceList[iCounter1].Field).OptionListExclusive;
                                             ((MxBoolean)TargetList[iCounter1].Field).Mandatory = ((Valraria.Data.MxBoolean)oSourceList[iCounter1].Field).Mandatory;
                                             ((MxBoolean)TargetList[iCounter1].Field).OptionListId = ((Valraria.Data.MxBoolean)oSourceList[iCounter1].Field).OptionListId;
                                             ((MxBoolean)TargetList[iCounter1].Field).ResourceId = ((Valraria.Data.MxBoolean)oSourceList[iCounter1].Field).ResourceId;
                                             ((MxBoolean)TargetList[iCounter1].Field).Modifiable = ((Valraria.Data.MxBoolean)oSourceList[iCounter1].Field).Modifiable;
                                             ((MxBoolean)TargetList[iCounter1].Field).FieldLabel = ((Valraria.Data.MxBoolean)oSourceList[iCounter1].Field).FieldLabel;
                                             ((MxBoolean)TargetList[iCounter1].Field).FieldName = ((Valraria.Data.MxBoolean)oSourceList[iCounter1].Field).FieldName;
                                             ((MxBoolean)TargetList[iCounter1].Field).Tag = ((Valraria.Data.MxBoolean)oSourceList[iCounter1].Field).Tag;
                                         }
                                         else {
                                             // Double branch: DecimalPlaces and the minimum and
                                             // maximum are copied before Value.
                                             if ((oSourceList[iCounter1].Field.GetType() == typeof(Valraria.Data.MxDouble))) {
                                                 // A new web-side MxDouble replaces whatever Field
                                                 // the new target definition was created with.
                                                 TargetList[iCounter1].Field = new MxDouble();
                                                 ((MxDouble)TargetList[iCounter1].Field).DecimalPlaces = ((Valraria.Data.MxDouble)oSourceList[iCounter1].Field).DecimalPlaces;
                                                 ((MxDouble)TargetList[iCounter1].Field).MaximumValue = ((Valraria.Data.MxDouble)oSourceList[iCounter1].Field).MaximumValue;
                                                 ((MxDouble)TargetList[iCounter1].Field).MinimumValue = ((Valraria.Data.MxDouble)oSourceList[iCounter1].Field).MinimumValue;
                                                 ((MxDouble)TargetList[iCounter1].Field).Value = ((Valraria.Data.MxDouble)oSourceList[iCounter1].Field).Value;
                                                 ((MxDouble)TargetList[iCounter1].Field).Key = ((Valraria.Data.MxDouble)oSourceList[iCounter1].Field).Key;
                                                 ((MxDouble)TargetList[iCounter1].Field).OptionListDefined = ((Valraria.Data.MxDouble)oSourceList[iCounter1].Field).OptionListDefined;
                                                 ((MxDouble)TargetList[iCounter1].Field).OptionListExclusive = ((Valraria.Data.MxDouble)oSourceList[iCounter1].Field).OptionListExclusive;
                                                 ((MxDouble)TargetList[iCounter1].Field).Mandatory = ((Valraria.Data.MxDouble)oSourceList[iCounter1].Field).Mandatory;
                                                 ((MxDouble)TargetList[iCounter1].Field).OptionListId = ((Valraria.Data.MxDouble)oSourceList[iCounter1].Field).OptionListId;
                                                 ((MxDouble)TargetList[iCounter1].Field).ResourceId = ((Valraria.Data.MxDouble)oSourceList[iCounter1].Field).ResourceId;
                                                 ((MxDouble)TargetList[iCounter1].Field).Modifiable = ((Valraria.Data.MxDouble)oSourceList[iCounter1].Field).Modifiable;
                                                 ((MxDouble)TargetList[iCounter1].Field).FieldLabel = ((Valraria.Data.MxDouble)oSourceList[iCounter1].Field).FieldLabel;
                                                 ((MxDouble)TargetList[iCounter1].Field).FieldName = ((Valraria.Data.MxDouble)oSourceList[iCounter1].Field).FieldName;
                                                 ((MxDouble)TargetList[iCounter1].Field).Tag = ((Valraria.Data.MxDouble)oSourceList[iCounter1].Field).Tag;
                                             }
                                             else {
                                                 // Date-time branch: NullPossible and all three parts
                                                 // are copied without null tests, and the pattern
                                                 // comes from the static library value, not from this
                                                 // source field.
                                                 if ((oSourceList[iCounter1].Field.GetType() == typeof(Valraria.Data.MxDateTime))) {
                                                     // A new web-side MxDateTime replaces whatever Field
                                                     // the new target definition was created with.
                                                     TargetList[iCounter1].Field = new MxDateTime();
                                                     ((MxDateTime)TargetList[iCounter1].Field).NullPossible = ((Valraria.Data.MxDateTime)oSourceList[iCounter1].Field).NullPossible;
                                                     ((MxDateTime)TargetList[iCounter1].Field).TimeValue = ((Valraria.Data.MxDateTime)oSourceList[iCounter1].Field).TimeValue;
                                                     ((MxDateTime)TargetList[iCounter1].Field).DateValue = ((Valraria.Data.MxDateTime)oSourceList[iCounter1].Field).DateValue;
                                                     ((MxDateTime)TargetList[iCounter1].Field).Value = ((Valraria.Data.MxDateTime)oSourceList[iCounter1].Field).Value;
                                                     ((MxDateTime)TargetList[iCounter1].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                                                     ((MxDateTime)TargetList[iCounter1].Field).Key = ((Valraria.Data.MxDateTime)oSourceList[iCounter1].Field).Key;
                                                     ((MxDateTime)TargetList[iCounter1].Field).OptionListDefined = ((Valraria.Data.MxDateTime)oSourceList[iCounter1].Field).OptionListDefined;
                                                     ((MxDateTime)TargetList[iCounter1].Field).OptionListExclusive = ((Valraria.Data.MxDateTime)oSourceList[iCounter1].Field).OptionListExclusive;
                                                     ((MxDateTime)TargetList[iCounter1].Field).Mandatory = ((Valraria.Data.MxDateTime)oSourceList[iCounter1].Field).Mandatory;
                                                     ((MxDateTime)TargetList[iCounter1].Field).OptionListId = ((Valraria.Data.MxDateTime)oSourceList[iCounter1].Field).OptionListId;
                                                     ((MxDateTime)TargetList[iCounter1].Field).ResourceId = ((Valraria.Data.MxDateTime)oSourceList[iCounter1].Field).ResourceId;
                                                     ((MxDateTime)TargetList[iCounter1].Field).Modifiable = ((Valraria.Data.MxDateTime)oSourceList[iCounter1].Field).Modifiable;
                                                     ((MxDateTime)TargetList[iCounter1].Field).FieldLabel = ((Valraria.Data.MxDateTime)oSourceList[iCounter1].Field).FieldLabel;
                                                     ((MxDateTime)TargetList[iCounter1].Field).FieldName = ((Valraria.Data.MxDateTime)oSourceList[iCounter1].Field).FieldName;
                                                     ((MxDateTime)TargetList[iCounter1].Field).Tag = ((Valraria.Data.MxDateTime)oSourceList[iCounter1].Field).Tag;
                                                 }
                                                 else {
                                                     // Long branch: minimum and maximum, then Value, then
                                                     // the common field properties.
                                                     if ((oSourceList[iCounter1].Field.GetType() == typeof(Valraria.Data.MxLong))) {
                                                         // A new web-side MxLong replaces whatever Field the
                                                         // new target definition was created with.
                                                         TargetList[iCounter1].Field = new MxLong();
                                                         ((MxLong)TargetList[iCounter1].Field).MaximumValue = ((Valraria.Data.MxLong)oSourceList[iCounter1].Field).MaximumValue;
                                                         ((MxLong)TargetList[iCounter1].Field).MinimumValue = ((Valraria.Data.MxLong)oSourceList[iCounter1].Field).MinimumValue;
                                                         ((MxLong)TargetList[iCounter1].Field).Value = ((Valraria.Data.MxLong)oSourceList[iCounter1].Field).Value;
                                                         ((MxLong)TargetList[iCounter1].Field).Key = ((Valraria.Data.MxLong)oSourceList[iCounter1].Field).Key;
                                                         ((MxLong)TargetList[iCounter1].Field).OptionListDefined = ((Valraria.Data.MxLong)oSourceList[iCounter1].Field).OptionListDefined;
                                                         ((MxLong)TargetList[iCounter1].Field).OptionListExclusive = ((Valraria.Data.MxLong)oSourceList[iCounter1].Field).OptionListExclusive;
                                                         ((MxLong)TargetList[iCounter1].Field).Mandatory = ((Valraria.Data.MxLong)oSourceList[iCounter1].Field).Mandatory;
                                                         ((MxLong)TargetList[iCounter1].Field).OptionListId = ((Valraria.Data.MxLong)oSourceList[iCounter1].Field).OptionListId;
                                                         ((MxLong)TargetList[iCounter1].Field).ResourceId = ((Valraria.Data.MxLong)oSourceList[iCounter1].Field).ResourceId;
                                                         ((MxLong)TargetList[iCounter1].Field).Modifiable = ((Valraria.Data.MxLong)oSourceList[iCounter1].Field).Modifiable;
                                                         ((MxLong)TargetList[iCounter1].Field).FieldLabel = ((Valraria.Data.MxLong)oSourceList[iCounter1].Field).FieldLabel;
                                                         ((MxLong)TargetList[iCounter1].Field).FieldName = ((Valraria.Data.MxLong)oSourceList[iCounter1].Field).FieldName;
                                                         ((MxLong)TargetList[iCounter1].Field).Tag = ((Valraria.Data.MxLong)oSourceList[iCounter1].Field).Tag;
                                                     }
                                                     else {
                                                         // Table branch: last of the seven exact-type tests;
                                                         // its options are rebuilt as new Option objects
                                                         // before the common field properties are copied.
                                                         if ((oSourceList[iCounter1].Field.GetType() == typeof(Valraria.Data.MxTable))) {
                                                             // A new web-side MxTable replaces whatever Field the
                                                             // new target definition was created with; its Items
                                                             // array is allocated on the next line.
                                                             TargetList[iCounter1].Field = new MxTable();
                                                             ((MxTable)TargetList[iCounter1].Field).Items = new Option[((Valraria.Data.MxTable)oSourceList[iCounter1].Field).Items.Count];
                                                             // Bounded by the source table's Count, matching the
                                                             // array just allocated, so each slot receives a new
                                                             // Option.
                                                             for (iCounter2 = 0; iCounter2 < ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).Items.Count; iCounter2++) {
                                                                 ((MxTable)TargetList[iCounter1].Field).Items[iCounter2] = new Option();
                                                                 ((MxTable)TargetList[iCounter1].Field).Items[iCounter2].Inactive = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).Items[iCounter2].Inactive;
                                                                 ((MxTable)TargetList[iCounter1].Field).Items[iCounter2].AlternateSortValue = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).Items[iCounter2].AlternateSortValue;
                                                                 ((MxTable)TargetList[iCounter1].Field).Items[iCounter2].FieldValue = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).Items[iCounter2].FieldValue;
                                                                 ((MxTable)TargetList[iCounter1].Field).Items[iCounter2].DisplayValue = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).Items[iCounter2].DisplayValue;
                                                                 ((MxTable)TargetList[iCounter1].Field).Items[iCounter2].InternalOptionListId = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).Items[iCounter2].InternalOptionListId;
                                                                 ((MxTable)TargetList[iCounter1].Field).Items[iCounter2].OptionListId = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).Items[iCounter2].OptionListId;
                                                                 ((MxTable)TargetList[iCounter1].Field).Items[iCounter2].Key = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).Items[iCounter2].Key;
                                                             }
                                                             ((MxTable)TargetList[iCounter1].Field).Key = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).Key;
                                                             ((MxTable)TargetList[iCounter1].Field).OptionListDefined = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).OptionListDefined;
                                                             ((MxTable)TargetList[iCounter1].Field).OptionListExclusive = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).OptionListExclusive;
                                                             ((MxTable)TargetList[iCounter1].Field).Mandatory = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).Mandatory;
                                                             ((MxTable)TargetList[iCounter1].Field).OptionListId = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).OptionListId;
                                                             ((MxTable)TargetList[iCounter1].Field).ResourceId = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).ResourceId;
                                                             ((MxTable)TargetList[iCounter1].Field).Modifiable = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).Modifiable;
                                                             ((MxTable)TargetList[iCounter1].Field).FieldLabel = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).FieldLabel;
                                                             ((MxTable)TargetList[iCounter1].Field).FieldName = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).FieldName;
                                                             ((MxTable)TargetList[iCounter1].Field).Tag = ((Valraria.Data.MxTable)oSourceList[iCounter1].Field).Tag;
                                                         }
                                                         else {
                                                             // Fallback for a source Field whose exact type is
                                                             // none of the seven above: no web-side field object
                                                             // is created in this branch, so the ten common
                                                             // properties are written onto whatever Field the
                                                             // freshly created target UdfDefinition already
                                                             // holds.
                                                             TargetList[iCounter1].Field.Key = oSourceList[iCounter1].Field.Key;
                                                             TargetList[iCounter1].Field.OptionListDefined = oSourceList[iCounter1].Field.OptionListDefined;
                                                             TargetList[iCounter1].Field.OptionListExclusive = oSourceList[iCounter1].Field.OptionListExclusive;
                                                             // The Field's Mandatory is copied here independently
                                                             // of the definition-level Mandatory set earlier, so
                                                             // the two can differ in the result just as they can
                                                             // in the source.
                                                             TargetList[iCounter1].Field.Mandatory = oSourceList[iCounter1].Field.Mandatory;
                                                             TargetList[iCounter1].Field.OptionListId = oSourceList[iCounter1].Field.OptionListId;
                                                             TargetList[iCounter1].Field.ResourceId = oSourceList[iCounter1].Field.ResourceId;
                                                             // Field-level Modifiable, separate from the
                                                             // definition-level flag copied above.
                                                             TargetList[iCounter1].Field.Modifiable = oSourceList[iCounter1].Field.Modifiable;
                                                             TargetList[iCounter1].Field.FieldLabel = oSourceList[iCounter1].Field.FieldLabel;
                                                             TargetList[iCounter1].Field.FieldName = oSourceList[iCounter1].Field.FieldName;
                                                             // Field Tag, copied last as in every typed branch.
                                                             TargetList[iCounter1].Field.Tag = oSourceList[iCounter1].Field.Tag;
                                                         }
                                                     }
                                                 }
                                             }
                                         }
                                     }
                                 }
                             }
                         }
                     }
                }
        }

    #endregion
}
