/*
 * Runs the example web page under fastcgi-mono-server4 and nginx, serves generated images from an
 * in-process HttpListener, and posts HTML to the page's form to check which images it copies into
 * upload. WebSite is an xUnit class fixture. Its constructor clears upload, starts both servers
 * and the image listener, and then polls until the form renders; Dispose stops all of them. Every
 * WebTests fact shares that one fixture, so the upload folder is cleared only once per class.
 * Saved posts one fixed HTML snippet and checks which sources were replaced, and each fact then
 * inspects the files that came out of it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Serves examples/web as README says (fastcgi-mono-server4 behind nginx, its nginx.conf on
    /// 127.0.0.1:8080) and images for RUpload to fetch on another port, both on a public address
    /// and on loopback, which RUpload must not fetch from.
    /// </summary>
    public class WebSite : IDisposable
    {
        public const string Page = "http://127.0.0.1:8080/Default.aspx";
        /// <summary>
        /// Climbs five levels from the test binaries to the repository's examples/web; both servers
        /// run from it and the tests read saved files under it.
        /// </summary>
        public readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "examples", "web"));
        /// <summary>
        /// A documentation address (TEST-NET-2) that .ci/run puts on lo: to RUpload it is outside
        /// this server's networks.
        /// </summary>
        public const string PublicAddress = "198.51.100.1";
        /// <summary>
        /// Both bases share one port and differ only in host, so a single listener answers the
        /// public and the loopback address.
        /// </summary>
        public readonly string ImageBase, InternalBase;
        private readonly List<Process> hosts = new List<Process>();
        private readonly HttpListener images = new HttpListener();

        public WebSite()
        {
            // Emptying upload first means every file the tests find there was written during this
            // run.
            if (Directory.Exists(Path.Combine(Root, "upload")))
                Directory.Delete(Path.Combine(Root, "upload"), true);
            hosts.Add(Process.Start(new ProcessStartInfo("fastcgi-mono-server4", "/applications=/:" + Root + " /socket=tcp:127.0.0.1:9000") { UseShellExecute = false }));
            hosts.Add(Process.Start(new ProcessStartInfo("nginx", "-p " + Root + "/ -c nginx.conf") { UseShellExecute = false }));

            // Binding port 0 lets the OS choose a free port; the socket is stopped before
            // HttpListener claims the same number.
            System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            free.Start();
            ImageBase = "http://" + PublicAddress + ":" + ((IPEndPoint)free.LocalEndpoint).Port + "/img/";
            InternalBase = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/img/";
            free.Stop();
            images.Prefixes.Add(ImageBase);
            images.Prefixes.Add(InternalBase);
            images.Start();
            new Thread(Serve) { IsBackground = true }.Start();

            // Polls up to 120 times with 500 ms pauses (about a minute plus request time) until
            // __VIEWSTATE shows the ASP.NET form has rendered; errors while the servers start are
            // swallowed, and if the form never appears the constructor still returns.
            for (int i = 0; i < 120; i++)
            {
                try
                {
                    if (Get().Contains("__VIEWSTATE")) return;
                }
                catch (Exception) { }
                Thread.Sleep(500);
            }
        }

        private void Serve()
        {
            while (images.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose closes the listener, and returning here ends the
                // background thread.
                try { context = images.GetContext(); }
                catch (Exception) { return; }
                string name = context.Request.Url.AbsolutePath;
                // Any path containing "moved" gets a redirect to the loopback URL of a.jpg, so the
                // test can see whether redirects are followed.
                if (name.Contains("moved"))
                {
                    context.Response.Redirect(InternalBase + "a.jpg");
                    context.Response.Close();
                    continue;
                }
                // Every other path gets a fresh 320x240 solid SteelBlue picture, encoded as PNG
                // when the path ends in ".png" and as JPEG otherwise, with a matching content
                // type.
                using (Bitmap bitmap = new Bitmap(320, 240))
                using (Graphics g = Graphics.FromImage(bitmap))
                using (MemoryStream body = new MemoryStream())
                {
                    g.Clear(Color.SteelBlue);
                    bitmap.Save(body, name.EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
                    context.Response.ContentType = name.EndsWith(".png") ? "image/png" : "image/jpeg";
                    context.Response.OutputStream.Write(body.ToArray(), 0, (int)body.Length);
                    context.Response.Close();
                }
            }
        }

        public string Get()
        {
            using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(120) })
                return client.GetStringAsync(Page).Result;
        }

        /// <summary>
        /// Pastes html into the form and presses the named button; returns the page's answer.
        /// </summary>
        public string Post(string html, string button)
        {
            // Fetches the form first so the postback carries the page's current hidden fields; the
            // regex expects name, id and value in that order.
            string form = Get();
            // The pressed button is sent as a field with any value ("x"); hidden fields matched
            // below overwrite entries with the same name.
            Dictionary<string, string> fields = new Dictionary<string, string> { { "Html", html }, { button, "x" } };
            foreach (Match m in Regex.Matches(form, "<input type=\"hidden\" name=\"(\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
                fields[m.Groups[1].Value] = m.Groups[2].Value;
            using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(120) })
                return client.PostAsync(Page, new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;
        }

        public void Dispose()
        {
            images.Close();
            // nginx is stopped with its own "-s stop" against the same prefix and config, and then
            // any started process still running is killed.
            Process.Start(new ProcessStartInfo("nginx", "-p " + Root + "/ -c nginx.conf -s stop") { UseShellExecute = false }).WaitForExit();
            foreach (Process host in hosts)
            {
                if (!host.HasExited) host.Kill();
                host.WaitForExit();
            }
        }
    }

    public class WebTests : IClassFixture<WebSite>
    {
        private readonly WebSite site;
        public WebTests(WebSite site) { this.site = site; }

        [Fact]
        public void PageHeaderPutsTheCssAndScriptIntoTheHead()
        {
            // Singleline lets the lazy match span newlines, so the whole head element is captured.
            string head = Regex.Match(site.Get(), "<head>(.*?)</head>", RegexOptions.Singleline).Groups[1].Value;
            Assert.Contains("<link href=\"/style.css\" rel=\"stylesheet\" type=\"text/css\" />", head);
            Assert.Contains("<script src=\"/site.js\" type=\"text/javascript\" charset=\"utf-8\"></script>", head);
        }

        private List<string> Saved(string button)
        {
            // Two public images (a.jpg, b.png) should be saved; the anchor, the loopback c.jpg and
            // the redirecting moved.jpg must be left as written.
            string html = "<p><img src=\"" + site.ImageBase + "a.jpg\" />\n<img src=\"" + site.ImageBase + "b.png\" /> <a href=\"http://127.0.0.1:1/page.htm\">x</a>"
                + "<img src=\"" + site.InternalBase + "c.jpg\" /> <img src=\"" + site.ImageBase + "moved.jpg\" /></p>";
            string page = site.Post(html, button);
            // The page shows the rewritten HTML encoded inside a pre element, so it is decoded
            // before its src values are searched.
            string result = HttpUtility.HtmlDecode(Regex.Match(page, "<pre id=\"result\">(.*?)</pre>", RegexOptions.Singleline).Groups[1].Value);
            List<string> links = Regex.Matches(result, "src=\"(/upload/[^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            // Exactly two local sources, in document order: the JPEG from a.jpg, then the PNG from
            // b.png.
            Assert.Equal(2, links.Count);
            Assert.Matches("^/upload/\\w+\\.jpg$", links[0]);
            Assert.Matches("^/upload/\\w+\\.png$", links[1]);
            Assert.Contains("http://127.0.0.1:1/page.htm", result);
            // Neither a loopback address nor a redirect (here to loopback) is fetched.
            Assert.Contains("src=\"" + site.InternalBase + "c.jpg\"", result);
            Assert.Contains("src=\"" + site.ImageBase + "moved.jpg\"", result);
            string listed = HttpUtility.HtmlDecode(Regex.Match(page, "<p id=\"saved\">(.*?)</p>", RegexOptions.Singleline).Groups[1].Value);
            // The saved paragraph must list the same paths, joined by '|', in the same order.
            Assert.Equal(links, listed.Split('|').ToList());
            foreach (string link in links)
                Assert.True(File.Exists(site.Root + link), link);
            return links;
        }

        [Fact]
        public void RemoteImagesAreSavedWithThumbnails()
        {
            foreach (string link in Saved("Thumbnails"))
            {
                // The thumbnail sits in upload/small under the same name; 120x90 keeps the 4:3
                // shape of the 320x240 source.
                using (Image thumbnail = Image.FromFile(site.Root + "/upload/small/" + Path.GetFileName(link)))
                    Assert.Equal(new Size(120, 90), thumbnail.Size);
            }
        }

        [Fact]
        public void RemoteImagesAreSavedWithATextMark()
        {
            foreach (string link in Saved("Mark"))
            {
                // The marked copy is written next to the original with a "font_" prefix.
                string marked = site.Root + "/upload/font_" + Path.GetFileName(link);
                using (Bitmap original = new Bitmap(site.Root + link))
                using (Bitmap copy = new Bitmap(marked))
                {
                    bool changed = false;
                    // Scans x 10–59 and y 10–29 and stops at the first pixel whose ARGB differs;
                    // the source is one solid colour, so a difference there shows that the mark
                    // was drawn.
                    for (int x = 10; x < 60 && !changed; x++)
                        for (int y = 10; y < 30 && !changed; y++)
                            changed = copy.GetPixel(x, y).ToArgb() != original.GetPixel(x, y).ToArgb();
                    Assert.True(changed, marked);
                }
            }
        }
    }
}
