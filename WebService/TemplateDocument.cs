/*
 * Repeats Document's fields except Type, and adds TemplateType, TemplateText and a plain Text
 * string that stays null until set. It declares no Serializable or XmlInclude attributes and
 * relies on the entry in MxAbObject for XML type registration.
 */
using System;
public class TemplateDocument : MxAbObject
{
    #region Fields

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
    #endregion
    #region Constructors

    public TemplateDocument()
       

    {

    }

    #endregion
}
