// What the Employee portal's advanced search dialogs call of the shared web classes that the rest of
// Valraria.Web doesn't have.
namespace Valraria.Web
{
    public partial class MaxData
    {
        /// <summary>The page's data (address book master, login string, user) for a helper that reads data for it.</summary>
        public MaxDataContainer Container
        {
            get { return new MaxDataContainer(this, Master, LoginString, CurrentUser); }
        }
    }
}
