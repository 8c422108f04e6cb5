/*
 * Fetches web pages over HTTP with a browser-like header set while carrying cookies between
 * requests. Rebot keeps a list of MyCookie name/value pairs, seeded with one entry. GetCookie
 * copies that list into a CookieContainer for the target host on each request. GetWebString merges
 * cookies from the response's Set-Cookie header back into the list, so later calls on the same
 * instance send them. GetWebString2 sends the same request without cookie merging or error
 * handling, and private helpers gzip a file to bytes, gunzip bytes to a string and copy a stream
 * to a file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.IO.Compression;
// 备注：机器人
public class MyCookie
{
    private string _name;

    public string name
    {
        get { return _name; }
        set { _name = value; }
    }
    private string _cValue;

    public string cValue
    {
        get { return _cValue; }
        set { _cValue = value; }
    }

    public MyCookie(string name, string cValue)
    {
        this.name = name;
        this.cValue = cValue;
    }
}
/// <summary>
/// Cookie state belongs to one instance, so separate Rebot objects do not share cookies.
/// </summary>
public class Rebot
{
    private List<MyCookie> LiCookie;
    public Rebot()
    {
        LiCookie = new List<MyCookie>();
        // This entry is sent on every request until a response sets a cookie with the same name.
        LiCookie.Add(new MyCookie("COOKIE_NAME_PLACEHOLDER", "COOKIE_VALUE_PLACEHOLDER"));
    }
    /// <summary>
    /// 生成cookie集合
    /// </summary>
    /// <param name="strurl"></param>
    /// <returns></returns>
    private CookieContainer GetCookie(string strurl)
    {
        // Every cookie gets path / and the URL's host as its domain, so it is sent to that host
        // for any path. Names and values are trimmed, and an invalid URL makes new Uri throw.
        Uri oUri = new Uri(strurl);
        CookieContainer cookieContainer = new CookieContainer();
        foreach (MyCookie item in LiCookie)
        {
            cookieContainer.Add(new Cookie(item.name.Trim(), item.cValue.Trim(), "/", oUri.Host));
        }
        return cookieContainer;
    }



    /// <summary>
    /// 抓取网页
    /// </summary>
    /// <param name="strurl">输入的网址</param>
    /// <param name="bianma">编码</param>
    /// <returns></returns>
    public string GetWebString(string strurl, string bianma)
    {
        Uri oUri = new Uri(strurl);
        HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(oUri);
        httpRequest.Method = "get";
        httpRequest.KeepAlive = true;
        // Timeout is in milliseconds, so ten seconds.
        httpRequest.Timeout = 10000;
        httpRequest.AllowAutoRedirect = true;
        // Only deflate is offered, and AutomaticDecompression inflates it, so the reader below
        // receives plain text.
        httpRequest.Headers.Add("Accept-Encoding: deflate");
        httpRequest.AutomaticDecompression = DecompressionMethods.Deflate;
        httpRequest.Headers.Add("UA-CPU: x86");
        httpRequest.Headers.Add("Accept-Language: zh-cn");

        httpRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.0; SLCC1; .NET CLR 2.0.50727; .NET CLR 3.5.21022; InfoPath.2; .NET CLR 3.5.30729; .NET CLR 3.0.30618; .NET CLR 4.0.20506; .NET CLR 1.1.4322)";
        httpRequest.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/x-ms-application, application/vnd.ms-xpsdocument, application/xaml+xml, application/x-ms-xbap, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*";

        httpRequest.CookieContainer = GetCookie(strurl);
        try
        {
            HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
            string cookieHeader = httpResponse.Headers["Set-Cookie"];
            if (cookieHeader != null && cookieHeader.Trim() != "")
            {
                // Splitting on ";" and "/," separates attributes and also cookies joined after a
                // path=/ attribute. For example, "a=1; path=/, b=2; path=/" yields "a=1", "
                // path=", " b=2" and " path=/".
                string[] strCookies = cookieHeader.Split(new string[2] { ";", "/," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in strCookies)
                {
                    // Parts without '=', such as HttpOnly, are skipped. The split is at the first
                    // '=', so a value may itself contain '='.
                    int index = item.IndexOf("=");
                    if (index < 0)
                    {
                        continue;
                    }
                    string name = item.Substring(0, index).Trim();
                    string cValue = item.Substring(index + 1).Trim();
                    // Known attribute names are dropped regardless of case, and every other part
                    // is taken as a cookie.
                    if (name.ToLower() != "expires" && name.ToLower() != "path" && name.ToLower() != "domain" && name.ToLower() != "max-age")
                    {
                        // The loop walks a snapshot so removing from LiCookie does not disturb it.
                        // Same-name entries, compared case-sensitively, are replaced, so each name
                        // appears once with its newest value.
                        MyCookie[] cookies = LiCookie.ToArray();
                        for (int i = 0; i < cookies.Length; i++)
                        {
                            if (cookies[i].name == name)
                            {
                                LiCookie.Remove(cookies[i]);
                            }
                        }
                        LiCookie.Add(new MyCookie(name, cValue));
                    }
                }
            }
            Stream stream = httpResponse.GetResponseStream();
            string str;
            // Only the exact string "GB2312" selects GB2312, and every other value, "gb2312"
            // included, decodes as UTF-8.
            if (bianma == "GB2312")
            {
                StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("gb2312"));
                str = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();
                stream.Close();
            }
            else
            {
                StreamReader sr = new StreamReader(stream, Encoding.UTF8);
                str = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();
                stream.Close();
            }
            return str;
        }
        catch (System.Exception)
        {
            // Any exception, including timeouts and HTTP error statuses raised by GetResponse,
            // returns the literal "err", so callers must test for that string.
            return "err";
        }


    }
    /// <summary>
    /// Same request as GetWebString, but Set-Cookie is not merged, the body is always read as
    /// UTF-8, and exceptions reach the caller.
    /// </summary>
    public string GetWebString2(string strurl, string Setstr)
    {
        Uri oUri = new Uri(strurl);
        HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(oUri);
        httpRequest.Method = "get";
        httpRequest.KeepAlive = true;
        httpRequest.Timeout = 10000;
        httpRequest.AllowAutoRedirect = true;
        httpRequest.Headers.Add("Accept-Encoding: deflate");
        httpRequest.AutomaticDecompression = DecompressionMethods.Deflate;
        httpRequest.Headers.Add("UA-CPU: x86");
        httpRequest.Headers.Add("Accept-Language: zh-cn");

        httpRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.0; SLCC1; .NET CLR 2.0.50727; .NET CLR 3.5.21022; InfoPath.2; .NET CLR 3.5.30729; .NET CLR 3.0.30618; .NET CLR 4.0.20506; .NET CLR 1.1.4322)";
        httpRequest.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/x-ms-application, application/vnd.ms-xpsdocument, application/xaml+xml, application/x-ms-xbap, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*";
        httpRequest.CookieContainer = GetCookie(strurl);

        HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();

        Stream stream = httpResponse.GetResponseStream();
        
        StreamReader sr = new StreamReader(stream, Encoding.UTF8);
        string RetStr = sr.ReadToEnd();
        sr.Close();
        sr.Dispose();
        return RetStr;
    }

    /// <summary>
    /// 压缩为Byte[]
    /// </summary>
    /// <param name="fs">要压缩的文件流</param>
    /// <returns></returns>
    private byte[] CompressFile(FileStream fs)
    {
        // The whole file is loaded into memory before compressing.
        byte[] buffer = new byte[fs.Length];
        fs.Read(buffer, 0, (int)fs.Length);
        MemoryStream ms = new MemoryStream();
        GZipStream gzipStream = new GZipStream(ms, CompressionMode.Compress);
        gzipStream.Write(buffer, 0, buffer.Length);
        // Closing the GZipStream writes the final block and gzip footer, and also closes ms.
        // ToArray still works on a closed MemoryStream.
        gzipStream.Close();
        ms.Flush();
        byte[] rtnBit = ms.ToArray();
        ms.Close();
        return rtnBit;
    }
    /// <summary>
    /// 解压为字符串
    /// </summary>
    /// <param name="stream">压缩后的数据</param>
    /// <returns></returns>
    private string DecompressFile(byte[] stream)
    {
        MemoryStream ms = new MemoryStream(stream);
        GZipStream gzipStream = new GZipStream(ms, CompressionMode.Decompress);
        // StreamReader detects encoding from a byte-order mark and otherwise decodes as UTF-8.
        StreamReader reader = new StreamReader(gzipStream);
        string str = reader.ReadToEnd();
        reader.Close();
        ms.Close();
        gzipStream.Close();
        return str;
    }

    /// <summary>
    /// 读取流中的数据，保存到文件中
    /// </summary>
    /// <param name="stream"></param>
    /// <returns></returns>
    private static int ReadAllBytesFromStream(Stream stream,FileStream fs)
    {
        // Copies from the stream's current position to its end in 1000-byte reads, and a zero-byte
        // read ends the loop. Returns the total bytes written, and fs is left open for the caller.
        int length = 0;

        while (true)
        {

            byte[] buffer = new byte[1000];

            int bytesRead = stream.Read(buffer, 0, 1000);

            if (bytesRead == 0) break;

            fs.Write(buffer, 0, bytesRead);

            length += bytesRead;

        }
        return length;
    }
}
