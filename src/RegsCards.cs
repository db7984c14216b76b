using System;
using System.Runtime.InteropServices;

namespace Melratia.wdapi_dotnet
{	
	/*
	 * Definitions for the supported cards
	 */

	public enum WD_ITEM_OPTIONS
	{
		/// <summary>
		/// Bit flags; both may be set in WD_ITEMS.dwOptions.
		/// </summary>
		WD_ITEM_DO_NOT_MAP_KERNEL = 1,
		WD_ITEM_ALLOW_CACHE = 2
	}	

	/* Memory range of a card */
	[StructLayout(LayoutKind.Sequential)]
	public struct MEM
	{
		public UInt32 dwPhysicalAddr;	/* start of the range on the bus */
		public UInt32 dwBytes;
		/// <summary>
		/// Where the range is mapped for the kernel, unless WD_ITEM_DO_NOT_MAP_KERNEL is set, and
		/// for user code.
		/// </summary>
		public IntPtr pKernelAddr;
		public IntPtr pUserAddr;
		public UInt32 dwBar;
	}

	/* I/O port range of a card */
	[StructLayout(LayoutKind.Sequential)]
	public struct I_O
	{
		public UInt32 dwAddr;	/* first port */
		public UInt32 dwBytes;
		public UInt32 dwBar;
	}

	/* Interrupt of a card */
	[StructLayout(LayoutKind.Sequential)]
	public struct INT
	{
		public UInt32 dwInterrupt;
		/// <summary>
		/// WD_INTERRUPT_OPTIONS bits.
		/// </summary>
		public UInt32 dwOptions;
		/// <summary>
		/// Handle that the driver gives the interrupt, as WD_INTERRUPT.hInterrupt.
		/// </summary>
		public UInt32 hInterrupt;
	}

	/* Bus that the card sits on */
	[StructLayout(LayoutKind.Sequential)]
	public struct WD_BUS
	{
		public UInt32 dwBusType;
		public UInt32 dwBusNum;
		public UInt32 dwSlotFunc;
	}

	/* Item that carries a plain value */
	[StructLayout(LayoutKind.Sequential)]
	public struct VAL
	{
		public UInt32 dwVal;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct WD_ITEMS
	{		
		/// <summary>
		/// All members overlap at offset 0, so only the member matching the item type is meaningful
		/// at a time.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Pack = 8)]
		public struct _I
		{			
			[FieldOffset(0)] public MEM Mem;
			[FieldOffset(0)] public I_O IO;
			[FieldOffset(0)] public INT Int;
			[FieldOffset(0)] public WD_BUS Bus;
			[FieldOffset(0)] public VAL Val;
		};
		
		public UInt32 item;
		public UInt32 fNotSharable;
		public UInt32 dwContext;
		public UInt32 dwOptions;
		/// <summary>
		/// Must stay last; the native layout puts the four 32-bit header fields before the union.
		/// </summary>
		public _I I;
	}

	/* Resources of a card */
	[StructLayout(LayoutKind.Sequential)]
	public struct WD_CARD
	{
		public const int WD_CARD_ITEMS = 20;

		/// <summary>
		/// Number of entries of Item in use.
		/// </summary>
		public UInt32 dwItems;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = WD_CARD_ITEMS)]
		public WD_ITEMS[] Item;
	}
}
