using System.Configuration;

namespace PELLARIO.UI.ExtremeFisheye.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        static readonly Settings _default = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return _default; }
        }

        /// <summary>
        /// The Haar cascade that the face detector reads when a video is loaded.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("/usr/share/opencv4/haarcascades/haarcascade_frontalface_default.xml")]
        public string FaceCascadeFile
        {
            get { return (string)this["FaceCascadeFile"]; }
            set { this["FaceCascadeFile"] = value; }
        }
    }
}
