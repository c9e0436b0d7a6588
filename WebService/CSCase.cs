/*
 * Holds a case record with identity, client link, ownership, billing, classification and timing
 * fields. Classification values come in pairs, an integer code such as Type or Queue and a
 * matching Name string, and ages appear both as text and as minutes; nothing here keeps either
 * form of a pair in step with the other. DataMachineName and ParentKey are plain strings and stay
 * null until set. XmlInclude lets a DefaultCSCaseEntry travel wherever a CSCase is declared.
 */
using System;
using Valraria.Data;

[Serializable]
[System.Xml.Serialization.XmlInclude(typeof(DefaultCSCaseEntry))]
public class CSCase : MxAbObject
{
    /// <summary>
    /// These are plain strings rather than Mx fields, so they default to null instead of to a
    /// constructed object.
    /// </summary>
    public string DataMachineName;
    public string ParentKey;
    public MxString CaseNumber = new MxString();
    public MxInteger RecordId = new MxInteger();
    public MxString CaseId = new MxString();
    public MxString ClientId = new MxString();
    public MxInteger ClientNumber = new MxInteger();
    public MxString ContactKey = new MxString();
    public MxInteger Status = new MxInteger();
    public MxString Description = new MxString();
    /// <summary>
    /// Fee, BillingRate and BillableTime are the only double-valued fields, and no total is
    /// computed from them here.
    /// </summary>
    public MxDouble Fee = new MxDouble();
    public MxString CaseOwner = new MxString();
    public MxString Creator = new MxString();
    public MxString ModifiedBy = new MxString();
    public MxString AssignedTo = new MxString();
    public MxString ResolvedBy = new MxString();
    public MxDateTime DeadlineDate = new MxDateTime();
    public MxDateTime CreationDate = new MxDateTime();
    public MxDateTime LastModifyDate = new MxDateTime();
    public MxDateTime ResolvedDate = new MxDateTime();
    public MxString SolutionId = new MxString();
    public MxInteger SolutionNumber = new MxInteger();
    public MxString Subject = new MxString();
    public MxString ArticleNumber = new MxString();
    public MxInteger NotifyFlag = new MxInteger();
    public MxDouble BillingRate = new MxDouble();
    public MxDouble BillableTime = new MxDouble();
    public MxInteger Priority = new MxInteger();
    public MxInteger Severity = new MxInteger();
    public MxInteger Type = new MxInteger();
    public MxInteger Reason = new MxInteger();
    public MxInteger Origin = new MxInteger();
    public MxInteger Queue = new MxInteger();
    public MxInteger Category = new MxInteger();
    public MxInteger Product = new MxInteger();
    public MxInteger FeeType = new MxInteger();
    public MxString TypeName = new MxString();
    public MxString ReasonName = new MxString();
    public MxString OriginName = new MxString();
    public MxString QueueName = new MxString();
    public MxString ProductName = new MxString();
    public MxString CategoryName = new MxString();
    public MxString FeeTypeName = new MxString();
    public MxString ParentName = new MxString();
    public MxString ContactName = new MxString();
    public MxString SolutionName = new MxString();
    /// <summary>
    /// CaseAge and ElapsedTime are text forms kept beside CaseAgeMinutes and ElapsedMinutes; the
    /// class derives neither form from the other.
    /// </summary>
    public MxString CaseAge = new MxString();
    public MxInteger CaseAgeMinutes = new MxInteger();
    public MxString ElapsedTime = new MxString();
    public MxInteger ElapsedMinutes = new MxInteger();
    public MxString PriorityName = new MxString();
    public MxString SeverityName = new MxString();
    public MxString StatusName = new MxString();

    #region Constructors

    public CSCase()
    {

    }

    #endregion
}
