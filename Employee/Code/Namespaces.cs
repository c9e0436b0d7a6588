// Namespaces that Employee pages import and take nothing from (060 mwdTasks.aspx.cs imports
// Valraria.Employee.Controls).
namespace Valraria.Employee.Controls
{
}

// 226 MaxTaskFields.cs imports these two; 114 Question.cs imports Valraria.Web.Base.Common.
namespace Valraria.Employee.Forms.ExportData
{
}

namespace Valraria.Script
{
}

namespace Valraria.Web.Base.Common
{
}
