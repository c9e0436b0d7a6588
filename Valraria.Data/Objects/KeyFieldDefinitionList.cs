namespace Valraria.Data
{
    /// <summary>
    /// A key field list: a named set of detail fields to fill in, per entry type (the fields
    /// assigned by DetailFieldAccess.ModifyKeyFieldDefinitionList).
    /// </summary>
    public partial class KeyFieldDefinitionList : MxAbObject
    {
        public MxString Owner = new MxString();
        public MxString Name = new MxString();
        public string DisplayName;
        public MxString Creator= new MxString();
        public MxString RequestedBy = new MxString();
        public MxDateTime CreationDate = new MxDateTime();
        public MxDateTime LastModifiedDate = new MxDateTime();
        public MxString LastModifiedBy = new MxString();

        /// <summary>
        /// The kind of entry (a UdfSetupFor value) whose fields the list holds.
        /// </summary>
        public int EntryType;

        public KeyFieldDefinitionList()
        {
            Owner.MustBeUserKey = true;
            RequestedBy.MustBeUserKey = true;
            Name.Mandatory = true;
            Creator.Modifiable = false;
            CreationDate.Modifiable = false;
            LastModifiedDate.Modifiable = false;
            LastModifiedBy.Modifiable = false;
        }
    }
}
