// Stand-in for the vendor's key server: on a loopback prefix, answers isEnabled for the promo tags it was started with, and identify and track.
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace KeyServer
{
    public class StandInKeyServer : IDisposable
    {
        private const string ParameterMethod = "method";
        private const string ParameterPromoTag = "affiliate";

        private readonly HttpListener _listener = new HttpListener();
        private readonly string[] _enabledPromoTags;

        public ConcurrentQueue<NameValueCollection> Requests { get; } = new ConcurrentQueue<NameValueCollection>();

        public StandInKeyServer(string prefix, string[] enabledPromoTags)
        {
            _enabledPromoTags = enabledPromoTags;
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            Task.Run(Listen);
        }

        private async Task Listen()
        {
            while (true)
            {
                var context = await _listener.GetContextAsync();
                var parameters = context.Request.QueryString;
                Console.WriteLine(string.Join(" ", parameters.AllKeys.Select(key => key + "=" + parameters[key])));
                Requests.Enqueue(parameters);
                var method = parameters[ParameterMethod];
                var answer = method == "isEnabled" ? _enabledPromoTags.Contains(parameters[ParameterPromoTag]) : method == "identify" || method == "track";
                await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(answer ? "true" : "false"));
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            new StandInKeyServer(args[0], args.Skip(1).ToArray());
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
