// Stand-in for the scoreboard server: answers its list of matches and keeps the tokens posted to it.
using System.Collections.Concurrent;
using System.Text.Json;

public class Scoreboard
{
    public List<string> Matches = new();
    public readonly ConcurrentQueue<string> Tokens = new();

    public static void Main(string[] args)
    {
        var file = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "matches.json");
        var server = new Scoreboard { Matches = JsonSerializer.Deserialize<List<string>>(File.ReadAllText(file)) };
        server.Start("http://127.0.0.1:5080").WaitForShutdown();
    }

    public WebApplication Start(string url)
    {
        var app = WebApplication.Create();
        app.Urls.Add(url);
        app.MapGet("ndssapi/tuckshopapi/api/category/getTestOne",
            () => Matches.Select(name => new Dictionary<string, string> { ["MatchName"] = name }));
        app.MapPost("ndssapi/tuckshopapi/api/category/InsertToken/", async (HttpRequest request) =>
        {
            var token = (await request.ReadFormAsync())["Token"].ToString();
            Tokens.Enqueue(token);
            Console.WriteLine($"Token: {token}");
        });
        app.Start();
        return app;
    }
}
