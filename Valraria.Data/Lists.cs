using System;

namespace Valraria.Data
{
    // The lists of library objects that the Read…List methods return and objects hold.

    [Serializable] public class AddressBookList : MxList<AddressBook> { }
    [Serializable] public partial class AppMemberList : MxList<AppMember> { }
    [Serializable] public class AppointmentList : MxList<Appointment> { }
    [Serializable] public class GroupList : MxList<Group> { }
    [Serializable] public class OpportunityStandingList : MxList<OpportunityStanding> { }
    [Serializable] public class OptionList : MxList<Option> { }
    [Serializable] public class TaskList : MxList<Task> { }
    [Serializable] public class UdfDefinitionList : MxList<UdfDefinition> { }
    [Serializable] public class UdfSetupList : MxList<UdfSetup> { }
    [Serializable] public class UdfSetupTableItemList : MxList<UdfSetupTableItem> { }
}
