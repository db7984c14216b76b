using System;
using System.Runtime.InteropServices;

namespace Melratia.wdapi_dotnet
{
	/*
	Kernel Plugin interface
	*/

	/* Standard Call for executing a custom kernel plugin command */
	[StructLayout(LayoutKind.Sequential)]
	public struct WD_KERNEL_PLUGIN_CALL
	{
		/// <summary>
		/// Handle previously returned when the plug-in was opened.
		/// </summary>
		public UInt32 hKernelPlugIn;
		public UInt32 dwMessage;
		/// <summary>
		/// Unmanaged pointer; the memory must stay valid until the call returns.
		/// </summary>
		public IntPtr pData;
		public UInt32 dwResult;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct WD_KERNEL_PLUGIN
	{
		public UInt32 hKernelPlugIn;
		
		/// <summary>
		/// Marshaled as ANSI null-terminated strings; non-ASCII characters may not survive
		/// conversion.
		/// </summary>
		[MarshalAs(UnmanagedType.LPStr)]
		public string pcDriverName;
		
		[MarshalAs(UnmanagedType.LPStr)]
		public string pcDriverPath;
		
		public IntPtr pOpenData;
	}
}
