/*
 * Builds, but does not show, a tool-style Window centered on its owner and hosting the given
 * control. Width and height are applied only when they are not NaN, so omitted sizes keep WPF's
 * defaults, and callers choose Show or ShowDialog.
 */
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2020_Rep.Configuration
{
    public class PopupHelper
    {
        public static Window PopDialog(Window owner, Control control, double width = double.NaN, double heigth = double.NaN)
        {
            Window win = new Window();
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            win.WindowState = WindowState.Normal;
            win.WindowStyle = WindowStyle.ToolWindow;
            win.Owner = owner;
            win.Content = control;
            if (!double.IsNaN(width))
            {
                win.Width = width;
            }

            if (!double.IsNaN(heigth))
            {
                win.Height = heigth;
            }
            return win;
        }
    }
}
