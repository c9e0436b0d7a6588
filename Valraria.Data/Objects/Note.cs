using System;

namespace Valraria.Data
{
    public partial class Note : MxAbObject
    {
        public MxInteger RecordId = new MxInteger();
        public MxString Owner = new MxString();
        public MxString ReadAccess = new MxString();
        public MxInteger Type = new MxInteger();
        public MxString TypeName = new MxString();
        public MxDateTime DateTime = new MxDateTime();
        public MxString Creator = new MxString();
        public MxString Category = new MxString();
        public MxString Text = new MxString();

        /// <summary>
        /// The entry, case, opportunity or campaign the note is to be inserted under.
        /// </summary>
        private string parentKey;

        public Note()
        {
            // The library numbers a note and names its creator.
            RecordId.Modifiable = false;
            Creator.Modifiable = false;
            Owner.MustBeUserOrGroupKey = true;
            ReadAccess.MustBeUserOrGroupKey = true;
            Category.OptionListId = OptionAccess.NoteCategoryList;
            Type.OptionListId = OptionAccess.NoteTypeList;
            Text.MaximumCharacters = 32000;
        }

        /// <summary>
        /// A new note of the object parentKey.
        /// </summary>
        public Note(string parentKey) : this()
        {
            this.parentKey = parentKey;
        }

        /// <summary>
        /// A new note of the object parentKey that starts with the values of a default note.
        /// </summary>
        public Note(string parentKey, Note defaultNote) : this(parentKey)
        {
            if (defaultNote == null)
                return;
            SetValues(defaultNote.GetValues());
            RecordId.Value = 0;
            Creator.Value = null;
        }

        internal string ParentKey
        {
            get { return parentKey; }
        }
    }
}
