namespace ELNEBEX.UI
{
partial class frmProcessCounter
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Timer timerProcessCounter;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.Label label1;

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
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProcessCounter));
        timerProcessCounter = new System.Windows.Forms.Timer(components);
        textBox1 = new System.Windows.Forms.TextBox();
        label1 = new System.Windows.Forms.Label();
        SuspendLayout();
        // 
        // timerProcessCounter
        // 
        timerProcessCounter.Interval = 10;
        timerProcessCounter.Tick += timerProcessCounter_Tick;
        // 
        // textBox1
        // 
        textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
        textBox1.Font = new System.Drawing.Font(Helper.font_name, 12F);
        textBox1.ForeColor = System.Drawing.Color.DarkRed;
        textBox1.Location = new System.Drawing.Point(12, 26);
        textBox1.Name = "textBox1";
        textBox1.Size = new System.Drawing.Size(391, 22);
        textBox1.TabIndex = 0;
        textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Font = new System.Drawing.Font(Helper.font_name, 12F, System.Drawing.FontStyle.Bold);
        label1.Location = new System.Drawing.Point(112, 3);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(94, 21);
        label1.TabIndex = 1;
        label1.Text = "Factoring...";
        // 
        // frmProcessCounter
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.Color.Yellow;
        ClientSize = new System.Drawing.Size(415, 67);
        Controls.Add(label1);
        Controls.Add(textBox1);
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        MaximumSize = new System.Drawing.Size(431, 106);
        MinimumSize = new System.Drawing.Size(431, 106);
        Name = "frmProcessCounter";
        SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        TopMost = true;
        Load += frmProcessCounter_Load;
        ResumeLayout(false);
        PerformLayout();
    }
}
}
