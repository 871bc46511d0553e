/*
 * Holds the watch list and refreshes its quotes with one HTTP GET: the quote_address app setting
 * followed by all codes joined with commas. The GBK reply is split into lines, and each line is
 * matched back to list entries by its code. Entries whose line has no data keep their previous
 * values. A WebException returns false and leaves the list untouched.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;

namespace gupiao
{
    /*-------------------------行情刷新-------------------------------
    * 类名：updata
    * 功能：保存自选股，并从行情服务拉取最新行情
----------------------------------------------------------------------------*/
    public class updata
    {
        public List<Info> zixuangu = new List<Info>();     //自选股

        /*-------------------------刷新一次-------------------------------
        * 函数名：Once_Flash_Act
        * 功能：一次请求拉取全部自选股的行情，返回：true 已更新，false 行情服务连不上
        * 应答每行一只：var hq_str_sz000001="名称,今开,昨收,现价,最高,最低,买一,卖一,成交量,成交额,...";
----------------------------------------------------------------------------*/
        public bool Once_Flash_Act()
        {
            string answer;
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.GetEncoding("GBK");
                    client.Headers[HttpRequestHeader.Referer] = "https://finance.sina.com.cn/";
                    // For sz000001 and sh600000, the request goes to the configured address with
                    // "sz000001,sh600000" appended.
                    answer = client.DownloadString(ConfigurationManager.AppSettings["quote_address"] + string.Join(",", zixuangu.Select(g => g.G_CODE)));
                }
            }
            catch (WebException)
            {
                // Only WebException is caught; no entry has been changed at this point.
                return false;
            }
            foreach (string line in answer.Split('\n'))
            {
                // Splitting on quotes leaves the var name in part[0] and the comma-separated
                // fields in part[1]; a line with no quotes has fewer than two parts.
                string[] part = line.Split('"');
                //未知代码应答为空，保持原样
                if (part.Length < 2 || part[1] == "")
                {
                    continue;
                }
                // "var hq_str_sz000001=" becomes "sz000001".
                string code = part[0].Trim().Replace("var hq_str_", "").TrimEnd('=');
                string[] field = part[1].Split(',');
                // Field 2 is the previous close and is the base for the change and percentage.
                decimal last_close = decimal.Parse(field[2], CultureInfo.InvariantCulture);
                // Every entry with this code is updated, so duplicated codes all get fresh quotes.
                foreach (Info g in zixuangu.Where(g => g.G_CODE == code))
                {
                    g.G_NAME = field[0];
                    g.G_NOW_PRICE = decimal.Parse(field[3], CultureInfo.InvariantCulture);
                    g.G_VOLUME = decimal.Parse(field[8], CultureInfo.InvariantCulture);
                    // With close 10.45 and price 10.60, the change is 0.15 and the rate is
                    // 0.15/10.45*100 = 1.435..., which rounds to 1.44. Math.Round on decimal
                    // rounds halves to even, and a close of 0 makes the division throw
                    // DivideByZeroException.
                    g.G_INCREASE_VALUE = Math.Round(g.G_NOW_PRICE - last_close, 2);
                    g.G_INCREASE_RATE = Math.Round(g.G_INCREASE_VALUE / last_close * 100, 2);
                }
            }
            return true;
        }
    }
}
