namespace PELLARIO.UI.ExtremeFisheye.VideoPlayer
{
    partial class VideoPlayerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoPlayerForm));
            this._menu = new System.Windows.Forms.MenuStrip();
            this._menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemView360 = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewSplit = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewFaceDetector = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemSettings = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemSettingsEdit = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemHelpView = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this._panelView = new System.Windows.Forms.Panel();
            this._videoControlPanel = new System.Windows.Forms.TableLayoutPanel();
            this._pause = new System.Windows.Forms.Button();
            this._stop = new System.Windows.Forms.Button();
            this._play = new System.Windows.Forms.Button();
            this._imageBox = new Emgu.CV.UI.ImageBox();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._menu.SuspendLayout();
            this._panelView.SuspendLayout();
            this._videoControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._imageBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _menu
            // 
            this._menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemFile,
            this._menuItemView,
            this._menuItemSettings,
            this._menuItemHelp});
            this._menu.Location = new System.Drawing.Point(0, 0);
            this._menu.Name = "_menu";
            this._menu.Size = new System.Drawing.Size(752, 24);
            this._menu.TabIndex = 0;
            // 
            // _menuItemFile
            // 
            this._menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemFileOpen,
            this._menuItemFileExit});
            this._menuItemFile.Name = "_menuItemFile";
            this._menuItemFile.Size = new System.Drawing.Size(37, 20);
            this._menuItemFile.Text = "File";
            // 
            // _menuItemFileOpen
            // 
            this._menuItemFileOpen.Image = global::PELLARIO.UI.ExtremeFisheye.Properties.Resources.file_16;
            this._menuItemFileOpen.Name = "_menuItemFileOpen";
            this._menuItemFileOpen.Size = new System.Drawing.Size(103, 22);
            this._menuItemFileOpen.Text = "Open";
            this._menuItemFileOpen.Click += new System.EventHandler(this._menuItemFileOpen_Click);
            // 
            // _menuItemFileExit
            // 
            this._menuItemFileExit.Image = global::PELLARIO.UI.ExtremeFisheye.Properties.Resources.cancel_16;
            this._menuItemFileExit.Name = "_menuItemFileExit";
            this._menuItemFileExit.Size = new System.Drawing.Size(103, 22);
            this._menuItemFileExit.Text = "Exit";
            this._menuItemFileExit.Click += new System.EventHandler(this._menuItemFileExit_Click);
            // 
            // _menuItemView
            // 
            this._menuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemView360,
            this._menuItemViewSplit,
            this._menuItemViewFaceDetector});
            this._menuItemView.Name = "_menuItemView";
            this._menuItemView.Size = new System.Drawing.Size(44, 20);
            this._menuItemView.Text = "View";
            // 
            // _menuItemView360
            // 
            this._menuItemView360.CheckOnClick = true;
            this._menuItemView360.Name = "_menuItemView360";
            this._menuItemView360.Size = new System.Drawing.Size(146, 22);
            this._menuItemView360.Text = "360 View";
            this._menuItemView360.Click += new System.EventHandler(this._menuItemView360_Click);
            // 
            // _menuItemViewSplit
            // 
            this._menuItemViewSplit.Checked = true;
            this._menuItemViewSplit.CheckOnClick = true;
            this._menuItemViewSplit.CheckState = System.Windows.Forms.CheckState.Checked;
            this._menuItemViewSplit.Name = "_menuItemViewSplit";
            this._menuItemViewSplit.Size = new System.Drawing.Size(146, 22);
            this._menuItemViewSplit.Text = "Split View";
            this._menuItemViewSplit.Click += new System.EventHandler(this._menuItemViewSplit_Click);
            // 
            // _menuItemViewFaceDetector
            // 
            this._menuItemViewFaceDetector.CheckOnClick = true;
            this._menuItemViewFaceDetector.Name = "_menuItemViewFaceDetector";
            this._menuItemViewFaceDetector.Size = new System.Drawing.Size(146, 22);
            this._menuItemViewFaceDetector.Text = "Face Detector";
            this._menuItemViewFaceDetector.Click += new System.EventHandler(this._menuItemViewFaceDetector_Click);
            // 
            // _menuItemSettings
            // 
            this._menuItemSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemSettingsEdit});
            this._menuItemSettings.Name = "_menuItemSettings";
            this._menuItemSettings.Size = new System.Drawing.Size(61, 20);
            this._menuItemSettings.Text = "Settings";
            // 
            // _menuItemSettingsEdit
            // 
            this._menuItemSettingsEdit.Image = global::PELLARIO.UI.ExtremeFisheye.Properties.Resources.settings_16;
            this._menuItemSettingsEdit.Name = "_menuItemSettingsEdit";
            this._menuItemSettingsEdit.Size = new System.Drawing.Size(94, 22);
            this._menuItemSettingsEdit.Text = "Edit";
            this._menuItemSettingsEdit.Click += new System.EventHandler(this._menuItemSettingsEdit_Click);
            // 
            // _menuItemHelp
            // 
            this._menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemHelpView,
            this._menuItemHelpAbout});
            this._menuItemHelp.Name = "_menuItemHelp";
            this._menuItemHelp.Size = new System.Drawing.Size(44, 20);
            this._menuItemHelp.Text = "Help";
            // 
            // _menuItemHelpView
            // 
            this._menuItemHelpView.Image = global::PELLARIO.UI.ExtremeFisheye.Properties.Resources.question_16;
            this._menuItemHelpView.Name = "_menuItemHelpView";
            this._menuItemHelpView.Size = new System.Drawing.Size(127, 22);
            this._menuItemHelpView.Text = "View Help";
            this._menuItemHelpView.Click += new System.EventHandler(this._menuItemHelpView_Click);
            // 
            // _menuItemHelpAbout
            // 
            this._menuItemHelpAbout.Image = global::PELLARIO.UI.ExtremeFisheye.Properties.Resources.exclamation_16;
            this._menuItemHelpAbout.Name = "_menuItemHelpAbout";
            this._menuItemHelpAbout.Size = new System.Drawing.Size(127, 22);
            this._menuItemHelpAbout.Text = "About";
            this._menuItemHelpAbout.Click += new System.EventHandler(this._menuItemHelpAbout_Click);
            // 
            // _panelView
            // 
            this._panelView.AutoSize = true;
            this._panelView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._panelView.Controls.Add(this._imageBox);
            this._panelView.Controls.Add(this._videoControlPanel);
            this._panelView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelView.Location = new System.Drawing.Point(0, 24);
            this._panelView.Name = "_panelView";
            this._panelView.Size = new System.Drawing.Size(752, 777);
            this._panelView.TabIndex = 1;
            // 
            // _videoControlPanel
            // 
            this._videoControlPanel.BackColor = System.Drawing.SystemColors.Control;
            this._videoControlPanel.ColumnCount = 5;
            this._videoControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._videoControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._videoControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._videoControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._videoControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._videoControlPanel.Controls.Add(this._pause, 2, 0);
            this._videoControlPanel.Controls.Add(this._stop, 3, 0);
            this._videoControlPanel.Controls.Add(this._play, 1, 0);
            this._videoControlPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._videoControlPanel.Location = new System.Drawing.Point(0, 724);
            this._videoControlPanel.Name = "_videoControlPanel";
            this._videoControlPanel.RowCount = 1;
            this._videoControlPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._videoControlPanel.Size = new System.Drawing.Size(752, 53);
            this._videoControlPanel.TabIndex = 3;
            // 
            // _pause
            // 
            this._pause.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._pause.FlatAppearance.BorderSize = 0;
            this._pause.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._pause.Image = global::PELLARIO.UI.ExtremeFisheye.Properties.Resources.pause_1;
            this._pause.Location = new System.Drawing.Point(345, 3);
            this._pause.Name = "_pause";
            this._pause.Size = new System.Drawing.Size(62, 47);
            this._pause.TabIndex = 0;
            this._toolTip.SetToolTip(this._pause, "Pause");
            this._pause.UseVisualStyleBackColor = true;
            this._pause.Click += new System.EventHandler(this._btnVideoCtrl_Click);
            // 
            // _stop
            // 
            this._stop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._stop.FlatAppearance.BorderSize = 0;
            this._stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._stop.Image = global::PELLARIO.UI.ExtremeFisheye.Properties.Resources.stop_1;
            this._stop.Location = new System.Drawing.Point(413, 3);
            this._stop.Name = "_stop";
            this._stop.Size = new System.Drawing.Size(62, 47);
            this._stop.TabIndex = 0;
            this._toolTip.SetToolTip(this._stop, "Stop");
            this._stop.UseVisualStyleBackColor = true;
            this._stop.Click += new System.EventHandler(this._btnVideoCtrl_Click);
            // 
            // _play
            // 
            this._play.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._play.FlatAppearance.BorderSize = 0;
            this._play.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._play.Image = global::PELLARIO.UI.ExtremeFisheye.Properties.Resources.play_button_1;
            this._play.Location = new System.Drawing.Point(277, 3);
            this._play.Name = "_play";
            this._play.Size = new System.Drawing.Size(62, 47);
            this._play.TabIndex = 0;
            this._toolTip.SetToolTip(this._play, "Play");
            this._play.UseVisualStyleBackColor = true;
            this._play.Click += new System.EventHandler(this._btnVideoCtrl_Click);
            // 
            // _imageBox
            // 
            this._imageBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._imageBox.FunctionalMode = Emgu.CV.UI.ImageBox.FunctionalModeOption.Minimum;
            this._imageBox.Location = new System.Drawing.Point(0, 0);
            this._imageBox.Name = "_imageBox";
            this._imageBox.Size = new System.Drawing.Size(752, 724);
            this._imageBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._imageBox.TabIndex = 2;
            this._imageBox.TabStop = false;
            // 
            // VideoPlayerForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 801);
            this.Controls.Add(this._panelView);
            this.Controls.Add(this._menu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this._menu;
            this.Name = "VideoPlayerForm";
            this.Text = "Extreme Fisheye";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.VideoPlayerForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.VideoPlayerForm_DragEnter);
            this._menu.ResumeLayout(false);
            this._menu.PerformLayout();
            this._panelView.ResumeLayout(false);
            this._videoControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._imageBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.MenuStrip _menu;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileOpen;
        private System.Windows.Forms.ToolStripMenuItem _menuItemFileExit;
        private System.Windows.Forms.ToolStripMenuItem _menuItemView;
        private System.Windows.Forms.ToolStripMenuItem _menuItemView360;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewSplit;
        private System.Windows.Forms.ToolStripMenuItem _menuItemViewFaceDetector;
        private System.Windows.Forms.ToolStripMenuItem _menuItemSettings;
        private System.Windows.Forms.ToolStripMenuItem _menuItemSettingsEdit;
        private System.Windows.Forms.ToolStripMenuItem _menuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem _menuItemHelpView;
        private System.Windows.Forms.ToolStripMenuItem _menuItemHelpAbout;
        private System.Windows.Forms.Panel _panelView;
        private Emgu.CV.UI.ImageBox _imageBox;
        private System.Windows.Forms.TableLayoutPanel _videoControlPanel;
        private System.Windows.Forms.Button _play;
        private System.Windows.Forms.ToolTip _toolTip;
        private System.Windows.Forms.Button _pause;
        private System.Windows.Forms.Button _stop;
    }
}
