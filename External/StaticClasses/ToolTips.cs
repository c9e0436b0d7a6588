/*
 * Holds one tooltip text constant, for cancelling edit mode.
 */
using System;

namespace Valraria.External.StaticClasses
{
	public class ToolTips
	{
		public const String CancelEditMode			= "Cancel Edit mode";
	}
}
