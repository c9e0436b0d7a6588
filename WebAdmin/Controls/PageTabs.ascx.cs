/*
 * Builds a row of menu tabs from a Tab list that the hosting page fills in, and reports which tab
 * the user clicks. The page adds entries through Tabs. On a request that is not a postback,
 * Page_Load copies them into menuTabs once and selects the first item, so later requests depend on
 * the Menu's own state. SetActiveTab selects a tab by position or by Id. A click is turned back
 * into a Tab and passed to TabClickedHandler subscribers.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Caching;
using System.Web.DynamicData;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public class Controls_PageTabs : System.Web.UI.UserControl {
    
    protected System.Web.UI.WebControls.Menu menuTabs;
    
    public event TabClickedEventHandler TabClickedHandler;
    
    /// <summary>
    /// Created in the constructor, so Tabs is never null. Its contents are read only on the first,
    /// non-postback load.
    /// </summary>
    private Controls_PageTabs.TabCol m_Tabs;
    
    public Controls_PageTabs.TabCol Tabs {
        get {
            return this.m_Tabs;
        }
    }
    
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// Tabs added after the first load, or during a postback, never reach the menu.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        if ((this.IsPostBack != true)) {
            System.Collections.IEnumerator TabsEnumerator = this.m_Tabs.GetEnumerator();
            Controls_PageTabs.Tab aTab;
            for (
            ; TabsEnumerator.MoveNext(); 
            ) {
                aTab = ((Controls_PageTabs.Tab)(TabsEnumerator.Current));
                // Each Tab's Id becomes the MenuItem Value, which the lookups below match on. Tabs
                // made by the Tab constructor have ImageUrl "" and get a text-only item.
                if ((aTab.ImageUrl != "")) {
                    this.menuTabs.Items.Add(new System.Web.UI.WebControls.MenuItem(aTab.Text, aTab.Id, aTab.ImageUrl));
                }
                else {
                    this.menuTabs.Items.Add(new System.Web.UI.WebControls.MenuItem(aTab.Text, aTab.Id));
                }
            }
            // Guards the empty case: with no tabs, no item is selected.
            if ((this.menuTabs.Items.Count > 0)) {
                this.menuTabs.Items[0].Selected = true;
            }
        }
    }
    
    public Controls_PageTabs() {
        this.m_Tabs = new Controls_PageTabs.TabCol();
    }
    
    /// <summary>
    /// The index refers to menu order, which is the order the tabs were added in. An index outside
    /// the current items throws.
    /// </summary>
    public void SetActiveTab(int tabIndex) {
        this.menuTabs.Items[tabIndex].Selected = true;
    }
    
    /// <summary>
    /// The loop does not stop at the first match, so every item whose Value equals tabId gets
    /// Selected set. If nothing matches, nothing changes.
    /// </summary>
    public void SetActiveTab(string tabId) {
        System.Collections.IEnumerator MenuItemEnumerator = this.menuTabs.Items.GetEnumerator();
        System.Web.UI.WebControls.MenuItem MenuItemToStopOn;
        for (
        ; MenuItemEnumerator.MoveNext(); 
        ) {
            MenuItemToStopOn = ((System.Web.UI.WebControls.MenuItem)(MenuItemEnumerator.Current));
            if ((MenuItemToStopOn.Value == tabId)) {
                MenuItemToStopOn.Selected = true;
            }
        }
    }
    
    /// <summary>
    /// Finds each item whose Value equals the clicked one and sends subscribers a new Tab built
    /// from that item's Value and Text. Its ImageUrl is always "", because the constructor sets
    /// that. Duplicate Ids raise the event once per match. With no subscribers, the click is
    /// ignored.
    /// </summary>
    protected void menuTabs_MenuItemClick(object sender, System.Web.UI.WebControls.MenuEventArgs e) {
        System.Collections.IEnumerator MenuItemEnumerator = this.menuTabs.Items.GetEnumerator();
        System.Web.UI.WebControls.MenuItem MenuItemToStopOn;
        for (
        ; MenuItemEnumerator.MoveNext(); 
        ) {
            MenuItemToStopOn = ((System.Web.UI.WebControls.MenuItem)(MenuItemEnumerator.Current));
            if ((e.Item.Value == MenuItemToStopOn.Value)) {
                Controls_PageTabs.Tab Result = new Controls_PageTabs.Tab(MenuItemToStopOn.Value, MenuItemToStopOn.Text);
                if ((this.TabClickedHandler != null)) {
                    this.TabClickedHandler(this, Result);
                }
            }
        }
    }
    
    public class Tab {
        
        private string m_Id;
        
        private string m_Text;
        
        private string m_ImageUrl;
        
        public string Id {
            get {
                return this.m_Id;
            }
            set {
                this.m_Id = value;
            }
        }
        
        public string Text {
            get {
                return this.m_Text;
            }
            set {
                this.m_Text = value;
            }
        }
        
        public string ImageUrl {
            get {
                return this.m_ImageUrl;
            }
            set {
                this.m_ImageUrl = value;
            }
        }
        
        public Tab(string Id, string Text) {
            this.m_Id = Id;
            this.m_Text = Text;
            this.m_ImageUrl = "";
        }
    }
    
    public class TabCol : System.Collections.CollectionBase {
        
        public Tab this[int index] {
            get {
                return ((Tab)(List[index]));
            }
        }
        
        public int Add(Tab tab) {
            return List.Add(tab);
        }
        
        /// <summary>
        /// Returns the new Tab so the caller can set ImageUrl before the first load.
        /// </summary>
        public Tab Add(string Id, string text) {
            Tab Result = new Tab(Id, text);
            this.Add(Result);
            return Result;
        }
    }
}
