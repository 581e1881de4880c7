/*
 * Checks ConnectionChecker and NetworkConnectionAvailability against a local HttpListener instead
 * of a real site. ClosedPort finds a free loopback port. Serve answers every request on it with a
 * fixed status, holding each answer until a gate is set. It does so on a background task that ends
 * once the listener is disposed and GetContext throws. Expected connectivity is derived from
 * InterfaceUp, so the assertions hold on machines with or without a working network.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using com.mivenia.framework.common.web;
using Xunit;

namespace com.mivenia.framework.common.Tests
{
    public class NetworkTests
    {
        // "A network interface is up": one marked Up that is no loopback or tunnel.
        private static readonly bool InterfaceUp = NetworkInterface.GetAllNetworkInterfaces().Any(
            n => n.OperationalStatus == OperationalStatus.Up
                 && n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel);

        private static Uri ClosedPort()
        {
            // Port 0 makes the system pick a free port; after Stop nothing listens there, so
            // requests to it are refused until Serve binds it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return new Uri("http://127.0.0.1:" + port + "/");
        }

        // Answers every GET with the status, once the gate is open.
        private static HttpListener Serve(Uri uri, int status, WaitHandle gate)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(uri.ToString());
            listener.Start();
            Task.Run(() =>
            {
                try
                {
                    // The loop ends only when GetContext throws, which happens once the test's
                    // using block has closed the listener; the catch ends the task quietly.
                    while (true)
                    {
                        var context = listener.GetContext();
                        // Waits at most ten seconds for the gate, so a gate that is never set
                        // cannot block the task forever.
                        gate.WaitOne(10000);
                        context.Response.StatusCode = status;
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            });
            return listener;
        }

        [Fact]
        public void CheckTakesAnyHttpAnswerAsInternetAndRaisesConnectionChangedOnlyOnChange()
        {
            var uri = ClosedPort();
            var events = new ConcurrentQueue<ConnectionEventArgs>();
            var checker = new ConnectionChecker { PingUri = uri };
            checker.ConnectionChanged += (s, e) => events.Enqueue(e);
            // A 404 still counts as internet available: any HTTP answer is enough.
            using (Serve(uri, 404, new ManualResetEvent(true)))
            {
                checker.Check();
                // The second Check finds the same state and raises no event, as the Single
                // assertion below confirms.
                checker.Check();
            }

            Assert.True(checker.IsInternetAvailable);
            Assert.True(checker.IsConnected);
            Assert.Single(events, e => e.IsConnected && e.IsInternetAvailable);

            // With no listener on the port the request fails, and IsConnected then only reflects
            // whether a non-loopback, non-tunnel interface is up.
            checker.PingUri = ClosedPort();
            checker.Check();
            Assert.False(checker.IsInternetAvailable);
            Assert.Equal(InterfaceUp, checker.IsConnected);
            // The change from available to unavailable raises a second event.
            Assert.Equal(2, events.Count);
            Assert.False(events.Last().IsInternetAvailable);
            Assert.Equal(InterfaceUp, events.Last().IsConnected);
        }

        [Fact]
        public void CheckAsyncIgnoresCallsWhileBusyAndReportsResultOrError()
        {
            var uri = ClosedPort();
            var gate = new ManualResetEvent(false);
            var done = new BlockingCollection<CheckAsyncCompletedEventArgs>();
            var checker = new ConnectionChecker { PingUri = uri };
            checker.CheckAsyncCompleted += (s, e) => done.Add(e);
            CheckAsyncCompletedEventArgs args;
            using (Serve(uri, 200, gate))
            {
                checker.CheckAsync("first");
                // The gate is still closed, so the first request is pending and the checker stays
                // busy.
                Assert.True(checker.IsBusy);
                // This call is made while the checker is busy; the completion taken below carries
                // "first".
                checker.CheckAsync("second");
                gate.Set();
                Assert.True(done.TryTake(out args, 10000));
            }

            Assert.Equal("first", args.UserState);
            Assert.Null(args.Error);
            Assert.False(args.Cancelled);
            Assert.True(args.IsInternetAvailable && args.IsConnected);
            Assert.False(checker.IsBusy);

            // A mailto URI cannot be fetched over HTTP; the resulting NotSupportedException
            // arrives in the completion args instead of being thrown.
            checker.PingUri = new Uri("mailto:nobody@127.0.0.1");
            checker.CheckAsync("bad");
            Assert.True(done.TryTake(out args, 10000));
            Assert.Equal("bad", args.UserState);
            Assert.IsType<NotSupportedException>(args.Error);
        }

        [Fact]
        public void NewNetworkConnectionAvailabilityGoesOnlineWhenAnInterfaceIsUp()
        {
            var raised = new BlockingCollection<bool>();
            var availability = new NetworkConnectionAvailability();
            availability.OnlineStateChangedEvent += raised.Add;

            // Still offline here: the first check ends after this subscription, so its event is seen.
            bool expected = InterfaceUp && !availability.IsOnline;
            bool online;
            // When no event is expected the wait is cut to two seconds, which only shows that none
            // arrives within that time.
            Assert.Equal(expected, raised.TryTake(out online, expected ? 10000 : 2000));
            Assert.Equal(expected, online);
            // After the first check, IsOnline matches whether a non-loopback, non-tunnel interface
            // is up.
            Assert.Equal(InterfaceUp, availability.IsOnline);
        }
    }
}
