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
                string newPath = "";
                if (ifNewPath == 1)
                {
                    newPath = previewPath + "/" + fileName;
                }
                else
                {
                    newPath=filePath +"/small_"+ fileName;
                }                
                string orgPath = string.Empty;    //原始文件
                orgPath = filePath + "/" + fileName;
                if (!Directory.Exists(page.Server.MapPath(filePath)))
                {
                    Directory.CreateDirectory(page.Server.MapPath(filePath));
                }
                if (!Directory.Exists(page.Server.MapPath(previewPath)))
                {
                    Directory.CreateDirectory(page.Server.MapPath(previewPath));
                }
                System.Drawing.Image image = System.Drawing.Image.FromFile(page.Server.MapPath(orgPath));
                System.Drawing.Image.GetThumbnailImageAbort callb = new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback);
                image.GetThumbnailImage(picwidth, picheight, callb, new System.IntPtr()).Save(page.Server.MapPath(newPath));
                image.Dispose();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void Fonts(string filePath, string fileName, System.Web.UI.Page page, string AddText)
        {
            try
            {
                System.Drawing.Image image2 = System.Drawing.Image.FromFile(page.Server.MapPath(filePath + "/" + fileName));
                Graphics graphics = Graphics.FromImage(image2);
                graphics.DrawImage(image2, 0, 0, image2.Width, image2.Height);
                System.Drawing.Font font = new System.Drawing.Font("Verdana", 16);
                System.Drawing.Brush brush = new SolidBrush(Color.White);
                graphics.DrawString(AddText, font, brush, 10, 10);
                graphics.Dispose();  
                image2.Save(page.Server.MapPath(filePath + "/font_" + fileName));
                image2.Dispose();
            }
            catch { }
        }

        //取得上传文件名
        private string GetFileName()
        {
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
            string oldUrl = oldFileName;
            string[] Url_Array = oldUrl.Split('|');
            string strTmp = strs;
            for (int i = 0; i < Url_Array.Length; i++)
            {
                string newfilename = GetFileName() + "." + sExt;
                if (getHttpXmlContent(Url_Array.GetValue(i).ToString(), page, filePath, newfilename))
                {
                    strTmp = strTmp.Replace(Url_Array.GetValue(i).ToString(), filePath + "/" + newfilename);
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
            string oldUrl = oldFileName;
            string[] Url_Array = oldUrl.Split('|');
            string strTmp = strs;
            for (int i = 0; i < Url_Array.Length; i++)
            {
                string newfilename = GetFileName() + "." + sExt;
                if (getHttpXmlContent(Url_Array.GetValue(i).ToString(), page, filePath, newfilename))
                {
                    strTmp = strTmp.Replace(Url_Array.GetValue(i).ToString(), filePath + "/" + newfilename);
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
            string extArray = fileExt;
            string[] ExtArray = extArray.Split('|');
            string remoteUrl = "";
            try
            {
                for (int i = 0; i < ExtArray.Length; i++)
                {
                    remoteUrl = ReplaceUrl(strs, ExtArray.GetValue(i).ToString()); //读取所有远程资源地址
                    strs = RemoteSave(strs, remoteUrl, ifNewPath, filePath, previewPath, ExtArray.GetValue(i).ToString(), page, SmallPicSwitch, picwidth, picheight); //将远程资源保存到本地服务器     
                }
                return strs;
            }
            catch
            {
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
            string extArray = fileExt;
            string[] ExtArray = extArray.Split('|');
            string remoteUrl = "";
            try
            {
                for (int i = 0; i < ExtArray.Length; i++)
                {
                    remoteUrl = ReplaceUrl(strs, ExtArray.GetValue(i).ToString()); //读取所有远程资源地址
                    strs = RemoteSave(strs, remoteUrl, filePath, ExtArray.GetValue(i).ToString(), page, text); //将远程资源保存到本地服务器     
                }
                return strs;
            }
            catch
            {
                return strs;
            }
        }

        public string ReplaceRemoteSaveUrl(string strs, string filePath, string sExt)
        {
            Regex r = new Regex("((" + filePath + ")(\\S*\\/)((\\S)+[.]{1}(" + sExt + ")))", RegexOptions.IgnoreCase);     //读取所有远程资源地址        
            string strResult = "";
            int i = 0;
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


        private string ReplaceUrl(string strs, string sExt)
        {
            Regex r = new Regex(@"((http|https|ftp|rtsp|mms):(\/\/|\\\\){1}(([A-Za-z0-9_-])+[.]){1,}(net|com|cn|org|cc|tv|[0-9]{1,3})(\S*\/)((\S)+[.]{1}(" + sExt + ")))", RegexOptions.IgnoreCase);     //读取所有远程资源地址        
            string strResult = "";
            int i = 0;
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
            Random rand = new Random();
            for (int i = 1; i < VcodeNum + 1; i++)
            {
                if (temp != -1)
                {
                    rand = new Random(i * temp * ((int)DateTime.Now.Ticks));
                }
                int t = rand.Next(35);
                if (temp != -1 && temp == t)
                {
                    return RndNum(VcodeNum);
                }
                temp = t;
                rNum = rNum + sNumArray[t];
            }
            return rNum;
        }

        private bool ThumbnailCallback()
        {
            return false;
        }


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

                WebRequest myWebRequest = WebRequest.Create(url);
                WebResponse myWebResponse = myWebRequest.GetResponse();
                Stream myResponseStream = myWebResponse.GetResponseStream();    // 返回流对象   
                if (!myWebResponse.ContentType.ToLower().StartsWith("text/"))
                {
                    // 写文件
                    int bytesRead;
                    byte[] buffer = new byte[1024];
                    Stream outStream = File.Create(page.Server.MapPath(saveFilepath));

                    do
                    {
                        bytesRead = myResponseStream.Read(buffer, 0, buffer.Length);
                        if (bytesRead > 0)
                        {
                            outStream.Write(buffer, 0, bytesRead);
                        }
                    } while (bytesRead > 0);

                    outStream.Close();

                }
                else
                {
                    StreamReader sr = new StreamReader(myResponseStream, Encoding.Default);           //  对strResponse流对象进行读取   
                    strResult = sr.ReadToEnd();
                    System.IO.StreamWriter sw;
                    sw = new System.IO.StreamWriter(page.Server.MapPath(saveFilepath));
                    sw.Write(strResult);
                    sw.Flush();
                    sw.Close();
                }

                myResponseStream.Close();

                return true;
            }
            catch
            {
                return false;
            }

        }
    }
}
