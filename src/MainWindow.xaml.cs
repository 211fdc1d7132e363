/*
 * Hosts the note window and keeps its position and size in ProgramSettings. Moves, and resizes
 * while the note page shows, update the settings object, and Window_Closed writes it to disk. The
 * window is its own data context, so XAML can bind to its commands. ExpandCommand switches the
 * frame between its first page and the note page through the navigation journal. Frame_Navigated
 * passes this window to each NotePage it shows.
 */
using Microsoft.Win32;
using PaperNotes.WPF.Properties;
using System;
using System.Diagnostics;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

namespace PaperNotes.WPF
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            this.InitializeComponent();
            
            //left和top恢复
            if (ProgramSettings.Default.WindowLeft == -1)
            {
                this.Left = SystemParameters.WorkArea.Width * 0.85;
            }
            else
            {
                this.Left = ProgramSettings.Default.WindowLeft;
            }
            if (ProgramSettings.Default.WindowTop == -1)
            {
                this.Top = SystemParameters.WorkArea.Height * 0.1;
            }
            else
            {
                this.Top = ProgramSettings.Default.WindowTop;
            }

            this.CloseCommand = new RelayCommand(() =>
            {
                this.Close();
            });

            this.Frame.Navigated += this.Frame_Navigated;

            // A back entry means the note page is showing, so it is saved, the frame returns to
            // the earlier page and the window gets a fixed normal size. A forward entry returns to
            // the note page; with neither, the note page is loaded for the first time.
            this.ExpandCommand = new RelayCommand(() =>
            {
                if (Frame.CanGoBack)
                {
                    (this.Frame.Content as NotePage).SaveTextToFile(); //切换前保存当前文件

                    Frame.GoBack();
                    
                    this.ResizeMode = ResizeMode.NoResize;
                    this.WindowState = WindowState.Normal;
                }
                else if (Frame.CanGoForward)
                { 
                    Frame.GoForward();

                    this.ResizeMode = ResizeMode.CanResizeWithGrip;
                }
                else
                {
                    Frame.Navigate(new Uri(@"pack://application:,,,/Pages/NotePage.xaml"));

                    this.ResizeMode = ResizeMode.CanResizeWithGrip;
                }

            });

            // NotePage is set only after a note page has been navigated to, through its
            // ParentWindow setter.
            this.ClearCommand = new RelayCommand(() =>
            {               
                this.NotePage.ClearContent();
            });

            this.SaveAsCommand = new RelayCommand(() =>
            {
                this.NotePage.SaveAs();
            });

            this.DataContext = this;

            this.SizeChanged += this.MainWindow_SizeChanged;
            this.LocationChanged += this.MainWindow_LocationChanged;
        }

        private void MainWindow_LocationChanged(object sender, EventArgs e)
        {
            ProgramSettings.Default.WindowLeft = this.Left;
            ProgramSettings.Default.WindowTop = this.Top;
        }

        /// <summary>
        /// Only positive stored sizes are applied; zero or less keeps the size given in the XAML.
        /// </summary>
        private void LoadWindowSize()
        {
            if (ProgramSettings.Default.WindowWidth > 0)
            
                this.Width = ProgramSettings.Default.WindowWidth;
            

            if (ProgramSettings.Default.WindowHeight > 0)
               
                this.Height = ProgramSettings.Default.WindowHeight;
            
        }
        
        private void TempSaveWindowSize()
        {
            ProgramSettings.Default.WindowWidth = this.Width;
            ProgramSettings.Default.WindowHeight = this.Height;
        }

        /// <summary>
        /// Sizes are stored only while the note page shows, and they reach disk only when
        /// SaveSettings runs.
        /// </summary>
        private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            
            if (this.Frame.Content is NotePage)
            {
                this.NotePage.Width = this.Width;
                this.NotePage.Height = this.Height;


                TempSaveWindowSize();
            }
            
            
        }

        public NotePage NotePage { get; set; }

        public string Notes { get; set; }
        

        private void Frame_Navigated(object sender, NavigationEventArgs e)
        {
            Trace.WriteLine("Frame_Navigated");

            // Setting ParentWindow loads the note text and hooks saving on close; the stored size
            // is then applied and copied to the page.
            if (this.Frame.Content is NotePage notePage)
            {
                notePage.ParentWindow = this;
    
                LoadWindowSize();

                this.NotePage.Width = this.Width;
                this.NotePage.Height = this.Height;
            }
        }

        public ICommand CloseCommand { get; set; }

        public ICommand ExpandCommand { get; set; }

        public ICommand ClearCommand { get; set; }
        public ICommand SaveAsCommand { get; set; }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove lets the window be dragged by pressing the left button anywhere on it.
            this.DragMove();
        }
        public void SaveSettings()
        {
            ProgramSettings.Default.Save();
        }
        private void Window_Closed(object sender, EventArgs e)
        {   
            this.SaveSettings();
        }
    }
}
