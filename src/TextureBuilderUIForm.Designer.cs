namespace TextureBuilder
{
    partial class TextureBuilderUIForm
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
            this.CloseButton = new System.Windows.Forms.Button();
            this.CommandListBox = new System.Windows.Forms.ListBox();
            this.CommandTB = new System.Windows.Forms.TextBox();
            this.AddButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.MoveUpButton = new System.Windows.Forms.Button();
            this.MoveDownButton = new System.Windows.Forms.Button();
            this.UpdateButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.RunButton = new System.Windows.Forms.Button();
            this.LoadButton = new System.Windows.Forms.Button();
            this.ImportCB = new System.Windows.Forms.CheckBox();
            this.InsertButton = new System.Windows.Forms.Button();
            this.ModelNameTB = new System.Windows.Forms.TextBox();
            this.ModelLabel = new System.Windows.Forms.Label();
            this.messageTB = new System.Windows.Forms.RichTextBox();
            this.EditButton = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.aboutButton = new System.Windows.Forms.Button();
            this.verboseCB = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.showTilesButton = new System.Windows.Forms.Button();
            this.clearButton = new System.Windows.Forms.Button();
            this.includeExtraCB = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.triRatioCombo = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(48, 522);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.Tag = "t";
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // CommandListBox
            // 
            this.CommandListBox.FormattingEnabled = true;
            this.CommandListBox.Location = new System.Drawing.Point(46, 131);
            this.CommandListBox.MinimumSize = new System.Drawing.Size(200, 200);
            this.CommandListBox.Name = "CommandListBox";
            this.CommandListBox.Size = new System.Drawing.Size(430, 199);
            this.CommandListBox.TabIndex = 1;
            this.CommandListBox.SelectedIndexChanged += new System.EventHandler(this.CommandListBox_SelectedIndexChanged);
            // 
            // CommandTB
            // 
            this.CommandTB.Location = new System.Drawing.Point(47, 105);
            this.CommandTB.Name = "CommandTB";
            this.CommandTB.Size = new System.Drawing.Size(351, 20);
            this.CommandTB.TabIndex = 2;
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(494, 131);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(75, 23);
            this.AddButton.TabIndex = 4;
            this.AddButton.Tag = "t";
            this.AddButton.Text = "Add";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(492, 220);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(75, 23);
            this.DeleteButton.TabIndex = 5;
            this.DeleteButton.Tag = "t";
            this.DeleteButton.Text = "Delete";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // MoveUpButton
            // 
            this.MoveUpButton.Location = new System.Drawing.Point(494, 249);
            this.MoveUpButton.Name = "MoveUpButton";
            this.MoveUpButton.Size = new System.Drawing.Size(75, 23);
            this.MoveUpButton.TabIndex = 6;
            this.MoveUpButton.Tag = "t";
            this.MoveUpButton.Text = "Move Up";
            this.MoveUpButton.UseVisualStyleBackColor = true;
            this.MoveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
            // 
            // MoveDownButton
            // 
            this.MoveDownButton.Location = new System.Drawing.Point(494, 278);
            this.MoveDownButton.Name = "MoveDownButton";
            this.MoveDownButton.Size = new System.Drawing.Size(75, 23);
            this.MoveDownButton.TabIndex = 7;
            this.MoveDownButton.Tag = "t";
            this.MoveDownButton.Text = "Move Down";
            this.MoveDownButton.UseVisualStyleBackColor = true;
            this.MoveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
            // 
            // UpdateButton
            // 
            this.UpdateButton.Location = new System.Drawing.Point(494, 191);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new System.Drawing.Size(75, 23);
            this.UpdateButton.TabIndex = 8;
            this.UpdateButton.Tag = "t";
            this.UpdateButton.Text = "Update";
            this.UpdateButton.UseVisualStyleBackColor = true;
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(494, 67);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 9;
            this.SaveButton.Tag = "t";
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // RunButton
            // 
            this.RunButton.BackColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.RunButton.Location = new System.Drawing.Point(492, 357);
            this.RunButton.Name = "RunButton";
            this.RunButton.Size = new System.Drawing.Size(75, 33);
            this.RunButton.TabIndex = 10;
            this.RunButton.Tag = "t";
            this.RunButton.Text = "Run";
            this.RunButton.UseVisualStyleBackColor = false;
            this.RunButton.Click += new System.EventHandler(this.RunButton_Click);
            // 
            // LoadButton
            // 
            this.LoadButton.Location = new System.Drawing.Point(47, 67);
            this.LoadButton.Name = "LoadButton";
            this.LoadButton.Size = new System.Drawing.Size(74, 23);
            this.LoadButton.TabIndex = 11;
            this.LoadButton.Tag = "t";
            this.LoadButton.Text = "Load";
            this.LoadButton.UseVisualStyleBackColor = true;
            this.LoadButton.Click += new System.EventHandler(this.LoadButton_Click);
            // 
            // ImportCB
            // 
            this.ImportCB.AutoSize = true;
            this.ImportCB.Location = new System.Drawing.Point(492, 488);
            this.ImportCB.Name = "ImportCB";
            this.ImportCB.Size = new System.Drawing.Size(112, 17);
            this.ImportCB.TabIndex = 12;
            this.ImportCB.Tag = "t";
            this.ImportCB.Text = "Import to CamBam";
            this.ImportCB.UseVisualStyleBackColor = true;
            this.ImportCB.CheckedChanged += new System.EventHandler(this.ImportCB_CheckedChanged);
            // 
            // InsertButton
            // 
            this.InsertButton.Location = new System.Drawing.Point(494, 160);
            this.InsertButton.Name = "InsertButton";
            this.InsertButton.Size = new System.Drawing.Size(75, 23);
            this.InsertButton.TabIndex = 13;
            this.InsertButton.Tag = "t";
            this.InsertButton.Text = "Insert";
            this.InsertButton.UseVisualStyleBackColor = true;
            this.InsertButton.Click += new System.EventHandler(this.InsertButton_Click);
            // 
            // ModelNameTB
            // 
            this.ModelNameTB.Location = new System.Drawing.Point(130, 70);
            this.ModelNameTB.Name = "ModelNameTB";
            this.ModelNameTB.Size = new System.Drawing.Size(346, 20);
            this.ModelNameTB.TabIndex = 14;
            // 
            // ModelLabel
            // 
            this.ModelLabel.AutoSize = true;
            this.ModelLabel.Location = new System.Drawing.Point(127, 54);
            this.ModelLabel.Name = "ModelLabel";
            this.ModelLabel.Size = new System.Drawing.Size(67, 13);
            this.ModelLabel.TabIndex = 15;
            this.ModelLabel.Tag = "t";
            this.ModelLabel.Text = "Model Name";
            // 
            // messageTB
            // 
            this.messageTB.Location = new System.Drawing.Point(47, 357);
            this.messageTB.MaximumSize = new System.Drawing.Size(600, 200);
            this.messageTB.Name = "messageTB";
            this.messageTB.Size = new System.Drawing.Size(429, 148);
            this.messageTB.TabIndex = 16;
            this.messageTB.Text = "";
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(404, 105);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(72, 20);
            this.EditButton.TabIndex = 17;
            this.EditButton.Tag = "t";
            this.EditButton.Text = "Edit";
            this.EditButton.UseVisualStyleBackColor = true;
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // progressBar
            // 
            this.progressBar.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.progressBar.Location = new System.Drawing.Point(47, 337);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(429, 14);
            this.progressBar.TabIndex = 18;
            // 
            // aboutButton
            // 
            this.aboutButton.Location = new System.Drawing.Point(143, 522);
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.Size = new System.Drawing.Size(75, 23);
            this.aboutButton.TabIndex = 19;
            this.aboutButton.Tag = "t";
            this.aboutButton.Text = "About";
            this.aboutButton.UseVisualStyleBackColor = true;
            this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
            // 
            // verboseCB
            // 
            this.verboseCB.AutoSize = true;
            this.verboseCB.Location = new System.Drawing.Point(492, 406);
            this.verboseCB.Name = "verboseCB";
            this.verboseCB.Size = new System.Drawing.Size(95, 17);
            this.verboseCB.TabIndex = 20;
            this.verboseCB.Tag = "t";
            this.verboseCB.Text = "Verbose Mode";
            this.verboseCB.UseVisualStyleBackColor = true;
            this.verboseCB.CheckedChanged += new System.EventHandler(this.verboseCB_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(47, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(193, 29);
            this.label1.TabIndex = 21;
            this.label1.Text = "Texture Builder";
            // 
            // showTilesButton
            // 
            this.showTilesButton.Location = new System.Drawing.Point(257, 522);
            this.showTilesButton.Name = "showTilesButton";
            this.showTilesButton.Size = new System.Drawing.Size(75, 23);
            this.showTilesButton.TabIndex = 22;
            this.showTilesButton.Tag = "t";
            this.showTilesButton.Text = "Show Tiles";
            this.showTilesButton.UseVisualStyleBackColor = true;
            this.showTilesButton.Click += new System.EventHandler(this.showTilesButton_Click);
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point(495, 307);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(73, 22);
            this.clearButton.TabIndex = 23;
            this.clearButton.Tag = "t";
            this.clearButton.Text = "Clear All";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // includeExtraCB
            // 
            this.includeExtraCB.AutoSize = true;
            this.includeExtraCB.Location = new System.Drawing.Point(492, 457);
            this.includeExtraCB.Name = "includeExtraCB";
            this.includeExtraCB.Size = new System.Drawing.Size(118, 17);
            this.includeExtraCB.TabIndex = 24;
            this.includeExtraCB.Tag = "t";
            this.includeExtraCB.Text = "Include extra points";
            this.includeExtraCB.UseVisualStyleBackColor = true;
            this.includeExtraCB.CheckedChanged += new System.EventHandler(this.includeExtraCB_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(543, 436);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "Max Side Ratio";
            // 
            // triRatioCombo
            // 
            this.triRatioCombo.FormattingEnabled = true;
            this.triRatioCombo.Items.AddRange(new object[] {
            "2",
            "4",
            "8",
            "16",
            "32",
            "64",
            "128"});
            this.triRatioCombo.Location = new System.Drawing.Point(492, 428);
            this.triRatioCombo.Name = "triRatioCombo";
            this.triRatioCombo.Size = new System.Drawing.Size(45, 21);
            this.triRatioCombo.TabIndex = 27;
            this.triRatioCombo.SelectedIndexChanged += new System.EventHandler(this.triRatioCombo_SelectedIndexChanged);
            // 
            // TextureBuilderUIForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 557);
            this.Controls.Add(this.triRatioCombo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.includeExtraCB);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.showTilesButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.verboseCB);
            this.Controls.Add(this.aboutButton);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.EditButton);
            this.Controls.Add(this.messageTB);
            this.Controls.Add(this.ModelLabel);
            this.Controls.Add(this.ModelNameTB);
            this.Controls.Add(this.InsertButton);
            this.Controls.Add(this.ImportCB);
            this.Controls.Add(this.LoadButton);
            this.Controls.Add(this.RunButton);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.UpdateButton);
            this.Controls.Add(this.MoveDownButton);
            this.Controls.Add(this.MoveUpButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.CommandTB);
            this.Controls.Add(this.CommandListBox);
            this.Controls.Add(this.CloseButton);
            this.Name = "TextureBuilderUIForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TextureBuilderUIForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.ListBox CommandListBox;
        private System.Windows.Forms.TextBox CommandTB;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button MoveUpButton;
        private System.Windows.Forms.Button MoveDownButton;
        private System.Windows.Forms.Button UpdateButton;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button RunButton;
        private System.Windows.Forms.Button LoadButton;
        private System.Windows.Forms.CheckBox ImportCB;
        private System.Windows.Forms.Button InsertButton;
        private System.Windows.Forms.TextBox ModelNameTB;
        private System.Windows.Forms.Label ModelLabel;
        private System.Windows.Forms.RichTextBox messageTB;
        private System.Windows.Forms.Button EditButton;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button aboutButton;
        private System.Windows.Forms.CheckBox verboseCB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button showTilesButton;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.CheckBox includeExtraCB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox triRatioCombo;
    }
}
