/*
 * UDF definition holding its MxField, code and type ids, recurrence and encryption options, option
 * Items, owner, key, folder and state flags.
 */
using System;
using System.Xml.Serialization;

[Serializable]
[XmlInclude(typeof(KeyFieldDefinition))]
public class UdfDefinition
{
    /// <summary>
    /// Field starts as a plain MxField; a subclass assigned here still serializes because MxField
    /// lists its subclasses with XmlInclude.
    /// </summary>
    public MxField Field = new MxField();
    public int CodeId;
    public bool AnnuallyRecurringNoYear = false;
    public bool AnnuallyRecurringWithYear = false;
    public int MaximumCharacters;
    public bool Encrypted;
    public string AlternateSortValue;

    public int UserClass;
    public int UserInt;
    public Option[] Items;
    public int TypeId;
    public int DataType;
    public string Owner;
    public string Key;
    public string Folder;
    public bool SingleSelect;
    public bool Inactive;
    public bool InInactiveFolder;

    public bool Mandatory;
    public bool Modifiable;
    public string FieldName;
    public object Tag;
}
