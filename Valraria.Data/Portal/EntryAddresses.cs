using System.Collections.Generic;
using System.Globalization;
using System.Linq;

// An address-book entry's e-mail addresses (58850, 58852, 58853) and web site (58851): pages find them by TypeId among
// the entry's fields and their values (ReadUdfDefinitionAndUdfList) and write them as fields (Insert, Update); they are
// the entry's own EmailAddress1, EmailAddress2, EmailAddress3 and WebSite.
namespace Valraria.Data
{
    public partial class AbEntry
    {
        public MxString EmailAddress2 = new MxString();
        public MxString EmailAddress3 = new MxString();
        public MxString WebSite = new MxString();
    }

    public partial class UdfAccess
    {
        private static readonly Dictionary<int, string> EntryAddressFields = new Dictionary<int, string>
        {
            { (int)MxUDF.MXUDF_EMAIL1, "EmailAddress1" }, { (int)MxUDF.MXUDF_WEBSITE, "WebSite" },
            { (int)MxUDF.MXUDF_EMAIL2, "EmailAddress2" }, { (int)MxUDF.MXUDF_EMAIL3, "EmailAddress3" },
        };

        /// <summary>The key of an entry's address field: data machine 0 and its TypeId, which no stored setup's key has.</summary>
        private static string EntryAddressKey(int typeId)
        {
            return "0-" + typeId.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adds an entry's address fields to its definitions: those it has a value of, or all of them with bEvenEmpty.
        /// </summary>
        private static void AddEntryAddresses(MxAbObject record, UdfDefinitionList list, bool bEvenEmpty)
        {
            if (!(record is AbEntry))
                return;
            foreach (KeyValuePair<int, string> address in EntryAddressFields)
            {
                MxString own = (MxString)record.Fields().Single(f => f.Key == address.Value).Value;
                if (!bEvenEmpty && string.IsNullOrEmpty(own.Value))
                    continue;
                UdfDefinition definition = new UdfDefinition { Key = EntryAddressKey(address.Key), CodeId = address.Key, TypeId = address.Key,
                    DataType = UdfDefinition.dtSTRING, FieldName = own.FieldLabel, Modifiable = true, Folder = "" };
                definition.Field = new MxString { Key = definition.Key, Value = own.Value, FieldName = own.FieldLabel, FieldLabel = own.FieldLabel };
                list.Add(definition);
            }
        }

        /// <summary>
        /// Writes the value of an entry's address field on the entry; false for any other field.
        /// </summary>
        private bool WriteEntryAddress(MxField field, string parentKey)
        {
            int typeId = field == null ? 0 : EntryAddressFields.Keys.FirstOrDefault(t => EntryAddressKey(t) == field.Key);
            if (typeId == 0)
                return false;
            AbEntry entry = ReadRecord(parentKey) as AbEntry;
            if (entry == null)
                throw new MxException("The user-defined field is not a field of this record.", "'" + field.Key + "' is a field of address-book entries.");
            entry.SetValue(EntryAddressFields[typeId], field.StoredValue);
            UpdateObject(entry);
            return true;
        }
    }
}
