/*
 * Persists the watch list and the three display colours in gupiao.ini beside the executable.
 * write_ini_file rebuilds the whole file: a [zixuangu] section of code,flag,max,min lines, then a
 * [color] section of name=colour lines. Numbers are written and read in invariant culture, so
 * "11.5" survives any locale. Both readers go through read_section, which returns null only when
 * the file is absent. A missing or empty section therefore yields an empty list rather than null.
 * Only code, flag and limits are saved; quote fields start at their defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace gupiao
{
    /*-------------------------配置文件-------------------------------
    * 类名：ini
    * 功能：读写程序目录下的 gupiao.ini：
    *   [zixuangu] 每行一只：代码,是否显示(1/0),上限,下限
    *   [color]    default=、up=、down= 三种颜色
----------------------------------------------------------------------------*/
    public class ini
    {
        /// <summary>
        /// The path is based on the executable's directory, not the working directory, so it is the
        /// same file wherever the program is started from.
        /// </summary>
        static readonly string ini_file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gupiao.ini");

        /*-------------------------读自选股-------------------------------
        * 函数名：read_ini_file
        * 功能：读出自选股列表，没有配置文件时返回null
----------------------------------------------------------------------------*/
        public List<Info> read_ini_file()
        {
            List<string> lines = read_section("zixuangu");
            if (lines == null)
            {
                return null;
            }
            // "sz000001,1,11.5,9" gives code sz000001, shown, max 11.5, min 9. Only exactly "1"
            // counts as shown. A line with fewer than four fields throws IndexOutOfRangeException,
            // and a non-numeric limit throws FormatException.
            return lines.Select(line => line.Split(',')).Select(f => new Info
            {
                G_CODE = f[0],
                G_IS_CHECK = f[1] == "1",
                G_SET_MAX_VALUE = decimal.Parse(f[2], CultureInfo.InvariantCulture),
                G_SET_MIN_VALUE = decimal.Parse(f[3], CultureInfo.InvariantCulture)
            }).ToList();
        }

        /*-------------------------读颜色-------------------------------
        * 函数名：read_color_ini_file
        * 功能：读出颜色 [0]正常 [1]到达上限 [2]到达下限，没有保存时返回null
----------------------------------------------------------------------------*/
        public Color[] read_color_ini_file()
        {
            List<string> lines = read_section("color");
            // Fewer than three non-blank lines means the colours are incomplete, so null is
            // returned instead of a partial set.
            if (lines == null || lines.Count < 3)
            {
                return null;
            }
            // The key is the text before the first '=' and the value the text after it. A line
            // without '=' throws, a repeated key throws ArgumentException, and a missing default,
            // up or down key throws KeyNotFoundException.
            Dictionary<string, string> colors = lines.ToDictionary(line => line.Split('=')[0], line => line.Split('=')[1]);
            return new Color[] { ColorTranslator.FromHtml(colors["default"]), ColorTranslator.FromHtml(colors["up"]), ColorTranslator.FromHtml(colors["down"]) };
        }

        /*-------------------------保存配置-------------------------------
        * 函数名：write_ini_file
        * 功能：保存自选股和三种颜色
----------------------------------------------------------------------------*/
        public void write_ini_file(List<Info> zixuangu, Color[] font_color)
        {
            List<string> lines = new List<string> { "[zixuangu]" };
            // An entry shown with max 11.5 and min 0 becomes "sz000001,1,11.5,0".
            lines.AddRange(zixuangu.Select(g => string.Join(",", g.G_CODE, g.G_IS_CHECK ? "1" : "0",
                g.G_SET_MAX_VALUE.ToString(CultureInfo.InvariantCulture), g.G_SET_MIN_VALUE.ToString(CultureInfo.InvariantCulture))));
            lines.Add("[color]");
            // ToHtml writes a colour name such as "Red" for known colours and #RRGGBB otherwise,
            // dropping alpha. Indexes 0, 1 and 2 must stay in the same order read_color_ini_file
            // returns them.
            lines.Add("default=" + ColorTranslator.ToHtml(font_color[0]));
            lines.Add("up=" + ColorTranslator.ToHtml(font_color[1]));
            lines.Add("down=" + ColorTranslator.ToHtml(font_color[2]));
            // The file is overwritten whole, so any other sections or lines in it are lost.
            File.WriteAllLines(ini_file, lines);
        }

        //读出一节的各行，没有配置文件时返回null
        List<string> read_section(string name)
        {
            if (!File.Exists(ini_file))
            {
                return null;
            }
            // Lines after the trimmed header are taken up to the next line starting with '['
            // (untrimmed), with blanks dropped. For "[zixuangu]", "a", "", "[color]", "x", the
            // zixuangu section is just ["a"]. Only the first matching header is used.
            return File.ReadAllLines(ini_file).SkipWhile(line => line.Trim() != "[" + name + "]").Skip(1)
                .TakeWhile(line => !line.StartsWith("[")).Where(line => line.Trim() != "").ToList();
        }
    }
}
