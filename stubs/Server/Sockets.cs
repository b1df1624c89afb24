// Websockets of the classroom server stand-in (see Program.cs): the classroom rooms on "/" and a
// plain stand-in for the speech-recognition socket on "/speech"; plus the sign-in code image.
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

class Conn { public WebSocket Ws; public string Room = ""; public SemaphoreSlim Gate = new(1, 1); }

static class Sockets
{
    static readonly ConcurrentDictionary<Conn, byte> All = new();
    public static readonly ConcurrentDictionary<string, List<string>> Log = new();
    static Timer pinger;

    public static void Map(WebApplication app)
    {
        pinger = new Timer(_ => { foreach (var c in All.Keys) _ = Send(c, "{\"type\":\"ping\"}"); }, null, 30000, 30000);
        app.Map("/", async (HttpContext c) =>
        {
            if (!c.WebSockets.IsWebSocketRequest) { await c.Response.WriteAsync("Classroom server stand-in"); return; }
            await Room(await c.WebSockets.AcceptWebSocketAsync());
        });
        app.Map("/speech", async (HttpContext c) =>
        {
            if (c.WebSockets.IsWebSocketRequest) await Speech(await c.WebSockets.AcceptWebSocketAsync()); else c.Response.StatusCode = 400;
        });
    }

    static async Task Send(Conn c, string text)
    {
        await c.Gate.WaitAsync();
        try { await c.Ws.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, default); }
        catch (Exception) { }
        finally { c.Gate.Release(); }
    }

    // Sends to everyone in the room but the sender, and keeps the room's last 50 messages for /student/messages.
    public static void ToRoom(string room, string text, Conn from)
    {
        var log = Log.GetOrAdd(room, _ => new List<string>());
        lock (log) { log.Add(text); if (log.Count > 50) log.RemoveAt(0); }
        foreach (var c in All.Keys) if (c != from && c.Room == room) _ = Send(c, text);
    }

    static async Task<(WebSocketMessageType, byte[])> Receive(WebSocket ws)
    {
        var buf = new byte[8192];
        var ms = new MemoryStream();
        try
        {
            while (true)
            {
                var r = await ws.ReceiveAsync(buf, default);
                if (r.MessageType == WebSocketMessageType.Close) { await ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", default); return (r.MessageType, null); }
                ms.Write(buf, 0, r.Count);
                if (r.EndOfMessage) return (r.MessageType, ms.ToArray());
            }
        }
        catch (Exception) { return (WebSocketMessageType.Close, null); }
    }

    // A login message joins its room_id; pong is swallowed; anything else goes to the rest of the room.
    static async Task Room(WebSocket ws)
    {
        var c = new Conn { Ws = ws };
        All[c] = 0;
        try
        {
            while (true)
            {
                var (_, data) = await Receive(ws);
                if (data == null) break;
                string text = Encoding.UTF8.GetString(data), type = "";
                JsonNode n = null;
                try { n = JsonNode.Parse(text); type = n?["type"]?.ToString() ?? ""; } catch (Exception) { }
                if (type == "login") c.Room = n["room_id"]?.ToString() ?? "";
                else if (type != "pong" && c.Room != "") ToRoom(c.Room, text, c);
            }
        }
        finally { All.TryRemove(c, out _); }
    }

    // Speech stand-in: {"action":"started"} on open; for every full second of 16 kHz 16-bit mono audio
    // received, a result frame (in the shape fvoice3 parses) naming the seconds of audio and of sound
    // heard; {"end": true} gets a last result and closes.
    static async Task Speech(WebSocket ws)
    {
        string sid = "rta" + St.Next();
        int seg = 0;
        long bytes = 0, loud = 0;
        Task Frame(string action, string data) => ws.SendAsync(Encoding.UTF8.GetBytes(H.JsonText(new { action, code = "0", data, desc = "success", sid })), WebSocketMessageType.Text, true, default);
        Task Result()
        {
            var words = Regex.Matches("Heard " + bytes / 32000 + " s of audio, " + loud / 32000 + " s with sound. ", @"\S+\s*").Select(m => m.Value).ToList();
            var st = new { bg = "0", ed = "0", type = "0", rt = new[] { new { ws = words.Select((w, i) => new { cw = new[] { new { w, wp = "n" } }, wb = i, we = i + 1 }) } } };
            return Frame("result", H.JsonText(new { cn = new { st }, seg_id = seg++ }));
        }
        await Frame("started", "");
        while (true)
        {
            var (type, data) = await Receive(ws);
            if (data == null) return;
            if (type == WebSocketMessageType.Binary)
            {
                int max = 0;
                for (int i = 0; i + 1 < data.Length; i += 2) max = Math.Max(max, Math.Abs((int)BitConverter.ToInt16(data, i)));
                if (max > 1000) loud += data.Length;
                bytes += data.Length;
                if (bytes / 32000 > (bytes - data.Length) / 32000) await Result();
            }
            else if (Encoding.UTF8.GetString(data).Contains("\"end\""))
            {
                await Result();
                await ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "", default);
                return;
            }
        }
    }
}

// A small grey PNG showing the sign-in code's digits (3x5 pixel font, scaled), standing in for a QR code.
static class Png
{
    static readonly string[] Font = { "111101101101111", "010110010010111", "111001111100111", "111001111001111", "101101111001001",
                                      "111100111001111", "111100111101111", "111001001001001", "111101111101111", "111101111001111" };

    public static byte[] Code(string text)
    {
        string digits = new string(text.Where(char.IsDigit).ToArray());
        const int s = 6;
        int w = (digits.Length * 4 + 1) * s, h = 7 * s;
        var raw = new byte[h * (w + 1)];
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
            {
                int gx = x / s - 1, gy = y / s - 1, d = gx / 4, col = gx % 4;
                bool on = gx >= 0 && gy >= 0 && gy < 5 && d < digits.Length && col < 3 && Font[digits[d] - '0'][gy * 3 + col] == '1';
                raw[y * (w + 1) + 1 + x] = on ? (byte)0 : (byte)255;
            }
        var z = new MemoryStream();
        using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw);
        var png = new MemoryStream();
        png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
        var ihdr = new byte[13];
        BE(ihdr, 0, w); BE(ihdr, 4, h); ihdr[8] = 8; // 8-bit greyscale
        Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", Array.Empty<byte>());
        return png.ToArray();
    }

    static void BE(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }

    static void Chunk(Stream o, string type, byte[] data)
    {
        var b = new byte[data.Length + 12];
        BE(b, 0, data.Length);
        Encoding.ASCII.GetBytes(type).CopyTo(b, 4);
        data.CopyTo(b, 8);
        uint crc = 0xFFFFFFFF;
        for (int i = 4; i < data.Length + 8; i++) { crc ^= b[i]; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
        BE(b, data.Length + 8, (int)~crc);
        o.Write(b);
    }
}
