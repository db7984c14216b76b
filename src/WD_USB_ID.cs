using System;
using System.Runtime.InteropServices;

namespace Melratia.wdapi_dotnet
{
	/*
	 * USB General Data Structures
	 */
	/* Vendor & product Ids */
	[StructLayout(LayoutKind.Sequential)]
	public struct WD_USB_ID {
		/// <summary>
		/// Both IDs are 32-bit here even though USB IDs are 16-bit values.
		/// </summary>
		public UInt32 dwVendorId;
		public UInt32 dwProductId;
	};
}
