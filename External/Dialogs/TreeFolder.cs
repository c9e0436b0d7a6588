/*
 * Renders a collapsible folder tree as nested HTML tables. A root built from a Page holds only a
 * content table, while titled folders add a heading row with an icon and label above their own
 * content table. AddFolder nests a child in the parent's content table, gives it a path-derived
 * id, an icon and a client script flag, and passes down page, level and top. AddItem adds leaf
 * rows. CreateFolder resolves backslash paths to folders and creates the missing ones, and
 * FindFolderByName searches the tree depth first.
 */
namespace Valraria.External.Dialogs
{
    using System;
    using System.Collections;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class TreeFolder : Table
    {
        protected bool expanded;
        /// <summary>
        /// Zero for the root; AddFolder sets each child to its parent's level plus one.
        /// </summary>
        protected int level;
        protected string title;
        protected Page page;

        /// <summary>
        /// The level-one ancestor, or the folder itself at level one. It is null on the root, so
        /// AddItem fails there.
        /// </summary>
        protected TreeFolder top;

        /// <summary>
        /// Null on a root built from a Page, so only title-built folders can be passed to
        /// AddFolder.
        /// </summary>
        protected TableCell headingCell;

        Table ContentTable;

        /// <summary>
        /// Child folders only, in insertion order; items added by AddItem are not kept here.
        /// </summary>
        ArrayList Folders;

        void SharedSetup()
        {
            Folders = new ArrayList();

            CellPadding = 0;
            CellSpacing = 0;
            Width = Unit.Percentage(100);

            ContentTable = new SlimTable();
            ContentTable.Width = Unit.Percentage(100);
        }

        /// <summary>
        /// Top level constructor
        /// </summary>
        public TreeFolder(Page _page)
        {
            SharedSetup();

            page = _page;
            level = 0;
            title = "";
            TableRow row = new TableRow();
            row.Cells.Add(new TableCell());
            row.Cells[0].ColumnSpan = 2;
            row.Cells[0].Controls.Add(ContentTable);
            Rows.Add(row);
        }

        /// <summary>
        /// Second level constructor
        /// </summary>
        public TreeFolder(string Title, bool exp)
        {
            SharedSetup();

            TableRow mainRow = new TableRow();
            TableCell cell = new TableCell();


            Image img = new Image();
            img.ImageUrl = Images.UDF.Folder;

            Label lb = new Label();
            lb.Text = "&nbsp;" + System.Web.HttpUtility.HtmlEncode(Title);
            lb.CssClass = "toolbar_text_tahoma";
            lb.Font.Bold = true;

            cell.Controls.Add(img);
            cell.Controls.Add(lb);
            cell.ColumnSpan = 2;
            cell.Width = Unit.Percentage(100);

            headingCell = cell;

            mainRow.Cells.Add(cell);

            expanded = exp;

            // A collapsed folder's content is still rendered, only hidden with display:none.
            ContentTable.Style.Add("display", exp ? "" : "none");
            title = Title;
            Rows.Add(mainRow);
            TableRow row = new TableRow();
            row.Cells.Add(new TableCell());
            row.Cells[0].ColumnSpan = 2;
            row.Cells[0].Controls.Add(ContentTable);
            Rows.Add(row);
        } // public TreeFolder(string Title, bool exp)

        public TreeFolder AddFolder(TreeFolder folder)
        {
            // Reads the session through page, which the root constructor sets and AddFolder copies
            // to each child.
            Images.SetPortalFolderName(page.Session["PortalRootName"]);
            TableRow r = new TableRow();
            // Builds an id from the parent's own code and the child index, such as "0_2" for the
            // third child of the root and "0_2_0" for its first child. It must be unique on the
            // page because it names the content table, the icon and the script variable.
            string parentCode = ContentTable.ID == null ? level.ToString() : ContentTable.ID.Substring("fldr_".Length);
            string code = parentCode + "_" + Folders.Count.ToString();
            // The child's id is set here, before it gets children of its own, because their codes
            // are built from it.
            folder.ContentTable.ID = "fldr_" + code;

            string iconName = "icon_" + code;

            TableCell icon = new TableCell();

            string onClick = "expand(\"" + code + "\")";
            // Expanded folders show the collapse icon with an anchor, and collapsed ones show the
            // expand icon. Both call the same handler as the heading.
            string minus = "<a name=anch_" + code + "></a><img id=" + iconName + " src='" + Images.ABGrid.CollapseIcon + "' onclick='" + onClick + "'>";
            string plus = "<img id=" + iconName + " src='" + Images.ABGrid.ExpandIcon + "' onclick='" + onClick + "'>";

            folder.headingCell.Attributes.Add("onclick", onClick);
            icon.Text = folder.expanded ? minus : plus;
            // Declares var_<code> as true or false. The key is unique per code, so each folder
            // registers exactly one block.
            page.RegisterClientScriptBlock("code_" + code, SessionVars.ScriptEnclose("var var_" + code + " = " + folder.expanded.ToString().ToLower() + ";"));

            icon.Width = Unit.Percentage(3);
            icon.CssClass = "toolbar_text_tahoma";
            icon.VerticalAlign = VerticalAlign.Top;

            TableCell folderCell = new TableCell();
            folderCell.Controls.Add(folder);
            folderCell.Width = Unit.Percentage(97);

            r.Width = Unit.Percentage(100);

            r.Cells.Add(icon);
            r.Cells.Add(folderCell);

            ContentTable.Rows.Add(r);

            // page and level must be passed on before the child adds folders of its own, because
            // its AddFolder reads both.
            folder.level = level + 1;
            folder.page = page;

            // For example, a child of the root gets level 1 and becomes its own top, and its
            // children get level 2 and inherit that top.
            if (folder.level > 0)
            {
                if (folder.level == 1)
                {
                    folder.top = folder;
                }
                else
                {
                    folder.top = top;
                }
            }

            Folders.Add(folder);

            return folder;
        } // public TreeFolder AddFolder(TreeFolder folder)

        /// <summary>
        /// Items take the title of their level-one ancestor as FolderName, so this must be called
        /// on a folder at level one or deeper.
        /// </summary>
        public TreeViewItem AddItem(TreeViewItem item)
        {
            TableRow r = new TableRow();
            TableCell x = new TableCell();
            x.Text = "&nbsp;&nbsp;&nbsp;&nbsp;";
            x.Wrap = false;
            x.Width = Unit.Percentage(3);

            TableCell c = new TableCell();
            c.Controls.Add(item);
            item.FolderName = top.title;
            c.Width = Unit.Percentage(97);
            c.Wrap = false;


            r.Cells.Add(x);
            r.Cells.Add(c);

            ContentTable.Rows.Add(r);

            return item;
        }

        /// <summary>
        /// Checks this folder, then each child subtree in order, and returns the first folder whose
        /// title compares equal, or null.
        /// </summary>
        public TreeFolder FindFolderByName(string Title)
        {
            if (title.CompareTo(Title) == 0)
            {
                return this;
            }

            for (int i = 0; i < Folders.Count; ++i)
            {
                TreeFolder f = ((TreeFolder)Folders[i]).FindFolderByName(Title);
                if(f != null)
                {
                    return f;
                }
            }

            return null;
        } // public TreeFolder FindFolderByName(string Title)


        /// <summary>
        /// An empty path, or one equal to this folder's title, returns this folder. For example, on
        /// the root with "A\B", A is found or added, then "B" is resolved inside A. Because the
        /// title test runs first, "A\A" resolves to A itself.
        /// </summary>
        public TreeFolder CreateFolder(string folderPath)
        {
            if (title.CompareTo(folderPath) == 0 || folderPath.CompareTo("") == 0)
            {
                return this;
            }

            string topPart = "";
            string rest = "";

            TreeFolder f = null;

            char[] delim = { '\\' };

            if (folderPath.IndexOf(delim[0]) >= 0)
            {
                // Splitting into at most two parts keeps any later backslashes in rest for the
                // recursive call.
                string[] str = folderPath.Split(delim, 2);
                topPart = str[0];
                rest = str[1];
            }
            else
            {
                topPart = folderPath;
            }

            bool found = false;

            for (int i = 0; i < Folders.Count; ++i)
            {
                if (((TreeFolder)Folders[i]).title.CompareTo(topPart) == 0)
                {
                    f = (TreeFolder)Folders[i];

                    if (rest.CompareTo("") != 0)
                    {
                        f = f.CreateFolder(rest);
                    }

                    found = true;
                    break;
                }
            }

            if (!found)
            {
                f = AddFolder(new TreeFolder(topPart, true));
                if (rest.CompareTo("") != 0)
                {
                    f = f.CreateFolder(rest);
                }
            }

            return f;

        } // public TreeFolder CreateFolder(string folderPath)

    } // public class TreeFolder : Table
} // namespace Valraria.External.Dialogs
