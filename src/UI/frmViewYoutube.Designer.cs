namespace ELNEBEX.UI
{
    partial class frmViewYoutube
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblVideoTitle;
        private System.Windows.Forms.WebBrowser webBrowserVideo;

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
            this.lblVideoTitle = new System.Windows.Forms.Label();
            this.webBrowserVideo = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // lblVideoTitle
            // 
            this.lblVideoTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblVideoTitle.Font = new System.Drawing.Font(Helper.font_name, 12F, System.Drawing.FontStyle.Bold);
            this.lblVideoTitle.ForeColor = appColors.lightLightGrayText;
            this.lblVideoTitle.Name = "lblVideoTitle";
            this.lblVideoTitle.Size = new System.Drawing.Size(800, 30);
            this.lblVideoTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // webBrowserVideo
            // 
            this.webBrowserVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserVideo.Name = "webBrowserVideo";
            this.webBrowserVideo.ScriptErrorsSuppressed = true;
            // 
            // frmViewYoutube
            // 
            this.BackColor = appColors.lightNavy2;
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.Controls.Add(this.webBrowserVideo);
            this.Controls.Add(this.lblVideoTitle);
            this.Name = "frmViewYoutube";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
