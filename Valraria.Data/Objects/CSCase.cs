using System;

namespace Valraria.Data
{
    public partial class CSCase : MxAbObject
    {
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
        public MxString CaseAge = new MxString();
        public MxInteger CaseAgeMinutes = new MxInteger();
        public MxString ElapsedTime = new MxString();
        public MxInteger ElapsedMinutes = new MxInteger();
        public MxString PriorityName = new MxString();
        public MxString SeverityName = new MxString();
        public MxString StatusName = new MxString();

        public CSCase()
        {
            // The library numbers a case, stamps who made and changed it and when, and fills in
            // what it takes from the contact, the status and the dates.
            RecordId.Modifiable = false;
            CaseNumber.Modifiable = false;
            CaseId.Modifiable = false;
            CaseId.Value = "";   // none until stored, as the case dialog tells a new case by
            Creator.Modifiable = false;
            ModifiedBy.Modifiable = false;
            CreationDate.Modifiable = false;
            LastModifyDate.Modifiable = false;
            ClientId.Modifiable = false;
            ClientNumber.Modifiable = false;
            ContactName.Modifiable = false;
            ParentName.Modifiable = false;
            StatusName.Modifiable = false;
            CaseAge.Modifiable = false;
            CaseAgeMinutes.Modifiable = false;
            ContactKey.Mandatory = true;
            Status.OptionListId = OptionAccess.CaseStatusList;
            FeeType.OptionListId = OptionAccess.CaseBillingTypeList;
            Origin.OptionListId = OptionAccess.CaseOriginList;
            Queue.OptionListId = OptionAccess.CaseQueueList;
            Reason.OptionListId = OptionAccess.CaseReasonList;
            Type.OptionListId = OptionAccess.CaseTypeList;
            Product.OptionListId = OptionAccess.CaseProductList;
            Category.OptionListId = OptionAccess.CaseCategoryList;
            Priority.OptionListId = OptionAccess.CasePriorityList;
            Severity.OptionListId = OptionAccess.CaseSeverityList;
            CaseOwner.MustBeUserKey = true;
            AssignedTo.MustBeUserKey = true;
            ResolvedBy.MustBeUserKey = true;
            SetTextLengths();
        }
    }
}
