// Stand-in for the game maker's cross-promotion server (not available here). It listens on
// 127.0.0.1 at the port given: GET /cross/ answers "http://<the request's host>/banner/<file>|<link>"
// and GET /banner/<file> serves the image. The game reaches it through the standard http_proxy
// setting, so the game's CROSS_URL stays as it is.
// Usage: CrossPromoServer PORT LINK [IMAGE]   (IMAGE: a PNG, by default the blank banner.png beside it)
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;

public static class CrossPromoServer
{
	public static void Main(string[] args) => Start(args).WaitForShutdown();

	public static WebApplication Start(string[] args)
	{
		string link = args[1];
		string image = Path.GetFullPath(args.Length > 2 ? args[2] : Path.Combine(AppContext.BaseDirectory, "banner.png"));
		string file = Path.GetFileName(image);

		WebApplication app = WebApplication.Create();
		app.Urls.Add("http://127.0.0.1:" + args[0]);
		app.MapGet("/cross/", (HttpRequest request) => "http://" + request.Host + "/banner/" + file + "|" + link);
		app.MapGet("/banner/" + file, () => Results.File(image, "image/png"));
		app.Start();
		return app;
	}
}
