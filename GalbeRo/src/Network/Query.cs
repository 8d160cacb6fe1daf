/*
 * Reads and writes one DNS question: a name as length-prefixed labels ending in a zero byte, then
 * a 16-bit type and class in big-endian order. The read callback must return the next n bytes of
 * the message on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;

namespace GalbeRo.Network
{
	public class Query
	{
		private string _QueryName;

		private QueryType _QueryType;

		private short _QueryClass;

		public string QueryName
		{
			get { return this._QueryName; }
			set { this._QueryName = value; }
		}

		public QueryType QueryType
		{
			get { return this._QueryType; }
			set { this._QueryType = value; }
		}
		public short QueryClass
		{
			get { return this._QueryClass; }
			set { this._QueryClass = value; }
		}
		public Query()
		{
		}
		public Query(Func<int, byte[]> read)
		{
			List<string> names = new List<string>();
			int length = read(1)[0];
			while (length > 0)
			{
				names.Add(Encoding.UTF8.GetString(read(length)));
				length = read(1)[0];
			}
			this.QueryName = string.Join(".", names);
			// Bytes are reversed from network order before conversion: 00 01 becomes 01 00, which
			// reads as 1 on a little-endian machine.
			this.QueryType = (QueryType)BitConverter.ToInt16(read(2).Reverse().ToArray(), 0);
			this.QueryClass = BitConverter.ToInt16(read(2).Reverse().ToArray(), 0);
		}

		public virtual byte[] ToBytes()
		{
			List<byte> bytes = new List<byte>();
			if (this.QueryName != null)
			{
				// Empty parts are dropped, so "a.b." writes the same labels as "a.b", and a null
				// or empty name writes only the zero byte.
				foreach (string str in this.QueryName.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
				{
					bytes.Add((byte)str.Length);
					bytes.AddRange(Encoding.UTF8.GetBytes(str));
				}
			}
			bytes.Add(0);
			bytes.AddRange(BitConverter.GetBytes((short)this.QueryType).Reverse());
			bytes.AddRange(BitConverter.GetBytes(this.QueryClass).Reverse());
			return bytes.ToArray();
		}
	}
}
