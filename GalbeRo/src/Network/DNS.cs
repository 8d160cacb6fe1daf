/*
 * Reads a DNS message from a received byte buffer and can also write one out. The constructor
 * walks the buffer once, using a shared read cursor. It decodes the fixed 12-byte header into the
 * flag properties and counts, then steps past each counted question and resource record without
 * keeping them, so a truncated message throws from ReadByte. ToBytes works the other way: it
 * rebuilds the header from the properties and appends whatever Query and ResouceRecord items the
 * two lists hold.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace GalbeRo.Network
{
    ///   <para>+---------------------+</para>
    /// <para>|        Header       |</para>
    /// <para>+---------------------+</para>
    /// <para>|       Question      | the question for the name server</para>
    /// <para>+---------------------+</para>
    /// <para>|        Answer       | RRs answering the question</para>
    /// <para>+---------------------+</para>
    /// <para>|      Authority      | RRs pointing toward an authority</para>
    /// <para>+---------------------+</para>
    /// <para>|      Additional     | RRs holding additional information</para>
    /// <para>+---------------------+</para>  
    public class DNS
    {
        /// <summary>
        /// 报文的Header部分固定12字节长
        /// </summary>
        private short 标识;

        /// <summary>
        /// Read cursor into buffer. It starts at zero and each ReadByte advances it by one, so the
        /// constructor's reads must stay in wire order.
        /// </summary>
        private int position;
        /// <summary>
        /// Count of valid bytes in buffer, which may be fewer than the array holds; reading at or
        /// past it throws.
        /// </summary>
        private int length;
        private byte[] buffer;

        // 16 bits
        // 1 bit QR
        // 4 bits opcode
        // 1 bit AA
        // 1 bit TC
        // 1 bit RD
        // 1 bit RA
        // 3 bits Z, reserved for future use
        // 4 bits rcode
        public short 标志 { get; set; }

        /// <summary>
        /// Flag fields are decoded by the constructor and shifted back into place by ToBytes. Each
        /// must fit its bit width (QR, AA, TC, RD and RA are 0 or 1; opcode and rcode are 0 to 15),
        /// or it spills into neighbouring bits of the flag word.
        /// </summary>
        public int QR { get; set; }
        public int opcode { get; set; }
        public int AA { get; set; }
        public int TC { get; set; }
        public int RD { get; set; }
        public int RA { get; set; }
        public int rcode { get; set; }

        /// <summary>
        /// ToBytes writes the sizes of these lists into the header, then appends each item's bytes.
        /// The constructor creates both lists empty.
        /// </summary>
        public List<Query> Querys { get; set; }
        public List<ResouceRecord> ResouceRecords { get; set; }

        /// <summary>
        /// 16 bits
        /// </summary>
        public short 授权资源记录数 { get; set; }

        /// <summary>
        /// 16 bits
        /// </summary>
        public short 额外资源记录数 { get; set; }

        public byte[] ToBytes()
        {
            List<byte> bytes = new List<byte>();

            // Packs the properties into the 16-bit flag word, leaving the Z bits 4 to 6 at zero.
            // For example, QR=1, RD=1 and RA=1 with the rest 0 gives 0x8000 | 0x100 | 0x80 =
            // 0x8180.
            var flag = (((int)QR) << 15) |
                       (((int)opcode) << 11) |
                       (((int)AA) << 10) |
                       (((int)TC) << 9) |
                       (((int)RD) << 8) |
                       (((int)RA) << 7) |
                       ((int)rcode);

            // HostToNetworkOrder followed by GetBytes yields big-endian bytes on either host byte
            // order, as the DNS wire format expects.
            bytes.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(标识)));
            bytes.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)flag)));
            bytes.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)Querys.Count)));
            bytes.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)ResouceRecords.Count)));
            // No authority or additional records are written, so those counts are zero.
            bytes.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)0)));
            bytes.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)0)));

            // Questions are written before answers, matching the order of the header counts above.
            for (int i = 0; i < Querys.Count; i++)
            {
                var item = Querys[i];
                bytes.AddRange(item.ToBytes());
            }

            for (int i = 0; i < ResouceRecords.Count; i++)
            {
                var item = ResouceRecords[i];
                bytes.AddRange(item.ToBytes());
            }

            return bytes.ToArray();
        }

        private byte ReadByte()
        {
            if (position >= length)
            {
                throw new IndexOutOfRangeException();
            }

            var v = buffer[position];
            position++;
            return v;
        }

        private byte[] ReadBytes(int count = 1)
        {
            // Fills the array back to front, so the first wire byte lands last. On a little-endian
            // host, BitConverter then reads the big-endian value: wire bytes 0x12 0x34 become
            // {0x34, 0x12}, and ToInt16 gives 0x1234.
            byte[] reuslt = new byte[count];
            for (int i = 0; i < count; i++)
            {
                //倒序
                reuslt[count - 1 - i] = ReadByte();
            }
            return reuslt;
        }

        private void SkipName()
        {
            while (true)
            {
                byte labelLength = ReadByte();
                if (labelLength == 0)
                {
                    return;
                }
                // When the top two bits are set, the byte starts a compression pointer. Its second
                // byte is consumed and the pointer ends the name, because the target is never
                // followed.
                if ((labelLength & 0xC0) == 0xC0)
                {
                    ReadByte();
                    return;
                }
                // Otherwise the byte is a label length; for example, 3 skips three characters
                // before the next length byte.
                ReadBytes(labelLength);
            }
        }

        private void SkipResourceRecord()
        {
            // After the owner name a record holds type (2 bytes), class (2), TTL (4) and data
            // length (2), followed by that many data bytes.
            SkipName();
            byte[] type = ReadBytes(2);
            byte[] recordClass = ReadBytes(2);
            int ttl = BitConverter.ToInt32(ReadBytes(4), 0);
            // Read as unsigned so that lengths up to 65535 stay positive. For example, 4 for an
            // IPv4 address record skips exactly those four bytes.
            int dataLength = BitConverter.ToUInt16(ReadBytes(2), 0);
            if (dataLength > 0)
            {
                ReadBytes(dataLength);
            }
        }

        public DNS(byte[] buffer, int length)
        {
            this.buffer = buffer;
            this.length = length;
            Querys = new List<Query>();
            ResouceRecords = new List<ResouceRecord>();

            标识 = BitConverter.ToInt16(ReadBytes(2), 0);
            标志 = BitConverter.ToInt16(ReadBytes(2), 0);
            // Shifting the short widens it with sign extension, so the masks keep each field to
            // its width. For example, flag word 0x8180 reads as negative yet still gives QR=1,
            // RD=1 and RA=1.
            QR = (标志 >> 15) & 0x1;
            opcode = (标志 >> 11) & 0xF;
            AA = (标志 >> 10) & 0x1;
            TC = (标志 >> 9) & 0x1;
            RD = (标志 >> 8) & 0x1;
            RA = (标志 >> 7) & 0x1;
            rcode = 标志 & 0xF;

            var 问题数 = BitConverter.ToInt16(ReadBytes(2), 0);
            var 资源记录数 = BitConverter.ToInt16(ReadBytes(2), 0);
            授权资源记录数 = BitConverter.ToInt16(ReadBytes(2), 0);
            额外资源记录数 = BitConverter.ToInt16(ReadBytes(2), 0);

            // Authority and additional records share one layout, so a single loop skips both after
            // the answers.
            int otherCount = 授权资源记录数 + 额外资源记录数;

            // Each question is a name followed by a 2-byte type and a 2-byte class.
            for (int i = 0; i < 问题数; i++)
            {
                SkipName();
                byte[] type = ReadBytes(2);
                byte[] queryClass = ReadBytes(2);
            }
            for (int i = 0; i < 资源记录数; i++)
            {
                SkipResourceRecord();
            }
            for (int i = 0; i < otherCount; i++)
            {
                SkipResourceRecord();
            }
        }
    }
}
