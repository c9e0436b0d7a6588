/*
 * Sequential-layout structs that mirror the native Win32 SECURITY_ATTRIBUTES and
 * SECURITY_DESCRIPTOR records, so field order and field sizes must match the native definitions.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace CyteDor.NamedPipes
{
	[StructLayout(LayoutKind.Sequential)]
	public struct SECURITY_ATTRIBUTES
	{
		public int	nLength;
		public IntPtr	lpSecurityDescriptor;
		/// <summary>
		/// Marshals as a four-byte Win32 BOOL rather than a one-byte value.
		/// </summary>
		[MarshalAs(UnmanagedType.Bool)]
		public bool	bInheritHandle;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct SECURITY_DESCRIPTOR
	{
		private byte	Revision;
		private byte	Sbz1;
		private ushort	Control;
		private IntPtr	Owner;
		private IntPtr	Group;
		private IntPtr	Sacl;
		private IntPtr	Dacl;
	}
}
