using System;

using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

namespace Utility22 {
  public partial class Form1 : Form {
    /// <summary>
    /// Only disposed when non-null; nothing in InitializeComponent assigns it, so Dispose skips
    /// straight to the base call unless a component container is added later.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Sets lblErr1 to "**", but the constructor clears it afterwards because btnCDs_Click treats
    /// an empty lblErr1 as success.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
      this.lblHead1 = new System.Windows.Forms.Label();
      this.lblHead2 = new System.Windows.Forms.Label();
      this.lblDetail1 = new System.Windows.Forms.Label();
      this.lblInfo1 = new System.Windows.Forms.Label();
      this.lblErr1 = new System.Windows.Forms.Label();
      this.btnCDs = new System.Windows.Forms.Button();
      this.btnUpgrade = new System.Windows.Forms.Button();
      this.btnQuit = new System.Windows.Forms.Button();
      this.SuspendLayout();

      this.lblHead1.AutoSize = true;
      this.lblHead1.Font = new System.Drawing.Font("Georgia", 20.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblHead1.Location = new System.Drawing.Point(167, 9);
      this.lblHead1.Name = "lblHead1";
      this.lblHead1.Size = new System.Drawing.Size(141, 31);
      this.lblHead1.TabIndex = 0;
      this.lblHead1.Text = "Utility22";
      this.lblHead1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblHead2
      // 
      this.lblHead2.AutoSize = true;
      this.lblHead2.Font = new System.Drawing.Font("Georgia", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblHead2.Location = new System.Drawing.Point(52, 51);
      this.lblHead2.Name = "lblHead2";
      this.lblHead2.Size = new System.Drawing.Size(412, 16);
      this.lblHead2.TabIndex = 1;
      this.lblHead2.Text = "A utility to extract files from InstallShield .cab archives";
      // 
      // lblDetail1
      // 
      this.lblDetail1.AutoSize = true;
      this.lblDetail1.Font = new System.Drawing.Font("Georgia", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDetail1.Location = new System.Drawing.Point(7, 87);
      this.lblDetail1.Name = "lblDetail1";
      this.lblDetail1.Size = new System.Drawing.Size(479, 64);
      this.lblDetail1.TabIndex = 2;
      this.lblDetail1.Text = resources.GetString("lblDetail1.Text");
      this.lblDetail1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblInfo1
      // 
      this.lblInfo1.AutoSize = true;
      this.lblInfo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblInfo1.ForeColor = System.Drawing.Color.Blue;
      this.lblInfo1.Location = new System.Drawing.Point(13, 189);
      this.lblInfo1.MaximumSize = new System.Drawing.Size(500, 0);
      this.lblInfo1.MinimumSize = new System.Drawing.Size(500, 0);
      this.lblInfo1.Name = "lblInfo1";
      this.lblInfo1.Size = new System.Drawing.Size(500, 32);
      this.lblInfo1.TabIndex = 3;
      this.lblInfo1.Text = "Press the <CD/s> button to unpack from CD/s, or the <Upgrade>\r\nbutton to unpack " +
    "an upgrade.";
      this.lblInfo1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblErr1
      // 
      this.lblErr1.AutoSize = true;
      this.lblErr1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblErr1.ForeColor = System.Drawing.Color.Red;
      this.lblErr1.Location = new System.Drawing.Point(13, 324);
      this.lblErr1.MaximumSize = new System.Drawing.Size(500, 0);
      this.lblErr1.MinimumSize = new System.Drawing.Size(500, 0);
      this.lblErr1.Name = "lblErr1";
      this.lblErr1.Size = new System.Drawing.Size(500, 17);
      this.lblErr1.TabIndex = 4;
      this.lblErr1.Text = "**";
      this.lblErr1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // btnCDs
      // 
      this.btnCDs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnCDs.Location = new System.Drawing.Point(55, 284);
      this.btnCDs.Name = "btnCDs";
      this.btnCDs.Size = new System.Drawing.Size(72, 36);
      this.btnCDs.TabIndex = 5;
      this.btnCDs.Text = "CD/s";
      this.btnCDs.UseVisualStyleBackColor = true;
      this.btnCDs.Click += new System.EventHandler(this.btnCDs_Click);
      // 
      // btnUpgrade
      // 
      this.btnUpgrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnUpgrade.Location = new System.Drawing.Point(220, 284);
      this.btnUpgrade.Name = "btnUpgrade";
      this.btnUpgrade.Size = new System.Drawing.Size(72, 36);
      this.btnUpgrade.TabIndex = 6;
      this.btnUpgrade.Text = "Upgrade";
      this.btnUpgrade.UseVisualStyleBackColor = true;
      this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
      // 
      // btnQuit
      // 
      this.btnQuit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnQuit.Location = new System.Drawing.Point(381, 284);
      this.btnQuit.Name = "btnQuit";
      this.btnQuit.Size = new System.Drawing.Size(72, 36);
      this.btnQuit.TabIndex = 7;
      this.btnQuit.Text = "QUIT";
      this.btnQuit.UseVisualStyleBackColor = true;
      this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
      // 
      // Form1
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(530, 366);
      this.Controls.Add(this.btnQuit);
      this.Controls.Add(this.btnUpgrade);
      this.Controls.Add(this.btnCDs);
      this.Controls.Add(this.lblErr1);
      this.Controls.Add(this.lblInfo1);
      this.Controls.Add(this.lblDetail1);
      this.Controls.Add(this.lblHead2);
      this.Controls.Add(this.lblHead1);
      this.Name = "Form1";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Form1";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private System.Windows.Forms.Label lblHead1;
    private System.Windows.Forms.Label lblHead2;
    private System.Windows.Forms.Label lblDetail1;
    private System.Windows.Forms.Label lblInfo1;
    private System.Windows.Forms.Label lblErr1;
    private System.Windows.Forms.Button btnCDs;
    private System.Windows.Forms.Button btnUpgrade;
    private System.Windows.Forms.Button btnQuit;
  }
}
