using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace gupiao.tests
{
    public class gupiao_tests : IDisposable
    {
        /// <summary>
        /// Same path as ini.ini_file, because both use the base directory of the running process.
        /// </summary>
        static readonly string ini_file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gupiao.ini");
        static readonly string quote_file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "quotes.txt");
        /// <summary>
        /// Field 2 is the previous close (10.45), field 3 the price (10.60) and field 8 the volume
        /// (12345678).
        /// </summary>
        const string pingan = "sz000001=平安银行,10.50,10.45,10.60,10.70,10.40,10.59,10.60,12345678,130000000.00,2026-12-11,15:00:00,00";
        /// <summary>
        /// Price 8.12 is below the previous close of 8.25, so it reaches a lower limit of 8.2.
        /// </summary>
        const string pufa = "sh600000=浦发银行,8.20,8.25,8.12,8.26,8.10,8.11,8.12,23456789,190000000.00,2026-12-11,15:00:00,00";
        HttpListener listener;

        public gupiao_tests()
        {
            // File.Delete does not throw when the file is absent, so each test starts with no
            // settings file.
            File.Delete(ini_file);
        }

        public void Dispose()
        {
            if (listener != null)
            {
                listener.Close();
            }
            // form2 is static and outlives the test instance, so it has to be disposed here.
            if (Form1.form2 != null)
            {
                Form1.form2.Dispose();
            }
        }

        //在 App.config 的 quote_address 所指端口启动替身行情服务
        void start_quote_server(params string[] quotes)
        {
            File.WriteAllLines(quote_file, quotes);
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18123/");
            listener.Start();
            // serve blocks in GetContext, so it runs on a thread-pool task until Dispose closes
            // the listener.
            Task.Run(() => QuoteServer.Program.serve(listener, quote_file));
        }

        static void call(object target, string name, params object[] args)
        {
            // Only private instance methods are found; a wrong name gives null and then a
            // NullReferenceException.
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        static T field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        //选项对话框显示出来以后，对它做 act
        static void on_dialog(Action<Form2> act)
        {
            // Assigned null first so the lambda can refer to itself and unsubscribe.
            EventHandler handler = null;
            handler = (sender, e) =>
            {
                if (Form1.form2 != null && Form1.form2.Visible)
                {
                    // Unsubscribed before act, so act runs once even though Idle keeps firing
                    // while the dialog waits.
                    Application.Idle -= handler;
                    act(Form1.form2);
                }
            };
            Application.Idle += handler;
        }

        static Form1 load_form1(params string[] ini_lines)
        {
            // The file is written before Form1 exists, so whatever Form1 reads while being built
            // or shown sees it.
            File.WriteAllLines(ini_file, ini_lines);
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        [Fact]
        public void start_loads_watchlist_and_colours_from_settings_file()
        {
            using (Form1 form = load_form1("[zixuangu]", "sz000001,1,11.5,9", "sh600000,0,0,0", "[color]", "default=Blue", "up=Red", "down=#00FF00"))
            {
                Assert.Equal(new[] { "sz000001", "sh600000" }, form.INI_INFO.zixuangu.Select(g => g.G_CODE));
                Assert.Equal(new[] { true, false }, form.INI_INFO.zixuangu.Select(g => g.G_IS_CHECK));
                Assert.Equal(11.5m, form.INI_INFO.zixuangu[0].G_SET_MAX_VALUE);
                Assert.Equal(9m, form.INI_INFO.zixuangu[0].G_SET_MIN_VALUE);
                // Colours are compared by ARGB because FromHtml("#00FF00") equals Lime in value
                // but not by Color.Equals, which also compares names.
                Assert.Equal(new[] { Color.Blue.ToArgb(), Color.Red.ToArgb(), Color.Lime.ToArgb() }, form.Font_Color.Select(c => c.ToArgb()));
                Assert.True(field<Timer>(form, "reflash_timer_main").Enabled);
            }
        }

        [Fact]
        public void missing_settings_file_keeps_the_initial_list()
        {
            Assert.Null(new ini().read_ini_file());
            Assert.Null(new ini().read_color_ini_file());
            using (Form1 form = new Form1())
            {
                List<Info> initial = form.INI_INFO.zixuangu;
                form.Show();
                // With no file, Form1 keeps the very list object it started with.
                Assert.Same(initial, form.INI_INFO.zixuangu);
            }
        }

        [Fact]
        public void refresh_shows_first_stock_and_alarms_the_one_at_its_limit()
        {
            start_quote_server(pingan, pufa);
            Form1.form2 = new Form2();
            // sh601398 is absent from the quote file, so it gets an empty quote and keeps its
            // defaults. sz000001 at 10.60 reaches max 10.5, and sh600000 at 8.12 reaches min 8.2.
            using (Form1 form = load_form1("[zixuangu]", "sz000001,1,10.5,0", "sh601398,0,0,0", "sh600000,1,0,8.2"))
            {
                //第6次定时器事件刷新，第7次不刷新
                for (int tick = 0; tick < 7; tick++)
                {
                    call(form, "reflash_timer_main_Tick", form, EventArgs.Empty);
                }
                Label display = field<Label>(form, "display_lable");
                Assert.Equal("sz000001  10.60  ☺", display.Text);
                Assert.Equal(Color.Red, display.ForeColor);
                Assert.Equal("达到上限 平安银行 \r\n达到下限 浦发银行 ", field<NotifyIcon>(form, "desktop_notifyIcon").Text);

                //多只同时到达上下限：托盘提示文字截到63个字符，不出错
                for (int n = 0; n < 11; n++)
                {
                    // Eleven more entries share one code, so one reply line updates them all and
                    // all reach the upper limit.
                    form.INI_INFO.zixuangu.Add(new Info { G_CODE = "sz000001", G_IS_CHECK = true, G_SET_MAX_VALUE = 10.5m });
                }
                for (int tick = 0; tick < 6; tick++)
                {
                    call(form, "reflash_timer_main_Tick", form, EventArgs.Empty);
                }
                string tray = field<NotifyIcon>(form, "desktop_notifyIcon").Text;
                Assert.Equal(63, tray.Length);
                Assert.StartsWith("达到上限 平安银行 平安银行 ", tray);
            }
        }

        [Fact]
        public void refresh_updates_known_codes_and_leaves_unknown_ones()
        {
            start_quote_server(pingan);
            updata upd = new updata();
            upd.zixuangu.Add(new Info { G_CODE = "sz000001" });
            // sz999999 is not in the quote file, so it is answered with empty fields and must keep
            // its old name and price.
            upd.zixuangu.Add(new Info { G_CODE = "sz999999", G_NAME = "旧名", G_NOW_PRICE = 1.23m });
            Assert.True(upd.Once_Flash_Act());
            Info known = upd.zixuangu[0];
            // Expected change is 10.60 - 10.45 = 0.15, and the rate is 0.15/10.45*100 = 1.435...,
            // rounded to 1.44.
            Assert.Equal(new object[] { "平安银行", 10.60m, 0.15m, 1.44m, 12345678m },
                new object[] { known.G_NAME, known.G_NOW_PRICE, known.G_INCREASE_VALUE, known.G_INCREASE_RATE, known.G_VOLUME });
            Assert.Equal("旧名", upd.zixuangu[1].G_NAME);
            Assert.Equal(1.23m, upd.zixuangu[1].G_NOW_PRICE);
        }

        [Fact]
        public void refresh_fails_when_the_service_is_down()
        {
            updata upd = new updata();
            upd.zixuangu.Add(new Info { G_CODE = "sz000001" });
            // Nothing listens on the port in this test, so the download fails with a WebException.
            Assert.False(upd.Once_Flash_Act());
        }

        [Fact]
        public void settings_dialog_comes_back_on_close_and_saves_the_edits_on_ok()
        {
            using (Form1 form = load_form1("[zixuangu]", "sz000001,0,0,0", "sh600000,1,9,8", "[color]", "default=Black", "up=Red", "down=Green"))
            {
                // Held so the test can check that OK reuses the same Info object rather than a
                // copy.
                Info kept = form.INI_INFO.zixuangu[0];

                //关闭对话框（不按“确定”）：小窗重新显示，继续刷新
                on_dialog(dialog => dialog.Close());
                // A right click on the main label opens the options dialog; the Idle hook is
                // registered beforehand, so it is in place when the dialog shows.
                call(form, "click_label1_MouseClick", form, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                Assert.True(form.Visible);
                Assert.True(field<Timer>(form, "reflash_timer_main").Enabled);

                on_dialog(dialog =>
                {
                    DataGridView grid = field<DataGridView>(dialog, "zixuangu_grid");
                    // Row 0 (sz000001) becomes shown with limits 11.5 and 9.5, and sh600000 is
                    // removed. The added sz000002 row has blank limits, which become 0. The row
                    // with an empty code must be dropped.
                    grid.Rows[0].Cells[2].Value = true;
                    grid.Rows[0].Cells[3].Value = "11.5";
                    grid.Rows[0].Cells[4].Value = "9.5";
                    grid.Rows.RemoveAt(1);
                    grid.Rows.Add("sz000002", null, true, "", "");
                    grid.Rows.Add("", null, true, "5", "");
                    // The button's ForeColor is set directly, the same pending state a ColorDialog
                    // pick would leave.
                    field<Button>(dialog, "color_up_button").ForeColor = Color.Blue;
                    field<Button>(dialog, "ok_button").PerformClick();
                });
                call(form, "click_label1_MouseClick", form, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));

                // The same expectations hold for the list in memory and for the list read back
                // from the file.
                foreach (List<Info> list in new[] { form.INI_INFO.zixuangu, new ini().read_ini_file() })
                {
                    Assert.Equal(new[] { "sz000001", "sz000002" }, list.Select(g => g.G_CODE));
                    Assert.Equal(new[] { true, true }, list.Select(g => g.G_IS_CHECK));
                    Assert.Equal(new[] { 11.5m, 0m }, list.Select(g => g.G_SET_MAX_VALUE));
                    Assert.Equal(new[] { 9.5m, 0m }, list.Select(g => g.G_SET_MIN_VALUE));
                }
                // Same object, so quote data for sz000001 carried over.
                Assert.Same(kept, form.INI_INFO.zixuangu[0]);
                Assert.Equal(Color.Blue.ToArgb(), new ini().read_color_ini_file()[1].ToArgb());
                Assert.True(field<Timer>(form, "reflash_timer_main").Enabled);
            }
        }
    }
}
