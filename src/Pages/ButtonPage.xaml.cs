/*
 * Code-behind for a page that has no logic beyond loading its XAML.
 */
using System.Windows;
using System.Windows.Controls;
namespace PaperNotes.WPF
{
    /// <summary>
    /// ButtonPage.xaml 的交互逻辑
    /// </summary>
    public partial class ButtonPage : Page
    {
        public ButtonPage()
        {
            InitializeComponent();
        }
    }
}
