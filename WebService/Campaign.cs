/*
 * Holds a campaign record: its dates, budget and forecast figures, status and type codes with
 * their display names, and template details. All of these are Mx fields created on construction.
 */
using System;
using Valraria.Data;

public class Campaign : MxAbObject
{
    public MxString CampaignId = new MxString();
    public MxString Name = new MxString();
    public MxString Description = new MxString();
    public MxInteger Status = new MxInteger();
    public MxDateTime StartDate = new MxDateTime();
    public MxDateTime CompletionDate = new MxDateTime();
    public MxDateTime CreationDate = new MxDateTime();
    public MxDateTime LastModifyDate = new MxDateTime();
    public MxString TemplateName = new MxString();
    public MxString Creator = new MxString();
    public MxString Owner = new MxString();
    public MxDouble Budget = new MxDouble();
    public MxDouble ForecastRevenue = new MxDouble();
    /// <summary>
    /// Type and Status are integer codes, while TypeName and StatusName carry their text separately
    /// and are not derived from them.
    /// </summary>
    public MxInteger Type = new MxInteger();
    public MxString TypeName = new MxString();
    public MxString StatusName = new MxString();
    public MxString TemplateDuration = new MxString();
    public MxString TemplateDescription = new MxString();
    public MxString ModifiedBy = new MxString();
    /// <summary>
    /// LastUpdateDate is a separate field from LastModifyDate, and no rule links the two here.
    /// </summary>
    public MxDateTime LastUpdateDate = new MxDateTime();

    public Campaign()
    {

    }
}
