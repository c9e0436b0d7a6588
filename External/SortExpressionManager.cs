/*
 * Works out the next DataGrid sort expression from the column the user clicked and the expression
 * currently in force. Clicking the same column again flips its direction; clicking another column
 * switches to that column's expression.
 */
using System;
using Valraria;
using System.Web.UI.WebControls;

namespace Valraria.External

{
	public class SortExpressionManager
	{
        string _sortExpression;

        public string SortExpression
        {
            get { return _sortExpression; }
        }

        public SortExpressionManager(DataGridSortCommandEventArgs e, string sortExpression)
		{
            _sortExpression = "";
            // A null current sort takes the clicked column's expression as it is.
            if (sortExpression == null)
            {
                _sortExpression = e.SortExpression.ToString();
                return;
            }

			// When the same column is clicked again: "Name" becomes "Name DESC", that becomes
			// "Name ASC", and the next click gives "Name DESC" again. Replace changes every
			// occurrence of the direction word in the expression.
			if(sortExpression == e.SortExpression.ToString()) 
			{
                if (sortExpression.EndsWith("ASC"))
                    sortExpression = sortExpression.Replace("ASC", "DESC");
                else
                    if (sortExpression.EndsWith("DESC"))
                        sortExpression = sortExpression.Replace("DESC", "ASC");
                    else
                        sortExpression = sortExpression + " DESC";
			} 
			else 
			{
                sortExpression = e.SortExpression.ToString();
			}

            _sortExpression = sortExpression;
		}
	}
}
