namespace Valraria.Data
{
    public class FavoriteList : MxAbObject
    {
        public MxString Owner = new MxString();
        public MxString ReadAccess = new MxString();
        public MxString Name = new MxString();
        public string DisplayName;
        public string RecordKind; // the kind of record it is kept for; none: every kind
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
        /// A new list for the kind of record that a new record's key tells (new AbEntry().Key,
        /// new CSCase().Key, …); with any other key (or none), for every kind. It has no owner and
        /// no read access ("") until they are set.
        /// </summary>
        public FavoriteList(string sKeyToSpecifyType) : this()
        {
            Owner.Value = ReadAccess.Value = "";
            System.Type kind = MxKey.NewKindOf(sKeyToSpecifyType);
            RecordKind = kind == null ? null : kind.Name;
        }
    }
}
