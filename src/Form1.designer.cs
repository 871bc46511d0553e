namespace gupiao
{
    partial class Form1
    {
        private System.Windows.Forms.Label click_label1;
        private System.Windows.Forms.Label display_lable;
        private System.Windows.Forms.ToolTip dis_msg_tip;
        private System.Windows.Forms.Timer reflash_timer_main;
        private System.Windows.Forms.ToolTip show_toolTip1;
        private System.ComponentModel.IContainer components;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所必需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.click_label1 = new System.Windows.Forms.Label();
            this.display_lable = new System.Windows.Forms.Label();
            this.dis_msg_tip = new System.Windows.Forms.ToolTip(this.components);
            this.reflash_timer_main = new System.Windows.Forms.Timer(this.components);
            this.show_toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.desktop_notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // click_label1
            // 
            this.click_label1.AutoSize = true;
            this.click_label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.click_label1.Location = new System.Drawing.Point(19, 10);
            this.click_label1.Name = "click_label1";
            this.click_label1.Size = new System.Drawing.Size(17, 12);
            this.click_label1.TabIndex = 0;
            this.click_label1.Text = "◆";
            this.click_label1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.click_label1_MouseClick);
            this.click_label1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.click_label1_MouseDoubleClick);
            this.click_label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.click_label1_MouseDown);
            this.click_label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.click_label1_MouseMove);
            this.click_label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.click_label1_MouseUp);
            // 
            // display_lable
            // 
            this.display_lable.AutoSize = true;
            this.display_lable.ForeColor = System.Drawing.Color.Black;
            this.display_lable.Location = new System.Drawing.Point(35, 10);
            this.display_lable.Name = "display_lable";
            this.display_lable.Size = new System.Drawing.Size(119, 12);
            this.display_lable.TabIndex = 1;
            this.display_lable.Text = "sz000000 : 00.00 ↑";
            // 
            // reflash_timer_main
            // 
            this.reflash_timer_main.Interval = 500;
            this.reflash_timer_main.Tick += new System.EventHandler(this.reflash_timer_main_Tick);
            // 
            // show_toolTip1
            // 
            this.show_toolTip1.IsBalloon = true;
            // 
            // desktop_notifyIcon
            // 
            this.desktop_notifyIcon.BalloonTipText = "哈哈，我时小气球";
            this.desktop_notifyIcon.BalloonTipTitle = "MM";
            this.desktop_notifyIcon.ContextMenuStrip = this.contextMenuStrip1;
            this.desktop_notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("desktop_notifyIcon.Icon")));
            this.desktop_notifyIcon.Text = "哈哈，我是小气球";
            this.desktop_notifyIcon.Visible = true;
            this.desktop_notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.desktop_notifyIcon_MouseClick);
            this.desktop_notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.desktop_notifyIcon_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.退出ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 26);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.退出ToolStripMenuItem.Text = "双击退出";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(180, 29);
            this.ControlBox = false;
            this.Controls.Add(this.display_lable);
            this.Controls.Add(this.click_label1);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.SystemColors.Control;
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.Windows.Forms.NotifyIcon desktop_notifyIcon;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
    }
}
