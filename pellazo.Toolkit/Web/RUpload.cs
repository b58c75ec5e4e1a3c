/*
 * Downloads remote files referenced in a block of HTML into a folder of the web application and
 * rewrites the HTML to point at the local copies. RemoteUploadFile and RemoteUploadFont loop over
 * a pipe-separated list of extensions. For each one, ReplaceUrl collects the matching absolute
 * URLs, and a RemoteSave overload fetches each through getHttpXmlContent under a generated name,
 * swaps the URL in the text, then optionally makes a thumbnail (CreateSmallImg) or a captioned
 * copy (Fonts). All paths are virtual and mapped through the passed Page's Server.MapPath, and a
 * URL whose download fails is left untouched in the returned text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net;
using System.IO;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Text;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.Security.Cryptography;
using System.Data.SqlClient;

namespace pellazo.Toolkit.Web
{
    /// <summary>
    /// Holds no instance state; only the static seed source further down is shared, across all
    /// instances and threads.
    /// </summary>
    public class RUpload
    {
        /// <summary>
        /// 创建缩略图
        /// </summary>
        /// <param name="filePath">图片路径A</param>
        /// <param name="FileName">图片名</param>
        public bool CreateSmallImg(int ifNewPath, string filePath, string previewPath, string fileName, System.Web.UI.Page page, int picwidth, int picheight)
        {
            try
            {
                // With ifNewPath 1 the thumbnail keeps the file name inside previewPath; otherwise
                // it sits beside the original with a small_ prefix. Example: filePath /up and
                // fileName a.jpg give previewPath/a.jpg or /up/small_a.jpg.
                string newPath = "";
                if (ifNewPath == 1)
                {
                    newPath = previewPath + "/" + fileName;
                }
                else
                {
                    newPath=filePath +"/small_"+ fileName;
                }                
                string orgPath = filePath + "/" + fileName;    //原始文件
                // Both folders are created even when the thumbnail goes into filePath, so
                // previewPath must be a valid virtual path in either mode.
                if (!Directory.Exists(page.Server.MapPath(filePath)))
                {
                    Directory.CreateDirectory(page.Server.MapPath(filePath));
                }
                if (!Directory.Exists(page.Server.MapPath(previewPath)))
                {
                    Directory.CreateDirectory(page.Server.MapPath(previewPath));
                }
                System.Drawing.Image.GetThumbnailImageAbort callb = new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback);
                // GetThumbnailImage scales to exactly picwidth by picheight, without keeping the
                // aspect ratio. Any error, such as a missing or non-image file, ends in false.
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(page.Server.MapPath(orgPath)))
                using (System.Drawing.Image thumbnail = image.GetThumbnailImage(picwidth, picheight, callb, new System.IntPtr()))
                {
                    thumbnail.Save(page.Server.MapPath(newPath));
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes AddText in white 16-point Verdana at (10,10) onto the image and saves the result
        /// as font_ plus the name in the same folder, leaving the original file as it was; any
        /// error is silently ignored.
        /// </summary>
        public void Fonts(string filePath, string fileName, System.Web.UI.Page page, string AddText)
        {
            try
            {
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(page.Server.MapPath(filePath + "/" + fileName)))
                {
                    using (Graphics graphics = Graphics.FromImage(image))
                    using (System.Drawing.Font font = new System.Drawing.Font("Verdana", 16))
                    using (System.Drawing.Brush brush = new SolidBrush(Color.White))
                    {
                        graphics.DrawImage(image, 0, 0, image.Width, image.Height);
                        graphics.DrawString(AddText, font, brush, 10, 10);
                    }
                    // The image was loaded with FromFile, which keeps the source file open while
                    // the Image lives, so the result goes to a new name rather than over the
                    // source.
                    image.Save(page.Server.MapPath(filePath + "/font_" + fileName));
                }
            }
            catch { }
        }

        //取得上传文件名
        private string GetFileName()
        {
            // The format has no colons, dashes or spaces, so the replacements leave it unchanged;
            // the name is 14 timestamp digits plus 8 characters from RndNum, 22 in all, and the
            // random part keeps names made in the same second apart.
            string dtm = DateTime.Now.ToString("yyyyMMddHHmmss").Replace(":", "").Replace("-", "").Replace(" ", "");
            string strRnd = RndNum(8);
            return dtm + strRnd;
        }

        /// <summary>
        /// 根据原文替换远程资源地址
        /// </summary>
        /// <param name="strs">HTML源码</param>
        /// <param name="oldFileName">要下载路径</param>
        /// <param name="ifNewPath">是否启用新路径</param>
        /// <param name="filePath">上传路径</param>
        /// <param name="previewPath">缩略图路径</param>
        /// <param name="sExt">扩展名</param>
        /// <param name="page">页面名</param>
        /// <param name="SmallPicSwitch">是否创建缩略图</param>
        /// <param name="picwidth">缩略图宽</param>
        /// <param name="picheight">缩略图高</param>
        /// <returns></returns>
        private string RemoteSave(string strs, string oldFileName, int ifNewPath, string filePath, string previewPath, string sExt, System.Web.UI.Page page, int SmallPicSwitch, int picwidth, int picheight)
        {
            // oldFileName is ReplaceUrl's pipe-joined list. When it is empty, Split still yields
            // one empty entry, whose download fails in getHttpXmlContent, so the text comes back
            // unchanged.
            string[] Url_Array = oldFileName.Split('|');
            string strTmp = strs;
            for (int i = 0; i < Url_Array.Length; i++)
            {
                // Each URL gets a fresh generated name; only sExt survives from the remote name.
                string newfilename = GetFileName() + "." + sExt;
                if (getHttpXmlContent(Url_Array[i], page, filePath, newfilename))
                {
                    // Replace swaps every occurrence of the URL across the whole text, so repeated
                    // references all point at the one local copy. The thumbnail's result is not
                    // checked.
                    strTmp = strTmp.Replace(Url_Array[i], filePath + "/" + newfilename);
                    if (SmallPicSwitch == 1)
                    {
                        CreateSmallImg(ifNewPath, filePath, previewPath, newfilename, page, picwidth, picheight);
                    }                    
                }               
            }
            return strTmp;
        }

        /// <summary>
        /// 根据原文替换远程资源地址(添加文字)
        /// </summary>
        /// <param name="strs">HTML源码</param>
        /// <param name="oldFileName">要下载路径</param>
        /// <param name="filePath">上传路径</param>
        /// <param name="sExt">扩展名</param>
        /// <param name="page">页面名</param>
        /// <returns></returns>
        private string RemoteSave(string strs, string oldFileName, string filePath, string sExt, System.Web.UI.Page page,string text)
        {
            // Same flow as the overload above, except that each downloaded file also gets a
            // captioned copy from Fonts instead of a thumbnail.
            string[] Url_Array = oldFileName.Split('|');
            string strTmp = strs;
            for (int i = 0; i < Url_Array.Length; i++)
            {
                string newfilename = GetFileName() + "." + sExt;
                if (getHttpXmlContent(Url_Array[i], page, filePath, newfilename))
                {
                    // The HTML is pointed at the plain download, not at the font_ copy that Fonts
                    // writes beside it.
                    strTmp = strTmp.Replace(Url_Array[i], filePath + "/" + newfilename);
                    //添加文字
                    Fonts(filePath, newfilename, page,text);
                }
            }
            return strTmp;
        }

        /// <summary>
        /// 远程下载文件
        /// </summary>
        /// <param name="strs">HTML源码</param>
        /// <param name="page">页面名</param>
        /// <param name="filePath">上传路径</param>
        /// <param name="previewPath">缩略图路径</param>
        /// <param name="ifNewPath">是否启用新路径</param>
        /// <param name="SmallPicSwitch">是否创建缩略图</param>
        /// <param name="fileExt">扩展名</param>
        /// <param name="picwidth">缩略图宽</param>
        /// <param name="picheight">缩略图高</param>
        /// <returns></returns>
        public string RemoteUploadFile(string strs, System.Web.UI.Page page, string filePath, string previewPath, int ifNewPath, int SmallPicSwitch, string fileExt, int picwidth, int picheight)
        {
            // Collapses doubled slashes and then drops one trailing slash, so the later joins with
            // "/" give a single separator. Example: "/up//img/" becomes "/up/img/" and then
            // "/up/img".
            filePath = filePath.Replace("//", "/");
            previewPath = previewPath.Replace("//", "/");
            if (filePath.Substring(filePath.Length - 1, 1) == "/")             //如果目录最后带一个"/"就去掉
            {
                filePath = filePath.Remove(filePath.Length - 1);
            }
            if (previewPath.Substring(previewPath.Length - 1, 1) == "/")             //如果目录最后带一个"/"就去掉
            {
                previewPath = previewPath.Remove(previewPath.Length - 1);
            }
            // fileExt is a pipe list such as jpg|gif; each extension is scanned and saved in its
            // own pass, and each pass works on the text already rewritten by the passes before it.
            string[] ExtArray = fileExt.Split('|');
            string remoteUrl = "";
            try
            {
                for (int i = 0; i < ExtArray.Length; i++)
                {
                    remoteUrl = ReplaceUrl(strs, ExtArray[i]); //读取所有远程资源地址
                    strs = RemoteSave(strs, remoteUrl, ifNewPath, filePath, previewPath, ExtArray[i], page, SmallPicSwitch, picwidth, picheight); //将远程资源保存到本地服务器     
                }
                return strs;
            }
            catch
            {
                // An exception inside the loop returns the text as rewritten by the passes that
                // finished before it.
                return strs;
            }
        }

        /// <summary>
        /// 远程下载文件
        /// </summary>
        /// <param name="strs">HTML源码</param>
        /// <param name="page">页面名</param>
        /// <param name="filePath">上传路径</param>
        /// <param name="fileExt">扩展名</param>
        /// <param name="text">添加文字</param>
        /// <returns></returns>
        public string RemoteUploadFont(string strs, System.Web.UI.Page page, string filePath, string fileExt, string text)
        {
            // Unlike RemoteUploadFile, filePath is used as given, without the slash clean-up.
            string[] ExtArray = fileExt.Split('|');
            string remoteUrl = "";
            try
            {
                for (int i = 0; i < ExtArray.Length; i++)
                {
                    remoteUrl = ReplaceUrl(strs, ExtArray[i]); //读取所有远程资源地址
                    strs = RemoteSave(strs, remoteUrl, filePath, ExtArray[i], page, text); //将远程资源保存到本地服务器     
                }
                return strs;
            }
            catch
            {
                return strs;
            }
        }

        /// <summary>
        /// Collects, pipe-joined, the paths in strs that start with filePath and end in a file with
        /// extension sExt. Both values are inserted into the pattern as regex text, so sExt may
        /// itself be an alternation such as jpg|gif.
        /// </summary>
        public string ReplaceRemoteSaveUrl(string strs, string filePath, string sExt)
        {
            Regex r = new Regex("((" + filePath + ")(\\S*\\/)((\\S)+[.]{1}(" + sExt + ")))", RegexOptions.IgnoreCase);     //读取所有远程资源地址        
            string strResult = "";
            int i = 0;
            for (Match m = r.Match(strs); m.Success; m = m.NextMatch())
            {
                // Joins matches with "|", skipping any whose text already appears in the list. The
                // check is a substring search, so a match contained in an earlier one is skipped
                // as well.
                if (i == 0)
                {
                    if (strResult.IndexOf(m.Value) == -1)
                    {
                        strResult = m.Value;
                    }
                }
                else
                {
                    if (strResult.IndexOf(m.Value) == -1)
                    {
                        strResult = strResult + "|" + m.Value;
                    }
                }
                i = i + 1;
            }
            return strResult;
        }


        private string ReplaceUrl(string strs, string sExt)
        {
            // Matches absolute http, https, ftp, rtsp or mms URLs whose host ends in net, com, cn,
            // org, cc, tv or a 1–3 digit label, followed by a path and a file name with extension
            // sExt. The path parts accept any non-whitespace, so a match runs to the last .sExt
            // before the next whitespace, and two URLs with no whitespace between them come out as
            // one.
            Regex r = new Regex(@"((http|https|ftp|rtsp|mms):(\/\/|\\\\){1}(([A-Za-z0-9_-])+[.]){1,}(net|com|cn|org|cc|tv|[0-9]{1,3})(\S*\/)((\S)+[.]{1}(" + sExt + ")))", RegexOptions.IgnoreCase);     //读取所有远程资源地址        
            string strResult = "";
            int i = 0;
            // Deduplicates by the same substring check as ReplaceRemoteSaveUrl.
            for (Match m = r.Match(strs); m.Success; m = m.NextMatch())
            {
                if (i == 0)
                {
                    if (strResult.IndexOf(m.Value) == -1)
                    {
                        strResult = m.Value;
                    }
                }
                else
                {
                    if (strResult.IndexOf(m.Value) == -1)
                    {
                        strResult = strResult + "|" + m.Value;
                    }
                }
                i = i + 1;
            }
            return strResult;
        }

        /// <summary>
        /// 生成随机字母与数字
        /// </summary>
        /// <param name="VcodeNum">生成长度</param>
        /// <returns></returns>
        public string RndNum(int VcodeNum)
        {
            string sNum = "0,1,2,3,4,5,6,7,8,9,A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,W,X,Y,Z";
            string[] sNumArray = sNum.Split(',');
            string rNum = "";
            int temp = -1;
            Random rand = NewRandom();
            // Builds VcodeNum characters; zero or less gives an empty string. Every character
            // after the first is drawn from a freshly seeded generator, and if it repeats the
            // previous index the whole string is started over, so no two neighbouring characters
            // are equal: drawing A then A restarts, while A then B continues.
            for (int i = 1; i < VcodeNum + 1; i++)
            {
                if (temp != -1)
                {
                    rand = NewRandom();
                }
                int t = rand.Next(sNumArray.Length);
                if (temp != -1 && temp == t)
                {
                    return RndNum(VcodeNum);
                }
                temp = t;
                rNum = rNum + sNumArray[t];
            }
            return rNum;
        }

        // One seed source for every name: generators made in the same clock tick would repeat
        // each other's letters.
        private static readonly Random Seeds = new Random();

        /// <summary>
        /// Random is not thread-safe, so draws from the shared Seeds are serialized by the lock;
        /// each returned generator then belongs to its caller alone.
        /// </summary>
        private static Random NewRandom()
        {
            lock (Seeds)
            {
                return new Random(Seeds.Next());
            }
        }

        /// <summary>
        /// GetThumbnailImage requires this delegate; returning false means the thumbnail is never
        /// aborted.
        /// </summary>
        private bool ThumbnailCallback()
        {
            return false;
        }

        // Loopback, private, link-local, shared (100.64/10), unspecified and multicast addresses,
        // IPv4 and IPv6: this server's own networks, which pasted HTML may not make it fetch from.
        private static bool IsInternal(IPAddress address)
        {
            if (address.IsIPv4MappedToIPv6) address = address.MapToIPv4();
            byte[] b = address.GetAddressBytes();
            // Sixteen bytes means IPv6; fc00::/7 unique-local addresses are those whose first
            // byte, with its lowest bit cleared, is 0xFC.
            if (b.Length == 16)
                return IPAddress.IsLoopback(address) || address.Equals(IPAddress.IPv6Any) || address.IsIPv6LinkLocal || address.IsIPv6SiteLocal || address.IsIPv6Multicast || (b[0] & 0xFE) == 0xFC;
            // Tests IPv4 by prefix. (b[1] & 0xF0) == 16 keeps 172.16–172.31 (172.20 gives 16,
            // while 172.32 gives 32), and (b[1] & 0xC0) == 64 keeps 100.64–100.127. b[0] >= 224
            // covers multicast and everything above it.
            return b[0] == 0 || b[0] == 10 || b[0] == 127 || b[0] >= 224 || (b[0] == 169 && b[1] == 254) || (b[0] == 172 && (b[1] & 0xF0) == 16) || (b[0] == 192 && b[1] == 168) || (b[0] == 100 && (b[1] & 0xC0) == 64);
        }


        /// <summary>
        /// Downloads url to filePath/fileName and returns true only once the file is written. A
        /// refused host or an unaccepted status returns false, as does any exception, such as a
        /// malformed URL or a failed lookup. The folder is created before any of these checks.
        /// </summary>
        private bool getHttpXmlContent(string url, System.Web.UI.Page page, string filePath, string fileName)
        {
            string strResult = "";
            string saveFilepath = filePath + "/" + fileName;
            try
            {
                if (!Directory.Exists(page.Server.MapPath(filePath)))
                {
                    Directory.CreateDirectory(page.Server.MapPath(filePath));
                }

                // Only hosts outside this server's networks are fetched, and a redirect is not
                // followed, since it could lead back inside.
                Uri uri = new Uri(url);
                // Every address the name resolves to is checked, so a single internal address is
                // enough to refuse the host.
                foreach (IPAddress address in Dns.GetHostAddresses(uri.DnsSafeHost))
                {
                    if (IsInternal(address)) return false;
                }
                WebRequest myWebRequest = WebRequest.Create(uri);
                if (myWebRequest is HttpWebRequest) ((HttpWebRequest)myWebRequest).AllowAutoRedirect = false;
                using (WebResponse myWebResponse = myWebRequest.GetResponse())
                using (Stream myResponseStream = myWebResponse.GetResponseStream())    // 返回流对象   
                {
                    // GetResponse already throws on 4xx and 5xx, so this check mainly turns an
                    // unfollowed 3xx into a failure; FTP and other non-HTTP responses skip it.
                    if (myWebResponse is HttpWebResponse && ((HttpWebResponse)myWebResponse).StatusCode >= HttpStatusCode.MultipleChoices) return false;
                    // Responses whose type is not text/ are copied byte for byte in 1 KB chunks.
                    if (!myWebResponse.ContentType.ToLower().StartsWith("text/"))
                    {
                        // 写文件
                        int bytesRead;
                        byte[] buffer = new byte[1024];
                        using (Stream outStream = File.Create(page.Server.MapPath(saveFilepath)))
                        {
                            do
                            {
                                bytesRead = myResponseStream.Read(buffer, 0, buffer.Length);
                                if (bytesRead > 0)
                                {
                                    outStream.Write(buffer, 0, bytesRead);
                                }
                            } while (bytesRead > 0);
                        }
                    }
                    else
                    {
                        // Text is decoded with the system default code page and written back
                        // through StreamWriter's default UTF-8, so the saved bytes can differ from
                        // what the server sent.
                        StreamReader sr = new StreamReader(myResponseStream, Encoding.Default);           //  对strResponse流对象进行读取   
                        strResult = sr.ReadToEnd();
                        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(page.Server.MapPath(saveFilepath)))
                        {
                            sw.Write(strResult);
                        }
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }

        }
    }
}
