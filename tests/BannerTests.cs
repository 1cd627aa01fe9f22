/*
 * A cross-promotion server is started on a free loopback port, and HttpClient's default proxy is
 * pointed at it. The game is then launched several times to check the promo banner. The first
 * launch makes no request; the second fetches the image, caches it, shows the banner and opens its
 * link. The third still shows the banner after the served image is deleted, and the last shows no
 * banner once the server has stopped. The proxy is restored and the server disposed in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BannerTests : Play
{
	const string LINK = "market://details?id=com.example.other";

	static bool BannerShown()
	{
		// Polls for up to five real seconds, running the loop 0.1 s at a time in real time so
		// network work can finish, and returns true once the banner button is listed directly
		// before its close button.
		for (Stopwatch clock = Stopwatch.StartNew(); clock.Elapsed.TotalSeconds < 5;)
		{
			EngineLoop.Run(0.1f, realTime: true);
			if (Look.Contains("button Banner\nbutton BannerClose")) return true;
		}
		return false;
	}

	[Fact]
	public async Task CrossPromotionBannerIsFetchedCachedShownAndOpensItsLink()
	{
		// Port 0 makes the OS choose a free port; the listener is stopped at once so the server
		// can bind that port.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		// The image lies in the test's own temporary folder beside the prefs file, which Play
		// deletes when done.
		string image = Path.Combine(Path.GetDirectoryName(PlayerPrefs.path), "promo.png");
		File.Copy(Path.Combine(AppContext.BaseDirectory, "banner.png"), image);
		WebApplication server = CrossPromoServer.Start(new[] { port.ToString(), LINK, image });
		IWebProxy proxy = HttpClient.DefaultProxy;
		// Through this proxy, requests to the promo URL reach the local server.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
		try
		{
			Launch();
			EngineLoop.Run(0.5f, realTime: true);
			Assert.Equal(0, Logged("url:"));

			Launch();
			Assert.Equal(1, Logged("url:http://cross.promo.example/cross/?title=examplestudio.triple9&platform=android&lang="));
			Assert.True(BannerShown());
			// Equal lengths show the fetched image was cached under the same name in
			// temporaryCachePath.
			Assert.Equal(new FileInfo(image).Length, new FileInfo(Path.Combine(Application.temporaryCachePath, "promo.png")).Length);
			Tap("Banner");
			Assert.Equal(1, Logged("Application.OpenURL " + LINK));
			Assert.DoesNotContain("button Banner", Look);

			// With the served file gone, the banner still appears with a 600-wide sprite.
			File.Delete(image);
			Launch();
			Assert.True(BannerShown());
			Assert.Equal(600, Scene.Button("Banner").GetComponent<Image>().sprite.rect.width);
			Tap("BannerClose");
			Assert.DoesNotContain("button Banner", Look);

			// After the server stops, no banner shows within five seconds, and the game still
			// plays: a spin takes 9 credits from 500.
			await server.StopAsync();
			Launch();
			Assert.False(BannerShown());
			Tap("bt_spin");
			Assert.Equal(491, Shown("CREDITS"));
		}
		finally
		{
			// Restored in finally so a failed assertion leaves no proxy for later tests.
			HttpClient.DefaultProxy = proxy;
			await server.DisposeAsync();
		}
	}
}
