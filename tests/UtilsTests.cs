/*
 * Checks that utils.Stat2Str maps known status codes to their text and returns a fallback message
 * for any unknown code.
 */
using System;
using Xunit;

namespace Melratia.wdapi_dotnet.Tests
{
	public class UtilsTests
	{
		[Fact]
		public void Stat2StrGivesTextOfCodeOrFallback()
		{
			Assert.Equal("Invalid parameter", utils.Stat2Str((UInt32)WD_ERROR_CODES.WD_INVALID_PARAMETER));
			Assert.Equal("USB: Stall PID", utils.Stat2Str(unchecked((UInt32)WD_ERROR_CODES.WD_USBD_STATUS_STALL_PID)));
			Assert.Equal("Unrecognized status code", utils.Stat2Str(0x12345678));
		}
	}
}
