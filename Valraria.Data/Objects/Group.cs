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
    }
}
