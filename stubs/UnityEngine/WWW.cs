// Stand-in for the engine's WWW: an HTTP GET over HttpClient that a coroutine can wait for.
// Hosts listed in HostMap (or GAME_HOSTS, "host=address;...") are reached at the given address,
// as the machine's hosts file would send them there.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private static readonly HttpClient s_Client = new HttpClient();

        public static readonly Dictionary<string, string> HostMap = ReadHosts();

        private static Dictionary<string, string> ReadHosts()
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            foreach (string pair in (Environment.GetEnvironmentVariable("GAME_HOSTS") ?? string.Empty).Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split('=');
                map[parts[0]] = parts[1];
            }
            return map;
        }
        private volatile bool m_Done;

        public string url { get; private set; }
        public string text { get; private set; }
        public string error { get; private set; }

        public bool isDone
        {
            get { return m_Done; }
        }

        public WWW(string url)
        {
            this.url = url;
            UriBuilder target = new UriBuilder(url);
            string address;
            if (HostMap.TryGetValue(target.Host, out address))
            {
                UriBuilder mapped = new UriBuilder(target.Scheme + "://" + address);
                target.Host = mapped.Host;
                target.Port = mapped.Port;
            }
            Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage response = await s_Client.GetAsync(target.Uri);
                    text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (System.Exception e)
                {
                    text = string.Empty;
                    error = e.Message;
                }
                m_Done = true;
            });
        }

        /// <summary>
        /// Does nothing in this stub: the request keeps running and isDone still turns true, while
        /// Unity's Dispose aborts a pending request.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
