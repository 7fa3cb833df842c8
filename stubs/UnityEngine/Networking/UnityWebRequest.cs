// Stand-in for UnityEngine.Networking.UnityWebRequest: no network here. A request to a host that a stand-in server
// serves gets that server's answer; any other host ends with isError and an error text.
using System;
using System.Collections.Generic;

namespace UnityEngine.Networking
{
    public class DownloadHandler { public string text { get; internal set; } }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest
    {
        // Stand-in servers by host name; each answers a request URL with a body.
        static readonly Dictionary<string, Func<Uri, string>> Servers = new Dictionary<string, Func<Uri, string>>
        {
            // The demo licence server's stand-in: it refuses every code.
            { "www.demo-server.example", uri => "false" },
        };

        public string url;
        public DownloadHandler downloadHandler = new DownloadHandler();
        public string error { get; private set; }
        public bool isError { get { return error != null; } }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest { url = uri }; }

        public UnityWebRequestAsyncOperation Send()
        {
            var op = new UnityWebRequestAsyncOperation();
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && Servers.TryGetValue(uri.Host, out var server))
            {
                downloadHandler.text = server(uri);
            }
            else error = "Cannot resolve destination host";
            op.doneValue = true;
            return op;
        }
    }
}
