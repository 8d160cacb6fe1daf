/*
 * Relays UDP requests received on port 53 to the DNSServer endpoint and sends each reply back to
 * the requester. Replies are cached by the request's bytes, so an identical repeat is answered
 * without forwarding; the receive loop and the forwarding tasks share that dictionary under a
 * lock.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Net;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Collections.Concurrent;

namespace GalbeRo.Network
{
	public class DNSProxy
	{
		private Socket socket;

		private TaskFactory taskFactory;

		private Dictionary<string, byte[]> cache = new Dictionary<string, byte[]>();

		public DNSProxy()
		{
			this.socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			this.socket.Bind(new IPEndPoint(IPAddress.Any, 53));
			this.taskFactory = new TaskFactory();
		}

		public void Start()
		{
			IPEndPoint DNSServer = new IPEndPoint(0L, 0);
			this.taskFactory.StartNew(delegate
			{
				while (true)
				{
					byte[] buff = new byte[1024];
					EndPoint client = DNSServer;
					int read = this.socket.ReceiveFrom(buff, ref client);
					// The key covers the whole datagram, including the two leading ID bytes: a
					// request starting 12 AB 01 00 gives "12-AB-01-00-...".
					string queryid = BitConverter.ToString(buff, 0, read);
					bool cached;
					lock (this.cache)
					{
						cached = this.cache.ContainsKey(queryid);
					}
					if (!cached)
					{
						// buff, read and client are declared inside the loop body, so each task
						// captures its own iteration's values.
						this.taskFactory.StartNew(delegate
						{
							using (Socket server = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
							{
								server.SendTo(buff, 0, read, SocketFlags.None, DNSServer);
								byte[] reply = new byte[1024];
								EndPoint from;
								int length;
								do
								{
									from = new IPEndPoint(IPAddress.Any, 0);
									length = server.ReceiveFrom(reply, ref from);
								}
								while (!from.Equals(DNSServer) || length < 2 || reply[0] != buff[0] || reply[1] != buff[1]);
								byte[] answer = new byte[length];
								Array.Copy(reply, answer, length);
								lock (this.cache)
								{
									// Another task may have cached the same key in the meantime,
									// and Add throws on a duplicate.
									if (!this.cache.ContainsKey(queryid))
									{
										this.cache.Add(queryid, answer);
									}
								}
								this.socket.SendTo(answer, client);
							}
						});
						continue;
					}
					byte[] bytes;
					lock (this.cache)
					{
						bytes = this.cache[queryid];
					}
					bytes[0] = buff[0];
					bytes[1] = buff[1];
					this.socket.SendTo(bytes, client);
				}
			});
			Console.WriteLine("Ready:{0}", DNSServer);
		}
	}
}
