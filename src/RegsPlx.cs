/*
 * Declares the interrupt and transfer structures in the layout the native library uses.
 * WD_INTERRUPT carries a native pointer to commands plus a count, a kernel plugin call and
 * counters. Each WD_TRANSFER holds one WD_TRANSFER_CMD code in cmdTrans and keeps its value or
 * buffer pointer in the overlapping Data fields.
 */
using System;
using System.Runtime.InteropServices;

namespace Melratia.wdapi_dotnet
{
	/// <summary>
	/// The options are the distinct bits 1, 2 and 4, so they can be ORed into a UInt32 dwOptions
	/// field.
	/// </summary>
	public enum WD_INTERRUPT_OPTIONS
	{
		INTERRUPT_LEVEL_SENSITIVE = 0x1,
		INTERRUPT_CMD_COPY        = 0x2,
		INTERRUPT_CE_INT_ID       = 0x4
	}
	
	[StructLayout(LayoutKind.Sequential)]
	public struct WD_INTERRUPT {
		public UInt32 hInterrupt;
		public UInt32 dwOptions;
		public IntPtr Cmd;
		public UInt32 dwCmds;
		public WD_KERNEL_PLUGIN_CALL kpCall;
		public UInt32 fEnableOk;
		public UInt32 dwCounter;
		public UInt32 dwLost;
		public UInt32 fStopped;
	}
	
	public enum WD_INTERRUPT_WAIT_RESULT
	{
		INTERRUPT_RECEIVED,
		INTERRUPT_STOPPED,
		INTERRUPT_INTERRUPTED
	}

	/// <summary>
	/// Each group of ten holds eight codes in the same order: byte, word and dword read, then byte,
	/// word and dword write, then qword read and qword write.
	/// </summary>
	public enum WD_TRANSFER_CMD
	{
		CMD_NONE,
		CMD_END,
		CMD_MASK = 2,

		RP_BYTE = 10,
		RP_WORD = 11,
		RP_DWORD = 12,
		WP_BYTE = 13,
		WP_WORD = 14,
		WP_DWORD = 15,
		RP_QWORD = 16,
		WP_QWORD = 17,

		RP_SBYTE = 20,
		RP_SWORD = 21,      
		RP_SDWORD = 22,
		WP_SBYTE = 23,
		WP_SWORD = 24,      
		WP_SDWORD = 25,         
		RP_SQWORD = 26,
		WP_SQWORD = 27,  

        RM_BYTE = 30,
        RM_WORD = 31,
        RM_DWORD = 32,
        WM_BYTE = 33,
        WM_WORD = 34,
        WM_DWORD = 35,
        RM_QWORD = 36,
        WM_QWORD = 37,

        RM_SBYTE = 40,
        RM_SWORD = 41,
        RM_SDWORD = 42,
        WM_SBYTE = 43,
        WM_SWORD = 44,
        WM_SDWORD = 45,
        RM_SQWORD = 46,
        WM_SQWORD = 47
	}
	
	[StructLayout(LayoutKind.Sequential)]
	public struct WD_TRANSFER
	{
		/// <summary>
		/// All five fields start at offset 0, so the struct is as large as its largest member.
		/// Writing Dword changes only the low four bytes of Qword and leaves the upper four as they
		/// were.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Pack = 8)]
		public struct DATA
		{
			[FieldOffset(0)]
			public Byte Byte;
			[FieldOffset(0)]
			public UInt16 Word;
			[FieldOffset(0)]
			public UInt32 Dword;
			[FieldOffset(0)]
			public UInt64 Qword;
			[FieldOffset(0)]
			public IntPtr pBuffer;
		}

		public UInt32 dwPort;
		/// <summary>
		/// cmdTrans is a UInt32, so a WD_TRANSFER_CMD value must be cast before it is stored here,
		/// for example (UInt32)WD_TRANSFER_CMD.RM_DWORD gives 32.
		/// </summary>
		public UInt32 cmdTrans;
		public UInt32 dwBytes;   
		public UInt32 fAutoinc;   
		public UInt32 dwOptions;
		public DATA Data;
	}
}
