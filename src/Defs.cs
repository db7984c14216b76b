/*
 * Declares the native entry point that turns a WinDriver status code into text, and a managed
 * wrapper that hands that text back as a .NET string. It also defines the status codes, the event
 * action bits, the event options and a sleep request struct, laid out to match the native side.
 * Status values returned as UInt32 are compared against WD_ERROR_CODES by casting, and the
 * unchecked casts below keep codes above 0x7FFFFFFF in the int range of the enum.
 */
using System;
using System.Runtime.InteropServices;

namespace Melratia.wdapi_dotnet
{
	/*
	 * General utils and auxiliary defines for the WinDriver library
	 */

	internal struct utils_nonmanaged
	{
		/* Mapping between WinDriver status codes and strings which describes them */
		[DllImport("wdapi811.dll")]
		unsafe public static extern sbyte* Stat2Str(UInt32 dwStatus);
	}

	/* Managed counterpart of utils_nonmanaged; the lower-case name matches it */
#pragma warning disable CS8981
	public class utils
#pragma warning restore CS8981
	{
		/* Text which describes a status code, from the native library */
		unsafe public static string Stat2Str(UInt32 dwStatus)
		{
			// The native call returns a pointer to a zero-terminated byte string, and the string
			// constructor copies the bytes up to the terminator. The managed result therefore does
			// not depend on the native buffer once this returns.
			return new string(utils_nonmanaged.Stat2Str(dwStatus));
		}
	}

	/// <summary>
	/// The enum has the default int base, so every code with the top bit set must be written with
	/// an unchecked cast. For example, 0xC0000001 is stored as -1073741823, and a UInt32 status of
	/// 0xC0000001 matches it only after a cast to int or to this enum.
	/// </summary>
	public enum WD_ERROR_CODES
	{
		/* WinDriver status codes */
		WD_STATUS_SUCCESS = 0x00000000, 
		/// <summary>
		/// 0xFFFFFFFF stored as an int is -1.
		/// </summary>
		WD_STATUS_INVALID_WD_HANDLE = unchecked((int)0xFFFFFFFF),
		/// <summary>
		/// This base value and the general codes after it count up by one, from 0x20000001 to
		/// 0x20000022, so a code can be found by its offset from this base.
		/// </summary>
		WD_WINDRIVER_STATUS_ERROR = 0x20000000, 
		WD_INVALID_HANDLE = 0x20000001, 
		WD_INVALID_PIPE_NUMBER = 0x20000002, 
		WD_READ_WRITE_CONFLICT = 0x20000003, 
		WD_ZERO_PACKET_SIZE = 0x20000004, 
		WD_INSUFFICIENT_RESOURCES = 0x20000005, 
		WD_UNKNOWN_PIPE_TYPE = 0x20000006, 
		WD_SYSTEM_INTERNAL_ERROR = 0x20000007, 
		WD_DATA_MISMATCH = 0x20000008, 
		WD_NO_LICENSE = 0x20000009, 
		WD_NOT_IMPLEMENTED = 0x2000000A, 
		WD_KERPLUG_FAILURE = 0x2000000B, 
		WD_FAILED_ENABLING_INTERRUPT = 0x2000000C, 
		WD_INTERRUPT_NOT_ENABLED = 0x2000000D, 
		WD_RESOURCE_OVERLAP = 0x2000000E,
		WD_DEVICE_NOT_FOUND = 0x2000000F, 
		WD_WRONG_UNIQUE_ID = 0x20000010,
		WD_OPERATION_ALREADY_DONE = 0x20000011,
		WD_INTERFACE_DESCRIPTOR_ERROR = 0x20000012,
		WD_SET_CONFIGURATION_FAILED = 0x20000013, 
		WD_CANT_OBTAIN_PDO = 0x20000014, 
		WD_TIME_OUT_EXPIRED = 0x20000015,
		WD_IRP_CANCELED = 0x20000016,
		WD_FAILED_USER_MAPPING = 0x20000017,
		WD_FAILED_KERNEL_MAPPING = 0x20000018,
		WD_NO_RESOURCES_ON_DEVICE = 0x20000019,
		WD_NO_EVENTS = 0x2000001A,
		WD_INVALID_PARAMETER = 0x2000001B,
		WD_INCORRECT_VERSION = 0x2000001C,
		WD_TRY_AGAIN = 0x2000001D,
		WD_WINDRIVER_NOT_FOUND = 0x2000001E,
		WD_INVALID_IOCTL = 0x2000001F,
		WD_OPERATION_FAILED = 0x20000020,
		
		/* Device operation error codes */
		WD_INVALID_32BIT_APP = 0x20000021,
		/// <summary>
		/// This is the last code of the run that starts at 0x20000000.
		/// </summary>
		WD_TOO_MANY_HANDLES = 0x20000022,
				
		/* USB error codes */
		WD_USBD_STATUS_SUCCESS = 0,

		/// <summary>
		/// This value is the single bit 0x40000000.
		/// </summary>
		WD_USBD_STATUS_PENDING = 0x40000000,
		/// <summary>
		/// The single top bit 0x80000000 becomes -2147483648 as an int. Every code below that
		/// starts with 0x8 has this bit set without the 0x40000000 bit.
		/// </summary>
		WD_USBD_STATUS_ERROR = unchecked((Int32)0x80000000),

		/// <summary>
		/// 0xC0000000 is exactly WD_USBD_STATUS_ERROR ORed with WD_USBD_STATUS_PENDING, and the
		/// codes in this block count up in the low bits from that value.
		/// </summary>
		WD_USBD_STATUS_HALTED               = unchecked((Int32)0xC0000000),
		WD_USBD_STATUS_CRC                  = unchecked((Int32)0xC0000001),
		WD_USBD_STATUS_BTSTUFF              = unchecked((Int32)0xC0000002),
		WD_USBD_STATUS_DATA_TOGGLE_MISMATCH = unchecked((Int32)0xC0000003),
		WD_USBD_STATUS_STALL_PID 		    = unchecked((Int32)0xC0000004),
		WD_USBD_STATUS_DEV_NOT_RESPONDING   = unchecked((Int32)0xC0000005),
		WD_USBD_STATUS_PID_CHECK_FAILURE    = unchecked((Int32)0xC0000006),
		WD_USBD_STATUS_UNEXPECTED_PID       = unchecked((Int32)0xC0000007),
		WD_USBD_STATUS_DATA_OVERRUN         = unchecked((Int32)0xC0000008),
		WD_USBD_STATUS_DATA_UNDERRUN        = unchecked((Int32)0xC0000009),
		WD_USBD_STATUS_RESERVED1            = unchecked((Int32)0xC000000A),
		WD_USBD_STATUS_RESERVED2            = unchecked((Int32)0xC000000B),
		
		WD_USBD_STATUS_BUFFER_OVERRUN       = unchecked((Int32)0xC000000C),
		WD_USBD_STATUS_BUFFER_UNDERRUN      = unchecked((Int32)0xC000000D),
		WD_USBD_STATUS_NOT_ACCESSED         = unchecked((Int32)0xC000000F),
		WD_USBD_STATUS_FIFO                 = unchecked((Int32)0xC0000010),
		WD_USBD_STATUS_XACT_ERROR           = unchecked((Int32)0xC0000011),
		WD_USBD_STATUS_BABBLE_DETECTED      = unchecked((Int32)0xC0000012),
		WD_USBD_STATUS_DATA_BUFFER_ERROR    = unchecked((Int32)0xC0000013),
				
		/// <summary>
		/// From here the codes step by a larger unit at each stage: 0x100 from 0xC0000A00 to
		/// 0xC0000F00, then 0x1000 up to 0xC0008000, then 0x10000 up to 0xC0050000.
		/// </summary>
		WD_USBD_STATUS_BAD_START_FRAME                     = unchecked((Int32)0xC0000A00),
		WD_USBD_STATUS_ISOCH_REQUEST_FAILED                = unchecked((Int32)0xC0000B00),
		WD_USBD_STATUS_FRAME_CONTROL_OWNED                 = unchecked((Int32)0xC0000C00),
		WD_USBD_STATUS_FRAME_CONTROL_NOT_OWNED             = unchecked((Int32)0xC0000D00),
		WD_USBD_STATUS_NOT_SUPPORTED                       = unchecked((Int32)0xC0000E00),
		WD_USBD_STATUS_INAVLID_CONFIGURATION_DESCRIPTOR    = unchecked((Int32)0xC0000F00),
		WD_USBD_STATUS_INSUFFICIENT_RESOURCES              = unchecked((Int32)0xC0001000),
		WD_USBD_STATUS_SET_CONFIG_FAILED                   = unchecked((Int32)0xC0002000),
		WD_USBD_STATUS_BUFFER_TOO_SMALL                    = unchecked((Int32)0xC0003000),
		WD_USBD_STATUS_INTERFACE_NOT_FOUND                 = unchecked((Int32)0xC0004000),
		WD_USBD_STATUS_INAVLID_PIPE_FLAGS                  = unchecked((Int32)0xC0005000),
		WD_USBD_STATUS_TIMEOUT                             = unchecked((Int32)0xC0006000),
		WD_USBD_STATUS_DEVICE_GONE                         = unchecked((Int32)0xC0007000),
		WD_USBD_STATUS_STATUS_NOT_MAPPED                   = unchecked((Int32)0xC0008000),
		WD_USBD_STATUS_CANCELED		                       = unchecked((Int32)0xC0010000),
		WD_USBD_STATUS_ISO_NOT_ACCESSED_BY_HW              = unchecked((Int32)0xC0020000),
		WD_USBD_STATUS_ISO_TD_ERROR                        = unchecked((Int32)0xC0030000),
		WD_USBD_STATUS_ISO_NA_LATE_USBPORT                 = unchecked((Int32)0xC0040000),
		WD_USBD_STATUS_ISO_NOT_ACCESSED_LATE               = unchecked((Int32)0xC0050000),

		/// <summary>
		/// These codes have only the top bit set, and they step by 0x100, listed here from
		/// 0x80000900 down to 0x80000100.
		/// </summary>
		WD_USBD_STATUS_ERROR_SHORT_TRANSFER                = unchecked((Int32)0x80000900),
		WD_USBD_STATUS_INTERNAL_HC_ERROR                   = unchecked((Int32)0x80000800),
		WD_USBD_STATUS_NO_BANDWIDTH                        = unchecked((Int32)0x80000700),
		WD_USBD_STATUS_INVALID_PIPE_HANDLE                 = unchecked((Int32)0x80000600),
		WD_USBD_STATUS_REQUEST_FAILED                      = unchecked((Int32)0x80000500),
		WD_USBD_STATUS_ERROR_BUSY                          = unchecked((Int32)0x80000400),
		WD_USBD_STATUS_INVALID_PARAMETER                   = unchecked((Int32)0x80000300),
		WD_USBD_STATUS_INVALID_URB_FUNCTION                = unchecked((Int32)0x80000200),
		WD_USBD_STATUS_NO_MEMORY                           = unchecked((Int32)0x80000100),
		
		/* status code for a stalled endpoint */
		WD_USBD_STATUS_ENDPOINT_HALTED                     = unchecked((Int32)0xC0000030)
	}
	
	/// <summary>
	/// Each value is a single bit, so several actions can be ORed together, for example WD_INSERT |
	/// WD_REMOVE gives 3. The enum has no Flags attribute, so ToString on a combined value prints
	/// the number rather than the names.
	/// </summary>
	public enum WD_EVENT_ACTION
	{
		/* This bit true if the event that occurred was that a device was removed from or inserted into the bus */
		WD_INSERT =   1,
		WD_REMOVE =   2,
		
		/* This bit true if the event that occurred was that the system is 'hot-docking' */
		WD_CPCI_REENUM = 8,
		
		/* This bits true if the event that occurred was a power management related event */
		WD_POWER_CHANGED_D0       = 0x10,
		/// <summary>
		/// The four device states use the bits from 0x10 to 0x80, and the system states below use
		/// the bits from 0x100 to 0x2000, so neither range overlaps the insert, remove or
		/// re-enumeration bits.
		/// </summary>
		WD_POWER_CHANGED_D1       = 0x20,
		WD_POWER_CHANGED_D2       = 0x40,
		WD_POWER_CHANGED_D3       = 0x80,
		WD_POWER_SYSTEM_WORKING   = 0x100,
		WD_POWER_SYSTEM_SLEEPING1 = 0x200,
		WD_POWER_SYSTEM_SLEEPING2 = 0x400,
		WD_POWER_SYSTEM_SLEEPING3 = 0x800,
		WD_POWER_SYSTEM_HIBERNATE = 0x1000,
		WD_POWER_SYSTEM_SHUTDOWN  = 0x2000
	}

	/// <summary>
	/// The two options are the separate bits 1 and 2, so both can be set at once as 3.
	/// </summary>
	public enum WD_EVENT_OPTION
	{
		WD_ACKNOWLEDGE = 1,		/* non-blocking event should be acknowledged/blocking event is acknowledged */
		WD_ACCEPT_CONTROL = 2		/* a device is being controlled */
	}
	
	/// <summary>
	/// Sequential layout keeps the two 32-bit fields in declared order, which gives an 8-byte
	/// struct in the same layout as the native one.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct WD_SLEEP
	{
		public UInt32 dwMicroSeconds;
		public UInt32 dwOptions;
	}
}
