using System;

namespace Valraria.Data
{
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
        public MxInteger Type = new MxInteger();
        public MxString TypeName = new MxString();
        public MxString StatusName = new MxString();
        public MxString TemplateDuration = new MxString();
        public MxString TemplateDescription = new MxString();
        public MxString ModifiedBy = new MxString();
        public MxDateTime LastUpdateDate = new MxDateTime();

        public Campaign()
        {
            Creator.Modifiable = false;
            CreationDate.Modifiable = false;
            ModifiedBy.Modifiable = false;
            LastModifyDate.Modifiable = false;
        }
    }
}
