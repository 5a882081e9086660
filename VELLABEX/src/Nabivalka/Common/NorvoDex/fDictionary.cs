/*
 * Shows one of several read-only reference tables in a grid, chosen by the menu item name passed
 * to the constructor, with optional filtering, text search, multi-column sorting and printing. On
 * load, SetDgvDataSource reads the matching table from SQLite into a shared DataSet (or, for the
 * status history, builds a table from a helper), binds it through a BindingSource, sets headers
 * and order, records the columns to print, and shows only the filter and search controls that
 * dictionary uses. Filtering and searching both work by setting the BindingSource Filter
 * expression, and each dictionary's search handler is attached to the search button only for that
 * dictionary. Image columns that mirror flag columns are unbound, so they are refilled after each
 * filter, search or sort. Printing hands a grid built from printColumns to a print provider and
 * then shows print and preview dialogs.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VELLABEX.Domain.Base;
using VELLABEX.Nabivalka.Common.CustomPrintModule;
using VELLABEX.Nabivalka.Common.NorvoDex;
using VELLABEX.Nabivalka.Common.Printing.DataGridViewPrint.DotNet2;
using VELLABEX.Nabivalka.Common.Printing.DataGridViewPrint.DotNet2.Tools;
using VELLABEX.Nabivalka.Helpers;

namespace VELLABEX.Nabivalka.Common.NorvoDex
{
    public partial class fDictionary : Form
    {
        /// <summary>
        /// Connection string read from the application configuration under
        /// "DatabaseConnectionString" when the form is created; only GetDataSource uses it, while
        /// the helper classes get _connStr from the constructor.
        /// </summary>
        private string connection = ConfigurationManager.ConnectionStrings["DatabaseConnectionString"].ConnectionString;

        private string _dictionaryName;
        /// <summary>
        /// Cache of every table this form has loaded, keyed by the table name passed to
        /// GetDataSource, so asking for the same name again reuses the rows already read.
        /// </summary>
        private DataSet _dataSet;
        /// <summary>
        /// View over the current table that all filtering and sorting go through; it stays null for
        /// the status history, whose grid is bound straight to a DataTable, which is why the filter
        /// and sort handlers check it for null.
        /// </summary>
        private BindingSource _bindingSource;
        private PrintingDataGridViewProvider printProvider;
        /// <summary>
        /// Column names in print order; each branch of SetDgvDataSource sets them through its Dgv*
        /// method, and both print menu handlers pass them to the print module.
        /// </summary>
        private string[] printColumns;
        /// <summary>
        /// Connection string from the caller, used for the helper queries that read special-mark
        /// resolutions and payer statuses.
        /// </summary>
        private readonly string _connStr;

        //добавлен для сохранения направления сортировки
        private List<KeyValuePair<string, SortOrder>> _priorityOrderSort = new List<KeyValuePair<string, SortOrder>>();

        /// <summary>
        /// Only stores the arguments; the data is loaded in fDictionary_Load, after
        /// InitializeComponent has created the controls.
        /// </summary>
        public fDictionary(string dictionaryName, string connectionString)
        {
            InitializeComponent();
            _connStr = connectionString;
            _dictionaryName = dictionaryName;
        }

        /// <summary>
        /// Обновляет картинки ComboBox-у в колонке Руководители в окне Списков ОКРБ
        /// </summary>
        private void RefreshImages()
        {
            // Each refresh runs in its own empty catch because the form calls this for every
            // dictionary but only some have these columns; indexing a missing column throws, and
            // the catch lets the remaining columns still be refreshed.
            try { RefreshImageColumn("leader", "ISLEADER");}catch{}
            try { RefreshImageColumn("ByUse", "ACTIVITYTYPECODE_BYUSE");}catch{}
            try { RefreshImageColumn("razdel3", "IsRazdel3"); }catch{}
        }

        /// <summary>
        /// Sets each row's image cell from the flag column of the same row: a value whose text is
        /// "1" gets the ok image, anything else gets the none image. Example: ISLEADER = 1 shows
        /// bot_ok, ISLEADER = 0 shows bot_none.
        /// </summary>
        private void RefreshImageColumn(string newColumnName, string sourceColumnName)
        {
            Bitmap bot_ok = BitmapUtils.Load("Images/bot_ok.png");
            Bitmap bot_none = BitmapUtils.Load("Images/bot_none.png");

            // Goes over the rows the grid currently holds, so after a filter only the rows still
            // shown are set.
            foreach (DataGridViewRow row in dgvDictionary.Rows)
            {
                if (row.Cells[sourceColumnName].Value.ToString() == "1")
                    row.Cells[newColumnName].Value = bot_ok;
                else
                    row.Cells[newColumnName].Value = bot_none;
            }
        }

        /// <summary>
        /// Adds an unbound image column after the bound columns and fills it at once from the flag
        /// column, so the DataSource holding that flag column must already be set.
        /// </summary>
        private void AddImageColumn(string headerText, string newColumnName, string sourceColumnName)
        {

            var imgColumn = new DataGridViewImageColumn
            {
                HeaderText = headerText,
                Name = newColumnName,
                CellTemplate = new DataGridViewImageCell()

            };

            dgvDictionary.Columns.Add(imgColumn);

            RefreshImageColumn(newColumnName, sourceColumnName);
        }

        /// <summary>
        /// Chooses the table and layout by the menu item name given to the constructor; a name that
        /// matches no case leaves the grid empty. In each case the DataSource is set before the
        /// Dgv* method, because those methods look columns up by name.
        /// </summary>
        private void SetDgvDataSource(string dictionaryName)
        {
            switch (dictionaryName)
            {
                case "mnItmVellabexProf":
                    _bindingSource = GetProfessionDataSource();
                    dgvDictionary.DataSource = _bindingSource;
                    DgvProfession();
                    ShowSearching();
                    AddImageColumn("По применению", "ByUse", "ACTIVITYTYPECODE_BYUSE");
                    // Selecting item 0 there raises cbFilter_SelectedIndexChanged, which removes
                    // any filter and refreshes the image column added just above.
                    FillCbFilterImgExist();
                    ShowFiltering("По применению");
                    // Load runs once per form, so this handler is attached once and runs alongside
                    // the empty btnSearch_Click wired by the designer.
                    btnSearch.Click += VELLABEXProfSearch;
                    break;

                case "mnItmSpecialMarks":
                    _bindingSource = GetSpecialMarksDataSource();
                    dgvDictionary.DataSource = _bindingSource;
                    // Item 0 means show all; each further item filters on one resolution value
                    // read through the helper, e.g. a value X gives the condition ='X'.
                    cbFilter.Items.Add(new FilterStruct { Name = "Показать все", Condition = " IS NOT NULL" });
                    var res = new SpecalMarkDBForDict(_connStr).GetSpecialMarksResolution();
                    foreach (var el in res)
                    {
                        cbFilter.Items.Add(new FilterStruct { Name = el, Condition = $"='{el}'" });
                    }
                    // Selecting item 0 raises cbFilter_SelectedIndexChanged, which clears the
                    // filter, so all rows show at first.
                    cbFilter.SelectedIndex = 0;
                    ShowFiltering("Наименование документа");
                    DgvSpecialMarks();
                    ShowSearching();
                    btnSearch.Click += SpecMarksSearch;
                    break;

                case "mnItmOrgStatus":
                    _bindingSource = GetOrgStatusDataSource();
                    dgvDictionary.DataSource = _bindingSource;
                    // Must follow setting the DataSource: it reads the loaded tblVELLABEXOrgStatus
                    // table from _dataSet, and its preselection applies a filter through
                    // _bindingSource.
                    FillCbFilterOrgStatus();
                    DgvOrgStatus();
                    ShowFiltering("Наименование вида организации");
                    break;

                case "mnItmActivityTypes":
                    _bindingSource = GetActivityTypesDataSource();
                    dgvDictionary.DataSource = _bindingSource;
                    DgvActivityTypes();
                    break;

                case "mnItmOkrb":
                    _bindingSource = GetOkrbDataSource();
                    dgvDictionary.DataSource = _bindingSource;
                    DgvOkrb();
                    AddImageColumn("Руководители", "leader", "ISLEADER");
                    AddImageColumn("Для III раздела Списков №1 и №2", "razdel3", "IsRazdel3");
                    ShowSearching();
                    FillCbFilterImgExist();
                    ShowFiltering("Руководитель");
                    // Runs after ShowFiltering because ShowSearching and ShowFiltering both set
                    // the splitter to 70, and this raises it to 90 to fit the extra check box.
                    AddRazdel23CheckBox();
                    dgvDictionary.Refresh();
                    btnSearch.Click += OKRBSearch;
                    break;

                case "mnItmProfDet":
                    _bindingSource = GetProfDetailsDataSource();
                    dgvDictionary.DataSource = _bindingSource;
                    DgvProfDetails();
                    break;

                case "mnItmOrgSubType":
                    _bindingSource = GetOrgSubTypesDataSource();
                    dgvDictionary.DataSource = _bindingSource;
                    DgvOrgSubTypes();
                    break;

                case "mnItmStatusHistory":
                    // Not read through GetDataSource: the helper's list is turned into a DataTable
                    // and bound directly, so _bindingSource stays null for this dictionary.
                    var statusList = new PayerStatusForDictHelpers(_connStr).GetStatuses();
                    dgvDictionary.DataSource = Utils.ToDataTable(statusList);
                    DgvStatusHistory();
                    break;
                case "mnItmOKRBOfficialDoc2017":
                    _bindingSource = GetOkrb20092017DataSource();
                    dgvDictionary.DataSource = _bindingSource;
                    DgvOkrb20092017();
                    btnSearch.Click += OKRB2017Search;
                    // No combo box filter is set up here; ShowCustomSearching puts a second text
                    // box in its place, which OKRB2017Search reads.
                    ShowCustomSearching();
                    break;
            }
        }

        /// <summary>
        /// Добавляет скрытый интерфейс для поиска ОКРБ для раздела III списков №1, №2
        /// </summary>
        private void AddRazdel23CheckBox()
        {
            // Splitter 90 and group height 80 leave room for the check box, placed 26 pixels below
            // the search text box.
            splitContainer1.SplitterDistance = 90;
            grbFilter.Size = new Size(grbFilter.Size.Width, 80);
            cbRazdel23Only.Location = new Point(txtSearchString.Location.X,
                txtSearchString.Location.Y + 26);
            cbRazdel23Only.Visible = true;
        }

        private void DgvOkrb20092017()
        {
            dgvDictionary.Columns["okrbCode"].HeaderText = "Код профессии (должности) для целей ППС";
            dgvDictionary.Columns["subCode"].HeaderText = "Подкод профессии (должности) для целей ППС";
            dgvDictionary.Columns["vellabexName"].HeaderText = "Наименование профессии (должности) для целей ППС";
            dgvDictionary.Columns["vellabexBeginDate"].HeaderText = "Дата введения профессии (должности) для целей ППС";
            dgvDictionary.Columns["vellabexRecExpireDate"].HeaderText = "Дата исключения профессии (должности) для целей ППС";
            dgvDictionary.Columns["okrb2017Code"].HeaderText = "Код профессии (должности) по ОКРБ-2017";
            dgvDictionary.Columns["okrb2017Name"].HeaderText = "Наименование профессии (должности) по ОКРБ-2017";
            dgvDictionary.Columns["beginDate"].HeaderText = "Дата введения профессии (должности) по ОКРБ-2017";
            dgvDictionary.Columns["endDate"].HeaderText = "Дата исключения профессии (должности) по ОКРБ-2017";
            dgvDictionary.Columns["activityTypeCode"].HeaderText = "Коды вида деятельности";

            // Same ten columns, in the order of the select in GetOkrb20092017DataSource.
            printColumns = new[]
            {
                "okrbCode", "subCode", "vellabexName", "vellabexBeginDate", "vellabexRecExpireDate", "okrb2017Code", "okrb2017Name",
                "beginDate", "endDate", "activityTypeCode"
            };
        }

        private BindingSource GetOkrb20092017DataSource()
        {
            // The profession dates are aliased as vellabexBeginDate and vellabexRecExpireDate so they do not
            // collide with the pp.beginDate column. DgvOkrb20092017 depends on these exact
            // aliases.
            var selectCommand = @"select a.okrbCode, a.subCode, a.vellabexName, a.beginDate as vellabexBeginDate, a.recExpireDate as vellabexRecExpireDate, pp.okrb2017Code, pp.okrb2017Name, pp.beginDate, pp.endDate, pp.activityTypeCode
                            from TBLPPSTOOKRB2017 pp
                            inner join tblVELLABEXProfession a on a.professionId = pp.professionId";
            // Only a key inside _dataSet; it names neither joined table and just has to differ
            // from the other dictionaries' keys.
            string tableName = "tblVellabexToOkrb2017";
            return GetDataSource(selectCommand, tableName);
        }


        private void fDictionary_Load(object sender, EventArgs e)
        {
            // Collapses the filter panel; the Show* methods called from SetDgvDataSource reopen it
            // only for dictionaries that filter or search.
            splitContainer1.SplitterDistance = 0;
            SetDgvDataSource(_dictionaryName);
        }

        //показать интерфейс для фильтрации
        private void ShowFiltering(string filterName)
        {
            // Shows the combo box and its label; the search text box stays hidden unless
            // ShowSearching also runs.
            grbFilter.Visible = true;
            cbFilter.Visible = true;
            lblFilter.Visible = true;
            lblFilter.Text = filterName;
            splitContainer1.SplitterDistance = 70;
        }

        //показать интерфейс для поиска
        private void ShowSearching()
        {
            // Shows the text search; the combo box stays hidden unless ShowFiltering also runs.
            grbFilter.Visible = true;
            splitContainer1.SplitterDistance = 70;
            txtSearchString.Visible = true;
            btnSearch.Visible = true;
            lblSearchAim.Visible = true;
        }

        /// <summary>
        /// Layout for the OKRB-2017 dictionary: a second text box takes the combo box's place and
        /// the first box's size, its design-time text is cleared so it starts empty, and the two
        /// labels name what each box searches.
        /// </summary>
        private void ShowCustomSearching()
        {
            grbFilter.Visible = true;
            cbFilter.Visible = false;
            lblFilter.Visible = true;
            splitContainer1.SplitterDistance = 70;
            txtSearchString.Visible = true;
            txtSearchString2.Location = cbFilter.Location;
            txtSearchString2.Size = txtSearchString.Size;
            txtSearchString2.Text = "";
            txtSearchString2.Visible = true;
            btnSearch.Visible = true;
            lblSearchAim.Visible = true;
            lblSearchAim.Text = "Код/наименование профессии (должности) по ОКРБ-2017";
            lblFilter.Text = "Код/наименование профессии (должности) для целей ППС";
        }
  
        //заполнить комбобокс фильтра для статусов
        private void FillCbFilterOrgStatus()
        {
            // Item 0 of cbFilter is "Показать все", so the kinds start at 1.
            int index = 1;
            // Select expression for the payer's actual status id, e.g. an id of 5 gives
            // PPSORGSTATUSID='5'.
            string curStatus =
                $"PPSORGSTATUSID='{new PayerStatusForDictHelpers(_connStr).ActualStatus().VELLABEXOrgStatusID}'";
            // ToTable with distinct = true gives one row per kind name/number pair, in table
            // order. The table is looked up under the name GetOrgStatusDataSource loaded it with.
            DataTable dt = _dataSet.Tables["tblVELLABEXOrgStatus"].DefaultView.ToTable(true, new[] { "PPSORGKINDNAME", "PPSORGKINDNUM" });
            // Expects at least one row with that id; its kind number decides which combo item is
            // preselected.
            DataRow[] filteredByIdStatus = _dataSet.Tables["tblVELLABEXOrgStatus"].Select(curStatus);
            int actualStatusNumber = Convert.ToInt32(filteredByIdStatus[0]["PPSORGKINDNUM"]);
            cbFilter.Items.Add(new FilterStruct { Name = "Показать все", Condition = " IS NOT NULL" });
            // Example: distinct rows (A, 1) and (B, 2) with actual kind number 2 give items
            // [Показать все, A, B] and select index 2, which raises cbFilter_SelectedIndexChanged
            // and filters on PPSORGKINDNAME ='B'. If no kind matches, nothing is selected and no
            // filter is applied.
            foreach (DataRow row in dt.Rows)
            {
                cbFilter.Items.Add(new FilterStruct { Name = row[0].ToString(), Condition = $"='{row[0]}'" });
                
                if (actualStatusNumber == Convert.ToInt32(row[1])) cbFilter.SelectedIndex = index;
                index++;
            }
        }

        //заполнить комбобокс фильтра для Imge колонок
        private void FillCbFilterImgExist()
        {
            // The conditions are appended to a flag column name, e.g. "ISLEADER =1". Item 0's
            // condition is not appended: the change handler removes the filter for it and the
            // searches skip the condition when index 0 is selected.
            cbFilter.Items.Add(new FilterStruct { Condition = " IS NOT NULL", Name = "Любое значение" });
            cbFilter.Items.Add(new FilterStruct { Condition = "=1", Name = "Да" });
            cbFilter.Items.Add(new FilterStruct { Condition = "IS NULL", Name = "Нет" });
            cbFilter.SelectedIndex = 0;
        }

        //фильтр BindingSource
        private void DataFiltering(string filter)
        {
            // The string uses DataColumn expression syntax, which the LIKE, CONVERT and Trim calls
            // in the callers rely on.
            _bindingSource.Filter = filter;
        }

        //экранирует введенный текст для выражения LIKE фильтра
        private static string EscapeLikeValue(string value)
        {
            // Null and empty input come back unchanged, so a blank search box yields patterns such
            // as '%%' that match every non-null value.
            if (string.IsNullOrEmpty(value)) return value;
            var stringBuilder = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    // In LIKE filters * and % are wildcards and brackets quote a character, so
                    // each of these is wrapped in brackets to be matched literally; a single quote
                    // is doubled so it does not end the string literal. Example: 50%'s becomes
                    // 50[%]''s.
                    case '*':
                    case '%':
                    case '[':
                    case ']':
                        stringBuilder.Append('[').Append(c).Append(']');
                        break;
                    case '\'':
                        stringBuilder.Append("''");
                        break;
                    default:
                        stringBuilder.Append(c);
                        break;
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// The search itself runs in the handler SetDgvDataSource attaches for the shown
        /// dictionary.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            //пуст
        }

        private void cbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items are FilterStruct objects whose ToString gives the Name shown in the list;
            // Condition is the text appended to a column name.
            FilterStruct curFilter = (FilterStruct)cbFilter.Items[cbFilter.SelectedIndex];
            if (curFilter != null && _bindingSource != null)
            {
                    // Index 0 removes the filter instead of applying its condition; for the
                    // OKRB-2017 dictionary neither this nor any branch below filters. Other
                    // indexes filter on the dictionary's own column, replacing any filter a search
                    // set.
                    if (cbFilter.SelectedIndex == 0 && _dictionaryName!= "mnItmOKRBOfficialDoc2017") _bindingSource.RemoveFilter();
                else
                {
                    // Resolution is trimmed before comparing, so the condition ='X' also matches
                    // stored values with surrounding spaces.
                    if (_dictionaryName == "mnItmSpecialMarks") DataFiltering($"Trim(Resolution) {curFilter.Condition}");
                    else if (_dictionaryName == "mnItmOrgStatus")
                    {
                        DataFiltering($"PPSORGKINDNAME {curFilter.Condition}");
                    }
                    else if (_dictionaryName == "mnItmVellabexProf")
                    {
                        DataFiltering($"ACTIVITYTYPECODE_BYUSE {curFilter.Condition}");
                    }
                    else if (_dictionaryName == "mnItmOkrb")
                    {
                        DataFiltering($"ISLEADER {curFilter.Condition}");
                    }
                }
                // Filtering changes the rows shown, so the image cells are set again.
                RefreshImages();
            }
        }

        private void txtSearchString_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the Enter key, so Enter in either search box runs the attached search.
            if (e.KeyChar == '\r')
            {
                btnSearch.PerformClick();
            }
        }

        /// <summary>
        /// Поиск по Спискам ОКРБ
        /// </summary>
        private void OKRBSearch(object sender, EventArgs e)
        {
            // Each search starts from the unfiltered view and builds one complete expression,
            // folding in the combo box condition instead of keeping the earlier filter.
            _bindingSource.RemoveFilter();

            FilterStruct curFilter = (FilterStruct)cbFilter.Items[cbFilter.SelectedIndex];
            // Example: text 23 matches names containing 23 anywhere and codes starting with 23;
            // the code is converted to a string because LIKE needs a string operand.
            string searchText = EscapeLikeValue(txtSearchString.Text);

            string filterStr = "";
            // Item 0 adds no flag condition; other items append e.g. "and ISLEADER =1", with the
            // text part in parentheses so the OR is grouped before the AND.
            if (cbFilter.SelectedIndex > 0)
            {
                filterStr = $"(okrbname LIKE '%{searchText}%' OR CONVERT(OKRBCODE,'System.String') LIKE '{searchText}%') and ISLEADER {curFilter.Condition}";
            }
            else
            {
                filterStr = $"okrbname LIKE '%{searchText}%' OR CONVERT(OKRBCODE,'System.String') LIKE '{searchText}%'";
            }

            if (cbRazdel23Only.Checked)
            {
                // Wraps the whole expression so the check box narrows every earlier condition to
                // rows whose computed IsRazdel3 is 1.
                filterStr = $" ({filterStr}) and IsRazdel3 = 1";
            }

            DataFiltering(filterStr);

            RefreshImages();
        }

        /// <summary>
        /// Поиск по спец отметкам
        /// </summary>
        private void SpecMarksSearch(object sender, EventArgs e)
        {
            _bindingSource.RemoveFilter();

            // Unlike the other searches, the resolution condition is always added; with item 0 it
            // is " IS NOT NULL", so rows without a resolution do not match. All six text columns
            // are matched by prefix.
            FilterStruct curFilter = (FilterStruct)cbFilter.Items[cbFilter.SelectedIndex];
            string searchText = EscapeLikeValue(txtSearchString.Text);

            DataFiltering(
                $"(SectionName LIKE '{searchText}%'or SubSectionName LIKE '{searchText}%'  or PARAGRAPHNAME LIKE '{searchText}%' or SUBPARAGRAPHNAME LIKE '{searchText}%' or POSITIONNAME LIKE '{searchText}%' or SPECIALMARKCODE LIKE '{searchText}%') and RESOLUTION {curFilter.Condition}");


            RefreshImages();
        }

        /// <summary>
        /// Поиск по ППС профессиям
        /// </summary>
        private void VELLABEXProfSearch(object sender, EventArgs e)
        {
            _bindingSource.RemoveFilter();

            FilterStruct curFilter = (FilterStruct)cbFilter.Items[cbFilter.SelectedIndex];
            string searchText = EscapeLikeValue(txtSearchString.Text);

            // Same shape as OKRBSearch, but the text may match either the OKRB or the PPS name and
            // the flag column is ACTIVITYTYPECODE_BYUSE.
            if (cbFilter.SelectedIndex > 0)
                DataFiltering(
                    $"(okrbname LIKE '%{searchText}%' OR ppsname LIKE '%{searchText}%' OR CONVERT(okrbcode,'System.String') LIKE '{searchText}%') and ACTIVITYTYPECODE_BYUSE {curFilter.Condition}");
            else
                DataFiltering(
                    $"okrbname LIKE '%{searchText}%' OR ppsname LIKE '%{searchText}%' OR CONVERT(okrbcode,'System.String') LIKE '{searchText}%'");

            dgvDictionary.Refresh();

            RefreshImages();
        }

        /// <summary>
        /// Two independent boxes: txtSearchString2, in the combo box's place, searches vellabexName
        /// anywhere or an okrbCode prefix; txtSearchString searches okrb2017Name or okrb2017Code
        /// anywhere.
        /// </summary>
        private void OKRB2017Search(object sender, EventArgs e)
        {
            _bindingSource.RemoveFilter();
            var textFilter1 = "";
            var textFilter2 = "";
            // " and " joins the parts only when both boxes have non-blank text; with one filled
            // the other part stays empty, and with both blank the expression is empty, which
            // leaves every row. The blank check trims, but the text placed in the pattern is used
            // untrimmed.
            var andFilter = (!string.IsNullOrEmpty(txtSearchString2.Text.Trim())) &
                            (!string.IsNullOrEmpty(txtSearchString.Text.Trim())) ? " and " : "";
            if (!string.IsNullOrEmpty(txtSearchString2.Text.Trim()))
                textFilter1 =
                    $" (vellabexName LIKE '%{EscapeLikeValue(txtSearchString2.Text)}%' OR CONVERT(okrbCode,'System.String') LIKE '{EscapeLikeValue(txtSearchString2.Text)}%') ";
            if (!string.IsNullOrEmpty(txtSearchString.Text.Trim()))
                textFilter2 =
                    $" (okrb2017Name LIKE '%{EscapeLikeValue(txtSearchString.Text)}%' OR okrb2017Code LIKE '%{EscapeLikeValue(txtSearchString.Text)}%') ";
            DataFiltering(textFilter1 + andFilter + textFilter2);
            dgvDictionary.Refresh();
        }

        private void dgvDictionary_Sorted(object sender, EventArgs e)
        {
            //основное изменение: сохраняет направление сортировки как свойство, а не внутри колонки
            DataGridView currentGrid = (DataGridView)sender;
            // The grid itself sorts by one column; this handler rebuilds a multi-column sort with
            // the most recent column first.
            string columnNameSort = currentGrid.SortedColumn.Name;
            SortOrder sortDirection = currentGrid.SortOrder;

            // Removing the column before inserting keeps each column once. Example: sorting A
            // ascending then B descending gives the list [B DESC, A ASC]; sorting A again moves A
            // back to the front.
            _priorityOrderSort.RemoveAll(x => x.Key.Equals(columnNameSort));
            if (sortDirection == SortOrder.Ascending || sortDirection == SortOrder.Descending)
            {
                _priorityOrderSort.Insert(0, new KeyValuePair<string, SortOrder>(columnNameSort, sortDirection));
                // Null for the status history, where only the grid's own one-column sort applies.
                if (_bindingSource != null)
                {
                    _bindingSource.Sort = GetSortString();
                }
            }
            // Sorting reorders rows, so the image cells are set again.
            RefreshImages();
        }

        /// <summary>
        /// Создает строку для свойства Sort BindingSource из Kepp-value List
        /// </summary>
        private string GetSortString()
        {
            // Example: pairs (B, Descending) and (A, Ascending) append "B DESC, A ASC, " and,
            // after the trim below, return "B DESC, A ASC".
            StringBuilder stringBuilder = new StringBuilder();

            foreach (KeyValuePair<string, SortOrder> pair in _priorityOrderSort)
            {
                stringBuilder.Append($"{pair.Key} {(pair.Value == SortOrder.Ascending ? "ASC" : "DESC")}, ");
            }
            if (_priorityOrderSort.Count > 0)
            {
                // Removes the trailing ", " after the last pair; with an empty list nothing was
                // appended and an empty string is returned.
                stringBuilder.Remove(stringBuilder.Length - 2, 2);
            }
            return stringBuilder.ToString();
        }

        private BindingSource GetDataSource(string selectCommand, string tableName)
        {
            //при отсутствии инициализации - инициализируем
            if (_dataSet == null)
            {
                _dataSet = new DataSet();
            }

            // Queries only when the name is not in the DataSet yet.
            if (_dataSet.Tables[tableName] == null)
            {
                using (SQLiteConnection myconnection = new SQLiteConnection())
                using (SQLiteDataAdapter myadapter = new SQLiteDataAdapter())
                using (SQLiteCommand mycommand = new SQLiteCommand())
                {
                    // Uses the configured connection field, not _connStr. The adapter opens the
                    // closed connection for Fill and closes it again, and the using blocks dispose
                    // all three objects.
                    myconnection.ConnectionString = connection;

                    mycommand.CommandText = selectCommand;
                    mycommand.Connection = myconnection;

                    myadapter.SelectCommand = mycommand;
                    // Fill creates the table under tableName with the selected columns.
                    myadapter.Fill(_dataSet, tableName);
                }
            }
            // A new BindingSource over the cached table; the empty data member binds to the table
            // itself.
            return new BindingSource(_dataSet.Tables[tableName], "");
        }

        private void DgvSpecialMarks()
        {
            // Resolution stays in the table for filtering and searching but is not shown.
            dgvDictionary.Columns["Resolution"].Visible = false;

            dgvDictionary.Columns["SectionName"].HeaderText = "Наименование раздела";
            dgvDictionary.Columns["SectionNum"].HeaderText = "№ раздела";
            dgvDictionary.Columns["SubSectionName"].HeaderText = "Наименование подраздела (главы)";
            dgvDictionary.Columns["SubSectionNum"].HeaderText = "№ подраздела";
            dgvDictionary.Columns["PARAGRAPHNUM"].HeaderText = "№ пункта";
            dgvDictionary.Columns["PARAGRAPHNAME"].HeaderText = "Наименование пункта";
            dgvDictionary.Columns["SUBPARAGRAPHNUM"].HeaderText = "№ подпункта";
            dgvDictionary.Columns["SUBPARAGRAPHNAME"].HeaderText = "Наименование подпункта";
            dgvDictionary.Columns["POSITIONNUM"].HeaderText = "№ позиции";
            dgvDictionary.Columns["POSITIONNAME"].HeaderText = "Наименование позиции";
            dgvDictionary.Columns["IMPLEMENTATIONDATE"].HeaderText = "Дата введения";
            dgvDictionary.Columns["EXCLUSIONDATE"].HeaderText = "Дата исключения";
            dgvDictionary.Columns["SPECIALMARKCODE"].HeaderText = "Код особого показателя";

            // DisplayIndex only changes the on-screen order; the column keys used elsewhere stay
            // the same.
            dgvDictionary.Columns["SPECIALMARKCODE"].DisplayIndex = 0;
            dgvDictionary.Columns["SectionNum"].DisplayIndex = 1;
            dgvDictionary.Columns["SectionName"].DisplayIndex = 2;
            dgvDictionary.Columns["SubSectionNum"].DisplayIndex = 3;
            dgvDictionary.Columns["SubSectionName"].DisplayIndex = 4;
            dgvDictionary.Columns["PARAGRAPHNUM"].DisplayIndex = 5;
            dgvDictionary.Columns["PARAGRAPHNAME"].DisplayIndex = 6;
            dgvDictionary.Columns["SUBPARAGRAPHNUM"].DisplayIndex = 7;
            dgvDictionary.Columns["SUBPARAGRAPHNAME"].DisplayIndex = 8;
            dgvDictionary.Columns["POSITIONNUM"].DisplayIndex = 9;
            dgvDictionary.Columns["POSITIONNAME"].DisplayIndex = 10;
            dgvDictionary.Columns["IMPLEMENTATIONDATE"].DisplayIndex = 11;
            dgvDictionary.Columns["EXCLUSIONDATE"].DisplayIndex = 12;

            // Print order matches the display order set above.
            printColumns = new[]{"SPECIALMARKCODE", "SectionNum", "SectionName", "SubSectionNum", "SubSectionName", "PARAGRAPHNUM", "PARAGRAPHNAME",
                "SUBPARAGRAPHNUM","SUBPARAGRAPHNAME", "POSITIONNUM","POSITIONNAME", "IMPLEMENTATIONDATE", "EXCLUSIONDATE"  };

            lblSearchAim.Text = "Код/наименование";
        }

        private BindingSource GetSpecialMarksDataSource()
        {
            string selectCommand = "SELECT Resolution, SectionName, SectionNum, SubSectionName, SubSectionNum, PARAGRAPHNUM, PARAGRAPHNAME, SUBPARAGRAPHNUM, SUBPARAGRAPHNAME, POSITIONNUM, POSITIONNAME, IMPLEMENTATIONDATE, EXCLUSIONDATE, SPECIALMARKCODE from tblVELLABEXSpecialMark where SPECIALMARKCODE is not null order by sortOrder";
            string tableName = "TBLPPSSpecialMark";
            return GetDataSource(selectCommand, tableName);
        }

        private void DgvActivityTypes()
        {
            dgvDictionary.Columns["PPSACTIVITYTYPECODESHORTNAME"].HeaderText = "Код";
            dgvDictionary.Columns["PPSACTIVITYTYPECODEFULLNAME"].HeaderText = "Вид деятельности";
            dgvDictionary.Columns["BEGINDATE"].HeaderText = "Дата введения";
            dgvDictionary.Columns["RECEXPIREDATE"].HeaderText = "Дата исключения";
            dgvDictionary.Columns["TARIFF"].HeaderText = "Тариф";
            // "f1" shows one decimal place, e.g. 2 shows as 2.0.
            dgvDictionary.Columns["TARIFF"].DefaultCellStyle.Format = "f1";

            printColumns = new[]{"PPSACTIVITYTYPECODESHORTNAME", "PPSACTIVITYTYPECODEFULLNAME", "BEGINDATE", "RECEXPIREDATE", "TARIFF"};
        }

        private BindingSource GetActivityTypesDataSource()
        {
            // Rows come from the join through the tariff link table, so a code appears once for
            // each tariff linked to it; ENDDATE and part1 are aliased to the names
            // DgvActivityTypes looks up.
            var selectCommand = "SELECT atc.PPSACTIVITYTYPECODESHORTNAME, atc.PPSACTIVITYTYPECODEFULLNAME, m2m.BEGINDATE, m2m.ENDDATE AS RECEXPIREDATE, t.part1 AS TARIFF " +
                "FROM tblVELLABEXActivityTypeCode atc " +
                "   INNER JOIN tblVELLABEXActivityTypeCode_Tariff m2m ON atc.vellabexActivityTypeCodeId = m2m.vellabexActivityTypeCodeId " +
                "   INNER JOIN tblTariff t ON m2m.tariffId = t.tariffId ";
            var tableName = "tblVELLABEXActivityTypeCode ";
            
            return GetDataSource(selectCommand, tableName);
        }

        private void DgvOrgStatus()
        {
            // PPSORGSTATUSID stays in the table because FillCbFilterOrgStatus selects on it, but
            // it is not shown.
            dgvDictionary.Columns["PPSORGSTATUSID"].Visible = false;

            dgvDictionary.Columns["PPSORGCODE"].HeaderText = "Код страхователя";
            dgvDictionary.Columns["PPSORGKINDNUM"].HeaderText = "Номер вида организации";
            dgvDictionary.Columns["PPSORGKINDNAME"].HeaderText = "Наименование вида организации";
            dgvDictionary.Columns["PPSORGDEPARTMENTKINDNUM"].HeaderText = "Номер вида структурного подразделения";
            dgvDictionary.Columns["PPSORGDEPARTMENTKINDNAME"].HeaderText = "Наименование вида структурного подразделения";
            dgvDictionary.Columns["PPSORGSUBKINDNUM"].HeaderText = "Номер подвида организации/ структурного подразделения";
            dgvDictionary.Columns["PPSORGSUBKINDNAME"].HeaderText = "Наименование подвида организации/ структурного подразделения";
            dgvDictionary.Columns["PPSORGTYPENUM"].HeaderText = "Номер типа организации/ структурного подразделения";
            dgvDictionary.Columns["PPSORGTYPENAME"].HeaderText = "Наименование типа организации/ структурного подразделения";
            dgvDictionary.Columns["BEGINDATE"].HeaderText = "Дата введения";
            dgvDictionary.Columns["EXPIREDATE"].HeaderText = "Дата исключения";

            dgvDictionary.Columns["PPSORGCODE"].DisplayIndex = 0;
            dgvDictionary.Columns["PPSORGKINDNUM"].DisplayIndex = 1;
            dgvDictionary.Columns["PPSORGKINDNAME"].DisplayIndex = 2;
            dgvDictionary.Columns["PPSORGDEPARTMENTKINDNUM"].DisplayIndex = 3;
            dgvDictionary.Columns["PPSORGDEPARTMENTKINDNAME"].DisplayIndex = 4;
            dgvDictionary.Columns["PPSORGSUBKINDNUM"].DisplayIndex = 5;
            dgvDictionary.Columns["PPSORGSUBKINDNAME"].DisplayIndex = 6;
            dgvDictionary.Columns["PPSORGTYPENUM"].DisplayIndex = 7;
            dgvDictionary.Columns["PPSORGTYPENAME"].DisplayIndex = 8;

            printColumns = new[]{"PPSORGCODE", "PPSORGKINDNUM", "PPSORGKINDNAME", "PPSORGDEPARTMENTKINDNUM", "PPSORGDEPARTMENTKINDNAME", "PPSORGSUBKINDNUM",
                "PPSORGSUBKINDNAME","PPSORGTYPENUM","PPSORGTYPENAME"};

            // Header height is recalculated after the long header texts are set.
            dgvDictionary.AutoResizeColumnHeadersHeight();
        }

        private BindingSource GetOrgStatusDataSource()
        {
            string selectCommand = "SELECT PPSORGSTATUSID, PPSORGCODE, PPSORGKINDNUM, PPSORGKINDNAME, PPSORGDEPARTMENTKINDNUM,  PPSORGDEPARTMENTKINDNAME, PPSORGSUBKINDNUM, PPSORGSUBKINDNAME, PPSORGTYPENUM, PPSORGTYPENAME, BEGINDATE, EXPIREDATE from tblVELLABEXOrgStatus";
            string tableName = "tblVELLABEXOrgStatus";
            return GetDataSource(selectCommand, tableName);
        }

        private void DgvProfession()
        {
            // Hidden in favour of the ByUse image column built from it, but filters and searches
            // still use it and it remains in printColumns.
            dgvDictionary.Columns["ACTIVITYTYPECODE_BYUSE"].Visible = false;
            dgvDictionary.Columns["ACTIVITYTYPECODE_BYUSE"].HeaderText = "По применению";
            dgvDictionary.Columns["OKRBCODE"].HeaderText = "Код ОКРБ";
            dgvDictionary.Columns["SUBCODE"].HeaderText = "Подкод";
            dgvDictionary.Columns["OKRBNAME"].HeaderText = "Наименование ОКРБ";
            dgvDictionary.Columns["PPSNAME"].HeaderText = "Наименование ППС";
            dgvDictionary.Columns["BEGINDATE"].HeaderText = "Дата введения";
            dgvDictionary.Columns["RECEXPIREDATE"].HeaderText = "Дата исключения";

            lblSearchAim.Text = "Код/наименование";

            printColumns = new[]{"OKRBCODE", "SUBCODE", "OKRBNAME", "PPSNAME", "BEGINDATE", "RECEXPIREDATE", "ACTIVITYTYPECODE_BYUSE"};
        }

        private BindingSource GetProfessionDataSource()
        {
            // Keeps rows whose begin date is not after the expiry date, and rows with no expiry
            // date.
            string selectCommand = "SELECT OKRBCODE, SUBCODE, OKRBNAME, PPSNAME, BEGINDATE, RECEXPIREDATE, ACTIVITYTYPECODE_BYUSE FROM TBLPPSProfession WHERE BEGINDATE <= RECEXPIREDATE OR RECEXPIREDATE IS NULL ";
            string tableName = "TBLPPSProfession";
            return GetDataSource(selectCommand, tableName);
        }

        private void DgvOkrb()
        {
            // The flag columns stay in the table for filtering and for the image columns; only
            // their images are shown.
            dgvDictionary.Columns["IsLeader"].Visible = false;
            dgvDictionary.Columns["IsLeader"].HeaderText = "Руководители";

            dgvDictionary.Columns["IsRazdel3"].Visible = false;
            dgvDictionary.Columns["IsRazdel3"].HeaderText = "Для III раздела Списков №1 и №2";


            dgvDictionary.Columns["OKRBCODE"].HeaderText = "Код профессии";
            dgvDictionary.Columns["OKRBNAME"].HeaderText = "Наименование профессии/должности";
            dgvDictionary.Columns["BEGINDATE"].HeaderText = "Дата введения";
            dgvDictionary.Columns["RECEXPIREDATE"].HeaderText = "Дата исключения";

            dgvDictionary.Columns["OKRBCODE"].DisplayIndex = 0;
            dgvDictionary.Columns["OKRBNAME"].DisplayIndex = 1;
            dgvDictionary.Columns["BEGINDATE"].DisplayIndex = 2;
            dgvDictionary.Columns["RECEXPIREDATE"].DisplayIndex = 3;

            printColumns = new[]{"OKRBCODE", "OKRBNAME", "BEGINDATE", "RECEXPIREDATE", "IsLeader"};

            lblSearchAim.Text = "Код/наименование";

            // Replaces each date with its short date text in the current culture; a DBNull cell
            // gives an empty string from ToString and is skipped.
            foreach (DataGridViewRow row in dgvDictionary.Rows)
            {
                string dateString = row.Cells["BEGINDATE"].Value.ToString();

                if (!string.IsNullOrEmpty(dateString))
                {
                    row.Cells["BEGINDATE"].Value = ((DateTime)row.Cells["BEGINDATE"].Value).Date.ToShortDateString();
                }

                dateString = row.Cells["RECEXPIREDATE"].Value.ToString();

                if (!string.IsNullOrEmpty(dateString))
                {
                    row.Cells["RECEXPIREDATE"].Value =
                        ((DateTime)row.Cells["RECEXPIREDATE"].Value).Date.ToShortDateString();
                }
            }

            dgvDictionary.Refresh();
        }
        
        private BindingSource GetOkrbDataSource()
        {
            // IsRazdel3 is computed per row: 1 when the profession has any row in
            // tblProfessionOKRB_SpecialMark, else 0; the Razdel check box filters on it.
            const string selectCommand =
@"SELECT IsLeader, OKRBCODE, OKRBNAME, BEGINDATE, RECEXPIREDATE, case when exists (select * from tblProfessionOKRB_SpecialMark where professionId = t.professionId) then 1 else 0 end as IsRazdel3 from tblVELLABEXProfessionOkrb t WHERE BEGINDATE <= RECEXPIREDATE OR RECEXPIREDATE IS NULL";
            const string tableName = "tblVELLABEXProfessionOkrb";
            return GetDataSource(selectCommand, tableName);
        }

        private void DgvProfDetails()
        {
            dgvDictionary.Columns["PROFESSIONDETAILCODE"].HeaderText = "Код";
            dgvDictionary.Columns["PROFESSIONDETAILNAME"].HeaderText = "Наименование производной должности";
            dgvDictionary.Columns["PROFESSIONDETAILTYPE"].HeaderText = "Признак принадлежности к профессии/должности";

            printColumns = new[]{"PROFESSIONDETAILCODE", "PROFESSIONDETAILNAME", "PROFESSIONDETAILTYPE"};
        }

        private BindingSource GetProfDetailsDataSource()
        {
            string selectCommand = "SELECT PROFESSIONDETAILCODE, PROFESSIONDETAILNAME, PROFESSIONDETAILTYPE from tblProfessionDetail";
            string tableName = "tblProfessionDetail";
            return GetDataSource(selectCommand, tableName);
        }
        private void DgvOrgSubTypes()
        {
            dgvDictionary.Columns["ORGSUBTYPEID"].HeaderText = "Номер подтипа структурного подразделения";
            dgvDictionary.Columns["ORGSUBTYPENAME"].HeaderText = "Наименование подтипа структурного подразделения";
            printColumns = new[] { "ORGSUBTYPEID", "ORGSUBTYPENAME" };

            // This dictionary has no filter or search, so the top panel is hidden and the columns
            // fill the grid width.
            splitContainer1.Panel1.Visible = false;
            dgvDictionary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvDictionary.Columns[0].Width = 100;
        }

        private BindingSource GetOrgSubTypesDataSource()
        {
            string selectCommand = "SELECT ORGSUBTYPEID, ORGSUBTYPENAME from tblOrgSubType";
            string tableName = "tblOrgSubType";
            return GetDataSource(selectCommand, tableName);
        }

        private void DgvStatusHistory()
        {
            dgvDictionary.Columns["VELLABEXOrgStatusID"].Visible = false;
            dgvDictionary.Columns["StatusCode"].HeaderText = "Код страхователя";
            dgvDictionary.Columns["StatusFullName"].HeaderText = "Вид, подвид и тип страхователя";
            dgvDictionary.Columns["BeginDate"].HeaderText = "Дата введения кода";
            dgvDictionary.Columns["ExpireDate"].HeaderText = "Дата исключения кода";

            dgvDictionary.Columns["StatusCode"].DisplayIndex = 1;
            dgvDictionary.Columns["StatusFullName"].DisplayIndex = 2;
            dgvDictionary.Columns["BeginDate"].DisplayIndex = 3;
            dgvDictionary.Columns["ExpireDate"].DisplayIndex = 4;

            printColumns = new[] { "StatusCode", "StatusFullName", "BeginDate", "ExpireDate" };
            foreach (DataGridViewRow row in dgvDictionary.Rows)
            {
                // The cast expects every ExpireDate cell to hold a DateTime; an expiry equal to
                // BaseDTO.DateTime_NullValue or DateTime.MinValue is shown blank.
                DateTime expireDate = (DateTime)row.Cells["ExpireDate"].Value;
                if ((expireDate == BaseDTO.DateTime_NullValue) || (expireDate == DateTime.MinValue))
                    row.Cells["ExpireDate"].Value = DBNull.Value;
            }
            dgvDictionary.Refresh();

            // No filter or search here either, so the top panel is hidden, the columns fill the
            // width and the form is widened to 750.
            splitContainer1.Panel1.Visible = false;
            dgvDictionary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvDictionary.Columns["StatusCode"].Width = 100;
            dgvDictionary.Columns["StatusFullName"].Width = 350;
            Width = 750;
        }

        /// <summary>
        /// Picks the page orientation from the width of the print grid's visible columns: wider
        /// than 840 gives landscape and a grid width of 1100, otherwise portrait and 840. Example:
        /// columns totalling 900 pixels give landscape and 1100.
        /// </summary>
        private void InstalTableLocalProperties(DataGridView grid)
        {
            int PageWidth = 840;
            int LandscapePageWidth = 1100;

            int columnsWidth = grid.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);

            if (columnsWidth > PageWidth)
            {
                // printPreviewDialog.Document is the same object as printDocument here, because
                // both menu handlers assign one new PrintDocument to both before calling this.
                printPreviewDialog.Document.DefaultPageSettings.Landscape = true;
                grid.Width = LandscapePageWidth;
            }
            else
            {
                printPreviewDialog.Document.DefaultPageSettings.Landscape = false;
                grid.Width = PageWidth;
            }

            printDocument.DefaultPageSettings.Margins.Top = 50;
            printDocument.DefaultPageSettings.Margins.Bottom = 30;
            printDocument.DefaultPageSettings.Margins.Left = 30;
            printDocument.DefaultPageSettings.Margins.Right = 30;

            // The title block uses the form's caption and the header block carries the text
            // Продолжение; the provider is bound to printDocument, which the preview then renders.
            printProvider = PrintingDataGridViewProvider.Create(
            printDocument,
            grid,
            true, true, true,
            new TitleEndPrintBlock(Text, Color.DarkBlue),
            null,
            new CustomPrintModule.PrintBlocks.HeaderPrintBlock { Text = "Продолжение" },
            new CustomPrintModule.PrintBlocks.FooterPrintBlock(), 0, 0);

            printDialog.AllowPrintToFile = true;
            printDialog.AllowCurrentPage = true;
            printDialog.AllowSelection = true;
            printDialog.AllowSomePages = true;

            // The preview is shown only if the print dialog is confirmed; any exception while
            // previewing is reported as an unavailable printer.
            if (printDialog.ShowDialog(this) == DialogResult.OK)
            {
                try { printPreviewDialog.ShowDialog(this);
                    printPreviewDialog.Document = new PrintDocument();
                }
                catch { MessageBox.Show("Данный принтер недоступен"); }
            }
            // Drops the used document; each print menu click assigns fresh documents again before
            // printing.
            printDocument = new PrintDocument();
        }


        private void mnPrintAllRows_Click(object sender, EventArgs e)
        {
            var printModule = new PrintModule();
            // One new document is shared by the preview dialog and the field, so settings from
            // PrintModule and from InstalTableLocalProperties land on the same document; false
            // asks for all rows.
            printPreviewDialog.Document = new PrintDocument();
            printDocument = printPreviewDialog.Document;
            printModule.InstallPrintProperties(printPreviewDialog, printDialog, printDocument);
            InstalTableLocalProperties(printModule.GetDataGridViewForPrintingDictionary(dgvDictionary, _dictionaryName, printColumns, false));
        }


        private void mnPrintSelectedRows_Click(object sender, EventArgs e)
        {
            var printModule = new PrintModule();
            printPreviewDialog.Document = new PrintDocument();
            printDocument = printPreviewDialog.Document;
            printModule.InstallPrintProperties(printPreviewDialog, printDialog, printDocument);
            // Differs from mnPrintAllRows_Click only in passing true, for the selected rows.
            InstalTableLocalProperties(printModule.GetDataGridViewForPrintingDictionary(dgvDictionary, _dictionaryName, printColumns, true));
        }

        private void cbRazdel23Only_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling reruns the search with the current text, so the IsRazdel3 condition is
            // added or dropped at once.
            btnSearch.PerformClick();
        }
    }
}
