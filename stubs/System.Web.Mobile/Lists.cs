// Stand-in for System.Web.Mobile (ASP.NET mobile controls): list items, List and SelectionList.
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web;

namespace System.Web.UI.MobileControls
{
    /// <summary>One entry of a list: the text shown and the value it stands for; markup gives it as
    /// &lt;Item Text="…" Value="…" Selected="True" /&gt; inside the list.</summary>
    public class MobileListItem : Control
    {
        private string text;
        private string value;

        public MobileListItem() : this(null, "", "")
        {
        }

        public MobileListItem(string text) : this(null, text, text)
        {
        }

        public MobileListItem(string text, string value) : this(null, text, value)
        {
        }

        public MobileListItem(object dataItem, string text, string value)
        {
            DataItem = dataItem;
            this.text = text;
            this.value = value;
        }

        /// <summary>The text; the value when no text is set.</summary>
        public string Text
        {
            get { return string.IsNullOrEmpty(text) ? (value ?? "") : text; }
            set { text = value; }
        }

        /// <summary>The value; the text when no value is set.</summary>
        public string Value
        {
            get { return string.IsNullOrEmpty(value) ? (text ?? "") : value; }
            set { this.value = value; }
        }

        public bool Selected { get; set; }

        public int Index { get; internal set; }

        public object DataItem { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public class MobileListItemCollection : CollectionBase
    {
        public MobileListItem this[int index]
        {
            get { return (MobileListItem)List[index]; }
        }

        public void Add(MobileListItem item)
        {
            List.Add(item);
        }

        public void Add(string item)
        {
            Add(new MobileListItem(item));
        }

        public void Insert(int index, MobileListItem item)
        {
            List.Insert(index, item);
        }

        public void Insert(int index, string item)
        {
            Insert(index, new MobileListItem(item));
        }

        public void Remove(MobileListItem item)
        {
            List.Remove(item);
        }

        public void Remove(string item)
        {
            int i = IndexOf(item);
            if (i >= 0)
                RemoveAt(i);
        }

        public bool Contains(MobileListItem item)
        {
            return List.Contains(item);
        }

        public int IndexOf(MobileListItem item)
        {
            return List.IndexOf(item);
        }

        private int IndexOf(string text)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].Text == text)
                    return i;
            return -1;
        }

        protected override void OnValidate(object value)
        {
            if (!(value is MobileListItem))
                throw new ArgumentException("A MobileListItem is expected.");
        }

        /// <summary>Keeps each item's Index its place in the list.</summary>
        internal void Renumber()
        {
            for (int i = 0; i < Count; i++)
                this[i].Index = i;
        }

        /// <summary>Text, value and selection of each item, as the view state keeps them.</summary>
        internal object[] Save()
        {
            object[] state = new object[Count];
            for (int i = 0; i < Count; i++)
                state[i] = new Triplet(this[i].Text, this[i].Value, this[i].Selected);
            return state;
        }

        internal void Load(object saved)
        {
            Clear();
            foreach (Triplet t in (object[])saved)
                Add(new MobileListItem((string)t.First, (string)t.Second) { Selected = (bool)t.Third });
        }
    }

    /// <summary>Reads a list's &lt;Item&gt; elements as its items.</summary>
    public class ListControlBuilder : ControlBuilder
    {
        public override Type GetChildControlType(string tagName, IDictionary attribs)
        {
            return string.Equals(tagName, "Item", StringComparison.OrdinalIgnoreCase) ? typeof(MobileListItem) : null;
        }

        public override bool AllowWhitespaceLiterals()
        {
            return false;
        }
    }

    /// <summary>Items given in markup, in code or bound from a data source (DataTextField, DataValueField); kept in view state.</summary>
    [ControlBuilder(typeof(ListControlBuilder))]
    public abstract class ListControlBase : MobileControl
    {
        private readonly MobileListItemCollection items = new MobileListItemCollection();

        public MobileListItemCollection Items
        {
            get { items.Renumber(); return items; }
        }

        public object DataSource { get; set; }

        public string DataTextField
        {
            get { return (string)ViewState["DataTextField"] ?? ""; }
            set { ViewState["DataTextField"] = value; }
        }

        public string DataValueField
        {
            get { return (string)ViewState["DataValueField"] ?? ""; }
            set { ViewState["DataValueField"] = value; }
        }

        protected override void AddParsedSubObject(object obj)
        {
            if (obj is MobileListItem)
                items.Add((MobileListItem)obj);
        }

        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);
            if (DataSource == null)
                return;
            IEnumerable source = DataSource as IEnumerable;
            if (source == null && DataSource is IListSource)
                source = ((IListSource)DataSource).GetList();
            items.Clear();
            foreach (object dataItem in source)
            {
                string text = DataTextField.Length > 0 ? DataBinder.GetPropertyValue(dataItem, DataTextField, null) : dataItem.ToString();
                string value = DataValueField.Length > 0 ? DataBinder.GetPropertyValue(dataItem, DataValueField, null) : text;
                items.Add(new MobileListItem(dataItem, text, value));
            }
        }

        /// <summary>The items as they stood when the view state began to be tracked.</summary>
        private object[] trackedItems;
        private bool itemsFromState;

        protected override void TrackViewState()
        {
            base.TrackViewState();
            trackedItems = items.Save();
        }

        /// <summary>The items are kept when they came from the view state or changed since tracking began (as the
        /// page's code fills them); items a page builds afresh on each request before adding the list are not.</summary>
        protected override object SaveViewState()
        {
            object[] now = items.Save();
            bool changed = itemsFromState || trackedItems == null || !Same(now, trackedItems);
            return new Pair(base.SaveViewState(), changed ? now : null);
        }

        protected override void LoadViewState(object savedState)
        {
            Pair state = savedState as Pair;
            if (state == null)
            {
                base.LoadViewState(savedState);
                return;
            }
            base.LoadViewState(state.First);
            if (state.Second != null)
            {
                items.Load(state.Second);
                itemsFromState = true;
            }
        }

        private static bool Same(object[] a, object[] b)
        {
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
            {
                Triplet x = (Triplet)a[i], y = (Triplet)b[i];
                if (!Equals(x.First, y.First) || !Equals(x.Second, y.Second) || !Equals(x.Third, y.Third))
                    return false;
            }
            return true;
        }
    }

    /// <summary>A list of items shown one a line.</summary>
    public class List : ListControlBase
    {
        protected internal override void RenderHtml(HtmlMobileTextWriter writer)
        {
            writer.EnterLayout(Style);
            writer.Write("<div id=\"" + ClientID + "\">");
            foreach (MobileListItem item in Items)
            {
                writer.WriteEncodedText(item.Text);
                writer.Write("<br />");
            }
            writer.Write("</div>");
            writer.ExitLayout(Style, false);
        }
    }

    public enum ListSelectType { DropDown, ListBox, Radio, MultiSelectListBox, CheckBox }

    /// <summary>
    /// A choice among items: a drop-down, list box, radio buttons or check boxes. Each option posts the item's index;
    /// the posted indexes become the selection.
    /// </summary>
    public class SelectionList : ListControlBase, IPostBackDataHandler
    {
        public ListSelectType SelectType
        {
            get { object o = ViewState["SelectType"]; return o == null ? ListSelectType.DropDown : (ListSelectType)o; }
            set { ViewState["SelectType"] = value; }
        }

        /// <summary>The first selected item, or null.</summary>
        public MobileListItem Selection
        {
            get
            {
                int i = SelectedIndex;
                return i < 0 ? null : Items[i];
            }
        }

        public int SelectedIndex
        {
            get
            {
                MobileListItemCollection list = Items;
                for (int i = 0; i < list.Count; i++)
                    if (list[i].Selected)
                        return i;
                return -1;
            }
            set
            {
                MobileListItemCollection list = Items;
                if (list.Count == 0)
                    return;     // a list not filled yet (or left empty) has nothing to select
                if (value < -1 || value >= list.Count)
                    throw new ArgumentOutOfRangeException("SelectedIndex");
                for (int i = 0; i < list.Count; i++)
                    list[i].Selected = i == value;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Check boxes and multiple choices post nothing when nothing is chosen: ask for the post anyway.
            if (Page != null && Visible)
                Page.RegisterRequiresPostBack(this);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            // Posted only by the form that rendered this list.
            if (MobilePage != null && postCollection[MobilePage.ActiveFormKey] != null && !IsInForm(postCollection[MobilePage.ActiveFormKey]))
                return false;
            string[] posted = postCollection.GetValues(postDataKey) ?? new string[0];
            MobileListItemCollection list = Items;
            bool[] chosen = new bool[list.Count];
            foreach (string p in posted)
            {
                int i;
                if (int.TryParse(p, out i) && i >= 0 && i < list.Count)
                    chosen[i] = true;
            }
            bool changed = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Selected != chosen[i])
                    changed = true;
                list[i].Selected = chosen[i];
            }
            return changed;
        }

        private bool IsInForm(string formId)
        {
            for (Control c = Parent; c != null; c = c.Parent)
                if (c is Form)
                    return c.UniqueID == formId;
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        protected internal override void RenderHtml(HtmlMobileTextWriter writer)
        {
            writer.EnterLayout(Style);
            MobileListItemCollection list = Items;
            if (SelectType == ListSelectType.Radio || SelectType == ListSelectType.CheckBox)
            {
                string type = SelectType == ListSelectType.Radio ? "radio" : "checkbox";
                for (int i = 0; i < list.Count; i++)
                {
                    writer.Write("<label><input type=\"" + type + "\" name=\"" + UniqueID + "\" value=\"" + i + "\""
                        + (list[i].Selected ? " checked=\"checked\"" : "") + " />");
                    writer.WriteEncodedText(list[i].Text);
                    writer.Write("</label><br />");
                }
            }
            else
            {
                writer.Write("<select id=\"" + ClientID + "\" name=\"" + UniqueID + "\"");
                if (SelectType != ListSelectType.DropDown)
                    writer.Write(" size=\"4\"");
                if (SelectType == ListSelectType.MultiSelectListBox)
                    writer.Write(" multiple=\"multiple\"");
                writer.Write(">");
                for (int i = 0; i < list.Count; i++)
                {
                    writer.Write("<option value=\"" + i + "\"" + (list[i].Selected ? " selected=\"selected\"" : "") + ">");
                    writer.WriteEncodedText(list[i].Text);
                    writer.Write("</option>");
                }
                writer.Write("</select>");
            }
            writer.ExitLayout(Style, BreakAfter);
        }
    }
}
