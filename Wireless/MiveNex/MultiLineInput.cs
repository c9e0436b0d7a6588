/*
 * Provides a multi-line text box whose row, column and wrap settings persist in view state and
 * whose text is stored with each CRLF swapped for a marker token. On postback, LoadPostData
 * compares the posted value with the current text, stores it when it differs and returns true,
 * which leads the page framework to call RaisePostDataChangedEvent and fire TextChanged.
 */
using System;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.MobileControls;
using System.Collections.Specialized;

namespace MiveNex
{
    public class MultiLineInput : TextBox , IPostBackDataHandler

    {
        #region GenUI props

        public const string strRowsConstName ="Rows";
        public const string strColsConstName ="Cols";
        public const string strWrapConstName ="Wrap";


        /// <summary>
        /// An unset Rows reads as 0, and negative values are rejected before they reach view state.
        /// </summary>
        public int Rows
        {
            get 
            {
                object value = ViewState[strRowsConstName];
                return value == null ? 0 : (int) value;
            }
            set 
            {
                
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(strRowsConstName, value, "Negative!");
                }
                ViewState[strRowsConstName] = value;

            }
        }
        /// <summary>
        /// Follows the same 0 default and non-negative rule as Rows.
        /// </summary>
        public int Cols
        {
            get 
            {
                object value = ViewState[strColsConstName];
                return value == null ? 0 : (int) value;
            }
            set 
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(strColsConstName, value, "Negative!");
                }
                ViewState[strColsConstName] = value;
            }
        }
        /// <summary>
        /// An empty assignment leaves any earlier wrap value in place rather than clearing it.
        /// </summary>
        public String Wrap
        {
            get
            {
                if (ViewState[strWrapConstName]!=null)
                {
                    return ViewState[strWrapConstName] as String;
                }
                return "";
            }
            set
            {
                if (value.Length >0)
                {
                    ViewState[strWrapConstName] = value;
                }
            }
        }
        #endregion
        #region  IPostBackDataHandler

        /// <summary>
        /// Translates between the stored form and real line breaks, e.g. "a\r\nb" is stored in Text
        /// as "a&amp;nlch;b" and read back as "a\r\nb".
        /// </summary>
        public String TextValue
        {
            get
            {
                return Text.Replace("&nlch;","\r\n");
            }

            set
            {
                Text = value.Replace("\r\n","&nlch;");
            }
        }

        public virtual bool LoadPostData(String postDataKey, NameValueCollection postCollection)
        {
            String oldVal = TextValue;
            String newVal = postCollection[postDataKey];
            // Comparing against TextValue rather than Text keeps an unchanged posted value that
            // contains CRLF from counting as a change.
            if (oldVal == null || !oldVal.Equals(newVal)) 
            {
                TextValue = newVal;
                return true;
            }
            return false;
        }
        #endregion
        #region TextChanged event support
        public event  EventHandler TextChanged;
        public virtual void RaisePostDataChangedEvent()
        {
            OnTextChanged(EventArgs.Empty);
        }
        protected virtual void OnTextChanged (EventArgs e)
        {
            if (TextChanged != null)
            {
                TextChanged(this, e);
            }
        }
        #endregion
    }
}
