/*
 * Exposes a SOAP web method that takes a client array of detail field definitions and copies it
 * into a Valraria.Data.UdfDefinitionList. It then runs PropagateInactiveFolders on that list
 * through a DetailFieldAccess created from the caller's login string, and rebuilds the client
 * array from the result. On the way in, only identity, flag and Tag properties plus the typed
 * field value are copied. On the way out, every definition, its option items and its typed field
 * are copied into newly created client objects, with both directions dispatching on the exact
 * runtime type of the field. The two lists are matched by position, and a
 * Valraria.Data.MxException becomes a false return with an ErrorMessage while other exceptions
 * leave the method.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// Web service which lets client applications interact with the Valraria database. (Addresses, Groups, etc.)  This web service lacks user 
/// interface components. 
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

     /// <summary>
     /// Returns true when the whole round trip completes and false when a Valraria.Data.MxException
     /// was caught, in which case errMsg describes it. baseUdfList is passed by ref, so the array
     /// as rebuilt here is serialized back to the client in the response. The code requires
     /// baseUdfList and each of its elements to be non-null. Any element whose new server
     /// counterpart reports a modifiable field also needs a non-null Field, since GetType is called
     /// on it. An empty array passes straight through: an empty list is propagated, nothing is
     /// rewritten and the method returns true.
     /// </summary>
     [WebMethod]
     public bool DetailFieldAccessPropagateInactiveFolders(string sLoginString, ref UdfDefinition[] baseUdfList, out ErrorMessage errMsg)
     {
         // Starts as success; only the MxException handler sets it to false.
         bool retVal = true;
         // An out parameter must be assigned on every path. Null stands for no error in the
         // success case, and the catch block replaces it when an MxException occurs.
         errMsg = null;
     
         // One try covers setup, the inbound copy, the propagation and the copy-back, so an
         // MxException from any stage lands in the same handler. If one is thrown during the
         // copy-back, the array slots before the failing index already hold new objects and the
         // later ones still hold the client's originals.
         try
         {            
            // The address book master is fetched again on each call; this method keeps nothing
            // between requests.
            AddressBookMaster addressBook = GetAddressBookMaster();
            
            // The DetailFieldAccess is created from the caller's login string and is the object on
            // which PropagateInactiveFolders is called after the working list is built.
            DetailFieldAccess udfAccess = addressBook.CreateDetailFieldAccess(sLoginString);

            // Set before the list is built or propagated. FieldLabel is still copied back onto
            // every rebuilt field below, so the client receives whatever label value the
            // server-side field holds afterwards.
            udfAccess.PopulateFieldLabels = false;
            
			// Server-side working list, filled in the same order as baseUdfList so that positions
			// line up for the copy-back loop.
			Valraria.Data.UdfDefinitionList detailFieldList = new Valraria.Data.UdfDefinitionList();

			// Shared by both loops: in the inbound loop it holds the position returned by Add, and
			// in the copy-back loop it is the counter over the propagated list.
			int index;
			
			// Inbound pass that builds one new Valraria.Data.UdfDefinition per client definition.
			// Only Key, UserClass, UserInt, Inactive, InInactiveFolder, Mandatory and Tag travel
			// with the definition itself. Client-side extras such as KeyFieldDefinition
			// properties, CodeId or the Items array are not sent. A null element throws
			// NullReferenceException on its first property read, which the MxException handler
			// does not catch.
			foreach (UdfDefinition udfDef in baseUdfList)
			{
				// Add returns the new element's position. Starting from an empty list, the first
				// client definition lands at 0, the second at 1, and so on, matching the array
				// index the copy-back later writes to. Every element added here is a plain
				// UdfDefinition, never a KeyFieldDefinition.
				index = detailFieldList.Add(new Valraria.Data.UdfDefinition());
				// Key is assigned before the flags and the field value. The Modifiable test below
				// reads the server-side Field only after all of these setters have run.
				detailFieldList[index].Key = udfDef.Key;
				// UserClass and UserInt are sent inward unchanged and are read back from the
				// server entry after propagation.
				detailFieldList[index].UserClass = udfDef.UserClass;
				detailFieldList[index].UserInt = udfDef.UserInt;
				// Inactive and InInactiveFolder are passed through unchanged, so
				// PropagateInactiveFolders starts from the flags the client sent.
				detailFieldList[index].Inactive = udfDef.Inactive;
				detailFieldList[index].InInactiveFolder = udfDef.InInactiveFolder;
				// Mandatory here is the definition-level flag. The field-level Mandatory is not
				// sent inward.
				detailFieldList[index].Mandatory = udfDef.Mandatory;
				// This is the definition's Tag. The Tag of its field is copied separately inside
				// each field branch below, and only when the field is modifiable.
				detailFieldList[index].Tag = udfDef.Tag;
				
				// Field values go in only when the server-side definition's Field reports
				// Modifiable. The flag is read from the newly built Valraria.Data object, not from
				// the client's field, so a client-side Modifiable value has no effect on this
				// choice. When the flag is false, neither the value nor the field Tag is copied.
				if (detailFieldList[index].Field.Modifiable)
				{
					// Dispatch uses exact type equality, so a subclass of one of these field types
					// skips to the final else branch. Each branch casts the server Field to the
					// matching Valraria.Data type, so the server definition must hold a field of
					// the same kind or the cast throws InvalidCastException.
					if(udfDef.Field.GetType() == typeof(MxInteger))
					{
						((Valraria.Data.MxInteger) detailFieldList[index].Field).Value = ((MxInteger) udfDef.Field).Value;
					
						((Valraria.Data.MxField)((Valraria.Data.MxInteger) detailFieldList[index].Field)).Tag = ((MxInteger) udfDef.Field).Tag;
					}
					else if(udfDef.Field.GetType() == typeof(MxString))
					{
                        // A null client string is skipped, leaving the server field's existing
                        // value in place, while the field Tag is still copied. For example, a
                        // client MxString with Value null and a Tag set changes only the server
                        // field's Tag.
                        if(((MxString) udfDef.Field).Value != null)
                        {
						    ((Valraria.Data.MxString) detailFieldList[index].Field).Value = ((MxString) udfDef.Field).Value;
						}

						((Valraria.Data.MxField)((Valraria.Data.MxString) detailFieldList[index].Field)).Tag = ((MxString) udfDef.Field).Tag;
					}
					else if(udfDef.Field.GetType() == typeof(MxBoolean))
					{
						((Valraria.Data.MxBoolean) detailFieldList[index].Field).Value = ((MxBoolean) udfDef.Field).Value;
					
						((Valraria.Data.MxField)((Valraria.Data.MxBoolean) detailFieldList[index].Field)).Tag = ((MxBoolean) udfDef.Field).Tag;
					}
					else if(udfDef.Field.GetType() == typeof(MxDouble))
					{
						((Valraria.Data.MxDouble) detailFieldList[index].Field).Value = ((MxDouble) udfDef.Field).Value;
					
						((Valraria.Data.MxField)((Valraria.Data.MxDouble) detailFieldList[index].Field)).Tag = ((MxDouble) udfDef.Field).Tag;
					}
					else if(udfDef.Field.GetType() == typeof(MxDateTime))
					{
				        // Each of the three date-time parts is copied only when the client sent it
				        // non-null, so any part left null keeps the server field's value. They are
				        // assigned in the order TimeValue, DateValue, Value, so Value is set last.
				        if(((MxDateTime) udfDef.Field).TimeValue != null)
				        {
						    ((Valraria.Data.MxDateTime) detailFieldList[index].Field).TimeValue = ((MxDateTime) udfDef.Field).TimeValue;
						}
						// The date part follows the same rule and is skipped when null.
						if(((MxDateTime) udfDef.Field).DateValue != null)
						{
						    ((Valraria.Data.MxDateTime) detailFieldList[index].Field).DateValue = ((MxDateTime) udfDef.Field).DateValue;
						}
						// Value, the last of the three parts, is likewise assigned only when
						// non-null. The field Tag after it is copied unconditionally.
						if(((MxDateTime) udfDef.Field).Value != null)
						{
						    ((Valraria.Data.MxDateTime) detailFieldList[index].Field).Value = ((MxDateTime) udfDef.Field).Value;
						}
						((Valraria.Data.MxField)((Valraria.Data.MxDateTime) detailFieldList[index].Field)).Tag = ((MxDateTime) udfDef.Field).Tag;
					}
					else if(udfDef.Field.GetType() == typeof(MxLong))
					{
						((Valraria.Data.MxLong) detailFieldList[index].Field).Value = ((MxLong) udfDef.Field).Value;
					
						((Valraria.Data.MxField)((Valraria.Data.MxLong) detailFieldList[index].Field)).Tag = ((MxLong) udfDef.Field).Tag;
					}
					else if(udfDef.Field.GetType() == typeof(MxTable))
					{
						((Valraria.Data.MxField)((Valraria.Data.MxTable) detailFieldList[index].Field)).Tag = ((MxTable) udfDef.Field).Tag;
					}
					else
					{
						// Fallback for any other field type, including subclasses of the types
						// tested above. Only the Tag is copied, through the common field base
						// type, and no value is sent. The MxTable branch above likewise sends only
						// its Tag, so table items never travel inward.
						detailFieldList[index].Field.Tag = udfDef.Field.Tag;
					}
				}

			}		
			// Runs the server-side propagation on the working list. The copy-back below reads
			// every property from the list afterwards, so anything this call changes reaches the
			// client. That includes entries it leaves as null or as KeyFieldDefinition. An
			// MxException here leaves baseUdfList untouched, because no slot has been rewritten
			// yet.
			udfAccess.PropagateInactiveFolders(detailFieldList);
			
			// Outbound pass that walks the propagated list by position and replaces each
			// baseUdfList[index] with a new client object. The list count must not exceed the
			// array length, or the write throws IndexOutOfRangeException; if it is shorter,
			// trailing slots keep the client's originals. Example: if the list afterwards holds a
			// UdfDefinition, null and a KeyFieldDefinition, slot 0 gets a new UdfDefinition, slot
			// 1 becomes null and slot 2 a new KeyFieldDefinition.
			for(index = 0;index < detailFieldList.Count;index++)
			{
				// A null server entry becomes a null client slot, so the array keeps its length
				// and every other position still lines up.
				if(detailFieldList[index] == null)
				{
					// Nothing else is copied for this slot, and the loop moves on to the next
					// index.
					baseUdfList[index] = null;
				}
				else if(detailFieldList[index].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
				{
					// Exact type match only: a server-side subclass of KeyFieldDefinition goes to
					// the plain UdfDefinition branch and loses KeyFieldSortValue. A new client
					// KeyFieldDefinition is created for the slot. Because the array's element type
					// is UdfDefinition, every access below casts back to KeyFieldDefinition.
					baseUdfList[index] = new KeyFieldDefinition();
					((KeyFieldDefinition) baseUdfList[index]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).KeyFieldSortValue;
					((KeyFieldDefinition) baseUdfList[index]).CodeId = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).CodeId;
					((KeyFieldDefinition) baseUdfList[index]).AnnuallyRecurringNoYear = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).AnnuallyRecurringNoYear;
					((KeyFieldDefinition) baseUdfList[index]).AnnuallyRecurringWithYear = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).AnnuallyRecurringWithYear;
					((KeyFieldDefinition) baseUdfList[index]).MaximumCharacters = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).MaximumCharacters;
					((KeyFieldDefinition) baseUdfList[index]).Encrypted = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Encrypted;
					((KeyFieldDefinition) baseUdfList[index]).AlternateSortValue = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).AlternateSortValue;
					((KeyFieldDefinition) baseUdfList[index]).UserClass = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).UserClass;
					((KeyFieldDefinition) baseUdfList[index]).UserInt = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).UserInt;
					
					((KeyFieldDefinition) baseUdfList[index]).Items = new Option[((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) detailFieldList[index])).Items.Count];
					// Copies the option items one by one into a new Option array of the same
					// length, reading the count through the UdfDefinition base type. Items must be
					// non-null on the server entry, or reading Count throws. An empty collection
					// yields an empty array, not null.
					for(int i = 0;i < ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) detailFieldList[index])).Items.Count;i++)
					{
						((KeyFieldDefinition) baseUdfList[index]).Items[i] = new Option();
						((KeyFieldDefinition) baseUdfList[index]).Items[i].Inactive = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Items[i].Inactive;
						((KeyFieldDefinition) baseUdfList[index]).Items[i].AlternateSortValue = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Items[i].AlternateSortValue;
						((KeyFieldDefinition) baseUdfList[index]).Items[i].FieldValue = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Items[i].FieldValue;
						((KeyFieldDefinition) baseUdfList[index]).Items[i].DisplayValue = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Items[i].DisplayValue;
						((KeyFieldDefinition) baseUdfList[index]).Items[i].InternalOptionListId = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Items[i].InternalOptionListId;
						((KeyFieldDefinition) baseUdfList[index]).Items[i].OptionListId = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Items[i].OptionListId;
						((KeyFieldDefinition) baseUdfList[index]).Items[i].Key = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Items[i].Key;
					}
					
					((KeyFieldDefinition) baseUdfList[index]).TypeId = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).TypeId;
					((KeyFieldDefinition) baseUdfList[index]).DataType = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).DataType;
					((KeyFieldDefinition) baseUdfList[index]).Owner = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Owner;
					((KeyFieldDefinition) baseUdfList[index]).Key = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Key;
					((KeyFieldDefinition) baseUdfList[index]).Folder = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Folder;
					((KeyFieldDefinition) baseUdfList[index]).SingleSelect = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).SingleSelect;
					((KeyFieldDefinition) baseUdfList[index]).Inactive = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Inactive;
					((KeyFieldDefinition) baseUdfList[index]).InInactiveFolder = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).InInactiveFolder;
					((KeyFieldDefinition) baseUdfList[index]).Mandatory = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Mandatory;
					((KeyFieldDefinition) baseUdfList[index]).Modifiable = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Modifiable;
					((KeyFieldDefinition) baseUdfList[index]).FieldName = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).FieldName;
					((KeyFieldDefinition) baseUdfList[index]).Tag = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Tag;
					
					// The typed field is rebuilt as a new client object of the matching kind,
					// dispatched by exact runtime type, and a null server field stays null. Each
					// branch copies the type-specific limits and value first, then the properties
					// common to all fields: Key, OptionListDefined, OptionListExclusive,
					// Mandatory, OptionListId, ResourceId, Modifiable, FieldLabel, FieldName and
					// Tag. The same dispatch is repeated for plain definitions further down, so a
					// change to one copy needs the same change in the other.
					if(((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field == null)
					{
						((KeyFieldDefinition) baseUdfList[index]).Field = null;
					}
					else if(((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.GetType() == typeof(Valraria.Data.MxInteger))
					{	
						((KeyFieldDefinition) baseUdfList[index]).Field = new MxInteger();
				        ((MxInteger) (((KeyFieldDefinition) baseUdfList[index]).Field)).Value = ((Valraria.Data.MxInteger) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).Value;
				        ((MxInteger) (((KeyFieldDefinition) baseUdfList[index]).Field)).MaximumValue = ((Valraria.Data.MxInteger) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).MaximumValue;
				        ((MxInteger) (((KeyFieldDefinition) baseUdfList[index]).Field)).MinimumValue = ((Valraria.Data.MxInteger) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).MinimumValue;
				        ((MxInteger) (((KeyFieldDefinition) baseUdfList[index]).Field)).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Key;
				        ((MxInteger) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListDefined;
				        ((MxInteger) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListExclusive;
				        ((MxInteger) (((KeyFieldDefinition) baseUdfList[index]).Field)).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Mandatory;
				        ((MxInteger) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListId;
				        ((MxInteger) (((KeyFieldDefinition) baseUdfList[index]).Field)).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).ResourceId;
				        ((MxInteger) (((KeyFieldDefinition) baseUdfList[index]).Field)).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Modifiable;
				        ((MxInteger) (((KeyFieldDefinition) baseUdfList[index]).Field)).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).FieldLabel;
				        ((MxInteger) (((KeyFieldDefinition) baseUdfList[index]).Field)).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).FieldName;
				        ((MxInteger) (((KeyFieldDefinition) baseUdfList[index]).Field)).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Tag;
					}
					else if(((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.GetType() == typeof(Valraria.Data.MxString))
					{	
						((KeyFieldDefinition) baseUdfList[index]).Field = new MxString();
				        ((MxString) (((KeyFieldDefinition) baseUdfList[index]).Field)).MustBeUserOrGroupKey = ((Valraria.Data.MxString) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).MustBeUserOrGroupKey;
				        ((MxString) (((KeyFieldDefinition) baseUdfList[index]).Field)).MustBeUserKey = ((Valraria.Data.MxString) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).MustBeUserKey;
				        ((MxString) (((KeyFieldDefinition) baseUdfList[index]).Field)).MaximumCharacters = ((Valraria.Data.MxString) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).MaximumCharacters;
				        ((MxString) (((KeyFieldDefinition) baseUdfList[index]).Field)).MinimumCharacters = ((Valraria.Data.MxString) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).MinimumCharacters;
				        ((MxString) (((KeyFieldDefinition) baseUdfList[index]).Field)).Value = ((Valraria.Data.MxString) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).Value;
				        ((MxString) (((KeyFieldDefinition) baseUdfList[index]).Field)).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Key;
				        ((MxString) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListDefined;
				        ((MxString) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListExclusive;
				         ((MxString) (((KeyFieldDefinition) baseUdfList[index]).Field)).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Mandatory;
				        ((MxString) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListId;
				        ((MxString) (((KeyFieldDefinition) baseUdfList[index]).Field)).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).ResourceId;
				        ((MxString) (((KeyFieldDefinition) baseUdfList[index]).Field)).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Modifiable;
				        ((MxString) (((KeyFieldDefinition) baseUdfList[index]).Field)).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).FieldLabel;
				        ((MxString) (((KeyFieldDefinition) baseUdfList[index]).Field)).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).FieldName;
				        ((MxString) (((KeyFieldDefinition) baseUdfList[index]).Field)).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Tag;
					}
					else if(((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.GetType() == typeof(Valraria.Data.MxBoolean))
					{	
						((KeyFieldDefinition) baseUdfList[index]).Field = new MxBoolean();
				        ((MxBoolean) (((KeyFieldDefinition) baseUdfList[index]).Field)).Value = ((Valraria.Data.MxBoolean) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).Value;
				        ((MxBoolean) (((KeyFieldDefinition) baseUdfList[index]).Field)).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Key;
				        ((MxBoolean) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListDefined;
				        ((MxBoolean) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListExclusive;
				        ((MxBoolean) (((KeyFieldDefinition) baseUdfList[index]).Field)).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Mandatory;
				        ((MxBoolean) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListId;
				        ((MxBoolean) (((KeyFieldDefinition) baseUdfList[index]).Field)).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).ResourceId;
				        ((MxBoolean) (((KeyFieldDefinition) baseUdfList[index]).Field)).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Modifiable;
				        ((MxBoolean) (((KeyFieldDefinition) baseUdfList[index]).Field)).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).FieldLabel;
				        ((MxBoolean) (((KeyFieldDefinition) baseUdfList[index]).Field)).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).FieldName;
				        ((MxBoolean) (((KeyFieldDefinition) baseUdfList[index]).Field)).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Tag;
					}
					else if(((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.GetType() == typeof(Valraria.Data.MxDouble))
					{	
						((KeyFieldDefinition) baseUdfList[index]).Field = new MxDouble();
				        ((MxDouble) (((KeyFieldDefinition) baseUdfList[index]).Field)).DecimalPlaces = ((Valraria.Data.MxDouble) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).DecimalPlaces;
				        ((MxDouble) (((KeyFieldDefinition) baseUdfList[index]).Field)).MaximumValue = ((Valraria.Data.MxDouble) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).MaximumValue;
				        ((MxDouble) (((KeyFieldDefinition) baseUdfList[index]).Field)).MinimumValue = ((Valraria.Data.MxDouble) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).MinimumValue;
				        ((MxDouble) (((KeyFieldDefinition) baseUdfList[index]).Field)).Value = ((Valraria.Data.MxDouble) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).Value;
				        ((MxDouble) (((KeyFieldDefinition) baseUdfList[index]).Field)).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Key;
				        ((MxDouble) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListDefined;
				        ((MxDouble) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListExclusive;
				        ((MxDouble) (((KeyFieldDefinition) baseUdfList[index]).Field)).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Mandatory;
				        ((MxDouble) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListId;
				        ((MxDouble) (((KeyFieldDefinition) baseUdfList[index]).Field)).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).ResourceId;
				        ((MxDouble) (((KeyFieldDefinition) baseUdfList[index]).Field)).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Modifiable;
				        ((MxDouble) (((KeyFieldDefinition) baseUdfList[index]).Field)).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).FieldLabel;
				        ((MxDouble) (((KeyFieldDefinition) baseUdfList[index]).Field)).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).FieldName;
				        ((MxDouble) (((KeyFieldDefinition) baseUdfList[index]).Field)).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Tag;
					}
					else if(((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.GetType() == typeof(Valraria.Data.MxDateTime))
					{	
				        ((KeyFieldDefinition) baseUdfList[index]).Field = new MxDateTime();
				        ((MxDateTime) (((KeyFieldDefinition) baseUdfList[index]).Field)).NullPossible = ((Valraria.Data.MxDateTime) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).NullPossible;
				        ((MxDateTime) (((KeyFieldDefinition) baseUdfList[index]).Field)).TimeValue = ((Valraria.Data.MxDateTime) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).TimeValue;
				        ((MxDateTime) (((KeyFieldDefinition) baseUdfList[index]).Field)).DateValue = ((Valraria.Data.MxDateTime) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).DateValue;
				        ((MxDateTime) (((KeyFieldDefinition) baseUdfList[index]).Field)).Value = ((Valraria.Data.MxDateTime) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).Value;
				        ((MxDateTime) (((KeyFieldDefinition) baseUdfList[index]).Field)).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				        ((MxDateTime) (((KeyFieldDefinition) baseUdfList[index]).Field)).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Key;
				        ((MxDateTime) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListDefined;
				        ((MxDateTime) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListExclusive;
				        ((MxDateTime) (((KeyFieldDefinition) baseUdfList[index]).Field)).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Mandatory;
				        ((MxDateTime) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListId;
				        ((MxDateTime) (((KeyFieldDefinition) baseUdfList[index]).Field)).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).ResourceId;
				        ((MxDateTime) (((KeyFieldDefinition) baseUdfList[index]).Field)).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Modifiable;
				        ((MxDateTime) (((KeyFieldDefinition) baseUdfList[index]).Field)).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).FieldLabel;
				        ((MxDateTime) (((KeyFieldDefinition) baseUdfList[index]).Field)).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).FieldName;
				        ((MxDateTime) (((KeyFieldDefinition) baseUdfList[index]).Field)).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Tag;
					}
					else if(((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.GetType() == typeof(Valraria.Data.MxLong))
					{	
						((KeyFieldDefinition) baseUdfList[index]).Field = new MxLong();
				        ((MxLong) (((KeyFieldDefinition) baseUdfList[index]).Field)).MaximumValue = ((Valraria.Data.MxLong) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).MaximumValue;
				        ((MxLong) (((KeyFieldDefinition) baseUdfList[index]).Field)).MinimumValue = ((Valraria.Data.MxLong) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).MinimumValue;
				        ((MxLong) (((KeyFieldDefinition) baseUdfList[index]).Field)).Value = ((Valraria.Data.MxLong) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).Value;
				        ((MxLong) (((KeyFieldDefinition) baseUdfList[index]).Field)).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Key;
				        ((MxLong) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListDefined;
				         ((MxLong) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListExclusive;
				         ((MxLong) (((KeyFieldDefinition) baseUdfList[index]).Field)).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Mandatory;
				        ((MxLong) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListId;
				        ((MxLong) (((KeyFieldDefinition) baseUdfList[index]).Field)).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).ResourceId;
				        ((MxLong) (((KeyFieldDefinition) baseUdfList[index]).Field)).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Modifiable;
				        ((MxLong) (((KeyFieldDefinition) baseUdfList[index]).Field)).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).FieldLabel;
				        ((MxLong) (((KeyFieldDefinition) baseUdfList[index]).Field)).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).FieldName;
				        ((MxLong) (((KeyFieldDefinition) baseUdfList[index]).Field)).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Tag;
					}
					else if(((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.GetType() == typeof(Valraria.Data.MxTable))
					{		
						((KeyFieldDefinition) baseUdfList[index]).Field = new MxTable();
				        ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).Items = new Option[((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).Items.Count];
				        // Table options are copied item by item into a new Option array sized from
				        // the server table's Items count. They use the same seven option
				        // properties as the definition's own Items. The table's Items must be
				        // non-null, and an empty collection gives an empty array.
				        for(int i = 0; i < ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).Items.Count; i++)
				        {
				            ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).Items[i] = new Option();
				            ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).Items[i].Inactive = ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).Items[i].Inactive;
				            ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).Items[i].AlternateSortValue = ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).Items[i].AlternateSortValue;
				            ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).Items[i].FieldValue = ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).Items[i].FieldValue;
				            ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).Items[i].DisplayValue = ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).Items[i].DisplayValue;
				            ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).Items[i].InternalOptionListId = ((Valraria.Data.MxTable)(((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).Items[i].InternalOptionListId;
				            ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).Items[i].OptionListId = ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).Items[i].OptionListId;
				            ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).Items[i].Key = ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field)).Items[i].Key;
				        }
                        ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Key;
                        ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListDefined;
                        ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListExclusive;
				        ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Mandatory;
				        ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).OptionListId;
				         ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).ResourceId;
				        ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Modifiable;
				        ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).FieldLabel;
				         ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).FieldName;
				        ((MxTable) (((KeyFieldDefinition) baseUdfList[index]).Field)).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field))).Tag;
					}
					else
					{
					    ((KeyFieldDefinition) baseUdfList[index]).Field.Key = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.Key;
					    ((KeyFieldDefinition) baseUdfList[index]).Field.OptionListDefined = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.OptionListDefined;
					    ((KeyFieldDefinition) baseUdfList[index]).Field.OptionListExclusive = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.OptionListExclusive;
					    ((KeyFieldDefinition) baseUdfList[index]).Field.Mandatory = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.Mandatory;
					    ((KeyFieldDefinition) baseUdfList[index]).Field.OptionListId = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.OptionListId;
					    ((KeyFieldDefinition) baseUdfList[index]).Field.ResourceId = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.ResourceId;
					    ((KeyFieldDefinition) baseUdfList[index]).Field.Modifiable = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.Modifiable;
					    ((KeyFieldDefinition) baseUdfList[index]).Field.FieldLabel = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.FieldLabel;
					    ((KeyFieldDefinition) baseUdfList[index]).Field.FieldName = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.FieldName;
					    ((KeyFieldDefinition) baseUdfList[index]).Field.Tag = ((Valraria.Data.KeyFieldDefinition) detailFieldList[index]).Field.Tag;
					}
				}
				else
				{
					// Plain-definition branch, taken by any non-null server entry whose exact type
					// is not KeyFieldDefinition. A fresh UdfDefinition replaces the client's
					// object, so nothing the client sent survives here except what the server
					// entry still holds. For example, a client KeyFieldDefinition whose server
					// entry stayed a plain UdfDefinition comes back as a plain UdfDefinition
					// without its key-field properties.
					baseUdfList[index] = new UdfDefinition();
					// CodeId and the settings after it were never sent inward. They come from the
					// server-side definition as it stands after propagation.
					baseUdfList[index].CodeId = detailFieldList[index].CodeId;
					// Both recurrence flags are copied as independent booleans; nothing here
					// checks that they agree with each other.
					baseUdfList[index].AnnuallyRecurringNoYear = detailFieldList[index].AnnuallyRecurringNoYear;
					baseUdfList[index].AnnuallyRecurringWithYear = detailFieldList[index].AnnuallyRecurringWithYear;
					// Definition-level MaximumCharacters, separate from the MaximumCharacters of a
					// string field copied in the MxString branch.
					baseUdfList[index].MaximumCharacters = detailFieldList[index].MaximumCharacters;
					baseUdfList[index].Encrypted = detailFieldList[index].Encrypted;
					// AlternateSortValue of the definition; each option item carries its own
					// AlternateSortValue, copied in the loop below.
					baseUdfList[index].AlternateSortValue = detailFieldList[index].AlternateSortValue;
					// UserClass and UserInt were sent inward and are returned here, carrying any
					// change the server side made to them.
					baseUdfList[index].UserClass = detailFieldList[index].UserClass;
					baseUdfList[index].UserInt = detailFieldList[index].UserInt;
					
					// Option items are rebuilt into a new array of the same length. Items must be
					// non-null on the server entry, or reading Count throws.
					baseUdfList[index].Items = new Option[detailFieldList[index].Items.Count];
					// Indexes the new array and the server collection in step, from 0 up to Count
					// minus one.
					for(int i = 0;i < detailFieldList[index].Items.Count;i++)
					{
						// Each Option is a new client object, so the returned array shares no item
						// objects with the server list.
						baseUdfList[index].Items[i] = new Option();
						// The seven option properties are copied in the same order as in the
						// KeyFieldDefinition and MxTable item loops.
						baseUdfList[index].Items[i].Inactive = detailFieldList[index].Items[i].Inactive;
						baseUdfList[index].Items[i].AlternateSortValue = detailFieldList[index].Items[i].AlternateSortValue;
						baseUdfList[index].Items[i].FieldValue = detailFieldList[index].Items[i].FieldValue;
						baseUdfList[index].Items[i].DisplayValue = detailFieldList[index].Items[i].DisplayValue;
						baseUdfList[index].Items[i].InternalOptionListId = detailFieldList[index].Items[i].InternalOptionListId;
						baseUdfList[index].Items[i].OptionListId = detailFieldList[index].Items[i].OptionListId;
						baseUdfList[index].Items[i].Key = detailFieldList[index].Items[i].Key;
					}
					
					// Structural properties follow. Of these, only Key was sent by the client; the
					// rest come from the server entry.
					baseUdfList[index].TypeId = detailFieldList[index].TypeId;
					baseUdfList[index].DataType = detailFieldList[index].DataType;
					baseUdfList[index].Owner = detailFieldList[index].Owner;
					// Key round-trips: it was sent in by the inbound loop and is returned here as
					// the server entry holds it.
					baseUdfList[index].Key = detailFieldList[index].Key;
					baseUdfList[index].Folder = detailFieldList[index].Folder;
					baseUdfList[index].SingleSelect = detailFieldList[index].SingleSelect;
					// Inactive, InInactiveFolder and Mandatory were sent in and now return as they
					// stand after PropagateInactiveFolders.
					baseUdfList[index].Inactive = detailFieldList[index].Inactive;
					baseUdfList[index].InInactiveFolder = detailFieldList[index].InInactiveFolder;
					baseUdfList[index].Mandatory = detailFieldList[index].Mandatory;
					// Definition-level Modifiable was never sent inward and comes entirely from
					// the server side.
					baseUdfList[index].Modifiable = detailFieldList[index].Modifiable;
					baseUdfList[index].FieldName = detailFieldList[index].FieldName;
					// The definition Tag round-trips: it is sent in, may change on the server
					// side, and is returned here.
					baseUdfList[index].Tag = detailFieldList[index].Tag;
					
					// Field dispatch mirrors the KeyFieldDefinition branch above. Null stays null,
					// the six known kinds are rebuilt as new client objects, and anything else
					// falls to the final branch.
					if(detailFieldList[index].Field == null)
					{
						// A null server field is returned as null, with no object created.
						baseUdfList[index].Field = null;
					}
					else if(detailFieldList[index].Field.GetType() == typeof(Valraria.Data.MxInteger))
					{	
						// Integer fields return Value with its MaximumValue and MinimumValue
						// bounds, then the common field properties.
						baseUdfList[index].Field = new MxInteger();
				        ((MxInteger) (baseUdfList[index].Field)).Value = ((Valraria.Data.MxInteger) (detailFieldList[index].Field)).Value;
				        ((MxInteger) (baseUdfList[index].Field)).MaximumValue = ((Valraria.Data.MxInteger) (detailFieldList[index].Field)).MaximumValue;
				        ((MxInteger) (baseUdfList[index].Field)).MinimumValue = ((Valraria.Data.MxInteger) (detailFieldList[index].Field)).MinimumValue;
				        ((MxInteger) (baseUdfList[index].Field)).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (detailFieldList[index].Field))).Key;
				        ((MxInteger) (baseUdfList[index].Field)).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (detailFieldList[index].Field))).OptionListDefined;
				        ((MxInteger) (baseUdfList[index].Field)).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (detailFieldList[index].Field))).OptionListExclusive;
				        ((MxInteger) (baseUdfList[index].Field)).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (detailFieldList[index].Field))).Mandatory;
				        ((MxInteger) (baseUdfList[index].Field)).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (detailFieldList[index].Field))).OptionListId;
				        ((MxInteger) (baseUdfList[index].Field)).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (detailFieldList[index].Field))).ResourceId;
				        ((MxInteger) (baseUdfList[index].Field)).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (detailFieldList[index].Field))).Modifiable;
				        ((MxInteger) (baseUdfList[index].Field)).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (detailFieldList[index].Field))).FieldLabel;
				        ((MxInteger) (baseUdfList[index].Field)).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (detailFieldList[index].Field))).FieldName;
				        ((MxInteger) (baseUdfList[index].Field)).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) (detailFieldList[index].Field))).Tag;
					}
					else if(detailFieldList[index].Field.GetType() == typeof(Valraria.Data.MxString))
					{	
						// String fields return the user or group key restrictions and the
						// character limits along with Value. Unlike the inbound copy, a null Value
						// is copied back as is.
						baseUdfList[index].Field = new MxString();
				        ((MxString) (baseUdfList[index].Field)).MustBeUserOrGroupKey = ((Valraria.Data.MxString) (detailFieldList[index].Field)).MustBeUserOrGroupKey;
				        ((MxString) (baseUdfList[index].Field)).MustBeUserKey = ((Valraria.Data.MxString) (detailFieldList[index].Field)).MustBeUserKey;
				        ((MxString) (baseUdfList[index].Field)).MaximumCharacters = ((Valraria.Data.MxString) (detailFieldList[index].Field)).MaximumCharacters;
				        ((MxString) (baseUdfList[index].Field)).MinimumCharacters = ((Valraria.Data.MxString) (detailFieldList[index].Field)).MinimumCharacters;
				        ((MxString) (baseUdfList[index].Field)).Value = ((Valraria.Data.MxString) (detailFieldList[index].Field)).Value;
				        ((MxString) (baseUdfList[index].Field)).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (detailFieldList[index].Field))).Key;
				        ((MxString) (baseUdfList[index].Field)).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (detailFieldList[index].Field))).OptionListDefined;
				        ((MxString) (baseUdfList[index].Field)).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (detailFieldList[index].Field))).OptionListExclusive;
				        ((MxString) (baseUdfList[index].Field)).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (detailFieldList[index].Field))).Mandatory;
				        ((MxString) (baseUdfList[index].Field)).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (detailFieldList[index].Field))).OptionListId;
				        ((MxString) (baseUdfList[index].Field)).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (detailFieldList[index].Field))).ResourceId;
				        ((MxString) (baseUdfList[index].Field)).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (detailFieldList[index].Field))).Modifiable;
				        ((MxString) (baseUdfList[index].Field)).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (detailFieldList[index].Field))).FieldLabel;
				        ((MxString) (baseUdfList[index].Field)).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (detailFieldList[index].Field))).FieldName;
				        ((MxString) (baseUdfList[index].Field)).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxString) (detailFieldList[index].Field))).Tag;
					}
					else if(detailFieldList[index].Field.GetType() == typeof(Valraria.Data.MxBoolean))
					{	
						// Boolean fields carry only Value beyond the common field properties.
						baseUdfList[index].Field = new MxBoolean();
				        ((MxBoolean) (baseUdfList[index].Field)).Value = ((Valraria.Data.MxBoolean) (detailFieldList[index].Field)).Value;
				        ((MxBoolean) (baseUdfList[index].Field)).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (detailFieldList[index].Field))).Key;
				        ((MxBoolean) (baseUdfList[index].Field)).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (detailFieldList[index].Field))).OptionListDefined;
				        ((MxBoolean) (baseUdfList[index].Field)).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (detailFieldList[index].Field))).OptionListExclusive;
				        ((MxBoolean) (baseUdfList[index].Field)).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (detailFieldList[index].Field))).Mandatory;
				        ((MxBoolean) (baseUdfList[index].Field)).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (detailFieldList[index].Field))).OptionListId;
				        ((MxBoolean) (baseUdfList[index].Field)).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (detailFieldList[index].Field))).ResourceId;
				        ((MxBoolean) (baseUdfList[index].Field)).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (detailFieldList[index].Field))).Modifiable;
				        ((MxBoolean) (baseUdfList[index].Field)).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (detailFieldList[index].Field))).FieldLabel;
				        ((MxBoolean) (baseUdfList[index].Field)).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (detailFieldList[index].Field))).FieldName;
				        ((MxBoolean) (baseUdfList[index].Field)).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) (detailFieldList[index].Field))).Tag;
					}
					else if(detailFieldList[index].Field.GetType() == typeof(Valraria.Data.MxDouble))
					{	
						// Double fields return DecimalPlaces and both bounds before Value.
						baseUdfList[index].Field = new MxDouble();
				        ((MxDouble) (baseUdfList[index].Field)).DecimalPlaces = ((Valraria.Data.MxDouble) (detailFieldList[index].Field)).DecimalPlaces;
				        ((MxDouble) (baseUdfList[index].Field)).MaximumValue = ((Valraria.Data.MxDouble) (detailFieldList[index].Field)).MaximumValue;
				        ((MxDouble) (baseUdfList[index].Field)).MinimumValue = ((Valraria.Data.MxDouble) (detailFieldList[index].Field)).MinimumValue;
				        ((MxDouble) (baseUdfList[index].Field)).Value = ((Valraria.Data.MxDouble) (detailFieldList[index].Field)).Value;
				        ((MxDouble) (baseUdfList[index].Field)).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (detailFieldList[index].Field))).Key;
				        ((MxDouble) (baseUdfList[index].Field)).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (detailFieldList[index].Field))).OptionListDefined;
				        ((MxDouble) (baseUdfList[index].Field)).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (detailFieldList[index].Field))).OptionListExclusive;
				        ((MxDouble) (baseUdfList[index].Field)).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (detailFieldList[index].Field))).Mandatory;
				        ((MxDouble) (baseUdfList[index].Field)).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (detailFieldList[index].Field))).OptionListId;
				        ((MxDouble) (baseUdfList[index].Field)).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (detailFieldList[index].Field))).ResourceId;
				        ((MxDouble) (baseUdfList[index].Field)).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (detailFieldList[index].Field))).Modifiable;
				        ((MxDouble) (baseUdfList[index].Field)).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (detailFieldList[index].Field))).FieldLabel;
				        ((MxDouble) (baseUdfList[index].Field)).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (detailFieldList[index].Field))).FieldName;
				        ((MxDouble) (baseUdfList[index].Field)).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) (detailFieldList[index].Field))).Tag;
					}
					else if(detailFieldList[index].Field.GetType() == typeof(Valraria.Data.MxDateTime))
					{	
				        // Date-time parts are copied back unconditionally, nulls included, unlike
				        // the inbound copy. MxDateTimePattern is not taken from the server field
				        // instance but from the static Valraria.Data.MxDateTime.MxDateTimePattern,
				        // so every returned date-time field carries the same pattern.
				        baseUdfList[index].Field = new MxDateTime();
				        ((MxDateTime) (baseUdfList[index].Field)).NullPossible = ((Valraria.Data.MxDateTime) (detailFieldList[index].Field)).NullPossible;
				        ((MxDateTime) (baseUdfList[index].Field)).TimeValue = ((Valraria.Data.MxDateTime) (detailFieldList[index].Field)).TimeValue;
				        ((MxDateTime) (baseUdfList[index].Field)).DateValue = ((Valraria.Data.MxDateTime) (detailFieldList[index].Field)).DateValue;
				        ((MxDateTime) (baseUdfList[index].Field)).Value = ((Valraria.Data.MxDateTime) (detailFieldList[index].Field)).Value;
				        ((MxDateTime) (baseUdfList[index].Field)).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				        ((MxDateTime) (baseUdfList[index].Field)).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (detailFieldList[index].Field))).Key;
				        ((MxDateTime) (baseUdfList[index].Field)).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (detailFieldList[index].Field))).OptionListDefined;
				        ((MxDateTime) (baseUdfList[index].Field)).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (detailFieldList[index].Field))).OptionListExclusive;
				        ((MxDateTime) (baseUdfList[index].Field)).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (detailFieldList[index].Field))).Mandatory;
				        ((MxDateTime) (baseUdfList[index].Field)).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (detailFieldList[index].Field))).OptionListId;
				        ((MxDateTime) (baseUdfList[index].Field)).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (detailFieldList[index].Field))).ResourceId;
				        ((MxDateTime) (baseUdfList[index].Field)).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (detailFieldList[index].Field))).Modifiable;
				        ((MxDateTime) (baseUdfList[index].Field)).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (detailFieldList[index].Field))).FieldLabel;
				        ((MxDateTime) (baseUdfList[index].Field)).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (detailFieldList[index].Field))).FieldName;
				        ((MxDateTime) (baseUdfList[index].Field)).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) (detailFieldList[index].Field))).Tag;
					}
					else if(detailFieldList[index].Field.GetType() == typeof(Valraria.Data.MxLong))
					{	
						// Long fields return both bounds before Value, as for integers.
						baseUdfList[index].Field = new MxLong();
				        ((MxLong) (baseUdfList[index].Field)).MaximumValue = ((Valraria.Data.MxLong) (detailFieldList[index].Field)).MaximumValue;
				        ((MxLong) (baseUdfList[index].Field)).MinimumValue = ((Valraria.Data.MxLong) (detailFieldList[index].Field)).MinimumValue;
				        ((MxLong) (baseUdfList[index].Field)).Value = ((Valraria.Data.MxLong) (detailFieldList[index].Field)).Value;
				        ((MxLong) (baseUdfList[index].Field)).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (detailFieldList[index].Field))).Key;
				        ((MxLong) (baseUdfList[index].Field)).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (detailFieldList[index].Field))).OptionListDefined;
				        ((MxLong) (baseUdfList[index].Field)).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (detailFieldList[index].Field))).OptionListExclusive;
				        ((MxLong) (baseUdfList[index].Field)).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (detailFieldList[index].Field))).Mandatory;
				        ((MxLong) (baseUdfList[index].Field)).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (detailFieldList[index].Field))).OptionListId;
				        ((MxLong) (baseUdfList[index].Field)).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (detailFieldList[index].Field))).ResourceId;
				        ((MxLong) (baseUdfList[index].Field)).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (detailFieldList[index].Field))).Modifiable;
				        ((MxLong) (baseUdfList[index].Field)).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (detailFieldList[index].Field))).FieldLabel;
				        ((MxLong) (baseUdfList[index].Field)).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (detailFieldList[index].Field))).FieldName;
				        ((MxLong) (baseUdfList[index].Field)).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) (detailFieldList[index].Field))).Tag;
					}
					else if(detailFieldList[index].Field.GetType() == typeof(Valraria.Data.MxTable))
					{		
						// Table fields return their option list first and then the common field
						// properties; this branch copies no single Value.
						baseUdfList[index].Field = new MxTable();
				        ((MxTable) (baseUdfList[index].Field)).Items = new Option[((Valraria.Data.MxTable) (detailFieldList[index].Field)).Items.Count];
				        // Same item-by-item copy as the table branch for key fields, into a new
				        // Option array of equal length.
				        for(int i = 0; i < ((Valraria.Data.MxTable) (detailFieldList[index].Field)).Items.Count; i++)
				        {
				            ((MxTable) (baseUdfList[index].Field)).Items[i] = new Option();
				            ((MxTable) (baseUdfList[index].Field)).Items[i].Inactive = ((Valraria.Data.MxTable) (detailFieldList[index].Field)).Items[i].Inactive;
				            ((MxTable) (baseUdfList[index].Field)).Items[i].AlternateSortValue = ((Valraria.Data.MxTable) (detailFieldList[index].Field)).Items[i].AlternateSortValue;
				            ((MxTable) (baseUdfList[index].Field)).Items[i].FieldValue = ((Valraria.Data.MxTable) (detailFieldList[index].Field)).Items[i].FieldValue;
				            ((MxTable) (baseUdfList[index].Field)).Items[i].DisplayValue = ((Valraria.Data.MxTable) (detailFieldList[index].Field)).Items[i].DisplayValue;
				            ((MxTable) (baseUdfList[index].Field)).Items[i].InternalOptionListId = ((Valraria.Data.MxTable) (detailFieldList[index].Field)).Items[i].InternalOptionListId;
				            ((MxTable) (baseUdfList[index].Field)).Items[i].OptionListId = ((Valraria.Data.MxTable) (detailFieldList[index].Field)).Items[i].OptionListId;
				            ((MxTable) (baseUdfList[index].Field)).Items[i].Key = ((Valraria.Data.MxTable) (detailFieldList[index].Field)).Items[i].Key;
				        }
                        ((MxTable) (baseUdfList[index].Field)).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (detailFieldList[index].Field))).Key;
                        ((MxTable) (baseUdfList[index].Field)).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (detailFieldList[index].Field))).OptionListDefined;
                        ((MxTable) (baseUdfList[index].Field)).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (detailFieldList[index].Field))).OptionListExclusive;
				        ((MxTable) (baseUdfList[index].Field)).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (detailFieldList[index].Field))).Mandatory;
				        ((MxTable) (baseUdfList[index].Field)).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (detailFieldList[index].Field))).OptionListId;
				         ((MxTable) (baseUdfList[index].Field)).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (detailFieldList[index].Field))).ResourceId;
				        ((MxTable) (baseUdfList[index].Field)).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (detailFieldList[index].Field))).Modifiable;
				        ((MxTable) (baseUdfList[index].Field)).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (detailFieldList[index].Field))).FieldLabel;
				         ((MxTable) (baseUdfList[index].Field)).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (detailFieldList[index].Field))).FieldName;
				        ((MxTable) (baseUdfList[index].Field)).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) (detailFieldList[index].Field))).Tag;
					}
					else
					{
					    // Fallback for a field of any other exact type. No new field object is
					    // created, so the common properties are written into whatever Field the
					    // freshly constructed UdfDefinition holds, and no type-specific value is
					    // returned.
					    baseUdfList[index].Field.Key = detailFieldList[index].Field.Key;
					    baseUdfList[index].Field.OptionListDefined = detailFieldList[index].Field.OptionListDefined;
					    baseUdfList[index].Field.OptionListExclusive = detailFieldList[index].Field.OptionListExclusive;
					    // Field-level Mandatory, distinct from the definition-level Mandatory
					    // copied above.
					    baseUdfList[index].Field.Mandatory = detailFieldList[index].Field.Mandatory;
					    baseUdfList[index].Field.OptionListId = detailFieldList[index].Field.OptionListId;
					    // ResourceId is copied like the other common properties, with no lookup or
					    // conversion.
					    baseUdfList[index].Field.ResourceId = detailFieldList[index].Field.ResourceId;
					    // Field-level Modifiable, separate from the definition-level Modifiable.
					    // It is this kind of flag, on the server side, that gated the inbound
					    // value copy.
					    baseUdfList[index].Field.Modifiable = detailFieldList[index].Field.Modifiable;
					    // FieldLabel is copied even though PopulateFieldLabels was turned off at
					    // the start.
					    baseUdfList[index].Field.FieldLabel = detailFieldList[index].Field.FieldLabel;
					    baseUdfList[index].Field.FieldName = detailFieldList[index].Field.FieldName;
					    // Tag is the last common property in every field branch.
					    baseUdfList[index].Field.Tag = detailFieldList[index].Field.Tag;
					}
				}
			}

        }//end try
        catch(Valraria.Data.MxException mxe)
        {
            // Only Valraria.Data.MxException is handled. Any other exception leaves the method,
            // and ASMX reports it to the client as a SOAP fault.
            retVal = false;
            // A new ErrorMessage is built for each failure, replacing the null set at the start.
            errMsg = new ErrorMessage();
            // The exception's ErrorDetail fills Detail and its ErrorMessage fills Message.
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        // True with errMsg null on success; false with errMsg set after an MxException. The ref
        // array goes back either way, in whatever state the try block left it.
        return retVal;
    }//end DetailFieldAccessPropagateInactiveFolders
}//end ValrariaWebServiceData
