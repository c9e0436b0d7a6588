using System;
using System.Web.UI.WebControls;

namespace Valraria.Employee
{
    // Current implementation of GridView does not support sorting for multi-column gridviews.
    // As a workround, this manager class was created to manage appending sort opearions.
    //
    // Sort Expression ends with " DESC" if latest ordering type was DESC.
    // Sort Expression ends with " ASC" or doesn't ends with either if latest ordering type was ASC ( or whatever this was ).
    public class SortExpressionManager
    {
        private string _sortExpression;
        public string SortExpression { get { return _sortExpression; } }

        /// <summary>
        /// A null stored expression gives the clicked expression as is. Toggling happens only when the stored
        /// expression equals the clicked one exactly; otherwise the clicked expression replaces it
        /// as is.
        /// </summary>
        public SortExpressionManager(DataGridSortCommandEventArgs e, string sortExpression)
        {
            _sortExpression = "";
            if (sortExpression == null)
            {
                _sortExpression = e.SortExpression.ToString();
                return;
            }

            if (sortExpression == e.SortExpression.ToString())
            {
                // Example: stored "Name ASC" clicked again gives "Name DESC"; stored "Name"
                // clicked again gives "Name DESC".
                if (sortExpression.EndsWith("ASC"))
                    sortExpression = sortExpression.Replace("ASC", "DESC");
                else if (sortExpression.EndsWith("DESC"))
                    sortExpression = sortExpression.Replace("DESC", "ASC");
                else
                    sortExpression += " DESC";
            }
            else
                sortExpression = e.SortExpression.ToString();

            _sortExpression = sortExpression;
        }
    }
}
