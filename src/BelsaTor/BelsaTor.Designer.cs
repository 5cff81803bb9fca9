namespace BelsaTor
{
    partial class SelfUpdateForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.labelText = new System.Windows.Forms.Label();
            this.pbPlacebo = new Hirez.Launcher.Controls.ImageProgressBar();
            this.progressBar1 = new Hirez.Launcher.Controls.ImageProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.labelText.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelText.ForeColor = System.Drawing.Color.White;
            this.labelText.Location = new System.Drawing.Point(21, 14);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(301, 66);
            this.labelText.TabIndex = 7;
            this.labelText.Text = "Contoso Software is Updating";
            this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pbPlacebo.BitmapOff = global::BelsaTor.Properties.Resources.progressBarBackground;
            this.pbPlacebo.BitmapOn = global::BelsaTor.Properties.Resources.progessBar;
            this.pbPlacebo.Location = new System.Drawing.Point(11, 95);
            this.pbPlacebo.Name = "pbPlacebo";
            this.pbPlacebo.Size = new System.Drawing.Size(326, 23);
            this.pbPlacebo.TabIndex = 10;
            this.pbPlacebo.Value = 0D;
            this.progressBar1.BitmapOff = global::BelsaTor.Properties.Resources.progressBarBackground;
            this.progressBar1.BitmapOn = global::BelsaTor.Properties.Resources.progessBar;
            this.progressBar1.Location = new System.Drawing.Point(11, 124);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(326, 23);
            this.progressBar1.TabIndex = 11;
            this.progressBar1.Value = 0D;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.labelText);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.pbPlacebo);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(350, 160);
            this.panel1.TabIndex = 12;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(350, 160);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SelfUpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contoso Update";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelText;
        private Hirez.Launcher.Controls.ImageProgressBar pbPlacebo;
        private Hirez.Launcher.Controls.ImageProgressBar progressBar1;
        private System.Windows.Forms.Panel panel1;
    }
}
