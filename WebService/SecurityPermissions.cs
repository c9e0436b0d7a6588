/// <summary>
/// Permission right for one RightCode area with separate Delete, Modify, Insert and Read values,
/// all starting at Default.
/// </summary>
public class SecurityPermissions :Right
{
    public RightValues Delete = RightValues.Default;
    public RightValues Modify = RightValues.Default;
    public RightValues Insert = RightValues.Default;
    public RightValues Read = RightValues.Default;
    public RightCodePermissions RightCode = RightCodePermissions.AddressBook;

}
