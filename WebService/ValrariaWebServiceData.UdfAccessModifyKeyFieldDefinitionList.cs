/*
 * Takes a client's key-field definition list and its assigned user-defined field definitions and
 * copies them into newly built Valraria.Data objects. It then asks a UdfAccess, created from the
 * caller's login string, to modify the list, and copies the results back into the caller's ref
 * arguments. The inbound copy respects each target field's Modifiable flag and skips null client
 * values. The outbound copy overwrites every key field of the client's list and rebuilds the array
 * slots from the data-layer objects, so the reply carries whatever state the data layer left
 * behind. Success comes back as the boolean return; an MxException becomes false plus an
 * ErrorMessage.
 */
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// ASMX service class that maps the web-side wire types onto their Valraria.Data counterparts,
/// calls the data layer, and maps the results back.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {

	/// <summary>
	/// Returns true when the modify call and both write-backs complete, with errMsg left null.
	/// KfDefList and AssignedUdfList are ref parameters, so the SOAP reply carries their updated
	/// contents back to the client. iEntryType is not read or changed here and goes straight to the
	/// data layer. Only MxException is caught: any other exception leaves the method without a
	/// result.
	/// </summary>
	[WebMethod]
	public bool UdfAccessModifyKeyFieldDefinitionList(string sLoginString, ref KeyFieldDefinitionList KfDefList, int iEntryType, ref UdfDefinition[] AssignedUdfList, out ErrorMessage errMsg)
	{
		// Starts as success. Only the MxException handler sets it to false, so every path that
		// reaches the return without entering that handler reports true.
		bool retVal = true;
		// The out parameter must be assigned on every path before return. Null is what the client
		// receives on success; the handler replaces it with a filled ErrorMessage.
		errMsg = null;
		
		// Every step, from obtaining the master through the final write-back, is inside one try.
		// An MxException at any step skips all remaining steps and jumps to the handler. Nothing
		// already written into the ref arguments is undone.
		try
		{
			// The master comes from a helper of this class and is used only to create the access
			// object on the next line.
			AddressBookMaster MasterAb = GetAddressBookMaster();
			// The login string is passed only to CreateUdfAccess; nothing else in the method reads
			// it. All later data-layer work goes through this access object.
			UdfAccess udfAccess = MasterAb.CreateUdfAccess(sLoginString);
			// Set before the modify call is made. The FieldLabel values copied back to the client
			// further down are read from the data-layer objects after that call, so they reflect
			// whatever the data layer leaves in them under this setting.
			udfAccess.PopulateFieldLabels = false;			

			// A fresh data-layer list is built instead of reusing anything from the client. Only
			// the pieces copied below cross over, so DisplayName and the constraint metadata the
			// client may have set on KfDefList are ignored on the way in.
			Valraria.Data.KeyFieldDefinitionList cmdKfDefList = new Valraria.Data.KeyFieldDefinitionList();
			// Only a non-empty key is applied. A null or zero-length key skips ResetKey, and the
			// data layer sees the new list's own default key. For example, Key = "" sends an
			// unkeyed list, and the key returned at the end is whatever the data layer assigned.
			if (null != KfDefList.Key && KfDefList.Key.Length > 0)
				cmdKfDefList.ResetKey(KfDefList.Key);			
			// Modifiable is read from the fresh data-layer object, not from the client's copy.
			// Sending Modifiable = true therefore cannot widen which fields get written. Inside
			// the gate, Value is copied only when non-null, so a null keeps the target's default,
			// while Tag is copied unconditionally.
			if (cmdKfDefList.Owner.Modifiable)
			{
				// Example: a client Owner with Value null and some Tag t leaves the target's
				// default Value in place and gives it Tag t.
				if (KfDefList.Owner.Value != null)
					cmdKfDefList.Owner.Value = KfDefList.Owner.Value;
				cmdKfDefList.Owner.Tag = KfDefList.Owner.Tag;
			}
			// Name follows the same rule as Owner: the gate is the data-layer object's own flag,
			// Value is skipped when null and Tag is always taken.
			if (cmdKfDefList.Name.Modifiable)
			{
				if (KfDefList.Name.Value != null)
					cmdKfDefList.Name.Value = KfDefList.Name.Value;
				cmdKfDefList.Name.Tag = KfDefList.Name.Tag;
			}
			// Creator and RequestedBy repeat the same pattern. A field the data layer marks
			// non-modifiable keeps its default whatever the client sent, and the client learns
			// this only from the Modifiable value copied back later.
			if (cmdKfDefList.Creator.Modifiable)
			{
				if (KfDefList.Creator.Value != null)
					cmdKfDefList.Creator.Value = KfDefList.Creator.Value;
				cmdKfDefList.Creator.Tag = KfDefList.Creator.Tag;
			}
			if (cmdKfDefList.RequestedBy.Modifiable)
			{
				if (KfDefList.RequestedBy.Value != null)
					cmdKfDefList.RequestedBy.Value = KfDefList.RequestedBy.Value;
				cmdKfDefList.RequestedBy.Tag = KfDefList.RequestedBy.Tag;
			}			
			// Date fields have three separately settable parts: TimeValue, DateValue and Value.
			// Each part is copied only when the client's part is non-null, in that order. A client
			// may fill just one part and the others keep the target's defaults.
			if (cmdKfDefList.CreationDate.Modifiable)
			{
				if (KfDefList.CreationDate.TimeValue != null)
					cmdKfDefList.CreationDate.TimeValue = KfDefList.CreationDate.TimeValue;
				if (KfDefList.CreationDate.DateValue != null)
					cmdKfDefList.CreationDate.DateValue = KfDefList.CreationDate.DateValue;
				if (KfDefList.CreationDate.Value != null)
					cmdKfDefList.CreationDate.Value = KfDefList.CreationDate.Value;
				cmdKfDefList.CreationDate.Tag = KfDefList.CreationDate.Tag;
			}
			// LastModifiedDate uses the same three-part, null-skipping copy as CreationDate and is
			// also gated by the target's own Modifiable flag.
			if (cmdKfDefList.LastModifiedDate.Modifiable)
			{
				if (KfDefList.LastModifiedDate.TimeValue != null)
					cmdKfDefList.LastModifiedDate.TimeValue = KfDefList.LastModifiedDate.TimeValue;
				if (KfDefList.LastModifiedDate.DateValue != null)
					cmdKfDefList.LastModifiedDate.DateValue = KfDefList.LastModifiedDate.DateValue;
				if (KfDefList.LastModifiedDate.Value != null)
					cmdKfDefList.LastModifiedDate.Value = KfDefList.LastModifiedDate.Value;		
				cmdKfDefList.LastModifiedDate.Tag = KfDefList.LastModifiedDate.Tag;
			}					
			// LastModifiedBy is the last of the seven key fields. Each field is gated
			// independently, so some fields can be taken from the client while others keep their
			// data-layer defaults in the same call.
			if (cmdKfDefList.LastModifiedBy.Modifiable)
			{
				if (KfDefList.LastModifiedBy.Value != null)
					cmdKfDefList.LastModifiedBy.Value = KfDefList.LastModifiedBy.Value;
				cmdKfDefList.LastModifiedBy.Tag = KfDefList.LastModifiedBy.Tag;
			}
			
			// Each client item becomes a fresh base Valraria.Data.UdfDefinition, even when the
			// client sent a KeyFieldDefinition, so values such as KeyFieldSortValue are not sent.
			// Items are appended in the client's order. Index j of this list therefore matches
			// slot j of AssignedUdfList, and the write-back loop relies on that match.
			Valraria.Data.UdfDefinitionList cmdAssignedUdfList = new Valraria.Data.UdfDefinitionList();
			// AssignedUdfList must be a non-null array. An empty array sends an empty definition
			// list, and the write-back loop then runs zero times, leaving the array empty.
			foreach (UdfDefinition item in AssignedUdfList)
			{
				// The starting 0 is always overwritten by the next line.
				int iCount = 0;
				// The index returned by Add is used for every assignment that follows. Because the
				// list starts empty, three client items get indices 0, 1 and 2, matching their
				// array positions.
				iCount = cmdAssignedUdfList.Add(new Valraria.Data.UdfDefinition());
				// Same non-empty rule as the list key: a null or empty item key leaves the new
				// definition's default key.
				if (null != item.Key && item.Key.Length > 0)
					cmdAssignedUdfList[iCount].Key = item.Key;
				// Only the key, these flags and the type-matched Field value are sent to the data
				// layer. Option items and limits on the client's item are not sent.
				cmdAssignedUdfList[iCount].UserClass = item.UserClass;
				cmdAssignedUdfList[iCount].UserInt = item.UserInt;
				for (int i = 0; null != item.Items && i < item.Items.Length; i++)
				{
				}
				// These flags, like UserClass and UserInt above, are copied exactly as sent with
				// no Modifiable check. Only the Field below is gated.
				cmdAssignedUdfList[iCount].Inactive = item.Inactive;
				cmdAssignedUdfList[iCount].InInactiveFolder = item.InInactiveFolder;
				cmdAssignedUdfList[iCount].Mandatory = item.Mandatory;
				cmdAssignedUdfList[iCount].Tag = item.Tag;
				// The gate is the data-layer Field's own Modifiable flag. When it is false,
				// nothing of the client's Field is sent, not even its Tag.
				if(cmdAssignedUdfList[iCount].Field.Modifiable)
				{
					// Dispatch compares exact runtime types, so a subclass of one of these wire
					// types falls through to the final else, which copies only the Tag. Calling
					// GetType requires the client's Field to be non-null. Each branch casts the
					// target Field to the matching Valraria.Data type, so the new definition's
					// Field must already be of that type.
					if (item.Field.GetType() == typeof(MxInteger))
					{
						((Valraria.Data.MxInteger)cmdAssignedUdfList[iCount].Field).Value = ((MxInteger)item.Field).Value;
						((Valraria.Data.MxInteger)cmdAssignedUdfList[iCount].Field).Tag = ((MxInteger)item.Field).Tag;
					}
					else if (item.Field.GetType() == typeof(MxString))
					{
						// Strings are the only scalar value guarded against null here. The
						// integer, boolean, double and long branches copy Value across without a
						// check.
						if (((MxString)item.Field).Value != null)
							((Valraria.Data.MxString)cmdAssignedUdfList[iCount].Field).Value = ((MxString)item.Field).Value;
						((Valraria.Data.MxString)cmdAssignedUdfList[iCount].Field).Tag = ((MxString)item.Field).Tag;
					}
					else if (item.Field.GetType() == typeof(MxBoolean))
					{
						((Valraria.Data.MxBoolean)cmdAssignedUdfList[iCount].Field).Value = ((MxBoolean)item.Field).Value;
						((Valraria.Data.MxBoolean)cmdAssignedUdfList[iCount].Field).Tag = ((MxBoolean)item.Field).Tag;
					}
					else if (item.Field.GetType() == typeof(MxDouble))
					{
						((Valraria.Data.MxDouble)cmdAssignedUdfList[iCount].Field).Value = ((MxDouble)item.Field).Value;
						((Valraria.Data.MxDouble)cmdAssignedUdfList[iCount].Field).Tag = ((MxDouble)item.Field).Tag;
					}
					else if (item.Field.GetType() == typeof(MxDateTime))
					{
						// Date parts follow the same null-skipping order as the list's date
						// fields: time, then date, then the combined value. Only the parts the
						// client filled in replace the target's.
						if (((MxDateTime)item.Field).TimeValue != null)
							((Valraria.Data.MxDateTime)cmdAssignedUdfList[iCount].Field).TimeValue = ((MxDateTime)item.Field).TimeValue;
						if (((MxDateTime)item.Field).DateValue != null)
							((Valraria.Data.MxDateTime)cmdAssignedUdfList[iCount].Field).DateValue = ((MxDateTime)item.Field).DateValue;
						if (((MxDateTime)item.Field).Value != null)
							((Valraria.Data.MxDateTime)cmdAssignedUdfList[iCount].Field).Value = ((MxDateTime)item.Field).Value;
						((Valraria.Data.MxDateTime)cmdAssignedUdfList[iCount].Field).Tag = ((MxDateTime)item.Field).Tag;
					}
					else if (item.Field.GetType() == typeof(MxLong))
					{
						((Valraria.Data.MxLong)cmdAssignedUdfList[iCount].Field).Value = ((MxLong)item.Field).Value;
						((Valraria.Data.MxLong)cmdAssignedUdfList[iCount].Field).Tag = ((MxLong)item.Field).Tag;
					}
					else if (item.Field.GetType() == typeof(MxTable))
					{
						// For a table field, only the Tag is written to the target.
						for (int i = 0; i < ((MxTable)item.Field).Items.Length; i++)
						{
						}
						((Valraria.Data.MxTable)cmdAssignedUdfList[iCount].Field).Tag = ((MxTable)item.Field).Tag;
					}
					else 
						cmdAssignedUdfList[iCount].Field.Tag = item.Field.Tag;
				}
			}
			// The only data-layer operation in the method. Everything after it reads cmdKfDefList
			// and cmdAssignedUdfList again, so whatever state the call leaves in these objects,
			// keys included, is what the client receives. If the call throws an MxException, none
			// of the write-back runs and the ref arguments stay exactly as the client sent them.
			udfAccess.ModifyKeyFieldDefinitionList(cmdKfDefList, iEntryType, cmdAssignedUdfList);
						
			// The write-back copies every member of each key field, with no Modifiable or null
			// checks, so null data-layer values do overwrite client values here. It also returns
			// metadata the inbound copy never read: character limits, user-key flags, option-list
			// settings, Mandatory, Modifiable, FieldLabel and FieldName. The client can learn the
			// current constraints from the reply.
			KfDefList.Owner.MustBeUserOrGroupKey = cmdKfDefList.Owner.MustBeUserOrGroupKey;
			KfDefList.Owner.MustBeUserKey = cmdKfDefList.Owner.MustBeUserKey;
			KfDefList.Owner.MaximumCharacters = cmdKfDefList.Owner.MaximumCharacters;
			KfDefList.Owner.MinimumCharacters = cmdKfDefList.Owner.MinimumCharacters;
			// The Owner value returned here replaces what the client sent, even when the inbound
			// copy kept the data-layer default because the client's value was null.
			KfDefList.Owner.Value = cmdKfDefList.Owner.Value;
			KfDefList.Owner.Key = cmdKfDefList.Owner.Key;
			KfDefList.Owner.OptionListDefined = cmdKfDefList.Owner.OptionListDefined;
			KfDefList.Owner.OptionListExclusive = cmdKfDefList.Owner.OptionListExclusive;
			KfDefList.Owner.Mandatory = cmdKfDefList.Owner.Mandatory;
			KfDefList.Owner.OptionListId = cmdKfDefList.Owner.OptionListId;
			KfDefList.Owner.ResourceId = cmdKfDefList.Owner.ResourceId;
			// The client's Modifiable flag is replaced by the data layer's value. A client that
			// reuses this object for a later call will see the same gating that was applied on
			// this one.
			KfDefList.Owner.Modifiable = cmdKfDefList.Owner.Modifiable;
			KfDefList.Owner.FieldLabel = cmdKfDefList.Owner.FieldLabel;
			KfDefList.Owner.FieldName = cmdKfDefList.Owner.FieldName;
			KfDefList.Owner.Tag = cmdKfDefList.Owner.Tag;
			// Name, Creator, RequestedBy and LastModifiedBy each repeat Owner's fifteen-member
			// copy in the same order.
			KfDefList.Name.MustBeUserOrGroupKey = cmdKfDefList.Name.MustBeUserOrGroupKey;
			KfDefList.Name.MustBeUserKey = cmdKfDefList.Name.MustBeUserKey;
			KfDefList.Name.MaximumCharacters = cmdKfDefList.Name.MaximumCharacters;
			KfDefList.Name.MinimumCharacters = cmdKfDefList.Name.MinimumCharacters;
			KfDefList.Name.Value = cmdKfDefList.Name.Value;
			// The key of each key field is returned although none was sent inward for these
			// fields.
			KfDefList.Name.Key = cmdKfDefList.Name.Key;
			KfDefList.Name.OptionListDefined = cmdKfDefList.Name.OptionListDefined;
			KfDefList.Name.OptionListExclusive = cmdKfDefList.Name.OptionListExclusive;
			KfDefList.Name.Mandatory = cmdKfDefList.Name.Mandatory;
			KfDefList.Name.OptionListId = cmdKfDefList.Name.OptionListId;
			KfDefList.Name.ResourceId = cmdKfDefList.Name.ResourceId;
			KfDefList.Name.Modifiable = cmdKfDefList.Name.Modifiable;
			KfDefList.Name.FieldLabel = cmdKfDefList.Name.FieldLabel;
			KfDefList.Name.FieldName = cmdKfDefList.Name.FieldName;
			KfDefList.Name.Tag = cmdKfDefList.Name.Tag;
			KfDefList.Creator.MustBeUserOrGroupKey = cmdKfDefList.Creator.MustBeUserOrGroupKey;
			KfDefList.Creator.MustBeUserKey = cmdKfDefList.Creator.MustBeUserKey;
			KfDefList.Creator.MaximumCharacters = cmdKfDefList.Creator.MaximumCharacters;
			KfDefList.Creator.MinimumCharacters = cmdKfDefList.Creator.MinimumCharacters;
			KfDefList.Creator.Value = cmdKfDefList.Creator.Value;
			KfDefList.Creator.Key = cmdKfDefList.Creator.Key;
			KfDefList.Creator.OptionListDefined = cmdKfDefList.Creator.OptionListDefined;
			KfDefList.Creator.OptionListExclusive = cmdKfDefList.Creator.OptionListExclusive;
			KfDefList.Creator.Mandatory = cmdKfDefList.Creator.Mandatory;
			KfDefList.Creator.OptionListId = cmdKfDefList.Creator.OptionListId;
			KfDefList.Creator.ResourceId = cmdKfDefList.Creator.ResourceId;
			KfDefList.Creator.Modifiable = cmdKfDefList.Creator.Modifiable;
			KfDefList.Creator.FieldLabel = cmdKfDefList.Creator.FieldLabel;
			KfDefList.Creator.FieldName = cmdKfDefList.Creator.FieldName;
			KfDefList.Creator.Tag = cmdKfDefList.Creator.Tag;
			KfDefList.RequestedBy.MustBeUserOrGroupKey = cmdKfDefList.RequestedBy.MustBeUserOrGroupKey;
			KfDefList.RequestedBy.MustBeUserKey = cmdKfDefList.RequestedBy.MustBeUserKey;
			KfDefList.RequestedBy.MaximumCharacters = cmdKfDefList.RequestedBy.MaximumCharacters;
			KfDefList.RequestedBy.MinimumCharacters = cmdKfDefList.RequestedBy.MinimumCharacters;
			KfDefList.RequestedBy.Value = cmdKfDefList.RequestedBy.Value;
			KfDefList.RequestedBy.Key = cmdKfDefList.RequestedBy.Key;
			KfDefList.RequestedBy.OptionListDefined = cmdKfDefList.RequestedBy.OptionListDefined;
			KfDefList.RequestedBy.OptionListExclusive = cmdKfDefList.RequestedBy.OptionListExclusive;
			KfDefList.RequestedBy.Mandatory = cmdKfDefList.RequestedBy.Mandatory;
			KfDefList.RequestedBy.OptionListId = cmdKfDefList.RequestedBy.OptionListId;
			KfDefList.RequestedBy.ResourceId = cmdKfDefList.RequestedBy.ResourceId;
			KfDefList.RequestedBy.Modifiable = cmdKfDefList.RequestedBy.Modifiable;
			KfDefList.RequestedBy.FieldLabel = cmdKfDefList.RequestedBy.FieldLabel;
			KfDefList.RequestedBy.FieldName = cmdKfDefList.RequestedBy.FieldName;
			KfDefList.RequestedBy.Tag = cmdKfDefList.RequestedBy.Tag;
			// Date key fields have no character limits. Instead they return NullPossible and all
			// three value parts, followed by the same key, option-list, flag, label and Tag
			// members as the string fields.
			KfDefList.CreationDate.NullPossible = cmdKfDefList.CreationDate.NullPossible;
			KfDefList.CreationDate.TimeValue = cmdKfDefList.CreationDate.TimeValue;
			KfDefList.CreationDate.DateValue = cmdKfDefList.CreationDate.DateValue;
			KfDefList.CreationDate.Value = cmdKfDefList.CreationDate.Value;
			// The pattern is read from the static Valraria.Data.MxDateTime member, not from this
			// field. Every date returned, here and in the field rebuilds below, therefore carries
			// the same pattern.
			KfDefList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			KfDefList.CreationDate.Key = cmdKfDefList.CreationDate.Key;
			KfDefList.CreationDate.OptionListDefined = cmdKfDefList.CreationDate.OptionListDefined;
			KfDefList.CreationDate.OptionListExclusive = cmdKfDefList.CreationDate.OptionListExclusive;
			KfDefList.CreationDate.Mandatory = cmdKfDefList.CreationDate.Mandatory;
			KfDefList.CreationDate.OptionListId = cmdKfDefList.CreationDate.OptionListId;
			KfDefList.CreationDate.ResourceId = cmdKfDefList.CreationDate.ResourceId;
			KfDefList.CreationDate.Modifiable = cmdKfDefList.CreationDate.Modifiable;
			KfDefList.CreationDate.FieldLabel = cmdKfDefList.CreationDate.FieldLabel;
			KfDefList.CreationDate.FieldName = cmdKfDefList.CreationDate.FieldName;
			KfDefList.CreationDate.Tag = cmdKfDefList.CreationDate.Tag;
			// LastModifiedDate mirrors CreationDate member for member, including the static
			// pattern.
			KfDefList.LastModifiedDate.NullPossible = cmdKfDefList.LastModifiedDate.NullPossible;
			KfDefList.LastModifiedDate.TimeValue = cmdKfDefList.LastModifiedDate.TimeValue;
			KfDefList.LastModifiedDate.DateValue = cmdKfDefList.LastModifiedDate.DateValue;
			KfDefList.LastModifiedDate.Value = cmdKfDefList.LastModifiedDate.Value;
			KfDefList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			KfDefList.LastModifiedDate.Key = cmdKfDefList.LastModifiedDate.Key;
			KfDefList.LastModifiedDate.OptionListDefined = cmdKfDefList.LastModifiedDate.OptionListDefined;
			KfDefList.LastModifiedDate.OptionListExclusive = cmdKfDefList.LastModifiedDate.OptionListExclusive;
			KfDefList.LastModifiedDate.Mandatory = cmdKfDefList.LastModifiedDate.Mandatory;
			KfDefList.LastModifiedDate.OptionListId = cmdKfDefList.LastModifiedDate.OptionListId;
			KfDefList.LastModifiedDate.ResourceId = cmdKfDefList.LastModifiedDate.ResourceId;
			KfDefList.LastModifiedDate.Modifiable = cmdKfDefList.LastModifiedDate.Modifiable;
			KfDefList.LastModifiedDate.FieldLabel = cmdKfDefList.LastModifiedDate.FieldLabel;
			KfDefList.LastModifiedDate.FieldName = cmdKfDefList.LastModifiedDate.FieldName;
			KfDefList.LastModifiedDate.Tag = cmdKfDefList.LastModifiedDate.Tag;
			// LastModifiedBy gets the same fifteen members as Owner, closing the copy of the seven
			// key fields.
			KfDefList.LastModifiedBy.MustBeUserOrGroupKey = cmdKfDefList.LastModifiedBy.MustBeUserOrGroupKey;
			KfDefList.LastModifiedBy.MustBeUserKey = cmdKfDefList.LastModifiedBy.MustBeUserKey;
			KfDefList.LastModifiedBy.MaximumCharacters = cmdKfDefList.LastModifiedBy.MaximumCharacters;
			KfDefList.LastModifiedBy.MinimumCharacters = cmdKfDefList.LastModifiedBy.MinimumCharacters;
			KfDefList.LastModifiedBy.Value = cmdKfDefList.LastModifiedBy.Value;
			KfDefList.LastModifiedBy.Key = cmdKfDefList.LastModifiedBy.Key;
			KfDefList.LastModifiedBy.OptionListDefined = cmdKfDefList.LastModifiedBy.OptionListDefined;
			KfDefList.LastModifiedBy.OptionListExclusive = cmdKfDefList.LastModifiedBy.OptionListExclusive;
			KfDefList.LastModifiedBy.Mandatory = cmdKfDefList.LastModifiedBy.Mandatory;
			KfDefList.LastModifiedBy.OptionListId = cmdKfDefList.LastModifiedBy.OptionListId;
			KfDefList.LastModifiedBy.ResourceId = cmdKfDefList.LastModifiedBy.ResourceId;
			KfDefList.LastModifiedBy.Modifiable = cmdKfDefList.LastModifiedBy.Modifiable;
			KfDefList.LastModifiedBy.FieldLabel = cmdKfDefList.LastModifiedBy.FieldLabel;
			KfDefList.LastModifiedBy.FieldName = cmdKfDefList.LastModifiedBy.FieldName;
			KfDefList.LastModifiedBy.Tag = cmdKfDefList.LastModifiedBy.Tag;
			// DisplayName travels only outward; the inbound copy never sends it.
			KfDefList.DisplayName = cmdKfDefList.DisplayName;
			// The list key is returned last. A client that sent an empty key receives whatever key
			// the data-layer list holds after the modify call.
			KfDefList.Key = cmdKfDefList.Key;

			// Rebuilds the caller's array slot by slot from the data-layer list. Each slot
			// receives either null or a newly created object, so references the client held to the
			// old elements do not see the returned values. The bound is the data-layer count,
			// which equals the input length as long as the modify call leaves the list's size
			// unchanged.
			for (int j = 0; j < cmdAssignedUdfList.Count; j++)
			{
				// A null entry in the data-layer list becomes a null slot. The continue skips the
				// type dispatch, which would otherwise call GetType on null.
				if(null == cmdAssignedUdfList[j])
				{
					AssignedUdfList[j] = null;
					continue;
				}
				else if (cmdAssignedUdfList[j].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
				{
					// Only entries whose runtime type is exactly Valraria.Data.KeyFieldDefinition
					// become wire KeyFieldDefinition objects. Any other type, including a subclass
					// of it, takes the base branch below and loses KeyFieldSortValue. The casts
					// that follow are safe for this slot because the object was just created with
					// this type.
					AssignedUdfList[j] = new KeyFieldDefinition();
					((KeyFieldDefinition) AssignedUdfList[j]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).KeyFieldSortValue;
					((KeyFieldDefinition) AssignedUdfList[j]).CodeId = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).CodeId ;
					((KeyFieldDefinition) AssignedUdfList[j]).AnnuallyRecurringNoYear = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).AnnuallyRecurringNoYear;
					((KeyFieldDefinition) AssignedUdfList[j]).AnnuallyRecurringWithYear = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).AnnuallyRecurringWithYear;
					((KeyFieldDefinition) AssignedUdfList[j]).MaximumCharacters = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).MaximumCharacters;
					((KeyFieldDefinition) AssignedUdfList[j]).Encrypted = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Encrypted;
					((KeyFieldDefinition) AssignedUdfList[j]).AlternateSortValue = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).AlternateSortValue;
					((KeyFieldDefinition) AssignedUdfList[j]).UserClass = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).UserClass;
					((KeyFieldDefinition) AssignedUdfList[j]).UserInt = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).UserInt;
					((KeyFieldDefinition) AssignedUdfList[j]).Items = new Option[((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Items.Count];
					// Option items go into a new array of the same length, with one new Option per
					// entry and seven members each. For example, 4 data-layer options give Items
					// of length 4 at indices 0 to 3. An empty option list gives a zero-length
					// array, not null.
					for (int k = 0; k < ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Items.Count; k++)
					{
						((KeyFieldDefinition) AssignedUdfList[j]).Items[k] = new Option();
						((KeyFieldDefinition) AssignedUdfList[j]).Items[k].Inactive = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Items[k].Inactive;
						((KeyFieldDefinition) AssignedUdfList[j]).Items[k].AlternateSortValue = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Items[k].AlternateSortValue;
						((KeyFieldDefinition) AssignedUdfList[j]).Items[k].FieldValue = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Items[k].FieldValue;
						((KeyFieldDefinition) AssignedUdfList[j]).Items[k].DisplayValue = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Items[k].DisplayValue;
						((KeyFieldDefinition) AssignedUdfList[j]).Items[k].InternalOptionListId = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Items[k].InternalOptionListId;
						((KeyFieldDefinition) AssignedUdfList[j]).Items[k].OptionListId = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Items[k].OptionListId;
						((KeyFieldDefinition) AssignedUdfList[j]).Items[k].Key = ((Valraria.Data.KeyFieldDefinition)  cmdAssignedUdfList[j]).Items[k].Key;	
					}
					((KeyFieldDefinition) AssignedUdfList[j]).TypeId = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).TypeId;
					((KeyFieldDefinition) AssignedUdfList[j]).DataType = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).DataType;
					((KeyFieldDefinition) AssignedUdfList[j]).Owner = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Owner;
					((KeyFieldDefinition) AssignedUdfList[j]).Key = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Key;
					((KeyFieldDefinition) AssignedUdfList[j]).Folder = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Folder;
					((KeyFieldDefinition) AssignedUdfList[j]).SingleSelect = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).SingleSelect;
					((KeyFieldDefinition) AssignedUdfList[j]).Inactive = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Inactive;
					((KeyFieldDefinition) AssignedUdfList[j]).InInactiveFolder = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).InInactiveFolder;
					((KeyFieldDefinition) AssignedUdfList[j]).Mandatory = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Mandatory;
					((KeyFieldDefinition) AssignedUdfList[j]).Modifiable = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Modifiable;
					((KeyFieldDefinition) AssignedUdfList[j]).FieldName = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).FieldName;
					((KeyFieldDefinition) AssignedUdfList[j]).Tag = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Tag;
					// A missing data-layer Field maps to a null Field. Nothing follows this
					// if-chain in the loop body, so the continue only moves on to the next slot.
					if(null == ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field)
					{
						((KeyFieldDefinition) AssignedUdfList[j]).Field = null;
						continue;
					}
					else if (((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.GetType() == typeof(Valraria.Data.MxInteger))
					{
						((KeyFieldDefinition) AssignedUdfList[j]).Field = new MxInteger();
						((MxInteger)((KeyFieldDefinition) AssignedUdfList[j]).Field).Value = ((Valraria.Data.MxInteger) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Value;
						((MxInteger)((KeyFieldDefinition) AssignedUdfList[j]).Field).MaximumValue = ((Valraria.Data.MxInteger) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).MaximumValue;
						((MxInteger)((KeyFieldDefinition) AssignedUdfList[j]).Field).MinimumValue = ((Valraria.Data.MxInteger) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).MinimumValue;
						((MxInteger)((KeyFieldDefinition) AssignedUdfList[j]).Field).Key = ((Valraria.Data.MxInteger) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Key;
						((MxInteger)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListDefined = ((Valraria.Data.MxInteger) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListDefined;
						((MxInteger)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListExclusive = ((Valraria.Data.MxInteger) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListExclusive;
						((MxInteger)((KeyFieldDefinition) AssignedUdfList[j]).Field).Mandatory = ((Valraria.Data.MxInteger) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Mandatory;
						((MxInteger)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListId = ((Valraria.Data.MxInteger) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListId;
						((MxInteger)((KeyFieldDefinition) AssignedUdfList[j]).Field).ResourceId = ((Valraria.Data.MxInteger) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).ResourceId;
						((MxInteger)((KeyFieldDefinition) AssignedUdfList[j]).Field).Modifiable = ((Valraria.Data.MxInteger) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Modifiable;
						((MxInteger)((KeyFieldDefinition) AssignedUdfList[j]).Field).FieldLabel = ((Valraria.Data.MxInteger) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).FieldLabel;
						((MxInteger)((KeyFieldDefinition) AssignedUdfList[j]).Field).FieldName = ((Valraria.Data.MxInteger) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).FieldName;
						((MxInteger)((KeyFieldDefinition) AssignedUdfList[j]).Field).Tag = ((Valraria.Data.MxInteger) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Tag;
					}
					else if (((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.GetType() == typeof(Valraria.Data.MxString))
					{
						((KeyFieldDefinition) AssignedUdfList[j]).Field = new MxString();
						((MxString)((KeyFieldDefinition) AssignedUdfList[j]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).MustBeUserOrGroupKey;
						((MxString)((KeyFieldDefinition) AssignedUdfList[j]).Field).MustBeUserKey = ((Valraria.Data.MxString) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).MustBeUserKey;
						((MxString)((KeyFieldDefinition) AssignedUdfList[j]).Field).MaximumCharacters = ((Valraria.Data.MxString) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).MaximumCharacters;
						((MxString)((KeyFieldDefinition) AssignedUdfList[j]).Field).MinimumCharacters = ((Valraria.Data.MxString) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).MinimumCharacters;
						((MxString)((KeyFieldDefinition) AssignedUdfList[j]).Field).Value = ((Valraria.Data.MxString) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Value;
						((MxString)((KeyFieldDefinition) AssignedUdfList[j]).Field).Key = ((Valraria.Data.MxString) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Key;
						((MxString)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListDefined = ((Valraria.Data.MxString) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListDefined;
						((MxString)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListExclusive = ((Valraria.Data.MxString) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListExclusive;
						((MxString)((KeyFieldDefinition) AssignedUdfList[j]).Field).Mandatory = ((Valraria.Data.MxString) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Mandatory;
						((MxString)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListId = ((Valraria.Data.MxString) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListId;
						((MxString)((KeyFieldDefinition) AssignedUdfList[j]).Field).ResourceId = ((Valraria.Data.MxString) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).ResourceId;
						((MxString)((KeyFieldDefinition) AssignedUdfList[j]).Field).Modifiable = ((Valraria.Data.MxString) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Modifiable;
						((MxString)((KeyFieldDefinition) AssignedUdfList[j]).Field).FieldLabel = ((Valraria.Data.MxString) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).FieldLabel;
						((MxString)((KeyFieldDefinition) AssignedUdfList[j]).Field).FieldName = ((Valraria.Data.MxString) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).FieldName;
						((MxString)((KeyFieldDefinition) AssignedUdfList[j]).Field).Tag = ((Valraria.Data.MxString) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Tag;
					}
					else if (((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.GetType() == typeof(Valraria.Data.MxBoolean))
					{
						((KeyFieldDefinition) AssignedUdfList[j]).Field = new MxBoolean();
						((MxBoolean)((KeyFieldDefinition) AssignedUdfList[j]).Field).Value = ((Valraria.Data.MxBoolean) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Value;
						((MxBoolean)((KeyFieldDefinition) AssignedUdfList[j]).Field).Key = ((Valraria.Data.MxBoolean) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Key;
						((MxBoolean)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListDefined = ((Valraria.Data.MxBoolean) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListDefined;
						((MxBoolean)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListExclusive = ((Valraria.Data.MxBoolean) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListExclusive;
						((MxBoolean)((KeyFieldDefinition) AssignedUdfList[j]).Field).Mandatory = ((Valraria.Data.MxBoolean) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Mandatory;
						((MxBoolean)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListId = ((Valraria.Data.MxBoolean) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListId;
						((MxBoolean)((KeyFieldDefinition) AssignedUdfList[j]).Field).ResourceId = ((Valraria.Data.MxBoolean) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).ResourceId;
						((MxBoolean)((KeyFieldDefinition) AssignedUdfList[j]).Field).Modifiable = ((Valraria.Data.MxBoolean) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Modifiable;
						((MxBoolean)((KeyFieldDefinition) AssignedUdfList[j]).Field).FieldLabel = ((Valraria.Data.MxBoolean) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).FieldLabel;
						((MxBoolean)((KeyFieldDefinition) AssignedUdfList[j]).Field).FieldName = ((Valraria.Data.MxBoolean) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).FieldName;
						((MxBoolean)((KeyFieldDefinition) AssignedUdfList[j]).Field).Tag = ((Valraria.Data.MxBoolean) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Tag;
					}
					else if (((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.GetType() == typeof(Valraria.Data.MxDouble))
					{
						((KeyFieldDefinition) AssignedUdfList[j]).Field = new MxDouble();
						((MxDouble)((KeyFieldDefinition) AssignedUdfList[j]).Field).DecimalPlaces = ((Valraria.Data.MxDouble) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).DecimalPlaces;
						((MxDouble)((KeyFieldDefinition) AssignedUdfList[j]).Field).MaximumValue = ((Valraria.Data.MxDouble) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).MaximumValue;
						((MxDouble)((KeyFieldDefinition) AssignedUdfList[j]).Field).MinimumValue = ((Valraria.Data.MxDouble) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).MinimumValue;
						((MxDouble)((KeyFieldDefinition) AssignedUdfList[j]).Field).Value = ((Valraria.Data.MxDouble) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Value;
						((MxDouble)((KeyFieldDefinition) AssignedUdfList[j]).Field).Key = ((Valraria.Data.MxDouble) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Key;
						((MxDouble)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListDefined = ((Valraria.Data.MxDouble) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListDefined;
						((MxDouble)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListExclusive = ((Valraria.Data.MxDouble) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListExclusive;
						((MxDouble)((KeyFieldDefinition) AssignedUdfList[j]).Field).Mandatory = ((Valraria.Data.MxDouble) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Mandatory;
						((MxDouble)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListId = ((Valraria.Data.MxDouble) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListId;
						((MxDouble)((KeyFieldDefinition) AssignedUdfList[j]).Field).ResourceId = ((Valraria.Data.MxDouble) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).ResourceId;
						((MxDouble)((KeyFieldDefinition) AssignedUdfList[j]).Field).Modifiable = ((Valraria.Data.MxDouble) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Modifiable;
						((MxDouble)((KeyFieldDefinition) AssignedUdfList[j]).Field).FieldLabel = ((Valraria.Data.MxDouble) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).FieldLabel;
						((MxDouble)((KeyFieldDefinition) AssignedUdfList[j]).Field).FieldName = ((Valraria.Data.MxDouble) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).FieldName;
						((MxDouble)((KeyFieldDefinition) AssignedUdfList[j]).Field).Tag = ((Valraria.Data.MxDouble) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Tag;
					}
					else if (((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.GetType() == typeof (Valraria.Data.MxDateTime))
					{
						((KeyFieldDefinition) AssignedUdfList[j]).Field = new MxDateTime();
						((MxDateTime)((KeyFieldDefinition) AssignedUdfList[j]).Field).NullPossible = ((Valraria.Data.MxDateTime) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).NullPossible;
						((MxDateTime)((KeyFieldDefinition) AssignedUdfList[j]).Field).TimeValue = ((Valraria.Data.MxDateTime) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).TimeValue;
						((MxDateTime)((KeyFieldDefinition) AssignedUdfList[j]).Field).DateValue = ((Valraria.Data.MxDateTime) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).DateValue;
						((MxDateTime)((KeyFieldDefinition) AssignedUdfList[j]).Field).Value = ((Valraria.Data.MxDateTime) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Value;
						((MxDateTime)((KeyFieldDefinition) AssignedUdfList[j]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						((MxDateTime)((KeyFieldDefinition) AssignedUdfList[j]).Field).Key = ((Valraria.Data.MxDateTime) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Key;
						((MxDateTime)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListDefined = ((Valraria.Data.MxDateTime) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListDefined;
						((MxDateTime)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListExclusive = ((Valraria.Data.MxDateTime) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListExclusive;
						((MxDateTime)((KeyFieldDefinition) AssignedUdfList[j]).Field).Mandatory = ((Valraria.Data.MxDateTime) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Mandatory;
						((MxDateTime)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListId = ((Valraria.Data.MxDateTime) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListId;
						((MxDateTime)((KeyFieldDefinition) AssignedUdfList[j]).Field).ResourceId = ((Valraria.Data.MxDateTime) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).ResourceId;
						((MxDateTime)((KeyFieldDefinition) AssignedUdfList[j]).Field).Modifiable = ((Valraria.Data.MxDateTime) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Modifiable;
						((MxDateTime)((KeyFieldDefinition) AssignedUdfList[j]).Field).FieldLabel = ((Valraria.Data.MxDateTime) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).FieldLabel;
						((MxDateTime)((KeyFieldDefinition) AssignedUdfList[j]).Field).FieldName = ((Valraria.Data.MxDateTime) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).FieldName;
						((MxDateTime)((KeyFieldDefinition) AssignedUdfList[j]).Field).Tag = ((Valraria.Data.MxDateTime) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Tag;
					}
					else if (((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.GetType() == typeof(Valraria.Data.MxLong))
					{
						((KeyFieldDefinition) AssignedUdfList[j]).Field = new MxLong();
						((MxLong)((KeyFieldDefinition) AssignedUdfList[j]).Field).MaximumValue = ((Valraria.Data.MxLong) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).MaximumValue;
						((MxLong)((KeyFieldDefinition) AssignedUdfList[j]).Field).MinimumValue = ((Valraria.Data.MxLong) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).MinimumValue;
						((MxLong)((KeyFieldDefinition) AssignedUdfList[j]).Field).Value = ((Valraria.Data.MxLong) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Value;
						((MxLong)((KeyFieldDefinition) AssignedUdfList[j]).Field).Key = ((Valraria.Data.MxLong) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Key;
						((MxLong)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListDefined = ((Valraria.Data.MxLong) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListDefined;
						((MxLong)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListExclusive = ((Valraria.Data.MxLong) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListExclusive;
						((MxLong)((KeyFieldDefinition) AssignedUdfList[j]).Field).Mandatory = ((Valraria.Data.MxLong) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Mandatory;
						((MxLong)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListId = ((Valraria.Data.MxLong) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListId;
						((MxLong)((KeyFieldDefinition) AssignedUdfList[j]).Field).ResourceId = ((Valraria.Data.MxLong) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).ResourceId;
						((MxLong)((KeyFieldDefinition) AssignedUdfList[j]).Field).Modifiable = ((Valraria.Data.MxLong) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Modifiable;
						((MxLong)((KeyFieldDefinition) AssignedUdfList[j]).Field).FieldLabel = ((Valraria.Data.MxLong) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).FieldLabel;
						((MxLong)((KeyFieldDefinition) AssignedUdfList[j]).Field).FieldName = ((Valraria.Data.MxLong) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).FieldName;
						((MxLong)((KeyFieldDefinition) AssignedUdfList[j]).Field).Tag = ((Valraria.Data.MxLong) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Tag;
					}
					else if (((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.GetType() == typeof(Valraria.Data.MxTable))
					{
						((KeyFieldDefinition) AssignedUdfList[j]).Field = new MxTable();
						((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).Items = new Option[((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Items.Count];
						// Table fields carry their own option list, copied the same way as the
						// definition's Items: a new array sized to the data-layer count and a new
						// Option for each entry.
						for (int k = 0; k < ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Items.Count; k++)
						{
							((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).Items[k] = new Option();
							((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).Items[k].Inactive = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Items[k].Inactive;
							((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).Items[k].AlternateSortValue = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Items[k].AlternateSortValue;
							((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).Items[k].FieldValue = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Items[k].FieldValue;
							((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).Items[k].DisplayValue = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Items[k].DisplayValue;
							((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).Items[k].InternalOptionListId = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Items[k].InternalOptionListId;
							((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).Items[k].OptionListId = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Items[k].OptionListId;
							((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).Items[k].Key = ((Valraria.Data.MxTable)  ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Items[k].Key;								
						}					
						((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).Key = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Key;
						((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListDefined = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListDefined;
						((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListExclusive = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListExclusive;
						((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).Mandatory = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Mandatory;
						((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).OptionListId = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).OptionListId;
						((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).ResourceId = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).ResourceId;
						((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).Modifiable = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Modifiable;
						((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).FieldLabel = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).FieldLabel;
						((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).FieldName = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).FieldName;
						((MxTable)((KeyFieldDefinition) AssignedUdfList[j]).Field).Tag = ((Valraria.Data.MxTable) ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field).Tag;
					}
					else
					{
						((KeyFieldDefinition) AssignedUdfList[j]).Field.Key = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.Key;
						((KeyFieldDefinition) AssignedUdfList[j]).Field.OptionListDefined = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.OptionListDefined;
						((KeyFieldDefinition) AssignedUdfList[j]).Field.OptionListExclusive = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.OptionListExclusive;
						((KeyFieldDefinition) AssignedUdfList[j]).Field.Mandatory = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.Mandatory;
						((KeyFieldDefinition) AssignedUdfList[j]).Field.OptionListId = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.OptionListId;
						((KeyFieldDefinition) AssignedUdfList[j]).Field.ResourceId = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.ResourceId;
						((KeyFieldDefinition) AssignedUdfList[j]).Field.Modifiable = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.Modifiable;
						((KeyFieldDefinition) AssignedUdfList[j]).Field.FieldLabel = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.FieldLabel;
						((KeyFieldDefinition) AssignedUdfList[j]).Field.FieldName = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.FieldName;
						((KeyFieldDefinition) AssignedUdfList[j]).Field.Tag = ((Valraria.Data.KeyFieldDefinition) cmdAssignedUdfList[j]).Field.Tag;
					}

				}
				else
				{
					// Every other non-null entry comes back as a base UdfDefinition. It gets the
					// same members as the KeyFieldDefinition branch except KeyFieldSortValue, in
					// the same order.
					AssignedUdfList[j] = new UdfDefinition();
					// CodeId, the annual-recurrence flags, MaximumCharacters and Encrypted are
					// returned although the inbound copy never sent them, so they reflect only the
					// data layer's state.
					AssignedUdfList[j].CodeId = cmdAssignedUdfList[j].CodeId;
					AssignedUdfList[j].AnnuallyRecurringNoYear = cmdAssignedUdfList[j].AnnuallyRecurringNoYear;
					AssignedUdfList[j].AnnuallyRecurringWithYear = cmdAssignedUdfList[j].AnnuallyRecurringWithYear;
					AssignedUdfList[j].MaximumCharacters = cmdAssignedUdfList[j].MaximumCharacters;
					AssignedUdfList[j].Encrypted = cmdAssignedUdfList[j].Encrypted;
					AssignedUdfList[j].AlternateSortValue = cmdAssignedUdfList[j].AlternateSortValue;
					// UserClass and UserInt make a round trip: they were sent inward as the client
					// gave them, and here they return as the data layer holds them.
					AssignedUdfList[j].UserClass = cmdAssignedUdfList[j].UserClass;
					AssignedUdfList[j].UserInt = cmdAssignedUdfList[j].UserInt;
					// The array is sized from the data-layer Count, so a definition with 0 options
					// returns an empty array, and one with 2 options returns Items[0] and
					// Items[1].
					AssignedUdfList[j].Items = new Option[cmdAssignedUdfList[j].Items.Count];
					for (int k = 0; k < cmdAssignedUdfList[j].Items.Count; k++)
					{
						// A new Option per entry, so the reply never shares option objects with
						// the data layer.
						AssignedUdfList[j].Items[k] = new Option();
						AssignedUdfList[j].Items[k].Inactive = cmdAssignedUdfList[j].Items[k].Inactive;
						AssignedUdfList[j].Items[k].AlternateSortValue = cmdAssignedUdfList[j].Items[k].AlternateSortValue;
						AssignedUdfList[j].Items[k].FieldValue = cmdAssignedUdfList[j].Items[k].FieldValue;
						AssignedUdfList[j].Items[k].DisplayValue = cmdAssignedUdfList[j].Items[k].DisplayValue;
						AssignedUdfList[j].Items[k].InternalOptionListId = cmdAssignedUdfList[j].Items[k].InternalOptionListId;
						AssignedUdfList[j].Items[k].OptionListId = cmdAssignedUdfList[j].Items[k].OptionListId;
						AssignedUdfList[j].Items[k].Key = cmdAssignedUdfList[j].Items[k].Key;
					}
					// TypeId and DataType come only from the data layer; the client's type
					// information on the way in was limited to the runtime type of its Field.
					AssignedUdfList[j].TypeId = cmdAssignedUdfList[j].TypeId;
					AssignedUdfList[j].DataType = cmdAssignedUdfList[j].DataType;
					// Owner and Folder are assigned directly from the data-layer definition, as
					// they are in the KeyFieldDefinition branch.
					AssignedUdfList[j].Owner = cmdAssignedUdfList[j].Owner;
					AssignedUdfList[j].Key = cmdAssignedUdfList[j].Key;
					AssignedUdfList[j].Folder = cmdAssignedUdfList[j].Folder;
					AssignedUdfList[j].SingleSelect = cmdAssignedUdfList[j].SingleSelect;
					AssignedUdfList[j].Inactive = cmdAssignedUdfList[j].Inactive;
					AssignedUdfList[j].InInactiveFolder = cmdAssignedUdfList[j].InInactiveFolder;
					AssignedUdfList[j].Mandatory = cmdAssignedUdfList[j].Mandatory;
					// The definition's own Modifiable flag is returned here. The inbound copy
					// never sent it, and it gated nothing at definition level.
					AssignedUdfList[j].Modifiable = cmdAssignedUdfList[j].Modifiable;
					AssignedUdfList[j].FieldName = cmdAssignedUdfList[j].FieldName;
					AssignedUdfList[j].Tag = cmdAssignedUdfList[j].Tag;
					// Same null-Field rule as in the KeyFieldDefinition branch: the slot keeps its
					// rebuilt definition with a null Field.
					if(null == cmdAssignedUdfList[j].Field)
					{
						AssignedUdfList[j].Field = null;
						continue;
					}
					else if (cmdAssignedUdfList[j].Field.GetType() == typeof(Valraria.Data.MxInteger))
					{
						// Each typed branch creates a new wire field of the same kind. It copies
						// the value, the limits where that type has them, and the shared key,
						// option-list, Mandatory, Modifiable, label, name and Tag members. Integer
						// limits are MaximumValue and MinimumValue.
						AssignedUdfList[j].Field = new MxInteger();
						((MxInteger)AssignedUdfList[j].Field).Value = ((Valraria.Data.MxInteger) cmdAssignedUdfList[j].Field).Value;
						((MxInteger)AssignedUdfList[j].Field).MaximumValue = ((Valraria.Data.MxInteger) cmdAssignedUdfList[j].Field).MaximumValue;
						((MxInteger)AssignedUdfList[j].Field).MinimumValue = ((Valraria.Data.MxInteger) cmdAssignedUdfList[j].Field).MinimumValue;
						((MxInteger)AssignedUdfList[j].Field).Key = ((Valraria.Data.MxInteger) cmdAssignedUdfList[j].Field).Key;
						((MxInteger)AssignedUdfList[j].Field).OptionListDefined = ((Valraria.Data.MxInteger) cmdAssignedUdfList[j].Field).OptionListDefined;
						((MxInteger)AssignedUdfList[j].Field).OptionListExclusive = ((Valraria.Data.MxInteger) cmdAssignedUdfList[j].Field).OptionListExclusive;
						((MxInteger)AssignedUdfList[j].Field).Mandatory = ((Valraria.Data.MxInteger) cmdAssignedUdfList[j].Field).Mandatory;
						((MxInteger)AssignedUdfList[j].Field).OptionListId = ((Valraria.Data.MxInteger) cmdAssignedUdfList[j].Field).OptionListId;
						((MxInteger)AssignedUdfList[j].Field).ResourceId = ((Valraria.Data.MxInteger) cmdAssignedUdfList[j].Field).ResourceId;
						((MxInteger)AssignedUdfList[j].Field).Modifiable = ((Valraria.Data.MxInteger) cmdAssignedUdfList[j].Field).Modifiable;
						((MxInteger)AssignedUdfList[j].Field).FieldLabel = ((Valraria.Data.MxInteger) cmdAssignedUdfList[j].Field).FieldLabel;
						((MxInteger)AssignedUdfList[j].Field).FieldName = ((Valraria.Data.MxInteger) cmdAssignedUdfList[j].Field).FieldName;
						((MxInteger)AssignedUdfList[j].Field).Tag = ((Valraria.Data.MxInteger) cmdAssignedUdfList[j].Field).Tag;
					}
					else if (cmdAssignedUdfList[j].Field.GetType() == typeof(Valraria.Data.MxString))
					{
						// String fields also return their character limits and the user and group
						// key flags, as the list's string key fields do.
						AssignedUdfList[j].Field = new MxString();
						((MxString)AssignedUdfList[j].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString) cmdAssignedUdfList[j].Field).MustBeUserOrGroupKey;
						((MxString)AssignedUdfList[j].Field).MustBeUserKey = ((Valraria.Data.MxString) cmdAssignedUdfList[j].Field).MustBeUserKey;
						((MxString)AssignedUdfList[j].Field).MaximumCharacters = ((Valraria.Data.MxString) cmdAssignedUdfList[j].Field).MaximumCharacters;
						((MxString)AssignedUdfList[j].Field).MinimumCharacters = ((Valraria.Data.MxString) cmdAssignedUdfList[j].Field).MinimumCharacters;
						((MxString)AssignedUdfList[j].Field).Value = ((Valraria.Data.MxString) cmdAssignedUdfList[j].Field).Value;
						((MxString)AssignedUdfList[j].Field).Key = ((Valraria.Data.MxString) cmdAssignedUdfList[j].Field).Key;
						((MxString)AssignedUdfList[j].Field).OptionListDefined = ((Valraria.Data.MxString) cmdAssignedUdfList[j].Field).OptionListDefined;
						((MxString)AssignedUdfList[j].Field).OptionListExclusive = ((Valraria.Data.MxString) cmdAssignedUdfList[j].Field).OptionListExclusive;
						((MxString)AssignedUdfList[j].Field).Mandatory = ((Valraria.Data.MxString) cmdAssignedUdfList[j].Field).Mandatory;
						((MxString)AssignedUdfList[j].Field).OptionListId = ((Valraria.Data.MxString) cmdAssignedUdfList[j].Field).OptionListId;
						((MxString)AssignedUdfList[j].Field).ResourceId = ((Valraria.Data.MxString) cmdAssignedUdfList[j].Field).ResourceId;
						((MxString)AssignedUdfList[j].Field).Modifiable = ((Valraria.Data.MxString) cmdAssignedUdfList[j].Field).Modifiable;
						((MxString)AssignedUdfList[j].Field).FieldLabel = ((Valraria.Data.MxString) cmdAssignedUdfList[j].Field).FieldLabel;
						((MxString)AssignedUdfList[j].Field).FieldName = ((Valraria.Data.MxString) cmdAssignedUdfList[j].Field).FieldName;
						((MxString)AssignedUdfList[j].Field).Tag = ((Valraria.Data.MxString) cmdAssignedUdfList[j].Field).Tag;
					}
					else if (cmdAssignedUdfList[j].Field.GetType() == typeof(Valraria.Data.MxBoolean))
					{
						// Boolean fields have no limits; only Value and the shared members come
						// back.
						AssignedUdfList[j].Field = new MxBoolean();
						((MxBoolean)AssignedUdfList[j].Field).Value = ((Valraria.Data.MxBoolean) cmdAssignedUdfList[j].Field).Value;
						((MxBoolean)AssignedUdfList[j].Field).Key = ((Valraria.Data.MxBoolean) cmdAssignedUdfList[j].Field).Key;
						((MxBoolean)AssignedUdfList[j].Field).OptionListDefined = ((Valraria.Data.MxBoolean) cmdAssignedUdfList[j].Field).OptionListDefined;
						((MxBoolean)AssignedUdfList[j].Field).OptionListExclusive = ((Valraria.Data.MxBoolean) cmdAssignedUdfList[j].Field).OptionListExclusive;
						((MxBoolean)AssignedUdfList[j].Field).Mandatory = ((Valraria.Data.MxBoolean) cmdAssignedUdfList[j].Field).Mandatory;
						((MxBoolean)AssignedUdfList[j].Field).OptionListId = ((Valraria.Data.MxBoolean) cmdAssignedUdfList[j].Field).OptionListId;
						((MxBoolean)AssignedUdfList[j].Field).ResourceId = ((Valraria.Data.MxBoolean) cmdAssignedUdfList[j].Field).ResourceId;
						((MxBoolean)AssignedUdfList[j].Field).Modifiable = ((Valraria.Data.MxBoolean) cmdAssignedUdfList[j].Field).Modifiable;
						((MxBoolean)AssignedUdfList[j].Field).FieldLabel = ((Valraria.Data.MxBoolean) cmdAssignedUdfList[j].Field).FieldLabel;
						((MxBoolean)AssignedUdfList[j].Field).FieldName = ((Valraria.Data.MxBoolean) cmdAssignedUdfList[j].Field).FieldName;
						((MxBoolean)AssignedUdfList[j].Field).Tag = ((Valraria.Data.MxBoolean) cmdAssignedUdfList[j].Field).Tag;
					}
					else if (cmdAssignedUdfList[j].Field.GetType() == typeof(Valraria.Data.MxDouble))
					{
						// Double fields return DecimalPlaces together with the MinimumValue to
						// MaximumValue range and the value.
						AssignedUdfList[j].Field = new MxDouble();
						((MxDouble)AssignedUdfList[j].Field).DecimalPlaces = ((Valraria.Data.MxDouble) cmdAssignedUdfList[j].Field).DecimalPlaces;
						((MxDouble)AssignedUdfList[j].Field).MaximumValue = ((Valraria.Data.MxDouble) cmdAssignedUdfList[j].Field).MaximumValue;
						((MxDouble)AssignedUdfList[j].Field).MinimumValue = ((Valraria.Data.MxDouble) cmdAssignedUdfList[j].Field).MinimumValue;
						((MxDouble)AssignedUdfList[j].Field).Value = ((Valraria.Data.MxDouble) cmdAssignedUdfList[j].Field).Value;
						((MxDouble)AssignedUdfList[j].Field).Key = ((Valraria.Data.MxDouble) cmdAssignedUdfList[j].Field).Key;
						((MxDouble)AssignedUdfList[j].Field).OptionListDefined = ((Valraria.Data.MxDouble) cmdAssignedUdfList[j].Field).OptionListDefined;
						((MxDouble)AssignedUdfList[j].Field).OptionListExclusive = ((Valraria.Data.MxDouble) cmdAssignedUdfList[j].Field).OptionListExclusive;
						((MxDouble)AssignedUdfList[j].Field).Mandatory = ((Valraria.Data.MxDouble) cmdAssignedUdfList[j].Field).Mandatory;
						((MxDouble)AssignedUdfList[j].Field).OptionListId = ((Valraria.Data.MxDouble) cmdAssignedUdfList[j].Field).OptionListId;
						((MxDouble)AssignedUdfList[j].Field).ResourceId = ((Valraria.Data.MxDouble) cmdAssignedUdfList[j].Field).ResourceId;
						((MxDouble)AssignedUdfList[j].Field).Modifiable = ((Valraria.Data.MxDouble) cmdAssignedUdfList[j].Field).Modifiable;
						((MxDouble)AssignedUdfList[j].Field).FieldLabel = ((Valraria.Data.MxDouble) cmdAssignedUdfList[j].Field).FieldLabel;
						((MxDouble)AssignedUdfList[j].Field).FieldName = ((Valraria.Data.MxDouble) cmdAssignedUdfList[j].Field).FieldName;
						((MxDouble)AssignedUdfList[j].Field).Tag = ((Valraria.Data.MxDouble) cmdAssignedUdfList[j].Field).Tag;
					}
					else if (cmdAssignedUdfList[j].Field.GetType() == typeof (Valraria.Data.MxDateTime))
					{
						// Dates return NullPossible and all three value parts. The pattern again
						// comes from the static data-layer member, not from the field instance.
						AssignedUdfList[j].Field = new MxDateTime();
						((MxDateTime)AssignedUdfList[j].Field).NullPossible = ((Valraria.Data.MxDateTime) cmdAssignedUdfList[j].Field).NullPossible;
						((MxDateTime)AssignedUdfList[j].Field).TimeValue = ((Valraria.Data.MxDateTime) cmdAssignedUdfList[j].Field).TimeValue;
						((MxDateTime)AssignedUdfList[j].Field).DateValue = ((Valraria.Data.MxDateTime) cmdAssignedUdfList[j].Field).DateValue;
						((MxDateTime)AssignedUdfList[j].Field).Value = ((Valraria.Data.MxDateTime) cmdAssignedUdfList[j].Field).Value;
						((MxDateTime)AssignedUdfList[j].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						((MxDateTime)AssignedUdfList[j].Field).Key = ((Valraria.Data.MxDateTime) cmdAssignedUdfList[j].Field).Key;
						((MxDateTime)AssignedUdfList[j].Field).OptionListDefined = ((Valraria.Data.MxDateTime) cmdAssignedUdfList[j].Field).OptionListDefined;
						((MxDateTime)AssignedUdfList[j].Field).OptionListExclusive = ((Valraria.Data.MxDateTime) cmdAssignedUdfList[j].Field).OptionListExclusive;
						((MxDateTime)AssignedUdfList[j].Field).Mandatory = ((Valraria.Data.MxDateTime) cmdAssignedUdfList[j].Field).Mandatory;
						((MxDateTime)AssignedUdfList[j].Field).OptionListId = ((Valraria.Data.MxDateTime) cmdAssignedUdfList[j].Field).OptionListId;
						((MxDateTime)AssignedUdfList[j].Field).ResourceId = ((Valraria.Data.MxDateTime) cmdAssignedUdfList[j].Field).ResourceId;
						((MxDateTime)AssignedUdfList[j].Field).Modifiable = ((Valraria.Data.MxDateTime) cmdAssignedUdfList[j].Field).Modifiable;
						((MxDateTime)AssignedUdfList[j].Field).FieldLabel = ((Valraria.Data.MxDateTime) cmdAssignedUdfList[j].Field).FieldLabel;
						((MxDateTime)AssignedUdfList[j].Field).FieldName = ((Valraria.Data.MxDateTime) cmdAssignedUdfList[j].Field).FieldName;
						((MxDateTime)AssignedUdfList[j].Field).Tag = ((Valraria.Data.MxDateTime) cmdAssignedUdfList[j].Field).Tag;
					}
					else if (cmdAssignedUdfList[j].Field.GetType() == typeof(Valraria.Data.MxLong))
					{
						// Long fields mirror the integer branch, with a MaximumValue and
						// MinimumValue range before the value.
						AssignedUdfList[j].Field = new MxLong();
						((MxLong)AssignedUdfList[j].Field).MaximumValue = ((Valraria.Data.MxLong) cmdAssignedUdfList[j].Field).MaximumValue;
						((MxLong)AssignedUdfList[j].Field).MinimumValue = ((Valraria.Data.MxLong) cmdAssignedUdfList[j].Field).MinimumValue;
						((MxLong)AssignedUdfList[j].Field).Value = ((Valraria.Data.MxLong) cmdAssignedUdfList[j].Field).Value;
						((MxLong)AssignedUdfList[j].Field).Key = ((Valraria.Data.MxLong) cmdAssignedUdfList[j].Field).Key;
						((MxLong)AssignedUdfList[j].Field).OptionListDefined = ((Valraria.Data.MxLong) cmdAssignedUdfList[j].Field).OptionListDefined;
						((MxLong)AssignedUdfList[j].Field).OptionListExclusive = ((Valraria.Data.MxLong) cmdAssignedUdfList[j].Field).OptionListExclusive;
						((MxLong)AssignedUdfList[j].Field).Mandatory = ((Valraria.Data.MxLong) cmdAssignedUdfList[j].Field).Mandatory;
						((MxLong)AssignedUdfList[j].Field).OptionListId = ((Valraria.Data.MxLong) cmdAssignedUdfList[j].Field).OptionListId;
						((MxLong)AssignedUdfList[j].Field).ResourceId = ((Valraria.Data.MxLong) cmdAssignedUdfList[j].Field).ResourceId;
						((MxLong)AssignedUdfList[j].Field).Modifiable = ((Valraria.Data.MxLong) cmdAssignedUdfList[j].Field).Modifiable;
						((MxLong)AssignedUdfList[j].Field).FieldLabel = ((Valraria.Data.MxLong) cmdAssignedUdfList[j].Field).FieldLabel;
						((MxLong)AssignedUdfList[j].Field).FieldName = ((Valraria.Data.MxLong) cmdAssignedUdfList[j].Field).FieldName;
						((MxLong)AssignedUdfList[j].Field).Tag = ((Valraria.Data.MxLong) cmdAssignedUdfList[j].Field).Tag;
					}
					else if (cmdAssignedUdfList[j].Field.GetType() == typeof(Valraria.Data.MxTable))
					{
						// A table returns its option list as a new Option array, followed by the
						// shared members; no separate Value is copied for it.
						AssignedUdfList[j].Field = new MxTable();
						((MxTable)AssignedUdfList[j].Field).Items = new Option[((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).Items.Count];
						// Same per-entry Option copy as the definition Items. An empty data-layer
						// table yields a zero-length array.
						for (int k = 0; k < ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).Items.Count; k++)
						{
							((MxTable)AssignedUdfList[j].Field).Items[k] = new Option();
							((MxTable)AssignedUdfList[j].Field).Items[k].Inactive = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).Items[k].Inactive;
							((MxTable)AssignedUdfList[j].Field).Items[k].AlternateSortValue = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).Items[k].AlternateSortValue;
							((MxTable)AssignedUdfList[j].Field).Items[k].FieldValue = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).Items[k].FieldValue;
							((MxTable)AssignedUdfList[j].Field).Items[k].DisplayValue = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).Items[k].DisplayValue;
							((MxTable)AssignedUdfList[j].Field).Items[k].InternalOptionListId = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).Items[k].InternalOptionListId;
							((MxTable)AssignedUdfList[j].Field).Items[k].OptionListId = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).Items[k].OptionListId;
							((MxTable)AssignedUdfList[j].Field).Items[k].Key = ((Valraria.Data.MxTable)  cmdAssignedUdfList[j].Field).Items[k].Key;								
						}					
						((MxTable)AssignedUdfList[j].Field).Key = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).Key;
						((MxTable)AssignedUdfList[j].Field).OptionListDefined = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).OptionListDefined;
						((MxTable)AssignedUdfList[j].Field).OptionListExclusive = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).OptionListExclusive;
						((MxTable)AssignedUdfList[j].Field).Mandatory = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).Mandatory;
						((MxTable)AssignedUdfList[j].Field).OptionListId = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).OptionListId;
						((MxTable)AssignedUdfList[j].Field).ResourceId = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).ResourceId;
						((MxTable)AssignedUdfList[j].Field).Modifiable = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).Modifiable;
						((MxTable)AssignedUdfList[j].Field).FieldLabel = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).FieldLabel;
						((MxTable)AssignedUdfList[j].Field).FieldName = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).FieldName;
						((MxTable)AssignedUdfList[j].Field).Tag = ((Valraria.Data.MxTable) cmdAssignedUdfList[j].Field).Tag;
					}
					else
					{
						// For a Field of any other runtime type, no new wire object is created.
						// The shared members are written onto whatever Field the freshly
						// constructed UdfDefinition already holds, and no type-specific value is
						// returned.
						AssignedUdfList[j].Field.Key = cmdAssignedUdfList[j].Field.Key;
						AssignedUdfList[j].Field.OptionListDefined = cmdAssignedUdfList[j].Field.OptionListDefined;
						AssignedUdfList[j].Field.OptionListExclusive = cmdAssignedUdfList[j].Field.OptionListExclusive;
						AssignedUdfList[j].Field.Mandatory = cmdAssignedUdfList[j].Field.Mandatory;
						AssignedUdfList[j].Field.OptionListId = cmdAssignedUdfList[j].Field.OptionListId;
						AssignedUdfList[j].Field.ResourceId = cmdAssignedUdfList[j].Field.ResourceId;
						AssignedUdfList[j].Field.Modifiable = cmdAssignedUdfList[j].Field.Modifiable;
						AssignedUdfList[j].Field.FieldLabel = cmdAssignedUdfList[j].Field.FieldLabel;
						AssignedUdfList[j].Field.FieldName = cmdAssignedUdfList[j].Field.FieldName;
						AssignedUdfList[j].Field.Tag = cmdAssignedUdfList[j].Field.Tag;
					}
				}
			}			
		}
		catch (Valraria.Data.MxException eMx)
		{
			// Only Valraria.Data.MxException becomes a failure result. The ref parameters are not
			// reset, so a failure during the write-back leaves them holding a mix of sent and
			// returned values.
			retVal = false;
			// A new ErrorMessage carries the exception's detail and message text to the client,
			// replacing the null assigned at the start.
			errMsg = new ErrorMessage();
			errMsg.Detail = eMx.ErrorDetail;
			errMsg.Message = eMx.ErrorMessage;					
		}
		// Single exit point: either true with errMsg null, or false with errMsg filled from the
		// caught MxException.
		return (retVal);
	}
	


}
