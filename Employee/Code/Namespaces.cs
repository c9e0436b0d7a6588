// Namespaces that Employee pages import and take nothing from (Content/MyWorkDay/mwdTasks.aspx.cs imports
// Valraria.Employee.Controls).
namespace Valraria.Employee.Controls
{
}

// MaxTaskFields.cs imports these two; Question.cs imports Valraria.Web.Base.Common.
namespace Valraria.Employee.Forms.ExportData
{
}

namespace Valraria.Script
{
}

namespace Valraria.Web.Base.Common
{
}
