// Stand-in for the cross-promotion server: answers POST /get_url with a promoted game's image and store address.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public static class PromoServer
{
    // A 1x1 transparent PNG.
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR42mNgAAIAAAUAAen63NgAAAAASUVORK5CYII=");

    public static HttpListener Start(int port)
    {
        string[][] games = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "games.tsv"))
            .Where(l => l.Length > 0 && l[0] != '#').Select(l => l.Split('\t')).Where(r => r.Length >= 3).ToArray();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { break; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx, games, port));
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    static void Handle(HttpListenerContext ctx, string[][] games, int port)
    {
        try
        {
            HttpListenerRequest req = ctx.Request;
            HttpListenerResponse res = ctx.Response;
            string path = req.Url.AbsolutePath;
            byte[] body = null;
            if (req.HttpMethod == "POST" && path == "/get_url")
            {
                string form = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                string id = HttpUtility.ParseQueryString(form)["game_id"];
                string[] game = games.FirstOrDefault(g => g[0] == id);
                if (game != null)
                {
                    res.ContentType = "application/json";
                    body = JsonSerializer.SerializeToUtf8Bytes(new Dictionary<string, string>
                    {
                        ["game_img"] = "http://127.0.0.1:" + port + "/img/" + game[1],
                        ["game_android_url"] = game[2],
                    });
                }
            }
            else if (req.HttpMethod == "GET" && path.StartsWith("/img/") && games.Any(g => g[1] == path.Substring(5)))
            {
                res.ContentType = "image/png";
                body = Png;
            }
            res.StatusCode = body == null ? 404 : 200;
            body ??= Encoding.UTF8.GetBytes("not found");
            res.ContentLength64 = body.Length;
            res.OutputStream.Write(body, 0, body.Length);
            res.Close();
        }
        catch (Exception) { } // listener stopped or client gone
    }

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8095;
        HttpListener listener = Start(port);
        Console.WriteLine("promotion server on http://127.0.0.1:" + port);
        ManualResetEventSlim done = new ManualResetEventSlim();
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
        done.Wait();
        listener.Stop();
    }
}
