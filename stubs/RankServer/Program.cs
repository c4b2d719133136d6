// Stand-in for the game's ranking server (a game's server is not rebuilt here). It keeps players,
// scores, balloons, reports and questions in memory, reads its news, versions, store address and
// notices from rankdata.json beside it, and answers each page with JSON: "result" 1 on success or
// the negative code that the game's fail case for that page reads, and the fields its success case
// reads. Uploaded pictures are kept and served under /upload/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace RankServer
{
	public class Player
	{
		public string device_id, nick = "", image = "", game_type = "", device_type = "";
		public int font_type;
		public long star;
	}

	public class Score
	{
		public string device_id, date;
		public int score;
	}

	public class RankData
	{
		public string news, news_size, ver_android, url_android;
		public List<Dictionary<string, string>> adv = new List<Dictionary<string, string>>();
	}

	public class RankState
	{
		public Dictionary<string, Player> players = new Dictionary<string, Player>();
		public List<Score> scores = new List<Score>();
		public List<string[]> reports = new List<string[]>(), questions = new List<string[]>();
		public Dictionary<string, byte[]> uploads = new Dictionary<string, byte[]>();
		public RankData data;
	}

	public static class Server
	{
		static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		static readonly string[] places = { "first", "second", "third", "fourth", "fifth" };

		public static void Main(string[] args) { Create(args, out _).Run(); }

		/// <summary>The server, not yet started; --urls sets its address.</summary>
		public static WebApplication Create(string[] args, out RankState state)
		{
			var builder = WebApplication.CreateBuilder(args);
			builder.Logging.ClearProviders();
			var app = builder.Build();
			var s = state = new RankState { data = JsonSerializer.Deserialize<RankData>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "rankdata.json")), json) };

			app.MapMethods("/{page}.php", new[] { "GET", "POST" }, async (HttpContext ctx, string page) =>
			{
				var form = ctx.Request.HasFormContentType ? await ctx.Request.ReadFormAsync() : null;
				Func<string, string> field = key => form == null ? "" : form[key].ToString();
				lock (s) return Results.Text(JsonSerializer.Serialize(Page(s, page, field, form?.Files), json), "application/json");
			});
			app.MapGet("/upload/{name}", (string name) =>
			{
				lock (s) return s.uploads.TryGetValue(name, out var bytes) ? Results.Bytes(bytes, "image/png") : Results.NotFound();
			});
			return app;
		}

		static Dictionary<string, object> Result(int result) { return new Dictionary<string, object> { ["result"] = result }; }

		static Dictionary<string, object> Ok(params (string key, object value)[] fields)
		{
			var reply = Result(1);
			foreach (var f in fields) reply[f.key] = f.value;
			return reply;
		}

		static Dictionary<string, object> Page(RankState s, string page, Func<string, string> field, IFormFileCollection files)
		{
			string month = DateTime.Now.ToString("yyyyMM"), today = DateTime.Now.ToString("yyyyMMdd");
			s.players.TryGetValue(field("p_device_id"), out var p);
			bool known = p != null && p.nick != "";

			switch (page)
			{
				case "user_login":
					if (!known) return Result(-1);
					int.TryParse(field("p_font_type"), out int font);
					p.font_type = Math.Max(p.font_type, font);
					var best = Board(s, x => x.date.StartsWith(month)).FirstOrDefault(x => x.p == p);
					return Ok(("user_login", new Dictionary<string, string>
						{
							["p_device_id"] = p.device_id, ["p_nick"] = p.nick, ["p_best_score"] = best.p == null ? "0" : best.sc.score.ToString(),
							["p_best_date"] = best.p == null ? "" : best.sc.date, ["p_image"] = p.image, ["p_image_small"] = p.image,
							["p_font_type"] = p.font_type.ToString(), ["p_game_type"] = p.game_type, ["p_device_type"] = p.device_type, ["p_hack_user"] = "0",
						}),
						("p_scoredate", month + "01"), ("p_news", s.data.news), ("p_news_size", s.data.news_size),
						("p_ver_android", s.data.ver_android), ("p_url_android", s.data.url_android));

				case "user_reg":
					string nick = field("p_nick");
					if (nick == "" || NickTaken(s, nick, field("p_device_id"))) return Result(-1);
					if (p == null) s.players[field("p_device_id")] = p = new Player { device_id = field("p_device_id") };
					p.nick = nick; p.game_type = field("p_game_type"); p.device_type = field("p_device_type");
					return Result(1);

				case "profile_update":
					if (!known) return Result(-1);
					if (field("p_photo") == "") { p.image = ""; return Result(1); }
					if (files == null || files.Count == 0) return Result(-1);
					string name = p.device_id + "_" + s.uploads.Count + ".png";
					using (var stream = new MemoryStream()) { files[0].CopyTo(stream); s.uploads[name] = stream.ToArray(); }
					p.image = name;
					return Ok(("user_login", new Dictionary<string, string> { ["p_image"] = name, ["p_image_small"] = name }));

				case "rank_reg":
					string date = field("p_score_date");
					if (!known || !int.TryParse(field("p_score"), out int score) || date.Length != 8) return Result(-1);
					if (s.scores.Any(x => x.device_id == p.device_id && x.date.StartsWith(date.Substring(0, 6)) && x.score >= score)) return Result(-2);
					s.scores.Add(new Score { device_id = p.device_id, score = score, date = date });
					return Result(1);

				case "world_rank_list": return Ok(("world_rank_list", List(Board(s, x => x.date.StartsWith(month)))));
				case "world_today_list": return Ok(("world_today_list", List(Board(s, x => x.date == today))));
				case "world_best_list": return Ok(("world_best_list", List(Board(s, x => true), true)));
				case "world_star_list": return Ok(("world_star_list", StarList(s)));
				case "world_adv_list": return Ok(("world_adv_list", s.data.adv));

				case "world_fame_list":
					return Ok(("world_fame_list", s.scores.Select(x => x.date.Substring(0, 6)).Distinct().Where(m => string.CompareOrdinal(m, month) < 0)
						.OrderByDescending(m => m).Select(m =>
						{
							var entry = new Dictionary<string, string> { ["p_id"] = m, ["p_year"] = m.Substring(0, 4), ["p_month"] = int.Parse(m.Substring(4)).ToString() };
							var top = Board(s, x => x.date.StartsWith(m)).Take(5).ToList();
							for (int i = 0; i < places.Length; i++)
							{
								entry["p_" + places[i] + "_nick"] = i < top.Count ? top[i].p.nick : "";
								entry["p_" + places[i] + "_score"] = i < top.Count ? top[i].sc.score.ToString() : "";
								entry["p_" + places[i] + "_font"] = i < top.Count ? top[i].p.font_type.ToString() : "0";
							}
							return entry;
						}).ToList()));

				case "world_my_rank":
				case "world_my_today":
					var board = Board(s, x => page == "world_my_rank" ? x.date.StartsWith(month) : x.date == today);
					int rank = board.FindIndex(x => x.p == p);
					if (!known || rank < 0) return Result(-1);
					return Ok((page, new Dictionary<string, string> { ["p_rank"] = (rank + 1).ToString(), ["p_score"] = board[rank].sc.score.ToString() }),
						("p_nick", p.nick), ("p_image_small", p.image), ("p_font_type", p.font_type.ToString()));

				case "world_my_best":
					if (!known) return Result(-1);
					var bests = Board(s, x => true);
					int place = bests.FindIndex(x => x.p == p);
					if (place < 0 || place >= 100) return Result(-2);
					return Ok(("world_my_best", new Dictionary<string, string>
					{
						["p_rank"] = (place + 1).ToString(), ["p_nick"] = p.nick, ["p_best_score"] = bests[place].sc.score.ToString(),
						["p_image_small"] = p.image, ["p_font_type"] = p.font_type.ToString(),
					}));

				case "world_my_fame":
					var player = s.players.Values.FirstOrDefault(x => x.nick == field("p_nick") && x.nick != "");
					if (player == null) return Result(-1);
					var top_score = Board(s, x => true).FirstOrDefault(x => x.p == player);
					return Ok(("p_nick", player.nick), ("p_best_score", top_score.p == null ? "0" : top_score.sc.score.ToString()),
						("p_image_small", player.image), ("p_font_type", player.font_type.ToString()));

				case "world_star_info":
					if (!known) return Result(-1);
					return Ok(("star_my_info", StarInfo(p.star)));

				case "world_star_save":
				case "world_star_load":
					if (!known) return Result(-1);
					if (!long.TryParse(field("p_star"), out long star) || !double.TryParse(field("p_star5"), NumberStyles.Float, CultureInfo.InvariantCulture, out double star5)
						|| !double.TryParse(field("p_star25"), NumberStyles.Float, CultureInfo.InvariantCulture, out double star25)) return Result(-4);
					if (star <= 0 || star5 != star / 2.0 || star25 != star / 4.0) return Result(-2);
					if (page == "world_star_load" && star > p.star) return Result(-3);
					p.star += page == "world_star_save" ? star : -star;
					return Ok(("p_star", field("p_star")), ("p_star5", field("p_star5")), ("p_star25", field("p_star25")),
						("star_my_info", StarInfo(p.star)), ("world_star_list", StarList(s)));

				case "world_report_reg":
					if (!known) return Result(-3);
					if (!s.players.Values.Any(x => x.nick == field("p_report_nick"))) return Result(-2);
					s.reports.Add(new[] { p.device_id, field("p_report_nick"), field("p_contents") });
					return Result(1);

				case "world_question_reg":
					if (!known) return Result(-3);
					s.questions.Add(new[] { p.device_id, field("p_contents") });
					return Result(1);

				case "user_item1_restore":
					if (!known) return Result(-2);
					return Ok(("user_login", new Dictionary<string, string> { ["p_font_type"] = p.font_type.ToString() }));

				case "user_nick_update":
					if (!known) return Result(-2);
					string after = field("p_nick");
					if (after == "" || NickTaken(s, after, p.device_id)) return Result(-1);
					string before = p.nick;
					p.nick = after;
					return Ok(("p_nick_before", before), ("p_nick_after", after));
			}
			return Result(-1);
		}

		static bool NickTaken(RankState s, string nick, string device_id)
		{
			return s.players.Values.Any(x => x.nick == nick && x.device_id != device_id);
		}

		/// <summary>Each named player's best score among the chosen ones, best first.</summary>
		static List<(Player p, Score sc)> Board(RankState s, Func<Score, bool> filter)
		{
			return s.scores.Where(filter).Where(x => s.players.ContainsKey(x.device_id) && s.players[x.device_id].nick != "")
				.GroupBy(x => x.device_id).Select(g => (s.players[g.Key], g.OrderByDescending(x => x.score).First()))
				.OrderByDescending(x => x.Item2.score).ToList();
		}

		/// <summary>The first hundred of a board, ranked from 1.</summary>
		static List<Dictionary<string, string>> List(List<(Player p, Score sc)> board, bool withDate = false)
		{
			return board.Take(100).Select((x, i) =>
			{
				var entry = Entry(x.p, i);
				entry["p_score"] = x.sc.score.ToString();
				if (withDate) entry["p_update_date"] = x.sc.date;
				return entry;
			}).ToList();
		}

		static Dictionary<string, string> Entry(Player p, int index)
		{
			return new Dictionary<string, string>
			{
				["p_device_type"] = p.device_type, ["p_nick"] = p.nick, ["p_image"] = p.image, ["p_image_small"] = p.image,
				["p_font_type"] = p.font_type.ToString(), ["p_hack_user"] = "0", ["p_rank"] = (index + 1).ToString(),
			};
		}

		static Dictionary<string, string> StarInfo(long star)
		{
			return new Dictionary<string, string>
			{
				["p_star"] = star.ToString(), ["p_star5"] = (star / 2.0).ToString(CultureInfo.InvariantCulture), ["p_star25"] = (star / 4.0).ToString(CultureInfo.InvariantCulture),
			};
		}

		static List<Dictionary<string, string>> StarList(RankState s)
		{
			return s.players.Values.Where(x => x.star > 0 && x.nick != "").OrderByDescending(x => x.star).Take(100).Select((x, i) =>
			{
				var entry = Entry(x, i);
				foreach (var kv in StarInfo(x.star)) entry[kv.Key] = kv.Value;
				return entry;
			}).ToList();
		}
	}
}
