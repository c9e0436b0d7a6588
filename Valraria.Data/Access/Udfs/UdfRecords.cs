using System;

namespace Valraria.Data
{
    // The lists of this area's objects that its Read…List methods return.

    [Serializable] public class ConfigSettingList : MxList<ConfigSetting> { }
    [Serializable] public class CurrencyList : MxList<Currency> { }
    [Serializable] public class CustomChildList : MxList<CustomChild> { }
    [Serializable] public class CustomIndependentList : MxList<CustomIndependent> { }
    [Serializable] public class CustomizationList : MxList<Customization> { }
    [Serializable] public class CustomizationStringList : MxList<CustomizationString> { }
    [Serializable] public class KeyFieldDefinitionListList : MxList<KeyFieldDefinitionList> { }
    [Serializable] public class MxFieldList : MxList<MxField> { }

    /// <summary>
    /// The value of an alphanumeric, numeric or date user-defined field on one record: a child of
    /// the record. (A table field's chosen items are links from the record to the items.)
    /// </summary>
    internal sealed class UdfValue : MxAbObject
    {
        public MxString SetupKey = new MxString();
        public MxString Value = new MxString();

        public UdfValue()
        {
        }
    }

    /// <summary>
    /// The description of a UDF setup, a table item or a key-field list: a child of it.
    /// </summary>
    internal sealed class UdfDescription : MxAbObject
    {
        public MxString Text = new MxString();

        public UdfDescription()
        {
        }
    }

    /// <summary>
    /// One field of a key-field list, in its place: a child of the list.
    /// </summary>
    internal sealed class KeyFieldEntry : MxAbObject
    {
        public MxString SetupKey = new MxString();
        public MxInteger Position = new MxInteger();

        public KeyFieldEntry()
        {
        }
    }
}
