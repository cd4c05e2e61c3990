/*
 * Tests the spreadsheet module's cmdlets end to end. Each test builds a fresh workbook in its own
 * temporary file with MakeWorkbook. It then runs a PowerShell script that imports the module and
 * calls Set-ExcelFileSheet or Clear-RowInExcelFileSheet on that file. Finally it reopens the file
 * read-only, through ReadSheet or the OpenXML SDK, to check cell types, texts, styles and the
 * shared-string table. The file path is the only state the helpers share, and MakeWorkbook has to
 * run before Run so the script finds a workbook. One test drives ExcelHelper directly instead of
 * going through a script.
 */
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using Belnetia.ExcelFileWrapper.PowerShell.Wrappers;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using Belnetia.UnityAPI.SDK.Client.EComOrders.Models;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using ThirdParty.Json.LitJson;
using Xunit;

namespace Program.Tests.Excel004
{
    /// <summary>
    /// The Excel module (004) as a report script uses it: workbooks made here, the built module imported
    /// into an in-process PowerShell, Set-ExcelFileSheet / Clear-RowInExcelFileSheet called, cells read back.
    /// </summary>
    public class ExcelModuleTests : IDisposable
    {
        /// <summary>
        /// Namespace prefix of the module's data classes; it is spliced into scripts to build typed
        /// row objects such as the category summary and the parameters sheet.
        /// </summary>
        private const string Cmd = "Belnetia.ExcelFileWrapper.PowerShell.Commands";
        /// <summary>
        /// Namespace prefix of the projection classes that SDK response objects are cast to inside
        /// scripts; their property paths are what the sheet headers name.
        /// </summary>
        private const string Proj = "Belnetia.UnityAPI.SDK.Client.Console.Model";
        /// <summary>
        /// xUnit builds a new instance for each test, and the compact GUID makes each instance's
        /// path unique, so tests running in parallel do not share a workbook.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "excel004-" + Guid.NewGuid().ToString("N") + ".xlsx");

        /// <summary>
        /// File.Delete does not throw when the file is absent, so a test that fails before
        /// MakeWorkbook still disposes without error.
        /// </summary>
        public void Dispose() => File.Delete(_file);

        #region helpers

        /// <summary>
        /// Makes a workbook: each sheet gets its texts (cell reference -> text) as shared strings, or as
        /// plain string cells when the workbook is to have no shared-strings part; styles and calcPr as
        /// a spreadsheet application writes them.
        /// </summary>
        private void MakeWorkbook(bool sharedStrings, params (string Sheet, Dictionary<string, string> Texts)[] sheets)
        {
            // The using declaration disposes the document when the method returns, which writes
            // the package to disk before any script opens the file.
            using var doc = SpreadsheetDocument.Create(_file, SpreadsheetDocumentType.Workbook);
            var wb = doc.AddWorkbookPart();
            // Sheets starts empty and is filled by the loop below; a single shared-string table,
            // built beside it, serves every sheet.
            wb.Workbook = new Workbook(new Sheets(), new CalculationProperties { CalculationId = 191029U });
            var sst = new SharedStringTable();
            // Sheet ids start at 1 and rise by one per sheet, in argument order.
            uint id = 1;
            foreach (var (name, texts) in sheets)
            {
                var ws = wb.AddNewPart<WorksheetPart>();
                var data = new SheetData();
                // Cells are grouped by the digits of their reference, so rows go out in ascending
                // numeric order, which the sheet format requires; for example A3, B3 and A1 give
                // row 1 and then row 3.
                foreach (var rowCells in texts.GroupBy(t => ExcelRow(t.Key)).OrderBy(g => g.Key))
                {
                    var row = new Row { RowIndex = rowCells.Key };
                    // Ordering by length and then by text keeps columns in order: Z1 comes before
                    // AA1 because it is shorter, whereas plain string order would put AA1 first.
                    foreach (var (cellRef, text) in rowCells.OrderBy(t => t.Key.Length).ThenBy(t => t.Key))
                    {
                        var cell = new Cell { CellReference = cellRef };
                        if (sharedStrings)
                        {
                            // Every text gets its own item, even a repeated one, so its index is
                            // the table's last position; the third text written overall gets index
                            // 2, counted across all sheets because the table is shared.
                            sst.AppendChild(new SharedStringItem(new Text(text)));
                            cell.DataType = CellValues.SharedString;
                            cell.CellValue = new CellValue((sst.ChildElements.Count - 1).ToString());
                        }
                        else
                        {
                            cell.DataType = CellValues.String;
                            cell.CellValue = new CellValue(text);
                        }
                        row.Append(cell);
                    }
                    data.Append(row);
                }
                ws.Worksheet = new Worksheet(data);
                // GetIdOfPart returns the relationship id that links this sheet entry to its
                // worksheet part.
                wb.Workbook.Sheets.Append(new Sheet { Name = name, SheetId = id++, Id = wb.GetIdOfPart(ws) });
            }
            if (sharedStrings)
            {
                // Count and UniqueCount are equal because no text is deduplicated; in the first
                // test the template's 7 texts give 7, and the module adds one more.
                sst.Count = sst.UniqueCount = (uint)sst.ChildElements.Count;
                wb.AddNewPart<SharedStringTablePart>().SharedStringTable = sst;
            }
            // A minimal stylesheet with one default cell format at index 0; the parameters test
            // expects the module to add exactly one format to it.
            wb.AddNewPart<WorkbookStylesPart>().Stylesheet = new Stylesheet(
                new Fonts(new Font()) { Count = 1U }, new Fills(new Fill()) { Count = 1U },
                new Borders(new Border()) { Count = 1U },
                new CellFormats(new CellFormat { NumberFormatId = 0U, FontId = 0U, FillId = 0U, BorderId = 0U, FormatId = 0U }) { Count = 1U });
        }

        /// <summary>
        /// Takes the row number from the digits of a reference: "AB12" gives 12.
        /// </summary>
        private static uint ExcelRow(string cellRef) => uint.Parse(new string(cellRef.Where(char.IsDigit).ToArray()));

        /// <summary>
        /// Pairs alternating reference and text arguments: ("A1", "x", "B1", "y") gives {A1: x, B1:
        /// y}. An odd trailing argument is dropped by the integer division, and a repeated
        /// reference makes ToDictionary throw.
        /// </summary>
        private static Dictionary<string, string> Cells(params string[] refAndText) =>
            Enumerable.Range(0, refAndText.Length / 2).ToDictionary(i => refAndText[2 * i], i => refAndText[2 * i + 1]);

        /// <summary>
        /// The cells of a sheet: reference -> (type, text with shared strings resolved, style index).
        /// </summary>
        private Dictionary<string, (string Type, string Text, uint Style)> ReadSheet(string sheetName)
        {
            using var doc = SpreadsheetDocument.Open(_file, false);
            var wb = doc.WorkbookPart;
            // Shared strings are loaded once into a list indexed by position; the list is null
            // when the workbook has no shared-string part.
            var sst = wb.SharedStringTablePart?.SharedStringTable.Elements<SharedStringItem>().Select(i => i.InnerText).ToList();
            var sheet = wb.Workbook.Sheets.Elements<Sheet>().Single(s => s.Name == sheetName);
            return ((WorksheetPart)wb.GetPartById(sheet.Id)).Worksheet.Descendants<Cell>().ToDictionary(
                c => c.CellReference.Value,
                c =>
                {
                    // A missing type attribute means a number, so it is reported as "n". A
                    // shared-string cell's value is an index, so "0" resolves to the first text in
                    // the table.
                    var type = c.DataType?.InnerText ?? "n";
                    var text = c.CellValue?.Text;
                    // The style index falls back to 0, the workbook's first cell format, when the
                    // attribute is absent.
                    return (type, type == "s" ? sst[int.Parse(text)] : text, c.StyleIndex?.Value ?? 0U);
                });
        }

        /// <summary>
        /// Runs a script in a new runspace that has imported the built module; variables are given by
        /// name. Returns the output; warnings go to <paramref name="warnings"/>.
        /// </summary>
        private static List<PSObject> Run(string script, out List<string> warnings, params (string Name, object Value)[] variables)
        {
            // The module assembly is expected beside the test assembly in the build output.
            var module = Path.Combine(AppContext.BaseDirectory, "Belnetia.ExcelFileWrapper.PowerShell.dll");
            // Each call gets a fresh runspace, so variables and the imported module do not carry
            // over from one script to the next.
            using var runspace = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault2());
            runspace.Open();
            foreach (var (name, value) in variables)
            {
                // Variables are set before the script runs, so the script can refer to them as
                // $file, $item and so on.
                runspace.SessionStateProxy.SetVariable(name, value);
            }
            using var ps = PowerShell.Create(runspace);
            // The Stop preference turns any error into a terminating one, so a failing cmdlet
            // makes Invoke throw and fails the test. Tests that expect an error catch it inside
            // their own script.
            ps.AddScript($"$ErrorActionPreference = 'Stop'; Import-Module '{module}'\n" + script);
            var output = ps.Invoke().ToList();
            // Warnings are read after Invoke has returned, when the stream holds everything the
            // script wrote.
            warnings = ps.Streams.Warning.Select(w => w.Message).ToList();
            return output;
        }

        #endregion

        /// <summary>
        /// Runs once with a shared-string part in the template and once without it, so the module's
        /// creation of that part is also covered.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SetExcelFileSheet_TypedList_FillsRowsUnderHeaders(bool sharedStrings)
        {
            // Row 1 has headers in A to D and in F, with E empty. Row 3 already holds a text in A
            // and the text "0" in B, which the second object's row meets.
            MakeWorkbook(sharedStrings, ("Categories", Cells("A1", "Category", "B1", "CategoryId", "C1", "Blocked", "D1", "Nope", "F1", "Total",
                                                            "A3", "kept", "B3", "0")));

            // The list's first object goes to row 2 and the second to row 3. The second object has
            // no Category, so it carries a null value for A3.
            Run($@"
$rows = [System.Collections.Generic.List[{Cmd}.DNSPTrafficSummaryByCategory]]::new()
$rows.Add([{Cmd}.DNSPTrafficSummaryByCategory]@{{ Category = 'Malware'; CategoryId = 5; Total = 10; Blocked = 3 }})
$rows.Add([{Cmd}.DNSPTrafficSummaryByCategory]@{{ CategoryId = 7; Total = 4; Blocked = 0 }})
Set-ExcelFileSheet -ExcelFile $file -SheetName 'categories' -RowNumberHeader 1 -RowNumberUpdate 2 -Data $rows",
                out var warnings, ("file", _file));

            var cells = ReadSheet("Categories");
            Assert.Equal(("s", "Malware"), (cells["A2"].Type, cells["A2"].Text));
            Assert.Equal(("n", "5"), (cells["B2"].Type, cells["B2"].Text));
            // Blocked lands in C because the header order, not the property order, picks the
            // column.
            Assert.Equal("3", cells["C2"].Text);
            // a null value leaves the cell as it was; numbers overwrite
            Assert.Equal("kept", cells["A3"].Text);
            // B3 held the text "0" and now holds the number 7, with its type switched to n.
            Assert.Equal(("n", "7"), (cells["B3"].Type, cells["B3"].Text));
            Assert.Equal("0", cells["C3"].Text);
            // a header that names no property is skipped with a warning; the first empty header ends the row
            Assert.False(cells.ContainsKey("D2") || cells.ContainsKey("F2"));
            Assert.Contains(warnings, w => w.Contains("\"Nope\" could not be found"));
            // the shared-strings part, made when missing, holds the new text once, with counts that fit
            using var doc = SpreadsheetDocument.Open(_file, false);
            var sst = doc.WorkbookPart.SharedStringTablePart.SharedStringTable;
            Assert.Single(sst.Elements<SharedStringItem>(), i => i.InnerText == "Malware");
            // With a template table the count is 8, its 7 texts plus "Malware"; without one, the
            // created table holds only "Malware".
            Assert.Equal(sharedStrings ? 8U : 1U, sst.UniqueCount.Value);
        }

        [Fact]
        public void SetExcelFileSheet_ParametersSheet_WritesTextAndDatesIntoOneRow()
        {
            // Nothing in the script sets the GSMKey property, so the old text under that header
            // has to survive.
            MakeWorkbook(true, ("Parameters", Cells("A1", "SiteName", "B1", "GSMKey", "C1", "DateFrom", "D1", "DateTo", "E1", "DateString",
                                                    "B2", "old key")));

            Run($@"
$p = [{Cmd}.ParametersSheet]::new()
$p.SiteName = 'Site A'
$p.DateFrom = [datetime]::new(2024, 3, 1)
$p.DateTo = [datetime]::new(2024, 3, 31, 23, 59, 0)
$p.DateString = 'March 2024'
Set-ExcelFileSheet -ExcelFile $file -SheetName 'Parameters' -RowNumberHeader 1 -RowNumberUpdate 2 -Data $p",
                out _, ("file", _file));

            var cells = ReadSheet("Parameters");
            Assert.Equal("Site A", cells["A2"].Text);
            Assert.Equal("old key", cells["B2"].Text);
            // Dates are written as ISO 8601 text with type d, not as serial numbers.
            Assert.Equal(("d", "2024-03-01T00:00:00"), (cells["C2"].Type, cells["C2"].Text));
            Assert.Equal("2024-03-31T23:59:00", cells["D2"].Text);
            Assert.Equal("March 2024", cells["E2"].Text);
            // dates get a cell format with the built-in date-time number format (22), added once
            using var doc = SpreadsheetDocument.Open(_file, false);
            var formats = doc.WorkbookPart.WorkbookStylesPart.Stylesheet.CellFormats.Elements<CellFormat>().ToList();
            // The template's default format plus the one date format that both date cells share.
            Assert.Equal(2, formats.Count);
            // A cell's style index points into the CellFormats list, so here it selects the added
            // format.
            Assert.Equal(22U, formats[(int)cells["C2"].Style].NumberFormatId.Value);
            Assert.Equal(cells["C2"].Style, cells["D2"].Style);
        }

        [Fact]
        public void SetExcelFileSheet_StringData_FillsOneRow()
        {
            MakeWorkbook(false, ("S", Cells("A1", "Length")));

            // A string's only matching property is Length, so "abc" writes 3. A single object,
            // unlike a list, fills only the one row.
            Run("Set-ExcelFileSheet -ExcelFile $file -SheetName 'S' -RowNumberHeader 1 -RowNumberUpdate 2 -Data 'abc'", out _, ("file", _file));

            var cells = ReadSheet("S");
            Assert.Equal("3", cells["A2"].Text);
            Assert.False(cells.ContainsKey("A3"));
        }

        [Fact]
        public void SetExcelFileSheet_FractionUnderACommaCulture_IsStoredWithAPoint()
        {
            // JsonMapper builds an SDK order item with UnitPrice 2.5; the script receives it as
            // the variable $item.
            var item = JsonMapper.ToObject<GetOrdersResponseOrderItem>(@"{""UnitPrice"":2.5}");
            MakeWorkbook(false, ("S", Cells("A1", "UnitPrice")));

            // The script switches to a culture whose decimal separator is a comma. The cell must
            // still hold 2.5 with a point, because spreadsheet cell values are culture-invariant.
            Run("[cultureinfo]::CurrentCulture = 'de-DE'; Set-ExcelFileSheet -ExcelFile $file -SheetName 'S' -RowNumberHeader 1 -RowNumberUpdate 2 -Data $item",
                out _, ("file", _file), ("item", item));

            var cell = ReadSheet("S")["A2"];
            Assert.Equal(("n", "2.5"), (cell.Type, cell.Text));
        }

        [Fact]
        public void ExcelHelper_ReadsAnUntypedNumber_AndFindsCellsAfterAClearWithoutTheRowCache()
        {
            MakeWorkbook(false, ("S", Cells("A1", "a", "C1", "c")));
            // The helper holds the workbook open for direct cell access; the using declaration
            // disposes it at the end of the test.
            using var helper = new ExcelHelper(_file);
            var sheet = helper.GetWorksheetEx("S");

            // a number as spreadsheet programs store it: no type attribute
            ExcelHelper.GetCell(sheet, "B1").CellValue = new CellValue("7");
            // ReadCell returns the value through an out parameter whose type the caller picks,
            // here long?.
            ExcelHelper.ReadCell(sheet, "B1", out long? number);
            Assert.Equal(7L, number);

            // After A1 is cleared, C1 is looked up twice, once with both trailing flags false and
            // once with only the first, and it has to come back each time.
            ExcelHelper.ClearCell(sheet, "A1", false);
            Assert.Equal("C1", ExcelHelper.GetCell(sheet, "C1", false, false).CellReference.Value);
            Assert.Equal("C1", ExcelHelper.GetCell(sheet, "C1", false).CellReference.Value);
        }

        [Fact]
        public void SetExcelFileSheet_ProjectionsOfSdkResponses_FollowEachPathKind()
        {
            // SDK responses are built from JSON and handed to the script, where they are cast to
            // projection classes.
            var campaign = JsonMapper.ToObject<GetSiteWsatPhishingCampaignsActivityResponseCampaign>(
                @"{""SiteId"":""s1"",""SiteName"":""Site A"",""CampaignName"":""Spring"",""LaunchDate"":""2024-04-02T08:00:00"",""TotalUsers"":2,""TotalClicked"":1,
                   ""TargetUsers"":[{""Email"":""a@test"",""Clicked"":false},{""Email"":""b@test"",""Clicked"":true}]}");
            var threat = JsonMapper.ToObject<GetSiteThreatHistoryResponseThreatRecord>(
                @"{""HostName"":""PC-1"",""FileName"":""x.exe"",""FirstSeen"":""2024-04-03T10:00:00"",""LastSeen"":""2024-04-04T10:00:00"",
                   ""ExtendedInfo"":{""UserName"":""alice"",""FileSize"":2048}}");
            var request = JsonMapper.ToObject<GetSiteDnspTrafficByCategoryResponseRequest>(@"{""DomainIps"":[""10.0.0.1"",""10.0.0.2""]}");
            // The headers cover each path kind: a plain property, a list element filtered by
            // key=value, a filter that matches nothing, a whole list, a property of a date, nested
            // objects, and a list of plain values.
            MakeWorkbook(true,
                ("Campaigns", Cells("A1", "CampaignName", "B1", "LaunchDate", "C1", "TargetUsers[Email=b@test].Clicked",
                                    "D1", "TargetUsers[Email=a@test].Clicked", "E1", "TargetUsers[Email=z@test].Clicked",
                                    "F1", "TargetUsers[].Email", "G1", "LaunchDate.Year")),
                ("Threats", Cells("A1", "HostName", "B1", "ExtendedInfo.UserName", "C1", "ExtendedInfo.FileSize", "D1", "FirstSeen")),
                ("Requests", Cells("A1", "DomainIps[]")));

            // Each sheet is written by its own call within one script. The Requests data goes to
            // row 5, to show that the update row does not have to follow the header row.
            Run($@"
$campaigns = [System.Collections.Generic.List[{Proj}.GetWSATGSMSitePhishingCampaignsResponse_Campaign]]::new()
$campaigns.Add([{Proj}.GetWSATGSMSitePhishingCampaignsResponse_Campaign]$campaign)
Set-ExcelFileSheet -ExcelFile $file -SheetName 'Campaigns' -RowNumberHeader 1 -RowNumberUpdate 2 -Data $campaigns
Set-ExcelFileSheet -ExcelFile $file -SheetName 'Threats' -RowNumberHeader 1 -RowNumberUpdate 2 -Data ([{Proj}.GetThreatHistoryResponseModel_Record]$threat)
Set-ExcelFileSheet -ExcelFile $file -SheetName 'Requests' -RowNumberHeader 1 -RowNumberUpdate 5 -Data $request",
                out _, ("file", _file), ("campaign", campaign), ("threat", threat), ("request", request));

            var c = ReadSheet("Campaigns");
            Assert.Equal("Spring", c["A2"].Text);
            Assert.Equal("2024-04-02T08:00:00", c["B2"].Text);
            // Booleans are stored with type b as 1 or 0. The filter picks the target user whose
            // Email equals the value in the header's brackets.
            Assert.Equal(("b", "1"), (c["C2"].Type, c["C2"].Text));
            Assert.Equal(("b", "0"), (c["D2"].Type, c["D2"].Text));
            // A filter that matches no element leaves the cell unwritten.
            Assert.False(c.ContainsKey("E2"));
            // A bare [] joins the values of all elements with " | " and wraps them in brackets.
            Assert.Equal("[a@test | b@test]", c["F2"].Text);
            // A path can continue through a date value's own properties.
            Assert.Equal("2024", c["G2"].Text);
            var t = ReadSheet("Threats");
            // Paths through ExtendedInfo reach the nested object's text and number alike.
            Assert.Equal(new[] { "PC-1", "alice", "2048", "2024-04-03T10:00:00" }, new[] { "A2", "B2", "C2", "D2" }.Select(r => t[r].Text));
            Assert.Equal("[10.0.0.1 | 10.0.0.2]", ReadSheet("Requests")["A5"].Text);
        }

        /// <summary>
        /// Each cmdlet's error message is prefixed with the name of the method that reports it.
        /// </summary>
        [Theory]
        [InlineData("Set-ExcelFileSheet -ExcelFile $file -SheetName 'Nope' -RowNumberHeader 1 -RowNumberUpdate 2 -Data 'x'", "ProcessSheetInXLSFile")]
        [InlineData("Clear-RowInExcelFileSheet -ExcelFile $file -SheetName 'Nope' -RowNumberHeader 1 -RowNumberToClear 2", "ClearRowInXLSFile")]
        public void UnknownSheet_IsReportedAsTheCodeReportsIt(string command, string method)
        {
            MakeWorkbook(true, ("Sheet1", Cells("A1", "Length")));

            // The catch block emits the exception message as the script's only output, which
            // Assert.Single then takes.
            var output = Run($"try {{ {command} }} catch {{ $_.Exception.Message }}", out _, ("file", _file));

            Assert.Equal($"{method}: Worksheet named \"Nope\" could not be found.", Assert.Single(output).BaseObject);
        }

        [Fact]
        public void ClearRowInExcelFileSheet_ClearsTheCellsUnderTheHeaders()
        {
            // Headers sit in A, B and D, with C1 empty; rows 2 and 3 hold data under several of
            // these columns.
            MakeWorkbook(true, ("Data", Cells("A1", "One", "B1", "Two", "D1", "Four",
                                              "A2", "a", "C2", "c", "D2", "d", "A3", "a3", "B3", "b3")));

            // Rows are cleared in the opposite order to the one they were written in, and each
            // clear is a separate run on the saved file.
            Run("Clear-RowInExcelFileSheet -ExcelFile $file -SheetName 'Data' -RowNumberHeader 1 -RowNumberToClear 3", out _, ("file", _file));
            Run("Clear-RowInExcelFileSheet -ExcelFile $file -SheetName 'Data' -RowNumberHeader 1 -RowNumberToClear 2", out _, ("file", _file));

            var cells = ReadSheet("Data");
            // The scan stops at the first empty header, C1, so only A and B are cleared. A2, A3
            // and B3 disappear as cells, while C2 and D2 keep their values even though D has a
            // header.
            Assert.Equal(new[] { "A1", "B1", "C2", "D1", "D2" }, cells.Keys.OrderBy(k => k).ToArray());
        }
    }
}
