using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Tests
{
    // Drives the started site as a browser does: keeps cookies, follows redirects,
    // posts a page's form back with its hidden fields and current values.
    public class Browser
    {
        public static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/");
        readonly HttpClient http;
        public string Html { get; private set; } = "";
        public Uri Url { get; private set; } = Site;
        public byte[] Bytes { get; private set; }
        public string ContentType { get; private set; }

        public Browser()
        {
            http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromMinutes(2) };
            http.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36");
        }

        Browser(HttpClient http) => this.http = http;

        // Another tab of this browser: the same cookies, a page of its own.
        public Browser Tab() => new Browser(http);

        public Task<string> Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, new Uri(Url, path)));

        // Posts the page's form: every field as the page holds it, then the given values,
        // the button pressed (name) or the link button's __EVENTTARGET, and files to upload.
        public Task<string> Post(IDictionary<string, string> values = null, string button = null, string target = null,
            string argument = "", IDictionary<string, (string name, byte[] data)> files = null)
        {
            var form = Fields();
            foreach (var kv in values ?? new Dictionary<string, string>()) form[kv.Key] = kv.Value;
            if (button != null) form[button] = Attr(Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(button) + "\"[^>]*>").Value, "value") ?? "";
            if (target != null) { form["__EVENTTARGET"] = target; form["__EVENTARGUMENT"] = argument; }
            var action = WebUtility.HtmlDecode(Attr(Regex.Match(Html, "<form[^>]*>").Value, "action") ?? "");
            var req = new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action));
            if (files == null)
                req.Content = new FormUrlEncodedContent(form);
            else
            {
                var multi = new MultipartFormDataContent();
                foreach (var kv in form) multi.Add(new StringContent(kv.Value), kv.Key);
                foreach (var kv in files)
                {
                    // Written by hand so that no file chosen goes as a browser sends it: filename="".
                    var part = new ByteArrayContent(kv.Value.data);
                    part.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"" + kv.Key + "\"", FileName = "\"" + kv.Value.name + "\"" };
                    part.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                    multi.Add(part);
                }
                req.Content = multi;
            }
            return Send(req);
        }

        // The value of a link button's __doPostBack target whose text is given (in the page, or in one row of it).
        public string LinkTarget(string text, string row = null)
        {
            var m = Regex.Match(row ?? Html, "href=\"javascript:__doPostBack\\(&#39;([^&]*)&#39;[^\"]*\"[^>]*>" + Regex.Escape(text) + "<");
            if (!m.Success) throw new Exception("no link button '" + text + "' on " + Url);
            return m.Groups[1].Value;
        }

        // The markup of the first table row with an element whose whole text is given (HTML-encoded, as a BoundField shows it).
        public string Row(string text) =>
            Regex.Match(Html, "<tr>(?:(?!</tr>).)*>" + Regex.Escape(WebUtility.HtmlEncode(text)) + "<(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;

        public Dictionary<string, string> Fields()
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*>"))
            {
                string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLower();
                if (name == null || type is "submit" or "image" or "button" or "file" or "reset") continue;
                if ((type == "checkbox" || type == "radio") && !m.Value.Contains("checked")) continue;
                form[name] = Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match m in Regex.Matches(Html, "<select[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                var options = Regex.Matches(m.Groups[1].Value, "<option[^>]*>").Select(o => o.Value).ToList();
                var chosen = options.FirstOrDefault(o => o.Contains("selected")) ?? options.FirstOrDefault();
                if (chosen != null) form[Attr(m.Value, "name")] = Attr(chosen, "value");
            }
            // A browser drops the newline that starts a textarea's content (ASP.NET writes one).
            foreach (Match m in Regex.Matches(Html, "<textarea[^>]*>\r?\n?(.*?)</textarea>", RegexOptions.Singleline))
                form[Attr(m.Value, "name")] = WebUtility.HtmlDecode(m.Groups[1].Value);
            return form;
        }

        // The options of a drop-down list: value and text.
        public List<(string value, string text)> Options(string name)
        {
            var select = Regex.Match(Html, "<select[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline);
            return Regex.Matches(select.Groups[1].Value, "(<option[^>]*>)(.*?)</option>", RegexOptions.Singleline)
                .Select(m => (Attr(m.Groups[1].Value, "value"), WebUtility.HtmlDecode(m.Groups[2].Value).Trim())).ToList();
        }

        public string Text(string id)
        {
            var m = Regex.Match(Html, "<(\\w+)[^>]*id=\"" + Regex.Escape(id) + "\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
            return m.Success ? WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]*>", "")).Trim() : null;
        }

        static string Attr(string tag, string name)
        {
            var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        async Task<string> Send(HttpRequestMessage req)
        {
            var res = await http.SendAsync(req);
            Url = res.RequestMessage.RequestUri;
            ContentType = res.Content.Headers.ContentType?.MediaType;
            Bytes = await res.Content.ReadAsByteArrayAsync();
            Html = System.Text.Encoding.UTF8.GetString(Bytes);
            return Html;
        }
    }
}
