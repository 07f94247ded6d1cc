// Stands in for the game's web service (Server.ServiceURL): answers GetUniqueKey, SetDeviceInformation,
// SetFCMToken and Interact, by the last segment of the path, keeping its state in memory.
// Every answer is a string serialized by XmlSerializer, as Server.XmlDeserializeObject<string> reads it.
// Party end bonuses, by rank among the ranked players of the finished party:
//   rank 1: 10 diamonds plus the party's jackpot, no coins;
//   any other rank: 1000 coins, no diamonds;
//   never ranked (rank 0): nothing.
// A party in which nobody ranked leaves no finished-party record: its players just go on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Serialization;

public class WebService : IDisposable
{
    public const string DefaultSuppliers = "1:Applovin:1:Both|2:StartApp:2:Both|3:Chartboost:3:Both|4:Heyzap:4:Both|5:AdColony:5:Both";

    private static readonly string[] SkillNames = { "Block", "Hammer", "Book_S", "Book_G", "MoreTap", "Autotap", "MoreTime", "Luck", "Sword", "Armor" };

    private class Player
    {
        public string Key;
        public RSA Rsa;
        public string UserName;
        public long Coins;
        public long Points;
        public long Altitude;
        public long Level;
        public long Diamonds;
        public Dictionary<string, int> Skills = new Dictionary<string, int>();
        public Dictionary<string, string> Device = new Dictionary<string, string>();
        public string Token;
        public List<string> Ads = new List<string>();
        public string Finished;
        public long BonusDiamonds;
        public long BonusCoins;
    }

    private class Party
    {
        public DateTime End;
        public int Jackpot;
        public List<Player> Players = new List<Player>();
        public List<Player> Ranked = new List<Player>();
    }

    private readonly string suppliers;
    private readonly int levelCap;
    private readonly int partySeconds;
    private readonly long startDiamonds;
    private readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
    private Party party;
    private HttpListener listener;
    private Thread thread;

    public int Port { get; }

    // A ServiceURL for the game; any path on the port works.
    public string Url
    {
        get { return "http://127.0.0.1:" + Port + "/Service.asmx"; }
    }

    // Port 0 picks a free loopback port.
    public WebService(int port, string suppliers = DefaultSuppliers, int levelCap = 2, int partySeconds = 3600, long startDiamonds = 25)
    {
        if (port == 0)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        Port = port;
        this.suppliers = suppliers;
        this.levelCap = levelCap;
        this.partySeconds = partySeconds;
        this.startDiamonds = startDiamonds;
    }

    public static void Main(string[] args)
    {
        int port = 5080;
        string suppliers = DefaultSuppliers;
        int levelCap = 2;
        int partySeconds = 3600;
        long startDiamonds = 25;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--port": port = int.Parse(args[i + 1]); break;
                case "--suppliers": suppliers = args[i + 1]; break;
                case "--levelcap": levelCap = int.Parse(args[i + 1]); break;
                case "--party": partySeconds = int.Parse(args[i + 1]); break;
                case "--diamonds": startDiamonds = long.Parse(args[i + 1]); break;
            }
        }
        WebService service = new WebService(port, suppliers, levelCap, partySeconds, startDiamonds);
        service.Start();
        Console.WriteLine("WebService listening on http://127.0.0.1:" + service.Port + "/");
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        party = new Party { End = DateTime.UtcNow.AddSeconds(partySeconds) };
        listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        listener.Start();
        thread = new Thread(Loop) { IsBackground = true };
        thread.Start();
    }

    public void Stop()
    {
        if (listener != null)
        {
            listener.Close();
            thread.Join();
            listener = null;
        }
    }

    public void Dispose()
    {
        Stop();
    }

    private void Loop()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                string path = context.Request.Url.AbsolutePath.TrimEnd('/');
                string answer = Answer(path.Substring(path.LastIndexOf('/') + 1), ReadForm(context.Request));
                MemoryStream stream = new MemoryStream();
                new XmlSerializer(typeof(string)).Serialize(new StreamWriter(stream, new UTF8Encoding(false)), answer);
                byte[] body = stream.ToArray();
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }
    }

    private static Dictionary<string, string> ReadForm(HttpListenerRequest request)
    {
        string text;
        using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
        {
            text = reader.ReadToEnd();
        }
        Dictionary<string, string> form = new Dictionary<string, string>();
        foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int i = pair.IndexOf('=');
            string name = i < 0 ? pair : pair.Substring(0, i);
            form[WebUtility.UrlDecode(name)] = i < 0 ? string.Empty : WebUtility.UrlDecode(pair.Substring(i + 1));
        }
        return form;
    }

    private string Answer(string call, Dictionary<string, string> form)
    {
        if (call == "GetUniqueKey")
        {
            Player created = new Player { Key = Guid.NewGuid().ToString("N"), Rsa = RSA.Create(2048), Diamonds = startDiamonds };
            players[created.Key] = created;
            return created.Key + "|" + created.Rsa.ToXmlString(false);
        }
        string key;
        form.TryGetValue("UniqueKey", out key);
        Player player;
        if (key == null || !players.TryGetValue(key, out player))
        {
            return "PLAYER_NOT_FOUND";
        }
        switch (call)
        {
            case "SetDeviceInformation":
                foreach (KeyValuePair<string, string> field in form)
                {
                    player.Device[field.Key] = field.Value;
                }
                return "OK";
            case "SetFCMToken":
                player.Token = form["Token"];
                return "OK";
            case "Interact":
                byte[] data = player.Rsa.Decrypt(Convert.FromBase64String(form["Data"]), RSAEncryptionPadding.Pkcs1);
                return Interact(player, Encoding.UTF8.GetString(data));
        }
        return "UNKNOWN_METHOD";
    }

    private string Interact(Player player, string data)
    {
        Dictionary<string, string> v = new Dictionary<string, string>();
        foreach (string pair in data.Split('&'))
        {
            int i = pair.IndexOf('=');
            if (i > 0)
            {
                v[pair.Substring(0, i)] = pair.Substring(i + 1);
            }
        }
        string method;
        v.TryGetValue("Method", out method);
        switch (method)
        {
            case "GetUserName":
                return player.UserName ?? "USERNAME_IS_NULL";
            case "SetUserName":
                if (players.Values.Any(p => p != player && p.UserName == v["UserName"]))
                {
                    return "USERNAME_ALREADY_EXIST";
                }
                player.UserName = v["UserName"];
                return "OK";
            case "GetCoins":
                return player.Coins.ToString(CultureInfo.InvariantCulture);
            case "SetCoins":
                player.Coins = ParseLong(v["Coins"]);
                return "OK";
            case "GetPoints":
                return player.Points.ToString(CultureInfo.InvariantCulture);
            case "SetPoints":
                player.Points = ParseLong(v["Points"]);
                return "OK";
            case "GetAltitude":
                return player.Altitude.ToString(CultureInfo.InvariantCulture);
            case "SetAltitude":
                player.Altitude = ParseLong(v["Altitude"]);
                return "OK";
            case "GetLevel":
                return player.Level.ToString(CultureInfo.InvariantCulture);
            case "SetLevel":
                player.Level = ParseLong(v["Level"]);
                return "OK";
            case "GetDiamonds":
                return player.Diamonds.ToString(CultureInfo.InvariantCulture);
            case "SetDiamonds":
                player.Diamonds = ParseLong(v["Diamonds"]);
                return "OK";
            case "GetSkill":
                return string.Join("|", SkillNames.Select(n => n + "=" + (player.Skills.ContainsKey(n) ? player.Skills[n] : 0)));
            case "SetSkill":
                player.Skills[v["Name"]] = int.Parse(v["Value"], CultureInfo.InvariantCulture);
                return "OK";
            case "GetSupplierList":
                return suppliers;
            case "GetMinLevelForLeaderboard":
                return levelCap.ToString(CultureInfo.InvariantCulture);
            case "UpdateParty":
                Party current = CurrentParty();
                if (!current.Players.Contains(player))
                {
                    current.Players.Add(player);
                }
                string status;
                if (v.TryGetValue("Status", out status) && status == "JOIN_REAL_PARTY" && !current.Ranked.Contains(player))
                {
                    current.Ranked.Add(player);
                }
                return "OK";
            case "UpdateRankParty":
                return "OK";
            case "GetSimpleLeaderBoard":
                List<Player> ranked = CurrentParty().Ranked;
                if (ranked.Count < 2)
                {
                    return "NOT_ENOUGH_PLAYER";
                }
                return Board(ranked.OrderByDescending(p => p.Points).Take(10));
            case "SetAdViewed":
                player.Ads.Add(data);
                CurrentParty().Jackpot++;
                if (v["AdType"] == "2")
                {
                    player.Diamonds++;
                }
                return "OK";
            case "GetJackpot":
                return CurrentParty().Jackpot.ToString(CultureInfo.InvariantCulture);
            case "GetRemainingTimeParty":
                double left = Math.Ceiling((CurrentParty().End - DateTime.UtcNow).TotalSeconds);
                return Math.Max(0, (int)left).ToString(CultureInfo.InvariantCulture);
            case "GetPartyFinishedInformation":
                CurrentParty();
                if (player.Finished == null)
                {
                    return "NOT_FINISHED";
                }
                string answer = player.Finished;
                player.Finished = null;
                player.Coins = player.BonusCoins;
                player.Points = 0;
                player.Altitude = 0;
                player.Level = 0;
                player.Diamonds += player.BonusDiamonds;
                if (!party.Players.Contains(player))
                {
                    party.Players.Add(player);
                }
                return answer;
            case "CashoutDiamonds":
                long diamonds = ParseLong(v["Diamonds"]);
                if (player.Diamonds < diamonds)
                {
                    return "NOT_ENOUGH_DIAMONDS";
                }
                player.Diamonds -= diamonds;
                return "OK";
        }
        return "UNKNOWN_METHOD";
    }

    // The current party; when it is over, its players get their finished-party record and a new party starts.
    private Party CurrentParty()
    {
        DateTime now = DateTime.UtcNow;
        if (now < party.End)
        {
            return party;
        }
        Party over = party;
        party = new Party { End = now.AddSeconds(partySeconds) };
        if (over.Ranked.Count == 0)
        {
            return party;
        }
        List<Player> order = over.Ranked.OrderByDescending(p => p.Points).ToList();
        string board = Board(order);
        foreach (Player p in over.Players)
        {
            int rank = order.IndexOf(p) + 1;
            p.BonusDiamonds = rank == 1 ? 10 + over.Jackpot : 0;
            p.BonusCoins = rank > 1 ? 1000 : 0;
            p.Finished = "BonusDiamonds=" + p.BonusDiamonds + "#BonusCoins=" + p.BonusCoins + "#Points=" + p.Points
                + "#Altitude=" + p.Altitude + "#Rank=" + rank + "#Players=" + over.Players.Count + "#Leaderboard=" + board;
        }
        return party;
    }

    // "rank:name:points|..." in the given order.
    private static string Board(IEnumerable<Player> order)
    {
        return string.Join("|", order.Select((p, i) => (i + 1) + ":" + p.UserName + ":" + p.Points));
    }

    private static long ParseLong(string text)
    {
        return long.Parse(text, CultureInfo.InvariantCulture);
    }
}
