/*
 * Edits the single note kept in data.txt under the local application data folder and saves it
 * automatically. Each edit updates currText and starts a ten-second timer. On each tick, run on
 * the UI thread, the file and settings are written while currText differs from savedText, and the
 * first tick that finds them equal stops the timer. The note is loaded when MainWindow assigns
 * ParentWindow, and unsaved text is written again when that window closes.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
namespace PaperNotes.WPF
{
    /// <summary>
    /// NotePage.xaml 的交互逻辑
    /// </summary>
    public partial class NotePage : Page
    {
        private string savedText;   //窗体关闭时需要比较的字符串
        private string currText;    //当前已修改但未保存的字符串
        public string txtFile;       //txt文件

        /// <summary>
        /// System.Timers.Timer fires on a thread-pool thread, so Elapsed is handed to the UI thread,
        /// where the collapse and close saves also run.
        /// </summary>
        private Timer timer;
        private MainWindow mWindow;

        private int cnt = 1;
        public NotePage()
        {
            InitializeComponent();

            timer = new Timer();
            timer.Interval = 10 * 1000;    //10秒
            // With auto-reset the timer keeps ticking until Timer_Elapsed disables it, e.g. an
            // edit at 0 s is saved at 10 s and the timer stops at 20 s.
            timer.AutoReset = true;    //false 时只执行一次就会停止
            timer.Elapsed += (s, e) => this.Dispatcher.Invoke(() => this.Timer_Elapsed(s, e));
        }

        public void ClearContent()
        {
            // Clearing raises TextChanged, so the empty text becomes currText and the timer saves
            // it.
            this.textBox.Text = "";
        }

        public void SaveAs()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "txt files(*.txt)|*.txt|All files(*.*)|*.*";
            saveFileDialog.DefaultExt = ".txt";
            saveFileDialog.AddExtension = true;
            
            if(saveFileDialog.ShowDialog()==true)
            {
                // Writes the current text, then opens Explorer with the new file selected; a
                // cancelled dialog writes nothing.
                File.WriteAllText(saveFileDialog.FileName, currText,Encoding.UTF8);
                Process.Start("explorer.exe", "/select," + saveFileDialog.FileName);
            }
            
        }
        public void SaveTextToFile()
        {
            File.WriteAllText(this.txtFile, currText);
            // Updating savedText lets the next tick or the window close see that nothing is
            // pending.
            savedText = currText;
        }
        private void SaveData()
        {
            mWindow.SaveSettings();
            SaveTextToFile();
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Trace.WriteLine("计时器敲一下");
            if(this.savedText == this.currText)
            {
                this.timer.Enabled = false;

                Trace.WriteLine("关停计时器");
                return;
            }

            this.SaveData();
            Trace.WriteLine("写入操作 - " + cnt);
            cnt++;
        }
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            Trace.WriteLine("字符串变化...");
            this.currText = this.textBox.Text;

            if(this.timer.Enabled == false)
            {
                this.timer.Enabled = true;

                Trace.WriteLine("启动计时器");
            }
        }

        public MainWindow ParentWindow
        {
            get { return mWindow; }
            set
            {
                this.mWindow = value;
                // The window becomes the data context, so this page's bindings reach its commands
                // and Notes.
                this.DataContext = this.mWindow;

                this.mWindow.Closed += this.MWindow_Closed;

                this.mWindow.NotePage = this;

                this.LoadTextData();

           }
        }

        private void MWindow_Closed(object sender, EventArgs e)
        {
            // When no data file existed and nothing was typed, both fields are null, so closing
            // writes no file.
            if (this.savedText != this.currText)
            {
                SaveData();
            }
        }
        private void LoadTextData()
        {
            var folder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "belvaren/PaperNotes");
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            txtFile = System.IO.Path.Combine(folder, "data.txt");

            if (File.Exists(txtFile))
            {
                // Notes is the bound text; savedText and currText match it so the loaded text does
                // not count as unsaved. Notes raises no change notice and the binding read it before
                // this, so the text box gets the loaded text directly.
                this.mWindow.Notes = File.ReadAllText(txtFile);
                this.currText = this.savedText = this.mWindow.Notes;
                this.textBox.Text = this.mWindow.Notes;
            }

            // Subscribing only after the text box is filled keeps the loaded text from starting
            // the timer.
            textBox.TextChanged += TextBox_TextChanged;
        }
    }
}
