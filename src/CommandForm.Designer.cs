namespace TextureBuilder
{
    partial class CommandForm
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

        private void InitializeComponent()
        {
            this.CommandCombo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.fileTB = new System.Windows.Forms.TextBox();
            this.nameTB = new System.Windows.Forms.TextBox();
            this.XnumberTB = new System.Windows.Forms.TextBox();
            this.YnumberTB = new System.Windows.Forms.TextBox();
            this.AnumberTB = new System.Windows.Forms.TextBox();
            this.XvalueLabel = new System.Windows.Forms.Label();
            this.YvalueLabel = new System.Windows.Forms.Label();
            this.ZvalueLabel = new System.Windows.Forms.Label();
            this.AvalueLabel = new System.Windows.Forms.Label();
            this.XvalueTB = new System.Windows.Forms.TextBox();
            this.YvalueTB = new System.Windows.Forms.TextBox();
            this.ZvalueTB = new System.Windows.Forms.TextBox();
            this.AvalueTB = new System.Windows.Forms.TextBox();
            this.AcceptBtn = new System.Windows.Forms.Button();
            this.listTilesButton = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.commentTB = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // CommandCombo
            // 
            this.CommandCombo.FormattingEnabled = true;
            this.CommandCombo.Location = new System.Drawing.Point(130, 24);
            this.CommandCombo.Name = "CommandCombo";
            this.CommandCombo.Size = new System.Drawing.Size(277, 21);
            this.CommandCombo.TabIndex = 0;
            this.CommandCombo.Tag = "t";
            this.CommandCombo.SelectedIndexChanged += new System.EventHandler(this.CommandCombo_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 1;
            this.label1.Tag = "t";
            this.label1.Text = "Command:";
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(32, 296);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(89, 26);
            this.CloseButton.TabIndex = 2;
            this.CloseButton.Tag = "t";
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 3;
            this.label2.Tag = "t";
            this.label2.Text = "File";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 4;
            this.label3.Tag = "t";
            this.label3.Text = "Name";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 129);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 5;
            this.label4.Tag = "t";
            this.label4.Text = "X-number";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(29, 159);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 13);
            this.label5.TabIndex = 6;
            this.label5.Tag = "t";
            this.label5.Text = "Y-number";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(29, 207);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 13);
            this.label6.TabIndex = 7;
            this.label6.Tag = "t";
            this.label6.Text = "A-number";
            // 
            // fileTB
            // 
            this.fileTB.Location = new System.Drawing.Point(130, 60);
            this.fileTB.Name = "fileTB";
            this.fileTB.Size = new System.Drawing.Size(277, 20);
            this.fileTB.TabIndex = 8;
            // 
            // nameTB
            // 
            this.nameTB.Location = new System.Drawing.Point(129, 86);
            this.nameTB.Name = "nameTB";
            this.nameTB.Size = new System.Drawing.Size(278, 20);
            this.nameTB.TabIndex = 9;
            // 
            // XnumberTB
            // 
            this.XnumberTB.Location = new System.Drawing.Point(130, 129);
            this.XnumberTB.Name = "XnumberTB";
            this.XnumberTB.Size = new System.Drawing.Size(48, 20);
            this.XnumberTB.TabIndex = 10;
            // 
            // YnumberTB
            // 
            this.YnumberTB.Location = new System.Drawing.Point(130, 156);
            this.YnumberTB.Name = "YnumberTB";
            this.YnumberTB.Size = new System.Drawing.Size(48, 20);
            this.YnumberTB.TabIndex = 11;
            // 
            // AnumberTB
            // 
            this.AnumberTB.Location = new System.Drawing.Point(130, 204);
            this.AnumberTB.Name = "AnumberTB";
            this.AnumberTB.Size = new System.Drawing.Size(48, 20);
            this.AnumberTB.TabIndex = 12;
            // 
            // XvalueLabel
            // 
            this.XvalueLabel.AutoSize = true;
            this.XvalueLabel.Location = new System.Drawing.Point(201, 129);
            this.XvalueLabel.Name = "XvalueLabel";
            this.XvalueLabel.Size = new System.Drawing.Size(43, 13);
            this.XvalueLabel.TabIndex = 13;
            this.XvalueLabel.Tag = "t";
            this.XvalueLabel.Text = "X-value";
            // 
            // YvalueLabel
            // 
            this.YvalueLabel.AutoSize = true;
            this.YvalueLabel.Location = new System.Drawing.Point(201, 159);
            this.YvalueLabel.Name = "YvalueLabel";
            this.YvalueLabel.Size = new System.Drawing.Size(43, 13);
            this.YvalueLabel.TabIndex = 14;
            this.YvalueLabel.Tag = "t";
            this.YvalueLabel.Text = "Y-value";
            // 
            // ZvalueLabel
            // 
            this.ZvalueLabel.AutoSize = true;
            this.ZvalueLabel.Location = new System.Drawing.Point(201, 185);
            this.ZvalueLabel.Name = "ZvalueLabel";
            this.ZvalueLabel.Size = new System.Drawing.Size(43, 13);
            this.ZvalueLabel.TabIndex = 15;
            this.ZvalueLabel.Tag = "t";
            this.ZvalueLabel.Text = "Z-value";
            // 
            // AvalueLabel
            // 
            this.AvalueLabel.AutoSize = true;
            this.AvalueLabel.Location = new System.Drawing.Point(201, 211);
            this.AvalueLabel.Name = "AvalueLabel";
            this.AvalueLabel.Size = new System.Drawing.Size(43, 13);
            this.AvalueLabel.TabIndex = 16;
            this.AvalueLabel.Tag = "t";
            this.AvalueLabel.Text = "A-value";
            // 
            // XvalueTB
            // 
            this.XvalueTB.Location = new System.Drawing.Point(307, 126);
            this.XvalueTB.Name = "XvalueTB";
            this.XvalueTB.Size = new System.Drawing.Size(100, 20);
            this.XvalueTB.TabIndex = 17;
            // 
            // YvalueTB
            // 
            this.YvalueTB.Location = new System.Drawing.Point(307, 152);
            this.YvalueTB.Name = "YvalueTB";
            this.YvalueTB.Size = new System.Drawing.Size(100, 20);
            this.YvalueTB.TabIndex = 18;
            // 
            // ZvalueTB
            // 
            this.ZvalueTB.Location = new System.Drawing.Point(307, 178);
            this.ZvalueTB.Name = "ZvalueTB";
            this.ZvalueTB.Size = new System.Drawing.Size(100, 20);
            this.ZvalueTB.TabIndex = 19;
            // 
            // AvalueTB
            // 
            this.AvalueTB.Location = new System.Drawing.Point(307, 204);
            this.AvalueTB.Name = "AvalueTB";
            this.AvalueTB.Size = new System.Drawing.Size(100, 20);
            this.AvalueTB.TabIndex = 20;
            // 
            // AcceptBtn
            // 
            this.AcceptBtn.Location = new System.Drawing.Point(329, 296);
            this.AcceptBtn.Name = "AcceptBtn";
            this.AcceptBtn.Size = new System.Drawing.Size(78, 26);
            this.AcceptBtn.TabIndex = 21;
            this.AcceptBtn.Tag = "t";
            this.AcceptBtn.Text = "Accept";
            this.AcceptBtn.UseVisualStyleBackColor = true;
            this.AcceptBtn.Click += new System.EventHandler(this.AcceptButton_Click);
            // 
            // listTilesButton
            // 
            this.listTilesButton.Location = new System.Drawing.Point(176, 294);
            this.listTilesButton.Name = "listTilesButton";
            this.listTilesButton.Size = new System.Drawing.Size(77, 28);
            this.listTilesButton.TabIndex = 23;
            this.listTilesButton.Tag = "t";
            this.listTilesButton.Text = "List Tiles";
            this.listTilesButton.UseVisualStyleBackColor = true;
            this.listTilesButton.Click += new System.EventHandler(this.listTilesButton_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(32, 249);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(51, 13);
            this.label11.TabIndex = 24;
            this.label11.Tag = "t";
            this.label11.Text = "Comment";
            // 
            // commentTB
            // 
            this.commentTB.Location = new System.Drawing.Point(130, 249);
            this.commentTB.Name = "commentTB";
            this.commentTB.Size = new System.Drawing.Size(277, 20);
            this.commentTB.TabIndex = 25;
            // 
            // CommandForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 337);
            this.Controls.Add(this.commentTB);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.listTilesButton);
            this.Controls.Add(this.AcceptBtn);
            this.Controls.Add(this.AvalueTB);
            this.Controls.Add(this.ZvalueTB);
            this.Controls.Add(this.YvalueTB);
            this.Controls.Add(this.XvalueTB);
            this.Controls.Add(this.AvalueLabel);
            this.Controls.Add(this.ZvalueLabel);
            this.Controls.Add(this.YvalueLabel);
            this.Controls.Add(this.XvalueLabel);
            this.Controls.Add(this.AnumberTB);
            this.Controls.Add(this.YnumberTB);
            this.Controls.Add(this.XnumberTB);
            this.Controls.Add(this.nameTB);
            this.Controls.Add(this.fileTB);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CommandCombo);
            this.Name = "CommandForm";
            this.Text = "CommandForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox CommandCombo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox fileTB;
        private System.Windows.Forms.TextBox nameTB;
        private System.Windows.Forms.TextBox XnumberTB;
        private System.Windows.Forms.TextBox YnumberTB;
        private System.Windows.Forms.TextBox AnumberTB;
        private System.Windows.Forms.Label XvalueLabel;
        private System.Windows.Forms.Label YvalueLabel;
        private System.Windows.Forms.Label ZvalueLabel;
        private System.Windows.Forms.Label AvalueLabel;
        private System.Windows.Forms.TextBox XvalueTB;
        private System.Windows.Forms.TextBox YvalueTB;
        private System.Windows.Forms.TextBox ZvalueTB;
        private System.Windows.Forms.TextBox AvalueTB;
        private System.Windows.Forms.Button AcceptBtn;
        private System.Windows.Forms.Button listTilesButton;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox commentTB;
    }
}
