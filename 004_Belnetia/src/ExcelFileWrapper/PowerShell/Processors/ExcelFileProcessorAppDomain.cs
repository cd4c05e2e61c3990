/*
 * Does the worksheet work for ExcelFileProcessor. It either writes one object, or each element of
 * a collection, into consecutive rows, or it blanks a row; in both cases the header row decides
 * which columns are touched. Each header cell holds a property path that SearchProperty resolves
 * on the model by reflection: dotted paths walk nested properties, [] flattens collections and
 * [Property=value] picks one element. Progress and log messages are not written directly. They are
 * stored in lock-protected fields that another thread reads through GetProgressInformation and
 * GetLogInformationAndClearLogs. Reflection failures become warnings and leave the cell unchanged
 * instead of stopping the run.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Belnetia.ExcelFileWrapper.PowerShell.Wrappers;

namespace Belnetia.ExcelFileWrapper.PowerShell.Processors
{
    /// <summary>
    /// MarshalByRefObject lets an instance be used by reference across AppDomain boundaries.
    /// </summary>
    public class ExcelFileProcessorAppDomain : MarshalByRefObject
    {
        /// <summary>
        /// Used only by the JSON overload. Its contract resolver lets deserialization fill
        /// properties whose setter is not public.
        /// </summary>
        private readonly static JsonSerializer _dataModelJsonSerializer = new JsonSerializer
        {
            ContractResolver = new AnyPropertySetterContractResolver()
        };

        /// <summary>
        /// Collections with fewer items than this are processed without progress reports.
        /// </summary>
        protected const int DisplayProgressThreshold = 5;

        /// <summary>
        /// The progress fields are written by the worker task and read by the polling thread. The
        /// lock keeps the three values of one update together.
        /// </summary>
        private readonly object _progressLock = new object();
        private int _progressTotalSteps;
        private int _progressCurrentStep;
        private string _progressCurrentOperation;
        protected void SetProgressInformation(int totalSteps, int currentStep, string currentOperation)
        {
            lock (_progressLock)
            {
                _progressTotalSteps = totalSteps;
                _progressCurrentStep = currentStep;
                _progressCurrentOperation = currentOperation;
            }
        }

        /// <summary>
        /// The ref parameters hand back one consistent snapshot taken under the lock.
        /// </summary>
        public void GetProgressInformation(ref int totalSteps, ref int currentStep, ref string currentOperation)
        {
            lock (_progressLock)
            {
                totalSteps = _progressTotalSteps;
                currentStep = _progressCurrentStep;
                currentOperation = _progressCurrentOperation;
            }
        }


        /// <summary>
        /// Buffer for messages of all four streams; it is swapped out rather than cleared when
        /// read.
        /// </summary>
        private MessageStreamGatherer _messageStreamGatherer = new MessageStreamGatherer();
        private readonly object _messageStreamGathererLock = new object();
        /// <summary>
        /// The buffer is replaced under the same lock the Write methods use, so no message is lost
        /// or returned twice. The caller owns the returned instance.
        /// </summary>
        public void GetLogInformationAndClearLogs(ref MessageStreamGatherer streamGatherer)
        {
            streamGatherer = null;
            lock (_messageStreamGathererLock)
            {
                streamGatherer = _messageStreamGatherer;
                _messageStreamGatherer = new MessageStreamGatherer();
            }
        }

        // *** Processing for Sheet

        public void ProcessSheetInXLSFile(string xlsFile, object updateDataModel, string sheetName, int rowNumberHeader, int rowNumberUpdate)
        {
            WriteVerbose($"{MethodBase.GetCurrentMethod().Name} called for sheetname \"{sheetName}\".");

            // Also reached from the JSON overload when the JSON is the literal null.
            if (updateDataModel == null)
            {
                throw new ArgumentNullException(nameof(updateDataModel));
            }

            // The helper is disposed even when processing throws. UpdateFields and SaveStringtable
            // run only on success, after the private overload has saved the sheet itself.
            using (var excelHelper = new ExcelHelper(xlsFile))
            {
                ProcessSheetInXLSFile(excelHelper, updateDataModel, sheetName, rowNumberHeader, rowNumberUpdate);
                excelHelper.UpdateFields();
                excelHelper.SaveStringtable();
            }

            WriteVerbose($"{MethodBase.GetCurrentMethod().Name} completed for sheetname \"{sheetName}\".");
        }

        public void ProcessSheetInXLSFile(string xlsFile, string updateDataTypeName, string updateDataModelJson, string sheetName,
            int rowNumberHeader, int rowNumberUpdate)
        {
            // Type.GetType must be able to resolve the name from here; types outside this assembly
            // and mscorlib usually need an assembly-qualified name.
            var updateDataType = Type.GetType(updateDataTypeName);
            using (TextReader modelTextReader = new StringReader(updateDataModelJson))
            {
                var updateDataModel = _dataModelJsonSerializer.Deserialize(modelTextReader, updateDataType);

                ProcessSheetInXLSFile(xlsFile, updateDataModel, sheetName, rowNumberHeader, rowNumberUpdate);
            }
        }

        public void ClearRowInXLSFile(string xlsFile, string sheetName, int rowNumberHeader, int rowNumberToClear)
        {
            WriteVerbose($"{MethodBase.GetCurrentMethod().Name} called for sheetname \"{sheetName}\".");

            using (var excelHelper = new ExcelHelper(xlsFile))
            {
                // A missing sheet throws before any cell is changed.
                var worksheetEx = excelHelper.GetWorksheetEx(sheetName, true);
                if (worksheetEx == null)
                {
                    throw new Exception($"{MethodBase.GetCurrentMethod().Name}" +
                                        $": Worksheet named \"{sheetName}\" could not be found.");
                }

                ClearRowInXLSFileSheet(excelHelper, worksheetEx, rowNumberHeader, rowNumberToClear);

                excelHelper.UpdateFields();
                excelHelper.SaveStringtable();
            }

            WriteVerbose($"{MethodBase.GetCurrentMethod().Name} completed for sheetname \"{sheetName}\".");
        }

        private void ProcessSheetInXLSFile(ExcelHelper excelHelper, object updateDataModel, string sheetName, int rowNumberHeader, int rowNumberUpdate)
        {
            var worksheetEx = excelHelper.GetWorksheetEx(sheetName, true);
            if (worksheetEx == null)
            {
                throw new Exception($"{MethodBase.GetCurrentMethod().Name}" +
                                    $": Worksheet named \"{sheetName}\" could not be found.");
            }

            var progressRowCount = 0;

            // A string is an IEnumerable of char, so it is excluded and written as a single value.
            // Any other enumerable writes one element per row, e.g. rowNumberUpdate 5 and three
            // elements fill rows 5, 6 and 7.
            if (typeof(IEnumerable).IsAssignableFrom(updateDataModel.GetType()) && !(updateDataModel is string))
            {
                ICollection colDataModel = null;
                var progressCurrentRow = 0;
                var progressTotalRows = 0;

                // Only an ICollection with at least DisplayProgressThreshold items gets progress,
                // since its Count is known up front. Other enumerables are walked once without
                // progress.
                if (typeof(ICollection).IsAssignableFrom(updateDataModel.GetType()))
                {
                    if (((ICollection)updateDataModel).Count >= DisplayProgressThreshold)
                    {
                        colDataModel = (ICollection)updateDataModel;

                        progressCurrentRow = 0;
                        progressTotalRows = colDataModel.Count;
                        SetProgressInformation(progressTotalRows, progressCurrentRow,
                            $"Processing row #{progressCurrentRow + 1} of {progressTotalRows} ...");
                    }
                }

                foreach (var dataModelRow in ((IEnumerable)updateDataModel))
                {
                    // progressRowCount++ passes the current offset and then advances it, so the
                    // first element lands on rowNumberUpdate itself.
                    ProcessRowInXLSFile(excelHelper, dataModelRow, worksheetEx, rowNumberHeader, rowNumberUpdate + progressRowCount++);

                    if (colDataModel != null)
                    {
                        // After element n the message names row n+1, the one about to start; e.g.
                        // with 8 items, after the third it reads "Processing row #4 of 8 ...".
                        progressCurrentRow++;
                        SetProgressInformation(progressTotalRows, progressCurrentRow,
                            $"Processing row #{progressCurrentRow + 1} of {progressTotalRows} ...");
                    }
                }

                if (colDataModel != null)
                {
                    // The final report sets current equal to total, so the indicator reaches 100
                    // percent and shows completion.
                    progressCurrentRow = progressTotalRows;
                    SetProgressInformation(progressTotalRows, progressCurrentRow,
                        "Processing rows done.");
                }
            }
            else
            {
                ProcessRowInXLSFile(excelHelper, updateDataModel, worksheetEx, rowNumberHeader, rowNumberUpdate);
            }

            // The sheet is saved once, after all rows are written.
            ExcelHelper.SaveWorksheet(worksheetEx);
        }

        /// <summary>
        /// Walks the header row from column position 0 to the right. Each header text is a property
        /// path looked up on the model, and its value goes into the same column of the update row.
        /// The walk stops at the first header cell for which ReadCell yields null, so a gap in the
        /// header row hides every column after it.
        /// </summary>
        private void ProcessRowInXLSFile(ExcelHelper excelHelper, object updateDataModel, WorksheetEx worksheetEx, int rowNumberHeader, int rowNumberUpdate)
        {
            var columnNumberHeader = 0;
            string strCellValue;

            do
            {
                var strCellLabel =
                    $"{ExcelHelper.ConvertPosToColumnEncoding(columnNumberHeader)}{rowNumberHeader}";
                excelHelper.ReadCell(worksheetEx, strCellLabel, out strCellValue);
                if (strCellValue != null)
                {
                    StoreUpdateModelProperty(excelHelper, updateDataModel, worksheetEx, strCellValue, rowNumberUpdate,
                        columnNumberHeader);
                }
                columnNumberHeader++;
            } while (strCellValue != null);
        }

        /// <summary>
        /// Uses the same header walk as ProcessRowInXLSFile, so only columns before the first
        /// header cell read as null are cleared. Cells to the right of that stay as they are.
        /// </summary>
        private static void ClearRowInXLSFileSheet(ExcelHelper excelHelper, WorksheetEx worksheetEx, int rowNumberHeader, int rowNumberToClear)
        {
            var columnNumberHeader = 0;
            string strCellValue;
            
            do
            {
                var strCellLabel =
                    $"{ExcelHelper.ConvertPosToColumnEncoding(columnNumberHeader)}{rowNumberHeader}";
                excelHelper.ReadCell(worksheetEx, strCellLabel, out strCellValue);
                if (strCellValue != null)
                {
                    ClearCellInXLSFile(worksheetEx, rowNumberToClear, columnNumberHeader);
                }
                columnNumberHeader++;
            } while (strCellValue != null);
        }

        private static void ClearCellInXLSFile(WorksheetEx worksheetEx, int rowNumberToClear, int columnNumberToClear)
        {
            var cellLabelToClear =
                $"{ExcelHelper.ConvertPosToColumnEncoding(columnNumberToClear)}{rowNumberToClear}";
            ExcelHelper.ClearCell(worksheetEx, cellLabelToClear, true);
        }

        private void StoreUpdateModelProperty(ExcelHelper excelHelper, object updateDataModel, WorksheetEx worksheetEx, string propertyName, int row, int column)
        {
            var propertyValue = SearchProperty(propertyName, updateDataModel);
            // A path that cannot be resolved, or that yields null, leaves the target cell
            // untouched, so its old content stays in place.
            if (propertyValue != null)
            {
                // The row number is formatted with the invariant culture so the cell label is
                // built from plain digits in any culture.
                excelHelper.WriteIntoCell(worksheetEx, ExcelHelper.ConvertPosToColumnEncoding(column) + row.ToString(CultureInfo.InvariantCulture), propertyValue, true, false);
            }
        }

        /// <summary>
        /// Resolves a header path against obj. With a dot, the part before the first dot picks a
        /// property, ignoring case. If that value is a collection, the part's selector decides
        /// which element or elements the rest of the path applies to; otherwise the rest recurses
        /// on the value. Without a dot, the path names a leaf property, optionally followed by [].
        /// Failures log and return null.
        /// </summary>
        private object SearchProperty(string propertyName, object obj)
        {
            if (obj == null)
            {
                return null;
            }

            // Splits into at most two parts: "A.B.C" becomes "A" and "B.C", leaving the deeper
            // dots to the recursive call.
            var propertyPath = propertyName.Split(new[] { '.' }, 2);
            if (propertyPath.Length > 1)
            {
                try
                {
                    var fieldName = propertyPath[0];
                    // For "Users[Name=x]" the property name is "Users". The selector stays in
                    // propertyPath[0] for the collection handling below.
                    var fieldNameAndSelector = propertyPath[0].Split(new[] { '[' }, 2);
                    if (fieldNameAndSelector.Length > 1)
                    {
                        fieldName = fieldNameAndSelector[0];
                    }

                    var propInfo = obj.GetType().GetProperty(fieldName, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);

                    if (propInfo == null)
                    {
                        WriteWarning($"SearchProperty (multiple fields): left most property \"{fieldName}\" could not be found (propertyName: \"{propertyName}\"). Skipping.");
                        return null;
                    }

                    var result = propInfo.GetValue(obj);
                    if (result == null)
                    {
                        WriteVerbose($"SearchProperty (multiple fields): left most property \"{fieldName}\" was found, but did not contain a value (propertyName: \"{propertyName}\"). Skipping.");
                        return null;
                    }

                    // A string value is IEnumerable too, so it also goes to the collection
                    // handling, where a path part without brackets yields null.
                    if (typeof(IEnumerable).IsAssignableFrom(result.GetType()))
                    {
                        return SearchPropertyHandleArray((IEnumerable)result, propertyPath[0], propertyPath[1]);
                    }

                    return SearchProperty(propertyPath[1], propInfo.GetValue(obj));
                }
                catch (Exception exception)
                {
                    WriteWarning($"SearchProperty (multiple fields, propertyName: \"{propertyName}\"): exception occured: {exception}");
                    return null;
                }
            }

            try
            {
                var leafName = propertyName;
                var selector = IsolateSelector(propertyName);
                // A non-empty selector on the last path part gives null without a warning.
                // "Tags[]" is accepted and behaves like "Tags", since the brackets are then
                // removed.
                if (!String.IsNullOrEmpty(selector))
                {
                    return null;
                }

                if (selector != null && selector.Length == 0)
                {
                    leafName = new StringBuilder(leafName).Replace("[", "").Replace("]", "").ToString();
                }

                var propInfo = obj.GetType().GetProperty(leafName, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);

                if (propInfo == null)
                {
                    WriteWarning($"SearchProperty (single field): the leafname \"{leafName}\" could not be found (propertyName: \"{propertyName}\"). Skipping.");
                    return null;
                }

                var result = propInfo.GetValue(obj);
                if (result == null)
                {
                    WriteVerbose($"SearchProperty (single field): the leafname \"{leafName}\" was found, but did not contain a value (propertyName: \"{propertyName}\"). Skipping.");
                    return null;
                }

                // Strings and non-collection values are returned as they are, e.g. an int for
                // WriteIntoCell. Other collections become one text such as "[a | b | c]".
                if (typeof(string).IsAssignableFrom(result.GetType()) ||
                    !typeof(IEnumerable).IsAssignableFrom(result.GetType()))
                {
                    return result;
                }
                
                return GetLeafArrayStringRepresentation((IEnumerable) result);
            }
            catch (Exception exception)
            {
                WriteWarning($"SearchProperty (single field, propertyName: \"{propertyName}\"): exception occured: {exception}");
                return null;
            }
        }

        /// <summary>
        /// Joins item texts with " | " inside brackets: items 1, 2, 3 give "[1 | 2 | 3]", and an
        /// empty collection gives "[]". A null item throws, which SearchProperty's catch turns into
        /// a warning and null.
        /// </summary>
        private static string GetLeafArrayStringRepresentation(IEnumerable objEnum)
        {
            var objEnumString = "[";
            foreach (var itemEnum in objEnum)
            {
                if (objEnumString.Length > 1)
                {
                    objEnumString += " | ";
                }

                objEnumString += itemEnum.ToString();
            }

            objEnumString += "]";

            return objEnumString;
        }

        /// <summary>
        /// Applies pathTail to the element the selector picks, or, with "[]", to every element;
        /// e.g. "Users[].Name" over two users gives "[n1 | n2]". A null result for any element
        /// makes ToString throw, which the caller's catch turns into a warning and null for the
        /// whole cell.
        /// </summary>
        private object SearchPropertyHandleArray(IEnumerable objEnum, string fieldAndPotentialSelector, string pathTail)
        {
            var items = SearchPropertyHandleArray(objEnum, fieldAndPotentialSelector);
            if (items == null)
            {
                return null;
            }

            // The empty string is the marker the selector overload returns for "[]".
            if (typeof(string).IsAssignableFrom(items.GetType()) && ((string)items).Length == 0)
            {
                var objEnumString = "[";
                foreach (var itemEnum in objEnum)
                {
                    if (objEnumString.Length > 1)
                    {
                        objEnumString += " | ";
                    }

                    objEnumString += SearchProperty(pathTail, itemEnum).ToString();
                }

                objEnumString += "]";

                return objEnumString;
            }

            return SearchProperty(pathTail, items);
        }

        /// <summary>
        /// Returns null when fieldAndSelector has no brackets or the selector cannot be parsed, and
        /// an empty string for "[]". Otherwise it returns the first element whose named property
        /// equals the given text.
        /// </summary>
        private static object SearchPropertyHandleArray(IEnumerable objEnum, string fieldAndSelector)
        {
            var selector = IsolateSelector(fieldAndSelector);
            if (selector == null)
            {
                return null;
            }

            if (selector.Length == 0)
            {
                return "";
            }

            string operand1;
            string operatorBool;
            string operand2;
            if (!SplitSelector(selector, out operand1, out operatorBool, out operand2))
            {
                return null;
            }

            foreach (var itemEnum in objEnum)
            {
                // The property name comes from the selector untrimmed, so spaces before the
                // operator make the lookup fail. An element without the property ends the search
                // with null instead of trying the next element.
                var propInfo = itemEnum.GetType().GetProperty(operand1, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
                if (propInfo == null)
                {
                    return null;
                }

                // "!=" is parsed, but any operator other than "=" returns null.
                if (operatorBool != "=")
                {
                    return null;
                }

                // Compares case-sensitively in the current culture against the text of the
                // property value; e.g. [CategoryId=5] matches an element whose CategoryId is 5.
                if (string.Compare(operand2, propInfo.GetValue(itemEnum).ToString(), false, CultureInfo.CurrentCulture) == 0)
                {
                    return itemEnum;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the trimmed text between the first "[" and the first "]". "Users[ Name=x ]"
        /// gives "Name=x" and "Tags[]" gives an empty string. A missing bracket, or "]" before "[",
        /// gives null.
        /// </summary>
        private static string IsolateSelector(string fieldAndSelector)
        {
            var selectorStart = fieldAndSelector.IndexOf("[", StringComparison.CurrentCulture);
            var selectorEnd = fieldAndSelector.IndexOf("]", StringComparison.CurrentCulture);
            if (selectorStart == -1 || selectorEnd == -1 || selectorStart > selectorEnd)
            {
                return null;
            }

            return fieldAndSelector.Substring(selectorStart + 1, selectorEnd - selectorStart - 1).Trim();
        }

        private static bool SplitSelector(string selector, out string operand1, out string operatorBool, out string operand2)
        {
            operand1 = null;
            operatorBool = null;
            operand2 = null;

            // The first operator found splits the selector: Name="x" yields Name, = and x, with
            // double quotes trimmed from both ends of the right operand only.
            const string regexOperator = @"=|==|!=";
            var matchOperator = Regex.Match(selector, regexOperator);
            if (!matchOperator.Success)
            {
                return false;
            }

            try
            {
                operand1 = selector.Substring(0, matchOperator.Index);
                var operand2Start = matchOperator.Index + matchOperator.Value.Length;
                operand2 = selector.Substring(operand2Start, selector.Length - operand2Start).Trim('"');
                operatorBool = matchOperator.Value;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The Write methods only append to the current buffer under the lock.
        /// GetLogInformationAndClearLogs later hands the entries to the polling thread, which
        /// writes them to PowerShell.
        /// </summary>
        private void WriteVerbose(string message)
        {
            lock (_messageStreamGathererLock)
            {
                _messageStreamGatherer.StreamEntriesVerbose.Add(message);
            }
        }

        private void WriteWarning(string logString)
        {
            lock (_messageStreamGathererLock)
            {
                _messageStreamGatherer.StreamEntriesWarning.Add(logString);
            }
        }

        private void WriteDebug(string logString)
        {
            lock (_messageStreamGathererLock)
            {
                _messageStreamGatherer.StreamEntriesDebug.Add(logString);
            }
        }

        private void WriteError(ErrorRecordWrapper logEntry)
        {
            lock (_messageStreamGathererLock)
            {
                _messageStreamGatherer.StreamEntriesError.Add(logEntry);
            }
        }

        /// <summary>
        /// Records the error in the buffer, then throws the same exception.
        /// </summary>
        private void WriteErrorAndThrowException(Exception exception, string errorId, System.Management.Automation.ErrorCategory errorCategory)
        {
            WriteError(new ErrorRecordWrapper()
            {
                Exception = exception,
                ErrorId = errorId,
                ErrorCategory = errorCategory
            });

            throw exception;
        }
    }
}
