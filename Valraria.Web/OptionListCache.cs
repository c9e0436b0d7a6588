using System;
using System.Web;
using System.Web.UI;
using Valraria;
using Valraria.Web;
using Valraria.Data;

// OptionList DECORATOR class
public static class OptionListCache
{
    ///////////////////////////////////
    public static OptionList ReadList( System.Web.UI.Page ParentPage, Valraria.Data.OptionAccess oOptionAccess, MxField Field )
    {
        return ReadList( ParentPage, oOptionAccess, Field, false );
    } // ReadList()

    ///////////////////////////////////
    public static OptionList ReadList( System.Web.UI.Page ParentPage, Valraria.Data.OptionAccess oOptionAccess, MxField Field, bool bNewRecord )
    {
        // Both arguments are checked before the cache setting, so bad input fails even when
        // caching would hide it.
        if ( ( null == Field ) )
            throw new System.Exception( "OptionListCache:ReadList: Field is null." );

        if ( ( null == oOptionAccess ) )
            throw new System.Exception( "OptionListCache:ReadList: OptionAccess is not set." );

        // Check to see if caching is enabled.  If it isn't, just call the ORIGINAL
        // class and return to it's caller.
        bool bCachingEnabled = OptionListCache.GetCacheSetting( ParentPage );
        // The cache is per session and keyed by option list id, so two fields sharing a list id
        // share one cached list, and the bNewRecord of the first call decides what is stored.
        if ( true == bCachingEnabled )
        {
            // Look for option list in our session variable before creating it
            string strFieldName = "__optListCache_" + Field.OptionListId.ToString();

            // Does the cache variable exist?  If not, add it to the Session collection
            if ( null == ParentPage.Session[ strFieldName ] )
                ParentPage.Session.Add( strFieldName,
                                        oOptionAccess.ReadList( Field, bNewRecord ) );

            // Return the contents of of the cache version
            return (OptionList)ParentPage.Session[ strFieldName ];
        } // if ( true == bCachingEnabled )
        else
            return oOptionAccess.ReadList( Field, bNewRecord );
    } // ReadList()

    public static OptionList ReadAllUsersAndGroups( System.Web.UI.Page ParentPage, Valraria.Data.OptionAccess oOptionAccess, Valraria.Data.MxField field, bool bNewRecord )
    {
        if ( null == oOptionAccess )
            throw new System.Exception( "OptionListCache:ReadList: OptionAccess is not set." );

        // Check to see if caching is enabled.  If it isn't, just call the ORIGINAL
        // class and return to it's caller.
        bool bCachingEnabled = OptionListCache.GetCacheSetting( ParentPage );
        if ( true == bCachingEnabled )
        {
            // Look for option list in our session variable before creating it
            string strFieldName = "__optListCache_ReadAllUsersAndGroups";

            // Does the cache variable exist?  If not, add it to the Session collection
            if ( null == ParentPage.Session[ strFieldName ] )
                ParentPage.Session.Add( strFieldName,
                                        oOptionAccess.ReadAllUsersAndGroups( field, bNewRecord ) );

            // Return the contents of of the cache version
            return (OptionList)ParentPage.Session[ strFieldName ];
        } // if ( true == bCachingEnabled )
        else
        {
            return oOptionAccess.ReadAllUsersAndGroups( field, bNewRecord );
        }
    }

    private static bool GetCacheSetting( System.Web.UI.Page ParentPage )
    {
        // A missing flag counts as enabled; only a stored value that converts to false turns
        // caching off. A value that cannot convert throws.
        object obCacheFlag = ParentPage.Session[ "EnableOptionListCaching" ];

        if ( null == obCacheFlag )
            return true;
        else
            return Convert.ToBoolean( obCacheFlag );
    }

}
