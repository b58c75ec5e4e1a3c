/*
 * Renders page templates for the site's page types against rows seeded once into the shared test
 * database, and tests the template engine on its own with a small handler. CreateTests puts two
 * channels, four articles, four label lists and a link into the database the first time an
 * instance is built. It keeps their ids and paths in static fields, which the tests use to build
 * the expected URLs and lists. Each test passes a template string and a page handler to
 * TemplateManager through Render and checks the text it produces. TemplateEngineTests needs no
 * database: its handler sets the values in BeforeProcess.
 */
using System;
using System.Collections.Generic;
using System.Web;
using pellazo.Create;
using pellazo.TemplateEngine;
using Xunit;
using Model = Site.Data.Model;

namespace Backend.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel and share the collection's fixtures, so
    /// the seed below and DataTests' rows are never written at the same time.
    /// </summary>
    [Collection("db")]
    public class CreateTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the ids and paths live in static fields;
        /// the lock with the channelA == 0 check lets only the first constructor call Seed.
        /// </summary>
        private static readonly object seedLock = new object();
        private static int channelA, channelB, article1;
        private static string pathA, pathB;

        public CreateTests(Database db)
        {
            lock (seedLock)
            {
                if (channelA == 0) Seed();
            }
        }

        /// <summary>
        /// Two channels (B under A), two published articles and a draft, one of another channel
        /// whose path holds A's digits, one label list for each page type and one more for the
        /// article page, and a friendly link.
        /// </summary>
        private static void Seed()
        {
            Site.Data.BLL.Site_Channel channels = new Site.Data.BLL.Site_Channel();
            channelA = channels.Add(new Model.Site_Channel { Channel_Title = "Gen News", Channel_Path = "0", Channel_PageSize = 10 });
            pathA = channels.GetModel(channelA).Channel_Path;
            channelB = channels.Add(new Model.Site_Channel { Channel_Title = "Gen Sports", Channel_Path = pathA, Fid = channelA, Channel_PageSize = 10 });
            pathB = channels.GetModel(channelB).Channel_Path;
            Site.Data.BLL.Article articles = new Site.Data.BLL.Article();
            article1 = articles.Add(new Model.Article { ChannelID = channelA, Channel_Path = pathA, Article_Title = "Gen first", Article_AuthorName = "Ann", Article_Content = HttpUtility.HtmlEncode("<b>bold body</b>"), Article_Status = 1, Article_Hits = 5 });
            articles.Add(new Model.Article { ChannelID = channelB, Channel_Path = pathB, Article_Title = "Gen second", Article_Status = 1, Article_Hits = 9 });
            articles.Add(new Model.Article { ChannelID = channelB, Channel_Path = pathB, Article_Title = "Gen draft", Article_Status = 0 });
            // With channelA 3 this path is "0.0.30": it contains A's number but is not A's path,
            // so lists that match by path text must not pick it up.
            articles.Add(new Model.Article { ChannelID = channelB, Channel_Path = "0.0." + channelA + "0", Article_Title = "Gen stray", Article_Status = 1 });
            Site.Data.BLL.Site_Template labels = new Site.Data.BLL.Site_Template();
            const string items = " id, ChannelID, Article_Title as Title, Article_Addtime as [Date]";
            // gennews covers A's path with SelectChild 1, so the home page lists Gen first and
            // also Gen second from child channel B.
            labels.Add(new Model.Site_Template { LableName = "gennews", IdValues = pathA, ListNum = 5, SelectItem = items, SelectChild = 1, PageType = 1 });
            // The channel test expects genhot in hit order: Gen second (9 hits) before Gen first
            // (5).
            labels.Add(new Model.Site_Template { LableName = "genhot", IdValues = "0", ListNum = 5, SelectItem = items, SelectChild = 1, ShowHot = 1, PageType = 2 });
            // genrelated and genown differ only in SelectChild, so the content test can compare A
            // plus its child B against A alone.
            labels.Add(new Model.Site_Template { LableName = "genrelated", IdValues = "0", ListNum = 5, SelectItem = items, SelectChild = 1, PageType = 3 });
            labels.Add(new Model.Site_Template { LableName = "genown", IdValues = "0", ListNum = 5, SelectItem = items, SelectChild = 0, PageType = 3 });
            new Site.Data.BLL.Site_Links().Add(new Model.Site_Links { Links_Name = "Gen link", Links_Url = "http://example.org/", Links_IsPass = true });
        }

        private static string Render(string template, ITemplateHandler handler)
        {
            TemplateManager manager = new TemplateManager(template);
            manager.Handler = handler;
            return manager.Process();
        }

        private static string SiteName()
        {
            return new Site.Data.BLL.Site_SystemInfo().GetModel().SiteName;
        }

        [Fact]
        public void HomePageShowsTheSiteTheLabelListsAndTheLinks()
        {
            // The date part expects today in yyyy-MM-dd, so the seeded article's add time is taken
            // as the moment of insertion and DateFormat with 1 as that format.
            string page = Render("<h1>{$ site.SiteName $}</h1>{$ foreach a in gennews $}[{$ a.Title $}|{$ a.Url $}|{$ DateFormat(a.Date, 1) $}]{$ /foreach $}{$ foreach l in link $}({$ l.LinkName $}){$ /foreach $}", new Default());
            Assert.Contains("<h1>" + SiteName() + "</h1>", page);
            Assert.Contains("[Gen first|/html/" + channelA + "/Show_" + article1 + ".htm|" + DateTime.Now.ToString("yyyy-MM-dd") + "]", page);
            Assert.Contains("[Gen second|", page);
            Assert.DoesNotContain("Gen draft", page);
            // Seed does not add this link, so the test relies on a passed link already present in
            // the database.
            Assert.Contains("(VSCMS管理系统)", page);
            Assert.Contains("(Gen link)", page);
        }

        [Fact]
        public void ChannelPageListsTheChannelAndItsChildren()
        {
            string page = Render("{$ channel.Title $}:{$ foreach a in list $}[{$ a.Title $} {$ a.Author $}]{$ /foreach $} hot:{$ foreach a in genhot $}[{$ a.Title $}]{$ /foreach $}", new Channel(pathA, 1, 10));
            Assert.StartsWith("Gen News:", page);
            // Gen second comes before Gen first, and its empty author leaves a space before the
            // closing bracket.
            Assert.Contains("[Gen second ][Gen first Ann]", page);
            Assert.Contains("hot:[Gen second][Gen first]", page);
            Assert.DoesNotContain("Gen draft", page);
            // With page 2 of size 1 the list holds only the second entry of the order above, Gen
            // first; removing [Gen second] from the hot part leaves [Gen first] alone to compare.
            Assert.Equal("Gen News:[Gen first Ann] hot:[Gen first]", Render("{$ channel.Title $}:{$ foreach a in list $}[{$ a.Title $} {$ a.Author $}]{$ /foreach $} hot:{$ foreach a in genhot $}[{$ a.Title $}]{$ /foreach $}", new Channel(pathA, 2, 1)).Replace("[Gen second]", ""));
        }

        [Fact]
        public void ContentPageShowsTheArticleBodyAsMarkup()
        {
            string page = Render("{$ site.SiteName $}>{$ channel.Title $}>{$ info.Title $}>{$ info.Content $}>{$ info.Url $}>{$ foreach a in genrelated $}[{$ a.Title $}]{$ /foreach $}|{$ foreach a in genown $}({$ a.Title $}){$ /foreach $}", new Content(channelA, article1));
            // The article body was stored HTML-encoded, so the raw <b> tags expected here show
            // that the page decodes it; everything before the first '[' is compared exactly.
            Assert.Equal(SiteName() + ">Gen News>Gen first><b>bold body</b>>/html/" + channelA + "/Show_" + article1 + ".htm>", page.Substring(0, page.IndexOf('[')));
            Assert.Contains("[Gen second][Gen first]", page);
            Assert.DoesNotContain("[Gen stray]", page);
            // genown has SelectChild 0, so only A's own article appears, and it is the last thing
            // on the page.
            Assert.EndsWith("|(Gen first)", page);
        }

        [Fact]
        public void SinglePageShowsTheSite()
        {
            // The if on site must take its first branch, so the Single handler has to supply a
            // site value.
            Assert.Equal("<title>" + SiteName() + "</title>", Render("<title>{$ if site $}{$ site.SiteName $}{$ else $}none{$ /if $}</title>", new pellazo.Create.Single()));
        }
    }

    public class TemplateEngineTests
    {
        /// <summary>
        /// Values set in BeforeProcess are what template paths resolve to, and Join is a public
        /// method that templates call by name.
        /// </summary>
        private class Handler : ITemplateHandler
        {
            public string Greeting;
            public void BeforeProcess(TemplateManager manager)
            {
                manager.SetValue("greeting", Greeting);
                manager.SetValue("items", new List<string> { "a", "b" });
            }
            public void AfterProcess(TemplateManager manager) { }
            public string Join(string left, int times, string right) { return left + times + right; }
        }

        [Fact]
        public void MissingValuesPrintNothingAndFailTheirTest()
        {
            // With Greeting null, greeting.Length prints nothing and the if falls to else; with
            // "hi" the same template gives 2 and some.
            Assert.Equal("[][none]", new TemplateManager("[{$ greeting.Length $}][{$ if greeting $}some{$ else $}none{$ /if $}]") { Handler = new Handler() }.Process());
            Assert.Equal("[2][some]", new TemplateManager("[{$ greeting.Length $}][{$ if greeting $}some{$ else $}none{$ /if $}]") { Handler = new Handler { Greeting = "hi" } }.Process());
        }

        [Fact]
        public void LoopsNestAndLeaveCssAndScriptAlone()
        {
            string template = "<style>a{color:#fff}</style>{$ foreach x in items $}{$ foreach y in items $}{$ x $}{$ y $},{$ /foreach $}{$ /foreach $}<script>if(a){b()}</script>";
            // The braces in style and script lie outside the {$ $} markers and pass through
            // unchanged; the inner loop runs fully for each outer item, giving aa,ab,ba,bb.
            Assert.Equal("<style>a{color:#fff}</style>aa,ab,ba,bb,<script>if(a){b()}</script>", new TemplateManager(template) { Handler = new Handler() }.Process());
        }

        [Fact]
        public void MethodCallsTakePathsAndLiterals()
        {
            // The arguments are a path that resolves to "hi", the number 3, and a quoted literal
            // whose comma and single quotes stay in the string.
            Assert.Equal("hi3'x, y'", new TemplateManager("{$ Join(greeting, 3, \"'x, y'\") $}") { Handler = new Handler { Greeting = "hi" } }.Process());
            // Join takes three arguments, so a call with one finds no method; a foreach without
            // its closing tag gives a FormatException.
            Assert.Throws<MissingMethodException>(() => new TemplateManager("{$ Join(greeting) $}") { Handler = new Handler() }.Process());
            Assert.Throws<FormatException>(() => new TemplateManager("{$ foreach x in items $}") { Handler = new Handler() }.Process());
        }
    }
}
