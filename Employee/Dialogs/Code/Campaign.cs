using Valraria.Data;

namespace Valraria.Employee
{
    /// <summary>The kinds of record a folder of user-defined fields belongs to (the folder's Tag in the global edit tabs' field tree).</summary>
    public enum UdfBaseType
    {
        Unknown,
        Company,
        Contact,
        Individual,
        CSCase,
        Oppt
    }
}

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    /// <summary>The data type of a table field (UdfDefinition.DataType), by the name the case global edit uses.</summary>
    public static class UdfDataType
    {
        public const int TABLE = UdfDefinition.dtTABLE;
    }

    /// <summary>
    /// An opportunity's status as the library numbers it (Opportunity.Status, RealStatus) and as the
    /// dialog's scripts number it (native), and the conversion between the two. NeverLoaded is the
    /// value of a global edit that leaves the status as it is.
    /// </summary>
    public static class OppStatus
    {
        public enum NativeStatus
        {
            New = 0,
            Won,
            Abandoned,
            InProgress,
            LostTo,
            Suspended,
            Update
        }

        public enum RealStatus
        {
            NeverLoaded = -1,
            New = 0,
            Update,
            Working,
            Won,
            Lost,
            Abandoned,
            Suspended
        }

        // Indexed by a RealStatus value, holding its NativeStatus value; and the inverse.
        private static readonly int[] myStatus = { (int)NativeStatus.New, (int)NativeStatus.Update, (int)NativeStatus.InProgress, (int)NativeStatus.Won, (int)NativeStatus.LostTo, (int)NativeStatus.Abandoned, (int)NativeStatus.Suspended };
        private static readonly int[] realStatus = { (int)RealStatus.New, (int)RealStatus.Won, (int)RealStatus.Abandoned, (int)RealStatus.Working, (int)RealStatus.Lost, (int)RealStatus.Suspended, (int)RealStatus.Update };

        public static int RealToNative(int status)
        {
            return myStatus[status];
        }

        public static int NativeToReal(int nativeStatus)
        {
            return realStatus[nativeStatus];
        }
    }
}
