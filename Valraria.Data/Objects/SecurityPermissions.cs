namespace Valraria.Data
{
    public class SecurityPermissions :Right
    {
        public RightValues Delete = RightValues.Default;
        public RightValues Modify = RightValues.Default;
        public RightValues Insert = RightValues.Default;
        public RightValues Read = RightValues.Default;
        public RightCodePermissions RightCode = RightCodePermissions.AddressBook;
    }
}
