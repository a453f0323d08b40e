// Stand-in for the house-ad server (an ad service): a small HTTP server on 127.0.0.1 that takes
// requests as a proxy gets them. It answers the banner request with "ad-vg-<click address>-vg-<image
// address>" on the host that was asked, the image with a blank placeholder PNG, and a click
// ("&givelink=1") with the web link it was given when it started. Each request is printed.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class AdServer
{
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly string link;
    int banners;

    public AdServer(string link)
    {
        this.link = link;
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    void Serve()
    {
        while (true)
        {
            using TcpClient client = listener.AcceptTcpClient();
            NetworkStream stream = client.GetStream();
            var reader = new StreamReader(stream);
            var url = new Uri(reader.ReadLine().Split(' ')[1]);
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            Console.WriteLine("AdServer " + url);
            string site = url.GetLeftPart(UriPartial.Authority);
            byte[] body = url.Query.EndsWith("&givelink=1") ? Encoding.UTF8.GetBytes(link)
                : url.AbsolutePath.EndsWith(".png") ? Placeholder()
                : Encoding.UTF8.GetBytes("ad-vg-" + site + "/click.php?id=" + ++banners + "-vg-" + site + "/banner.png");
            stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nConnection: close\r\nContent-Length: " + body.Length + "\r\n\r\n"));
            stream.Write(body);
        }
    }

    static byte[] Placeholder()
    {
        var data = new MemoryStream();
        typeof(AdServer).Assembly.GetManifestResourceStream("banner.png").CopyTo(data);
        return data.ToArray();
    }
}
