// Stand-in for the online quote service (hq.sinajs.cn), which can't be reached here; for runs and tests only.
// 用法：mono QuoteServer.exe 端口 数据文件，在 127.0.0.1 上应答 GET /list=代码1,代码2,...
// 数据文件每行一只股票：代码=名称,今开,昨收,现价,最高,最低,买一,卖一,成交量,成交额,...；每次请求都重新读取。
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace QuoteServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            serve(listener, args[1]);
        }

        //逐个应答请求，直到 listener 关闭；文件里没有的代码应答空行情
        public static void serve(HttpListener listener, string data_file)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                Dictionary<string, string> quotes = File.ReadAllLines(data_file).Where(line => line.Contains("="))
                    .ToDictionary(line => line.Substring(0, line.IndexOf('=')), line => line.Substring(line.IndexOf('=') + 1));
                string url = context.Request.RawUrl;
                StringBuilder answer = new StringBuilder();
                foreach (string code in url.Substring(url.IndexOf('=') + 1).Split(','))
                {
                    string fields;
                    quotes.TryGetValue(code, out fields);
                    answer.Append("var hq_str_" + code + "=\"" + fields + "\";\n");
                }
                byte[] body = Encoding.GetEncoding("GBK").GetBytes(answer.ToString());
                context.Response.ContentType = "text/javascript; charset=GBK";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
