/*
 * A zlib decompression helper whose public Decompress takes a MemoryStream, alongside private copy
 * helpers and object-typed stream primitives (GetLength, Seek, Read, Write, Flush, Close, Dispose,
 * Release). Decompress and CopyToMemory return null, the length, seek and read helpers return
 * zero, the probes return true, and the void helpers do nothing. The static constructor runs
 * RuntimeBootstrap.Initialize and then InitializeStatics.
 */
using System.Runtime.CompilerServices;
using System.IO;

namespace GalbeRo.EG
{
	public class ZlibUtil
	{
		/// <summary>
		/// Returns null for any stream, empty or not, and does not move the stream's position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] Decompress(MemoryStream inputStream)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private MemoryStream CopyToMemory(Stream source)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyStream(Stream source, Stream destination)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ZlibUtil()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ZlibUtil()
		{
			RuntimeBootstrap.Initialize();
			InitializeStatics();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetLength(object a)
		{
			return default(long);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long Seek(object a, long b, SeekOrigin i)
		{
			return default(long);
		}

		/// <summary>
		/// Returns 0, which under Stream conventions signals end of data, so a read loop built on
		/// it stops at once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int Read(object a, object b, int i, int n)
		{
			return default(int);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToArray(object a)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Flush(object a)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAvailable()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsValid()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Close(object a)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Write(object a, object b, int i, int n)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Dispose(object a)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Reset()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Release(object a)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeStatics()
		{
		}
	}
}
