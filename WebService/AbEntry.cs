/*
 * Defines the data an address book entry shares; Company, Contact and Individual extend it with
 * their own name fields. Every member field is either created by its initializer or is a value
 * type, so no member field of a new entry is null. The XmlInclude attributes let XmlSerializer
 * accept any of the three subtypes wherever an AbEntry is declared, and record the runtime type so
 * it can be rebuilt on read.
 */
using System;
using Valraria.Data;

[Serializable]
[System.Xml.Serialization.XmlInclude(typeof(Company))]
[System.Xml.Serialization.XmlInclude(typeof(Contact))]
[System.Xml.Serialization.XmlInclude(typeof(Individual))]
public class AbEntry : MxAbObject
{
    public MxString FullName = new MxString();
    public MxString ClientId = new MxString();
    public MxInteger ContactNumber = new MxInteger();
    public MxString Phone1 = new MxString();
    public MxString Phone2 = new MxString();
    public MxString Phone3 = new MxString();
    public MxString Phone4 = new MxString();
    public MxString Phone1Extension = new MxString();
    public MxString Phone2Extension = new MxString();
    public MxString Phone3Extension = new MxString();
    public MxString Phone4Extension = new MxString();
    public MxString Phone1Description = new MxString();
    public MxString Phone2Description = new MxString();
    public MxString Phone3Description = new MxString();
    public MxString Phone4Description = new MxString();
    public MxString EmailAddress1 = new MxString();
    public MxString EmailAddress1Description = new MxString();
    public MxString EmailAddress2Description = new MxString();
    public MxString EmailAddress3Description = new MxString();
    public MxDateTime LastModifyDate = new MxDateTime();
    public MxDateTime CreationDate = new MxDateTime();
    public MxString Creator = new MxString();
    public MxString ModifiedBy = new MxString();
    public MxString Owner = new MxString();
    public MxString ReadAccess = new MxString();
    public MxString PortalPin = new MxString();
    public MxString AccountManager = new MxString();
    public MxInteger LeadStatus = new MxInteger();
    public MxString Department = new MxString();
    public MxString Division = new MxString();
    /// <summary>
    /// CurrentAddress is a full Address object that inherits its own Key, so it serializes as a
    /// nested element rather than as flat fields on the entry.
    /// </summary>
    public Address CurrentAddress = new Address();

    /// <summary>
    /// A plain bool rather than an Mx-typed field, so it defaults to false.
    /// </summary>
    public bool IsPartnerFieldMandatory;

    /// <summary>
    /// The body is empty because every field is set by its initializer, which runs before it.
    /// XmlSerializer needs this public parameterless constructor to rebuild an entry.
    /// </summary>
    public AbEntry()
    {

    }
}
