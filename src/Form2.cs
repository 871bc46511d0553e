/*
 * Settings dialog for the watch list and the three price colours. Each time it is shown, it
 * refills the grid from upd.zixuangu and paints the three colour buttons with the committed colour
 * fields. Colour clicks change only a button's ForeColor, so until OK the buttons hold pending
 * choices. OK turns the grid rows into a new list, reusing existing Info objects by code so their
 * quote data survive, commits the button colours into the public fields and writes both to the
 * settings file through ini. Closing without OK changes nothing, and the next show throws the
 * pending edits away.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace gupiao
{
    public partial class Form2 : Form
    {
        /// <summary>
        /// OK replaces this list with a new one rather than editing it, so code still holding the
        /// old list object won't see the edits.
        /// </summary>
        public updata upd = new updata();
        /// <summary>
        /// These three fields are the committed colours; the buttons only carry pending picks until
        /// OK copies them back here.
        /// </summary>
        public Color font_color_default = Color.Black;     //正常颜色
        public Color font_color_up = Color.Red;            //到达上限的颜色
        public Color font_color_down = Color.Green;        //到达下限的颜色

        public Form2()
        {
            InitializeComponent();
        }

        /*-------------------------显示选项-------------------------------
        * 函数名：Form2_VisibleChanged
        * 功能：每次显示时，列出自选股和三种颜色
        * 变量: sender: 变量类型    说明
----------------------------------------------------------------------------*/
        private void Form2_VisibleChanged(object sender, EventArgs e)
        {
            // The event also fires on hiding; only a show refills, so every show starts from the
            // current list and committed colours.
            if (!Visible)
            {
                return;
            }
            // Cleared first, or each show would append the list again under the previous rows.
            zixuangu_grid.Rows.Clear();
            foreach (Info g in upd.zixuangu)
            {
                // Column order matches the designer's columns and the cell indexes 0, 2, 3 and 4
                // read back in ok_button_Click.
                zixuangu_grid.Rows.Add(g.G_CODE, g.G_NAME, g.G_IS_CHECK, g.G_SET_MAX_VALUE, g.G_SET_MIN_VALUE);
            }
            color_default_button.ForeColor = font_color_default;
            color_up_button.ForeColor = font_color_up;
            color_down_button.ForeColor = font_color_down;
        }

        /*-------------------------选择颜色-------------------------------
        * 函数名：color_button_Click
        * 功能：用颜色对话框选择颜色，显示在按钮上，按“确定”后生效
        * 变量: sender: 被点击的颜色按钮
----------------------------------------------------------------------------*/
        private void color_button_Click(object sender, EventArgs e)
        {
            // The three colour buttons share this handler, so the button being edited comes from
            // sender.
            Button button = (Button)sender;
            color_dialog.Color = button.ForeColor;
            if (color_dialog.ShowDialog() == DialogResult.OK)
            {
                button.ForeColor = color_dialog.Color;
            }
        }

        /*-------------------------确定-------------------------------
        * 函数名：ok_button_Click
        * 功能：把表格写回自选股（保留原股票的行情，代码为空的行不要），保存配置文件
        * 变量: sender: 变量类型    说明
----------------------------------------------------------------------------*/
        private void ok_button_Click(object sender, EventArgs e)
        {
            List<Info> zixuangu = new List<Info>();
            foreach (DataGridViewRow row in zixuangu_grid.Rows)
            {
                // Convert.ToString of a null cell gives "", so the blank new-entry row and rows
                // with an erased code are both skipped.
                string code = Convert.ToString(row.Cells[0].Value).Trim();
                if (row.IsNewRow || code == "")
                {
                    continue;
                }
                // Reusing the old object keeps its name and price. A code entered twice maps to
                // the same object both times, so the list holds it twice and the later row's
                // settings win.
                Info g = upd.zixuangu.Find(old => old.G_CODE == code) ?? new Info { G_CODE = code };
                // An unset check cell is null, which Convert.ToBoolean turns into false.
                g.G_IS_CHECK = Convert.ToBoolean(row.Cells[2].Value);
                g.G_SET_MAX_VALUE = to_value(row.Cells[3].Value);
                g.G_SET_MIN_VALUE = to_value(row.Cells[4].Value);
                zixuangu.Add(g);
            }
            // Rows deleted from the grid are simply absent from the new list.
            upd.zixuangu = zixuangu;
            font_color_default = color_default_button.ForeColor;
            font_color_up = color_up_button.ForeColor;
            font_color_down = color_down_button.ForeColor;
            new ini().write_ini_file(zixuangu, new Color[] { font_color_default, font_color_up, font_color_down });
        }

        //表格中的上下限，空或不是数时为0（不设）
        static decimal to_value(object cell)
        {
            decimal value;
            decimal.TryParse(Convert.ToString(cell), out value);
            return value;
        }
    }
}
