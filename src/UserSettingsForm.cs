using System.Windows.Forms;

namespace PELLARIO.UI.ExtremeFisheye.Settings
{
    /// <summary>
    /// Edits the user settings in place: OK saves them, any other close drops the changes.
    /// </summary>
    public partial class UserSettingsForm : Form
    {
        public UserSettingsForm()
        {
            InitializeComponent();
            _propertyGrid.SelectedObject = Properties.Settings.Default;
        }

        void UserSettingsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                Properties.Settings.Default.Save();
            }
            else
            {
                Properties.Settings.Default.Reload();
            }
        }
    }
}
