// Replacement for the Jalvotia web service, which cannot be had here: the auth/ and api/ routes the
// add-in calls, in the shapes its code reads. Sign-in is a plain stand-in over users.json; projects
// and toolbox sets are kept while it runs, and uploads are stored and read.
//
//   dotnet JalvotiaServer.dll [--urls http://localhost:8080] [--region EU] [--users users.json]
//                             [--data DIR] [--plugins DIR]
using System.IO.Compression;
using System.Text.Json;
using System.Text.Json.Nodes;

var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
{
    builder.WebHost.UseUrls("http://localhost:8080");
}
var app = builder.Build();
string baseDir = AppContext.BaseDirectory;
string region = app.Configuration["region"] ?? "EU";
JsonNode usersFile = JsonNode.Parse(File.ReadAllText(app.Configuration["users"] ?? Path.Combine(baseDir, "users.json")));
string dataDir = app.Configuration["data"] ?? Path.Combine(Path.GetTempPath(), "JalvotiaServer-" + Guid.NewGuid());
string pluginsDir = app.Configuration["plugins"] ?? Path.Combine(baseDir, "plugins");
Directory.CreateDirectory(dataDir);

var tokens = new Dictionary<string, JsonNode>();
var projects = new List<JsonObject>();
var toolboxSets = new List<JsonObject>();
// Uploaded assemblies, oldest first.
var assemblies = new List<JsonObject>();
object gate = new object();

async Task<string> Param(HttpRequest request, string name)
{
    if (request.Query.ContainsKey(name))
    {
        return request.Query[name];
    }
    if (request.HasFormContentType)
    {
        var form = await request.ReadFormAsync();
        if (form.ContainsKey(name))
        {
            return form[name];
        }
    }
    return "";
}

JsonNode User(HttpRequest request)
{
    string header = request.Headers.Authorization.ToString();
    string token = header.StartsWith("Bearer ") ? header.Substring(7) : "";
    lock (gate)
    {
        return tokens.TryGetValue(token, out JsonNode user) ? user : null;
    }
}

JsonNode FindUser(string email, string password, string key)
{
    foreach (JsonNode user in usersFile["users"].AsArray())
    {
        if (key != "" ? (string)user["key"] == key : (string)user["email"] == email && (string)user["password"] == password)
        {
            return user;
        }
    }
    return null;
}

IResult Returned(JsonNode value, string error = null)
{
    return Results.Json(new JsonObject { ["message"] = error ?? "", ["error"] = error, ["object"] = value?.ToJsonString() });
}

IResult Token(JsonNode user)
{
    if (user == null)
    {
        return Results.Unauthorized();
    }
    string token = Guid.NewGuid().ToString("N");
    lock (gate)
    {
        tokens[token] = user;
    }
    return Results.Json(new JsonObject { ["access_token"] = token, ["expires_in"] = "3600", ["refresh_token"] = "" });
}

// The add-in sends the user name with its "@@@sw" style suffix.
string WithoutSuffix(string userName)
{
    int at = userName.IndexOf("@@@");
    return at < 0 ? userName : userName.Substring(0, at);
}

app.MapPost("/auth/isActive", async (HttpRequest request) =>
{
    JsonNode user = FindUser(await Param(request, "email"), await Param(request, "password"), await Param(request, "key"));
    if (user == null)
    {
        return Returned(null, "WrongCredentials");
    }
    if ((string)user["region"] != region)
    {
        return Returned(new JsonObject { ["address"] = (string)usersFile["regions"][(string)user["region"]] }, "UserInDifferentRegion");
    }
    return Returned(null);
});

app.MapPost("/auth/login", async (HttpRequest request) =>
{
    JsonNode user = FindUser(WithoutSuffix(await Param(request, "username")), await Param(request, "password"), "");
    return Token(user != null && (string)user["region"] == region ? user : null);
});

app.MapPost("/auth/loginWithKey", async (HttpRequest request) =>
{
    string key = await Param(request, "password");
    JsonNode user = key == "" ? null : FindUser("", "", key);
    return Token(user != null && (string)user["region"] == region ? user : null);
});

app.MapGet("/auth/getUser", (HttpRequest request) =>
{
    JsonNode user = User(request);
    if (user == null)
    {
        return Results.Unauthorized();
    }
    JsonObject info = new JsonObject { ["id"] = UserId((string)user["email"]) };
    foreach (string field in new[] { "email", "firstName", "lastName", "company", "jobPosition", "subscription", "type" })
    {
        if (user[field] != null)
        {
            info[field] = user[field].DeepClone();
        }
    }
    return Returned(info);
});

app.MapPost("/auth/removeToken", async (HttpRequest request) =>
{
    string token = await Param(request, "bearerToken");
    lock (gate)
    {
        tokens.Remove(token);
    }
    return Results.Ok();
});

IResult Projects(HttpRequest request, Func<JsonObject, bool> filter)
{
    JsonNode user = User(request);
    if (user == null)
    {
        return Results.Unauthorized();
    }
    // A light-weight list leaves out the CAD version and scale: the add-in reads them from the
    // latest assembly when it needs them.
    bool lightWeight = request.Query["lightWeight"].ToString().Equals("true", StringComparison.OrdinalIgnoreCase);
    lock (gate)
    {
        return Results.Json(new JsonArray(projects.Where(p => (string)p["userId"] == (string)user["email"] && filter(p)).Select(p =>
        {
            JsonObject project = (JsonObject)p.DeepClone();
            if (lightWeight)
            {
                project.Remove("cadVersion");
                project.Remove("cadScaleFactor");
            }
            return project;
        }).ToArray()));
    }
}

app.MapGet("/api/getProjects", (HttpRequest request) => Projects(request, p => true));

app.MapGet("/api/getProjectsByCadId", async (HttpRequest request) =>
{
    string cadId = await Param(request, "cadId");
    return Projects(request, p => cadId != "" && (string)p["cadId"] == cadId);
});

app.MapPost("/api/addUpdateProject", async (HttpRequest request) =>
{
    JsonNode user = User(request);
    if (user == null)
    {
        return Results.Unauthorized();
    }
    JsonObject project = new JsonObject
    {
        ["id"] = Guid.NewGuid().ToString(), ["userId"] = (string)user["email"], ["groupId"] = "",
        ["name"] = await Param(request, "name"), ["description"] = await Param(request, "description"),
        ["status"] = await Param(request, "status"), ["cadId"] = "", ["type"] = "", ["cadVersion"] = 0, ["cadScaleFactor"] = 0
    };
    lock (gate)
    {
        projects.Add(project);
    }
    return Results.Json(project);
});

app.MapGet("/api/getLatestAssembly", async (HttpRequest request) =>
{
    if (User(request) == null)
    {
        return Results.Unauthorized();
    }
    string id = await Param(request, "id"), projectId = await Param(request, "projectId");
    bool lightWeight = (await Param(request, "lightWeight")).Equals("true", StringComparison.OrdinalIgnoreCase);
    lock (gate)
    {
        JsonObject latest = assemblies.LastOrDefault(a => (string)a["id"] == id && (string)a["projectId"] == projectId);
        if (latest == null)
        {
            return Results.NotFound();
        }
        JsonObject answer = (JsonObject)latest.DeepClone();
        if (lightWeight)
        {
            // Only the root: its version and reference, no components.
            answer.Remove("children");
        }
        return Results.Json(answer);
    }
});

app.MapGet("/api/getToolboxSets", (HttpRequest request) =>
{
    JsonNode user = User(request);
    if (user == null)
    {
        return Results.Unauthorized();
    }
    lock (gate)
    {
        return Results.Json(new JsonArray(toolboxSets.Where(t => (string)t["userId"] == (string)user["email"]).Select(t => t.DeepClone()).ToArray()));
    }
});

app.MapPost("/api/addUpdateToolboxSet", async (HttpRequest request) =>
{
    JsonNode user = User(request);
    if (user == null)
    {
        return Results.Unauthorized();
    }
    JsonObject set = new JsonObject
    {
        ["id"] = Guid.NewGuid().ToString(), ["userId"] = (string)user["email"], ["name"] = await Param(request, "name"),
        ["description"] = "", ["components"] = new JsonObject()
    };
    lock (gate)
    {
        toolboxSets.Add(set);
    }
    return Returned(set);
});

app.MapPost("/api/addToolboxToToolboxSet", async (HttpRequest request) =>
{
    if (User(request) == null)
    {
        return Results.Unauthorized();
    }
    string setId = await Param(request, "toolbox_set_id");
    JsonObject item = new JsonObject();
    foreach (string field in new[] { "id", "name", "category", "type", "src", "toolbox_set_id" })
    {
        item[field] = await Param(request, field);
    }
    lock (gate)
    {
        JsonObject set = toolboxSets.FirstOrDefault(t => (string)t["id"] == setId);
        if (set == null)
        {
            return Results.NotFound();
        }
        set["components"][(string)item["id"]] = item;
        return Returned(set);
    }
});

app.MapPost("/api/upload", async (HttpRequest request) =>
{
    if (User(request) == null)
    {
        return Results.Unauthorized();
    }
    IFormCollection form = await request.ReadFormAsync();
    IFormFile file = form.Files.GetFile("file");
    if (file == null)
    {
        return Results.BadRequest();
    }
    string projectId = form["projectId"].ToString(), toolboxId = form["toolboxId"].ToString();
    string stored = Path.Combine(dataDir, Guid.NewGuid() + "-" + Path.GetFileName(file.FileName));
    using (FileStream output = File.Create(stored))
    {
        await file.CopyToAsync(output);
    }
    JsonObject assembly = null;
    if (Path.GetExtension(stored) == ".zip")
    {
        using (ZipArchive zip = ZipFile.OpenRead(stored))
        {
            ZipArchiveEntry json = zip.Entries.FirstOrDefault(e => e.Name.EndsWith(".json"));
            if (json != null)
            {
                using (StreamReader reader = new StreamReader(json.Open()))
                {
                    assembly = JsonNode.Parse(reader.ReadToEnd()).AsObject();
                }
            }
        }
    }
    lock (gate)
    {
        if (assembly != null && projectId != "")
        {
            JsonObject project = projects.FirstOrDefault(p => (string)p["id"] == projectId);
            if (project == null)
            {
                return Results.NotFound();
            }
            assembly["projectId"] = projectId;
            assemblies.Add(assembly);
            project["cadId"] = (string)assembly["id"];
            project["cadVersion"] = (int)assembly["version"];
            project["cadScaleFactor"] = (double)assembly["scaleFactor"];
            project["status"] = form["projectStatus"].ToString();
        }
        else if (assembly != null)
        {
            // A toolbox item's zip carries the item's id.
            string itemId = toolboxId != "" ? toolboxId : (string)assembly["id"];
            JsonNode item = toolboxSets.Select(t => t["components"][itemId]).FirstOrDefault(i => i != null);
            if (item == null)
            {
                return Results.NotFound();
            }
            item["uploaded"] = Path.GetFileName(stored);
            item["assembly"] = assembly;
        }
    }
    return Results.Ok();
});

app.MapGet("/plugins/{name}", (string name) =>
{
    string path = Path.Combine(pluginsDir, Path.GetFileName(name));
    return File.Exists(path) ? Results.Text(File.ReadAllText(path).Trim()) : Results.NotFound();
});

app.Run();

// A stable user id from the e-mail address.
static string UserId(string email)
{
    return Convert.ToHexString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(email))).ToLowerInvariant();
}
