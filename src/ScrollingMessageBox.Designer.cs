namespace TextureBuilder
{
 partial class ScrollingMessageBox
 {
  /// <summary>
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components = null;

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
  protected override void Dispose(bool disposing)
  {
   if (disposing && (components != null))
   {
    components.Dispose();
   }
   base.Dispose(disposing);
  }

  #region Windows Form Designer generated code

  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
   this.closeButton = new System.Windows.Forms.Button();
   this.detailsButton = new System.Windows.Forms.Button();
   this.messageLB = new System.Windows.Forms.ListBox();
   this.SuspendLayout();
   // 
   // closeButton
   // 
   this.closeButton.Location = new System.Drawing.Point(22, 255);
   this.closeButton.Name = "closeButton";
   this.closeButton.Size = new System.Drawing.Size(75, 23);
   this.closeButton.TabIndex = 1;
   this.closeButton.Tag = "t";
   this.closeButton.Text = "Close";
   this.closeButton.UseVisualStyleBackColor = true;
   this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
   // 
   // detailsButton
   // 
   this.detailsButton.Location = new System.Drawing.Point(133, 256);
   this.detailsButton.Name = "detailsButton";
   this.detailsButton.Size = new System.Drawing.Size(75, 23);
   this.detailsButton.TabIndex = 2;
   this.detailsButton.Tag = "t";
   this.detailsButton.Text = "Details";
   this.detailsButton.UseVisualStyleBackColor = true;
   this.detailsButton.Click += new System.EventHandler(this.detailsButton_Click);
   // 
   // messageLB
   // 
   this.messageLB.FormattingEnabled = true;
   this.messageLB.Location = new System.Drawing.Point(22, 13);
   this.messageLB.Name = "messageLB";
   this.messageLB.Size = new System.Drawing.Size(186, 225);
   this.messageLB.TabIndex = 3;
   this.messageLB.SelectedIndexChanged += new System.EventHandler(this.messageLB_SelectedIndexChanged);
   // 
   // ScrollingMessageBox
   // 
   this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
   this.ClientSize = new System.Drawing.Size(230, 287);
   this.Controls.Add(this.messageLB);
   this.Controls.Add(this.detailsButton);
   this.Controls.Add(this.closeButton);
   this.Name = "ScrollingMessageBox";
   this.Text = "ScrollingMessageBox";
   this.ResumeLayout(false);

  }

  #endregion

  private System.Windows.Forms.Button closeButton;
  private System.Windows.Forms.Button detailsButton;
  private System.Windows.Forms.ListBox messageLB;
 }
}
