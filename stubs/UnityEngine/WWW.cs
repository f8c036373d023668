// Stand-in for the engine's WWW: an HTTP GET over HttpClient that a coroutine can wait for.
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        private static readonly HttpClient s_Client = new HttpClient();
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
            Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage response = await s_Client.GetAsync(url);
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
    }
}
