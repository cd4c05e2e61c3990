using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace Belnetia.ExcelFileWrapper.PowerShell.Wrappers {
    public class ExcelHelper : IDisposable {
        /// <summary>
        /// Spreadsheet
        /// </summary>
        public SpreadsheetDocument Spreadsheet { get; protected set; }

        /// <summary>
        /// Datastructure containing all strings from string table
        /// </summary>
        protected SortedSet<string> StringTableCache { get; } = new SortedSet<string>();

        /// <summary>
        /// Amount of retries when opening the spreadsheet file fails.
        /// Retries necessary due to issues on Windows platform.
        /// </summary>
        private const int ErrorRetries = 2;

        /// <summary>
        /// Delay [ms] before retry
        /// </summary>
        private const int ErrorDelay = 500;

        private bool _disposed = false;

        private uint? _dateTimeStyleIndex;

        /// <summary>
        /// Opening is tried ErrorRetries + 1 times, three in all, with ErrorDelay ms between tries,
        /// so a locked file can add about one second before the last exception is rethrown
        /// unchanged.
        /// </summary>
        public ExcelHelper(string fileName) {
            // Open for reading/writing and retry after 'ErrorDelay' time if errors occur.
            for (var retry = 0; retry <= ErrorRetries; retry++) {
                try {
                    // Any failure in this try block triggers a retry: opening, creating the string
                    // table or filling the cache. A retry opens the file again and assigns
                    // Spreadsheet again.
                    Spreadsheet = SpreadsheetDocument.Open(fileName, true);
                    Spreadsheet.PackageProperties.LastModifiedBy = "AlraVia";
                    // The string table must exist before it is filled, because
                    // FillStringTableEntries and all string-table lookups call First() on the
                    // SharedStringTablePart.
                    CreateStringTableIfNotExists();
                    FillStringTableEntries();

                    // Successfully done
                    break;
                } catch (Exception) {
                    // Insufficient retries
                    if (retry == ErrorRetries) {
                        // Throw exception
                        throw;
                    }

                    // Wait and retry.
                    Thread.Sleep(ErrorDelay);
                }
            }
        }

        /// <summary>
        /// Class destructor.
        /// </summary>
        ~ExcelHelper() {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose() {
            Dispose(true);

            // Take yourself off the Finalization queue
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Managed resources are released only from Dispose(true). The finalizer path only marks
        /// the object as disposed, and repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!_disposed) {
                if (disposing) {
                    // Dispose managed resources here.
                    DisposeManagedResources();
                }

                _disposed = true;
            }
        }

        private void DisposeManagedResources() {
            if (Spreadsheet != null) {
                // Disposing the document saves pending changes to the file because it was opened
                // for editing. Spreadsheet is then set to null, and later calls that use it throw.
                Spreadsheet.Dispose();
                Spreadsheet = null;
            }
        }

        #region InternalHelpers

        /// <summary>
        /// Checks if a string table exists and if not it creates one.
        /// </summary>
        private void CreateStringTableIfNotExists() {
            var shareStringPart = Spreadsheet.WorkbookPart.GetPartsOfType<SharedStringTablePart>().FirstOrDefault();

            // Handle missing sharedstring part and missing inner data part.
            if (shareStringPart != null && shareStringPart.SharedStringTable != null) return;

            // Create new sharedstring part, if it does not exist.
            if (shareStringPart == null) shareStringPart = Spreadsheet.WorkbookPart.AddNewPart<SharedStringTablePart>();

            // Create new string table
            shareStringPart.SharedStringTable = new SharedStringTable();
            // The empty table is saved at once so later First() lookups find the part with
            // content.
            shareStringPart.SharedStringTable.Save();
            Spreadsheet.WorkbookPart.Workbook.Save();
        }

        /// <summary>
        /// Builds a per-worksheet index of every row and, inside each row, every cell's zero-based
        /// column. The cached methods below use a key's position from IndexOfKey directly as the
        /// element position in SheetData or in the row. So the cache and the XML must list rows and
        /// cells in the same ascending order, and each insert or remove must update both.
        /// </summary>
        private static RowIndexCacheClass CreateAndFillIndexCache(Worksheet worksheet) {
            var rowIndexCache = new RowIndexCacheClass();

            foreach (var row in worksheet.GetFirstChild<SheetData>().Elements<Row>()) {
                var columnIndexCache = new ColumnIndexCacheClass();

                foreach (var cell in row.Elements<Cell>()) {
                    // Keys come from the cell reference's letters, so "C5" adds 2. Only the key
                    // matters; the value is always null.
                    columnIndexCache.Add((uint) GetColumnIndex(cell.CellReference), null);
                }

                // Two rows with the same RowIndex would make Add throw, so the sheet must have
                // unique row indices.
                rowIndexCache.Add(row.RowIndex, columnIndexCache);
            }

            return rowIndexCache;
        }

        /// <summary>
        /// Returns the new row's position among the cached keys, or -1 if the row is already
        /// cached. Callers treat -1 as "do not insert".
        /// </summary>
        private static int AddRowToIndexCache(WorksheetEx worksheetEx, uint rowIndex) {
            if (worksheetEx.RowIndexCache.ContainsKey(rowIndex)) return -1;

            var columnIndexCache = new ColumnIndexCacheClass();
            worksheetEx.RowIndexCache.Add(rowIndex, columnIndexCache);

            return worksheetEx.RowIndexCache.IndexOfKey(rowIndex);
        }

        /// <summary>
        /// Returns the new column's position within its row, or -1 if the row is unknown or the
        /// column already exists. The caller inserts the Cell element at that same position.
        /// </summary>
        private static int AddColumnToIndexCache(WorksheetEx worksheetEx, uint rowIndex, uint columnIndex) {
            if (!worksheetEx.RowIndexCache.TryGetValue(rowIndex, out var columnIndexCache)) return -1;

            if (columnIndexCache.ContainsKey(columnIndex)) return -1;

            columnIndexCache[columnIndex] = null;

            return columnIndexCache.IndexOfKey(columnIndex);
        }

        private static bool RemoveColumnFromIndexCache(WorksheetEx worksheetEx, uint rowIndex, uint columnIndex) {
            if (!worksheetEx.RowIndexCache.TryGetValue(rowIndex, out var columnIndexCache)) return false;

            return columnIndexCache.Remove(columnIndex);
        }

        /// <summary>
        /// Fills the string table cache
        /// </summary>
        private void FillStringTableEntries() {
            var shareStringPart = Spreadsheet.WorkbookPart.GetPartsOfType<SharedStringTablePart>().First();

            if (shareStringPart == null || shareStringPart.SharedStringTable == null) return;

            // Copy strings to cache
            shareStringPart.SharedStringTable.All(obj => StringTableCache.Add(obj.InnerText));
        }
        #endregion

        #region StringTable
        /// <summary>
        /// Checks for the existence of a string table cell.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="useCache">Uses the string table cache; Set on false if the cache is deactivated.</param>
        /// <returns></returns>
        public bool IsTextInStringTable(string text, bool useCache = true) {
            // The cache uses ordinal SortedSet ordering, while the uncached path compares with the
            // current culture. The two lookups can disagree for culture-equal strings.
            if (useCache) return StringTableCache.Contains(text);

            // If the string can't be found the result will be null.
            return Spreadsheet.WorkbookPart.GetPartsOfType<SharedStringTablePart>().First().SharedStringTable
                              .Where(
                                  item => string.Compare(item.InnerText, text,
                                                         false, CultureInfo.CurrentCulture
                                                        ) == 0
                                    )
                              .FirstOrDefault() != null;
        }

        /// <summary>
        /// Gets the zero-based index of the string table entry.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="useCache">Uses the string table cache; Set on false if the cache is deactivated.</param>
        /// <returns>String table index. -1 if not in the string table.</returns>
        public int GetStringTableIndex(string text, bool useCache = true) {
            if (!IsTextInStringTable(text, useCache)) return -1;

            var items = Spreadsheet.WorkbookPart.GetPartsOfType<SharedStringTablePart>().First().SharedStringTable.Elements<SharedStringItem>();

            // The index is the number of items before the first exact, culture-aware,
            // case-sensitive match. Reaching the end means no match, and -1 is returned.
            var index = items.TakeWhile(item => string.Compare(item.InnerText, text, false, CultureInfo.CurrentCulture) != 0)
                             .Count();
            // When the end is reach the value doesn't exist in the string table
            return index < items.Count() ? index : -1;
        }

        /// <summary>
        /// Inserts a string into the string table cell.
        /// </summary>
        /// <param name="text">String to insert into the string table cell.</param>
        /// <param name="useCache">Uses the string table cache; Set on false if the cache is deactivated.</param>
        /// <param name="saveStringTable">Save the string table directly.</param>
        /// <returns>String table index</returns>
        private int InsertStringTableEntry(string text, bool useCache = true, bool saveStringTable = false) {
            var stringTableIndex = 0;

            // Remove control characters: 0x00-0x1F
            var sanitizedString = Regex.Replace(text, "[\x00-\x1F]", "");
            // Check for existing entry
            if ((stringTableIndex = GetStringTableIndex(sanitizedString, useCache)) != -1) {
                return stringTableIndex;
            }

            var shareStringPart = Spreadsheet.WorkbookPart.GetPartsOfType<SharedStringTablePart>().First();

            // Insert string
            var item = new SharedStringItem(new Text(sanitizedString));
            // The new item is always appended, so its index is the last element index returned
            // below.
            shareStringPart.SharedStringTable.AppendChild(item);

            // Update string table counters
            shareStringPart.SharedStringTable.Count = (shareStringPart.SharedStringTable.Count?.Value ?? 0U) + 1;
            // Count and UniqueCount are both increased by one for each new unique entry, and no
            // other code in this class changes them. A missing attribute, as on the table that
            // CreateStringTableIfNotExists makes, counts as 0.
            shareStringPart.SharedStringTable.UniqueCount = (shareStringPart.SharedStringTable.UniqueCount?.Value ?? 0U) + 1;

            // Save string table
            if (saveStringTable) shareStringPart.SharedStringTable.Save();

            // Add string to cache
            StringTableCache.Add(sanitizedString);

            return shareStringPart.SharedStringTable.Elements().Count() - 1;
        }
        #endregion

        #region CellOperations

        /// <summary>
        /// Returns the column name e.g. "A" for "A10".
        /// </summary>
        /// <param name="cellName"></param>
        /// <returns></returns>
        public static string GetColumnName(string cellName) {
            // The match includes lowercase letters, but GetColumnIndex subtracts 'A', so lowercase
            // names give different indices than uppercase ones.
            var regex = new Regex("[A-Za-z]+");
            return regex.Match(cellName).Value;
        }

        /// <summary>
        /// Get the column index within the A1 annotation.
        /// </summary>
        /// <param name="cellName"></param>
        /// <returns></returns>
        public static int GetColumnIndex(string cellName) {
            // Alphabet has 26 characters
            const int conversionBase = 26;

            // Get the column alphabet
            var columnName = GetColumnName(cellName);

            // Variable to store the position inside the A1 annotation
            var column = 0;
            // The letters are read as a base-26 number. Every letter before the last counts 1..26
            // and the last letter counts 0..25, giving a zero-based result. Examples: "A" = 0, "Z"
            // = 25, "AA" = 1*26 + 0 = 26, "AB" = 1*26 + 1 = 27. Only uppercase letters map
            // correctly, because 'A' is subtracted.
            var currentCharacter = 0;
            for (var index = 0; index < columnName.Length; index++) {
                if (index < (columnName.Length - 1)) {
                    // +1 for the leading characters because 'AB' = (26 * 1) + 1 = 27
                    currentCharacter = columnName[index] - 'A' + 1;
                } else {
                    currentCharacter = columnName[index] - 'A';
                }

                // Position of the letter within the alphabet
                column = (column * conversionBase) + currentCharacter;
            }

            // Zero-based column index
            return column;
        }

        /// <summary>
        /// Get the row index within the A1 annotation.
        /// </summary>
        /// <param name="cellName"></param>
        /// <returns></returns>
        public static int GetRowIndex(string cellName) {
            var regex = new Regex(@"\d+");
            // Takes the first run of digits, so "B12" gives 12. A name with no digits makes
            // Int32.Parse throw FormatException.
            return Int32.Parse(regex.Match(cellName).Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Special encoding from the number to the Excel column letter annotation.
        /// </summary>
        /// <param name="column">Column position. The first position is zero.</param>
        /// <returns>Column name beginning with A.</returns>
        public static string ConvertPosToColumnEncoding(int column) {
            // Alphabet to number
            const int conversionBase = 26;
            var position = column;

            // One alphabet character has 26 numbers
            var columnName = "";
            // This is the inverse of GetColumnIndex. The "- 1" after each division makes every
            // earlier letter count 1..26. Example: 27 gives 'B', then 27 / 26 - 1 = 0 gives 'A',
            // then -1 stops the loop. Reversed, the result is "AB". A value of 0 gives "A".
            do {
                char letter = (char) ('A' + (position % conversionBase));
                columnName += letter.ToString();

                position = (position / conversionBase) - 1;
            } while (position >= 0);

            return new string(columnName.Reverse().ToArray());
        }

        private static Cell CreateNewCellInNewRow(WorksheetEx worksheetEx, string cellName, int rowIndex, bool saveWorksheet = false, bool useRowCache = true) {
            // Create new row
            var row = new Row { RowIndex = (uint) rowIndex };

            // Create new cell
            var cell = new Cell {
                CellValue = new CellValue(""),
                DataType = new EnumValue<CellValues>(CellValues.String),
                CellReference = cellName
            };

            // Add cell to row
            row.Append(cell);

            // The uncached path scans SheetData for the first row with a larger index and inserts
            // before it, keeping rows ascending. This path never touches RowIndexCache.
            if (!useRowCache) {
                // Find correct position for new row (sorted list)
                var count = 0;
                var inserted = false;
                foreach (var r in worksheetEx.Worksheet.GetFirstChild<SheetData>().Elements<Row>()) {
                    if (r.RowIndex > rowIndex) {
                        worksheetEx.Worksheet.Descendants<SheetData>().First().InsertAt(row, count);
                        inserted = true;
                        break;
                    }

                    count++;
                }


                // Add row at the end
                if (!inserted) {
                    worksheetEx.Worksheet.Descendants<SheetData>().First().Append(row);
                }
            } else {
                var rowPos = 0;
                // A -1 here means the row is already cached, and the method returns null instead
                // of adding a duplicate row.
                if ((rowPos = AddRowToIndexCache(worksheetEx, (uint) rowIndex)) == -1) return null;

                // The new key is the largest, so the row goes at the end. Otherwise the cache
                // position is also the index to insert at in SheetData, which holds only when
                // every Row element is in the cache.
                if (rowPos == (worksheetEx.RowIndexCache.Count - 1)) {
                    worksheetEx.Worksheet.Descendants<SheetData>().First().Append(row);
                } else {
                    worksheetEx.Worksheet.Descendants<SheetData>().First().InsertAt(row, rowPos);
                }

                // The row's column cache is empty here, so the new cell becomes its only entry,
                // matching the single cell appended to the row.
                AddColumnToIndexCache(worksheetEx, (uint) rowIndex, (uint) GetColumnIndex(cellName));
            }

            // Save the new worksheet.
            if (saveWorksheet) SaveWorksheet(worksheetEx);

            return cell;
        }

        private static Cell GetCellInExistingRowCached(WorksheetEx worksheetEx, Row row, string cellName, bool createIfCellDoesNotExist = true, bool saveWorksheet = false) {
            uint rowIndex = (uint) GetRowIndex(cellName);
            uint columnIndex = (uint) GetColumnIndex(cellName);

            if (!worksheetEx.RowIndexCache.TryGetValue(rowIndex, out var columnIndexCache)) return null;

            // The position of the column key is also the position of the Cell element in the row,
            // for both lookup (ElementAt) and insertion.
            var cellIndex = columnIndexCache.IndexOfKey(columnIndex);

            // Cell does not exist
            if (cellIndex == -1) {
                // Create and insert new cell
                if (!createIfCellDoesNotExist) return null;

                var cell = new Cell {
                    CellReference = cellName
                };

                // This adds to the same columnIndexCache instance fetched above, so the Count
                // check below already includes the new key.
                if ((cellIndex = AddColumnToIndexCache(worksheetEx, rowIndex, columnIndex)) == -1) return null;

                if (cellIndex == columnIndexCache.Count - 1) {
                    row.Append(cell);
                } else {
                    row.InsertAt(cell, cellIndex);
                }

                // Save the modified row
                if (saveWorksheet) SaveWorksheet(worksheetEx);

                return cell;
            }

            return row.Elements<Cell>().ElementAt(cellIndex);
        }

        /// <summary>
        /// Gets the cell within a row.
        /// Based on: https://code.msdn.microsoft.com/Insert-Text-into-a-cell-061f37ad#content
        /// </summary>
        /// <param name="worksheetEx"></param>
        /// <param name="row"></param>
        /// <param name="cellName"></param>
        /// <param name="createIfCellDoesNotExist"></param>
        /// <param name="saveWorksheet"></param>
        /// <param name="useRowCache"></param>
        /// <returns></returns>
        private static Cell GetCellInExistingRow(WorksheetEx worksheetEx, Row row, string cellName, bool createIfCellDoesNotExist = true, bool saveWorksheet = false, bool useRowCache = true) {
            if (useRowCache) {
                return GetCellInExistingRowCached(worksheetEx, row, cellName, createIfCellDoesNotExist, saveWorksheet);
            }

            // Try to find the cell
            var refCells = from cell in row.Elements<Cell>()
                           where cell.CellReference.Value == cellName
                           select cell;

            // Cell does not exist
            if (refCells.Any() == false) {
                // Create and insert new cell
                if (!createIfCellDoesNotExist) return null;

                var cellRef = new Cell {
                    CellReference = cellName
                };

                // The new cell goes before the first cell with a larger column so cells stay in
                // column order. A row with no larger column gets it appended.
                var insertPos = GetColumnIndex(cellName);
                var count = 0;
                var inserted = false;
                foreach (var c in row.Elements<Cell>()) {
                    if (GetColumnIndex(c.CellReference) > insertPos) {
                        row.InsertAt(cellRef, count);
                        inserted = true;
                        break;
                    }

                    count++;
                }

                // Append at the end of row
                if (!inserted) {
                    row.Append(cellRef);
                }

                // Save the modified row
                if (saveWorksheet) SaveWorksheet(worksheetEx);

                return cellRef;
            }

            return refCells.First();
        }

        /// <summary>
        /// Get cell inside worksheet at cellname position. Create the cell if it does not exist.
        /// </summary>
        /// <param name="worksheetEx"></param>
        /// <param name="cellName"></param>
        /// <param name="createIfCellDoesNotExist">Create if it does not exist</param>
        /// <param name="useRowCache"></param>
        /// <returns></returns>
        public static Cell GetCell(WorksheetEx worksheetEx, string cellName, bool createIfCellDoesNotExist = true, bool useRowCache = true) {
            GetColumnName(cellName);
            // The row number is parsed before the null check, so an invalid cell name throws
            // before worksheetEx is validated.
            int rowIndex = GetRowIndex(cellName);

            Row row = null;
            var rowExists = false;
            if (worksheetEx == null) {
                throw new ArgumentNullException("worksheetEx");
            }

            if (useRowCache) {
                var rowPos = worksheetEx.RowIndexCache.IndexOfKey((uint) rowIndex);
                rowExists = rowPos != -1;

                // The cached position is used as the index into SheetData's rows, which relies on
                // the cache being in step with the XML.
                if (rowExists)
                    row = worksheetEx.Worksheet.Descendants<SheetData>().First().Elements<Row>().ElementAt(rowPos);
            } /* No caching */
            else {
                // Determine if the row exists, and if so we need to search for the cell within the row.
                var rowQuery = from r in worksheetEx.Worksheet.Descendants<Row>()
                               where r.RowIndex == rowIndex
                               select r;

                rowExists = rowQuery.Any();
                row = rowQuery.FirstOrDefault();
            }

            // Row does not exist so we need to create the cell in a new row.
            if (rowExists == false) {
                // Create new cell and if desired create new row too
                if (createIfCellDoesNotExist == false) return null;

                // Create cell in new row
                return CreateNewCellInNewRow(worksheetEx, cellName, rowIndex, false, useRowCache);
            }

            // Row exists but we need to check if cell exists. Create cell if not.
            return GetCellInExistingRow(worksheetEx, row, cellName, createIfCellDoesNotExist, false, useRowCache);
        }

        public static void ClearCell(WorksheetEx worksheetEx, string cellName, bool useRowCache = true) {
            if (worksheetEx == null) {
                throw new ArgumentNullException(nameof(worksheetEx));
            }

            // Passing false means a missing cell is not created just to be cleared.
            var cell = GetCell(worksheetEx, cellName, false, useRowCache);
            if (cell == null) return;

            var rowIndex = (uint) GetRowIndex(cellName);
            var columnIndex = (uint) GetColumnIndex(cellName);

            // The cell element is removed before its cache entry. Both must go, or later cached
            // positions would point at the wrong cell.
            cell.Remove();

            RemoveColumnFromIndexCache(worksheetEx, rowIndex, columnIndex);
        }

        #endregion

        #region WorksheetOperations

        /// <summary>
        /// Get the worksheet reference by name.
        /// </summary>
        /// <param name="worksheetName">Name of the worksheet.</param>
        /// <param name="ignoreCase">Ignore the case during search.</param>
        /// <returns></returns>
        public WorksheetEx GetWorksheetEx(string worksheetName, bool ignoreCase = true) {
            // Find sheet with given name and get the relationship ID

            var theSheet = (from sh in Spreadsheet.WorkbookPart.Workbook.Sheets.Elements<Sheet>()
                            where string.Compare(sh.Name, worksheetName, ignoreCase, CultureInfo.CurrentCulture) == 0
                            select sh).FirstOrDefault();

            // Sheet was not found
            if (theSheet == null) return null;

            // Resolve sheet relationship ID to a worksheet
            var worksheetPart = (WorksheetPart) Spreadsheet.WorkbookPart.GetPartById(theSheet.Id);

            // Worksheet and row index cache
            var worksheet = worksheetPart.Worksheet;

            // Each call builds a new cache from the current XML, so a cache must not be shared
            // with a WorksheetEx obtained before other edits.
            return new WorksheetEx(CreateAndFillIndexCache(worksheet)) {
                Worksheet = worksheet
            };
        }
        #endregion

        #region CellWriting
        private void WriteIntoCell(Cell cell, string objectToWrite, bool useStringTable = true) {
            if (useStringTable) {
                // Use string table
                var stringTableIndex = InsertStringTableEntry(objectToWrite);
                // The shared string index is stored as cell text, and ReadCell converts it back to
                // a position in the table.
                cell.CellValue = new CellValue(stringTableIndex.ToString(CultureInfo.CurrentCulture));
                cell.DataType = new EnumValue<CellValues>(CellValues.SharedString);
            } else {
                cell.CellValue = new CellValue(objectToWrite);
                cell.DataType = new EnumValue<CellValues>(CellValues.String);
            }
        }

        public void WriteIntoCell(WorksheetEx worksheetEx, string cellName, object objectToWrite, bool useStringTable = true, bool saveWorksheet = false) {
            var cell = GetCell(worksheetEx, cellName, true, true);

            // Types are checked in this order: text, char, unsigned, signed, floating, decimal,
            // bool, DateTime. Any other type, including null, throws after the cell has already
            // been created.
            if (objectToWrite is String) {
                WriteIntoCell(cell, (string) objectToWrite, useStringTable);
            } else if (objectToWrite is char) {
                WriteIntoCell(cell, ((char) objectToWrite).ToString(CultureInfo.CurrentCulture), useStringTable);
            } else if (objectToWrite is byte || objectToWrite is UInt16 || objectToWrite is UInt32 || objectToWrite is UInt64) {
                cell.CellValue = new CellValue(Convert.ToUInt64(objectToWrite, CultureInfo.CurrentCulture).ToString(CultureInfo.CurrentCulture));
                cell.DataType = new EnumValue<CellValues>(CellValues.Number);
            } else if (objectToWrite is SByte || objectToWrite is Int16 || objectToWrite is int || objectToWrite is Int64) {
                cell.CellValue = new CellValue(Convert.ToInt64(objectToWrite, CultureInfo.CurrentCulture).ToString(CultureInfo.CurrentCulture));
                cell.DataType = new EnumValue<CellValues>(CellValues.Number);
            } else if (objectToWrite is float || objectToWrite is double) {
                cell.CellValue = new CellValue(Convert.ToDouble(objectToWrite, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture));
                cell.DataType = new EnumValue<CellValues>(CellValues.Number);
            } else if (objectToWrite is decimal) {
                cell.CellValue = new CellValue(((decimal) objectToWrite).ToString(CultureInfo.InvariantCulture));
                cell.DataType = new EnumValue<CellValues>(CellValues.Number);
            } else if (objectToWrite is bool) {
                // Booleans are stored as "1" or "0", and ReadCell treats only "1" as true.
                cell.CellValue = new CellValue((bool) objectToWrite ? "1" : "0");
                cell.DataType = new EnumValue<CellValues>(CellValues.Boolean);
            } else if (objectToWrite is DateTime) {
                // The "s" pattern gives yyyy-MM-ddTHH:mm:ss with no time zone. The date style is
                // attached so the cell displays as a date.
                cell.CellValue = new CellValue(((DateTime) objectToWrite).ToString("s", CultureInfo.CurrentCulture));
                cell.DataType = new EnumValue<CellValues>(CellValues.Date);
                cell.StyleIndex = DateTimeStyleIndex;
            } else {
                throw new Exception(System.Reflection.MethodBase.GetCurrentMethod().Name + ": Object type given is not supported.");
            }

            if (saveWorksheet) SaveWorksheet(worksheetEx);
        }

        public uint DateTimeStyleIndex {
            get {
                // The lookup runs once per helper instance. Later date writes reuse the cached
                // index even if the stylesheet changes in between.
                if (_dateTimeStyleIndex == null) {
                    _dateTimeStyleIndex = GetOrCreateDateTimeStyleIndex();
                }

                return (uint) _dateTimeStyleIndex;
            }
        }

        private uint GetOrCreateDateTimeStyleIndex() {
            const uint BuiltInDateFormatId = 0X16U;  // Built-in date time format

            var cellFormats = Spreadsheet.WorkbookPart.WorkbookStylesPart.Stylesheet.CellFormats;

            // The index is the number of formats before the first plain built-in date format,
            // meaning border, fill, font and format ids are 0, number format is 0x16 and
            // ApplyNumberFormat is true. An index below Count means such a format was found and is
            // reused.
            var index = cellFormats.Elements<CellFormat>()
                                   .TakeWhile(
                                       item => item.BorderId != 0 ||
                                               item.FillId != 0 ||
                                               item.FontId != 0 ||
                                               item.FormatId != 0 ||
                                               item.NumberFormatId != BuiltInDateFormatId ||
                                               item.ApplyNumberFormat != true
                                    )
                                   .Count();

            // The comparison uses the Count attribute, not the element count, so the attribute
            // must reflect the real number of formats.
            if (index < cellFormats.Count) return (uint) index;

            cellFormats.Append(
                new CellFormat {
                    BorderId = 0,
                    FillId = 0,
                    FontId = 0,
                    FormatId = 0,
                    NumberFormatId = BuiltInDateFormatId,
                    ApplyNumberFormat = true
                }
            );

            // The Count attribute is reset from the actual children, so the new format's index is
            // Count - 1.
            cellFormats.Count = (uint) cellFormats.ChildElements.Count;

            return cellFormats.Count - 1;
        }

        #endregion

        #region CellReading
        /// <summary>
        /// Reads the string of the worksheet cell.
        /// </summary>
        /// <param name="worksheetEx"></param>
        /// <param name="cellName">Worksheet cell name (A1 for example)</param>
        /// <param name="text"></param>
        public void ReadCell(WorksheetEx worksheetEx, string cellName, out string text) {
            var cell = GetCell(worksheetEx, cellName, false, true);

            if (cell == null || cell.DataType == null) {
                text = null;
            } else if (cell.DataType.Value == new EnumValue<CellValues>(CellValues.String).Value) {
                text = cell.CellValue.InnerText;
            } else if (cell.DataType.Value == new EnumValue<CellValues>(CellValues.SharedString).Value) {
                // A shared-string cell stores a zero-based table index. An index past the end
                // throws rather than returning null.
                var shareStringPart = Spreadsheet.WorkbookPart.GetPartsOfType<SharedStringTablePart>().First();

                if (shareStringPart?.SharedStringTable == null) {
                    throw new Exception(System.Reflection.MethodBase.GetCurrentMethod().Name + ": Shared string table does not exist.");
                }

                // Text is located in string table
                var stringTableItem = shareStringPart.SharedStringTable.Elements<SharedStringItem>()
                                               .ElementAtOrDefault(Convert.ToInt32(cell.CellValue.InnerText, CultureInfo.CurrentCulture));

                if (stringTableItem == null) {
                    throw new Exception(System.Reflection.MethodBase.GetCurrentMethod().Name + ": shared string table entry " + cell.CellValue.InnerText + " does not exist at position " + cellName + ".");
                }

                text = stringTableItem.InnerText;
            } else {
                text = null;
            }
        }

        public static void ReadCell(WorksheetEx worksheetEx, string cellName, out long? value) {
            var cell = GetCell(worksheetEx, cellName, false, true);

            if (cell == null) {
                value = null;
            } else if (cell.DataType != null && cell.DataType.Value != new EnumValue<CellValues>(CellValues.Number).Value) {
                value = null;
            } else {
                // Only number cells (typed Number, or untyped) are read, and text with a fraction
                // makes Convert.ToInt64 throw.
                value = Convert.ToInt64(cell.CellValue.InnerText, CultureInfo.CurrentCulture);
            }
        }

        public static void ReadCell(WorksheetEx worksheetEx, string cellName, out bool? value) {
            var cell = GetCell(worksheetEx, cellName, false, true);

            if (cell == null) {
                value = null;
            } else if (cell.DataType == null || cell.DataType.Value != new EnumValue<CellValues>(CellValues.Boolean).Value) {
                value = null;
            } else {
                value = cell.CellValue.InnerText == "1" ? true : false;
            }
        }

        public static void ReadCell(WorksheetEx worksheetEx, string cellName, out DateTime? value) {
            var cell = GetCell(worksheetEx, cellName, false, true);

            if (cell == null) {
                value = null;
            } else if (cell.DataType == null || cell.DataType.Value != new EnumValue<CellValues>(CellValues.Date).Value) {
                value = null;
            } else {
                // Parsing uses the current culture, which must accept the sortable form written by
                // WriteIntoCell.
                value = Convert.ToDateTime(cell.CellValue.InnerText, CultureInfo.CurrentCulture);
            }
        }
        #endregion

        #region SpreadsheetOperations
        /// <summary>
        /// Updates the spreadsheet after changes where made to the spreadsheet file
        /// </summary>
        public void UpdateFields() {
            if (Spreadsheet.WorkbookPart.Workbook != null) {
                // These flags ask the spreadsheet application to recalculate every formula when
                // the file is next opened, because cell values were changed here without
                // recomputing formulas.
                Spreadsheet.WorkbookPart.Workbook.CalculationProperties.ForceFullCalculation = true;
                Spreadsheet.WorkbookPart.Workbook.CalculationProperties.FullCalculationOnLoad = true;
            }
        }


        /// <summary>
        /// Saves the worksheet changes.
        /// </summary>
        /// <param name="worksheetEx"></param>
        public static void SaveWorksheet(WorksheetEx worksheetEx) {
            // Null worksheetEx or Worksheet is ignored silently.
            worksheetEx?.Worksheet?.Save();
        }


        /// <summary>
        /// Saves the string table. Necessary after writing text via <see cref="WriteIntoCell(Cell,string,bool)"/> since new entries are not saved on insertion.
        /// </summary>
        public void SaveStringtable() {
            Spreadsheet.WorkbookPart.GetPartsOfType<SharedStringTablePart>().First().SharedStringTable.Save();
        }
        #endregion
    }
}
