/*
 * Loads a sections XML configuration once per user session and resolves content nodes and links
 * from it, then defines non-generic IComparer classes for sorting lists of application objects.
 * Most comparers cast both arguments to one expected type, pull out a key and pass it to
 * Comparer.DefaultInvariant, so strings compare culture-invariantly and a null key sorts before
 * any non-null one. Descending comparers get their order by passing the second argument first
 * rather than negating the result. TeamComparer and GroupComparer read public SortField and
 * Direction fields, which must be set before a sort begins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RenvaZa;
using RenvaZa.Comparers;
using Valraria.Data;

/// <summary>
/// Static helpers for the sections configuration; GetContentNode reads the document that
/// GetSectionsXMLDocument caches, so both see the same per-session instance.
/// </summary>
public class General
{
    public General()
    {

    }

	/// <summary>
	/// Builds an app-relative link from the node's first url child element and the given id, e.g.
	/// url 'news.aspx' with nodeId '42' gives '~/Content/news.aspx?CID=42'; a node with no url
	/// child throws NullReferenceException.
	/// </summary>
	public static string FormCIDUrl(System.Xml.XmlNode node, string nodeId)
	{
        return "~/Content/" + node["url"].InnerText + "?CID=" + nodeId;
	}

    /// <summary>
    /// The first call in a session loads ~/Config/sections.xml through an XmlDataSource and stores
    /// the document under a fixed session key; later calls return that same instance, so a caller's
    /// edits to it are seen by every later call in the session, and edits to the file are not
    /// picked up until a new session starts.
    /// </summary>
    public static System.Xml.XmlDocument GetSectionsXMLDocument(System.Web.UI.Page _Page)
    {
        System.Web.SessionState.HttpSessionState s = _Page.Session;
        if (s["__SectionsXMLDocumentSessionID"] == null)
        {
            System.Xml.XmlDocument doc;
            System.Web.UI.WebControls.XmlDataSource xmlDataSource = new System.Web.UI.WebControls.XmlDataSource();
            xmlDataSource.DataFile = "~/Config/sections.xml";
            doc = xmlDataSource.GetXmlDocument();
            s["__SectionsXMLDocumentSessionID"] = doc;
        }
        return (System.Xml.XmlDocument)s["__SectionsXMLDocumentSessionID"];
    }
    public static System.Xml.XmlNode GetContentNode(System.Web.UI.Page _Page, string ContentID)
    {
        // GetElementsByTagName returns section elements at any depth in document order, so the
        // first section whose id matches is the one returned.
        System.Xml.XmlDocument Doc = General.GetSectionsXMLDocument(_Page);
        System.Xml.XmlNodeList oList = Doc.GetElementsByTagName("section");
        foreach (System.Xml.XmlNode oNode in oList)
        {
            // Ids match case-insensitively by upper-casing both sides, so 'home' finds id='Home';
            // a section without an id attribute makes Attributes["id"] null and this line throws.
            string s = oNode.Attributes["id"].Value;
            if (s.ToUpper() == ContentID.ToUpper())
            {
                return oNode;
            }
            // Each section also needs a subsections child; its direct children are checked right
            // after their parent, so a matching subsection is returned before later top-level
            // sections are reached.
            System.Xml.XmlNodeList oSubSections = oNode["subsections"].ChildNodes;
            if (oSubSections.Count > 0)
            {
                foreach (System.Xml.XmlNode oSubNode in oSubSections)
                {
                    s = oSubNode.Attributes["id"].Value;
                    if (s.ToUpper() == ContentID.ToUpper())
                    {
                        return oSubNode;
                    }
                }
            }
        }
        // Null means no section or subsection carries that id, and callers must handle it.
        return null;
    }
}
namespace RenvaZa.Comparers
{
    // Comparison class to sort Address Book Objects.
    public class AddressBookComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            AddressBook one = (AddressBook)x;
            AddressBook two = (AddressBook)y;

            // Ascending by display name; a null name counts as smaller than any other.
            return Comparer.DefaultInvariant.Compare(one.DisplayName, two.DisplayName);
        }

    }

    public class OptionsComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            Option one = (Option)x;
            Option two = (Option)y;

            return Comparer.DefaultInvariant.Compare(one.DisplayValue, two.DisplayValue);
        }

    }
    
    public class UdfSetupTableItemComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            UdfSetupTableItem one = (UdfSetupTableItem)x;
            UdfSetupTableItem two = (UdfSetupTableItem)y;

            // Both items need an AlternateSortValue, since its Value is read from each before
            // comparing.
            return Comparer.DefaultInvariant.Compare(one.AlternateSortValue.Value, two.AlternateSortValue.Value); 
        }

    }

    public class UdfSetupTableItemDisplayNameComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            UdfSetupTableItem one = (UdfSetupTableItem)x;
            UdfSetupTableItem two = (UdfSetupTableItem)y;

            return Comparer.DefaultInvariant.Compare(one.Name.Value, two.Name.Value);
        }

    }


    public class OpportunityStageComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            OpportunityStage one = (OpportunityStage)x;
            OpportunityStage two = (OpportunityStage)y;

            // Passing two before one sorts in descending order of From.Value + To.Value, so the
            // stage with the largest combined key comes first.
            return Comparer.DefaultInvariant.Compare(two.From.Value + two.To.Value, one.From.Value + one.To.Value);
        }

    }

	public class OptionsComparerByFieldValueDesc : IComparer
	{
		public int Compare(object x, object y)
		{
			Option one = (Option)x;
			Option two = (Option)y;

			// Descending by FieldValue: with 'b' and 'a', two is passed first and 'b' ends up
			// ahead of 'a'.
			return Comparer.DefaultInvariant.Compare(two.FieldValue, one.FieldValue);
		}

	}

	public class OptionsComparerByFieldDisplayValueDesc : IComparer
	{
		public int Compare(object x, object y)
		{
			Option one = (Option)x;
			Option two = (Option)y;

			return Comparer.DefaultInvariant.Compare(two.FieldValue + one.DisplayValue, one.FieldValue + two.DisplayValue);
		}

	}
    
    public class OptionsComparerByFieldValue : IComparer
    {        
        public int Compare(object x, object y)
        {
            Option one = (Option)x;
            Option two = (Option)y;

            return Comparer.DefaultInvariant.Compare(one.FieldValue, two.FieldValue);
        }

    }    

	public class OptionsComparerByFieldIntegerValue : IComparer
	{
		public int Compare(object x, object y)
		{
			Option one = (Option)x;
			Option two = (Option)y;

			// Parsing both FieldValues as integers puts '9' before '10', where a string compare
			// would put it after; a non-numeric value throws FormatException and a null value
			// converts to 0.
			return Comparer.DefaultInvariant.Compare(Convert.ToInt32(one.FieldValue), Convert.ToInt32(two.FieldValue));
		}

	}
	public class OptionsComparerByFieldIntegerValueDesc : IComparer
	{
		public int Compare(object x, object y)
		{
			Option one = (Option)x;
			Option two = (Option)y;
			// Same integer parse as the ascending version, with the operands swapped for
			// descending order.
			return Comparer.DefaultInvariant.Compare(Convert.ToInt32(two.FieldValue), Convert.ToInt32(one.FieldValue));
		}

	}

	//Sorting by weight only
	public class OpportunityRoleComparerByWeightDescending : IComparer
	{
		public int Compare(object x, object y)
		{
			OpportunityRole one = (OpportunityRole)x;
			OpportunityRole two = (OpportunityRole)y;

			// Descending by Weight, so the heaviest role sorts first.
			return Comparer.DefaultInvariant.Compare(two.Weight.Value, one.Weight.Value);
		}
	}

    public class OpportunityStepComparer : IComparer
    {

        public int Compare(object x, object y)
        {
            OpportunityStep one = (OpportunityStep)x;
            OpportunityStep two = (OpportunityStep)y;

            // Ascending by Order, so the step with the lowest Order comes first.
            return Comparer.DefaultInvariant.Compare(one.Order.Value, two.Order.Value);
        }

    }
    public class OpportunityStepByDateComparer : IComparer
    {

        public int Compare(object x, object y)
        {
            OpportunityStep one = (OpportunityStep)x;
            OpportunityStep two = (OpportunityStep)y;

            // Start dates are held as text and parsed with the current culture on every
            // comparison; comparing Ticks gives the same order as comparing the DateTime values,
            // and an unparsable date throws FormatException.
            return Comparer.DefaultInvariant.Compare(DateTime.Parse(one.StartDate.DateValue).Ticks, DateTime.Parse(two.StartDate.DateValue).Ticks);
        }

    }
   
    public class OpportunityActivityComparer : IComparer
    {

        public int Compare(object x, object y)
        {
            OpportunityActivity one = (OpportunityActivity)x;
            OpportunityActivity two = (OpportunityActivity)y;

            return Comparer.DefaultInvariant.Compare(one.Order.Value, two.Order.Value);
        }

    }
    
    public class StandingComparerDesc : IComparer
    {

        public int Compare(object x, object y)
        {
            OpportunityStanding one = (OpportunityStanding)x;
            OpportunityStanding two = (OpportunityStanding)y;

            // Descending by Score, so the highest-scoring standing is first.
            return Comparer.DefaultInvariant.Compare(two.Score.Value, one.Score.Value);
        }

    }

    public class UserComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            // Only x's runtime type name is checked and y is cast to the same type, so one list
            // must not mix Option and User objects.
            if (x.GetType().Name == "Option")
            {
                Option one = (Option)x;
                Option two = (Option)y;
                
                try
                {
                    // An empty FieldValue sorts first: for '' against '5' the result is -1, so a
                    // blank entry leads the list.
                    if (one.FieldValue == "" && two.FieldValue != "") return -1;
                    if (two.FieldValue == "" && one.FieldValue != "") return 1;

                    // Sort users in [brackets] last

                    if (one.DisplayValue.StartsWith("[") && !two.DisplayValue.StartsWith("["))
                    {
                        return 1;
                    }
                    else if (two.DisplayValue.StartsWith("[") && !one.DisplayValue.StartsWith("["))
                    {
                        return -1;
                    }
                    else
                    {
                        // When neither or both values are bracketed, plain invariant text order
                        // applies, so '[Ann]' precedes '[Bob]' within the bracketed tail.
                        return Comparer.DefaultInvariant.Compare(one.DisplayValue, two.DisplayValue);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            else
            {
                if (x.GetType().Name == "User")
                {
                    User one = (User)x;
                    User two = (User)y;
                    
                    try
                    {
                        // The User branch applies the same three rules to DisplayName: empty names
                        // first, bracketed names last, invariant order in between.
                        if (one.DisplayName == "" && two.DisplayName != "") return -1;
                        if (two.DisplayName == "" && one.DisplayName != "") return 1;

                        // Sort users in [brackets] last
                        if (one.DisplayName.StartsWith("[") && !two.DisplayName.StartsWith("["))
                        {
                            return 1;
                        }
                        else if (two.DisplayName.StartsWith("[") && !one.DisplayName.StartsWith("["))
                        {
                            return -1;
                        }
                        else
                        {
                            return Comparer.DefaultInvariant.Compare(one.DisplayName, two.DisplayName);
                        }
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
                else
                {
                    // Objects that are neither Option nor User compare as equal, which leaves
                    // their relative order to the sorting algorithm.
                    return 0;
                }
            }
        }

    }

    public class UserObjectComparerByDisplayName : IComparer
    {
        public int Compare(object x, object y)
        {
            User One = (User) x;
            User Two = (User) y;
            
            // Plain ascending order by DisplayName, with no special handling for empty or
            // bracketed names.
            return Comparer.DefaultInvariant.Compare(One.DisplayName, Two.DisplayName);
        }

    }   
    
    public class OptionFieldValueComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            Option one = (Option)x;
            Option two = (Option)y;

            try
            {
                try
                {
                    // Both values are parsed first; if either is not an integer, the empty catch
                    // drops through to the text compare below. For '9' against '10' the result is
                    // -1, while '9' against 'abc' is compared as text.
                    int oneNumber = Convert.ToInt32(one.FieldValue);
                    int twoNumber = Convert.ToInt32(two.FieldValue);
                    return Comparer.DefaultInvariant.Compare(oneNumber, twoNumber);
                }
                catch
                {
                }

                return Comparer.DefaultInvariant.Compare(one.FieldValue, two.FieldValue);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }

    public class UDFComparer : IComparer
    {

        public int Compare(object x, object y)
        {
            UdfDefinition one = (UdfDefinition)x;
            UdfDefinition two = (UdfDefinition)y;

            // AlternateSortValue is compared as a whole object here, not through its Value.
            return Comparer.DefaultInvariant.Compare(one.AlternateSortValue, two.AlternateSortValue);
        }

    }

    public class KeyFieldComparer : IComparer
    {

        public int Compare(object x, object y)
        {
            KeyFieldDefinition one = (KeyFieldDefinition)x;
            KeyFieldDefinition two = (KeyFieldDefinition)y;

            // Descending by KeyFieldSortValue read as an integer: for 3 and 7, the 7 comes first;
            // a non-numeric value throws FormatException.
            return Comparer.DefaultInvariant.Compare(Convert.ToInt32(two.KeyFieldSortValue), Convert.ToInt32(one.KeyFieldSortValue));
        }

    }

    public class UDFItemComparerBySortIndex : IComparer
    {
        public int Compare(object x, object y)
        {
            Option one = (Option)x;
            Option two = (Option)y;

            try
            {
                // Ascending by AlternateSortValue, so the smallest sort index is first.
                return Comparer.DefaultInvariant.Compare(one.AlternateSortValue, two.AlternateSortValue);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }

    public class UDFComparerByLabel : IComparer
    {
        public int Compare(object x, object y)
        {
            MaxField one = (MaxField)x;
            MaxField two = (MaxField)y;

            // Labels are compared only when both fields lack a SortIndex; an empty SortIndex
            // sorts before any other, keeping the order consistent.
            if (one.SortIndex.Length == 0 && two.SortIndex.Length == 0)
            {
                // Sort alphabetically.
                return Comparer.DefaultInvariant.Compare(one.Label, two.Label);
            }

            // Reached when at least one field has a SortIndex; if both fields have a Definition,
            // its AlternateSortValue decides instead of SortIndex.
            if (one.Definition != null && two.Definition != null)
                return Comparer.DefaultInvariant.Compare(one.Definition.AlternateSortValue, two.Definition.AlternateSortValue);

            // Otherwise the SortIndex values are compared with the invariant comparer.
            return Comparer.DefaultInvariant.Compare(one.SortIndex, two.SortIndex);
        }
    }

    public class UDFComparerByKey : IComparer
    {

        public int Compare(object x, object y)
        {
            UdfDefinition one = (UdfDefinition)x;
            UdfDefinition two = (UdfDefinition)y;

            // Ascending by Key, comparing the keys themselves.
            return Comparer.DefaultInvariant.Compare(one.Key, two.Key);
        }

    }

    public class TaskComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            // Casts and forwards to the typed overload, so a non-Task argument throws
            // InvalidCastException before any comparison.
            return Compare((Task)x, (Task)y);
        }

        private int Compare(Task x, Task y)
        {            
            // Parses each task's DateTime text with the current culture, so earlier dates sort
            // first.
            return Comparer.DefaultInvariant.Compare(DateTime.Parse(x.DateTime.Value).Ticks, DateTime.Parse(y.DateTime.Value).Ticks);            
        }

    }

    public class ApptComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return Compare((Appointment)x, (Appointment)y);
        }

        private int Compare(Appointment x, Appointment y)
        {
            // Same date handling as TaskComparer: appointments are ordered by parsed start time,
            // earliest first.
            return Comparer.DefaultInvariant.Compare(DateTime.Parse(x.DateTime.Value).Ticks, DateTime.Parse(y.DateTime.Value).Ticks);
        }
    }
   
    public class AppMemberComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return Compare((AppMember)x, (AppMember)y);
        }

        private int Compare(AppMember x, AppMember y)
        {
            // Ascending by DisplayName.
            return Comparer.DefaultInvariant.Compare(x.DisplayName, y.DisplayName);
        }

    }

	public class ResourceComparer : IComparer
	{
		public int Compare(object x, object y)
		{
            return Compare((Resource)x, (Resource)y);
		}
        private int Compare(Resource x, Resource y)
        {
            // Ascending by Name.Value.
            return Comparer.DefaultInvariant.Compare(x.Name.Value, y.Name.Value);
        }
	}

    public class AnnouncementsComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            Option one = (Option)x;
            Option two = (Option)y;

            // Descending by AlternateSortValue, so the largest value is listed first.
            return Comparer.DefaultInvariant.Compare(two.AlternateSortValue, one.AlternateSortValue);
        }

    }

    public class ColumnSetupComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return Compare((ColumnSetup)x, (ColumnSetup)y);
        }

        /// <summary>
        /// The public typed overload lets callers compare ColumnSetup objects directly without
        /// casting to object.
        /// </summary>
        public int Compare(ColumnSetup x, ColumnSetup y)
        {
            return Comparer.DefaultInvariant.Compare(x.Name.Value, y.Name.Value);
        }

    }

    public class FavoriteListComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return Compare((FavoriteList)x, (FavoriteList)y);
        }

        public int Compare(FavoriteList x, FavoriteList y)
        {
            // Ascending by DisplayName.
            return Comparer.DefaultInvariant.Compare(x.DisplayName, y.DisplayName);
        }

    }

    public class MaxFieldComparerByName : IComparer
    {
        public int Compare(object x, object y)
        {
            return Compare((MaxField)x, (MaxField)y);
        }

        public int Compare(MaxField x, MaxField y)
        {
            // Ascending by Label.
            return Comparer.DefaultInvariant.Compare(x.Label, y.Label);
        }

    }

    public class TeamComparer : IComparer
    {
        /// <summary>
        /// SortField is matched case-insensitively against 'ClassType' and 'Name'; it must be set
        /// before sorting, because a null value throws NullReferenceException on ToUpper.
        /// </summary>
        public string SortField;
        /// <summary>
        /// Any Direction other than Ascending sorts descending; the branches swap the operands
        /// instead of negating the result.
        /// </summary>
        public System.Web.UI.WebControls.SortDirection Direction;
        public int Compare(object x, object y)
        {
            Team one = (Team)x;
            Team two = (Team)y;

            if (SortField.ToUpper() == "ClassType".ToUpper())
            {
                if(Direction == System.Web.UI.WebControls.SortDirection.Ascending)
                    return one.Type.CompareTo(two.Type);
                else
                    return two.Type.CompareTo(one.Type);
            }
            else if (SortField.ToUpper() == "Name".ToUpper())
            {
                if (Direction == System.Web.UI.WebControls.SortDirection.Ascending)
                    return one.Name.Value.CompareTo(two.Name.Value);
                else
                    return two.Name.Value.CompareTo(one.Name.Value);
            }
            // Any other SortField makes every pair of teams compare as equal.
            return 0;
        }
    }

    public class GroupComparer : IComparer
    {
        /// <summary>
        /// Same SortField and Direction contract as TeamComparer; a null SortField throws here as
        /// well.
        /// </summary>
        public string SortField;
        public System.Web.UI.WebControls.SortDirection Direction;
        public int Compare(object x, object y)
        {
            Group one = (Group)x;
            Group two = (Group)y;

            if (SortField.ToUpper() == "Name".ToUpper())
            {
                if (Direction == System.Web.UI.WebControls.SortDirection.Ascending)
                    return one.Name.Value.CompareTo(two.Name.Value);
                else
                    return two.Name.Value.CompareTo(one.Name.Value);
            }
            else
            {
                if (Direction == System.Web.UI.WebControls.SortDirection.Ascending)
                    return one.Name.Value.CompareTo(two.Name.Value);
                else
                    return two.Name.Value.CompareTo(one.Name.Value);
            }
        }
    }
    
    public class UdfSetupComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            UdfSetup one = (UdfSetup)x;
            UdfSetup two = (UdfSetup)y;
            // Ascending by Name.Value.
            return Comparer.DefaultInvariant.Compare(one.Name.Value, two.Name.Value); 
        }

    }

    public class GroupByNameComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            // Ascending by Name.Value; unlike GroupComparer it needs no setup and has no
            // direction.
            return Comparer.DefaultInvariant.Compare(((Group)x).Name.Value, ((Group)y).Name.Value);
        }
    }


}

namespace RenvaZa
{
    public partial class PBCBTreeView : System.Web.UI.WebControls.TreeView
    {
    /// <summary>
    /// Subscribers receive the sender and a CheckedNodeEventArgs; the event stays null until a
    /// handler is attached.
    /// </summary>
    public event CheckboxClickHandler CheckboxClick;

    /// <summary>
    /// Signature every CheckboxClick handler must match.
    /// </summary>
    public delegate void CheckboxClickHandler(object sender, CheckedNodeEventArgs e);
    }
}
