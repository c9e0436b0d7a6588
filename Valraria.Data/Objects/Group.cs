namespace Valraria.Data
{
    public class Group : MxAbObject
    {
        public MxString InternalGroupId = new MxString();
        public MxString Name = new MxString();
        public MxString Id = new MxString();

        public Group()
        {
            // The internal id is the library's: GroupAccess.Insert gives it.
            InternalGroupId.Modifiable = false;
            Name.Mandatory = true;
        }

        /// <summary>
        /// Makes this object stand for the stored group of that key.
        /// </summary>
        public void ResetKey(string key)
        {
            Key = key;
        }
    }
}
