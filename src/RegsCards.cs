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
}
