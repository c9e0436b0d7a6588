using Valraria.Data;

namespace Valraria.Employee.Dialogs.AdvSearch
{
    /// <summary>
    /// The kinds of field (MaxField.Type) the list of fields shows with their own image: a basic field,
    /// and a basic field with an option list.
    /// </summary>
    public static class MaxFieldType
    {
        public const int String = 0;
        public const int Table = 2;
    }

    /// <summary>The data types (UdfDefinition.DataType) of user-defined fields that have their own image.</summary>
    public static class UdfDataType
    {
        public const int Numeric = UdfDefinition.dtDOUBLE;
        public const int Date = UdfDefinition.dtDATE;
        public const int Table = UdfDefinition.dtTABLE;
    }
}
