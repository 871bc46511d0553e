namespace gupiao
{
    partial class Form2
    {
        private System.Windows.Forms.DataGridView zixuangu_grid;
        private System.Windows.Forms.DataGridViewTextBoxColumn code_column;
        private System.Windows.Forms.DataGridViewTextBoxColumn name_column;
        private System.Windows.Forms.DataGridViewCheckBoxColumn check_column;
        private System.Windows.Forms.DataGridViewTextBoxColumn max_column;
        private System.Windows.Forms.DataGridViewTextBoxColumn min_column;
        private System.Windows.Forms.Button color_default_button;
        private System.Windows.Forms.Button color_up_button;
        private System.Windows.Forms.Button color_down_button;
        private System.Windows.Forms.Button ok_button;
        private System.Windows.Forms.ColorDialog color_dialog;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所必需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.zixuangu_grid = new System.Windows.Forms.DataGridView();
            this.code_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.check_column = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.max_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.min_column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color_default_button = new System.Windows.Forms.Button();
            this.color_up_button = new System.Windows.Forms.Button();
            this.color_down_button = new System.Windows.Forms.Button();
            this.ok_button = new System.Windows.Forms.Button();
            this.color_dialog = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.zixuangu_grid)).BeginInit();
            this.SuspendLayout();
            // 
            // zixuangu_grid
            // 
            this.zixuangu_grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.code_column,
            this.name_column,
            this.check_column,
            this.max_column,
            this.min_column});
            this.zixuangu_grid.Location = new System.Drawing.Point(12, 12);
            this.zixuangu_grid.Name = "zixuangu_grid";
            this.zixuangu_grid.RowHeadersWidth = 24;
            this.zixuangu_grid.Size = new System.Drawing.Size(436, 200);
            this.zixuangu_grid.TabIndex = 0;
            // 
            // code_column
            // 
            this.code_column.HeaderText = "代码";
            this.code_column.Name = "code_column";
            // 
            // name_column
            // 
            this.name_column.HeaderText = "名称";
            this.name_column.Name = "name_column";
            this.name_column.ReadOnly = true;
            // 
            // check_column
            // 
            this.check_column.HeaderText = "显示";
            this.check_column.Name = "check_column";
            this.check_column.Width = 50;
            // 
            // max_column
            // 
            this.max_column.HeaderText = "上限";
            this.max_column.Name = "max_column";
            this.max_column.Width = 80;
            // 
            // min_column
            // 
            this.min_column.HeaderText = "下限";
            this.min_column.Name = "min_column";
            this.min_column.Width = 80;
            // 
            // color_default_button
            // 
            this.color_default_button.Location = new System.Drawing.Point(12, 224);
            this.color_default_button.Name = "color_default_button";
            this.color_default_button.Size = new System.Drawing.Size(80, 23);
            this.color_default_button.TabIndex = 1;
            this.color_default_button.Text = "正常颜色";
            this.color_default_button.Click += new System.EventHandler(this.color_button_Click);
            // 
            // color_up_button
            // 
            this.color_up_button.Location = new System.Drawing.Point(104, 224);
            this.color_up_button.Name = "color_up_button";
            this.color_up_button.Size = new System.Drawing.Size(80, 23);
            this.color_up_button.TabIndex = 2;
            this.color_up_button.Text = "上限颜色";
            this.color_up_button.Click += new System.EventHandler(this.color_button_Click);
            // 
            // color_down_button
            // 
            this.color_down_button.Location = new System.Drawing.Point(196, 224);
            this.color_down_button.Name = "color_down_button";
            this.color_down_button.Size = new System.Drawing.Size(80, 23);
            this.color_down_button.TabIndex = 3;
            this.color_down_button.Text = "下限颜色";
            this.color_down_button.Click += new System.EventHandler(this.color_button_Click);
            // 
            // ok_button
            // 
            this.ok_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok_button.Location = new System.Drawing.Point(373, 224);
            this.ok_button.Name = "ok_button";
            this.ok_button.Size = new System.Drawing.Size(75, 23);
            this.ok_button.TabIndex = 4;
            this.ok_button.Text = "确定";
            this.ok_button.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 259);
            this.ControlBox = false;
            this.Controls.Add(this.zixuangu_grid);
            this.Controls.Add(this.color_default_button);
            this.Controls.Add(this.color_up_button);
            this.Controls.Add(this.color_down_button);
            this.Controls.Add(this.ok_button);
            this.Name = "Form2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选项";
            this.VisibleChanged += new System.EventHandler(this.Form2_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.zixuangu_grid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
