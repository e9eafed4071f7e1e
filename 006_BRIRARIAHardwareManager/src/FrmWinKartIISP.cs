using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.Utils.Service;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Progress of the service's WinKart record replay (IISP), one line per hardware group. The
    /// service reports a percent per group; a group below 100 counts as active. The service form
    /// keeps one instance and shows it on demand, so closing the window only hides it.
    /// </summary>
    public partial class FrmWinKartIISP : Form
    {
        private readonly object _statesLock = new object();
        private readonly Dictionary<int, KeyValuePair<string, int>> _states = new Dictionary<int, KeyValuePair<string, int>>();

        public FrmWinKartIISP()
        {
            InitializeComponent();
        }

        public BRIRARIAWinServiceHardwareMonitor BRIRARIAWinServiceHardwareMonitor { get; set; }

        /// <summary>
        /// Records the state of one group; it may be called from the monitor's socket thread.
        /// </summary>
        public void UpdateHardwareGroupState(int hardwareGroupId, string hardwareGroupName, int iispState)
        {
            lock (_statesLock)
            {
                _states[hardwareGroupId] = new KeyValuePair<string, int>(hardwareGroupName, iispState);
            }
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke(new Action(RefreshList));
            else
                RefreshList();
        }

        public int GetActiveCount()
        {
            lock (_statesLock)
            {
                return _states.Values.Count(state => state.Value < 100);
            }
        }

        private void RefreshList()
        {
            List<KeyValuePair<int, KeyValuePair<string, int>>> states;
            lock (_statesLock)
            {
                states = _states.OrderBy(state => state.Value.Key).ToList();
            }
            groups.BeginUpdate();
            groups.Items.Clear();
            foreach (var state in states)
            {
                var item = new ListViewItem(state.Value.Key);
                item.SubItems.Add(state.Value.Value + " %");
                item.SubItems.Add(state.Value.Value < 100 ? "Processing" : "Finished");
                groups.Items.Add(item);
            }
            groups.EndUpdate();
        }

        private void FrmWinKartIISPFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            Hide();
        }

        private void FrmWinKartIISPVisibleChanged(object sender, EventArgs e)
        {
            if (Visible) RefreshList();
        }
    }
}
