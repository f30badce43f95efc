namespace NHG_Price
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rdoStock = new System.Windows.Forms.RadioButton();
            this.rdoNHG = new System.Windows.Forms.RadioButton();
            this.myTextBox1 = new ZXControls.MyTextBox();
            this.myCombox1 = new ZXControls.MyCombox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.myTextBox2 = new ZXControls.MyTextBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdoStock
            // 
            this.rdoStock.AutoSize = true;
            this.rdoStock.Location = new System.Drawing.Point(6, 19);
            this.rdoStock.Name = "rdoStock";
            this.rdoStock.Size = new System.Drawing.Size(73, 17);
            this.rdoStock.TabIndex = 0;
            this.rdoStock.TabStop = true;
            this.rdoStock.Text = "股票代码";
            this.rdoStock.UseVisualStyleBackColor = true;
            this.rdoStock.CheckedChanged += new System.EventHandler(this.rdoStock_CheckedChanged);
            // 
            // rdoNHG
            // 
            this.rdoNHG.AutoSize = true;
            this.rdoNHG.Location = new System.Drawing.Point(6, 42);
            this.rdoNHG.Name = "rdoNHG";
            this.rdoNHG.Size = new System.Drawing.Size(61, 17);
            this.rdoNHG.TabIndex = 0;
            this.rdoNHG.TabStop = true;
            this.rdoNHG.Text = "逆回购";
            this.rdoNHG.UseVisualStyleBackColor = true;
            this.rdoNHG.CheckedChanged += new System.EventHandler(this.rdoNHG_CheckedChanged);
            // 
            // myTextBox1
            // 
            this.myTextBox1.DataType = ZXControls.DATA_TYPE_LIST.INT;
            this.myTextBox1.EnterJump = true;
            this.myTextBox1.Location = new System.Drawing.Point(85, 16);
            this.myTextBox1.MaxLength = 6;
            this.myTextBox1.Name = "myTextBox1";
            this.myTextBox1.Size = new System.Drawing.Size(116, 20);
            this.myTextBox1.TabIndex = 1;
            this.myTextBox1.UseFocusColor = true;
            // 
            // myCombox1
            // 
            this.myCombox1.FormattingEnabled = true;
            this.myCombox1.Items.AddRange(new object[] {
            "204001",
            "204002",
            "204003",
            "204004",
            "204007",
            "204014",
            "204028",
            "204091",
            "131910",
            "131911",
            "131900",
            "131901"});
            this.myCombox1.Location = new System.Drawing.Point(85, 41);
            this.myCombox1.Name = "myCombox1";
            this.myCombox1.Size = new System.Drawing.Size(116, 21);
            this.myCombox1.TabIndex = 2;
            this.myCombox1.UseFocusColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.rdoStock);
            this.groupBox1.Controls.Add(this.myCombox1);
            this.groupBox1.Controls.Add(this.rdoNHG);
            this.groupBox1.Controls.Add(this.myTextBox1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(223, 67);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // myTextBox2
            // 
            this.myTextBox2.DataType = ZXControls.DATA_TYPE_LIST.STRING;
            this.myTextBox2.EnterJump = true;
            this.myTextBox2.Location = new System.Drawing.Point(4, 73);
            this.myTextBox2.Multiline = true;
            this.myTextBox2.Name = "myTextBox2";
            this.myTextBox2.ReadOnly = true;
            this.myTextBox2.Size = new System.Drawing.Size(217, 231);
            this.myTextBox2.TabIndex = 4;
            this.myTextBox2.UseFocusColor = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(73, 307);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(67, 13);
            this.linkLabel1.TabIndex = 5;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "$示例小店$";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::NHG_Price.Properties.Resources.stone;
            this.ClientSize = new System.Drawing.Size(223, 321);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.myTextBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AAA";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rdoStock;
        private System.Windows.Forms.RadioButton rdoNHG;
        private ZXControls.MyTextBox myTextBox1;
        private ZXControls.MyCombox myCombox1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Timer timer1;
        private ZXControls.MyTextBox myTextBox2;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
