// Stand-in for the app's web API, which cannot be had here: the routes that src/NetworkServices.cs
// calls, answered from data.json. Sign-in is checked against the users there; the expiry,
// level-access and device-limit checks are licence checks and always refuse.
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Demo.Server;

public static class ApiServer
{
    // Each list route, the query parameter it takes and the field of the rows that it filters on.
    static readonly (string Route, string? Query, string? Field)[] Lists =
    [
        ("MasterSubjectMain", null, null),
        ("MasterLevelClass", null, null),
        ("MasterLevelDetail", "IDLevelClass", "IDLevelClass"),
        ("MasterSubject", "IDLevel", "IDLevel"),
        ("MasterLesson", "IDSubject", "IDSubject"),
        ("MasterExamSet", "IDSubject", "IDSubject"),
        // A question's IDSubject holds the IDExamID of its exam set.
        ("MasterNumberTester", "IDExamID", "IDSubject"),
        ("MasterTester", "IDNumberTester", "IDNumberTester"),
        ("AboutAs", null, null),
    ];

    // Thai text is written as it is, not as \u escapes.
    static readonly JsonSerializerOptions Readable = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public static void Main(string[] args) => Build(args).Run();

    /// <summary>Starts the server in-process on the given loopback URL (port 0 takes a free one); stop it with StopAsync.</summary>
    public static async Task<WebApplication> StartAsync(string url)
    {
        var app = Build(["--urls", url]);
        await app.StartAsync();
        return app;
    }

    static WebApplication Build(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")))!.AsObject();
        var lastId = 0;

        app.MapGet("api/Login", (string? userName, string? password) =>
            data["Users"]!.AsArray().Any(u => Field(u, "UserName") == userName && Field(u, "Password") == password) ? "1" : "0");
        app.MapGet("api/CheckexpirationDate", () => "0");
        app.MapGet("api/AuthorizeUser", () => "0");
        app.MapPost("api/PlayerId", () => "");
        app.MapGet("api/IDPhone", () => Interlocked.Increment(ref lastId).ToString());
        foreach (var (route, query, field) in Lists)
        {
            app.MapGet("api/" + route, (HttpRequest request) =>
            {
                var rows = data[route]!.AsArray().Where(r => query == null || Field(r, field!) == request.Query[query].ToString());
                return Results.Text(new JsonArray(rows.Select(r => r!.DeepClone()).ToArray()).ToJsonString(Readable), "application/json");
            });
        }
        return app;
    }

    static string? Field(JsonNode? row, string name) => row?[name]?.GetValue<string>();
}
