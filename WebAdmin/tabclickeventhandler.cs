    /// <summary>
    /// Menu Item Clicked Event Handler
    /// </summary>
    public delegate void TabClickedEventHandler(object sender, Controls_PageTabs.Tab tab);
