/*
 * Checks that the library's interop structures marshal to the byte layout native code reads, by
 * writing each structure into unmanaged memory with Marshal.StructureToPtr and reading raw offsets
 * back. Offsets come from Marshal.OffsetOf and SizeOf, so the tests check the order and nesting of
 * fields rather than fixed numbers. Reads of multi-byte values assume a little-endian host.
 * Buffers holding reference fields are released with DestroyStructure before FreeHGlobal.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

namespace Melratia.wdapi_dotnet.Tests
{
	/* Puts the library's structures into native memory and reads them back as native code sees them */
	public class MarshalTests
	{
		[Fact]
		public void CardItemsKeepHeaderThenUnion()
		{
			WD_PCI_CARD_INFO info = new WD_PCI_CARD_INFO();
			info.pciSlot.dwBus = 3;
			info.Card.dwItems = 2;
			// Item gets all WD_CARD_ITEMS entries while dwItems marks only the first two as used.
			info.Card.Item = new WD_ITEMS[WD_CARD.WD_CARD_ITEMS];
			info.Card.Item[0].item = 1;
			info.Card.Item[0].fNotSharable = 1;
			info.Card.Item[0].dwContext = 0x55;
			info.Card.Item[0].dwOptions = (UInt32)WD_ITEM_OPTIONS.WD_ITEM_DO_NOT_MAP_KERNEL;
			info.Card.Item[0].I.Mem.dwPhysicalAddr = 0xFE000000;
			info.Card.Item[0].I.Mem.dwBytes = 0x1000;
			info.Card.Item[0].I.Mem.pUserAddr = (IntPtr)0x12345678;
			info.Card.Item[0].I.Mem.dwBar = 2;
			info.Card.Item[1].item = 2;
			info.Card.Item[1].I.Int.dwInterrupt = 11;
			info.Card.Item[1].I.Int.dwOptions = (UInt32)WD_INTERRUPT_OPTIONS.INTERRUPT_LEVEL_SENSITIVE;
			info.Card.Item[1].I.Int.hInterrupt = 7;

			IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf<WD_PCI_CARD_INFO>());
			try
			{
				Marshal.StructureToPtr(info, p, false);
				// The four 32-bit header fields (item, fNotSharable, dwContext, dwOptions) sit at
				// offsets 0 to 12, so the union must begin at 16 or later.
				int union = (int)Marshal.OffsetOf<WD_ITEMS>("I");
				Assert.True(union >= 16);
				IntPtr card = p + (int)Marshal.OffsetOf<WD_PCI_CARD_INFO>("Card");
				IntPtr mem = card + (int)Marshal.OffsetOf<WD_CARD>("Item");
				// Items are contiguous, so the second item starts one WD_ITEMS size after the
				// first.
				IntPtr interrupt = mem + Marshal.SizeOf<WD_ITEMS>();

				// The read is from the start of the buffer, which assumes pciSlot is the first
				// member of WD_PCI_CARD_INFO.
				Assert.Equal(3, Marshal.ReadInt32(p, (int)Marshal.OffsetOf<WD_PCI_SLOT>("dwBus")));
				// dwItems is read at offset 0 of Card.
				Assert.Equal(2, Marshal.ReadInt32(card));
				// The fourth value shows that WD_ITEM_DO_NOT_MAP_KERNEL is stored as 1.
				Assert.Equal(new[] { 1, 1, 0x55, 1 }, new[] {
					Marshal.ReadInt32(mem, 0), Marshal.ReadInt32(mem, 4),
					Marshal.ReadInt32(mem, 8), Marshal.ReadInt32(mem, 12) });
				// 0xFE000000 is above int.MaxValue, so the expected value is its negative 32-bit
				// reinterpretation.
				Assert.Equal(unchecked((int)0xFE000000), Marshal.ReadInt32(mem, union));
				Assert.Equal(0x1000, Marshal.ReadInt32(mem, union + 4));
				Assert.Equal((IntPtr)0x12345678, Marshal.ReadIntPtr(mem, union + (int)Marshal.OffsetOf<MEM>("pUserAddr")));
				// The union is shared, so the interrupt fields land at the same union offset that
				// the memory fields used.
				Assert.Equal(2, Marshal.ReadInt32(interrupt, 0));
				Assert.Equal(11, Marshal.ReadInt32(interrupt, union));
				Assert.Equal(1, Marshal.ReadInt32(interrupt, union + 4));
				Assert.Equal(7, Marshal.ReadInt32(interrupt, union + 8));

				// Reading the buffer back checks that the union fields survive a full round trip.
				WD_PCI_CARD_INFO back = Marshal.PtrToStructure<WD_PCI_CARD_INFO>(p);
				Assert.Equal(2u, back.Card.Item[0].I.Mem.dwBar);
				Assert.Equal(7u, back.Card.Item[1].I.Int.hInterrupt);
			}
			finally
			{
				Marshal.DestroyStructure<WD_PCI_CARD_INFO>(p);
				Marshal.FreeHGlobal(p);
			}
		}

		[Fact]
		public void TransferDataOverlapsAndInterruptHoldsCallInline()
		{
			WD_TRANSFER transfer = new WD_TRANSFER();
			transfer.Data.Dword = 0x11223344;
			WD_INTERRUPT interrupt = new WD_INTERRUPT();
			interrupt.dwCmds = 1;
			interrupt.kpCall.dwMessage = 0x77;
			interrupt.fEnableOk = 1;

			// The buffer is big enough for either structure, so each one is written in turn to the
			// same memory.
			IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf<WD_INTERRUPT>() + Marshal.SizeOf<WD_TRANSFER>());
			try
			{
				Marshal.StructureToPtr(transfer, p, false);
				int data = (int)Marshal.OffsetOf<WD_TRANSFER>("Data");
				// With Dword 0x11223344 on a little-endian host, the lowest byte is 0x44 and the
				// lowest 16 bits are 0x3344, which shows the narrower members overlap Dword at the
				// same offset.
				Assert.Equal(0x44, Marshal.ReadByte(p, data));
				Assert.Equal(0x3344, Marshal.ReadInt16(p, data));

				Marshal.StructureToPtr(interrupt, p, false);
				int cmds = (int)Marshal.OffsetOf<WD_INTERRUPT>("dwCmds");
				int call = (int)Marshal.OffsetOf<WD_INTERRUPT>("kpCall");
				int enableOk = (int)Marshal.OffsetOf<WD_INTERRUPT>("fEnableOk");
				Assert.True(cmds < call);
				// fEnableOk directly follows the whole WD_KERNEL_PLUGIN_CALL, which shows kpCall
				// is embedded by value and not held through a pointer.
				Assert.Equal(call + Marshal.SizeOf<WD_KERNEL_PLUGIN_CALL>(), enableOk);
				Assert.Equal(0x77, Marshal.ReadInt32(p, call + (int)Marshal.OffsetOf<WD_KERNEL_PLUGIN_CALL>("dwMessage")));
				Assert.Equal(1, Marshal.ReadInt32(p, enableOk));
			}
			finally
			{
				Marshal.FreeHGlobal(p);
			}
		}

		[Fact]
		public void KernelPluginNamesAreAnsiStrings()
		{
			WD_KERNEL_PLUGIN plugin = new WD_KERNEL_PLUGIN();
			plugin.pcDriverName = "KP_TEST";
			plugin.pcDriverPath = "/lib/kp_test.so";

			IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf<WD_KERNEL_PLUGIN>());
			try
			{
				Marshal.StructureToPtr(plugin, p, false);
				// Each string field marshals as a pointer to a separately allocated,
				// null-terminated ANSI copy.
				IntPtr name = Marshal.ReadIntPtr(p, (int)Marshal.OffsetOf<WD_KERNEL_PLUGIN>("pcDriverName"));
				IntPtr path = Marshal.ReadIntPtr(p, (int)Marshal.OffsetOf<WD_KERNEL_PLUGIN>("pcDriverPath"));
				Assert.Equal("KP_TEST", Marshal.PtrToStringAnsi(name));
				// "KP_TEST" has 7 characters, so its terminator is at byte 7; the 15-character
				// path ends at byte 15.
				Assert.Equal(0, Marshal.ReadByte(name, 7));
				Assert.Equal("/lib/kp_test.so", Marshal.PtrToStringAnsi(path));
				Assert.Equal(0, Marshal.ReadByte(path, 15));
			}
			finally
			{
				Marshal.DestroyStructure<WD_KERNEL_PLUGIN>(p);
				Marshal.FreeHGlobal(p);
			}
		}

		[Fact]
		public void PcmciaSlotAndIdAreFourBytes()
		{
			WD_PCMCIA_SLOT slot = new WD_PCMCIA_SLOT { uBus = 1, uSocket = 2, uFunction = 3 };
			WD_PCMCIA_ID id = new WD_PCMCIA_ID { wManufacturerId = 0x1234, wCardId = 0x5678 };
			Assert.Equal(4, Marshal.SizeOf<WD_PCMCIA_SLOT>());
			Assert.Equal(4, Marshal.SizeOf<WD_PCMCIA_ID>());

			IntPtr p = Marshal.AllocHGlobal(4);
			try
			{
				Marshal.StructureToPtr(slot, p, false);
				// The three fields pack into one byte each, so uBus=1, uSocket=2 and uFunction=3
				// read back as 0x00030201, with a zero top byte.
				Assert.Equal(0x00030201, Marshal.ReadInt32(p));
				Marshal.StructureToPtr(id, p, false);
				Assert.Equal(0x56781234, Marshal.ReadInt32(p));
			}
			finally
			{
				Marshal.FreeHGlobal(p);
			}
		}

		[Fact]
		public unsafe void EventContextCallsManagedHandler()
		{
			IntPtr seenEvent = IntPtr.Zero, seenData = IntPtr.Zero;
			dotnet_ctx_t ctx = new dotnet_ctx_t();
			ctx.func = (pEvent, pData) => { seenEvent = pEvent; seenData = pData; };
			ctx.pData = (IntPtr)0x5678;

			IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf<dotnet_ctx_t>());
			try
			{
				Marshal.StructureToPtr(ctx, p, false);
				// The delegate field marshals as a native function pointer, which is called here
				// exactly as native code would call it.
				var func = (delegate* unmanaged<IntPtr, IntPtr, void>)Marshal.ReadIntPtr(p, (int)Marshal.OffsetOf<dotnet_ctx_t>("func"));
				func((IntPtr)0x1234, Marshal.ReadIntPtr(p, (int)Marshal.OffsetOf<dotnet_ctx_t>("pData")));
				Assert.Equal((IntPtr)0x1234, seenEvent);
				Assert.Equal((IntPtr)0x5678, seenData);
				// Keeps the delegate reachable until after the call, because the native thunk
				// stays valid only while the delegate is alive.
				GC.KeepAlive(ctx.func);
			}
			finally
			{
				Marshal.DestroyStructure<dotnet_ctx_t>(p);
				Marshal.FreeHGlobal(p);
			}
		}
	}
}
