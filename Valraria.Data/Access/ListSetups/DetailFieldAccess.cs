using System;
using System.Globalization;
using System.Linq;

namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        public DetailFieldAccess CreateDetailFieldAccess(string loginString)
        {
            return new DetailFieldAccess(Session(loginString));
        }
    }

    /// <summary>
    /// Detail fields: a UdfAccess (callers use one as the other) for an entry's details, with
    /// the values of fields set by number and text as GetFieldValue gives them.
    /// </summary>
    public partial class DetailFieldAccess : UdfAccess
    {
        internal DetailFieldAccess(MxSession session) : base(session)
        {
        }

        /// <summary>
        /// Sets the value of the field numbered iFieldId (its CodeId) on a record from text, the
        /// form GetFieldValue gives: a table field's items by name, separated by sSeparator (", "
        /// when none is given); a numeric field's number in invariant form; a date as yyyy-MM-dd.
        /// Empty text removes the value. The rules of Update (rights, inactive and mandatory
        /// fields, lengths, single-selection tables) apply.
        /// </summary>
        public void SetFieldValue(int iFieldId, string sParentKey, string value, string sSeparator)
        {
            UdfDefinition definition = ReadUdfDefinitionList(sParentKey).FirstOrDefault(d => d.CodeId == iFieldId);
            if (definition == null)
                throw new MxException("The user-defined field was not found.", "No field numbered " + iFieldId.ToString(CultureInfo.InvariantCulture) + " is a field of this kind of record.");
            string text = (value ?? "").Trim();
            MxField field;
            switch (definition.DataType)
            {
                case UdfDefinition.dtTABLE:
                    MxTable table = new MxTable();
                    string separator = string.IsNullOrEmpty(sSeparator) ? ", " : sSeparator;
                    foreach (string name in text.Split(new[] { separator }, StringSplitOptions.None).Select(n => n.Trim()).Where(n => n.Length > 0))
                    {
                        Option option = new Option();
                        option.DisplayValue = name;
                        table.Items.Add(option);
                    }
                    field = table;
                    break;
                case UdfDefinition.dtDOUBLE:
                    MxDouble number = new MxDouble();
                    if (text.Length == 0)
                    {
                        // A number can't be empty: no text removes the value.
                        number.Key = definition.Key;
                        Delete(number, sParentKey);
                        return;
                    }
                    if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number.Value))
                        throw new MxException("The value of '" + definition.FieldName + "' is not a number.", "'" + text + "' is not a number.");
                    field = number;
                    break;
                case UdfDefinition.dtDATE:
                    MxDateTime date = new MxDateTime();
                    date.Value = text.Length == 0 ? null : text;
                    field = date;
                    break;
                default:
                    field = new MxString { Value = value ?? "" };
                    break;
            }
            field.Key = definition.Key;
            Update(field, sParentKey);
        }
    }
}
