/*
 * Lists the stored person records in a grid, and lets the user search, add, edit and delete them
 * through an inline edit panel. The grid's columns come from a DataTable built in the constructor,
 * and LoadPersonItemsFromDB fills that table from the PersonItems table and binds it through a
 * BindingSource that both search boxes filter. Clicking a row copies it into the edit fields and
 * into _currentId, which btnOk_Click and btnDeletePerson_Click use to find the record to change.
 * After each save or delete the table is rebuilt from the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Record;
using BrirariaClocks;
using PelriLio;

using System.Data.Linq;
using MessageBox = PelriLio.MessageBox;


namespace BRIRARIA.HardwareManager
{
  public partial class FrmShowPeopleList : Form
  {
    #region private member
    /// <summary>
    /// Created in the constructor; no other member of the class reads it.
    /// </summary>
    private PersianCalendar _persianCalendar;
    /// <summary>
    /// Holds one row per person, with columns named exactly as the grid columns; every lookup by
    /// column name in this class depends on those names.
    /// </summary>
    private DataTable _dtShowPeoples;
    private bool _IsPersionLanguage;
    private bool _IsSolarCalendar;
    private DateTime _LogStartDateTime;
    private DateTime _LogEndDateTime;
    /// <summary>
    /// Either "New" or "Edit", set by the add and edit buttons and checked by btnOk_Click to choose
    /// between insert and update; while it is empty, btnOk_Click takes neither branch.
    /// </summary>
    private string _changeMode = string.Empty;
    /// <summary>
    /// Id of the person last copied into the edit fields by FillPersonItems; ClearItems sets it to
    /// 0, and edit and delete refuse any value of zero or less.
    /// </summary>
    private long _currentId;
    /// <summary>
    /// Sits between the DataTable and the grid so that the search boxes can set Filter without
    /// touching the table itself.
    /// </summary>
    private BindingSource _bindingSource = new BindingSource();

    private readonly List<int> _hardwares = new List<int>();
    private readonly List<int> _hardwareGroups = new List<int>();
    private readonly List<int> _UpdateStatus = new List<int>();
    private readonly List<int> _hardwareUpdateTypes = new List<int>();
    #endregion

    #region Class m
    /// <summary>
    /// The grid columns must exist before the form loads, because FrmShowPeopleListLoad fills the
    /// table that PrepareShowEventsGridView creates here.
    /// </summary>
    public FrmShowPeopleList()
    {
      InitializeComponent();
      this._persianCalendar = new PersianCalendar();
      this._IsSolarCalendar = IsCalendarTypeSolar();
      this._IsPersionLanguage = IsLanguageTypePersian();
      this.PrepareShowEventsGridView();
    }

    /// <summary>
    /// Checks the English name of the UI culture, so "Persian (Iran)" gives true; the result sets
    /// the grid's right-to-left layout.
    /// </summary>
    bool IsLanguageTypePersian()
    {
      return System.Threading.Thread.CurrentThread.CurrentUICulture.EnglishName.ToLower().Contains("persian");
    }

    /// <summary>
    /// Reads the application settings once per form instance and gives false when no settings
    /// record exists.
    /// </summary>
    bool IsCalendarTypeSolar()
    {
      using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
      {
        var m = brirariaDB.GetApplicationSettings();
        if (m != null)
          return m.DateType == DateType.Solar;
      }
      return false;
    }

    /// <summary>
    /// The loop pairs grid column c with table column c by position. This holds because the grid
    /// generated its columns from the table in the same order, and the Mono fallback inserts the
    /// image column at the table's index. Setting widths and visibility by name would throw if any
    /// of these names were missing.
    /// </summary>
    private void PrepareShowEventsGridView()
    {
      if (AddDatagridColumns())
      {
        for (var c = 0; c < this._dtShowPeoples.Columns.Count; c++)
        {
          //Assign Datagrid Header Text
          this.dgShowPeopleList.Columns[c].HeaderText = this._dtShowPeoples.Columns[c].Caption;

          //to enable sorting
          this.dgShowPeopleList.Columns[c].SortMode = DataGridViewColumnSortMode.Automatic;
        }

        //Setting datagridview column properties               
        this.dgShowPeopleList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

        // Row headers are clicked to select a person; see dgShowPeopleList_RowHeaderMouseClick.
        this.dgShowPeopleList.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;

        this.dgShowPeopleList.Columns["FullName"].Width = 200;
        this.dgShowPeopleList.Columns["Section"].Width = 150;
        this.dgShowPeopleList.Columns["SmsPermission"].Width = 100;
        this.dgShowPeopleList.Columns["ParentMobile1"].Width = 100;
        this.dgShowPeopleList.Columns["ParentMobile2"].Width = 100;
        this.dgShowPeopleList.Columns["ParentMobile3"].Width = 100;
        // The image bytes stay in the grid so FillPersonItems can read them from the cell. The
        // column itself is hidden and its picture is shown in picPersonel instead.
        this.dgShowPeopleList.Columns["PersonImage"].Width = this.dgShowPeopleList.Columns["PersonImage"].MinimumWidth;

        dgShowPeopleList.Columns["Id"].Visible = false;
        this.dgShowPeopleList.Columns["PersonImage"].Visible = false;
        this.dgShowPeopleList.Columns["HasOutputToOtherSystems"].Visible = false;
        this.dgShowPeopleList.Columns["HasRelayPermission"].Visible = true;
        // FullName is shown, but FirstName and LastName stay as hidden columns so the edit fields
        // get the two parts without splitting the full name.
        this.dgShowPeopleList.Columns["FirstName"].Visible = false;
        this.dgShowPeopleList.Columns["LastName"].Visible = false;
      }
    }

    /// <summary>
    /// Builds the thirteen-column table and binds it to the grid, which makes the grid generate one
    /// column per table column. Gives true when the grid ended up with any columns.
    /// </summary>
    bool AddDatagridColumns()
    {
      _dtShowPeoples = new DataTable("ShowPeopleList");

      DataColumn dtcId = new DataColumn("Id", Type.GetType("System.Int32"))
      {
        Caption = "شناسه",
      };
      _dtShowPeoples.Columns.Add(dtcId);

      var dtc = new DataColumn("PersonCode", Type.GetType("System.Int64"))
      {
        Caption = "کد"
      };
      _dtShowPeoples.Columns.Add(dtc);

      dtc = new DataColumn("FullName", Type.GetType("System.String"))
      {
        Caption = "نام و نام خانوادگی"
      };
      _dtShowPeoples.Columns.Add(dtc);

      dtc = new DataColumn("PersonImage", Type.GetType("System.Byte[]"))
      {
        Caption = "عکس"
      };
      _dtShowPeoples.Columns.Add(dtc);

      dtc = new DataColumn("Section", Type.GetType("System.String"))
      {
        Caption = "بخش/پایه"
      };
      _dtShowPeoples.Columns.Add(dtc);

      dtc = new DataColumn("SmsPermission", Type.GetType("System.Boolean"))
      {
        Caption = "ارسال پیام کوتاه"
      };
      _dtShowPeoples.Columns.Add(dtc);

      dtc = new DataColumn("ParentMobile1", Type.GetType("System.String"))
      {
        Caption = "شماره همراه اول"
      };
      _dtShowPeoples.Columns.Add(dtc);

      dtc = new DataColumn("ParentMobile2", Type.GetType("System.String"))
      {
        Caption = "شماره همراه دوم"
      };
      _dtShowPeoples.Columns.Add(dtc);

      dtc = new DataColumn("ParentMobile3", Type.GetType("System.String"))
      {
        Caption = "شماره همراه سوم"
      };
      _dtShowPeoples.Columns.Add(dtc);

      DataColumn dtcFirstName = new DataColumn("FirstName", Type.GetType("System.String"))
      {
        Caption = "نام",
      };
      _dtShowPeoples.Columns.Add(dtcFirstName);

      DataColumn dtcLastName = new DataColumn("LastName", Type.GetType("System.String"))
      {
        Caption = "نام خانوادگی",
      };
      _dtShowPeoples.Columns.Add(dtcLastName);

      DataColumn dtcHasOutputToOtherSystems = new DataColumn("HasOutputToOtherSystems", Type.GetType("System.Boolean"))
      {
        Caption = "خروجی به سایر سیستمها",
      };
      _dtShowPeoples.Columns.Add(dtcHasOutputToOtherSystems);

      DataColumn dtcHasRelayPermission = new DataColumn("HasRelayPermission", Type.GetType("System.Boolean"))
      {
        Caption = "فعال شدن رله",
      };
      _dtShowPeoples.Columns.Add(dtcHasRelayPermission);

      // The grid shows the table's DefaultView, so the highest Id, normally the newest person, is
      // listed first.
      _dtShowPeoples.DefaultView.Sort = "Id desc";

      this.dgShowPeopleList.DataSource = this._dtShowPeoples;
      // Mono's DataGridView makes no column for a byte[] data column (.NET makes an image
      // column): the same column is made here, in its place.
      if (!dgShowPeopleList.Columns.Contains("PersonImage")) dgShowPeopleList.Columns.Insert(_dtShowPeoples.Columns.IndexOf("PersonImage"), new DataGridViewImageColumn { Name = "PersonImage", DataPropertyName = "PersonImage" });
      // The Persian captions above fit a right-to-left grid, which is used only under a Persian UI
      // culture.
      this.dgShowPeopleList.RightToLeft = (this._IsPersionLanguage) ? RightToLeft.Yes : RightToLeft.No;
      return this.dgShowPeopleList.Columns.Count > 0;
    }

    /// <summary>
    /// Closing only hides the form, so the same instance and its loaded data can be shown again.
    /// Load runs only before the first showing, so showing it again does not reload from the
    /// database.
    /// </summary>
    private void FrmShowPeopleListFormClosing(object sender, FormClosingEventArgs e)
    {
      e.Cancel = true;
      this.Visible = false;
    }

    private void BtnCloseClick(object sender, EventArgs e)
    {
      this.Visible = false;
    }

    #endregion

    /// <summary>
    /// With AllowUserToAddRows off there is no placeholder row, so this counts only the rows that
    /// pass the current search filter.
    /// </summary>
    public int GetActiveCount()
    {
      return dgShowPeopleList.Rows.Count;
    }

    private void FrmShowPeopleListLoad(object sender, EventArgs e)
    {
      LoadPersonItemsFromDB();
    }

    /// <summary>
    /// Empties and refills the shared table, then rebinds the BindingSource and the grid. It is
    /// called on load and after each successful save or delete, so the grid always reflects the
    /// database at that moment.
    /// </summary>
    private void LoadPersonItemsFromDB()
    {
      using (var brirariaDB = DALUtils.CreateNewEOSDB(false))
      {
        _dtShowPeoples.Clear();
        
        // Materialising with ToList runs the query while the connection in the using block is
        // still open.
        var monthlyReports = (from personItems in brirariaDB.PersonItems
                              select new
                              {
                                // FullName is built by joining first name, a space and last name,
                                // so "Ali" and "Rezaei" give "Ali Rezaei"; the name search matches
                                // against this joined value.
                                Id = personItems.Id,
                                FullName = personItems.FirstName + " " + personItems.LastName,
                                PersonImage = personItems.PersonImage,
                                PersonCode = personItems.PersonCode,
                                Section = personItems.Section,
                                SmsPermission = personItems.SmsPermission,
                                ParentMobile1 = personItems.ParentMobile1,
                                ParentMobile2 = personItems.ParentMobile2,
                                ParentMobile3 = personItems.ParentMobile3,
                                HasOutputToOtherSystems = personItems.HasOutputToOtherSystems,
                                FirstName = personItems.FirstName,
                                LastName = personItems.LastName,
                                HasRelayPermission = personItems.HasRelayPermission
                              }).ToList();

        // BeginLoadData suspends index upkeep and constraint checks while the rows are added, and
        // EndLoadData restores them.
        _dtShowPeoples.BeginLoadData();
        foreach (var item in monthlyReports)
        {
          var newRow = this._dtShowPeoples.NewRow();
          newRow["Id"] = item.Id;
          newRow["FullName"] = item.FullName;
          newRow["PersonImage"] = item.PersonImage;
          newRow["PersonCode"] = item.PersonCode;
          newRow["Section"] = item.Section;
          newRow["SmsPermission"] = item.SmsPermission;
          newRow["ParentMobile1"] = item.ParentMobile1;
          newRow["ParentMobile2"] = item.ParentMobile2;
          newRow["ParentMobile3"] = item.ParentMobile3;
          newRow["HasOutputToOtherSystems"] = item.HasOutputToOtherSystems;
          newRow["FirstName"] = item.FirstName;
          newRow["LastName"] = item.LastName;
          newRow["HasRelayPermission"] = item.HasRelayPermission;
          _dtShowPeoples.Rows.Add(newRow);
        }
        _dtShowPeoples.EndLoadData();
        this._bindingSource.DataSource = _dtShowPeoples;
        this.dgShowPeopleList.DataSource = this._bindingSource;
        // Shows the total row count after a reload; the filter methods later overwrite it with the
        // filtered count.
        lblPeopleCount.Text = _dtShowPeoples?.Rows?.Count.ToString() ?? "0";
      }
    }

    /// <summary>
    /// Starts an insert: the edit fields are reset to defaults (SMS and output checked, relay
    /// unchecked, no picture) and _currentId goes to 0, so a leftover selection cannot leak into
    /// the new record.
    /// </summary>
    private void btnAddNewPerson_Click(object sender, EventArgs e)
    {
      _changeMode = "New";
      pnlChangeItems.Visible = true;
      ClearItems();
      txtPersonCode.Focus();
    }

    /// <summary>
    /// Does not fill the fields itself; it relies on a previous row click having set the fields and
    /// _currentId. Without a click, btnOk_Click stops at the _currentId check.
    /// </summary>
    private void btnEditPerson_Click(object sender, EventArgs e)
    {
      _changeMode = "Edit";
      pnlChangeItems.Visible = true;
    }

    /// <summary>
    /// A row-header click reports ColumnIndex -1, which FillPersonItems rejects, so the call at the
    /// end passes column 0 to make header clicks load the row as well.
    /// </summary>
    private void dgShowPeopleList_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      if (e.RowIndex >= 0)
      {
        var personImageInData = dgShowPeopleList.Rows[e.RowIndex].Cells["PersonImage"].Value as byte[];

        if (personImageInData != null)
        {
          Image img = ByteArrayToImage(personImageInData);
          picPersonel.Image = img;
        }
        else
        {
          picPersonel.Image = null;
        }
      }
      dgShowPeopleList_CellClick(sender, new DataGridViewCellEventArgs(0, e.RowIndex));
    }

    /// <summary>
    /// Gives null for null, empty or undecodable bytes, so callers can set the result on
    /// picPersonel directly.
    /// </summary>
    Image ByteArrayToImage(byte[] byteArrayIn)
    {
      if (byteArrayIn == null || byteArrayIn.Length == 0)
        return null;
      try
      {
        using (var ms = new MemoryStream(byteArrayIn))
        {
          return Image.FromStream(ms);
        }
      }
      catch
      {
      }
      return null;
    }

    /// <summary>
    /// Hides the panel and resets the fields; the grid and database are left as they were.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      pnlChangeItems.Visible = false;
      ClearItems();
    }

    /// <summary>
    /// Resets every edit field and the pending picture held in btnChoosePicture.Tag. It does not
    /// clear picPersonel.
    /// </summary>
    private void ClearItems()
    {
      _currentId = 0;
      txtPersonCode.Text = string.Empty;
      chkSmsPermission.Checked = true;
      chkHasOutputOtherSystems.Checked = true;
      chkHasRelayPermission.Checked = false;
      txtFirstName.Text = string.Empty;
      txtLastName.Text = string.Empty;
      txtMobile1.Text = string.Empty;
      txtMobile2.Text = string.Empty;
      txtMobile3.Text = string.Empty;
      txtSection.Text = string.Empty;
      btnChoosePicture.Tag = null;
    }

    /// <summary>
    /// Checks the code first, then inserts or updates depending on _changeMode, saves, and reloads
    /// the grid. Each early return leaves the panel open with the user's input kept.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
      //update database

      long personCode;
      // The code must parse as a long, so "12a" or "12.5" shows the invalid-input warning before
      // the database is opened.
      if (!long.TryParse(txtPersonCode.Text, out personCode))
      {
        MessageBox.Show(AppResources.InputDataAreInvalid, @"پیغام سیستم", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      using (var brirariaDB = DALUtils.CreateNewEOSDB(false))
      {
        if (_changeMode.Equals("New"))
        {
          // For a new person, any existing row with the same code blocks the insert.
          var personItem = brirariaDB.PersonItems.FirstOrDefault(personItems => personItems.PersonCode == personCode);
          if (personItem != null)
          {
            MessageBox.Show(@"کد تکراری است", @"پیغام سیستم", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
          }

          // The picture comes from btnChoosePicture.Tag, which holds either the bytes of a chosen
          // file or null.
          var newPersonItems = new PersonItems
          {
            FirstName = txtFirstName.Text.Trim(),
            LastName = txtLastName.Text.Trim(),
            ParentMobile1 = txtMobile1.Text.Trim(),
            ParentMobile2 = txtMobile2.Text.Trim(),
            ParentMobile3 = txtMobile3.Text.Trim(),
            PersonCode = personCode,
            PersonImage = btnChoosePicture.Tag != null ? (byte[])btnChoosePicture.Tag : null,
            Section = txtSection.Text.Trim(),
            SmsPermission = chkSmsPermission.Checked,
            HasOutputToOtherSystems = chkHasOutputOtherSystems.Checked,
            HasRelayPermission = chkHasRelayPermission.Checked
          };
          brirariaDB.PersonItems.InsertOnSubmit(newPersonItems);
        }
        else if (_changeMode.Equals("Edit"))
        {
          if (_currentId <= 0)
            return;
          // When editing, the record's own row is left out, so saving a person without changing
          // the code is not reported as a duplicate.
          var existPersonCode = brirariaDB.PersonItems.FirstOrDefault(personItems => personItems.PersonCode == personCode && personItems.Id != _currentId);
          if (existPersonCode != null)
          {
            MessageBox.Show(@"کد تکراری است", @"پیغام سیستم", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
          }

          var currentPersonItem = brirariaDB.PersonItems.FirstOrDefault(personItems => personItems.Id == _currentId);
          if (currentPersonItem != null)
          {
            currentPersonItem.FirstName = txtFirstName.Text.Trim();
            currentPersonItem.LastName = txtLastName.Text.Trim();
            currentPersonItem.ParentMobile1 = txtMobile1.Text.Trim();
            currentPersonItem.ParentMobile2 = txtMobile2.Text.Trim();
            currentPersonItem.ParentMobile3 = txtMobile3.Text.Trim();
            currentPersonItem.PersonCode = personCode;
            // The Tag was filled from the selected row by FillPersonItems, so the stored picture
            // is kept unless a new file was chosen.
            currentPersonItem.PersonImage = btnChoosePicture.Tag != null ? (byte[])btnChoosePicture.Tag : null;
            currentPersonItem.Section = txtSection.Text.Trim();
            currentPersonItem.SmsPermission = chkSmsPermission.Checked;
            currentPersonItem.HasOutputToOtherSystems = chkHasOutputOtherSystems.Checked;
            currentPersonItem.HasRelayPermission = chkHasRelayPermission.Checked;
          }
        }
        // Inserts and updates are only queued until this call, so both branches share this single
        // save.
        brirariaDB.SubmitChanges();
        LoadPersonItemsFromDB();
      }
      ClearItems();
      pnlChangeItems.Visible = false;
    }

    private void dgShowPeopleList_CellClick(object sender, DataGridViewCellEventArgs e)
    {
      FillPersonItems(e);
    }

    /// <summary>
    /// Copies the clicked row into the edit fields and sets _currentId. Any exception is swallowed,
    /// which can leave the fields partly filled.
    /// </summary>
    private void FillPersonItems(DataGridViewCellEventArgs e)
    {
      try
      {
        if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
        {
          DataGridViewRow row = dgShowPeopleList.Rows[e.RowIndex];
          // A null cell gives a null string, which Convert.ToInt32 turns into 0, so a row without
          // an Id leaves nothing to edit or delete.
          _currentId = Convert.ToInt32(row.Cells["Id"].Value?.ToString());
          txtPersonCode.Text = row.Cells["PersonCode"].Value?.ToString() ?? string.Empty;
          string fullName = row.Cells["FullName"].Value?.ToString() ?? string.Empty;

          txtFirstName.Text = row.Cells["FirstName"].Value?.ToString() ?? string.Empty;
          txtLastName.Text = row.Cells["LastName"].Value?.ToString() ?? string.Empty;
          var personImageInData = row.Cells["PersonImage"].Value as byte[];

          if (personImageInData != null)
          {
            // The row's image bytes become the pending picture, so a later save writes them back
            // unchanged.
            btnChoosePicture.Tag = personImageInData;
            Image img = ByteArrayToImage(personImageInData);
            picPersonel.Image = img;
          }
          else
          {
            btnChoosePicture.Tag = null;
            picPersonel.Image = null;
          }

          txtMobile1.Text = row.Cells["ParentMobile1"].Value?.ToString() ?? string.Empty;
          txtMobile2.Text = row.Cells["ParentMobile2"].Value?.ToString() ?? string.Empty;
          txtMobile3.Text = row.Cells["ParentMobile3"].Value?.ToString() ?? string.Empty;
          txtSection.Text = row.Cells["Section"].Value?.ToString();
          // A DBNull cell is treated as false before conversion, since Convert.ToBoolean cannot
          // convert DBNull.
          chkSmsPermission.Checked = Convert.ToBoolean(row.Cells["SmsPermission"].Value != DBNull.Value ? row.Cells["SmsPermission"].Value : false);
          chkHasOutputOtherSystems.Checked = Convert.ToBoolean(row.Cells["HasOutputToOtherSystems"].Value != DBNull.Value ? row.Cells["HasOutputToOtherSystems"].Value : false);
          chkHasRelayPermission.Checked = Convert.ToBoolean(row.Cells["HasRelayPermission"].Value != DBNull.Value ? row.Cells["HasRelayPermission"].Value : false);
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Gives null when the dialog is cancelled; otherwise it gives the whole file's bytes, read
    /// without checking that they are a valid image.
    /// </summary>
    private byte[] SelectImageFromFile()
    {
      byte[] photoData = null;
      using (OpenFileDialog openFileDialog = new OpenFileDialog())
      {
        openFileDialog.Filter = "Image Files|*.jpg;*.jpeg;";
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
          photoData = File.ReadAllBytes(openFileDialog.FileName);
        }
      }
      return photoData;
    }

    /// <summary>
    /// A chosen, non-empty file becomes the pending picture in Tag and is previewed at once.
    /// Nothing is saved until OK is pressed.
    /// </summary>
    private void btnChoosePicture_Click(object sender, EventArgs e)
    {
      var selectedImageBytArr = SelectImageFromFile();
      if (selectedImageBytArr != null && selectedImageBytArr.Length > 0)
      {
        btnChoosePicture.Tag = selectedImageBytArr;

        var personImageInData = btnChoosePicture.Tag as byte[];

        if (personImageInData != null)
        {
          btnChoosePicture.Tag = personImageInData;
          Image img = ByteArrayToImage(personImageInData);
          picPersonel.Image = img;
        }
        else
        {
          picPersonel.Image = null;
        }
      }
    }

    /// <summary>
    /// Filters on the exact code. Because both search boxes write the same BindingSource.Filter,
    /// each search replaces the other, and clearing either box removes all filtering.
    /// </summary>
    void FilterDataGridView_PersonCode(string filterValue)
    {
      try
      {
        if (string.IsNullOrEmpty(filterValue))
        {
          _bindingSource.RemoveFilter();
          return;
        }

        decimal personCode;
        // Text that does not parse, such as a lone ".", leaves the previous filter in place. The
        // finally block still refreshes the count.
        if (!decimal.TryParse(filterValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out personCode))
          return;

        // The invariant culture keeps a dot as the decimal separator, so "125" gives "PersonCode =
        // 125".
        _bindingSource.Filter = "PersonCode = " + personCode.ToString(CultureInfo.InvariantCulture);
      }
      catch
      {
      }
      finally
      {
        lblPeopleCount.Text = _bindingSource.Count.ToString();
      }
    }

    /// <summary>
    /// Matches the text anywhere in FullName by wrapping the escaped input in % wildcards.
    /// </summary>
    void FilterDataGridView_FullName(string filterValue)
    {
      try
      {
        if (string.IsNullOrEmpty(filterValue))
        {
          _bindingSource.RemoveFilter();
          return;
        }

        _bindingSource.Filter = "FullName LIKE '%" + EscapeLikeValue(filterValue) + "%'";
      }
      catch
      {
      }
      finally
      {
        lblPeopleCount.Text = _bindingSource.Count.ToString();
      }
    }

    /// <summary>
    /// Makes user text literal inside a DataColumn LIKE expression. Wildcards and brackets are
    /// wrapped in brackets, and single quotes are doubled, so "a%b'c" becomes "a[%]b''c".
    /// </summary>
    static string EscapeLikeValue(string value)
    {
      var builder = new StringBuilder(value.Length);
      foreach (var ch in value)
      {
        if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
          builder.Append('[').Append(ch).Append(']');
        else if (ch == '\'')
          builder.Append("''");
        else
          builder.Append(ch);
      }
      return builder.ToString();
    }

    private void txtPersonCodeSearch_TextChanged(object sender, EventArgs e)
    {
      FilterDataGridView_PersonCode(txtPersonCodeSearch.Text);
    }

    private void txtFullNameSearch_TextChanged(object sender, EventArgs e)
    {
      FilterDataGridView_FullName(txtFullNameSearch.Text);
    }

    /// <summary>
    /// Lets through backspace (char 8), dots and digits, and suppresses every other key by setting
    /// Handled. The edit panel's code box uses this handler too, but btnOk_Click still rejects a
    /// dotted code.
    /// </summary>
    private void txtPersonCodeSearch_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == 8) return;
      if (e.KeyChar == '.') return;
      if (char.IsDigit(e.KeyChar) || e.KeyChar == '.')
      {
        TextBox txt = sender as TextBox;
        if (e.KeyChar == '.' && txt.Text.Contains("."))
        {
          e.Handled = true;
        }
        return;
      }
      e.Handled = true;
    }

    /// <summary>
    /// Deletes the record whose Id a row click last stored in _currentId, after a yes/no
    /// confirmation. An empty code box or an Id of zero shows a warning instead.
    /// </summary>
    private void btnDeletePerson_Click(object sender, EventArgs e)
    {
      if (string.IsNullOrEmpty(txtPersonCode.Text) || _currentId <= 0)
      {
        MessageBox.Show(@"لطفا روی ردیفی که میخواهید حذف کنید کلیک کنید", @"پیغام سیستم", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      if (MessageBox.Show(@"آیا از حذف رکود انتخاب شده مطمئن هستید ؟", @"پیغام سیستم", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
      {
        return;
      }

      try
      {
        using (var brirariaDB = DALUtils.CreateNewEOSDB(false))
        {
          // The row is found by the Id of the selected person.
          var currentPersonItem = brirariaDB.PersonItems.FirstOrDefault(personItems => personItems.Id == _currentId);
          // The record may already be gone from the database; in that case nothing happens and the
          // grid is not reloaded.
          if (currentPersonItem == null)
          {
            return;
          }
          brirariaDB.PersonItems.DeleteOnSubmit(currentPersonItem);
          brirariaDB.SubmitChanges();
          LoadPersonItemsFromDB();
        }
      }
      catch (Exception exception)
      {
        // Any database failure is shown to the user, and the grid is left as it was before the
        // attempt.
        MessageBox.Show(exception.Message, @"پیغام سیستم", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

  }
}
