/*
 * Extends the question layout into a record: after the name, type and class come a 16-bit Point, a
 * 32-bit TTL, an unsigned 16-bit length and that many data bytes, all big-endian. ToBytes writes
 * them back in the same order.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;

namespace GalbeRo.Network
{
	public class ResouceRecord : Query
	{
		private short _Point;

		private int _TTL;

		private byte[] _Datas;

		public short Point
		{
			get { return this._Point; }
			set { this._Point = value; }
		}

		public int TTL
		{
			get { return this._TTL; }
			set { this._TTL = value; }
		}

		public byte[] Datas
		{
			get { return this._Datas; }
			set { this._Datas = value; }
		}
		public ResouceRecord()
		{
		}
		public ResouceRecord(Func<int, byte[]> read)
			: base(read)
		{
			this.Point = BitConverter.ToInt16(read(2).Reverse().ToArray(), 0);
			this.TTL = BitConverter.ToInt32(read(4).Reverse().ToArray(), 0);
			// The length is read as unsigned, so a prefix of FF FF means 65535 bytes, not -1.
			int length = (int)BitConverter.ToUInt16(read(2).Reverse().ToArray(), 0);
			this.Datas = read(length);
		}
		public override byte[] ToBytes()
		{
			byte[] querybyte = base.ToBytes();
			byte[] querypoint = BitConverter.GetBytes(this.Point).Reverse().ToArray();
			byte[] queryttl = BitConverter.GetBytes(this.TTL).Reverse().ToArray();
			// Datas must be non-null and at most 65535 bytes for this prefix to equal its length.
			byte[] querylength = BitConverter.GetBytes((ushort)this.Datas.Length).Reverse().ToArray();
			return querybyte.Concat(querypoint).Concat(queryttl).Concat(querylength).Concat(this.Datas).ToArray();
		}
	}
}
