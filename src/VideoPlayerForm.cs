/*
 * Connects a WinForms window to a VideoPlayerViewModel in two directions. Menu clicks, the play,
 * pause and stop buttons, the Open dialog and file drops all set view-model properties or call its
 * methods. The view model's PropertyChanged events come back to update the menu check marks, the
 * button highlights and the displayed frame. Each of those updates goes through InvokeIfRequired
 * on the control it changes, and any exception from loading a file is shown in a message box.
 */
using Emgu.CV;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELLARIO.App.ExtremeFisheye.VideoPlayer;
using PELLARIO.UI.ExtremeFisheye.Settings;

namespace PELLARIO.UI.ExtremeFisheye.VideoPlayer
{
    public partial class VideoPlayerForm : Form
    {
        #region Init

        /// <summary>
        /// The only holder of player state; the form reads its mode, playback state and frame back
        /// from here.
        /// </summary>
        readonly VideoPlayerViewModel _viewModel;
        /// <summary>
        /// Matched as a case-insensitive suffix, so "clip.MP4" passes and "clip.mp4.txt" does not;
        /// the Open dialog uses its own filter strings instead.
        /// </summary>
        readonly string[] _supportedFileFormats = new string[] { ".mp4" };

        public VideoPlayerForm(VideoPlayerViewModel viewModel)
        {
            // Thrown before InitializeComponent, so no controls are built without a view model.
            if (viewModel == null) throw new ArgumentNullException("viewModel");

            InitializeComponent();

            _viewModel = viewModel;
            // Subscribed after InitializeComponent because the handlers use _menu,
            // _videoControlPanel and _imageBox, which must already exist when an event arrives.
            _viewModel.PropertyChanged += _viewModel_PropertyChanged;
        }

        #endregion

        #region Event Handler

        void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names are literal strings, so renaming a view-model property stops its UI update
            // without error; other property names are ignored.
            switch (e.PropertyName)
            {
                case "CurrentViewMode":
                    _menu.InvokeIfRequired(() => { SetViewMode(); });
                    break;
                case "CurrentPlaybackState":
                    _videoControlPanel.InvokeIfRequired(() => { SetPlaybackState(); });
                    break;
                case "ProcessedFrame":
                    _imageBox.InvokeIfRequired(() => { SetImage(); });
                    break;
            }
        }

        void VideoPlayerForm_DragEnter(object sender, DragEventArgs e)
        {
            // The drop is offered only for exactly one file with a supported extension; several
            // files or non-file data give the no-drop effect.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                var fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (fileNames.Length == 1)
                {
                    string fileName = fileNames[0];
                    // The extension matches in any case, so a camera's ".MP4" is accepted. The
                    // drop handler repeats this check, and the two must stay the same.
                    if (_supportedFileFormats.Any(ff => fileName.EndsWith(ff, StringComparison.OrdinalIgnoreCase)))
                    {
                        // Any effect other than None lets WinForms raise DragDrop for this drop.
                        e.Effect = DragDropEffects.Link;
                        return;
                    }
                }
            }

            e.Effect = DragDropEffects.None;
        }

        void VideoPlayerForm_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                var fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (fileNames.Length == 1)
                {
                    string fileName = fileNames[0];
                    if (_supportedFileFormats.Any(ff => fileName.EndsWith(ff, StringComparison.OrdinalIgnoreCase)))
                    {
                        // A failed load is shown to the user instead of leaving the drag-drop
                        // event as an exception.
                        try
                        {
                            _viewModel.LoadVideoFromFile(fileName);
                        }
                        catch (Exception ex)
                        {
                            HandleException(ex);
                        }
                    }
                }
            }
        }
        
        void _menuItemFileOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // Joined with "|", which works only if each resource string is itself a whole
                // "description|pattern" pair in OpenFileDialog's filter format.
                string filter = String.Format("{0}|{1}", Strings.FileDlg_VideoFiles, Strings.FileDlg_AllFiles);
                string filePath = GetFile(filter);
                // A cancelled dialog gives null, and nothing is loaded. Any exception from
                // loading is shown to the user.
                if (filePath != null)
                {
                    _viewModel.LoadVideoFromFile(filePath);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        void _menuItemFileExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        void _menuItemView360_Click(object sender, EventArgs e)
        {
            // Only the property is set; the check marks change once the view model raises
            // CurrentViewMode and SetViewMode runs.
            _viewModel.CurrentViewMode = VideoPlayerViewModel.ViewMode.View360;
        }

        void _menuItemViewSplit_Click(object sender, EventArgs e)
        {
            _viewModel.CurrentViewMode = VideoPlayerViewModel.ViewMode.SplitView;
        }

        void _menuItemViewFaceDetector_Click(object sender, EventArgs e)
        {
            _viewModel.CurrentViewMode = VideoPlayerViewModel.ViewMode.FaceDetector;
        }
        
        void _menuItemSettingsEdit_Click(object sender, EventArgs e)
        {
            // Playback is paused before the modal dialog opens, and it is not resumed after the
            // dialog closes.
            _viewModel.PauseVideo();
            using (UserSettingsForm frm = new UserSettingsForm())
            {
                frm.ShowDialog(this);
            }
        }

        void _menuItemHelpView_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, "Help", "Help", MessageBoxButtons.OK);
        }
        
        void _menuItemHelpAbout_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, "About", "About", MessageBoxButtons.OK);
        }

        void _btnVideoCtrl_Click(object sender, EventArgs e)
        {
            // One handler serves all three buttons, and sender tells them apart.
            if (sender.Equals(_play))
            {
                _viewModel.PlayVideo();
            }
            else if (sender.Equals(_pause))
            {
                _viewModel.PauseVideo();
            }
            else if (sender.Equals(_stop))
            {
                _viewModel.StopVideo();
            }
        }

        #endregion

        #region Private
               
        void SetViewMode()
        {
            // Each item is checked only when it matches the current mode. This also overrides the
            // toggle that CheckOnClick applied to the clicked item.
            _menuItemViewFaceDetector.Checked = (_viewModel.CurrentViewMode == VideoPlayerViewModel.ViewMode.FaceDetector);
            _menuItemViewSplit.Checked = (_viewModel.CurrentViewMode == VideoPlayerViewModel.ViewMode.SplitView);
            _menuItemView360.Checked = (_viewModel.CurrentViewMode == VideoPlayerViewModel.ViewMode.View360);
        }

        void SetPlaybackState()
        {
            // The button matching the state turns LightBlue and the others go back to
            // SystemColors.Control; a state outside these three leaves all of them plain.
            _play.BackColor = (_viewModel.CurrentPlaybackState == VideoPlayerViewModel.PlaybackState.Playing) ? Color.LightBlue : SystemColors.Control;
            _pause.BackColor = (_viewModel.CurrentPlaybackState == VideoPlayerViewModel.PlaybackState.Paused) ? Color.LightBlue : SystemColors.Control;
            _stop.BackColor = (_viewModel.CurrentPlaybackState == VideoPlayerViewModel.PlaybackState.Stopped) ? Color.LightBlue : SystemColors.Control;
        }

        void SetImage()
        {
            // The view model's frame is handed to the image box as it is.
            _imageBox.Image = _viewModel.ProcessedFrame;
        }
        
        string GetFile(string filter = null)
        {
            // A null or empty filter falls back to the all-files filter.
            if (String.IsNullOrEmpty(filter))
            {
                filter = Strings.FileDlg_AllFiles;
            }

            string filePath = null;

            using (var dlg = new OpenFileDialog())
            {
                dlg.InitialDirectory = "C:\\";
                dlg.Filter = filter;
                // Shown without an owner window, and it blocks until the user closes it.
                var res = dlg.ShowDialog();
                if (res == DialogResult.OK)
                {
                    filePath = dlg.FileName;
                }
            }

            // Null when the dialog was not confirmed with OK.
            return filePath;
        }

        void HandleException(Exception ex)
        {
            // Only the message text is shown, with no caption or exception type.
            MessageBox.Show(ex.Message);
        }

        #endregion
    }
}
