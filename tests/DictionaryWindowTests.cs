/*
 * Each test opens the dictionary window for one menu item name on a fresh database seeded with its
 * own rows. It then checks which rows the grid shows, in what order and under which column
 * headers, and how the cbFilter combo box, the search box with its button and other named controls
 * narrow them. Open must run first, since Find, Grid, Shown and Search all read the form it
 * creates. Shown compares each cell's formatted text, so dates and numbers are checked as
 * displayed.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VELLABEX.Tests
{
    public class DictionaryWindowTests : WindowTest
    {
        [Fact]
        public void ProfessionsFilterByUseAndSearchNames()
        {
            // The third row begins in 2020 but ends in 2010 and is expected to stay hidden, while
            // the second, ending in 2030, shows; of the two shown rows only 2149 has 1 in the last
            // value, and it alone remains under filter index 1.
            Open("mnItmVellabexProf", @"INSERT INTO TBLPPSProfession VALUES
                (1, 2149, 1, 'Инженер', 'Инженер ППС', '2010-01-01', NULL, 1),
                (2, 7233, 2, 'Слесарь', 'Слесарь-ремонтник', '2011-01-01', '2030-01-01', NULL),
                (3, 2310, 1, 'Учитель', 'Учитель ППС', '2020-01-01', '2010-01-01', 1);");
            Assert.Equal(new[] { "2149", "7233" }, Shown("OKRBCODE"));
            Assert.Equal("Наименование ППС", Grid.Columns["PPSNAME"].HeaderText);

            var filter = Find<ComboBox>("cbFilter");
            filter.SelectedIndex = 1;
            Assert.Equal(new[] { "2149" }, Shown("OKRBCODE"));

            // 'ремонт' occurs only in the second row's full name 'Слесарь-ремонтник'. It finds
            // nothing while filter index 1 is chosen and finds 7233 once the filter is back at 0,
            // so filter and search are expected to apply together.
            Search("ремонт");
            Assert.Empty(Shown("OKRBCODE"));
            filter.SelectedIndex = 0;
            Search("ремонт");
            Assert.Equal(new[] { "7233" }, Shown("OKRBCODE"));
        }

        [Fact]
        public void SpecialMarksFilterByResolutionAndSearch()
        {
            // The row with a NULL code and last value 3 is expected to be hidden; B2 comes before
            // A1, which follows their last values 1 and 2 rather than the codes.
            Open("mnItmSpecialMarks", @"INSERT INTO tblVELLABEXSpecialMark VALUES
                ('Список 1', 'Горные работы', 'I', 'Подземные', '1', '1', 'П', '1', 'ПП', '1', 'Горнорабочий', '2010-01-01', NULL, 'A1', 2),
                (' 2.3 ', 'Металлургия', 'II', 'Литьё', '2', '2', 'П', '2', 'ПП', '2', 'Литейщик', '2010-01-01', NULL, 'B2', 1),
                ('2.3', 'Без кода', 'III', 'Нет', '3', '3', 'П', '3', 'ПП', '3', 'Нет', '2010-01-01', NULL, NULL, 3);");
            Assert.Equal(new[] { "B2", "A1" }, Shown("SPECIALMARKCODE"));
            Assert.Equal("Код особого показателя", Grid.Columns["SPECIALMARKCODE"].HeaderText);

            var filter = Find<ComboBox>("cbFilter");
            // The item reads '2.3' though the B2 row stores ' 2.3 ' with spaces, and choosing it
            // shows that row, so the filter is expected to match the trimmed value.
            Assert.Equal("2.3", filter.Items[3].ToString());
            filter.SelectedIndex = 3;
            Assert.Equal(new[] { "B2" }, Shown("SPECIALMARKCODE"));

            // Under filter index 11, 'Горн' is expected to find A1, whose row holds 'Горные' and
            // 'Горнорабочий', while 'Литей' finds nothing although the B2 row holds 'Литейщик'.
            filter.SelectedIndex = 11;
            Search("Горн");
            Assert.Equal(new[] { "A1" }, Shown("SPECIALMARKCODE"));
            Search("Литей");
            Assert.Empty(Shown("SPECIALMARKCODE"));
        }

        [Fact]
        public void OrgStatusesOpenOnTheKindOfTheActualStatus()
        {
            // Status 1's history ends on 2014-12-31 and status 2's has no end date; the filter is
            // expected to open on 'Бюджетная', the kind of status 2, and show both codes of that
            // kind, 201 and 202.
            Open("mnItmOrgStatus", @"INSERT INTO tblVELLABEXOrgStatus (PPSORGSTATUSID, PPSORGCODE, PPSORGKINDNUM, PPSORGKINDNAME, BEGINDATE) VALUES
                (1, '101', 1, 'Коммерческая', '2010-01-01'), (2, '201', 2, 'Бюджетная', '2010-01-01'), (3, '202', 2, 'Бюджетная', '2010-01-01');
                INSERT INTO tblPayerStatusHist VALUES (1, '2010-01-01', '2014-12-31'), (2, '2015-01-01', NULL);");
            var filter = Find<ComboBox>("cbFilter");
            Assert.Equal("Бюджетная", filter.SelectedItem.ToString());
            Assert.Equal(new[] { "201", "202" }, Shown("PPSORGCODE"));
            Assert.Equal("Код страхователя", Grid.Columns["PPSORGCODE"].HeaderText);

            // Index 1 holds the other kind, 'Коммерческая', and index 0 shows every code.
            filter.SelectedIndex = 1;
            Assert.Equal(new[] { "101" }, Shown("PPSORGCODE"));
            filter.SelectedIndex = 0;
            Assert.Equal(new[] { "101", "201", "202" }, Shown("PPSORGCODE"));
        }

        [Fact]
        public void ActivityTypesShowTheirTariffs()
        {
            // Code 03 has no tariff link and is expected to be hidden, while 02 still shows
            // although its link ended in 2020.
            Open("mnItmActivityTypes", @"INSERT INTO tblVELLABEXActivityTypeCode VALUES (1, '01', 'Строительство'), (2, '02', 'Торговля'), (3, '03', 'Без тарифа');
                INSERT INTO tblTariff VALUES (1, 28), (2, 34.5);
                INSERT INTO tblVELLABEXActivityTypeCode_Tariff VALUES (1, 1, '2010-01-01', NULL), (2, 2, '2011-01-01', '2020-01-01');");
            Assert.Equal(new[] { "01", "02" }, Shown("PPSACTIVITYTYPECODESHORTNAME"));
            // The tariffs are expected with one decimal in the current culture's format, so the
            // expected strings are built with ToString("f1") rather than written out: 28 shows as
            // 28.0 or 28,0.
            Assert.Equal(new[] { 28.0.ToString("f1"), 34.5.ToString("f1") }, Shown("TARIFF"));
            Assert.Equal("Тариф", Grid.Columns["TARIFF"].HeaderText);
        }

        [Fact]
        public void OkrbFiltersLeadersAndSearchesTheThirdSection()
        {
            // Row 4 begins after it ends and is expected to stay hidden. Row 1 alone has a
            // non-NULL second value, which filter index 1 keeps and index 2 drops. Row 2 alone has
            // an entry in tblProfessionOKRB_SpecialMark.
            Open("mnItmOkrb", @"INSERT INTO tblVELLABEXProfessionOkrb VALUES
                (1, 1, 1120, 'Директор', '2010-01-01', NULL), (2, NULL, 7233, 'Слесарь', '2010-01-01', NULL),
                (3, NULL, 7210, 'Учитель 72', '2012-01-01', '2030-01-01'), (4, NULL, 9999, 'Старый', '2020-01-01', '2010-01-01');
                INSERT INTO tblProfessionOKRB_SpecialMark VALUES (2);");
            Assert.Equal(new[] { "1120", "7233", "7210" }, Shown("OKRBCODE"));
            Assert.Equal("Наименование профессии/должности", Grid.Columns["OKRBNAME"].HeaderText);

            var filter = Find<ComboBox>("cbFilter");
            filter.SelectedIndex = 1;
            Assert.Equal(new[] { "1120" }, Shown("OKRBCODE"));
            filter.SelectedIndex = 2;
            Assert.Equal(new[] { "7233", "7210" }, Shown("OKRBCODE"));

            filter.SelectedIndex = 0;
            // '72' is expected to match 7233 and 7210; the quote, bracket and star in the next
            // search are expected to find nothing rather than stop the form.
            Search("72");
            Assert.Equal(new[] { "7233", "7210" }, Shown("OKRBCODE"));
            Search("'[*");
            Assert.Empty(Shown("OKRBCODE"));
            Search("72");
            // The '72' search is run again first, so ticking the check box alone is expected to
            // narrow that result to 7233, the row listed in tblProfessionOKRB_SpecialMark.
            Find<CheckBox>("cbRazdel23Only").Checked = true;
            Assert.Equal(new[] { "7233" }, Shown("OKRBCODE"));
        }

        [Fact]
        public void ProfessionDetailsShowTheirRows()
        {
            Open("mnItmProfDet", "INSERT INTO tblProfessionDetail VALUES ('001', 'Старший инженер', 'Должность');");
            Assert.Equal(new[] { "Старший инженер" }, Shown("PROFESSIONDETAILNAME"));
            Assert.Equal("Наименование производной должности", Grid.Columns["PROFESSIONDETAILNAME"].HeaderText);
        }

        [Fact]
        public void ADictionaryOpensFromAFolderWithoutItsIcons()
        {
            // Open works on relative paths, so moving the current directory to a temporary folder
            // holding only schema.sql makes test.db and every other relative path resolve there;
            // the dictionary is expected to open with nothing else beside it.
            string outputFolder = Environment.CurrentDirectory;
            string otherFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "VELLABEX.Tests")).FullName;
            File.Copy("schema.sql", Path.Combine(otherFolder, "schema.sql"), true);
            Environment.CurrentDirectory = otherFolder;
            try
            {
                Open("mnItmProfDet", "INSERT INTO tblProfessionDetail VALUES ('001', 'Старший инженер', 'Должность');");
                Assert.Equal(new[] { "Старший инженер" }, Shown("PROFESSIONDETAILNAME"));
            }
            finally
            {
                // Restored in finally so that later tests, which never run in parallel, find
                // schema.sql in the output folder again even if this one fails.
                Environment.CurrentDirectory = outputFolder;
            }
        }

        [Fact]
        public void OrgSubTypesShowTheirRows()
        {
            Open("mnItmOrgSubType", "INSERT INTO tblOrgSubType VALUES (1, 'Филиал'), (2, 'Представительство');");
            Assert.Equal(new[] { "Филиал", "Представительство" }, Shown("ORGSUBTYPENAME"));
            Assert.Equal("Номер подтипа структурного подразделения", Grid.Columns["ORGSUBTYPEID"].HeaderText);
        }

        [Fact]
        public void StatusHistoryBlanksAMissingEndDate()
        {
            // The full name joins kind and sub-kind with '. ', or kind and type when the sub-kind
            // is NULL: 'Коммерческая' and 'Общая' give 'Коммерческая. Общая', 'Бюджетная' and
            // 'Учреждение' give 'Бюджетная. Учреждение'.
            Open("mnItmStatusHistory", @"INSERT INTO tblVELLABEXOrgStatus (PPSORGSTATUSID, PPSORGCODE, PPSORGKINDNAME, PPSORGSUBKINDNAME, PPSORGTYPENAME) VALUES
                (1, '101', 'Коммерческая', 'Общая', NULL), (2, '201', 'Бюджетная', NULL, 'Учреждение');
                INSERT INTO tblPayerStatusHist VALUES (1, '2010-01-01', '2014-12-31'), (2, '2015-01-01', NULL);");
            Assert.Equal(new[] { "101", "201" }, Shown("StatusCode"));
            Assert.Equal(new[] { "Коммерческая. Общая", "Бюджетная. Учреждение" }, Shown("StatusFullName"));
            // The date cells are expected to hold DateTime values, and the NULL end date of status
            // 2 to show as empty text.
            Assert.Equal(new DateTime(2015, 1, 1), Grid.Rows[1].Cells["BeginDate"].Value);
            Assert.Equal(new DateTime(2014, 12, 31), Grid.Rows[0].Cells["ExpireDate"].Value);
            Assert.Equal("", Shown("ExpireDate")[1]);
            Assert.Equal("Дата исключения кода", Grid.Columns["ExpireDate"].HeaderText);
        }

        [Fact]
        public void Okrb2017SearchesBothCodes()
        {
            Open("mnItmOKRBOfficialDoc2017", @"INSERT INTO TBLPPSProfession VALUES
                (1, 2149, 1, 'Инженер', 'Инженер ППС', '2010-01-01', NULL, 1), (2, 7233, 2, 'Слесарь', 'Слесарь-ремонтник', '2011-01-01', NULL, NULL);
                INSERT INTO TBLPPSTOOKRB2017 VALUES (1, '2142-001', 'Инженер-строитель', '2017-01-01', NULL, '01'), (2, '7233-002', 'Слесарь', '2017-01-01', NULL, '02');");
            Assert.Equal(new[] { "Инженер ППС", "Слесарь-ремонтник" }, Shown("vellabexName"));
            Assert.Equal("Код профессии (должности) по ОКРБ-2017", Grid.Columns["okrb2017Code"].HeaderText);

            // txtSearchString2 holds a name search beside the code search; both are expected to
            // apply on the same button click. 'Слес' alone gives 7233-002, 'Слес' with '2142'
            // gives nothing, and '2142' alone gives 2142-001.
            var ppsSearch = Find<TextBox>("txtSearchString2");
            ppsSearch.Text = "Слес";
            Search("");
            Assert.Equal(new[] { "7233-002" }, Shown("okrb2017Code"));
            Search("2142");
            Assert.Empty(Shown("okrb2017Code"));
            ppsSearch.Text = "";
            Search("2142");
            Assert.Equal(new[] { "2142-001" }, Shown("okrb2017Code"));
        }

        [Fact]
        public void SortingByTwoColumnsOrdersByBoth()
        {
            Open("mnItmProfDet", @"INSERT INTO tblProfessionDetail VALUES
                ('1', 'Б', 'Должность'), ('2', 'А', 'Профессия'), ('3', 'В', 'Должность'), ('4', 'А', 'Должность');");
            // Sorting by type descending after sorting by name is expected to keep the name order
            // within each type: the 'Профессия' row 2 comes first, then the 'Должность' rows by
            // name А, Б, В, which are 4, 1 and 3.
            Grid.Sort(Grid.Columns["PROFESSIONDETAILNAME"], ListSortDirection.Ascending);
            Grid.Sort(Grid.Columns["PROFESSIONDETAILTYPE"], ListSortDirection.Descending);
            Assert.Equal(new[] { "2", "4", "1", "3" }, Shown("PROFESSIONDETAILCODE"));
        }
    }
}
