/*
 * Collects indicator images per dashboard, feeds them values parsed from a "key=value;" string,
 * and renders either a dashboard page as an HTML table or one image's bytes. Callers set the
 * database, user ID and image base URL, register images with AddIndicatorImage, supply values with
 * SetIndicatorValue, and then call GenerateHTMLPage, GenerateHTMLPageX or
 * GetIndicatorImgBytesStream. Three sorted maps are shared state: images by runtime ID, each
 * dashboard's list of runtime/indicator ID pairs, and values by indicator ID. Both page builders
 * sort a dashboard's list by display order with SortIndicatorOrder and append every indicator's
 * click map after the table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BrileDor
{
    /// <summary>
    /// The fixed GUID and ProgId let COM clients create the class by name, and AutoDual exposes its
    /// public methods through a generated dual interface.
    /// </summary>
    [Guid("5C970147-2819-426d-96CF-6120BE81A5AE")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("BrileDor.ImgGenerator")]
    [ComVisible(true)]
    public class ImgGenerator : IImgGenerator
    {
        /// <summary>
        /// Read only when GenerateHTMLPage builds image URLs, together with m_sDB, and both are
        /// escaped into the UserID and Workspace query parameters.
        /// </summary>
        private string m_sUserID = "";
        private string m_sDB = "";
        /// <summary>
        /// Request target for image URLs in GenerateHTMLPage; for mobile pages "Default.aspx" in it
        /// is replaced by "Image.aspx".
        /// </summary>
        private string m_sImgBaseRefURL = "";
        
        /// <summary>
        /// Images keyed by runtime ID. AddIndicatorImage stores only non-null, visible images, and
        /// every runtime ID in a dashboard list is also a key here, which SortIndicatorOrder's
        /// direct indexing relies on.
        /// </summary>
        private SortedList<string, IndicatorImg> m_listIndicatorImgs = new SortedList<string, IndicatorImg>();
        /// <summary>
        /// Maps a dashboard ID to its (runtime ID, indicator ID) pairs, and the page builders sort
        /// these lists in place.
        /// </summary>
        private SortedList<string, List<KeyValuePair<string, string>>> m_mapDashboardIndicators = new SortedList<string, List<KeyValuePair<string, string>>>();
        /// <summary>
        /// Maps an indicator ID to its latest value string, filled by SetIndicatorValue; Close and
        /// Init do not clear it, so values survive a reset.
        /// </summary>
        private SortedList<string, string> m_mapIndicatorValues = new SortedList<string, string>();

        public void SetDB(string s)
        {
            this.m_sDB = s;
        }

        public void SetUserID(string sID)
        {
            this.m_sUserID = sID;
        }

        public void SetImgBaseRefURL(string s)
        {
            this.m_sImgBaseRefURL = s;
        }

        public void Close()
        {
            // Calls Clear on each stored image before both image maps are emptied, advancing until
            // the current pair carries a null image.
            IEnumerator<KeyValuePair<string, IndicatorImg>> enumerator1 = this.m_listIndicatorImgs.GetEnumerator();
            enumerator1.MoveNext();
            while (enumerator1.Current.Value != null)
            {
                KeyValuePair<string, IndicatorImg> kv1 = enumerator1.Current;
                kv1.Value.Clear();
                enumerator1.MoveNext();
            }
            this.m_listIndicatorImgs.Clear();
            this.m_mapDashboardIndicators.Clear();
        }

        public void Init()
        {
            // Resetting is the same as closing; the generator stays usable afterwards because
            // Close only empties collections.
            this.Close();
        }

        public void AddIndicatorImage(string sDashboardID, string sRuntimeID, IndicatorImg newimg)
        {
            IndicatorImg oldImg = null;
            // An image already registered under this runtime ID has Clear called on it before
            // replacement; oldImg is then nulled, so the block below always runs.
            if (this.m_listIndicatorImgs.ContainsKey(sRuntimeID))
            {
                oldImg = this.m_listIndicatorImgs[sRuntimeID];
            }
            if (oldImg != null)
            {
                oldImg.Clear();
                oldImg = null;
            }
            if (oldImg == null)
            {
                // A null or invisible image is not stored, and no dashboard list entry is added
                // for it.
                if (newimg != null)
                {
                    if(newimg.IsVisible())
                    {
                        this.m_listIndicatorImgs[sRuntimeID] = newimg;
                        // The image receives the whole value map as it stands now; values set
                        // later reach it only through GetIndicatorImgBytesStream.
                        newimg.SetValue(this.m_mapIndicatorValues);

                        List<KeyValuePair<string, string>> list = null;

                        // The dashboard's list is created on first use and stored in the map, so
                        // later calls append to the same list.
                        if (this.m_mapDashboardIndicators.ContainsKey(sDashboardID))
                        {
                            list = this.m_mapDashboardIndicators[sDashboardID];
                        }
                        else
                        {
                            list = new List<KeyValuePair<string, string>>();
                            this.m_mapDashboardIndicators[sDashboardID] = list;
                        }
                        if (list != null)
                        {
                            // Removing any pair with this runtime ID first keeps one entry per
                            // runtime ID within this dashboard; the same runtime ID under another
                            // dashboard ID keeps its own entry there.
                            list.RemoveAll(delegate(KeyValuePair<string, string> p) { return p.Key == sRuntimeID; });
                            list.Add(new KeyValuePair<string, string>(sRuntimeID, newimg.GetIndicatorID()));
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Returns null when the runtime ID is unknown; otherwise it refreshes the image's value
        /// and returns the bytes the image renders.
        /// </summary>
        public byte[] GetIndicatorImgBytesStream(string sRuntimeID)
        {
            IndicatorImg img = null;

            if (this.m_listIndicatorImgs.ContainsKey(sRuntimeID))
            {
                img = this.m_listIndicatorImgs[sRuntimeID];
            }
            if (img != null)
            {
                switch (img.GetIndicatorType())
                {
                    // Chart types take the whole value map; every other type takes only the value
                    // stored under its own indicator ID.
                    case IndicatorImg.IndicatorType.TypeJSBarChart:
                    case IndicatorImg.IndicatorType.TypeJSPieChart:
                        img.SetValue(this.m_mapIndicatorValues);
                        break;
                    default:
                        // With no value under the indicator ID, the image keeps whatever value it
                        // had before.
                        if (this.m_mapIndicatorValues.ContainsKey(img.GetIndicatorID()))
                        {
                            img.SetValue(this.m_mapIndicatorValues[img.GetIndicatorID()]);

                        }
                        break;
                }
                return img.GetImgBytesStream();
            }
            return null;
        }

        //将传入的参数进行解析
        public void SetIndicatorValue(string sValuePairs)
        {
            // Parses "key=value" pairs separated by ';'. For "Sales=120;;Cost=;A=1=2" only Sales
            // is stored: the empty segment is skipped, "Cost=" has an empty value, and "A=1=2"
            // splits into three parts. A repeated key overwrites the earlier value, and a null
            // input throws at Split.
            char[] data = new char[1];
            data[0] = ';';
            char[] sp;
            sp = data;
            string[] arrPairs = sValuePairs.Split(sp );
            char[] BeginCut = new char[1];
            BeginCut[0] = '=';
            char[] ksp;
            ksp= BeginCut;
            for (int i = 0; i < arrPairs.Length; i++)
            {
                string pairStr = arrPairs[i];
                if( pairStr.Length > 0 )
                {
                    string[] onePair = pairStr.Split(ksp);
                    if (onePair.Length == 2 && onePair[0].Length > 0 && onePair[1].Length > 0)
                    {
                        string key = onePair[0];
                        string value = onePair[1];
                        // Keys and values are stored without trimming, so spaces around '=' or ';'
                        // become part of them.
                        this.m_mapIndicatorValues[key] = value;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a dashboard's indicators into one table row, with a framed, sized DIV for each
        /// image; an unknown dashboard ID yields an empty string.
        /// </summary>
        public string GenerateHTMLPageX(string sDashboardID)
        {
            String strHTMLCode = "";
            String strClickMap = "";

            List<KeyValuePair<string, string>> list = null;
            if (this.m_mapDashboardIndicators.ContainsKey(sDashboardID))
            {
                list = this.m_mapDashboardIndicators[sDashboardID];
            }

            if( list != null )
            {

                Comparison<KeyValuePair<string, string>> mission = new Comparison<KeyValuePair<string, string>>(SortIndicatorOrder);
                // Sorting in place changes the order kept in m_mapDashboardIndicators, which later
                // calls then start from.
                list.Sort(mission);

                strHTMLCode = "\r\n<TABLE id=\"DDTargetTable\" cellspacing=\"5\">";
                strHTMLCode += "\r\n<TR>";
                int iTDCol = 0;
                bool bFirstIndicator = true;
                int iCount = 0;
                foreach (KeyValuePair<string, string> kvp in list)
                {
                    if (this.m_listIndicatorImgs.ContainsKey(kvp.Key))
                    {
                        IndicatorImg theImgObj = this.m_listIndicatorImgs[kvp.Key];
                        // A cell opens for the first indicator and for each indicator that asks to
                        // start a new row, and the previous cell is closed first, so all cells sit
                        // side by side in the single TR.
                        if (bFirstIndicator || theImgObj.IsStartAtNewRow())
                        {
                            if (bFirstIndicator == false)
                            {
                                strHTMLCode += "\r\n</TD>";
                            }
                            // The cell ID uses iTDCol before it is incremented, and the counter
                            // grows only for indicators that start a new row.
                            string tdid = "TargetTD" + iTDCol.ToString();
                            strHTMLCode += string.Format("\r\n<TD id={0} className=\"dragtd\" vAlign=\"top\" maxtype=\"maxcolumn\" >", tdid);

                            if (theImgObj.IsStartAtNewRow())
                            {
                                iTDCol = iTDCol + 1;
                            }
                            bFirstIndicator = false;
                        }
                        int imgwidth = 0;
                        int imgheight = 0;
                        String shellstart = "";
                        String imgFormat = "";
                        String sImgBaseRefUrl = "";
                        String imgTag = "";
                        String clickmapTag = "";

                        imgwidth = theImgObj.GetImgWidth();
                        String sClickMap = theImgObj.GetClickMap();
                        // An image with a click map gets a usemap attribute pointing at '#' plus
                        // its indicator ID.
                        if (sClickMap.Length > 0)
                        {
                            clickmapTag = (string.Format(" usemap='#{0}' "
                                , theImgObj.GetIndicatorID()));
                        }

                        String sAlt = theImgObj.GetIndicatorDesc();
                        // Alt text falls back from the description to the name and then to an
                        // empty string.
                        if (sAlt == null)
                        {
                            sAlt = theImgObj.GetIndicatorName();
                        }
                        if (sAlt == null)
                        {
                            sAlt = "";
                        }
                        String autoIndicatorClickThru = theImgObj.GetIndicatorAutoClickThru();

                        String theImgTag = "";
                        // A non-empty click-through address wraps the image in a link.
                        if (autoIndicatorClickThru != null && autoIndicatorClickThru.Length > 0)
                        {
                            theImgTag = string.Format("<a href='{0}'><img border='0' src='{1}' alt='{2}' {3}></img></a>"
                                , autoIndicatorClickThru, imgTag, sAlt, clickmapTag);
                        }
                        else
                        {
                            theImgTag = string.Format("<img border='0' src='{0}' alt='{1}' {2}></img>"
                                , imgTag,sAlt, clickmapTag);
                        }
                        // TypeAgauage, TypeLgauage, TypeNumGauage and TypeTextIndicaotr get a 162
                        // by 145 box, TypeThermometer and TypeColorBar 162 by 360, and the JS
                        // charts their own size plus 7 each way, e.g. a 300 by 200 chart gets 307
                        // by 207. Any other type keeps height 0 and gets no DIV.
                        switch (theImgObj.GetIndicatorType())
                        {
                            case (IndicatorImg.IndicatorType.TypeAgauage):
                                imgwidth = 162;
                                imgheight = 145;
                                imgFormat = string.Format("\r\n      <div class='indicator_frameContent_Aguage' style='height:100%;width:100%'>{0}</div>", theImgTag);
                                break;
                            case (IndicatorImg.IndicatorType.TypeLgauage):
                                imgwidth = 162;
                                imgheight = 145;
                                imgFormat = string.Format("\r\n      <div class='indicator_frameContent_Lguage' style='height:100%;width:100%'>{0}</div>", theImgTag);
                                break;
                            case (IndicatorImg.IndicatorType.TypeNumGauage):
                                imgwidth = 162;
                                imgheight = 145;
                                imgFormat = string.Format("\r\n      <div class='indicator_frameContent_Numguage' style='height:100%;width:100%'>{0}</div>", theImgTag);
                                break;
                            case (IndicatorImg.IndicatorType.TypeTextIndicaotr):
                                imgwidth = 162;
                                imgheight = 145;
                                imgFormat = string.Format("\r\n      <div class='indicator_frameContent_Textguage' style='height:100%;width:100%'>{0}</div>", theImgTag);
                                break;
                            case (IndicatorImg.IndicatorType.TypeThermometer):
                                imgwidth = 162;
                                imgheight = 360;
                                imgFormat = string.Format("\r\n      <div class='indicator_frameContent_Thermometer' style='position:relative;height:100%;width:100%'>{0}</div>", theImgTag);
                                break;
                            case (IndicatorImg.IndicatorType.TypeColorBar):
                                imgwidth = 162;
                                imgheight = 360;
                                imgFormat = string.Format("\r\n      <div class='indicator_frameContent_colorBar' style='position:relative;height:100%;width:100%'>{0}</div>", theImgTag);
                                break;
                            case(IndicatorImg.IndicatorType.TypeJSBarChart):
                                imgwidth = theImgObj.GetImgWidth()+7;
                                imgheight = theImgObj.GetImgHeight()+7;
                                imgFormat = string.Format("\r\n      <div class='indicator_frameContent' style='position:relative;height:100%;width:100%'>{0}</div>", theImgTag);
                                break;
                            case (IndicatorImg.IndicatorType.TypeJSPieChart):
                                imgwidth = theImgObj.GetImgWidth()+7;
                                imgheight = theImgObj.GetImgHeight()+7;
                                imgFormat = string.Format("\r\n      <div class='indicator_frameContent' style='position:relative;height:100%;width:100%'>{0}</div>", theImgTag);
                                break;
                        }
                        // Wraps the content in a three-row frame of corner, edge and centre images
                        // whose file names are appended to sImgBaseRefUrl.
                        shellstart =  "\r\n <div class='indicator_frame'> ";
                        shellstart += "\r\n   <div class='indicator_frame_top'>";
                        shellstart += string.Format("\r\n       <img src='{0}top_left.gif' class='topLeftImage'>", sImgBaseRefUrl);
                        shellstart += string.Format("\r\n       <img src='{0}top_center.gif' class='topCenterImage'>", sImgBaseRefUrl);
                        shellstart += string.Format("\r\n       <img src='{0}top_right.gif' class='topRightImage'>", sImgBaseRefUrl);
                        shellstart += "\r\n   </div>";
                        shellstart += "\r\n   <div class='indicator_frame_middle'>";
                        shellstart += string.Format("\r\n      <div><img src='{0}middle_left.gif' class='midLeftImage'/></div>", sImgBaseRefUrl);
                        shellstart += imgFormat;
                        shellstart += string.Format("\r\n      <div><img src='{0}middle_right.gif' class='midRightImage'/></div>", sImgBaseRefUrl);
                        shellstart += "\r\n   </div>";
                        shellstart += "\r\n   <div class='indicator_frame_bottom'>";
                        shellstart += string.Format("\r\n      <img src='{0}bottom_left.gif' class='bottomLeftImage'>", sImgBaseRefUrl);
                        shellstart += string.Format("\r\n      <img src='{0}bottom_center.gif' class='bottomCenterImage'>", sImgBaseRefUrl);
                        shellstart += string.Format("\r\n      <img src='{0}bottom_right.gif' class='bottomRightImage'>", sImgBaseRefUrl);
                        shellstart += "\r\n   </div>";
                        shellstart += "\r\n </div>";
                        // Only indicators with a positive size get a DIV, but their click map and
                        // count are still added below.
                        if (imgwidth > 0 && imgheight > 0)
                        {
                            // The DIV ID joins the indicator ID and iCount, e.g. indicator "X" at
                            // count 3 becomes "X_3", so repeated indicator IDs still get distinct
                            // DIV IDs; iCount counts every found indicator, including those
                            // without a DIV.
                            string div = string.Format("\r\n<DIV id=\"{0}\" MaxKeyName={1} maxtype=\"maxindicator\" style=\"position:relative;margin:2;height:{2};width:{3};overflow:hidden\" >{4}</DIV>"
                                , theImgObj.GetIndicatorID() + "_" + iCount, theImgObj.GetIndicatorID(), imgheight, imgwidth, shellstart);
                            strHTMLCode += div;
                        }
                        strClickMap += sClickMap;
                        iCount++;
                    }                            
                }
                strHTMLCode += "\r\n</TR>";
                strHTMLCode += "\r\n</TABLE>";
                // Click maps follow the table in sorted order, for the usemap attributes above to
                // refer to.
                strHTMLCode += strClickMap;
            }
            return strHTMLCode;           
        }

        /// <summary>
        /// Builds the same table layout as GenerateHTMLPageX, but with a plain cell per group and a
        /// bare DIV holding each image, whose source URL depends on eType.
        /// </summary>
        public String GenerateHTMLPage(String sDashboardID, DashboardPageType eType)
        {
            String strHTMLCode = "";
            String strClickMap = "";


            List<KeyValuePair<string, string>> list = null;
            if (this.m_mapDashboardIndicators.ContainsKey(sDashboardID))
            {
                list = this.m_mapDashboardIndicators[sDashboardID];
            }
            if (list != null)
            {
                Comparison<KeyValuePair<string, string>> mission = new Comparison<KeyValuePair<string, string>>(SortIndicatorOrder);
                list.Sort(mission);

                strHTMLCode = "\r\n<TABLE id=\"DDTargetTable\" cellspacing=\"5\">";
                strHTMLCode += "\r\n<TR>";
                int iTDCol = 0;
                bool bFirstIndicator = true;
                int iCount = 0;
                foreach (KeyValuePair<string, string> kvp in list)
                {
                    if (this.m_listIndicatorImgs.ContainsKey(kvp.Key))
                    {
                        IndicatorImg theImgObj = this.m_listIndicatorImgs[kvp.Key];
                        if (bFirstIndicator || theImgObj.IsStartAtNewRow())
                        {
                            if (bFirstIndicator == false)
                            {
                                strHTMLCode += "\r\n</TD>";
                            }
                            strHTMLCode += String.Format("\r\n<TD vAlign=\"top\">");

                            if (theImgObj.IsStartAtNewRow())
                            {
                                iTDCol = iTDCol + 1;
                            }
                            bFirstIndicator = false;
                        }
                        int imgwidth = 0;
                        int imgheight = 0;
                        String shellstart = "";
                        String sImgBaseRefUrl = "";
                        // Starts as the stored base URL and is changed only for mobile pages.
                        String imgSource = this.m_sImgBaseRefURL;
                        String imgTag = "";
                        String clickmapTag = "";
                        // Mobile and the default branch build an image request URL carrying the
                        // page type name, the escaped database and user ID, and the runtime ID;
                        // VistaGadget and WebAccess only set the type name.
                        switch (eType)
                        {
                            case DashboardPageType.DSPType_MobileDevice:
                                sImgBaseRefUrl = "mobile";
                                // A base ending in "Default.aspx" ends in "Image.aspx" instead;
                                // Replace changes every occurrence, not only the last.
                                imgSource = this.m_sImgBaseRefURL.Replace("Default.aspx", "Image.aspx");
                                // Uri.EscapeDataString percent-encodes reserved characters, so a
                                // '&' or '=' in the database or user ID cannot split the query.
                                imgTag = string.Format("{0}?GetIndicatorImg=yes&DashboardType={1}&Workspace={2}&UserID={3}&RuntimeID={4}", imgSource, sImgBaseRefUrl, Uri.EscapeDataString(this.m_sDB), Uri.EscapeDataString(this.m_sUserID), theImgObj.GetRuntimeID());
                                break;
                            case DashboardPageType.DSPType_VistaGadget:
                                sImgBaseRefUrl = "vistagadget";
                                break;
                            case DashboardPageType.DSPType_WebAccess:
                                sImgBaseRefUrl = "webaccess";
                                break;
                            default:
                                sImgBaseRefUrl = "windowsaccess";
                                imgTag = string.Format("{0}?GetIndicatorImg=yes&DashboardType={1}&Workspace={2}&UserID={3}&RuntimeID={4}", imgSource, sImgBaseRefUrl, Uri.EscapeDataString(this.m_sDB), Uri.EscapeDataString(this.m_sUserID), theImgObj.GetRuntimeID());
                                break;
                        }

                        imgwidth = theImgObj.GetImgWidth();
                        String sClickMap = theImgObj.GetClickMap();
                        if(sClickMap.Length > 0)
                        {
                            clickmapTag = (string.Format(" usemap='#{0}' "
                                , theImgObj.GetIndicatorID()));
                        }

                        String sAlt = theImgObj.GetIndicatorDesc();
                        if (sAlt == null)
                        {
                            sAlt = theImgObj.GetIndicatorName();
                        }
                        if (sAlt == null)
                        {
                            sAlt = "";
                        }
                        String autoIndicatorClickThru = theImgObj.GetIndicatorAutoClickThru();
                        String theImgTag = "";
                        if (autoIndicatorClickThru != null && autoIndicatorClickThru.Length > 0)
                        {
                            // HtmlEncode turns quotes, '<', '>' and '&' into entities, so the
                            // click-through address and alt text stay inside their single-quoted
                            // attributes.
                            theImgTag = string.Format("<a href='{0}'><img border='0' src='{1}' alt='{2}' {3}></img></a>"
                                , System.Net.WebUtility.HtmlEncode(autoIndicatorClickThru), imgTag, System.Net.WebUtility.HtmlEncode(sAlt), clickmapTag);
                        }
                        else
                        {
                            theImgTag = string.Format("<img border='0' src='{0}' alt='{1}' {2}></img>"
                                , imgTag, System.Net.WebUtility.HtmlEncode(sAlt), clickmapTag);
                        }
                        String htmlSection = "";
                        // The sizes here only decide whether the image is emitted, since the DIV
                        // itself carries no width or height. Types outside this switch keep height
                        // 0 and are left out, though their click maps are still added.
                        switch (theImgObj.GetIndicatorType())
                        {
                            case (IndicatorImg.IndicatorType.TypeAgauage):
                            case (IndicatorImg.IndicatorType.TypeLgauage):
                            case (IndicatorImg.IndicatorType.TypeNumGauage):
                            case (IndicatorImg.IndicatorType.TypeTextIndicaotr):
                                imgwidth = 162;
                                imgheight = 145;
                                break;
                            case (IndicatorImg.IndicatorType.TypeThermometer):
                                imgwidth = 162;
                                imgheight = 360;
                                break;
                            case (IndicatorImg.IndicatorType.TypeColorBar):
                                imgwidth = 162;
                                imgheight = 360;
                                break;
                            case (IndicatorImg.IndicatorType.TypeJSBarChart):
                                imgwidth = theImgObj.GetImgWidth()+7;
                                imgheight = theImgObj.GetImgHeight()+7;
                                break;
                            case (IndicatorImg.IndicatorType.TypeJSPieChart):
                                imgwidth = theImgObj.GetImgWidth()+7;
                                imgheight = theImgObj.GetImgHeight()+7;
                                break;
                        }
                        htmlSection = string.Format("{0}", theImgTag);
                        shellstart += htmlSection;
                        if (imgwidth > 0 && imgheight > 0)
                        {
                            string div = string.Format("\r\n<DIV style=\"position:relative;margin:2;\" >{0}</DIV>", shellstart);
                            strHTMLCode += div;
                        }
                        strClickMap += sClickMap;
                        iCount = iCount + 1;
                    }
                }
                strHTMLCode += "\r\n</TR>";
                strHTMLCode += "\r\n</TABLE>";
                strHTMLCode += strClickMap;
            }
            return strHTMLCode;           
        }

        /// <summary>
        /// Orders pairs by their images' display order, lowest first, and returns 0 for equal
        /// orders; List.Sort is not stable, so indicators with equal orders may come out in any
        /// order. Both keys must be in m_listIndicatorImgs, or the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        private int SortIndicatorOrder(KeyValuePair<string, string> pair1, KeyValuePair<string, string> pair2)
        {
            int retVal = 0;
            String sRuntimeID1 = pair1.Key;
            String sRuntimeID2 = pair2.Key;
            IndicatorImg img1 = this.m_listIndicatorImgs[sRuntimeID1];
            IndicatorImg img2 = this.m_listIndicatorImgs[sRuntimeID2];

            if (img1 != null && img2 != null)
            {
                retVal = ((img1.GetDisplayOrder() > img2.GetDisplayOrder()) ? 1 : (img1.GetDisplayOrder() == img2.GetDisplayOrder() ? 0 : -1));
            }
            return retVal;
        }
    }
}
