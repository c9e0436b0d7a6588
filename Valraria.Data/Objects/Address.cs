namespace Valraria.Data
{
    public class Address : MxAbObject
    {
        public MxString Description = new MxString();
        public MxString AddressLine1 = new MxString();
        public MxString AddressLine2 = new MxString();
        public MxString City = new MxString();
        public MxString StateProvince = new MxString();
        public MxString ZipCode = new MxString();
        public MxString Country = new MxString();
        /// <summary>
        /// The entry the address belongs to; not one of its values.
        /// </summary>
        internal string ParentKey;

        public Address()
        {
        }

        /// <summary>
        /// A new address of the entry sParentKey.
        /// </summary>
        public Address(string sParentKey)
        {
            ParentKey = sParentKey;
        }
    }
}
