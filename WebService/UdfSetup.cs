/*
 * Base UDF setup with name, sort value, audit and access fields, mandatory and inactive flags and
 * a parent folder, plus flags saying which record kinds and entry kinds it applies to, and whether
 * it is deletable.
 */
using System;
using System.Xml.Serialization;

/// <summary>
/// XmlInclude names the five subclasses so XmlSerializer can handle them where a UdfSetup is
/// expected, as in MobileSyncSetting's UDF arrays.
/// </summary>
[Serializable]
[XmlInclude(typeof(UdfSetupNumeric))]
[XmlInclude(typeof(UdfSetupTable))]
[XmlInclude(typeof(UdfSetupAlphanumeric))]
[XmlInclude(typeof(UdfSetupFolder))]
[XmlInclude(typeof(UdfSetupDate))]
public class UdfSetup : MxAbObject
{
    public MxString Name = new MxString();
    public MxString AlternateSortValue = new MxString();
    public MxDateTime CreationDate = new MxDateTime();
    public MxString Creator = new MxString();
    public MxString RequestedBy = new MxString();
    public MxString Owner = new MxString();
    public MxString ReadAccess = new MxString();
    public MxBoolean Mandatory = new MxBoolean();

    public MxBoolean Inactive = new MxBoolean();
    public MxString	ParentFolder = new MxString();

    /// <summary>
    /// These plain bools sit beside the Company, Individual and Contact wrappers below; nothing in
    /// this class keeps the two sets in step.
    /// </summary>
    public bool ToContact = false;
    public bool ToIndividual = false;
    public bool ToCompany = false;
    
    public bool ForResult = false;
    public bool ForUser = false;
    public bool ForCampaign = false;
    public bool ForCSCase = false;
    public bool ForOpportunity = false;
    public bool ForAbEntry = false;
    public bool Deletable = false;
    public MxBoolean Company = new MxBoolean();
    public MxBoolean Individual = new MxBoolean();
    public MxBoolean Contact = new MxBoolean();
}
