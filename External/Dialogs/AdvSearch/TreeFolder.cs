/*
 * Builds a nested, collapsible folder tree out of server-side HTML tables. Each folder's content
 * table holds its child rows. AddFolder nests a child there, gives it a hierarchical index used in
 * its client ids and in a script variable holding its open state, and passes page, level and top
 * down to it. AddItem adds leaf controls, and CreateFolder finds or builds folders along a
 * backslash-separated path.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Valraria.External.Dialogs.AdvSearch
{
	public class TreeFolder : Table
	{
		protected bool expanded;
		protected int level;
		protected string title;
		protected Page page;
		/// <summary>
		/// First-level ancestor, where a level-1 folder is its own top; AddItem copies this
		/// folder's title into each item.
		/// </summary>
		protected TreeFolder top;
		/// <summary>
		/// Set only by the titled constructor; AddFolder attaches the click handler to it, so every
		/// folder passed there must be built with a title.
		/// </summary>
		protected TableCell headingCell;

    private ArrayList Folders;
    private Table ContentTable;
 
    private void SharedSetup()
    {
      Folders = new ArrayList ();
      CellPadding	= 0;
      CellSpacing	= 0;
      this.Width = Unit.Percentage(100);
      
      ContentTable = new SlimTable();
      ContentTable.Width = Unit.Percentage(100);
      
    }
    /// <summary>
    /// Root constructor: a single row spanning two columns that holds the content table, with no
    /// heading. It takes the page because AddFolder reads the session through it.
    /// </summary>
    public TreeFolder(Page _page)
    {
      SharedSetup();
      
      page = _page;
      level = 0;
      title = "";
      
      TableRow tr = new TableRow();
      tr.Cells.Add (new TableCell());
      tr.Cells[0].ColumnSpan = 2;
      tr.Cells[0].Controls.Add(ContentTable);      
      Rows.Add(tr);  
    }  
    public TreeFolder (String Title, bool exp)
		{
      SharedSetup();

      TableRow tr		= new TableRow();
		
			TableCell heading = new TableCell();
			System.Web.UI.WebControls.Image expander		= new System.Web.UI.WebControls.Image();

      expander.ImageUrl = Images.UDF.Folder;
      Label textLabel = new Label();
      textLabel.Text = "&nbsp;" + HttpUtility.HtmlEncode(Title);
      textLabel.CssClass = "toolbar_text_tahoma";
      textLabel.Font.Bold = true;

			heading.Controls.Add(expander);
      heading.Controls.Add(textLabel);
      heading.ColumnSpan = 2;
      heading.Width = Unit.Percentage(100);
      headingCell = heading;

			tr.Cells.Add(heading);
			
			expanded = exp;
			ContentTable.Style.Add ("display", exp ? "" : "none");
      title = Title;
      
      Rows.Add(tr);

      TableRow tr2		= new TableRow();
      tr2.Cells.Add (new TableCell());
      tr2.Cells[0].ColumnSpan = 2;
      tr2.Cells[0].Controls.Add(ContentTable);      
      Rows.Add(tr2);  
      
		}

    public TreeFolder AddFolder (TreeFolder folder)
    {
      // Precondition: page must be set, so only the root or an already added folder can take
      // children; the child receives its page further down.
      Images.SetPortalFolderName(page.Session["PortalRootName"]);
      
      TableRow tr				= new TableRow();

      // Index is the parent's index (or level at the root) plus child position, e.g. the third
      // child of folder "0_1" gets "0_1_2"; the client ids fldr_, icon_, anch_ and var_ all share it.
      string index = (ContentTable.ID == null ? level.ToString() : ContentTable.ID.Substring(5)) + "_" + Folders.Count.ToString();

      // Must be set before the child gets children of its own, since their indexes are derived
      // from this ID.
      folder.ContentTable.ID = "fldr_" + index;
      string imageId = "icon_" + index;
      
      TableCell cell1		= new TableCell();
      string args = "expand(\"" + index + "\")"; 
      
      // Expanded folders show the collapse icon plus an anchor, and collapsed ones show the expand
      // icon; the icon and the heading both call expand with the same index.
      string ExpandImageText = "<a name=anch_" + index + "></a>" +
        "<img id=" + imageId + " src='" + Images.ABGrid.CollapseIcon + "' onclick='" + args + "'>"; 
      string CollapseImageText = "<img id=" + imageId + " src='" + Images.ABGrid.ExpandIcon + "' onclick='" + args + "'>"; 
      
      folder.headingCell.Attributes.Add ("onclick", args);

      cell1.Text = folder.expanded ? ExpandImageText: 
        CollapseImageText;
        
      // Declares var_<index> as true or false on the client. Blocks are keyed by index, and a
      // repeated key is registered only once, so indexes must stay unique.
      page.RegisterClientScriptBlock ("code_" + index, 
        SessionVars.ScriptEnclose ("var var_" + index + 
        " = " + folder.expanded.ToString().ToLower() + ";"));
      cell1.Width			= Unit.Percentage(3);
      cell1.CssClass	= "toolbar_text_tahoma";
      cell1.VerticalAlign = VerticalAlign.Top;
      
      TableCell cell2		= new TableCell();
      
      cell2.Controls.Add(folder);
      cell2.Width			= Unit.Percentage(97);

      tr.Width			= Unit.Percentage(100);
      tr.Cells.Add(cell1);
      tr.Cells.Add(cell2);
      
      ContentTable.Rows.Add(tr);
      
      // level starts at 0 and only grows here, so the branch below runs for every child; a level-1
      // child becomes its own top.
      folder.level = level + 1;
      folder.page = page;
      if (folder.level > 0)
      {
        if (folder.level == 1) folder.top = folder;
        else folder.top = top;
      }
      Folders.Add(folder);
      
      return  folder;
    }

		public TreeViewItem AddItem (TreeViewItem item) 
		{
			TableRow tr				  = new TableRow();
			
			TableCell cell1		  = new TableCell();
			
      cell1.Text = "&nbsp;&nbsp;&nbsp;&nbsp;";
			cell1.Wrap			  = false;
			cell1.Width			  = Unit.Percentage(3);
			
			TableCell cell2		  = new TableCell();
			
			cell2.Controls.Add(item);
      // Precondition: top is null on the root, so items must go into a folder at level 1 or
      // deeper.
      item.FolderName = top.title;
			cell2.Width			  = Unit.Percentage(97);
			cell2.Wrap			  = false;

			tr.Cells.Add(cell1);
			tr.Cells.Add(cell2);
			
      ContentTable.Rows.Add(tr);
			
			return  item;
		}

    /// <summary>
    /// Depth-first search that checks this folder before its children, in insertion order; returns
    /// the first folder whose title matches, or null.
    /// </summary>
    public TreeFolder FindFolderByName (string Title)
    {
      // Checking for this folder
      if (title.CompareTo (Title) == 0)
      {
        return this;
      }
      else
      {
        for (int i = 0; i < Folders.Count; i++)
        {
          TreeFolder fldr = (Folders[i] as TreeFolder).FindFolderByName(Title);
          if (fldr != null) return fldr;
        }
      }

      return null;
    }

    /// <summary>
    /// Returns this folder when the path is empty or equals its own title, so CreateFolder("X") on
    /// a folder titled X returns that folder, not a child. Otherwise it splits at the first
    /// backslash, e.g. A\B\C gives A and B\C. It then reuses the first child titled A, or adds an
    /// expanded one, and recurses on the rest; A\ ends at A.
    /// </summary>
    public TreeFolder CreateFolder(string folderPath)
    {
      // Checking for this folder
      if (title.CompareTo (folderPath) == 0 || folderPath.CompareTo ("") == 0)
      {
        return this;
      }
      else
      {
        const char delimiter = '\\';

        string first = "";
        string path = "";
        TreeFolder subfolder = null;

        if (folderPath.IndexOf(delimiter) >= 0)
        {
          string [] arr = folderPath.Split(new char[] { delimiter }, 2);
          first = arr[0];
          path = arr[1];
        }
        else
        {
          first = folderPath;
        }

        bool found = false;
        for (int i = 0; i < Folders.Count; i++)
        {
          if ((Folders[i] as TreeFolder).title.CompareTo (first) == 0)
          {
            subfolder = Folders[i] as TreeFolder;
            
            // Checking child folders
            if (path.CompareTo ("") != 0) subfolder = subfolder.CreateFolder (path);
            found = true;
            break;
          }
        }

        if (!found)
        {
          subfolder = AddFolder(new TreeFolder(first, true));
          if (path.CompareTo ("") != 0) subfolder = subfolder.CreateFolder(path);
        }
        
        return subfolder;
      }

    }

	}
}
