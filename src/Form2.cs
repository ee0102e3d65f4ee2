/*
 * Runs a wizard that copies the data files from a set of CDs into a local folder and then unpacks
 * them with an external i6comp.exe into a folder the user picks. The constructor either opens the
 * CD tray through bw2 or, when upgrade is set, goes straight to folder selection through process1.
 * Pressing <Copy Files> starts bw1, which copies CD by CD and waits on the readCD2 flag that <Next
 * CD> sets. When copying finishes, process1 turns btnCont into <Get Folder>, whose click runs
 * process2 and then unpackFiles. Progress and errors flow through displayMessage, and process2
 * treats a non-empty lblErr1 as the signal to stop.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.ComponentModel;
using System.Text;
using System.Media;

namespace Utility22
{
    public class Form2 : Form
    {
        //==============================================================================================
        // DECLARATIONS 
        //==============================================================================================
        public static string appPath = Directory.GetCurrentDirectory();
        /// <summary>
        /// Holds the copied CD files. The Copy Files path deletes and recreates it, and the Get
        /// Folder path replaces it with Form1.disk1Folder when upgrade is set.
        /// </summary>
        public static string dataFolder = Path.Combine(appPath, "dataFolder");
        /// <summary>
        /// Set by process2 to the folder the user picked. unpackFiles clears loose files from this
        /// folder after extraction.
        /// </summary>
        public static string unpackFolder = "";
        public static string i6compPath = "";
        /// <summary>
        /// Root name of the first CDRom drive found by start, such as the value DriveInfo.ToString
        /// gives; it stays empty when no CDRom drive exists.
        /// </summary>
        public static string cdDrive = "";
        /// <summary>
        /// Set by bw1 when a CD yields no matching files. Nothing in this form clears it again, so
        /// one empty disc makes the completed handler report the error.
        /// </summary>
        public static bool noData = false;
        /// <summary>
        /// Overwritten with the first character of each drive root in turn, so after start it holds
        /// the CDRom drive letter, or the last drive's letter if none matched.
        /// </summary>
        public static string drRoot = "";
        /// <summary>
        /// Delay ProcessCDTray sleeps before each tray command; Get Folder and Quit set it to 0 so
        /// the closing command runs without a pause.
        /// </summary>
        public static int numMillisecondsWait = 500;
        /// <summary>
        /// Number of discs still to read. The click handler replaces the default with the entered
        /// count and bw1 decrements it once per disc.
        /// </summary>
        public static int cdCounter = 2;
        /// <summary>
        /// Handshake between the UI thread and bw1: btnCD2_Click sets it and the worker spins until
        /// it sees true, then resets it. volatile makes each read in the spin loop see the UI
        /// thread's write.
        /// </summary>
        public static volatile bool readCD2 = false;
        /// <summary>
        /// When true, the constructor skips the CD steps and the Get Folder click points dataFolder
        /// at Form1.disk1Folder before unpacking.
        /// </summary>
        public static bool upgrade = false;

        /// <summary>
        /// Binds to the ANSI MCI command entry point of winmm.dll, which ProcessCDTray uses to send
        /// door open and close commands.
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "mciSendStringA")]
        public static extern int mciSendStringA(string lpstrCommand, StringBuilder lpstrReturnString, int uReturnLength, IntPtr hwndCallback);

        // background object
        private BackgroundWorker bw1 = new BackgroundWorker();
        /// <summary>
        /// bw2 only opens the tray at startup, so it neither reports progress nor supports
        /// cancellation.
        /// </summary>
        private BackgroundWorker bw2 = new BackgroundWorker();

        // form controls
        private System.Windows.Forms.Label lblHead1;
        private System.Windows.Forms.Label lblHead2;
        private System.Windows.Forms.Label lblUnpack;
        private System.Windows.Forms.Label lblCheck;
        private System.Windows.Forms.Label lblInfo1;
        private System.Windows.Forms.Label lblInfo2;
        private System.Windows.Forms.Label lblErr1;
        private System.Windows.Forms.Button btnCont;
        private System.Windows.Forms.Button btnCD2;
        private System.Windows.Forms.Button btnQuit;
        private System.Windows.Forms.FolderBrowserDialog getFolder1;
        private System.ComponentModel.BackgroundWorker bgw1;
        private System.Windows.Forms.TextBox CDtb;
        private System.Windows.Forms.Label LblNumCDs;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //==============================================================================================
        // CONSTRUCTION / INITIALIZATION
        //==============================================================================================
        public Form2()
        {
            // Builds the controls first, since every line below touches them.
            InitializeComponent();
            // Both action buttons start disabled; start, process1 or displayMessage enable btnCont
            // later, and bw1 progress enables btnCD2.
            btnCont.Enabled = false;
            btnCD2.Enabled = false;
            lblErr1.Text = "";
            lblInfo2.Text = "";
            lblInfo1.Text = "";
            // The info label stays hidden until the copy begins or unpacking finishes.
            lblInfo1.Hide();

            // alter title if upgrade active
            if (Form1.debugFlag || Form1.Xflag)
            {
                // Either flag from Form1 switches the title to the alternate program id.
                this.Text = Form1.newProgID;
            }
            else
            {
                this.Text = Form1.progID;
            }

            lblUnpack.Hide();

            // key have priority
            KeyPreview = true;
            // KeyPreview routes keystrokes to Form_KeyDown before the focused control, so the Alt
            // shortcuts work even while CDtb has focus.
            this.KeyDown += new KeyEventHandler(Form_KeyDown);

            // wire-up the bw events
            bw1.WorkerReportsProgress = true;
            bw1.WorkerSupportsCancellation = true;
            bw1.DoWork += new DoWorkEventHandler(bw1_DoWork);
            bw1.ProgressChanged += new ProgressChangedEventHandler(bw1_ProgressChanged);
            // ProgressChanged and RunWorkerCompleted run on the UI thread, so those handlers may
            // update controls while DoWork may not.
            bw1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw1_RunWorkerCompleted);

            bw2.WorkerReportsProgress = false;
            bw2.WorkerSupportsCancellation = false;
            bw2.DoWork += new DoWorkEventHandler(bw2_DoWork);
            bw2.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw2_RunWorkerCompleted);

            // The form is shown before the next step so its labels are visible while the tray
            // opens or the folder prompt appears.
            Show();
            if (upgrade)
            {
                // Upgrade mode skips the CD copy and goes straight to folder selection.
                process1();
            }
            else
            { 
                start();
            }
        }

        //------------------------------------------------------------------------------------------
        // start - called from initialize only -  determine cd drive and get CD State
        //------------------------------------------------------------------------------------------
        private void start()
        {
            // Reset so a drive found on an earlier call does not linger.
            cdDrive = "";
            // get all drives connected to computer
            DriveInfo[] allDrives = DriveInfo.GetDrives();
            // foreach DriveInfo object in the array.
            foreach (DriveInfo d in allDrives)
            {
                // Runs for every drive visited, not only the matching one.
                drRoot = d.RootDirectory.ToString().Substring(0, 1);

                // If the drive type is CD, this is the drive that we need.
                string drType = d.DriveType.ToString();
                // Compares the enum name as text; only the value CDRom selects a drive.
                if (drType == "CDRom")
                {
                    cdDrive = d.ToString();
                    // The first CDRom drive wins; later optical drives are ignored.
                    break;
                }
            }
            // The tray opens on a worker thread, so the 500 ms sleep and the MCI call do not block
            // the form.
            bw2.RunWorkerAsync();   // open the CD tray

            // Copy Files becomes available at once, without waiting for bw2 to finish.
            btnCont.Enabled = true;

        } // end start()

        //==============================================================================================
        // EVENT HANDLERS
        //==============================================================================================

        //----------------------------------------------------------------------------------------------
        // Form_KeyDown - handle alt-keystroke combinations
        //----------------------------------------------------------------------------------------------
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // reset the program title
            if (e.Alt == true && (e.KeyCode == Keys.X))
            {
                // Alt+X writes the fixed name back into Form1.progID, which changes the shared
                // value as well as this window's title.
                Form1.progID = "Utility22";
                this.Text = Form1.progID;
                e.SuppressKeyPress = true;
            }

            // Initiate upgrade Process1
            if (e.Alt == true && (e.KeyCode == Keys.U))
            {
                // Alt+U jumps to folder selection without copying from CD.
                process1();
                e.SuppressKeyPress = true;
            }

            if (e.Alt == true && (e.KeyCode == Keys.D))
            {
                // "NONE" contains neither QUIT, GET nor COPY, so displayMessage only shows the
                // error and leaves the buttons as they are.
                displayMessage("This keystroke is not available on this Form.", "NONE", "E");
                e.SuppressKeyPress = true;
            }

            // Quit App
            if (e.Alt && e.Control)
            {
                // Ctrl+Alt+Q closes the form; the Alt-only branches above also run for the same
                // modifiers when their key matches.
                if (e.KeyCode == Keys.Q)
                {
                    Close();
                    e.SuppressKeyPress = true;
                }
            }

        }  // end Form_KeyDown

        //----------------------------------------------------------------------------------------------
        // btnCont_Click 
        //        - used when btnCont.Text = "Copy Files"
        //        -                          "Get Folder"
        //----------------------------------------------------------------------------------------------
        private void btnCont_Click(object sender, EventArgs e)
        {

            // Cleared first so lblErr1 reflects only errors raised by this click, which process2
            // relies on.
            lblErr1.Text = "";

            // The button's caption decides which stage runs; process1 changes it from Copy Files
            // to Get Folder.
            if (btnCont.Text == "Copy Files" )
            {
                if (CDtb.Text == "")
                {
                    // "COPY" keeps btnCont enabled so the user can retry after typing a count.
                    displayMessage("Number of CDs in set not entered - \nenter the number then press <Copy Files>.", "COPY", "E");
                    return;
                }

                // get number of CDs in set
                int enteredCount;
                // Non-numeric text parses to 0; for example "abc" gives 0 and "12" gives 12, and
                // both fail the range check below.
                cdCounter = int.TryParse(CDtb.Text, out enteredCount) ? enteredCount : 0;
                // Accepts 1 to 9 only; the message mentions "> 9" but also covers 0 and negatives.
                if (!(cdCounter >= 1 && cdCounter <= 9))
                {
                    displayMessage("Invalid number of CDs ( > 9 )\nEnter a valid number then press <Copy Files>.", "COPY", "E");
                    return;
                }

                // delete and recreate the dataFolder - folder is in AppPath
                if (Directory.Exists(dataFolder))
                    Directory.Delete(dataFolder, true);
                Directory.CreateDirectory(dataFolder);

                // start copying the files from the CDs
                if (!bw1.IsBusy)
                    bw1.RunWorkerAsync();

                // Disabled so a second click cannot restart the copy; bw1_RunWorkerCompleted
                // re-enables it through process1 or displayMessage.
                btnCont.Enabled = false;
                lblCheck.Text = "Please note:  Copying large files from CDs will take several minutes!";

                // present only the necessary field
                LblNumCDs.Hide();
                // The count field is hidden once accepted, because cdCounter now drives the loop.
                CDtb.Hide();
                lblInfo1.Show();
            }

            else if (btnCont.Text == "Get Folder")
            {
                // Zeroing the delay makes this tray close and any later tray call immediate.
                numMillisecondsWait = 0;
                // Closes the tray that bw1_RunWorkerCompleted opened after the last disc.
                ProcessCDTray(false);
                if (upgrade)
                {
                    // In upgrade mode the data comes from Form1's folder instead of the copied CD
                    // files.
                    dataFolder = Form1.disk1Folder;
                }
                process2();
            }

           
        }  // end btnCont_Click

        //----------------------------------------------------------------------------------------------
        // btnCD2_Click - adjust text message then disable the Next CD button
        //----------------------------------------------------------------------------------------------
        private void btnCD2_Click(object sender, EventArgs e)
        {
            // Releases bw1 from its spin loop; the worker clears the flag again itself.
            readCD2 = true;
            lblInfo1.Text = "Waiting for optical drive to become ready.";
            // Disabled until the worker asks for the next disc again.
            btnCD2.Enabled = false;
        }  // end btnCD2_Click

        //----------------------------------------------------------------------------------------------
        // btnQuit_Click - Terminate App
        //----------------------------------------------------------------------------------------------
        private void btnQuit_Click(object sender, EventArgs e)
        {
            // Skip the delay so the tray closes immediately before the form closes.
            numMillisecondsWait = 0;
            ProcessCDTray(false);
            Close();
        }  // end btnQuit_Click

        private void cbox2CD_CheckedChanged(object sender, EventArgs e)
        {

        }
        //--------------------------------------------------------------------------------------------
        // bw1_DoWork - background function that copies the data* files of each CD in the set
        //              into the dataFolder on the hard disk using File.Copy
        //--------------------------------------------------------------------------------------------
        private void bw1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The sender is the BackgroundWorker that raised DoWork, so the cast yields bw1.
            BackgroundWorker worker = sender as BackgroundWorker;
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                // The message strings are matched literally in bw1_ProgressChanged, so changing
                // their wording changes the button states.
                worker.ReportProgress(0, "Waiting for optical drive to become ready");
                //  initialize
                DriveInfo d = new DriveInfo(cdDrive);
                string[] files;
                do
                {
                    // Decremented before copying, so with 2 discs the first pass leaves 1 and
                    // prompts for the next disc, and the second leaves 0 and ends the loop.
                    cdCounter--;
                         
                    // wait for optical drive
                    while (!d.IsReady)
                    {
                    }

                    // This exact text disables QUIT in the progress handler until the next prompt.
                    worker.ReportProgress(0, "Optical drive is now ready");

                    //get the all data* files stored on the cd
                    files = Directory.GetFiles(cdDrive, "data?.*", SearchOption.AllDirectories);

                    // An empty disc skips copying but still counts as one of the discs.
                    if (files.Length == 0)
                    {
                        noData = true;
                    }
                    else
                    {
                        //now copy them to the dataFolder on hard disk
                        foreach (string filePath in files)
                        {
                            string filename = Path.GetFileName(filePath);
                            // Only the file name is kept, so a same-named file from a later disc
                            // overwrites the earlier copy, because overwrite is true.
                            string destPath = Path.Combine(dataFolder, filename);

                            // report the fullpath before copying
                            worker.ReportProgress(0, "Please wait .... Copying file : " + filePath);

                            // Copy file to local harddrive
                            File.Copy(filePath, destPath, true);

                            // clear the read-only attribute copied from the CD
                            FileInfo destFile = new FileInfo(destPath);
                            // Files copied from a CD keep the read-only attribute, which is
                            // cleared here so the copies can later be replaced or deleted.
                            if (destFile.IsReadOnly)
                                destFile.IsReadOnly = false;

                        } // end foreach
                    } // end else  

                    // process only if there are further cds to read
                    if (cdCounter != 0)
                    {
                        // The word "Replace" in this text is what enables <Next CD> and <QUIT> in
                        // the progress handler.
                        worker.ReportProgress(0, "Replace CD in drive with the next CD of the set, close tray then press <Next CD>.");
                        // Runs on the worker thread, so its 500 ms sleep does not block the form.
                        ProcessCDTray(true);  // true = open CD tray
                        do
                        {
                            //wait until Next CD Button is pressed
                        } while (readCD2 == false);
                        // Reset before the next pass so the following disc again waits for a fresh
                        // button press.
                        readCD2 = false;
                    } // end if

                } while (cdCounter > 0);
            } // end else
        } // end bw1_DoWork

        //--------------------------------------------------------------------------------------------
        // bw1_ProgressChanged - reports that the job is being processed on the data*.* files on CD.
        //           if the message asks for the next CD, enable the Next CD and QUIT buttons
        //           then display the text string sent from bw1_DoWork
        //--------------------------------------------------------------------------------------------
        private void bw1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Every ReportProgress call in bw1 passes a string, so state holds one of those
            // messages.
            string state = e.UserState as string;

            // set the button states according to the message from the background worker
            if (state.Contains("Replace"))
            {
                // Only the next-disc prompt enables Next CD, so the user cannot release the wait
                // loop before the worker reaches it.
                btnCD2.Enabled = true;
                btnQuit.Enabled = true;
            }
            else
            {
                // QUIT stays disabled from drive-ready until the next disc prompt or a copy error,
                // so the user cannot quit mid-copy.
                if (state == "Optical drive is now ready")
                    btnQuit.Enabled = false;
            }

            // show the text in the info label
            lblInfo1.Text = state;

        } // end bw1_ProgressChanged

        //--------------------------------------------------------------------------------------------
        // bw1_RunWorkerCompleted - performed by 'sender' when file copying has completed
        //--------------------------------------------------------------------------------------------
        private void bw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // bw1 sets Cancel only if cancellation is already pending when DoWork starts.
            if (e.Cancelled)
            {
                lblErr1.Text = "Cancelled!";
            }
            else
            {
                if (e.Error != null)
                {
                    // An exception thrown in bw1_DoWork, such as a failed File.Copy, arrives here
                    // as e.Error; "QUIT" enables the Quit button.
                    displayMessage("Error: " + e.Error.Message, "QUIT", "E");
                }
                else
                {
                    // exception if no data files on CD
                    if (noData)
                    {
                        // Returns before process1, leaving btnCont disabled, so the only way on is
                        // QUIT.
                        displayMessage("No data* files found on inserted CD - press <QUIT> to exit.", "QUIT", "E");
                        return;
                    }
                    else
                    {
                        // all cds copied, set CD tray state to Open
                        ProcessCDTray(true);  // true = open CD tray

                        // Set before process1, which then clears lblInfo1 and shows the next
                        // prompt.
                        lblInfo1.Text = "File copying is complete. The archive files are now to be unpacked.";

                        // continue to next stage
                        process1();
                    } // end else
                } // end else
            } // end else 
        }  // end bw1_RunWorkerComplete

        //----------------------------------------------------------------------------------------------
        // bw2_DoWork - open the CD tray so the first CD can be inserted
        //----------------------------------------------------------------------------------------------
        private void bw2_DoWork(object sender, DoWorkEventArgs e)
        {
            // Same pattern as bw1_DoWork; bw2 does not support cancellation.
            BackgroundWorker worker = sender as BackgroundWorker;
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                // Sleeps numMillisecondsWait on this worker thread, then opens the tray.
                ProcessCDTray(true);

            } // end else

        } // end bw2_DoWork

        //----------------------------------------------------------------------------------------------
        // bw2_RunWorkerCompleted
        //----------------------------------------------------------------------------------------------
        private void bw2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                lblErr1.Text = "Cancelled!";
            }
            else
            {
                if (e.Error != null)
                {
                    // Unlike bw1, a failure here only shows the text and enables no button.
                    lblErr1.Text = "Error: " + e.Error.Message;
                }
                else
                {
                    // "COPY" enables btnCont so the user can start the copy after inserting the
                    // first disc.
                    displayMessage("CD Tray Open - Insert CD, close tray, then press <Copy Files>.", "COPY", "I1");
                } // end else
            } // end else 
        } // end bw2_RunWorkerCompleted

        /// <summary>
        /// Sleeps numMillisecondsWait milliseconds, then sends the MCI door command on the calling
        /// thread. true opens the tray and false closes it. It is called from both the UI thread
        /// and worker threads and always returns true.
        /// </summary>
        public bool ProcessCDTray(bool open)
        { 
            // used for closing and opening the CD door.
            // Set - true to open the CD tray, false to close it.
            Thread.Sleep(numMillisecondsWait);
            // Any value other than false opens the door; MCI errors are not checked, because the
            // return code is discarded.
            if (open == false)
                mciSendStringA("set cdaudio door closed", null, 0, System.IntPtr.Zero);
            else
                mciSendStringA("set cdaudio door open", null, 0, System.IntPtr.Zero);

            // The result is always true, so callers here ignore it.
            return true;
        } // end ProcessCDTray

        //==============================================================================================
        // METHODS
        //==============================================================================================
        //----------------------------------------------------------------------------------------------
        // process1 - prepare the form for selecting the unpack folder
        //----------------------------------------------------------------------------------------------

        private void process1()
        {
            // present only the necessary field
            LblNumCDs.Hide();
            // Hidden again because the upgrade path reaches here without the Copy Files click that
            // hid them.
            CDtb.Hide();

            lblCheck.Text = "";

            lblInfo1.Text = "";
            // The caption switch routes the next btnCont click to the Get Folder branch.
            btnCont.Text = "Get Folder";
            btnCont.Enabled = true;
            // "GET&QUIT" contains both keywords, so displayMessage enables both btnCont and
            // btnQuit.
            displayMessage("Press <Get Folder> to create a new folder,\nor select an empty folder, to unpack the archive into.", "GET&QUIT", "I2");
        }

        //---------------------------------------------------------------------------------------------
        // process2 - Select the destination output folder
        //---------------------------------------------------------------------------------------------
        private void process2()
        {
            lblErr1.Text = "";
            // A fresh local dialog is created for each call, separate from the designer's
            // getFolder1 field.
            FolderBrowserDialog getFolder1 = new FolderBrowserDialog();
            getFolder1.Description = "Select a folder to contain the extracted data.";
            // Browsing starts at the computer level so any drive can be chosen.
            getFolder1.RootFolder = Environment.SpecialFolder.MyComputer;
            DialogResult getFolderOK = getFolder1.ShowDialog();
            if (getFolderOK == DialogResult.OK)
            {
                // A path containing "New folder" is rejected, which also rejects any name that
                // merely includes those words.
                if (getFolder1.SelectedPath.Contains("New folder"))
                {
                    // "GET" re-enables btnCont so the user can choose again.
                    displayMessage("System Error (= New folder) selected -\nPress <Get Folder> to re-select the previously entered folder name.", "GET", "E");
                }
                else
                {
                    unpackFolder = getFolder1.SelectedPath;
                    lblUnpack.Text = "Selected unpack folder : \n" + unpackFolder;
                    lblUnpack.Show();
                    lblInfo2.Text = "";
                    // a non-empty folder is reported as an error and nothing is unpacked
                    if (!directoryEmpty(unpackFolder))
                    {
                        displayMessage("The selected folder is not empty -\nPress <Get Folder> to create a new folder or select an empty one.", "GET", "E");
                    }
                }
            }
            else
            {
                // A cancelled dialog goes through this branch, so its error blocks the unpack step
                // below.
                displayMessage("Folder creation aborted - Press <QUIT> to exit or <Get Folder> to re-select.", "QUIT", "E");
            }

            // if no entries loaded, exit process and display error
            if (lblErr1.Text == "")
            {
                // Guards against an empty data folder, which can happen when upgrade mode points
                // dataFolder at a folder with no data.
                if (directoryEmpty(dataFolder))
                {
                    // Disabling btnCont after displayMessage overrides nothing, since "QUIT"
                    // enables only btnQuit.
                    displayMessage("Data folder is empty - Press <QUIT> to exit then rerun complete program", "QUIT", "E");
                    btnCont.Enabled = false;
                    return;
                }

                // begin unpacking message
                lblInfo1.Text = "Continuing....";

                // locate i6comp.exe in the application folder
                string i6compFolder = Path.Combine(appPath, "i6comp");
                // The unpacker must sit in an i6comp folder under the current directory captured
                // at startup.
                string origPath = Path.Combine(i6compFolder, "i6comp.exe");
                string destPath = Path.Combine(dataFolder, "i6comp.exe");

                // copy i6comp.exe from application folder into data folder on local disk
                File.Copy(origPath, destPath, true);

                // call file unpacker = i6comp.exe 
                unpackFiles(dataFolder, unpackFolder, destPath);
            }
        }  // end process2

        //--------------------------------------------------------------------------------------------
        // directoryEmpty - Checks whether the directory at the specified path is empty.
        //--------------------------------------------------------------------------------------------
        /// <summary>
        /// Checks whether the directory at the specified path is empty.
        /// </summary>
        public static bool directoryEmpty(string path)
        {
            // Only direct children count; a folder holding just an empty subfolder is not empty.
            // Both calls throw if the path does not exist.
            if (Directory.GetFiles(path).Length == 0 &&
                Directory.GetDirectories(path).Length == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        } // end directoryEmpty

        //--------------------------------------------------------------------------------------------
        // unpackFiles
        //--------------------------------------------------------------------------------------------
        /// <summary>
        /// unpackFiles - unpacks the data1.cab compressed file
        ///             - runs the unpacker from the data folder into the target folder
        /// </summary>
        /// <param name="source"> source folder</param>
        /// <param name="target"> target folder</param>
        /// <param name="path"> fullPath to executable</param>
        //--------------------------------------------------------------------------------------------
        public void unpackFiles(string source, string target, string path)
        {
            // Disabled so the unpack cannot be started twice; nothing later in this form
            // re-enables it.
            btnCont.Enabled = false;

            // progress message
            lblInfo1.Text = target + " - Process started ...";

            // arguments for the unpacker
            string cmd = "x data1.cab *.* \"" + target + "\"";
            if (Form1.debugFlag) MessageBox.Show(cmd);
            // Setup the process 
            System.Diagnostics.Process pro;
            System.Diagnostics.ProcessStartInfo proStartInfo;
            pro = new System.Diagnostics.Process();
            proStartInfo = new System.Diagnostics.ProcessStartInfo();
            // UseShellExecute false starts the executable directly, so FileName must be the full
            // path to i6comp.exe.
            proStartInfo.UseShellExecute = false;
            proStartInfo.RedirectStandardOutput = false;
            proStartInfo.FileName = path;
            // The relative name data1.cab in the arguments resolves against this folder.
            proStartInfo.WorkingDirectory = dataFolder;
            proStartInfo.Arguments = cmd;
            pro.StartInfo = proStartInfo;

            // Launch the process and wait for process to exit.
            pro.Start();
            // The wait happens on the UI thread, so this method returns only after the unpacker
            // exits.
            pro.WaitForExit();
            pro.Dispose();

            // remove loose files from target folder, keeping tsstart.dat
            foreach (string pathToFile in Directory.GetFiles(unpackFolder))
            {
                // The test is a substring match on the full path, so any top-level file whose path
                // contains tsstart.dat is kept.
                if (!pathToFile.Contains("tsstart.dat"))
                {
                    File.Delete(pathToFile);
                }
            }

            // display completion message
            lblInfo1.Text = "Unpacking Completed - Copy the sub-folders from folder : \n" + target + " into the desired game installation.";
            lblInfo1.Show();
            lblInfo2.Text = "Press <QUIT> to exit the program.";

            // load and play a .wav file     
            SoundPlayer soundPlayer = new SoundPlayer(appPath + "\\tada-sound.wav");
            // Play starts the sound and returns without waiting for it to finish.
            soundPlayer.Play();

        }  //end unpackFiles

        /// <summary>
        /// type selects the label: "E" for lblErr1, "I1" for lblInfo1 and "I2" for lblInfo2; any
        /// other value shows nothing. buttons is checked by substring and can only enable buttons,
        /// never disable them.
        /// </summary>
        public void displayMessage(string message, string buttons, string type)
        {
            if (type == "E")
            {
                lblErr1.Text = message;
            }
            if (type == "I1")
            {
                lblInfo1.Text = message;
            }
            if (type == "I2")
            {
                lblInfo2.Text = message;
            }
            // Any string containing QUIT, such as "GET&QUIT", enables btnQuit.
            if (buttons.Contains("QUIT")) btnQuit.Enabled = true;
            // GET or COPY enables btnCont; its caption decides which stage the click runs.
            if (buttons.Contains("GET") || buttons.Contains("COPY")) btnCont.Enabled = true;
        } // end displayMessage

        private void CDtb_TextChanged(object sender, EventArgs e)
        {

        }

        //==============================================================================================
        // WINDOWS FORM DESIGNER GENERATED CODE
        //==============================================================================================
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null in this form, because InitializeComponent never assigns it, so
            // only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Lays out the labels, the three buttons and the CDtb count box; btnCont starts with the
        /// caption "Copy Files", which btnCont_Click compares against.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHead1 = new System.Windows.Forms.Label();
            this.lblHead2 = new System.Windows.Forms.Label();
            this.lblUnpack = new System.Windows.Forms.Label();
            this.lblCheck = new System.Windows.Forms.Label();
            this.lblInfo1 = new System.Windows.Forms.Label();
            this.lblInfo2 = new System.Windows.Forms.Label();
            this.lblErr1 = new System.Windows.Forms.Label();
            this.btnCont = new System.Windows.Forms.Button();
            this.btnCD2 = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.getFolder1 = new System.Windows.Forms.FolderBrowserDialog();
            this.bgw1 = new System.ComponentModel.BackgroundWorker();
            this.CDtb = new System.Windows.Forms.TextBox();
            this.LblNumCDs = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblHead1
            // 
            this.lblHead1.AutoSize = true;
            this.lblHead1.Font = new System.Drawing.Font("Georgia", 20.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHead1.Location = new System.Drawing.Point(176, 9);
            this.lblHead1.Name = "lblHead1";
            this.lblHead1.Size = new System.Drawing.Size(141, 31);
            this.lblHead1.TabIndex = 0;
            this.lblHead1.Text = "Utility22";
            this.lblHead1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblHead2
            // 
            this.lblHead2.AutoSize = true;
            this.lblHead2.Font = new System.Drawing.Font("Georgia", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHead2.Location = new System.Drawing.Point(60, 51);
            this.lblHead2.Name = "lblHead2";
            this.lblHead2.Size = new System.Drawing.Size(422, 17);
            this.lblHead2.TabIndex = 1;
            this.lblHead2.Text = "A utility to extract files from InstallShield .cab archives";
            this.lblHead2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUnpack
            // 
            this.lblUnpack.AutoSize = true;
            this.lblUnpack.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnpack.Location = new System.Drawing.Point(13, 90);
            this.lblUnpack.MaximumSize = new System.Drawing.Size(500, 0);
            this.lblUnpack.MinimumSize = new System.Drawing.Size(500, 0);
            this.lblUnpack.Name = "lblUnpack";
            this.lblUnpack.Size = new System.Drawing.Size(500, 17);
            this.lblUnpack.TabIndex = 2;
            this.lblUnpack.Text = "**";
            this.lblUnpack.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblCheck
            // 
            this.lblCheck.AutoSize = true;
            this.lblCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCheck.ForeColor = System.Drawing.Color.DarkOrchid;
            this.lblCheck.Location = new System.Drawing.Point(12, 125);
            this.lblCheck.Name = "lblCheck";
            this.lblCheck.Size = new System.Drawing.Size(507, 17);
            this.lblCheck.TabIndex = 3;
            this.lblCheck.Text = "NOTE: This box MUST be completed before <Copy Files> is pressed.";
            this.lblCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInfo1
            // 
            this.lblInfo1.AutoSize = true;
            this.lblInfo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo1.ForeColor = System.Drawing.Color.Green;
            this.lblInfo1.Location = new System.Drawing.Point(13, 155);
            this.lblInfo1.MaximumSize = new System.Drawing.Size(500, 56);
            this.lblInfo1.MinimumSize = new System.Drawing.Size(500, 0);
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.Size = new System.Drawing.Size(500, 17);
            this.lblInfo1.TabIndex = 5;
            this.lblInfo1.Text = "**";
            this.lblInfo1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblInfo2
            // 
            this.lblInfo2.AutoSize = true;
            this.lblInfo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo2.ForeColor = System.Drawing.Color.Blue;
            this.lblInfo2.Location = new System.Drawing.Point(13, 220);
            this.lblInfo2.MaximumSize = new System.Drawing.Size(500, 55);
            this.lblInfo2.MinimumSize = new System.Drawing.Size(500, 45);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Size = new System.Drawing.Size(500, 45);
            this.lblInfo2.TabIndex = 6;
            this.lblInfo2.Text = "**";
            this.lblInfo2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblErr1
            // 
            this.lblErr1.AutoSize = true;
            this.lblErr1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErr1.ForeColor = System.Drawing.Color.Red;
            this.lblErr1.Location = new System.Drawing.Point(13, 328);
            this.lblErr1.MaximumSize = new System.Drawing.Size(500, 0);
            this.lblErr1.MinimumSize = new System.Drawing.Size(500, 0);
            this.lblErr1.Name = "lblErr1";
            this.lblErr1.Size = new System.Drawing.Size(500, 17);
            this.lblErr1.TabIndex = 7;
            this.lblErr1.Text = "**";
            this.lblErr1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnCont
            // 
            this.btnCont.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCont.Location = new System.Drawing.Point(63, 283);
            this.btnCont.Name = "btnCont";
            this.btnCont.Size = new System.Drawing.Size(72, 36);
            this.btnCont.TabIndex = 8;
            this.btnCont.Text = "Copy Files";
            this.btnCont.UseVisualStyleBackColor = true;
            this.btnCont.Click += new System.EventHandler(this.btnCont_Click);
            // 
            // btnCD2
            // 
            this.btnCD2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCD2.Location = new System.Drawing.Point(228, 283);
            this.btnCD2.Name = "btnCD2";
            this.btnCD2.Size = new System.Drawing.Size(72, 36);
            this.btnCD2.TabIndex = 9;
            this.btnCD2.Text = "Next \r\nCD";
            this.btnCD2.UseVisualStyleBackColor = true;
            this.btnCD2.Click += new System.EventHandler(this.btnCD2_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnQuit.Location = new System.Drawing.Point(385, 283);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(72, 36);
            this.btnQuit.TabIndex = 10;
            this.btnQuit.Text = "QUIT";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // CDtb
            // 
            this.CDtb.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CDtb.Location = new System.Drawing.Point(447, 145);
            this.CDtb.MaximumSize = new System.Drawing.Size(35, 30);
            this.CDtb.MinimumSize = new System.Drawing.Size(35, 20);
            this.CDtb.Name = "CDtb";
            this.CDtb.Size = new System.Drawing.Size(35, 29);
            this.CDtb.TabIndex = 11;
            this.CDtb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.CDtb.TextChanged += new System.EventHandler(this.CDtb_TextChanged);
            // 
            // LblNumCDs
            // 
            this.LblNumCDs.AutoSize = true;
            this.LblNumCDs.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblNumCDs.Location = new System.Drawing.Point(13, 152);
            this.LblNumCDs.Name = "LblNumCDs";
            this.LblNumCDs.Size = new System.Drawing.Size(430, 17);
            this.LblNumCDs.TabIndex = 12;
            this.LblNumCDs.Text = "Please enter the number of CDs in the set to be unpacked\r\n";
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 366);
            this.Controls.Add(this.LblNumCDs);
            this.Controls.Add(this.CDtb);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnCD2);
            this.Controls.Add(this.btnCont);
            this.Controls.Add(this.lblErr1);
            this.Controls.Add(this.lblInfo2);
            this.Controls.Add(this.lblInfo1);
            this.Controls.Add(this.lblCheck);
            this.Controls.Add(this.lblUnpack);
            this.Controls.Add(this.lblHead2);
            this.Controls.Add(this.lblHead1);
            this.Name = "Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form2";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    } // end class Form2
} // end namespace Utility22
