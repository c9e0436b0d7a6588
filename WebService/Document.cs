/*
 * Holds a document record with owner, description, timestamp, category and type, all created on
 * construction. IsANote is an integer flag kept beside NoteText. DocumentBytes is an integer, so
 * no byte data is held here.
 */
using System;
using Valraria.Data;

public class Document : MxAbObject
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
    public MxInteger Type = new MxInteger();

    #region Constructors

    public Document()
	{

    }

    #endregion
}
