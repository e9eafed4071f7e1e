using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace WinServiceUpdater
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Status window of one update run; Program opens it only after IsPrerequisiteOk passed.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }

        private async void MainForm_Shown(object sender, EventArgs e)
        {
            // The files are replaced off the UI thread so the window stays drawn during the copy,
            // then the window closes and the updater ends.
            await Task.Run(() => Helper.ReplaceFiles());
            Close();
        }
    }
}
