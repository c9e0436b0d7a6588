using System;

namespace Valraria.Data
{
    /// <summary>
    /// A user-defined field as an entry sees it: what the field is (from its setup) and, in Field,
    /// its value on the entry. Field is an MxString (alphanumeric), MxDouble (numeric),
    /// MxDateTime (date) or MxTable (table: the chosen items) once the library has filled it.
    /// </summary>
    public partial class UdfDefinition
    {
        // DataType of each kind of field, as the pages number them: 0 table, 1 date, 2 numeric,
        // 3 alphanumeric. TypeId is the field's own number (a system field's fixed one).
        public const int dtTABLE = 0;
        public const int dtDATE = 1;
        public const int dtDOUBLE = 2;
        public const int dtSTRING = 3;
        public const int DATATYPE_ALPHANUMERIC = dtSTRING;
        public const int DATATYPE_NUMERIC = dtDOUBLE;
        public const int DATATYPE_DATE = dtDATE;
        public const int DATATYPE_TABLE = dtTABLE;
        public const int UDF_ALPHANUMERIC = dtSTRING;
        public const int UDF_NUMERIC = dtDOUBLE;
        public const int UDF_DATE = dtDATE;
        public const int UDF_TABLE = dtTABLE;

        /// <summary>
        /// The field with its value. A new definition's Field is a placeholder of no kind, which
        /// takes no value (Modifiable false) until the library gives the definition its field.
        /// </summary>
        public MxField Field = new MxField { Modifiable = false };
        public int CodeId;
        public bool AnnuallyRecurringNoYear = false;
        public bool AnnuallyRecurringWithYear = false;
        public int MaximumCharacters;
        public bool Encrypted;
        public string AlternateSortValue;

        public int UserClass;
        public int UserInt;
        public OptionList Items = new OptionList();
        public int TypeId;
        public int DataType;
        public string Owner;
        public string Key;
        public string Folder;
        public bool SingleSelect;
        public bool Inactive;
        public bool InInactiveFolder;

        public bool Mandatory;
        public bool Modifiable;
        public string FieldName;
        public object Tag;
    }
}
