using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using System;
using System.ComponentModel;
using System.Drawing;
using PELLARIO.UI.ExtremeFisheye.Properties;

namespace PELLARIO.App.ExtremeFisheye.VideoPlayer
{
    /// <summary>
    /// Loads, plays and processes a fisheye video. PropertyChanged is raised on the capture's thread too.
    /// </summary>
    public class VideoPlayerViewModel : INotifyPropertyChanged, IDisposable
    {
        #region Init

        public enum ViewMode { View360, SplitView, FaceDetector }

        public enum PlaybackState { Playing, Paused, Stopped }

        public event PropertyChangedEventHandler PropertyChanged;

        VideoCapture _capture;
        CascadeClassifier _faceClassifier;
        ViewMode _currentViewMode = ViewMode.SplitView;
        PlaybackState _currentPlaybackState = PlaybackState.Stopped;
        Mat _processedFrame;

        #endregion

        #region Properties

        /// <summary>
        /// Raises PropertyChanged on every set, also to the same mode, so that the view can undo the
        /// check toggle of a clicked menu item.
        /// </summary>
        public ViewMode CurrentViewMode
        {
            get { return _currentViewMode; }
            set
            {
                _currentViewMode = value;
                OnPropertyChanged("CurrentViewMode");
            }
        }

        public PlaybackState CurrentPlaybackState
        {
            get { return _currentPlaybackState; }
            private set
            {
                _currentPlaybackState = value;
                OnPropertyChanged("CurrentPlaybackState");
            }
        }

        public Mat ProcessedFrame
        {
            get { return _processedFrame; }
            private set
            {
                _processedFrame = value;
                OnPropertyChanged("ProcessedFrame");
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// Throws when the video or the face cascade of the settings can't be read.
        /// </summary>
        public void LoadVideoFromFile(string fileName)
        {
            var faceClassifier = new CascadeClassifier(Settings.Default.FaceCascadeFile);
            var capture = new VideoCapture(fileName);
            // The video that played before ends only now that both could be read.
            Dispose();
            _faceClassifier = faceClassifier;
            _capture = capture;
            _capture.ImageGrabbed += _capture_ImageGrabbed;
            PlayVideo();
        }

        public void PlayVideo()
        {
            if (_capture == null) return;
            _capture.Start();
            CurrentPlaybackState = PlaybackState.Playing;
        }

        public void PauseVideo()
        {
            if (CurrentPlaybackState != PlaybackState.Playing) return;
            _capture.Pause();
            CurrentPlaybackState = PlaybackState.Paused;
        }

        public void StopVideo()
        {
            if (_capture == null) return;
            _capture.Stop();
            CurrentPlaybackState = PlaybackState.Stopped;
        }

        public void Dispose()
        {
            if (_capture != null)
            {
                _capture.ImageGrabbed -= _capture_ImageGrabbed;
                _capture.Dispose();
            }
        }

        #endregion

        #region Private

        void _capture_ImageGrabbed(object sender, EventArgs e)
        {
            var frame = new Mat();
            if (((VideoCapture)sender).Retrieve(frame))
            {
                ProcessedFrame = ProcessFrame(frame);
            }
            else
            {
                StopVideo();
            }
        }

        Mat ProcessFrame(Mat frame)
        {
            switch (CurrentViewMode)
            {
                case ViewMode.View360:
                    return Unwrap(frame);
                case ViewMode.SplitView:
                    Mat panorama = Unwrap(frame);
                    int half = panorama.Cols / 2;
                    var split = new Mat();
                    CvInvoke.VConcat(new Mat(panorama, new Rectangle(0, 0, half, panorama.Rows)), new Mat(panorama, new Rectangle(half, 0, half, panorama.Rows)), split);
                    return split;
                default:
                    foreach (Rectangle face in _faceClassifier.DetectMultiScale(frame, 1.1, 3))
                    {
                        CvInvoke.Rectangle(frame, face, new MCvScalar(0, 0, 255), 2);
                    }
                    return frame;
            }
        }

        /// <summary>
        /// Unwraps the fisheye circle, centred in the frame with half its shorter side as radius: the
        /// columns run once around the circle, the rows from the rim to the centre.
        /// </summary>
        static Mat Unwrap(Mat frame)
        {
            float radius = Math.Min(frame.Cols, frame.Rows) / 2f;
            var polar = new Mat();
            CvInvoke.WarpPolar(frame, polar, new Size((int)radius, (int)(2 * Math.PI * radius)), new PointF(frame.Cols / 2f, frame.Rows / 2f), radius, Inter.Linear, WarpPolarMode.Linear);
            var panorama = new Mat();
            CvInvoke.Rotate(polar, panorama, RotateFlags.Rotate90CounterClockwise);
            return panorama;
        }

        void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
