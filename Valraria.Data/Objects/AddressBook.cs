using System;

namespace Valraria.Data
{
    /// <summary>
    /// Address books are bound to lists by their field names (DataTextField "DisplayName", DataValueField "Key").
    /// </summary>
    [System.ComponentModel.TypeDescriptionProvider(typeof(FieldsDescriptionProvider))]
    public class AddressBook : MxAbObject
    {
        public string DisplayName;
        public bool RequiresWindowsAuthentication = false;
        public MxString Name = new MxString();
        public MxString Server = new MxString();
        public MxString Type = new MxString();
        public MxString Path = new MxString();
        public MxString AlternateDisplayName = new MxString();
        public MxBoolean WindowsAuthentication = new MxBoolean();
    }
}
