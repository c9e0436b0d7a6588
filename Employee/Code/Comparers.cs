using System;
using System.Collections;

namespace Valraria.Employee.Comparers
{
	// The Employee pages' sort orders: those the shared RenvaZa code has, under the names the
	// pages use.

	/// <summary>Address books by display name.</summary>
	public class AddressBookComparer : RenvaZa.Comparers.AddressBookComparer
	{
	}
}

namespace Valraria.Employee.Comparers
{
	/// <summary>Options by display text.</summary>
	public class OptionsComparer : RenvaZa.Comparers.OptionsComparer
	{
	}

	/// <summary>User-defined fields by their sort value.</summary>
	public class UDFComparer : RenvaZa.Comparers.UDFComparer
	{
	}

	/// <summary>Tasks by date.</summary>
	public class TaskComparer : RenvaZa.Comparers.TaskComparer
	{
	}

	/// <summary>Appointments by date.</summary>
	public class ApptComparer : RenvaZa.Comparers.ApptComparer
	{
	}

	/// <summary>Announcements by their sort value, the latest first.</summary>
	public class AnnouncementsComparer : RenvaZa.Comparers.AnnouncementsComparer
	{
	}
}

namespace Valraria.Employee.Comparers
{
	/// <summary>Options by display text, descending.</summary>
	public class OptionsComparerByFieldDisplayValueDesc : RenvaZa.Comparers.OptionsComparerByFieldDisplayValueDesc
	{
	}
}
