/*
 * Window that shows a flaw snapshot image, with a title built from a name. GetInstance keeps one
 * window in a static field. The first call constructs it with the image and name, which
 * Window_Loaded applies once the window loads. Later calls update the open window directly.
 * Window_Closing clears the field, so the next GetInstance after a close builds a new window.
 */
using System;
using System.Windows;
using System.Windows.Media;
using MIVARA.Spin.Common;

namespace MIVARA.Spin.View.Windows
{
    public partial class FlawView : Window
    {
        private static FlawView _instance;
        private ImageSource _flaw = null;
        private string _name = null;
        public FlawView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// If a window already exists, it takes the new flaw and name, and is restored and brought
        /// to the front.
        /// </summary>
        public static FlawView GetInstance(ImageSource flaw,string name)
        {
            if (_instance == null)
            {
                // The new window only stores the image and name here; they reach the controls in
                // Window_Loaded.
                _instance = new FlawView(flaw, name);
            }
            else
            {
                _instance.Flaw.Source = flaw;
                _instance.Title = string.Format("瑕疵快照-[{0}]", name);
                // Only a minimized window is restored, and it comes back maximized; Topmost then
                // keeps it above other windows.
                if (_instance.WindowState == WindowState.Minimized) _instance.WindowState = WindowState.Maximized;
                _instance.Topmost = true;
            }
            return _instance;
        }
        public FlawView(ImageSource flaw,string name)
        {
            InitializeComponent(); 
            _name = name;
            _flaw = flaw;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // With a null image, neither the image nor the title is set.
                if (_flaw != null)
                {
                    Flaw.Source = _flaw;
                    Title = string.Format("瑕疵快照-[{0}]", _name);
                }
            }
            catch (Exception ex) {
                LogisTrac.WriteLog(string.Format("Window_Loaded:{0}",ex.Message));
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clearing the static reference lets the next GetInstance call create a fresh window
            // instead of reusing a closed one.
            _instance = null;
        }
    }
}
