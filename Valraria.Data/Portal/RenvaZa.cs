using System;

namespace Valraria.Data
{
    // What RenvaZa's shared code (RenvaZa/) reads of the library.

    /// <summary>
    /// The list of users that RenvaZa's user grouping (RenvaZa.UserGrouping.UserGroups) walks.
    /// </summary>
    [Serializable] public class UserList : MxList<User> { }

    public partial class MxList<T>
    {
        /// <summary>
        /// Removes the item at index.
        /// </summary>
        public void Remove(int index)
        {
            RemoveAt(index);
        }
    }

    public partial class GroupAccess
    {
        /// <summary>
        /// Every group of the address book.
        /// </summary>
        public GroupList ReadList()
        {
            return ReadList("", 0);
        }
    }

    public partial class OpportunityStep
    {
        /// <summary>
        /// The step's place in its strategy.
        /// </summary>
        public MxInteger Order = new MxInteger();
        public MxDateTime StartDate = new MxDateTime();
    }

    /// <summary>
    /// A role of an opportunity strategy, weighted among the strategy's roles.
    /// </summary>
    public partial class OpportunityRole : MxAbObject
    {
        public MxInteger Weight = new MxInteger();
    }

    /// <summary>
    /// An activity of a step of an opportunity strategy (its child).
    /// </summary>
    public partial class OpportunityActivity : MxAbObject
    {
        /// <summary>
        /// The activity's place in its step.
        /// </summary>
        public MxInteger Order = new MxInteger();
    }
}
