using System;

namespace Valraria.Data
{
    public partial class TemplateDocument : MxAbObject
    {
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
        public MxString TemplateType = new MxString();
        public MxString TemplateText = new MxString();
        public string Text;

        public TemplateDocument()

        {
            RecordId.Modifiable = false;
            DocumentBytes.Modifiable = false;
            Description.MaximumCharacters = 255;
        }
    }
}
