using System;
using System.Runtime.InteropServices;

namespace Melratia.wdapi_dotnet
{
	/*
	 * Expose most of the external C-interface in the form of a .NET class
	 */
	
	/// <summary>
	/// Handler of an event: pEvent is the event in native memory, pData the context's pData.
	/// </summary>
	public delegate void EVENT_HANDLER_DOTNET(IntPtr pEvent, IntPtr pData);

	/* Structure used to pass the context values to the general event handler. */
	[StructLayout(LayoutKind.Sequential)]
	internal struct dotnet_ctx_t
	{
		/// <summary>
		/// The managed delegate must stay referenced for as long as native code can call back
		/// through this context, or it may be collected.
		/// </summary>
		internal EVENT_HANDLER_DOTNET func;
		internal IntPtr pData;
	}
}
