using Emgu.CV;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PELLARIO.App.ExtremeFisheye.VideoPlayer;
using PELLARIO.UI.ExtremeFisheye.Settings;
using PELLARIO.UI.ExtremeFisheye.VideoPlayer;
using Xunit;
using UserSettings = PELLARIO.UI.ExtremeFisheye.Properties.Settings;
using State = PELLARIO.App.ExtremeFisheye.VideoPlayer.VideoPlayerViewModel.PlaybackState;

namespace PELLARIO.UI.ExtremeFisheye.Tests
{
    // Drives the main window joined to the view model as the program joins them, on videos that ffmpeg makes.
    public sealed class VideoPlayerTests : IDisposable
    {
        // The first frame red, the others blue.
        static readonly string RedThenBlue = Video("CLIP.MP4", "-f lavfi -i color=blue:s=64x48:r=10:d=1.5 -vf \"drawbox=c=red:t=fill:enable=eq(n\\,0)\"");

        readonly VideoPlayerViewModel _viewModel = new VideoPlayerViewModel();
        readonly VideoPlayerForm _form;

        public VideoPlayerTests()
        {
            _form = new VideoPlayerForm(_viewModel);
            _form.Show();
        }

        public void Dispose()
        {
            // The form goes first, as in Program, where the view model outlives the window.
            _form.Dispose();
            _viewModel.Dispose();
        }

        [Fact]
        public void Start_OpensTheWindowInSplitView()
        {
            Assert.Equal("File View Settings Help", String.Join(" ", Get<MenuStrip>("_menu").Items.Cast<ToolStripItem>().Select(i => i.Text)));
            Assert.True(Get<ToolStripMenuItem>("_menuItemViewSplit").Checked);
            Assert.Equal(VideoPlayerViewModel.ViewMode.SplitView, _viewModel.CurrentViewMode);
        }

        [Fact]
        public void FileOpen_Cancelled_LoadsAndShowsNothing()
        {
            Form dialog = Assert.Single(Dialogs(() => Click("_menuItemFileOpen")));
            Assert.DoesNotContain("MessageBox", dialog.GetType().FullName);
            Assert.Equal(State.Stopped, _viewModel.CurrentPlaybackState);
        }

        [Fact]
        public void Drop_TakesOneMp4InAnyCase_AndPlaysIt()
        {
            // Only one file with an .mp4 extension, in any case, is accepted.
            Assert.Equal(DragDropEffects.Link, Drag("VideoPlayerForm_DragEnter", "a.mp4"));
            Assert.Equal(DragDropEffects.Link, Drag("VideoPlayerForm_DragEnter", RedThenBlue));
            Assert.Equal(DragDropEffects.None, Drag("VideoPlayerForm_DragEnter", "a.avi"));
            Assert.Equal(DragDropEffects.None, Drag("VideoPlayerForm_DragEnter", "a.mp4", "b.mp4"));
            // Rejected drops show no dialog.
            Assert.Empty(Dialogs(() => Drag("VideoPlayerForm_DragDrop", "a.avi")));
            Assert.Empty(Dialogs(() => Drag("VideoPlayerForm_DragDrop", "a.mp4", "b.mp4")));
            Drag("VideoPlayerForm_DragDrop", RedThenBlue);
            Until(() => Get<Emgu.CV.UI.ImageBox>("_imageBox").Image != null);
            Assert.Equal(State.Playing, _viewModel.CurrentPlaybackState);
        }

        [Fact]
        public void PlayPauseStop_DriveThePlayback_AndHighlightTheCurrentButton()
        {
            // With no video loaded these clicks must not throw and leave playback stopped.
            Click("_play");
            Click("_pause");
            Click("_stop");
            Assert.Equal(State.Stopped, _viewModel.CurrentPlaybackState);
            _viewModel.LoadVideoFromFile(RedThenBlue);
            // Waits for a blue frame, so playback is past the red first frame and play after stop
            // has to rewind.
            NextFrame(f => Colour(f, 0, 0) == 'B');
            Click("_pause");
            Assert.Equal("_pause", Highlighted());
            Click("_stop");
            Assert.Equal("_stop", Highlighted());
            // Lets the stop settle and drains queued messages, so the first frame seen after play
            // is the rewound red one.
            Thread.Sleep(300);
            Application.DoEvents();
            Click("_play");
            Assert.Equal("_play", Highlighted());
            Assert.Equal('R', Colour(NextFrame(f => true), 0, 0));
            // The clip lasts 1.5 s at 10 fps; at its end playback stops by itself and the stop
            // button lights.
            Until(() => Highlighted() == "_stop");
            Assert.Equal(State.Stopped, _viewModel.CurrentPlaybackState);
        }

        [Fact]
        public void ViewModes_UnwrapTheFisheyeCircle_AndKeepOneModeChecked()
        {
            // Coloured by the sides of the centre: 0-90° yellow, 90-180° green, 180-270° black, 270-360° red.
            _viewModel.LoadVideoFromFile(Video("sectors.mp4", "-f lavfi -i color=black:s=96x96:r=5:d=3 -vf \"geq=r=255*gte(X\\,W/2):g=255*gte(Y\\,H/2):b=0\""));
            Click("_menuItemView360");
            // A second click on the checked mode must leave it checked.
            Click("_menuItemView360");
            Assert.Equal("True False False", String.Join(" ", new[] { "_menuItemView360", "_menuItemViewSplit", "_menuItemViewFaceDetector" }.Select(i => Get<ToolStripMenuItem>(i).Checked)));
            // Only the 360 panorama has 48 rows from the 96-pixel source, so waiting on the size
            // skips frames made in the previous mode.
            Mat panorama = NextFrame(f => f.Rows == 48);
            int w = panorama.Cols;
            // Samples the middle of each quarter of the width at mid-height; each quarter should
            // show one 90° sector, in order.
            Assert.Equal("YGKR", String.Concat(new[] { w / 8, w * 3 / 8, w * 5 / 8, w * 7 / 8 }.Select(x => Colour(panorama, x, 24))));
            Click("_menuItemViewSplit");
            Mat split = NextFrame(f => f.Rows == 96);
            // Split view stacks two halves of the panorama: 96 rows at half its width.
            Assert.Equal(w / 2, split.Cols);
            // Row 24 is the first half and row 72 the second, so reading both left to right gives
            // the same YGKR.
            Assert.Equal("YGKR", String.Concat(new[] { 24, 72 }.SelectMany(y => new[] { w / 8, w * 3 / 8 }.Select(x => Colour(split, x, y)))));
        }

        [Fact]
        public void FaceDetector_FramesTheFace_AndNothingWithoutOne()
        {
            string face = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "face.png");
            Click("_menuItemViewFaceDetector");
            _viewModel.LoadVideoFromFile(Video("face.mp4", "-loop 1 -i " + face + " -r 5 -t 1"));
            // The face frames are 100 rows high; the box must cover the centre without spanning
            // the whole frame.
            Rectangle box = RedBox(NextFrame(f => f.Rows == 100));
            Assert.True(box.Contains(35, 35) && box.Contains(65, 65) && box.Width < 80, box.ToString());
            // Scaling to 120 tells these frames apart from the upright clip's by size.
            _viewModel.LoadVideoFromFile(Video("upside-down.mp4", "-loop 1 -i " + face + " -vf vflip,scale=120:120 -r 5 -t 1"));
            Assert.Equal(Rectangle.Empty, RedBox(NextFrame(f => f.Rows == 120)));
        }

        [Fact]
        public void SettingsEdit_Pauses_SavesOnOk_DropsOnCancel_AndTheNextLoadReadsIt()
        {
            string saved = UserSettings.Default.FaceCascadeFile, missing = Path.Combine(Path.GetTempPath(), "missing.xml");
            try
            {
                _viewModel.LoadVideoFromFile(RedThenBlue);
                Form dialog = Assert.Single(Dialogs(() => Click("_menuItemSettingsEdit"), Answer(missing, DialogResult.OK)));
                Assert.IsType<UserSettingsForm>(dialog);
                Assert.Equal(State.Paused, _viewModel.CurrentPlaybackState);
                // Reload reads the stored value, so this passes only if OK saved it.
                UserSettings.Default.Reload();
                Assert.Equal(missing, UserSettings.Default.FaceCascadeFile);
                Dialogs(() => Click("_menuItemSettingsEdit"), Answer("changed.xml", DialogResult.Cancel));
                // Cancel must put back the value set while the dialog was open.
                Assert.Equal(missing, UserSettings.Default.FaceCascadeFile);
                // The next load reads the cascade path, and a missing file's error names it.
                Assert.Contains(missing, Assert.ThrowsAny<Exception>(() => _viewModel.LoadVideoFromFile(RedThenBlue)).Message);
            }
            finally
            {
                // Settings persist between runs, so the original value is restored even when an
                // assertion fails.
                UserSettings.Default.FaceCascadeFile = saved;
                UserSettings.Default.Save();
            }
        }

        [Fact]
        public void HelpAndAbout_ShowOneMessageBoxEach()
        {
            Assert.Single(Dialogs(() => Click("_menuItemHelpView")));
            Assert.Single(Dialogs(() => Click("_menuItemHelpAbout")));
        }

        [Fact]
        public void FileThatIsNoVideo_ShowsItsMessage_AndPlaybackGoesOn()
        {
            string text = Path.Combine(Path.GetTempPath(), "text.mp4");
            File.WriteAllText(text, "no video");
            Assert.Contains(text, Assert.ThrowsAny<Exception>(() => _viewModel.LoadVideoFromFile(text)).Message);
            _viewModel.LoadVideoFromFile(RedThenBlue);
            // A failed drop shows one message and leaves the playing video running.
            Assert.Single(Dialogs(() => Drag("VideoPlayerForm_DragDrop", text)));
            Assert.Equal(State.Playing, _viewModel.CurrentPlaybackState);
        }

        [Fact]
        public void Exit_ClosesTheWindow_AndEndsFfmpeg()
        {
            _viewModel.LoadVideoFromFile(RedThenBlue);
            NextFrame(f => true);
            Click("_menuItemFileExit");
            Assert.True(_form.IsDisposed);
            _viewModel.Dispose();
            // Every Video call has waited for its ffmpeg, so any ffmpeg left belongs to the view
            // model.
            Until(() => Process.GetProcessesByName("ffmpeg").Length == 0);
        }

        static string Video(string name, string input)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            // WaitForExit makes sure the file is complete before it is used; -y overwrites the
            // file from an earlier run.
            Process.Start(new ProcessStartInfo("ffmpeg", String.Format("-v error -y {0} -pix_fmt yuv420p {1}", input, path)) { UseShellExecute = false }).WaitForExit();
            return path;
        }

        T Get<T>(string field)
        {
            // Reads private fields by name, so renaming a form field breaks these tests.
            return (T)typeof(VideoPlayerForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
        }

        void Click(string control)
        {
            var button = Get<object>(control) as Button;
            if (button != null) button.PerformClick();
            else Get<ToolStripItem>(control).PerformClick();
        }

        string Highlighted()
        {
            // Joins every light-blue button, so a match means exactly that one is lit.
            return String.Join(" ", new[] { "_play", "_pause", "_stop" }.Where(b => Get<Button>(b).BackColor == Color.LightBlue));
        }

        DragDropEffects Drag(string handler, params string[] files)
        {
            var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            // Calls the private handler as Windows would; the effect starts as None, so an
            // untouched event reads as rejected.
            typeof(VideoPlayerForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_form, new object[] { _form, e });
            return e.Effect;
        }

        // The first wanted frame that the view model hands on from now on.
        Mat NextFrame(Func<Mat, bool> wanted)
        {
            Mat frame = null;
            PropertyChangedEventHandler changed = (s, e) =>
            {
                Mat processed = _viewModel.ProcessedFrame;
                if (e.PropertyName == "ProcessedFrame" && frame == null && wanted(processed)) frame = processed;
            };
            // Subscribing before the wait makes only frames handed on from now on count.
            _viewModel.PropertyChanged += changed;
            Until(() => frame != null);
            _viewModel.PropertyChanged -= changed;
            return frame;
        }

        static void Until(Func<bool> condition)
        {
            // Polls every 10 ms for up to 10 s, pumping messages so the UI events and timers run.
            for (var clock = Stopwatch.StartNew(); !condition() && clock.ElapsedMilliseconds < 10000; Thread.Sleep(10))
            {
                Application.DoEvents();
            }
            // Checks again so that a timeout fails the test.
            Assert.True(condition());
        }

        // Runs the action while a timer answers each modal dialog that it opens, by default with Cancel.
        static List<Form> Dialogs(Action action, Action<Form> answer = null)
        {
            var dialogs = new List<Form>();
            // A Forms timer ticks on the UI thread, inside the modal loop that action blocks in.
            using (var timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    // The list keeps a dialog from being answered twice; ToList copies OpenForms
                    // because closing a form changes it.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !dialogs.Contains(f)).ToList())
                    {
                        dialogs.Add(dialog);
                        (answer ?? (f => f.DialogResult = DialogResult.Cancel))(dialog);
                    }
                };
                timer.Start();
                action();
            }
            return dialogs;
        }

        // Edits the cascade file as the property grid does, then closes the settings dialog.
        static Action<Form> Answer(string faceCascadeFile, DialogResult result)
        {
            return dialog =>
            {
                UserSettings.Default.FaceCascadeFile = faceCascadeFile;
                dialog.DialogResult = result;
            };
        }

        // K, R, G, Y or B: which of red, green and blue are bright at the pixel.
        static char Colour(Mat frame, int x, int y)
        {
            Color pixel = frame.Bitmap.GetPixel(x, y);
            // Blue wins; otherwise red adds 1 and green 2, so bright red and green give index 3,
            // 'Y'.
            return (pixel.B > 128) ? 'B' : "KRGY"[(pixel.R > 128 ? 1 : 0) + (pixel.G > 128 ? 2 : 0)];
        }

        static Rectangle RedBox(Mat frame)
        {
            Bitmap bitmap = frame.Bitmap;
            var red = (from x in Enumerable.Range(0, bitmap.Width)
                       from y in Enumerable.Range(0, bitmap.Height)
                       where bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()
                       select new Point(x, y)).ToList();
            // FromLTRB excludes right and bottom, hence +1: red at x 10 to 20 gives width 11.
            return red.Any() ? Rectangle.FromLTRB(red.Min(p => p.X), red.Min(p => p.Y), red.Max(p => p.X) + 1, red.Max(p => p.Y) + 1) : Rectangle.Empty;
        }
    }
}
