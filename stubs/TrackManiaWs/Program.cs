/**
 * Stand-in for the TrackMania Web Services server, which cannot be reached here: not the real service.
 * It answers the GET requests that the library's services make (../shared/API.md), each computed from a data file:
 * --data FILE, by default the data.json beside it; --urls http://127.0.0.1:PORT.
 **/
using System.Text;
using System.Text.Json;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();
var data = JsonSerializer.Deserialize<Data>(File.ReadAllText(builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "data.json")),
    new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
var authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(data.Account.Username + ":" + data.Account.Password));

app.Use(async (context, next) =>
{
    if (context.Request.Headers.Authorization == authorization)
    {
        await next();
        return;
    }
    context.Response.StatusCode = 401;
    context.Response.Headers.WWWAuthenticate = "Basic realm=\"TrackMania\"";
});

PlayerData FindPlayer(String login) => data.Players.FirstOrDefault(p => p.Login == login);
ZoneData ZoneAt(String path) => data.Zones.FirstOrDefault(z => z.Path == path);
Boolean In(PlayerData player, String path) => player.Path == path || player.Path.StartsWith(path + "|");
IEnumerable<ZoneData> Children(String path) => data.Zones.Where(z => z.Path == path + "|" + z.Name);
object PlayerJson(PlayerData p) => new { id = p.Id, login = p.Login, nickname = p.Nickname, united = p.United, path = p.Path, idZone = ZoneAt(p.Path)?.Id ?? 0 };
Func<PlayerData, double?> Multiplayer(String environment) => p => p.Multiplayer?.GetValueOrDefault(environment);

/** The zone's players that have points, highest first (lowest first for times), ties by login. **/
List<PlayerData> Sorted(String path, Func<PlayerData, double?> points, Boolean lowestFirst) =>
    data.Players.Where(p => In(p, path) && points(p) != null)
        .OrderBy(p => lowestFirst ? points(p) : -points(p)).ThenBy(p => p.Login, StringComparer.Ordinal).ToList();

/** PlayerRank rows: rank is the place in the whole sorted list, before offset and length cut it. **/
IEnumerable<object> Rows(String path, Func<PlayerData, double?> points, Boolean lowestFirst, int offset, int length) =>
    Sorted(path, points, lowestFirst).Select((p, i) => new { rank = i + 1, points = points(p), player = PlayerJson(p) }).Skip(offset).Take(length);

IResult Rating(String login, String environment, Func<PlayerData, double?> points)
{
    var player = FindPlayer(login);
    if (player == null || points(player) == null)
        return Results.NotFound();
    var ranks = data.Zones.Where(z => In(player, z.Path)).OrderBy(z => z.Path.Length)
        .Select(z => new { idZone = z.Id, path = z.Path, rank = Sorted(z.Path, points, false).IndexOf(player) + 1 });
    return Results.Json(new { environment, unit = "Points", points = points(player), ranks });
}

IResult Ranking(String path, String environment, Func<PlayerData, double?> points, int offset, int length) =>
    ZoneAt(path) is { } zone
        ? Results.Json(new { idZone = zone.Id, path, environment, unit = "Points", players = Rows(path, points, false, offset, length) })
        : Results.NotFound();

IResult ZoneList(IEnumerable<ZoneData> zones, int offset, int length, String sort, int order)
{
    Func<ZoneData, IComparable> key = sort switch { "name" => z => z.Name, "path" => z => z.Path, _ => z => z.Id };
    return Results.Json((order == -1 ? zones.OrderByDescending(key) : zones.OrderBy(key)).Skip(offset).Take(length));
}

app.MapGet("/tmf/players/{login}/", IResult (String login) =>
    FindPlayer(login) is { } p ? Results.Json(PlayerJson(p)) : Results.NotFound());
app.MapGet("/tmf/players/{login}/tags/", IResult (String login) =>
    FindPlayer(login) is { } p ? Results.Json(p.Tags.Select(url => new { url })) : Results.NotFound());
app.MapGet("/tmf/players/{login}/rankings/solo/", (String login) => Rating(login, "Solo", p => p.Solo));
app.MapGet("/tmf/players/{login}/rankings/multiplayer/{environment}/", (String login, String environment) =>
    Rating(login, environment, Multiplayer(environment)));

app.MapGet("/tmf/rankings/multiplayer/{path}/{environment}/", (String path, String environment, int offset = 0, int length = 10) =>
    Ranking(path, environment, Multiplayer(environment), offset, length));
app.MapGet("/tmf/rankings/multiplayer/zones/{path}/", IResult (String path, int offset = 0, int length = 10) =>
{
    var zone = ZoneAt(path);
    if (zone == null)
        return Results.NotFound();
    var zones = Children(path).Select(z => new { points = data.Players.Where(p => In(p, z.Path)).Sum(p => Multiplayer("Merge")(p) ?? 0), zone = z })
        .OrderByDescending(r => r.points).ThenBy(r => r.zone.Id).Skip(offset).Take(length);
    return Results.Json(new { environment = "Merge", unit = "Points", path, idZone = zone.Id, zones });
});
app.MapGet("/tmf/rankings/solo/players/{path}/", (String path, int offset = 0, int length = 10) =>
    Ranking(path, "Solo", p => p.Solo, offset, length));
app.MapGet("/tmf/rankings/solo/challenges/{uid}/players/{path}/", IResult (String uid, String path, int offset = 0, int length = 10) =>
{
    var challenge = data.Challenges.FirstOrDefault(c => c.Uid == uid);
    var zone = ZoneAt(path);
    if (challenge == null || zone == null)
        return Results.NotFound();
    return Results.Json(new { idZone = zone.Id, path, challengeUID = challenge.Uid, gameMode = challenge.GameMode, unit = challenge.Unit,
        players = Rows(path, p => challenge.Times.GetValueOrDefault(p.Login), true, offset, length) });
});

app.MapGet("/tmf/registrations/", () => data.Players.Count);
app.MapGet("/tmf/servers/{login}/", IResult (String login) =>
    data.Servers.FirstOrDefault(s => s.Login == login) is { } server ? Results.Json(server) : Results.NotFound());

app.MapGet("/tmf/zones/path/{path}/id/", IResult (String path) => ZoneAt(path) is { } zone ? Results.Json(zone.Id) : Results.NotFound());
app.MapGet("/tmf/zones/id/{id}/", IResult (int id) =>
    data.Zones.FirstOrDefault(z => z.Id == id) is { } zone ? Results.Json(zone) : Results.NotFound());
app.MapGet("/tmf/zones/id/{id}/children/", IResult (int id, int offset = 0, int length = 10, String sort = null, int order = 1) =>
    data.Zones.FirstOrDefault(z => z.Id == id) is { } zone ? ZoneList(Children(zone.Path), offset, length, sort, order) : Results.NotFound());
app.MapGet("/tmf/zones/path/{path}/children/", IResult (String path, int offset = 0, int length = 10, String sort = null, int order = 1) =>
    ZoneAt(path) != null ? ZoneList(Children(path), offset, length, sort, order) : Results.NotFound());
app.MapGet("/tmf/zones/all/", (int offset = 0, int length = 10, String sort = null, int order = 1) =>
    ZoneList(data.Zones, offset, length, sort, order));

app.Run();

record Data(Account Account, List<ZoneData> Zones, List<PlayerData> Players, List<ServerData> Servers, List<ChallengeData> Challenges);
record Account(String Username, String Password);
record ZoneData(int Id, String Name, String Path);
record PlayerData(int Id, String Login, String Nickname, Boolean United, String Path, List<String> Tags, double? Solo, Dictionary<String, double?> Multiplayer);
record ServerData(String Login, String Name, String Path);
record ChallengeData(String Uid, String GameMode, int Unit, Dictionary<String, double?> Times);
