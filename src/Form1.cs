/*
 * Runs a small borderless, always-on-top window that shows one watched stock at a time, with a
 * tray icon that blinks according to price-limit alerts. Form1_Load reads the watch list and
 * colours, then enables reflash_timer_main, which fires every 500 ms. Each tick updates the tray
 * icon, and every sixth tick rebuilds the display from INI_INFO. Right-clicking the "◆" label
 * stops the timer, hides this window and opens Form2 modally. When the dialog returns,
 * Form1_Activated copies form2.upd back into INI_INFO and restarts the timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace gupiao
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Static, so every Form1 shares one settings dialog; it stays null until the first
        /// right-click, and the refresh code reads its colours only once it exists.
        /// </summary>
        public static Form2 form2;
        /// <summary>
        /// Watch list and settings read on each refresh; it is replaced by form2.upd whenever the
        /// form is activated after the dialog has been opened.
        /// </summary>
        public updata INI_INFO = new updata();
        private Point mouseOff;     //记录鼠标位置
        private bool leftFlag;      //是否点击鼠标左键

        /// <summary>
        /// Counts timer ticks; the data refresh runs when it passes 5, so once every six ticks.
        /// </summary>
        static uint nTime = 0;      //计数器
        /// <summary>
        /// Index into gg of the stock shown in display_lable; it advances by one on each data
        /// refresh.
        /// </summary>
        static short now_num = 0;   //当前显示的股票

        /// <summary>
        /// Index 0 is the default colour, 1 the upper-limit colour and 2 the lower-limit colour, as
        /// copied into Form2 on right-click.
        /// </summary>
        public System.Drawing.Color[] Font_Color = new System.Drawing.Color[3];
        /// <summary>
        /// Set while scanning for limit hits and cleared again when work_mode is chosen, so they
        /// carry nothing from one refresh into the next.
        /// </summary>
        static bool up_flag = false, down_flag = false;
        //工作模式
        static short work_mode = 0;   //0:默认 1：下限 2：上限 3：上限+下限
        /// <summary>
        /// Flips on every tick so the tray icon alternates between two images.
        /// </summary>
        static bool iconFlag = false;

        /// <summary>
        /// Holds the checked stocks collected by the latest refresh, in list order; only the first
        /// i entries belong to that refresh.
        /// </summary>
        Info[] gg = new Info[100];
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Usage balloon shown for 1000 ms at start-up.
            desktop_notifyIcon.ShowBalloonTip(1000, "开始说明", "1.双击“◆”，退出程序\r\n2.右击“◆”，进入选项\r\n3.单击拖动“◆”可移动位置"+ "\r\n4.鼠标悬停“◆”，可查看详细信息", System.Windows.Forms.ToolTipIcon.None);
            ini ini_class_var = new ini();
            List<Info> zixuangu = ini_class_var.read_ini_file();
            // If reading the file gives null, INI_INFO keeps the list it was constructed with.
            if (zixuangu != null)
            {
                //加载到配置文件
                INI_INFO.zixuangu = zixuangu;
            }
            Font_Color = ini_class_var.read_color_ini_file();
            // Enabled last, so the first tick already sees the loaded list.
            reflash_timer_main.Enabled = true;
        }

        /*-------------------------按下鼠标左键事件-------------------------------
        * 功能：鼠标按下事件
        * 变量: sender: 变量类型    说明
        * 变量e:表达当前鼠标动作参数
----------------------------------------------------------------------------*/
        private void click_label1_MouseDown(object sender, MouseEventArgs e)

        {
            if (e.Button == MouseButtons.Left)

            {

                // Stores the negative of the grab point plus fixed margins of 15 and 10 pixels.
                // MouseMove adds this to the screen cursor position, so the window follows the
                // cursor. Example: pressing at (5,4) gives (-20,-14), and a cursor at (500,300)
                // then puts the form at (480,286).
                mouseOff = new Point(-e.X - 15, -e.Y - 10);    //得到变量的值

                leftFlag = true;                  //点击左键按下时标注为true;

            }

        }

        /*-------------------------鼠标移动事件-------------------------------
         * 功能：鼠标移动变量
         * 变量: sender: 变量类型    说明
         * 变量e:表达当前鼠标动作参数
    ----------------------------------------------------------------------------*/
        private void click_label1_MouseMove(object sender, MouseEventArgs e)

        {

            // Moves only while the left button is held, as recorded by MouseDown and cleared by
            // MouseUp.
            if (leftFlag)

            {

                Point p1 = Control.MousePosition;

                p1.Offset(mouseOff.X, mouseOff.Y);    //设置移动后的位置

                Location = p1;

            }

        }

        private void click_label1_MouseUp(object sender, MouseEventArgs e)

        {

            if (leftFlag)

            {

                leftFlag = false;//释放鼠标后标注为false;

            }

        }
        /*-------------------------鼠标右键进入设置面板-------------------------------
         * 函数名：click_label1_MouseClick
         * 功能：鼠标点击label1，当按下右键时，显示设置界面
         * 变量: sender: 变量类型    说明
         * 变量e:表达当前鼠标动作参数
    ----------------------------------------------------------------------------*/
        private void click_label1_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // A first use, or a dialog that was disposed by closing, needs a new Form2.
                    // Otherwise the existing one is reused with the current settings.
                    if ((form2 == null) || (form2.IsDisposed))
                    {
                        // Stopped so that no refresh runs while the dialog edits the shared
                        // settings; Form1_Activated turns it back on.
                        reflash_timer_main.Enabled = false;
                        form2 = new Form2();
                        this.Hide();
                        form2.upd = INI_INFO;
                        // The colours read at load reach Form2 only here; the refresh code later
                        // reads them back from form2.
                        if (Font_Color != null)
                        {
                            form2.font_color_default = Font_Color[0];
                            form2.font_color_up = Font_Color[1];
                            form2.font_color_down = Font_Color[2];
                        }
                        try
                        {
                            // ShowDialog blocks until the dialog closes, so the Show and settings
                            // pickup below run only afterwards.
                            form2.ShowDialog();     //按“确定”或关闭选项，都回到小窗
                            this.Show();     //每次进入配置界面之后重新读配置文件
                            Form1_Activated(this, EventArgs.Empty);     //Mono下重新显示不触发Activated，直接取回配置并重启定时器
                        }
                        catch { }
                    }
                    else
                    {
                        reflash_timer_main.Enabled = false;
                        form2.upd = INI_INFO;      //继续使用原来的配置项
                        // Restores a reused dialog that was left minimised.
                        form2.WindowState = FormWindowState.Normal;
                        this.Hide();
                        try
                        {
                            form2.ShowDialog();     //按“确定”或关闭选项，都回到小窗
                            this.Show();     //每次进入配置界面之后重新读配置文件
                            Form1_Activated(this, EventArgs.Empty);     //Mono下重新显示不触发Activated，直接取回配置并重启定时器
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }
        /*-------------------------退出程序-------------------------------
              * 函数名：click_label1_MouseDoubleClick
              * 功能：鼠标点击label1，当双击左键时退出
              * 变量: sender: 变量类型    说明
              * 变量e:表达当前鼠标动作参数
         ----------------------------------------------------------------------------*/
        private void click_label1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click exits; the icon is hidden first so it is not left in the
            // tray.
            if (e.Button == MouseButtons.Left)
            {
                desktop_notifyIcon.Visible = false;
                System.Environment.Exit(0);
            }
        }

        /*-------------------------定时器事件-------------------------------
        * 函数名：reflash_timer_main_Tick
        * 功能：定时拉取最新数据
        * 变量: sender: 变量类型    说明
----------------------------------------------------------------------------*/
        private void reflash_timer_main_Tick(object sender, EventArgs e)
        {

            //设置托盘颜色
            switch (work_mode)
            {
                // Mode 0 sets the same image on both phases, so the icon stays steady. Modes 1 and
                // 2 blink between x_green and x_black, or s_red and s_black. Mode 3 alternates
                // s_red and x_green.
                case 0:
                    {
                        if (iconFlag)
                        {
                            desktop_notifyIcon.Icon = global::gupiao.Properties.Resources.s_black;
                            iconFlag = !iconFlag;
                        }
                        else
                        {
                            desktop_notifyIcon.Icon = global::gupiao.Properties.Resources.s_black;
                            iconFlag = !iconFlag;
                        }
                        break;
                    }
                case 1:
                    {
                        if (iconFlag)
                        {
                            desktop_notifyIcon.Icon = global::gupiao.Properties.Resources.x_green;
                            iconFlag = !iconFlag;
                        }
                        else
                        {
                            desktop_notifyIcon.Icon = global::gupiao.Properties.Resources.x_black;
                            iconFlag = !iconFlag;
                        }
                        break;
                    }
                case 2:
                    {
                        if (iconFlag)
                        {
                            desktop_notifyIcon.Icon = global::gupiao.Properties.Resources.s_red;
                            iconFlag = !iconFlag;
                        }
                        else
                        {
                            desktop_notifyIcon.Icon = global::gupiao.Properties.Resources.s_black;
                            iconFlag = !iconFlag;
                        }
                        break;
                    }
                case 3:
                    {
                        if (iconFlag)
                        {
                            desktop_notifyIcon.Icon = global::gupiao.Properties.Resources.s_red;
                            iconFlag = !iconFlag;
                        }
                        else
                        {
                            desktop_notifyIcon.Icon = global::gupiao.Properties.Resources.x_green;
                            iconFlag = !iconFlag;
                        }
                        break;
                    }
            }

            short i = 0;
            // Repeated on every tick to keep the window above others.
            this.BringToFront();
            this.TopMost = true;
            string all_info_data = "";
            //取得最新的值
            if (++nTime > 5)
            {
                nTime = 0;
                // Data is read only when the list is non-empty and Once_Flash_Act returns true.
                if (INI_INFO != null && INI_INFO.zixuangu.Count > 0 && INI_INFO.Once_Flash_Act())
                {
                    //拉取值
                    for (Int16 jj = 0; jj < INI_INFO.zixuangu.Count; jj++)
                    {
                        // Only checked stocks are collected. Each one adds a line to
                        // all_info_data, the tooltip for the diamond.
                        if (INI_INFO.zixuangu[jj].G_IS_CHECK)
                        {
                            gg[i] = INI_INFO.zixuangu[jj];
                            all_info_data += (gg[i].G_CODE + gg[i].G_NAME + "  现价：" + gg[i].G_NOW_PRICE + " 涨跌：" + gg[i].G_INCREASE_VALUE + " 涨幅：" + gg[i].G_INCREASE_RATE + " 成交量：" + gg[i].G_VOLUME + "\r\n");
                            i++;
                        }
                    }

                    // Wraps the rotation. With 3 checked stocks, now_num shows 0, 1 and 2, then
                    // reaches 3 and is reset to 0.
                    if (now_num >= i)
                    {
                        now_num = 0;
                    }
                    //设置Label 显示的内容
                    string dis_symbol = "○";
                    // gg is not cleared between refreshes, so this entry is null only if no stock
                    // has ever been stored at this index.
                    if (gg[now_num] != null)
                    {
                        if (gg[now_num].G_INCREASE_VALUE > 0)
                        {
                            dis_symbol = "☺";
                        }
                        else if (gg[now_num].G_INCREASE_VALUE < 0)
                        {
                            dis_symbol = "☹";
                        }
                        else if (gg[now_num].G_INCREASE_VALUE == 0)
                        {
                            dis_symbol = "○";
                        }

                        // Until the settings dialog has been opened once, the labels keep their
                        // designer colours.
                        if (form2 != null)
                        {
                            // A limit of 0 or less counts as unset. The upper limit is tested
                            // first. Example: price 10.5 with a maximum of 10 takes the up colour,
                            // even if a minimum of 11 would also match.
                            if ((gg[now_num].G_NOW_PRICE >= gg[now_num].G_SET_MAX_VALUE) && (gg[now_num].G_SET_MAX_VALUE > 0))
                            {
                                click_label1.ForeColor = form2.font_color_up;
                                display_lable.ForeColor = form2.font_color_up;
                            }
                            else if ((gg[now_num].G_NOW_PRICE <= gg[now_num].G_SET_MIN_VALUE) && (gg[now_num].G_SET_MIN_VALUE > 0))
                            {
                                click_label1.ForeColor = form2.font_color_down;
                                display_lable.ForeColor = form2.font_color_down;
                            }
                            else
                            {
                                click_label1.ForeColor = form2.font_color_default;
                                display_lable.ForeColor = form2.font_color_default;
                            }
                        }
                        //变动上下标记
                        string up_info = " ";
                        string down_info = " ";
                        // Scans every checked stock, not just the one shown, so the tray text and
                        // icon mode reflect the whole list; one stock can appear in both lists.
                        for (Int16 jj = 0; jj < i; jj++)
                        {
                            //判定上限
                            if (gg[jj].G_SET_MAX_VALUE != 0 && gg[jj].G_NOW_PRICE >= gg[jj].G_SET_MAX_VALUE)
                            {
                                up_info += gg[jj].G_NAME;
                                up_info += " ";
                                up_flag = true;
                            }

                            //判定下限
                            if (gg[jj].G_SET_MIN_VALUE != 0 && gg[jj].G_NOW_PRICE <= gg[jj].G_SET_MIN_VALUE)
                            {
                                down_info += gg[jj].G_NAME;
                                down_info += " ";
                                down_flag = true;
                            }
                        }
                        //修改工作模式
                        if ((up_flag == true) && (down_flag == true))
                        {
                            up_flag = false;
                            down_flag = false;
                            work_mode = 3;
                            // The combined text passes through tray_text, so long name lists are
                            // cut.
                            desktop_notifyIcon.Text = tray_text("达到上限" + up_info + "\r\n达到下限" + down_info);
                        }
                        else if (up_flag == true)
                        {
                            up_flag = false;
                            work_mode = 2;
                            desktop_notifyIcon.Text = tray_text("达到上限" + up_info);
                        }
                        else if (down_flag == true)
                        {
                            down_flag = false;
                            work_mode = 1;
                            desktop_notifyIcon.Text = tray_text("达到下限" + down_info);
                        }
                        else
                        {
                            work_mode = 0;
                            desktop_notifyIcon.Text = "未到达上下限";
                        }

                        // The short form shows code, price and a face symbol: ☺ when the change is
                        // above 0, ☹ below 0, ○ at 0.
                        display_lable.Text = (gg[now_num].G_CODE + "  " + gg[now_num].G_NOW_PRICE + "  " + dis_symbol);
                        dis_msg_tip.SetToolTip(display_lable, gg[now_num].G_CODE + gg[now_num].G_NAME + "  现价：" + gg[now_num].G_NOW_PRICE + " 涨跌：" + gg[now_num].G_INCREASE_VALUE + " 涨幅：" + gg[now_num].G_INCREASE_RATE + " 成交量：" + gg[now_num].G_VOLUME);
                        show_toolTip1.SetToolTip(click_label1, all_info_data);
                    }
                    // Advances even when the entry was null, so the next refresh shows the next
                    // stock.
                    now_num++;
                }
            }
        }

        //托盘提示文字最多63个字符，超出的部分截掉
        static string tray_text(string text)
        {
            // Example: a 70-character alert keeps its first 63 characters; shorter text is
            // returned unchanged.
            return text.Length > 63 ? text.Substring(0, 63) : text;
        }
        /*-------------------------窗口激活事件-------------------------------
        * 函数名：Form1_Activated
        * 功能：当窗口激活时，刷新显示
        * 变量: sender: 变量类型    说明
----------------------------------------------------------------------------*/
        private void Form1_Activated(object sender, EventArgs e)
        {
            // Settings are copied on every activation once form2 exists, not only after the dialog
            // closes.
            this.BringToFront();     //保证不用被遮挡
                                     //只读一次配置文件
            if ((form2 != null) && (INI_INFO != null))
            {
                // This picks up the settings edited in Form2. The timer is re-enabled once the
                // dialog is closed, with OK or not, which is how the refresh resumes after the
                // settings panel closes.
                INI_INFO = form2.upd;
                // The timer restarts only when the dialog is no longer showing, so an activation
                // while it is open does not resume refreshing.
                if (!form2.Visible)
                {
                    reflash_timer_main.Enabled = true;
                }
            }
        }


        /*-------------------------托盘退出*-------------------------------
    * 函数名：退出ToolStripMenuItem_Click
    * 功能：退出程序
    ----------------------------------------------------------------------------*/
        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ends the process without hiding the tray icon first.
            System.Environment.Exit(0);
        }

        //退出
        private void desktop_notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                desktop_notifyIcon.Visible = false;
                System.Environment.Exit(0);
            }
        }

        //显示提示
        private void desktop_notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Shows the text for 300 ms at the diamond label. The x and y are relative to the
                // label, so they are offset by the label's own location.
                dis_msg_tip.Show("嗨，我在这里", click_label1, click_label1.Location.X, click_label1.Location.Y, 300);
            }
            catch { }
        }
    }
}
