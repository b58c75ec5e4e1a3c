/*
 * Exercises the business-layer classes table by table against the shared database. Most tests add
 * a row, read it back, change it, delete it, and check each stored value on the way. The fixture's
 * Scalar runs raw SQL to read columns the models are not checked for and to set up states such as
 * old day stamps. Where Add returns an id, Added and LastId compare it with the table's highest
 * id; where it returns nothing, LastId finds the new row. Site_SystemInfo writes the original site
 * name back, which CreateTests also reads.
 */
using System;
using System.Collections;
using System.Data;
using pellazo.Toolkit.Data;
using Site.Data.BLL;
using Xunit;
using M = Site.Data.Model;

namespace Backend.Tests
{
    /// <summary>
    /// One job per table: rows kept through BLL, DAL, pellazo.Toolkit.Data.SQL and SqlClient on
    /// the SQL Server stand-in, on the schema of data.sql.
    /// </summary>
    [Collection("db")]
    public class DataTests
    {
        /// <summary>
        /// Whole seconds, because SQL Server datetime keeps only steps of 1/300 s; a value with
        /// milliseconds could come back changed and fail the equality checks.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2020, 5, 1, 8, 30, 0);
        private readonly Database db;
        public DataTests(Database db) { this.db = db; }

        /// <summary>
        /// Ids grow with each insert, so max(id) belongs to the row added last; it serves both for
        /// Adds that return nothing usable and for checking those that do.
        /// </summary>
        private int LastId(string table)
        {
            return (int)db.Scalar("select max(id) from " + table);
        }

        /// <summary>
        /// Puts an empty row into the table first, so that the new row's id is not 1 (an
        /// affected-row count), then checks that Add returned the id of the row it made.
        /// </summary>
        private int Added(Func<int> add, string table)
        {
            db.Scalar("insert into " + table + " default values");
            int id = add();
            Assert.Equal(LastId(table), id);
            return id;
        }

        [Fact]
        public void Ads()
        {
            // Ads.Add's result is taken as the id directly, without Added's extra row.
            Ads bll = new Ads();
            int id = bll.Add(new M.Ads { ClassID = 1, Ads_Title = "banner", Ads_OverTime = Day, Ads_IsPic = true });
            M.Ads ad = bll.GetModel(id);
            Assert.Equal("banner", ad.Ads_Title);
            Assert.Equal(Day, ad.Ads_OverTime);
            Assert.True(ad.Ads_IsPic);
            // Two view hits and one click on a new ad must give exactly 2 and 1, so both counters
            // start at 0 on insert.
            bll.UpViewNum(id);
            bll.UpViewNum(id);
            bll.UpClickNum(id);
            ad = bll.GetModel(id);
            Assert.Equal(2, ad.Ads_ShowNum);
            Assert.Equal(1, ad.Ads_ClickNum);
            ad.Ads_Title = "side";
            bll.UpDate(ad);
            Assert.Equal("side", bll.GetModel(id).Ads_Title);
            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void Ads_Class()
        {
            Ads_Class bll = new Ads_Class();
            int id = Added(() => bll.Add(new M.Ads_Class { GroupName = "top", Ads_Width = 468, Ads_Price = 12.5m }), "Site_Ads_Class");
            M.Ads_Class model = bll.GetModel(id);
            Assert.Equal(12.5m, model.Ads_Price);
            model.GroupName = "left";
            // UpDate and Delete here return the affected-row count, 1 for the single matching row.
            Assert.Equal(1, bll.UpDate(model));
            Assert.Equal("left", bll.GetModel(id).GroupName);
            Assert.Equal(1, bll.Delete(id));
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void Ads_Stat()
        {
            Ads_Stat bll = new Ads_Stat();
            int id = Added(() => bll.Add(new M.Ads_Stat { GroupID = 2, Ads_ID = 3, View_IP = "10.0.0.1", View_Addr = "上海" }), "Site_Ads_Stat");
            M.Ads_Stat model = bll.GetModel(id);
            Assert.Equal("上海", model.View_Addr);
            // View_Time is not set on the model, so today's date here comes from the insert.
            Assert.Equal(DateTime.Now.Date, model.View_Time.Date);
            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void Article()
        {
            Article bll = new Article();
            int id = bll.Add(new M.Article { ChannelID = 1, Channel_Path = "art,", Article_Title = "标题", Article_Content = "<p>正文</p>", Article_Status = 0 });
            M.Article model = bll.GetModel(id);
            Assert.Equal("标题", model.Article_Title);
            model.Article_Title = "new";
            bll.UpDate(model);
            Assert.Equal("new", bll.GetModel(id).Article_Title);
            // Cheack returns 1 for the one changed row, and afterwards the status reads 1.
            Assert.Equal(1, bll.Cheack(id, 1, 9));
            Assert.Equal(1, bll.GetModel(id).Article_Status);
            bll.Created(id);
            // Article_Create is read with raw SQL, as the model's copy of it is not checked;
            // Created leaves it at 1.
            Assert.Equal(1, (int)db.Scalar("select Article_Create from Site_Article where id=" + id));
            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void ArticleCountByPathMatchesThePrefixOfPublishedArticles()
        {
            Article bll = new Article();
            bll.Add(new M.Article { Channel_Path = "cnt,", Article_Title = "a", Article_Status = 1 });
            bll.Add(new M.Article { Channel_Path = "cnt,sub,", Article_Title = "b", Article_Status = 1 });
            bll.Add(new M.Article { Channel_Path = "cnt,", Article_Title = "c", Article_Status = 0 });
            bll.Add(new M.Article { Channel_Path = "xcnt,", Article_Title = "d", Article_Status = 1 });
            // Of the four rows, only a ("cnt,") and b ("cnt,sub,") are published and start with
            // "cnt,"; c is a draft, and "xcnt," only contains the text, so the count is 2.
            Assert.Equal(2, bll.CountByPath("cnt,"));
            // The deeper prefix matches b alone, and a path that no row starts with gives 0.
            Assert.Equal(1, bll.CountByPath("cnt,sub,"));
            Assert.Equal(0, bll.CountByPath("none"));
        }

        [Fact]
        public void ArticleIndexDataIsPlainText()
        {
            int id = new Article().Add(new M.Article { ChannelID = 4, Channel_Path = "idx,", Article_Title = "indexed", Article_Intro = "intro", Article_Content = "<p>a &amp; <b>b</b></p><script>x()</script>", Article_Status = 1 });
            M.Article item = null;
            foreach (M.Article a in new Article().GetIndexData())
                if (a.Id == id) item = a;
            // The intro and the body are joined with '-'; the body loses its tags and script and
            // has &amp; decoded, so "intro" and "a & b" give "intro-a & b".
            Assert.Equal("intro-a & b", item.Article_Content);
            // Article_Source carries the page URL built from ChannelID and id, here with a
            // lower-case show_.
            Assert.Equal("/html/4/show_" + id + ".htm", item.Article_Source);
        }

        [Fact]
        public void Collect_News()
        {
            int channel = new Site_Channel().Add(new M.Site_Channel { Channel_Title = "采集", Channel_Path = "col," });
            Collect_News bll = new Collect_News();
            int id = Added(() => bll.Add(new M.Collect_News { Title = "gathered", Content = "内容", AddDate = Day, ChannelID = channel.ToString(), ISPass = true }), "Site_Collect_News");
            M.Collect_News model = bll.GetModel(id);
            // Channel_Title is not set on the model; it is looked up from the channel whose id is
            // stored as text in ChannelID.
            Assert.Equal("采集", model.Channel_Title);
            Assert.Equal(DateTime.Now.Date, model.CollectTime.Date);
            Assert.True(bll.TitleExist("gathered"));
            model.Author = "me";
            bll.UpDate(model);
            Assert.Equal("me", bll.GetModel(id).Author);
            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
            // TitleExist only finds rows that are still present, so it turns false once the row is
            // deleted.
            Assert.False(bll.TitleExist("gathered"));
        }

        [Fact]
        public void CollectNewsToStroyCopiesStoredItemsOnce()
        {
            int channel = new Site_Channel().Add(new M.Site_Channel { Channel_Title = "store", Channel_Path = "sto," });
            Collect_News bll = new Collect_News();
            foreach (string title in new[] { "keep", "dropped" })
                bll.Add(new M.Collect_News { Title = title, Author = "a", Content = "c", AddDate = Day, ChannelID = channel.ToString(), ISPass = true });
            // The two rows were added one after the other, so the highest id is dropped and the
            // one below it is keep.
            int keep = LastId("Site_Collect_News") - 1, dropped = keep + 1;
            // The list holds a non-number after the comma, yet dropped is still marked deleted.
            bll.UpdateToDel(dropped + ",x");
            Assert.True(bll.GetModel(dropped).IsDelete);
            // The first call gets both ids and the second gets keep again; the count of 1 below
            // shows that a stored item is copied only once and a deleted one not at all.
            bll.ToStroy(keep + ", " + dropped);
            bll.ToStroy(keep.ToString());
            // The copy is found through its path matching the channel's path, and it has author id
            // -1 and status 1, published.
            Assert.Equal(1, (int)db.Scalar("select count(*) from Site_Article a join Site_Channel c on c.Channel_Path=a.Channel_Path where Article_Title='keep' and c.Id=" + channel + " and Article_AuthorId=-1 and Article_Status=1"));
            Assert.Equal(0, (int)db.Scalar("select count(*) from Site_Article where Article_Title='dropped'"));
            Assert.True(bll.GetModel(keep).IsStorage);
        }

        [Fact]
        public void Collect_Site()
        {
            Collect_Site bll = new Collect_Site();
            int id = bll.Add1(new M.Collect_Site { SiteName = "source", ObjURL = "http://news.example/", MaxNum = 20, ChannelID = "3", ListSetting = "not step 1" });
            M.Collect_Site site = bll.GetModel(id);
            Assert.Equal("source", site.SiteName);
            // Add1 does not store ListSetting, so the value given there reads back as null.
            Assert.Null(site.ListSetting);
            site.ListSetting = "<ul>[list]</ul>";
            site.StartPageNum = 1;
            site.EndPageNum = 5;
            // Neither UpDate2 nor UpDate4 stores SiteName, so this name is lost and the reload
            // still reads "source"; UpDate2 takes the list setting and page range, UpDate4 the
            // body setting and SaveRemotePic.
            site.SiteName = "not step 2";
            bll.UpDate2(site);
            site.PagebodySetting = "<div>[body]</div>";
            site.SaveRemotePic = true;
            bll.UpDate4(site);
            site = bll.GetModel(id);
            Assert.Equal("source", site.SiteName);
            Assert.Equal(5, site.EndPageNum);
            Assert.Equal("<div>[body]</div>", site.PagebodySetting);
            Assert.True(site.SaveRemotePic);
            site.SiteName = "renamed";
            bll.UpDate1(site);

            // CopySite makes a new row that carries both the name stored by UpDate1 and the list
            // setting.
            int copy = bll.CopySite(id);
            Assert.NotEqual(id, copy);
            Assert.Equal("renamed", bll.GetSite(copy).Rows[0]["SiteName"]);
            Assert.Equal("<ul>[list]</ul>", bll.GetModel(copy).ListSetting);
            // SiteList returns a DataTable, and its Select with an ID filter finds both the
            // original and the copy.
            Assert.Equal(2, bll.SiteList().Select("ID in (" + id + "," + copy + ")").Length);
            int count;
            // GetList with a where clause and paging arguments 0 and 0 gives the single matching
            // row and sets count to 1.
            Assert.Single(bll.GetList("ID=" + copy, 0, 0, out count).Tables[0].Rows);
            Assert.Equal(1, count);
            bll.Delete(copy);
            Assert.Null(bll.GetModel(copy));

            int rule = bll.RuleAdd("strip ads", "<ad>", "", new[] { id, copy }, true);
            DataRow row = bll.GetRule(rule).Rows[0];
            // A rule's site ids are stored as one comma-joined string.
            Assert.Equal(id + "," + copy, row["AppSites"]);
            Assert.Equal(true, row["IgnoreCase"]);
            bll.RuleUpdate(rule, "strip", "<AD>", "-", new[] { id }, false);
            row = bll.GetRule(rule).Rows[0];
            // RuleUpdate replaces every field, narrowing AppSites to id alone and turning
            // IgnoreCase off.
            Assert.Equal("strip|<AD>|-|" + id + "|False", string.Join("|", row["RuleName"], row["OldString"], row["NewString"], row["AppSites"], row["IgnoreCase"]));
            bll.RuleDelete(rule);
            Assert.Empty(bll.GetRule(rule).Rows);
            site = bll.GetModel(id);
            site.OtherType = 2;
            bll.UpDate(site);
            // Adding the updated model again gives a new row that carries OtherType 2.
            Assert.Equal(2, bll.GetModel(bll.Add(site)).OtherType);
        }

        [Fact]
        public void LockIP_Config()
        {
            LockIP_Config bll = new LockIP_Config();
            bll.Add(new M.LockIP_Config { ShowText = "blocked", Off_On = true, Redirect = "/" });
            // GetModel without an id returns the configuration row, here the one just added.
            M.LockIP_Config model = bll.GetModel();
            Assert.Equal("blocked", model.ShowText);
            model.YesNo = true;
            // ConfigSave on an existing Id updates that row and returns 1.
            Assert.Equal(1, bll.ConfigSave(model));
            Assert.True(bll.GetModel().YesNo);
            bll.Delete(model.Id);
            // After Delete, the parameterless GetModel no longer gives the deleted row, and may
            // give null.
            Assert.NotEqual(model.Id, bll.GetModel() == null ? 0 : bll.GetModel().Id);
            // With Id -1, ConfigSave inserts instead and returns the new row's id, the table's
            // highest.
            int again = bll.ConfigSave(new M.LockIP_Config { Id = -1, ShowText = "again" });
            Assert.Equal(LastId("Site_IP_Config"), again);
            Assert.Equal("again", bll.GetModel().ShowText);
        }

        [Fact]
        public void LockIP_IP()
        {
            LockIP_IP bll = new LockIP_IP();
            int id = Added(() => bll.Add(new M.LockIP_IP { Content = "lan", StartIP = "192.168.0.1", StartIPValue = 3232235521, EndIP = "192.168.0.255", EndIPValue = 3232235775, Off_On = true }), "Site_IP");
            M.LockIP_IP model = bll.GetModel(id);
            Assert.Equal(3232235775u, model.EndIPValue);
            Assert.True(bll.ValidateIpByValue(3232235521));
            Assert.True(bll.ValidateIpByValue(3232235775));
            Assert.False(bll.ValidateIpByValue(3232235776));
            model.Off_On = false;
            bll.UpDate(model);
            // Once Off_On is false, a value inside the range no longer matches, so only
            // switched-on ranges count.
            Assert.False(bll.ValidateIpByValue(3232235600));
            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void LockIPListsPageAndCount()
        {
            LockIP_IP bll = new LockIP_IP();
            for (int i = 1; i <= 3; i++)
                bll.Add(new M.LockIP_IP { Content = "page" + i, StartIPValue = (uint)i, EndIPValue = (uint)i });
            int count;
            // count is every row matching the filter, 3, while arguments 1 and 3 return two rows,
            // page2 and page3 in id order; this holds only while these are the only rows named
            // page%.
            DataSet ds = bll.GetList("Content like 'page%'", 1, 3, out count);
            Assert.Equal(3, count);
            Assert.Equal(new[] { "page2", "page3" }, new[] { ds.Tables[0].Rows[0]["Content"], ds.Tables[0].Rows[1]["Content"] });
            Assert.Equal(2, ds.Tables[0].Rows.Count);

            // Where carries its own where keyword. OrderType 1 sorts by id descending, so pages of
            // two are page3, page2 and then page1, leaving page1 alone on page 2; with OrderType 0
            // the order is ascending and page 2 holds page3.
            SqlParam qp = new SqlParam { TableName = "Site_IP", ReturnFields = "id, Content", Where = " where Content like 'page%'", Orderfld = "id", PageIndex = 2, PageSize = 2, OrderType = 1 };
            ds = bll.GetList(qp, out count);
            Assert.Equal(3, count);
            // Cast and Field are the helpers at the end of this file; they give Assert.Single
            // typed rows.
            Assert.Equal("page1", Assert.Single(ds.Tables[0].Rows.Cast()).Field("Content"));
            qp.OrderType = 0;
            Assert.Equal("page3", Assert.Single(bll.GetList(qp, out count).Tables[0].Rows.Cast()).Field("Content"));
        }

        [Fact]
        public void Site_Channel()
        {
            Site_Channel bll = new Site_Channel();
            // With parent 7 and child 8, the parent's stored path is "0.7", the child's "0.7.8":
            // each path is the given parent path with the new id appended.
            int parent = bll.Add(new M.Site_Channel { Channel_Title = "父栏目", Channel_Path = "0" });
            int child = bll.Add(new M.Site_Channel { Fid = parent, Channel_Title = "child", Channel_Path = bll.GetModel(parent).Channel_Path });
            Assert.Equal(1, bll.CountChildByParentID(parent));
            Assert.Equal("父栏目", bll.GetChannelNameByID(parent));
            bll.OrderBy(child, 7);
            M.Site_Channel model = bll.GetModel(child);
            Assert.Equal("0." + parent + "." + child, model.Channel_Path);
            Assert.Equal(7, model.Channel_Orderby);
            Assert.Equal(DateTime.Now.Date, model.Channel_Createtime.Value.Date);
            model.Channel_Title = "renamed";
            bll.Update(model);
            Assert.Equal("renamed", bll.GetModel(child).Channel_Title);
            // Delete only marks the channel with Flag 1, and the row can still be read.
            bll.Delete(child);
            Assert.Equal(1, bll.GetModel(child).Flag);
        }

        [Fact]
        public void Site_Chat_Ads()
        {
            Site_Chat_Ads bll = new Site_Chat_Ads();
            bll.Add(new M.Site_Chat_Ads { Chat_Ads_Title = "chat ad", Chat_Ads_Begin_Time = Day, Chat_Ads_End_Time = Day.AddDays(7) });
            // Add's result is not used here, so the new row is found with LastId.
            int id = LastId("Site_Chat_Ads");
            M.Site_Chat_Ads model = bll.GetModel(id);
            Assert.Equal(Day.AddDays(7), model.Chat_Ads_End_Time);
            model.Chat_Ads_ClickNum = 4;
            bll.UpDate(model);
            Assert.Equal(4, bll.GetModel(id).Chat_Ads_ClickNum);
            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void Site_Chat_Company()
        {
            Site_Chat_Company bll = new Site_Chat_Company();
            bll.Add(new M.Site_Chat_Company { Chat_CompanyName = "公司", Chat_Type = 0, Chat_Work_Time = "9-17" });
            int id = LastId("Site_Chat_Company");
            // The parameterless GetModel returns the row just added.
            Assert.Equal(id, bll.GetModel().Id);
            M.Site_Chat_Company model = bll.GetModel(id);
            model.Chat_QQ = "10000";
            bll.UpDate(model);
            Assert.Equal("10000", bll.GetModel(id).Chat_QQ);
            // Delete with a second argument leaves the row with Chat_Type 1, and the parameterless
            // GetModel then passes over it; the one-argument Delete removes the row.
            bll.Delete(id, "1");
            Assert.Equal(1, bll.GetModel(id).Chat_Type);
            Assert.NotEqual(id, bll.GetModel() == null ? 0 : bll.GetModel().Id);
            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void Site_Chat_Customer()
        {
            Site_Chat_Customer bll = new Site_Chat_Customer();
            // The caller supplies the Id here, so a second Add with the same Id makes the database
            // throw SqlException.
            bll.Add(new M.Site_Chat_Customer { Id = 4711, Chat_UserName = "客户", Chat_Birthday = Day, Chat_Sex = 1 });
            Assert.Throws<System.Data.SqlClient.SqlException>(() => bll.Add(new M.Site_Chat_Customer { Id = 4711, Chat_Birthday = Day }));
            M.Site_Chat_Customer model = bll.GetModel(4711);
            Assert.Equal("客户", model.Chat_UserName);
            model.Chat_Mobile = "138";
            bll.UpDate(model);
            Assert.Equal("138", bll.GetModel(4711).Chat_Mobile);
            bll.Delete(4711);
            Assert.Null(bll.GetModel(4711));
        }

        [Fact]
        public void Site_Chat_GusetBook()
        {
            Site_Chat_GusetBook bll = new Site_Chat_GusetBook();
            int id = Added(() => bll.Add(new M.Site_Chat_GusetBook { Chat_UserName = "guest", Chat_Content = "留言" }), "Site_Chat_GusetBook");
            M.Site_Chat_GusetBook model = bll.GetModel(id);
            Assert.Equal("留言", model.Chat_Content);
            Assert.Equal(DateTime.Now.Date, model.Chat_Date.Date);
            model.Chat_State = "read";
            bll.UpDate(model);
            Assert.Equal("read", bll.GetModel(id).Chat_State);
            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void Site_Chat_Record()
        {
            Site_Chat_Record bll = new Site_Chat_Record();
            int id = Added(() => bll.Add(new M.Site_Chat_Record { Chat_FromUser = "a", Chat_ToUser = "b", Chat_Msg = "你好", Chat_Type = 2 }), "Site_Chat_Record");
            M.Site_Chat_Record model = bll.GetModel(id);
            Assert.Equal("你好", model.Chat_Msg);
            model.Chat_Type = 3;
            bll.UpDate(model);
            Assert.Equal(3, bll.GetModel(id).Chat_Type);
            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void Site_Chat_Visit()
        {
            Site_Chat_Visit bll = new Site_Chat_Visit();
            bll.Add(new M.Site_Chat_Visit { Id = 815, Chat_VisitUserID = "visitor-815", Chat_VisitUrl = "/", Chat_Type = "web" });
            // GetModel with a string finds the row by Chat_VisitUserID.
            Assert.Equal(815, bll.GetModel("visitor-815").Id);
            M.Site_Chat_Visit model = bll.GetModel(815);
            model.Chat_VisitUrl = "/about";
            bll.UpDate(model);
            Assert.Equal("/about", bll.GetModel(815).Chat_VisitUrl);
            bll.Delete(815);
            Assert.Null(bll.GetModel(815));
        }

        [Fact]
        public void Site_Chat_Vote()
        {
            Site_Chat_Vote bll = new Site_Chat_Vote();
            int id = Added(() => bll.Add(new M.Site_Chat_Vote { Chat_FromUser = "a", Chat_Vote_Value = "5", Chat_Vote_Text = "好" }), "Site_Chat_Vote");
            M.Site_Chat_Vote model = bll.GetModel(id);
            Assert.Equal("好", model.Chat_Vote_Text);
            model.Chat_Vote_Value = "4";
            bll.UpDate(model);
            Assert.Equal("4", bll.GetModel(id).Chat_Vote_Value);
            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void Site_CmsCountsAndResetsTheDailyCountersOnANewDay()
        {
            Site_Cms bll = new Site_Cms();
            // Works on the counter row already present; no row is added.
            int id = LastId("Site_Cms");
            M.Site_Cms before = bll.GetModel(id);
            bll.DownUpDate();
            bll.NewUserUpDate();
            M.Site_Cms after = bll.GetModel(id);
            Assert.Equal(before.CMS_Down + 1, after.CMS_Down);
            Assert.Equal(before.CMS_Today_Down + 1, after.CMS_Today_Down);
            Assert.Equal(before.CMS_Num + 1, after.CMS_Num);

            // Moving both day stamps to a past day makes the next DownUpDate and NewUserUpDate
            // start today's counters again at 1, while the total download count still rises, to 2
            // above the first read.
            db.Scalar("update Site_Cms set CMS_Today_Time1='2020-01-01 10:00:00', CMS_Today_Time2='2020-01-01 10:00:00'");
            bll.DownUpDate();
            bll.NewUserUpDate();
            after = bll.GetModel(id);
            Assert.Equal(1, after.CMS_Today_Down);
            Assert.Equal(1, after.CMS_Today_Num);
            Assert.Equal(before.CMS_Down + 2, after.CMS_Down);

            // New users today but no download yet: only the download counter starts again.
            db.Scalar("update Site_Cms set CMS_Today_Time1='2020-01-01 10:00:00'");
            // Nothing is written between the change and this read, so the 0 comes from GetModel
            // itself, which reports a today counter as 0 when its stamp is from an earlier day;
            // Time1 goes with downloads and Time2 with new users.
            after = bll.GetModel(id);
            Assert.Equal(0, after.CMS_Today_Down);
            Assert.Equal(1, after.CMS_Today_Num);
        }

        [Fact]
        public void Site_Links()
        {
            Site_Links bll = new Site_Links();
            bll.Add(new M.Site_Links { Links_Name = "友情链接", Links_Url = "http://a.example/", Links_IsPass = true });
            int id = LastId("Site_Links");
            M.Site_Links model = bll.GetModel(id);
            Assert.Equal("友情链接", model.Links_Name);
            model.Links_IsElite = true;
            bll.UpDate(model);
            Assert.True(bll.GetModel(id).Links_IsElite);
            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void Site_SinglePage()
        {
            Site_SinglePage bll = new Site_SinglePage();
            int id = Added(() => bll.Add(new M.Site_SinglePage { PageName = "关于", PageFile = "about.htm", PageTemplate = "single.htm" }), "Site_SinglePage");
            M.Site_SinglePage model = bll.GetModel(id);
            Assert.Equal("about.htm", model.PageFile);
            model.PageName = "about";
            bll.UpDate(model);
            Assert.Equal("about", bll.GetModel(id).PageName);
            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void Site_SystemInfo()
        {
            Site_SystemInfo bll = new Site_SystemInfo();
            M.Site_SystemInfo model = bll.GetModel();
            // Site_Stat 1 comes from the row already present before the tests.
            Assert.Equal(1, model.Site_Stat);
            string name = model.SiteName;
            model.SiteName = "新名字";
            bll.UpDate(model);
            Assert.Equal("新名字", bll.GetModel().SiteName);
            // The old name is written back so that later reads see the site name unchanged.
            model.SiteName = name;
            bll.UpDate(model);
        }

        [Fact]
        public void Site_Template()
        {
            Site_Template bll = new Site_Template();
            int id = Added(() => bll.Add(new M.Site_Template { LableName = "tpl", IdValues = "1,", ListNum = 8, SelectItem = " id", PageType = 9, Flag = 1 }), "Site_Template");
            M.Site_Template model = bll.GetModel(id);
            Assert.Equal(8, model.ListNum);
            model.ShowHot = 1;
            bll.UpDate(model);
            Assert.Equal(1, bll.GetModel(id).ShowHot);
            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void Site_UsingAddsAndFallsBackToUpdateByDomain()
        {
            Site_Using bll = new Site_Using();
            int id = Added(() => bll.Add(new M.Site_Using { WebName = "first", WebDomain = "www.using.example" }), "Site_Using");
            Assert.Equal(DateTime.Now.Date, bll.GetModel(id).WebUseDate.Date);
            // A second Add with the same WebDomain updates the existing row instead, returns 1
            // rather than an id, and adds no row, as the highest id still being id shows.
            Assert.Equal(1, bll.Add(new M.Site_Using { WebName = "second", WebDomain = "www.using.example" }));
            Assert.Equal(id, LastId("Site_Using"));
            M.Site_Using model = bll.GetModel(id);
            Assert.Equal("second", model.WebName);
            model.WebType = "cms";
            bll.UpDate(model);
            Assert.Equal("cms", bll.GetModel(id).WebType);
            bll.Delete(id);
            Assert.Null(bll.GetModel(id));
        }
    }

    /// <summary>
    /// Gives typed enumeration of the non-generic DataRowCollection and column lookup by name, for
    /// the paging test.
    /// </summary>
    internal static class RowsExtensions
    {
        public static System.Collections.Generic.IEnumerable<DataRow> Cast(this DataRowCollection rows)
        {
            foreach (DataRow row in rows) yield return row;
        }

        public static object Field(this DataRow row, string name)
        {
            return row[name];
        }
    }
}
