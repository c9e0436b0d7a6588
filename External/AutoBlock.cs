using System.Xml;

namespace Valraria.External
{
	/// <summary>
	/// The AutoBlock object represents a 'block' node.
	/// Node syntax: <block *type="dynamic" id="sortmode"/> 
	/// OR
	/// <block title=""> AutoField[0..] </block>
	/// *1st syntax is dynamic, the 2nd is not!
	/// </summary>
	public class AutoBlock : AutoBase
	{
		/// <summary>
		/// Fields
		/// </summary>
		public AutoField[] Fields;
		/// <summary>
		/// Dynamic
		/// </summary>
		public bool Dynamic;
		/// <summary>
		/// DynamicId
		/// </summary>
		public string DynamicId;
		/// <summary>
		/// Title
		/// </summary>
		public string Title;

		/// <summary>
		/// AutoBlock
		/// </summary>
		public AutoBlock()
		{
			Dynamic = false;
		}

		/// <summary>
		/// Load
		/// </summary>
		public void Load( XmlNode node )
		{
			NodeName = "block";
			NodeCheck(node);

			// The attribute name is "dynamic", read as a bool; Dynamic stays false when it is
			// absent.
			SetAttribute(ref Dynamic, node, "dynamic");

			if (Dynamic)
			{
				// Dynamic blocks read only id; Title and Fields stay null.
				SetAttribute(ref DynamicId, node, "id");
			}
			else
			{
				SetAttribute(ref Title, node, "title");

				// Each child must be a field node, or NodeCheck throws.
				Fields = new AutoField[ node.ChildNodes.Count ];
				int i = 0;

				foreach (XmlNode ChildNode in node.ChildNodes)
				{
					Fields[ i ] = new AutoField();
					Fields[ i++ ].Load( ChildNode );
				}
			}
		}
	}
}
