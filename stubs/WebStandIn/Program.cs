// Stands in for the game's web servers, which are not rebuilt: the version check
// (games.example, games.maker.example), Quamelin's high-score server
// (games.quamelin.example/stuntmania) and the licence server
// (licensing.studio.example), which here always refuses.
// The game reaches it as an HTTP proxy (http_proxy=http://127.0.0.1:PORT), so each
// request is told apart by its Host and path. Scores are kept in memory only.
// Usage: WebStandIn PORT [--version X]   (X: the newest version, default 3.0.5)

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace WebStandIn
{
	public class WebStandInServer
	{
		public const string DefaultVersion = "3.0.5";

		// Indexed by the game type (gm), car and level numbers score_manager uses.
		static readonly string[] Modes = { "", "crazy", "timed", "timed", "timed", "timed", "timed", "1to21", "Trick", "speed", "bonus" };
		static readonly int[] Times = { 0, 0, 0, 60, 120, 180, 360, 0, 0, 0, 0 };
		static readonly string[] GameNames = { "", "Crazy Games", "All Timed Games", "Timed - 60sec", "Timed - 120sec", "Timed - 180sec",
			"Timed - 360sec", "Bubble Bonus", "Trick Master", "Speed Freak", "Bonus Roundup" };
		static readonly string[] CarNames = { "", "RAZOR", "BUZZ", "FLAME", "TRUK", "TRIKE", "THE GENERAL", "HUMMER", "ZORG" };
		static readonly string[] LevelNames = { "", "TRIXTER PARK", "DIRT ZONE", "CONSTRUCTION CITY", "PINBALL HEAVEN", "BOXED IN",
			"CLEAN YOUR ROOM", "CASTLE KEEP", "EGYPTIAN SANDS", "ORIENTAL EXPRESS", "LUNAR BASE" };
		const int PageSize = 20;

		class Score
		{
			public int Points, GameTime, Car, Level, Night;
			public string Mode, UserId, Name;
		}

		readonly HttpListener listener = new HttpListener();
		readonly List<Score> scores = new List<Score>();
		Thread thread;

		public WebStandInServer(int port, string version = DefaultVersion)
		{
			Port = port;
			Version = version;
			listener.Prefixes.Add("http://*:" + port + "/");
		}

		public int Port { get; }
		public string Version { get; }

		public void Start()
		{
			listener.Start();
			thread = new Thread(Serve) { IsBackground = true, Name = "WebStandIn" };
			thread.Start();
		}

		public void Stop()
		{
			listener.Close();
			thread?.Join();
		}

		// Requests are answered one at a time, so only this thread touches the score list.
		void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
				{
					return;
				}
				try
				{
					Handle(context);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("WebStandIn: " + e.Message);
					context.Response.Abort();
				}
			}
		}

		void Handle(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string host = request.Url.Host.ToLowerInvariant();
			string path = request.Url.AbsolutePath.ToLowerInvariant();
			NameValueCollection query = request.QueryString;
			int status = 200;
			string body;
			if ((host == "games.example" || host == "games.maker.example") && path == "/checkversion.asp")
				body = query["game"] == "2" ? Version : "N/A";
			else if (host == "games.quamelin.example" && path == "/stuntmania/post_score_25.asp")
				body = PostScore(ReadForm(request));
			else if (host == "games.quamelin.example" && path == "/stuntmania/get_score_25.asp")
				body = GetScores(query);
			else if (host == "games.quamelin.example" && path == "/stuntmania/get_rank_25.asp")
				body = GetRank(query);
			else if (host == "licensing.studio.example" && (path == "/register/validateserial.ashx" || path == "/register/register.ashx"))
				body = "1";
			else
			{
				status = 404;
				body = "Not Found";
			}
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		// The posted form (application/x-www-form-urlencoded, as the game's WWW sends it), as fields.
		static NameValueCollection ReadForm(HttpListenerRequest request)
		{
			using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
				return HttpUtility.ParseQueryString(reader.ReadToEnd());
		}

		// score_manager.PostScores: gameMode is "MODE_USERID" (MODE escaped), env is the level.
		string PostScore(NameValueCollection form)
		{
			int points;
			if (!int.TryParse(form["score"], out points))
				return "ERROR";
			string gameMode = form["gameMode"] ?? "";
			int cut = gameMode.IndexOf('_');
			var score = new Score
			{
				Points = points,
				Mode = HttpUtility.UrlDecode(cut < 0 ? gameMode : gameMode.Substring(0, cut)),
				UserId = cut < 0 ? "" : gameMode.Substring(cut + 1),
				Name = form["name"] ?? "",
				GameTime = Int(form["gameTime"]),
				Car = Int(form["car"]),
				Level = Int(form["env"]),
				Night = Int(form["nighttime"])
			};
			scores.Add(score);
			return "ok";
		}

		// LIST@CUR@RECS, escaped: score_manager.GetScores unescapes it, splits it at '@'
		// and shows LIST as it is.
		string GetScores(NameValueCollection query)
		{
			int car = Int(query["car"]), level = Int(query["level"]), tim = Int(query["tim"]);
			int num = Math.Max(0, Int(query["num"]));
			string userid = query["userid"];
			List<Score> matching = Ranked(Int(query["gm"])).Where(s =>
				(car == 0 || s.Car == car) && (level == 0 || s.Level == level) &&
				(tim == 0 || (tim == 1) == (s.Night == 0)) && (userid == null || s.UserId == userid)).ToList();
			var list = new StringBuilder();
			int shown = 0;
			for (int i = num; i < matching.Count && shown < PageSize; i++, shown++)
				list.Append(Line(i + 1, matching[i])).Append('\n');
			if (shown == 0)
				list.Append("No scores to show\n");
			return Escape(list + "@" + (num + shown) + "@" + matching.Count);
		}

		// One line, escaped: score_manager.GetRanks unescapes it and shows it as it is.
		string GetRank(NameValueCollection query)
		{
			int gm = Int(query["gm"]);
			string userid = query["userid"] ?? "";
			List<Score> ranked = Ranked(gm);
			int at = ranked.FindIndex(s => s.UserId == userid);
			string game = gm >= 1 && gm < GameNames.Length ? GameNames[gm] : "this game type";
			if (at < 0)
				return Escape("You have no ranked score in " + game + " yet");
			return Escape("Your best rank in " + game + ": " + (at + 1) + " of " + ranked.Count + " (" + ranked[at].Points + " points)");
		}

		// The scores of game type gm, best first (ties: the earlier first).
		List<Score> Ranked(int gm)
		{
			if (gm < 1 || gm >= Modes.Length)
				return new List<Score>();
			return scores.Where(s => string.Equals(s.Mode, Modes[gm], StringComparison.OrdinalIgnoreCase) && (Times[gm] == 0 || s.GameTime == Times[gm]))
				.OrderByDescending(s => s.Points).ToList();
		}

		static string Line(int rank, Score s)
		{
			string name = Regex.Replace(s.Name, "[@\r\n]", " ");
			name = name.Length > 16 ? name.Substring(0, 16) : name;
			string game = s.Mode.ToUpperInvariant() + (string.Equals(s.Mode, "timed", StringComparison.OrdinalIgnoreCase) ? " " + s.GameTime : "");
			return string.Format("{0,4}. {1,-16} {2,9}  {3,-11} {4,-17} {5,-10} {6}", rank, name, s.Points,
				Name(CarNames, s.Car), Name(LevelNames, s.Level), game, s.Night == 0 ? "DAY" : "NIGHT");
		}

		static string Name(string[] names, int i)
		{
			return i >= 1 && i < names.Length ? names[i] : "?";
		}

		// As WWW.EscapeURL would, with any "ERROR" in the text (a name) escaped too, since the game
		// takes "ERROR" anywhere in the raw answer for a failure.
		static string Escape(string text)
		{
			return Uri.EscapeDataString(text).Replace("ERROR", "%45RROR");
		}

		static int Int(string text)
		{
			int n;
			return int.TryParse(text, out n) ? n : 0;
		}
	}

	static class Program
	{
		static int Main(string[] args)
		{
			int port;
			if (!(args.Length == 1 || (args.Length == 3 && args[1] == "--version")) || !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: WebStandIn PORT [--version X]");
				return 2;
			}
			var server = new WebStandInServer(port, args.Length == 3 ? args[2] : WebStandInServer.DefaultVersion);
			server.Start();
			Console.WriteLine("WebStandIn listening on " + port);
			Console.Out.Flush();
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
