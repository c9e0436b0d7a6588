using System;

namespace Valraria.Data
{
    public class UdfDefinition
    {
        public MxField Field = new MxField();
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
