/*
 * Shows logged events from the database's log history in a grid, filtered by a date range and
 * optionally by one user. The constructor reads the calendar setting and the UI culture, then
 * builds an in-memory table that the grid is bound to. On load both date bounds are set, the user
 * list is filled (an admin user is created first if there are no service users), and the first
 * query runs. Search reruns the same query with the bounds picked through the two date buttons and
 * the selected user, and the label shows the record count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Record;
using System.Threading;
using System.Linq.Expressions;
using BRIRARIA.Utils;
using Common = BRIRARIA.Utils.Common;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmShowEvent : Form
    {

        #region Fields

        /// <summary>
        /// Kept parallel to the users combo box: the id at index i belongs to item i, with -1 at
        /// index 0 for the all-users entry.
        /// </summary>
        private readonly List<int> _userIds = new List<int>();

        /// <summary>
        /// Rows are rebuilt on every query; the grid shows this table's default view.
        /// </summary>
        private DataTable _dtShowEvents;

        private bool _IsPersionLanguage;
        private bool _IsSolarCalendar;

        private DateTime _LogStartDateTime;
        private DateTime _LogEndDateTime;
        #endregion


        #region Constructor
        public FrmShowEvent()
        {
            InitializeComponent();
            _IsSolarCalendar = IsCalendarTypeSolar();
            _IsPersionLanguage = IsLanguageTypePersian();
            // Must run after the language check, because column setup reads _IsPersionLanguage to
            // set the grid's right-to-left mode.
            PrepareShowEventsGridView();
        }
        #endregion

        #region Private Methods

        private bool IsLanguageTypePersian()
        {
            // Matches case-insensitively anywhere in the culture's English name, so a name like
            // "Persian (Iran)" counts.
            return Thread.CurrentThread.CurrentUICulture.EnglishName.ToLower().Contains("persian");
        }

        private bool IsCalendarTypeSolar()
        {
            using (EOSDB db = DALUtils.CreateNewEOSDB(false))
            {
                LightSetting lightSetting = db.GetApplicationSettings();
                if (lightSetting != null)
                {
                    return (lightSetting.DateType == BrirariaClocks.DateType.Solar);
                }
            }
            // No settings row means the Gregorian format is used.
            return false;
        }

        /// <summary>
        ///     setup columns appearance in datagridview
        /// </summary>
        private void PrepareShowEventsGridView()
        {
            if (!AddDatagridColumns()) return;
            // Any missing column name throws here and the remaining widths are skipped; the empty
            // catch keeps the form usable.
            try
            {
                //LogId
                dgShowEventList.Columns["LogId"].Width = 50;
                //LogDateTimeShamsi
                dgShowEventList.Columns["LogDateTimeShamsi"].Width = 120;
                //LogDateTime
                dgShowEventList.Columns["LogDateTime"].Width = 120;
                //UserName
                dgShowEventList.Columns["UserName"].Width = 100;
                //LogDescription
                dgShowEventList.Columns["LogDescription"].Width = 950;
            }
            catch
            {
            }
            for (var i = 0; i < dgShowEventList.Columns.Count; i++)
            {
                // Relies on the grid generating its columns in the same order the DataTable
                // defines them.
                dgShowEventList.Columns[i].HeaderText = _dtShowEvents.Columns[i].Caption;
                dgShowEventList.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
            }
            // The numeric date column is only kept for data; the formatted text column is what
            // users see.
            dgShowEventList.Columns["LogDateTime"].Visible = false;
        }

        /// <summary>
        ///     add columns of show event table to datatable
        /// </summary>
        /// <returns></returns>
        private bool AddDatagridColumns()
        {
            _dtShowEvents = new DataTable("ShowEvents");

            DataColumn objCol = null;

            objCol = new DataColumn("LogId", Type.GetType("System.Int64"))
            { Caption = AppResources.LogIdStr };
            _dtShowEvents.Columns.Add(objCol);

            // Holds the date as the number formed by its yyyyMMdd digits, so numeric order matches
            // calendar order.
            objCol = new DataColumn("LogDateTime", Type.GetType("System.Int64"))
            {
                Caption = AppResources.CreationDateTimeStr
            };
            _dtShowEvents.Columns.Add(objCol);

            objCol = new DataColumn("LogDateTimeShamsi", Type.GetType("System.String"))
            {
                Caption = AppResources.CreationDateTimeStr
            };
            _dtShowEvents.Columns.Add(objCol);

            objCol = new DataColumn("UserName", Type.GetType("System.String"))
            { Caption = AppResources.UserNameStr, };
            _dtShowEvents.Columns.Add(objCol);

            objCol = new DataColumn("LogDescription", Type.GetType("System.String"))
            { Caption = AppResources.OperationDescriptionStr };
            _dtShowEvents.Columns.Add(objCol);

            // Newest entries first, assuming log ids grow over time; grid header clicks can still
            // re-sort.
            _dtShowEvents.DefaultView.Sort = "LogId desc";
            dgShowEventList.DataSource = _dtShowEvents;
            dgShowEventList.RightToLeft = _IsPersionLanguage ? RightToLeft.Yes : RightToLeft.No;
            // Binding the DataSource makes the grid auto-generate one column per DataTable column.
            return dgShowEventList.Columns.Count > 0;
        }

        private void FrmShowEventFormClosing(object sender, FormClosingEventArgs e)
        {
            // Shown with ShowDialog, the window closes: Mono ends ShowDialog and enables the other
            // windows again only when the dialog closes (.NET also when it is hidden). Shown without
            // it, closing only hides it, so the same instance can be shown again.
            e.Cancel = !Modal;
            Visible = false;
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            // Closing ends ShowDialog on .NET and on Mono (hiding ends it on .NET only).
            Close();
        }

        public int GetActiveCount()
        {
            // Counts rows currently displayed, which can be fewer than the count shown in the
            // label when some logs were skipped.
            return dgShowEventList.Rows.Count;
        }
        #endregion

        private void FrmShowEventsLoad(object sender, EventArgs e)
        {
            long recCount;
            try
            {
                // Both bounds start at the current moment; the user widens the range with the two
                // date buttons.
                DateTime dt = DateTime.Now;
                btnFromDateTime.Text = Common.GetShamsiDate(dt, false);
                _LogStartDateTime = dt;
                dt = DateTime.Now;
                btnEndDateTime.Text = Common.GetShamsiDate(dt, false);
                _LogEndDateTime = dt;
            }
            catch (Exception ex)
            {
                // A failure here is only reported; loading continues with whatever bounds were
                // set.
                PelriLio.MessageBox.Show(ex.Message, false);
            }

            // Must come before the query, which reads the selected user id from _userIds.
            FillUsersCombobox();

            recCount = LoadEventLogHistory();
            lblRecordCount.Text = recCount.ToString();
        }

        private void FillUsersCombobox()
        {
            using (EOSDB db = DALUtils.CreateNewEOSDB(false))
            {
                IQueryable<User> serviceUsers = db.GetServiceUsers(true);
                // With no service users, an admin account is added so the list is not empty.
                if (serviceUsers.Count() == 0)
                {
                    var adminUser = new User
                    {
                        UserName = AppResources.AdminUserNameStr,
                        UserType = UserType.Admin,
                    };

                    // The password is stored encrypted, with a key built from the product name and
                    // the user type.
                    adminUser.UserPass = Crypto.RijndaelEncrypt("123", "BRIRARIA.HardwareManager" + adminUser.UserType.ToString());
                    adminUser.UserServicePerms = 0;
                    adminUser.LastLoginDateTime = DateTime.Now;
                    adminUser.IsActive = true;
                    // Up to five insert attempts one second apart; the loop stops at the first
                    // successful submit.
                    for (var i = 0; i < 5; i++)
                    {
                        try
                        {
                            db.Users.InsertOnSubmit(adminUser);
                            db.SubmitChanges();
                            break;
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }
                users.BeginUpdate();
                users.Items.Clear();
                _userIds.Clear();
                // Enumerating the query again here reaches the database again, so an admin just
                // inserted appears too.
                foreach (User type in serviceUsers)
                {
                    // The all-users entry is added just before the first real user, so it only
                    // exists when at least one user does.
                    if (users.Items.Count == 0)
                    {
                        users.Items.Add(AppResources.ALLUsers);
                        _userIds.Add(-1);
                    }
                    users.Items.Add(type.UserName);
                    _userIds.Add(type.UserId);
                }
                users.EndUpdate();
                users.SelectedIndex = 0;
            }

        }

        private long LoadEventLogHistory()
        {
            using (var db = DALUtils.CreateNewEOSDB(false))
            {
                // Clearing first makes every search replace the previous results instead of adding
                // to them.
                _dtShowEvents.Clear();

                string userName;
                string loginTime = String.Empty;
                // The combo index picks the id, so this needs FillUsersCombobox to have run.
                int userId = _userIds[users.SelectedIndex];
                var logs = db.LogHistorys.Where(Condition(userId)).ToList();
                if (logs != null && logs.Count > 0)
                {
                    foreach (var log in logs)
                    {
                        try
                        {
                            // A log whose user cannot be looked up is left out of the grid.
                            userName = db.GetServiceUser(log.UserId).UserName;
                        }
                        catch { continue; }

                        if (_IsSolarCalendar)
                        {
                            loginTime = Common.GetShamsiDate(log.LogDateTime, true);
                        }
                        else
                        {
                            // Example: three thirty in the afternoon shows as hour 15 with its
                            // minutes, after the year/month/day part.
                            loginTime = log.LogDateTime.ToString("yyyy/MM/dd HH:mm");
                        }

                        var newRow = _dtShowEvents.NewRow();
                        newRow["UserName"] = userName;
                        newRow["LogId"] = log.LogId;
                        newRow["LogDateTime"] = Convert.ToInt64(log.LogDateTime.ToString("yyyyMMdd"));
                        newRow["LogDateTimeShamsi"] = loginTime;
                        newRow["LogDescription"] = log.LogDescription;
                        _dtShowEvents.Rows.Add(newRow);
                    }
                }
                // Counts every fetched log, including those skipped because their user lookup
                // failed.
                return logs.Count;
            }
        }

        private Expression<Func<LogHistory, bool>> Condition(int userId)
        {
            // The all-users entry carries -1, so only a real id adds the user filter.
            if (userId > 0)
            {
                // Both bounds are inclusive, and the fields are read when ToList runs the query,
                // so the latest picked values apply.
                return n => (n.LogDateTime >= _LogStartDateTime &&
                   n.LogDateTime <= _LogEndDateTime && n.UserId == userId);
            }
            else
            {
                return n => (n.LogDateTime >= _LogStartDateTime &&
                  n.LogDateTime <= _LogEndDateTime);
            }
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            lblRecordCount.Text = DoSearch();
        }

        private string DoSearch()
        {
            long recCount = LoadEventLogHistory();
            return recCount.ToString();
        }

        private void btnFromDateTime_Click(object sender, EventArgs e)
        {
            FrmDateTime frm = new FrmDateTime(false);
            frm.DateTime = DateTime.Now;
            // The bounds and the button text only change when the picker returns OK.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                frm.BringToFront();
                // Both date buttons share this handler; a Tag equal to the start button's selects
                // the start bound, any other the end bound.
                if ((sender as Button).Tag == btnFromDateTime.Tag)
                    _LogStartDateTime = frm.DateTime;
                else
                    _LogEndDateTime = frm.DateTime;

                (sender as Button).Text = AppUtils.FormatDateTime(frm.DateTime, false, false);
            }
        }
    }
}
