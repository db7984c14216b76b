using System;
using System.Runtime.InteropServices;

namespace Melratia.wdapi_dotnet
{
	/* 
	* PCI General Slot Structures
	*/
	[StructLayout(LayoutKind.Sequential)]
	public struct WD_PCI_SLOT
	{
		public UInt32 dwBus;
		public UInt32 dwSlot;
		public UInt32 dwFunction;
	}

    /// <summary>
    /// Four bytes in total; uPadding keeps the size a multiple of four.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
	public struct WD_PCMCIA_SLOT
	{
		public byte uBus;       /* PCMCIA Bus */
		public byte uSocket;    /* PCMCIA Socket */
		public byte uFunction;  /* PCMCIA Function */
		public byte uPadding;   /* Padding */
	}
	
	/* 
	* PCI Configuration Dump
	*/
	[StructLayout(LayoutKind.Sequential)]
	public struct WD_PCI_CONFIG_DUMP
	{
		public WD_PCI_SLOT pciSlot;
		/// <summary>
		/// Points to unmanaged memory of at least dwBytes bytes; managed arrays are not pinned by
		/// this struct.
		/// </summary>
		public IntPtr pBuffer;
		public UInt32 dwOffset;
		public UInt32 dwBytes;
		/// <summary>
		/// Nonzero reads configuration space into pBuffer, zero writes from it.
		/// </summary>
		public UInt32 fIsRead;
		public UInt32 dwResult;
	}

	/* 
	 * PCI Device Scanning
	 */
	public enum WD_PCI_SCAN_OPTIONS
	{
		WD_PCI_SCAN_BY_TOPOLOGY = 0x00000001,
		WD_PCI_SCAN_DEFAULT = 0
	}
	
	/* 
	 * PCI ID by search by Vendor ID and Device ID
	 */
	[StructLayout(LayoutKind.Sequential)]
	public struct WD_PCI_ID
	{
		public UInt32 dwVendorId;
		public UInt32 dwDeviceId;
	}
	
	/// <summary>
	/// A class rather than a struct, so it is passed by reference, in the native layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public class WD_PCI_CARD_INFO
	{
		public WD_PCI_SLOT pciSlot;
		public WD_CARD Card;
	}
	
    /// <summary>
    /// Two 16-bit fields, four bytes with no padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
	public struct WD_PCMCIA_ID
	{
		public UInt16 wManufacturerId;	/* manufacturer ID */
		public UInt16 wCardId;		/* card ID */
	}
}
