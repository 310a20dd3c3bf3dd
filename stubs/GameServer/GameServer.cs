// Stand-in for the game's server (http://game.example:8080/games3/api, not here): device login and exchange
// codes, answering {"rc":..,"msg":..,"data":{..}} as GameManagerInterface reads it. It listens on 127.0.0.1
// only, at the port given on its command line: dotnet run --project stubs/GameServer -- 8080
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public class GameServer
{
	// the exchange codes and the goods they give
	static Dictionary<string, string> goods = new Dictionary<string, string>() { { "WELCOME2014", "1" }, { "COINS5000", "2" }, { "GOLDAK", "3" } };
	static Dictionary<string, int> ids = new Dictionary<string, int>();

	public static WebApplication Start(int port)
	{
		WebApplicationBuilder builder = WebApplication.CreateBuilder();
		builder.Logging.ClearProviders();
		WebApplication app = builder.Build();
		app.Urls.Add("http://127.0.0.1:" + port);
		app.MapPost("/games3/api", Api);
		app.Start();
		return app;
	}

	public static void Main(string[] args)
	{
		Start(int.Parse(args[0])).WaitForShutdown();
	}

	static async Task<string> Api(HttpRequest request, string func)
	{
		JsonElement p = JsonDocument.Parse(await new StreamReader(request.Body).ReadToEndAsync()).RootElement;
		Dictionary<string, object> data = new Dictionary<string, object>();
		if (func == "loginByDevNo")
		{
			string devn = p.GetProperty("devn").GetString();
			lock (ids)
				if (!ids.ContainsKey(devn)) ids[devn] = 10000 + ids.Count;
			data["sesn"] = System.Guid.NewGuid().ToString("N");
			data["id"] = ids[devn];
			data["name"] = p.GetProperty("name").GetString();
			data["himg"] = p.GetProperty("himg").GetString();
			data["data"] = p.GetProperty("data").GetString();
			return Answer(0, "ok", data);
		}
		if (func == "exchangeGood_NS")
		{
			string code = p.GetProperty("code").GetString();
			if (!goods.ContainsKey(code)) return Answer(1, "invalid exchange code", data);
			data["good_id"] = goods[code];
			return Answer(0, "ok", data);
		}
		return Answer(2, "unknown func " + func, data);
	}

	static string Answer(int rc, string msg, Dictionary<string, object> data)
	{
		Dictionary<string, object> answer = new Dictionary<string, object>();
		answer["rc"] = rc;
		answer["msg"] = msg;
		answer["data"] = data;
		return JsonSerializer.Serialize(answer);
	}
}
