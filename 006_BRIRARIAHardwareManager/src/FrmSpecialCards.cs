/*
 * Loads the SpecialCard table into a DataTable that the grid is bound to when the form loads, and
 * writes the grid's changes back when Save is pressed. One SqlDataAdapter, built in the Load
 * handler and kept in a field, holds the select, insert, update and delete commands and is reused
 * by Save both to write and to refill the table. Save relies on the Load handler having finished,
 * so a failed load turns Save off.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Lists and edits the special cards (table SpecialCard of the application database), which
    /// the service loads and marks in the records it reads. Rows are added, changed or deleted in
    /// the grid and written back with Save.
    /// </summary>
    public partial class FrmSpecialCards : Form
    {
        /// <summary>
        /// Set up once in the Load handler; Save uses the same instance to run Update and then
        /// Fill.
        /// </summary>
        private SqlDataAdapter _adapter;
        /// <summary>
        /// Keeps each row's RowState (added, modified, deleted) until Update writes the row, which
        /// is how Update knows which command to run for it.
        /// </summary>
        private DataTable _specialCards;

        public FrmSpecialCards()
        {
            InitializeComponent();
        }

        private void FrmSpecialCardsLoad(object sender, EventArgs e)
        {
            try
            {
                _adapter = new SqlDataAdapter("SELECT Id, CardNumber, CardType, KeyNumber FROM SpecialCard ORDER BY CardNumber",
                    AppUtils.ApplicationConnectionStr);
                // The three write commands share the select command's connection, which the
                // adapter opens and closes itself around Fill and Update.
                var connection = _adapter.SelectCommand.Connection;
                _adapter.InsertCommand = new SqlCommand(
                    "INSERT INTO SpecialCard (CardNumber, CardType, KeyNumber) VALUES (@CardNumber, @CardType, @KeyNumber)", connection);
                // The fourth argument names the source column each parameter is read from for
                // every row; CardNumber is sent as NChar with length 10.
                _adapter.InsertCommand.Parameters.Add("@CardNumber", SqlDbType.NChar, 10, "CardNumber");
                _adapter.InsertCommand.Parameters.Add("@CardType", SqlDbType.Int, 0, "CardType");
                _adapter.InsertCommand.Parameters.Add("@KeyNumber", SqlDbType.Int, 0, "KeyNumber");
                _adapter.UpdateCommand = new SqlCommand(
                    "UPDATE SpecialCard SET CardNumber = @CardNumber, CardType = @CardType, KeyNumber = @KeyNumber WHERE Id = @Id", connection);
                _adapter.UpdateCommand.Parameters.Add("@CardNumber", SqlDbType.NChar, 10, "CardNumber");
                _adapter.UpdateCommand.Parameters.Add("@CardType", SqlDbType.Int, 0, "CardType");
                _adapter.UpdateCommand.Parameters.Add("@KeyNumber", SqlDbType.Int, 0, "KeyNumber");
                // Id is read from the row's original version, so the WHERE clause matches the row
                // as it was loaded even if the Id cell was changed.
                _adapter.UpdateCommand.Parameters.Add("@Id", SqlDbType.BigInt, 0, "Id").SourceVersion = DataRowVersion.Original;
                _adapter.DeleteCommand = new SqlCommand("DELETE FROM SpecialCard WHERE Id = @Id", connection);
                // A deleted row has only an original version, so the Id for the DELETE must come
                // from it.
                _adapter.DeleteCommand.Parameters.Add("@Id", SqlDbType.BigInt, 0, "Id").SourceVersion = DataRowVersion.Original;

                _specialCards = new DataTable();
                // Fill creates the four columns from the query, so the defaults below can only be
                // set after this call.
                _adapter.Fill(_specialCards);
                // New rows start as card type 0 and key 0; the database gives the Id.
                _specialCards.Columns["CardType"].DefaultValue = 0;
                _specialCards.Columns["KeyNumber"].DefaultValue = 0;
                // Binding makes the grid create one column per table column, so the grid column
                // names used below exist only from here on.
                specialCards.DataSource = _specialCards;
                specialCards.Columns["Id"].Visible = false;
                // Falls back to a fixed English header when the resource text is null.
                specialCards.Columns["CardNumber"].HeaderText = AppResources.CardNoStr ?? "Card number";
                specialCards.Columns["CardType"].HeaderText = "Card type";
                specialCards.Columns["KeyNumber"].HeaderText = "Key number";
            }
            catch (Exception ex)
            {
                AppUtils.Log("FrmSpecialCardsLoad() -> " + ex.Message);
                PelriLio.MessageBox.Show(ex.Message, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                // Without a filled table and adapter, Save cannot work, so it is turned off; Close
                // still works.
                btnSave.Enabled = false;
            }
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            try
            {
                // Commits the cell being edited and then the current row of the binding, so a
                // value typed but not yet left reaches the DataTable before Update reads it.
                specialCards.EndEdit();
                BindingContext[_specialCards].EndCurrentEdit();
                // A row left blank (the grid's new row) is no card and is not saved.
                foreach (var row in _specialCards.Select("CardNumber IS NULL OR CardNumber = ''"))
                    if (row.RowState == DataRowState.Added)
                        _specialCards.Rows.Remove(row);
                // Runs INSERT, UPDATE or DELETE for each changed row by its RowState and marks
                // each written row unchanged; if one fails, the exception stops the loop and rows
                // not yet written keep their changes.
                _adapter.Update(_specialCards);
                // Reloads so that added rows show the Id the database gave them.
                _specialCards.Clear();
                _adapter.Fill(_specialCards);
                // Shown only after both the write and the reload have succeeded.
                PelriLio.MessageBox.Show(AppResources.OperationCompletedSuccessfullyStr, AppResources.SystemMessage, MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
            catch (Exception ex)
            {
                AppUtils.Log("FrmSpecialCards.BtnSaveClick() -> " + ex.Message);
                PelriLio.MessageBox.Show(ex.Message, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
        }
    }
}
