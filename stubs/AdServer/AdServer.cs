// Stand-in for the game's ad feed server (the "more games" feed read by MoreGameLoad), serving
// a fixed list of made-up games and blank placeholder PNGs on 127.0.0.1. Not an ad service.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security;
using System.Text;
using System.Threading.Tasks;

public class AdServer : IDisposable
{
	// Made-up games served by the feed; game N's image is /img/N.png.
	public static readonly string[] Names = { "Pixel Pond", "Sky Tractor", "Berry Bash", "Cloud Sheep", "Turnip Tower", "Moon Orchard" };

	public const int ImageWidth = 120;

	public const int ImageHeight = 120;

	private HttpListener listener;

	/// <summary>The server part of the feed address, e.g. http://127.0.0.1:8088 (no trailing slash).</summary>
	public string Url { get; private set; }

	public void Start(int port)
	{
		this.Url = "http://127.0.0.1:" + port;
		this.listener = new HttpListener();
		this.listener.Prefixes.Add(this.Url + "/");
		this.listener.Start();
		HttpListener l = this.listener;
		Task.Run(() => Serve(l));
	}

	public void Stop()
	{
		if (this.listener == null)
		{
			return;
		}
		this.listener.Close();
		this.listener = null;
	}

	public void Dispose()
	{
		this.Stop();
	}

	private async Task Serve(HttpListener l)
	{
		while (l.IsListening)
		{
			HttpListenerContext ctx;
			try
			{
				ctx = await l.GetContextAsync();
			}
			catch (Exception)
			{
				return; // stopped
			}
			string path = ctx.Request.Url.AbsolutePath;
			byte[] body = null;
			int n;
			if (path == "/tvs/ads")
			{
				ctx.Response.ContentType = "text/xml; charset=utf-8";
				body = Encoding.UTF8.GetBytes(this.Feed(ctx.Request.QueryString["prf"]));
			}
			else if (path.StartsWith("/img/") && path.EndsWith(".png") && int.TryParse(path.Substring(5, path.Length - 9), out n) && n >= 0 && n < Names.Length)
			{
				ctx.Response.ContentType = "image/png";
				body = Png(ImageWidth, ImageHeight, (byte)(200 + n * 8));
			}
			else
			{
				ctx.Response.StatusCode = 404;
				body = new byte[0];
			}
			ctx.Response.ContentLength64 = body.Length;
			ctx.Response.OutputStream.Write(body, 0, body.Length);
			ctx.Response.Close();
		}
	}

	// The feed: the document's last node holds one node per game, whose children are, by
	// position, the name, the image address and the store link (in the platform's link form).
	private string Feed(string prf)
	{
		string url = this.Url;
		StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><ads>");
		for (int i = 0; i < Names.Length; i++)
		{
			string link;
			if (prf == "window")
			{
				link = "mid:00000000-0000-0000-0000-00000000000" + i;
			}
			else if (prf == "android")
			{
				link = "market://details?id=com.example.game" + i;
			}
			else
			{
				link = url + "/store/" + i;
			}
			sb.Append("<ad><name>").Append(SecurityElement.Escape(Names[i])).Append("</name>");
			sb.Append("<image>").Append(url).Append("/img/").Append(i).Append(".png</image>");
			sb.Append("<link>").Append(SecurityElement.Escape(link)).Append("</link></ad>");
		}
		return sb.Append("</ads>").ToString();
	}

	// A blank PNG: 8-bit greyscale, every pixel the same grey.
	public static byte[] Png(int width, int height, byte grey)
	{
		MemoryStream raw = new MemoryStream();
		for (int y = 0; y < height; y++)
		{
			raw.WriteByte(0); // filter: none
			for (int x = 0; x < width; x++)
			{
				raw.WriteByte(grey);
			}
		}
		MemoryStream packed = new MemoryStream();
		using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true))
		{
			raw.WriteTo(z);
		}
		byte[] ihdr = new byte[13];
		BinaryPrimitives.WriteUInt32BigEndian(ihdr.AsSpan(0), (uint)width);
		BinaryPrimitives.WriteUInt32BigEndian(ihdr.AsSpan(4), (uint)height);
		ihdr[8] = 8; // bit depth; colour type 0 (grey), compression, filter, interlace all 0
		MemoryStream png = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
		Chunk(png, "IHDR", ihdr);
		Chunk(png, "IDAT", packed.ToArray());
		Chunk(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	private static void Chunk(Stream s, string type, byte[] data)
	{
		byte[] head = new byte[8];
		BinaryPrimitives.WriteUInt32BigEndian(head.AsSpan(0), (uint)data.Length);
		Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
		uint crc = 0xFFFFFFFF;
		for (int i = 4; i < 8 + data.Length; i++)
		{
			crc ^= i < 8 ? head[i] : data[i - 8];
			for (int k = 0; k < 8; k++)
			{
				crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
		}
		byte[] tail = new byte[4];
		BinaryPrimitives.WriteUInt32BigEndian(tail.AsSpan(0), ~crc);
		s.Write(head, 0, 8);
		s.Write(data, 0, data.Length);
		s.Write(tail, 0, 4);
	}
}
