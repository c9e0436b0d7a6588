using System.Xml;


namespace Valraria.External
{
	/// <summary>
	/// The AutoColumn object represents a 'column' node.
	/// NOTE: A 'column' node is an HTML column (i.e. <td> tag) as opposed to what is may be named.
	/// Node syntax: <column> AutoBlock[0..] </column>
	/// </summary>
	public class AutoColumn : AutoBase
	{
		/// <summary>
		/// Blocks
		/// </summary>
		public AutoBlock[] Blocks;

		/// <summary>
		/// Load
		/// </summary>
		public void Load( XmlNode node )
		{
			// A column is an HTML table cell; every child must be a block or NodeCheck throws.
			NodeName = "column";
			NodeCheck(node);

			// Any non-element child, such as a comment, fails the block name check.
			Blocks = new AutoBlock[ node.ChildNodes.Count ];
			int i = 0;

			foreach (XmlNode ChildNode in node.ChildNodes)
			{
				Blocks[ i ] = new AutoBlock();
				Blocks[ i++ ].Load(ChildNode);
			}
		}
	}
}
