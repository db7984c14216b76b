/*
 * Stand-in for the native library wdapi811.dll, which cannot be had here.
 * It holds only Stat2Str: the text for each status code of WD_ERROR_CODES (src/Defs.cs),
 * and one fallback text for a code that it does not know.
 */

const char *Stat2Str(unsigned int dwStatus)
{
	switch (dwStatus)
	{
	/* Driver status codes */
	case 0x00000000: return "Success";
	case 0xFFFFFFFF: return "Invalid WD handle";
	case 0x20000000: return "Driver status error";
	case 0x20000001: return "Invalid handle";
	case 0x20000002: return "Invalid pipe number";
	case 0x20000003: return "Read/write conflict";
	case 0x20000004: return "Zero packet size";
	case 0x20000005: return "Insufficient resources";
	case 0x20000006: return "Unknown pipe type";
	case 0x20000007: return "System internal error";
	case 0x20000008: return "Data mismatch";
	case 0x20000009: return "No license";
	case 0x2000000A: return "Not implemented";
	case 0x2000000B: return "Kernel plug-in failure";
	case 0x2000000C: return "Failed enabling interrupt";
	case 0x2000000D: return "Interrupt not enabled";
	case 0x2000000E: return "Resource overlap";
	case 0x2000000F: return "Device not found";
	case 0x20000010: return "Wrong unique ID";
	case 0x20000011: return "Operation already done";
	case 0x20000012: return "Interface descriptor error";
	case 0x20000013: return "Set configuration failed";
	case 0x20000014: return "Can't obtain PDO";
	case 0x20000015: return "Time out expired";
	case 0x20000016: return "IRP canceled";
	case 0x20000017: return "Failed user mapping";
	case 0x20000018: return "Failed kernel mapping";
	case 0x20000019: return "No resources on device";
	case 0x2000001A: return "No events";
	case 0x2000001B: return "Invalid parameter";
	case 0x2000001C: return "Incorrect version";
	case 0x2000001D: return "Try again";
	case 0x2000001E: return "Driver not found";
	case 0x2000001F: return "Invalid IOCTL";
	case 0x20000020: return "Operation failed";
	case 0x20000021: return "Invalid 32-bit application";
	case 0x20000022: return "Too many handles";

	/* USB status codes */
	case 0x40000000: return "USB: Pending";
	case 0x80000000: return "USB: Error";
	case 0xC0000000: return "USB: Halted";
	case 0xC0000001: return "USB: CRC error";
	case 0xC0000002: return "USB: Bit stuffing error";
	case 0xC0000003: return "USB: Data toggle mismatch";
	case 0xC0000004: return "USB: Stall PID";
	case 0xC0000005: return "USB: Device not responding";
	case 0xC0000006: return "USB: PID check failure";
	case 0xC0000007: return "USB: Unexpected PID";
	case 0xC0000008: return "USB: Data overrun";
	case 0xC0000009: return "USB: Data underrun";
	case 0xC000000A: return "USB: Reserved 1";
	case 0xC000000B: return "USB: Reserved 2";
	case 0xC000000C: return "USB: Buffer overrun";
	case 0xC000000D: return "USB: Buffer underrun";
	case 0xC000000F: return "USB: Not accessed";
	case 0xC0000010: return "USB: FIFO error";
	case 0xC0000011: return "USB: Transaction error";
	case 0xC0000012: return "USB: Babble detected";
	case 0xC0000013: return "USB: Data buffer error";
	case 0xC0000030: return "USB: Endpoint halted";
	case 0xC0000A00: return "USB: Bad start frame";
	case 0xC0000B00: return "USB: Isochronous request failed";
	case 0xC0000C00: return "USB: Frame control owned";
	case 0xC0000D00: return "USB: Frame control not owned";
	case 0xC0000E00: return "USB: Not supported";
	case 0xC0000F00: return "USB: Invalid configuration descriptor";
	case 0xC0001000: return "USB: Insufficient resources";
	case 0xC0002000: return "USB: Set configuration failed";
	case 0xC0003000: return "USB: Buffer too small";
	case 0xC0004000: return "USB: Interface not found";
	case 0xC0005000: return "USB: Invalid pipe flags";
	case 0xC0006000: return "USB: Timeout";
	case 0xC0007000: return "USB: Device gone";
	case 0xC0008000: return "USB: Status not mapped";
	case 0xC0010000: return "USB: Canceled";
	case 0xC0020000: return "USB: Isochronous packet not accessed by hardware";
	case 0xC0030000: return "USB: Isochronous TD error";
	case 0xC0040000: return "USB: Isochronous packet not accessed, late in USB port";
	case 0xC0050000: return "USB: Isochronous packet not accessed, late";
	case 0x80000900: return "USB: Short transfer";
	case 0x80000800: return "USB: Internal host controller error";
	case 0x80000700: return "USB: No bandwidth";
	case 0x80000600: return "USB: Invalid pipe handle";
	case 0x80000500: return "USB: Request failed";
	case 0x80000400: return "USB: Busy";
	case 0x80000300: return "USB: Invalid parameter";
	case 0x80000200: return "USB: Invalid URB function";
	case 0x80000100: return "USB: No memory";
	}
	return "Unrecognized status code";
}
