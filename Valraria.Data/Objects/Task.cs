using System;

namespace Valraria.Data
{
    public partial class Task:MxAbObject
    {
        public MxInteger RecordId=new MxInteger();
        public MxString Owner=new MxString();
        public MxDateTime DateTime=new MxDateTime();
        public MxString ScheduledTime=new MxString();
        public bool IsModifiable=false;
        public bool IsTemplated=false;

        public MxInteger DateOffset=new MxInteger();
        public MxInteger DateOffsetUnit=new MxInteger();
        public MxDateTime LeadDateTime = new MxDateTime();
        public MxDateTime SnoozeEndDateTime = new MxDateTime();

        public MxInteger LeadMinutes=new MxInteger();
        public MxString Priority=new MxString();
        public MxInteger Completed = new MxInteger();
        public MxInteger Alarm = new MxInteger();
        public MxInteger IconType = new MxInteger();
        public MxString Text = new MxString();
        public MxDateTime CreationDate = new MxDateTime();
        public MxString Creator = new MxString();
        public MxString Parent = new MxString();
        public MxString ParentKey = new MxString();
        public MxString ParentContactKey = new MxString();
        public MxInteger PersonalActivity = new MxInteger();
        public bool    IsScheduledActionPlanTask = false;

        public Task()
        {
            // The library numbers a task and stamps who made it and when.
            RecordId.Modifiable = false;
            Creator.Modifiable = false;
            Text.MaximumCharacters = 255;
            CreationDate.Modifiable = false;
            Owner.MustBeUserOrGroupKey = true;
        }

        /// <summary>
        /// A new task of the record parentKey (an entry, case or opportunity) and, for a company's
        /// task about one of its contacts, that contact (secondaryKey).
        /// </summary>
        public Task(string parentKey, string secondaryKey) : this()
        {
            ParentKey.Value = parentKey;
            ParentContactKey.Value = secondaryKey;
        }
    }
}
