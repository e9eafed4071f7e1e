using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// The MDI page of the Hardware tab: the list of clocks. Double-click (or Edit) opens a clock
    /// in FrmMain's detail form; the list is read again after a detail form saved.
    /// </summary>
    public partial class FrmHardware : Form
    {
        private List<Hardware> _hardwares = new List<Hardware>();
        private bool _changed = true;

        public FrmHardware()
        {
            InitializeComponent();
        }

        /// <summary>The Hardware tab of the main ribbon.</summary>
        public RibbonTab RibbonTab { get; set; }

        /// <summary>The ids of the clocks of the services shown; empty shows every clock.</summary>
        public List<int> HardwareListIds { get; } = new List<int>();

        /// <summary>Marks the list as out of date (a detail form saved) and reloads it.</summary>
        public void SetChanged(bool changed)
        {
            _changed |= changed;
            if (_changed && Visible) LoadHardwares();
        }

        public int RecordCount() => _hardwares.Count;

        /// <summary>The name of the clock in the given row, or empty.</summary>
        public string GetHardwareName(int index) =>
            index >= 0 && index < hardwareGrid.Rows.Count ? Convert.ToString(hardwareGrid.Rows[index].Cells[colName.Index].Value) : string.Empty;

        private void FrmHardware_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible) LoadHardwares();
        }

        private void LoadHardwares()
        {
            try
            {
                using (EOSDB eosdb = DALUtils.CreateNewEOSDB())
                {
                    _hardwares = (eosdb.GetHardwares() ?? new List<Hardware>())
                        .Where(h => HardwareListIds.Count == 0 || HardwareListIds.Contains(h.HardwareId)).ToList();
                    hardwareGrid.Rows.Clear();
                    foreach (Hardware h in _hardwares)
                    {
                        hardwareGrid.Rows.Add(h.HardwareId, h.HardwareName, h.HardwareCode, h.HardwareSerialNumber,
                            BRIRARIATypesToString.HardwareTypesToString(h.HardwareType), h.HardwareGroup?.HardwareGroupName,
                            h.IsActive ? AppResources.ActivateStr : AppResources.DeactivateStr);
                    }
                }
                _changed = false;
            }
            catch (Exception ex)
            {
                AppUtils.Log("FrmHardware.LoadHardwares() -> " + ex.Message);
            }
        }

        private void EditSelected()
        {
            if (hardwareGrid.CurrentRow == null) return;
            ((FrmMain)MdiParent)?.EditHardware(Convert.ToInt32(hardwareGrid.CurrentRow.Cells[colId.Index].Value));
        }

        private void hardwareGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) EditSelected();
        }

        private void menuEdit_Click(object sender, EventArgs e)
        {
            EditSelected();
        }

        private void menuGroups_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmHardwareGroups())
            {
                frm.ShowDialog();
            }
            LoadHardwares();
        }

        private void menuRefresh_Click(object sender, EventArgs e)
        {
            LoadHardwares();
        }
    }
}
