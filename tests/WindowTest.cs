using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VELLABEX.Nabivalka.Common.NorvoDex;
using Xunit;

// Every test opens its window on the same database file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELLABEX.Tests
{
    /// <summary>
    /// Opens the real window on a database made from the shipped schema with the test's own rows.
    /// The connection string is the one in this project's App.config.
    /// </summary>
    public abstract class WindowTest : IDisposable
    {
        private const string ConnectionString = "Data Source=test.db";
        private fDictionary _form;

        protected void Open(string dictionaryName, string rows)
        {
            File.Delete("test.db");
            using (var connection = new SQLiteConnection(ConnectionString))
            {
                connection.Open();
                new SQLiteCommand(File.ReadAllText("schema.sql") + rows, connection).ExecuteNonQuery();
            }
            _form = new fDictionary(dictionaryName, ConnectionString);
            _form.Show();
        }

        protected T Find<T>(string name) where T : Control
        {
            return (T)_form.Controls.Find(name, true).Single();
        }

        protected DataGridView Grid => Find<DataGridView>("dgvDictionary");

        protected string[] Shown(string column)
        {
            return Grid.Rows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells[column].FormattedValue)).ToArray();
        }

        protected void Search(string text)
        {
            Find<TextBox>("txtSearchString").Text = text;
            Find<Button>("btnSearch").PerformClick();
        }

        public void Dispose()
        {
            _form?.Dispose();
        }
    }
}
