/*
 * Static site generator run once from the command line. Each page is rendered by Write, which
 * loads a template file from the templates folder beside the executable, gives it a handler from
 * pellazo.Create and saves the result as UTF-8 under the output folder. Ids buffers a query's id
 * list first, so each reader is closed before the per-item model lookups run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using pellazo.Create;
using pellazo.TemplateEngine;
using pellazo.Toolkit.Data;

namespace CreatePages
{
    /// <summary>
    /// Writes the static site: the home page, each channel's list pages, each published article as
    /// html/{ChannelID}/Show_{id}.htm and each single page, from the templates folder.
    /// Usage: mono CreatePages.exe [output folder=site]
    /// </summary>
    public static class Program
    {
        private static string output, templates;

        public static void Main(string[] args)
        {
            // A relative output folder is resolved against the current directory.
            output = args.Length > 0 ? args[0] : "site";
            templates = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "templates");
            Write("index.htm", "index.htm", new Default());

            Site.Data.BLL.Site_Channel channels = new Site.Data.BLL.Site_Channel();
            Site.Data.BLL.Article articles = new Site.Data.BLL.Article();
            foreach (int id in Ids("select Id from Site_Channel where flag=0"))
            {
                Site.Data.Model.Site_Channel channel = channels.GetModel(id);
                // A page size of 0 or less falls back to 10.
                int size = channel.Channel_PageSize > 0 ? channel.Channel_PageSize : 10;
                // Ceiling division: 23 articles with size 10 give (23 + 9) / 10 = 3 pages, and a
                // channel with no articles still gets List_1.htm.
                int pages = Math.Max(1, (articles.CountByPath(channel.Channel_Path) + size - 1) / size);
                for (int page = 1; page <= pages; page++)
                    Write("html/" + id + "/List_" + page + ".htm", channel.Channel_ListTemplate, new Channel(channel.Channel_Path, page, size));
            }

            foreach (int id in Ids("select Id from Site_Article where Article_Status=1"))
            {
                Site.Data.Model.Article article = articles.GetModel(id);
                // The show page uses the content template of the article's own channel.
                Write("html/" + article.ChannelID + "/Show_" + id + ".htm", channels.GetModel(article.ChannelID).Channel_ContentTemplate, new Content(article.ChannelID, id));
                articles.Created(id);
            }

            Site.Data.BLL.Site_SinglePage singles = new Site.Data.BLL.Site_SinglePage();
            foreach (int id in Ids("select Id from Site_SinglePage"))
            {
                Site.Data.Model.Site_SinglePage single = singles.GetModel(id);
                Write(single.PageFile, single.PageTemplate, new pellazo.Create.Single());
            }
        }

        private static List<int> Ids(string sql)
        {
            List<int> ids = new List<int>();
            using (SqlDataReader dr = SQL.ExecuteReader("", CommandType.Text, sql))
            {
                while (dr.Read()) ids.Add(dr.GetInt32(0));
                dr.Close();
            }
            return ids;
        }

        private static void Write(string file, string template, ITemplateHandler handler)
        {
            TemplateManager manager = TemplateManager.FromFile(Path.Combine(templates, template));
            manager.Handler = handler;
            string path = Path.Combine(output, file);
            // GetFullPath makes sure GetDirectoryName returns a directory even for a bare relative
            // name; a rooted PageFile makes Path.Combine ignore output.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, manager.Process(), Encoding.UTF8);
            Console.WriteLine(path);
        }
    }
}
