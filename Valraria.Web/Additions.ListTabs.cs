// What the Employee portal's activities, opportunities and documents tabs call of the shared web classes
// that the rest of Valraria.Web doesn't have.
namespace Valraria.Web.UI
{
    public partial class MaxGridTemplateList
    {
        /// <summary>The rows a grid page shows unless set otherwise (MaxGridBase's page size).</summary>
        public const int DEFAULT_PAGE_SIZE = 20;
    }
}
