namespace Valraria.Data
{
    public class FavoriteList : MxAbObject
    {
        public MxString Owner = new MxString();
        public MxString ReadAccess = new MxString();
        public MxString Name = new MxString();
        public string DisplayName;
        public MxString Creator = new MxString();
        public MxDateTime CreationDate = new MxDateTime();

        public FavoriteList()
        {
            Owner.MustBeUserKey = true;
            ReadAccess.MustBeUserOrGroupKey = true;
            Name.Mandatory = true;
            Creator.Modifiable = false;
            CreationDate.Modifiable = false;
        }

        /// <summary>
        /// A new list of the type that the key of a stored one names; there is one type of
        /// favourite list, so any key (or none) gives a plain one.
        /// </summary>
        public FavoriteList(string sKeyToSpecifyType) : this()
        {
        }
    }
}
