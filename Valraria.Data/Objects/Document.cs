using System;

namespace Valraria.Data
{
    public class Document : MxAbObject
    {
        /// <summary>
        /// Type of a document that holds a saved e-mail message.
        /// </summary>
        public const int TypeEmail = 3;

        public MxInteger RecordId = new MxInteger();
        public MxString Owner = new MxString();
        public MxString Description = new MxString();
        public MxDateTime DateTime = new MxDateTime();
        public MxString Creator = new MxString();
        public MxInteger IsANote = new MxInteger();
        public MxString NoteText = new MxString();
        public MxString LongDescription = new MxString();
        public MxInteger DocumentBytes = new MxInteger();
        public MxString Category = new MxString();
        public MxInteger Type = new MxInteger();
        /// <summary>
        /// The name of the file the content came from; searched as "Name".
        /// </summary>
        public MxString FileName = new MxString();
        public MxDateTime CreationDate = new MxDateTime();
        public MxDateTime LastModifyDate = new MxDateTime();

        /// <summary>
        /// The entry or folder a new document is inserted under; not stored with the document.
        /// </summary>
        internal string ParentKey;

        public Document()
        {
            RecordId.Modifiable = false;
            DocumentBytes.Modifiable = false;
            FileName.Modifiable = false;
            Creator.Modifiable = false;
            FileName.FieldName = "Name";
            Description.MaximumCharacters = 255;
            LongDescription.MaximumCharacters = 2000;
            Category.MaximumCharacters = 64;
            Category.OptionListId = OptionAccess.DocumentCategoryList;
        }

        /// <summary>
        /// A new document of the entry or folder parentKey: public ("" owner), with no category.
        /// </summary>
        public Document(string parentKey) : this()
        {
            ParentKey = parentKey;
            Owner.Value = Category.Value = "";
        }
    }
}
