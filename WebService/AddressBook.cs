using System;

/// <summary>
/// Address book entry with plain display fields and wrapped name, server, type, path and
/// authentication fields; each wrapper is created with the object, so none starts null.
/// </summary>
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
