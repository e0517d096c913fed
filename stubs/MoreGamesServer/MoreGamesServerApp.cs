// Stand-in for the cross-promotion ("more games") server: answers the app list the game asks for
// (moregames/apps.json) and serves the app icons (moregames/icons/). Made-up apps only.

public static class MoreGamesServerApp
{
    /// <summary>
    /// Binds to the given url (port 0 picks a free port), starts, and returns the running app;
    /// app.Urls holds the actual address.
    /// </summary>
    public static WebApplication Start(string url)
    {
        string dataDir = Path.Combine(AppContext.BaseDirectory, "moregames");
        string iconsDir = Path.Combine(dataDir, "icons");

        WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            ContentRootPath = AppContext.BaseDirectory
        });
        builder.WebHost.UseUrls(url);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);

        WebApplication app = builder.Build();

        // The same list answers every type.
        app.MapGet("/FatCAt/apps/search/findByType", (int type) =>
            Results.File(Path.Combine(dataDir, "apps.json"), "application/json"));

        app.MapGet("/icons/{file}", (string file) =>
        {
            string path = Path.Combine(iconsDir, file);
            if (Path.GetFileName(file) != file || !File.Exists(path))
            {
                return Results.NotFound();
            }
            return Results.File(path, "image/png");
        });

        app.StartAsync().GetAwaiter().GetResult();
        return app;
    }

    public static void Main(string[] args)
    {
        string url = "http://127.0.0.1:5057";
        for (int i = 0; i < args.Length - 1; i++)
        {
            if (args[i] == "--urls")
            {
                url = args[i + 1];
            }
        }

        WebApplication app = Start(url);
        Console.WriteLine("MoreGamesServer listening on " + string.Join(", ", app.Urls));
        app.WaitForShutdownAsync().GetAwaiter().GetResult();
    }
}
