namespace SiUsersCounter.Tests
{
    using System;
    using System.Configuration;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Text.RegularExpressions;

    /// <summary>
    /// One visitor of the example site that .ci/run starts, with a session of its own: the page it
    /// has open, and its clicks on that page's image buttons.
    /// </summary>
    public class Visitor
    {
        private readonly HttpClient _client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri(ConfigurationManager.AppSettings["SiteUrl"]),
        };

        public string Html { get; private set; }

        public HttpResponseMessage Response { get; private set; }

        public Visitor Get(string url)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, url));
        }

        /// <summary>
        /// Posts the open page back as a click on the button, with the controls' values given in
        /// pairs of control id and value.
        /// </summary>
        public Visitor Click(string url, string button, params string[] idsAndValues)
        {
            var fields = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\"")
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            fields[Name(button) + ".x"] = "1";
            fields[Name(button) + ".y"] = "1";
            for (int i = 0; i < idsAndValues.Length; i += 2)
            {
                fields[Name(idsAndValues[i])] = idsAndValues[i + 1];
            }

            return Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(fields) });
        }

        /// <summary>
        /// The text inside the element of that control id.
        /// </summary>
        public string Text(string id)
        {
            return Regex.Match(Html, "id=\"[^\"]*_" + id + "\"[^>]*>([^<]*)<").Groups[1].Value;
        }

        public string Attribute(string id, string attribute)
        {
            string tag = Regex.Match(Html, "<[^>]*id=\"[^\"]*_" + id + "\"[^>]*>").Value;
            return Regex.Match(tag, " " + attribute + "=\"([^\"]*)\"").Groups[1].Value;
        }

        private string Name(string id)
        {
            return Regex.Match(Html, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;
        }

        private Visitor Send(HttpRequestMessage request)
        {
            Response = _client.SendAsync(request).Result;
            Html = Response.Content.ReadAsStringAsync().Result;
            return this;
        }
    }
}
