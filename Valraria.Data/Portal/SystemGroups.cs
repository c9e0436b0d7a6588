using System.Collections.Generic;
using System.Linq;

// The system groups: the groups of the program that pages find by their internal group id.
namespace Valraria.Data
{
    public partial class AddressBookMaster
    {
        /// <summary>The internal group id, Id and name of each system group.</summary>
        private static readonly string[][] SystemGroups =
        {
            new[] { ".KEYIND00", "KEYIND", "Key Indicators" },
            new[] { ".EMPADM00", "EMPADM", "Employee Portal Administrators" },
            new[] { ".C_ADM.00", "C_ADM", "Customer Portal Administrators" },
            new[] { ".P_ADM.00", "P_ADM", "Partner Portal Administrators" },
            new[] { ".C_CFG.00", "C_CFG", "Customer Portal Configurators" },
            new[] { ".P_CFG.00", "P_CFG", "Partner Portal Configurators" },
        };

        /// <summary>
        /// Stores, without members, each system group that no group of the address book stands for
        /// (none has its internal group id). Users join them as they join any group.
        /// </summary>
        private static void StoreSystemGroups(MxStore store)
        {
            List<Group> groups = store.ReadAll<Group>();
            foreach (string[] system in SystemGroups)
            {
                if (groups.Any(g => g.InternalGroupId.Value == system[0]))
                    continue;
                Group group = new Group();
                group.InternalGroupId.Value = system[0];
                group.Id.Value = system[1];
                group.Name.Value = system[2];
                store.Insert(group);
            }
        }
    }
}
