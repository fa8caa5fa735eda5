using System;
using System.Windows.Forms;
using PELLARIO.App.ExtremeFisheye.VideoPlayer;
using PELLARIO.UI.ExtremeFisheye.VideoPlayer;

namespace PELLARIO.UI.ExtremeFisheye
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The view model is disposed only after Application.Run returns, once the main window
            // has closed.
            using (var viewModel = new VideoPlayerViewModel())
            {
                Application.Run(new VideoPlayerForm(viewModel));
            }
        }
    }
}
