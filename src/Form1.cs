/*
 * Main window that offers two paths. CD/s opens Form2 straight away. Upgrade picks an .exe,
 * unpacks it with the bundled UniExtract tool into upgradeFolder, keeps only Disk1 files whose
 * names contain "data", and then opens Form2. After an upgrade is selected, btnCDs is relabelled
 * "OK", so its next click runs unpackUpgrade instead. The public static fields hold the paths and
 * flags for the session.
 */
using System;

using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Utility22 {
  public partial class Form1 : Form {
    /// <summary>
    /// This is the process's current directory, not necessarily the executable's folder; the
    /// extractor and upgrade paths are built from it.
    /// </summary>
    public static String appPath = Directory.GetCurrentDirectory();
    public static String uniExtPath = Path.Combine(appPath, "uniextract161_noinst");
    public static String upgradeFolder = Path.Combine(appPath, "upgradeFolder");
    public static String upgradePath = "";
    public static String disk1Folder = "";
    public static bool debugFlag = false;
    public static bool Xflag = false;
    public static String progID = "Utility22 v1.0";
    public static String newProgID = "";

    public Form1() {
      InitializeComponent();
      lblErr1.Text = "";
      lblInfo1.Text = "";
      this.Text = progID;
      KeyPreview = true;
      this.KeyDown += Form_KeyDown;
    }

    /// <summary>
    /// Alt+X toggles the title between progID and a short name, and Alt+D toggles debug mode.
    /// SuppressKeyPress stops either key from reaching the focused control.
    /// </summary>
    private void Form_KeyDown(object sender, KeyEventArgs e) {
      if (e.Alt && (e.KeyCode == Keys.X)) {
        if (Xflag) {
          Xflag = false;
          this.Text = progID;
        } else {
          Xflag = true;
          newProgID = "Utility22";
          this.Text = newProgID;
        }
        e.SuppressKeyPress = true;
      }
      if (e.Alt && (e.KeyCode == Keys.D)) {
        if (debugFlag) {
          debugFlag = false;
          this.Text = progID;
        } else {
          debugFlag = true;
          this.Text += " - Debug Mode";
          newProgID = this.Text;
        }
        e.SuppressKeyPress = true;
      }
    }

    private void btnCDs_Click(object sender, EventArgs e) {
      if (btnCDs.Text == "CD/s") {//start with CD/s
        Form2 subForm = new Form2();
        // Closing Form2 also closes this hidden form.
        subForm.FormClosed += (s, e1) => Close();
        this.Hide();
        subForm.Show();
      } else if (btnCDs.Text == "OK") {
        unpackUpgrade();
        // unpackUpgrade writes to lblErr1 only on failure, so empty text means Disk1 kept at least
        // one file.
        if (lblErr1.Text == "") {
          Form2 subForm = new Form2();
          subForm.FormClosed += (s, e1) => Close();
          this.Hide();
          subForm.Show();
        }
      }
    }

    private void btnUpgrade_Click(object sender, EventArgs e) {
      btnCDs.Enabled = false;
      // Form2 reads this static flag, so it must be set before Form2 is created on the OK click.
      Form2.upgrade = true;
      upgradePath = "";
      getUpgrade();
    }

    private void btnQuit_Click(object sender, EventArgs e) {
      Close();
    }

    private void getUpgrade() {
      const String upgradeExt = ".exe";

      // The folder is wiped and recreated on every selection, so files from an earlier extraction
      // cannot be counted again.
      if (Directory.Exists(upgradeFolder)) {
        Directory.Delete(upgradeFolder, true);
      }
      Directory.CreateDirectory(upgradeFolder);

      lblErr1.Text = "";
      OpenFileDialog openFileDialog1 = new OpenFileDialog();
      DialogResult openFileResult = openFileDialog1.ShowDialog();
      if (openFileResult == DialogResult.OK) {
        upgradePath = openFileDialog1.FileName;
        String ext = Path.GetExtension(upgradePath);
        // The extension is compared case-insensitively, so ".EXE" is accepted too.
        if (String.Equals(ext, upgradeExt, StringComparison.OrdinalIgnoreCase)) {
          displayMessage("Selected file : " + upgradePath + "\nIf this is the correct file, "
            + "press <OK> otherwise press <Upgrade> again.", "OK", "I1");
          btnCDs.Text = "OK";
        } else {
          displayMessage("Selected file : " + upgradePath, "NONE", "I1");
          displayMessage("Incorrect file type - should be .exe.\nPress <Upgrade> to re-select, or <QUIT> to exit.", "UP&QUIT", "E");
        }
      } else {
        displayMessage("", "NONE", "I1");
        displayMessage("File selection cancelled - press <QUIT> to exit.", "QUIT", "E");
        // After a cancel, QUIT is the only option left, because the displayMessage call above
        // re-enables only that button.
        btnUpgrade.Enabled = false;
      }
      openFileDialog1.Dispose();
    }

      private void unpackUpgrade() {
      bool invalid = false;
      int c = 0;
      string extractorExe = Path.Combine(uniExtPath, "UniExtract.exe");
      // Each path is quoted so that spaces inside it do not split it into separate arguments.
      string opArgs = "\"" + upgradePath + "\"" + " " + "\"" + upgradeFolder + "\"";
      if (debugFlag) MessageBox.Show(opArgs);
      if (File.Exists(extractorExe)) {
        Process process = new Process();
        ProcessStartInfo processInfo = new ProcessStartInfo();
        processInfo.UseShellExecute = false;
        processInfo.RedirectStandardOutput = false;
        processInfo.FileName = extractorExe;
        processInfo.WorkingDirectory = uniExtPath;
        processInfo.Arguments = opArgs;
        process.StartInfo = processInfo;
        process.Start();
        // This blocks the UI thread until extraction ends. If the extractor is missing, nothing
        // runs and the Disk1 check below fails.
        process.WaitForExit();
        process.Dispose();
      }

      //process .cab files in upgradeFolder\disk1Folder
      disk1Folder = Path.Combine(upgradeFolder, "Disk1");
        if (Directory.Exists(disk1Folder)) {
          String[] list = Directory.GetFiles(disk1Folder, "*.*", SearchOption.TopDirectoryOnly);
          if (list.Length == 0) {
            invalid = true;
          } else {
            foreach (String item in list) {
              // The match is case-sensitive: "data1.cab" is kept, while "setup.exe" and
              // "Data1.cab" are deleted.
              if (!Path.GetFileName(item).Contains("data")) {
                File.Delete(item);
              } else {
                c++;
              }
            }
            if (c == 0) {
              invalid = true;
            }
          }
        } else {
          invalid = true;
        }
        if (invalid) {
          btnCDs.Enabled = false;
          displayMessage("Invalid upgrade file selected. Press <QUIT> to exit\n" +
            "or <Upgrade> to select a different file.", "UP&QUIT", "E");
        }
      }

      /// <summary>
      /// Type "E" writes to the error label and "I1" to the info label. buttons is
      /// substring-matched, so "UP&amp;QUIT" enables Upgrade and QUIT, while "NONE" enables
      /// nothing. This method never disables a button.
      /// </summary>
      public void displayMessage(String message, String buttons, String type) {
      if (type == "E") {
        lblErr1.Text = message;
      }
      if (type == "I1") {
        lblInfo1.Text = message;
      }
      if (buttons.Contains("QUIT"))
        btnQuit.Enabled = true;
      if (buttons.Contains("UP"))
        btnUpgrade.Enabled = true;
      if (buttons.Contains("OK"))
        btnCDs.Enabled = true;
    }
  }
}
