/*
 * Drives the app through the Device class against an in-process Scoreboard server and checks the
 * printed screen after launch, refresh, row taps, ads, menus and token changes. One shared server
 * starts from the static constructor on a free loopback port; each test sets its match list and
 * the SCOREBOARD_URL variable, then relaunches. Failure cases point at a free port with nothing
 * listening and read the app's log by redirecting standard error. The server, the Device stack and
 * the environment variable are static, so tests share them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Android.App;
using Android.Content;
using Firebase.Iid;
using Xunit;

namespace DreamCricket.Tests
{
    public class AppTests
    {
        static readonly Scoreboard Server = new();
        /// <summary>
        /// Static field initialisers run before the static constructor body, so Url is already set
        /// when Server.Start uses it.
        /// </summary>
        static readonly string Url = FreeUrl();

        static AppTests() => Server.Start(Url);

        static string FreeUrl()
        {
            // Binding port 0 makes the OS choose an unused port; stopping the listener releases it
            // for a server, or leaves nothing listening there.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return $"http://127.0.0.1:{port}/";
        }

        static string Launch(string url, params string[] matches)
        {
            // Set before launching, since the first screen already shows the rows loaded during
            // launch.
            Server.Matches = matches.ToList();
            Environment.SetEnvironmentVariable("SCOREBOARD_URL", url);
            return Device.Launch();
        }

        /// <summary>
        /// Match rows print as the name, a space and the drawable name &lt;chennai2019&gt;, so
        /// titles, banners and other lines are skipped.
        /// </summary>
        static IEnumerable<string> Rows(string screen) => screen.Split('\n').Where(line => line.EndsWith(" <chennai2019>"));

        [Fact]
        public void LaunchShowsOneRowPerMatchAndABanner()
        {
            var screen = Launch(Url, "Chennai vs Mumbai", "Delhi vs Kolkata");
            Assert.Equal(new[] { "Chennai vs Mumbai <chennai2019>", "Delhi vs Kolkata <chennai2019>" }, Rows(screen));
            Assert.EndsWith("[banner ad]\n", screen);
            var notifications = (NotificationManager)new Context().GetSystemService(Context.NotificationService);
            // A new Context finds the channel made during launch because the stub shares one
            // NotificationManager across contexts.
            Assert.NotNull(notifications.GetNotificationChannel("my_notification_channel"));
        }

        [Fact]
        public void RefreshShowsWhatTheServerHoldsNow()
        {
            Launch(Url, "Chennai vs Mumbai");
            // Changing the list after launch shows that refresh reloads from the server instead of
            // reusing the first result.
            Server.Matches = new List<string> { "Delhi vs Kolkata", "Punjab vs Rajasthan" };
            var screen = Device.Run("refresh");
            Assert.Equal(new[] { "Delhi vs Kolkata <chennai2019>", "Punjab vs Rajasthan <chennai2019>" }, Rows(screen));
            Assert.DoesNotContain("(refreshing)", screen);
        }

        [Fact]
        public void RefreshAfterAFailedLoadShowsTheMatchesOnceTheServerIsBack()
        {
            var url = FreeUrl();
            var log = new StringWriter();
            Console.SetError(log);
            Launch(url);
            Assert.Contains("MainActivity: Loading the matches failed", log.ToString());
            var screen = Device.Run("refresh");
            Assert.Empty(Rows(screen));
            Assert.DoesNotContain("(refreshing)", screen);
            // The server comes up on that same port only after the failed refresh; disposing it
            // stops it when the test ends.
            using var server = new Scoreboard { Matches = { "Chennai vs Mumbai" } }.Start(url);
            Assert.Equal(new[] { "Chennai vs Mumbai <chennai2019>" }, Rows(Device.Run("refresh")));
        }

        [Fact]
        public void TapShowsTheAdThenTeamsOfThatMatch()
        {
            Launch(Url, "Chennai vs Mumbai", "Delhi vs Kolkata");
            // Tapping a row first shows the full-page ad; the Teams screen for that row appears
            // only after back closes the ad.
            Assert.EndsWith("[full-page ad]\n", Device.Run("tap 0"));
            Assert.Equal("== Teams ==\nChennai vs Mumbai\n", Device.Run("back"));
            Assert.Contains("Delhi vs Kolkata <chennai2019>", Device.Run("back"));
            // This second tap opens Teams with no ad screen in between.
            Assert.Equal("== Teams ==\nDelhi vs Kolkata\n", Device.Run("tap 1"));
            Assert.StartsWith("== D-Sports ==\nChennai vs Mumbai <chennai2019>", Device.Run("up"));
        }

        [Theory]
        [InlineData("About", "== about ==\nAbout Us\n[banner ad]\n")]
        [InlineData("Contact", "== contact ==\nContact Us\n[banner ad]\n")]
        public void MenuOpensItsScreenAndUpShowsTheList(string title, string screen)
        {
            Launch(Url, "Chennai vs Mumbai");
            Assert.Equal(screen, Device.Run("menu " + title));
            Assert.Equal(new[] { "Chennai vs Mumbai <chennai2019>" }, Rows(Device.Run("up")));
        }

        [Fact]
        public void TokenIsPostedAtLaunchAndWhenANewOneIsIssued()
        {
            Launch(Url);
            var first = FirebaseInstanceId.Instance.Token;
            AssertPosted(first);
            Device.Run("token");
            Assert.NotEqual(first, FirebaseInstanceId.Instance.Token);
            AssertPosted(FirebaseInstanceId.Instance.Token);
            var log = new StringWriter();
            Console.SetError(log);
            Launch(FreeUrl());
            // The upload runs asynchronously and its failure is only logged, so the test polls the
            // captured log.
            WaitFor(() => log.ToString().Contains("Token upload failed"));
            Assert.Contains("MyFirebaseIIDService: Token upload failed", log.ToString());
        }

        static void AssertPosted(string token)
        {
            WaitFor(() => Server.Tokens.Contains(token));
            Assert.Contains(token, Server.Tokens);
        }

        static void WaitFor(Func<bool> done)
        {
            // Polls up to 100 times at 100 ms, about ten seconds, and returns quietly on timeout
            // so the assertion that follows reports the failure.
            for (int i = 0; i < 100 && !done(); i++) Thread.Sleep(100);
        }
    }
}
