using System;
using System.Xml;


namespace Valraria.External
{
	/// <summary>
	/// The AutoField object represents a 'field' node.
	/// Node syntax: <field label="" type=""/>
	/// </summary>
	public class AutoField : AutoBase
	{
		/// <summary>
		/// Id
		/// </summary>
		public string Id;
		/// <summary>
		/// Label
		/// </summary>
		public string Label;
		/// <summary>
		/// Type
		/// </summary>
		public string Type;
		/// <summary>
		/// Width
		/// </summary>
		public int Width;
		/// <summary>
		/// RowCount
		/// </summary>
		public int RowCount;
		/// <summary>
		/// LabelPosition
		/// </summary>
		public string LabelPosition;
		/// <summary>
		/// EndOfRow
		/// </summary>
		public bool EndOfRow;

		/// <summary>
		/// AutoField
		/// </summary>
		public AutoField() 
		{
			// Defaults used for any attribute missing from the field node: width 10, one row, ends
			// its row, textbox, label on the left.
			Width = 10;
			RowCount = 1;
			EndOfRow = true;
			Type = "textbox";
			LabelPosition = "left";
		}

		/// <summary>
		/// Load
		/// </summary>
		public void Load( XmlNode node )
		{
			NodeName = "field";
			NodeCheck(node);
			SetAttribute( ref Id, node, "id" );
			SetAttribute(ref Type, node, "type");
			SetAttribute(ref Width, node, "width" );
			SetAttribute(ref Label, node, "label");
			SetAttribute(ref RowCount, node, "rowcount");
			SetAttribute(ref EndOfRow, node, "endofrow");
			SetAttribute(ref LabelPosition, node, "labelposition");
		}
	}
}
