/*
 * Serializable carrier for the parts that PowerShellMessageStreamProcessor needs to build an
 * ErrorRecord for the error stream.
 */
using System;
using System.Management.Automation;

namespace Belnetia.ExcelFileWrapper.PowerShell.Wrappers
{
    [Serializable]
    public class ErrorRecordWrapper
    {
        public Exception Exception { get; set; }
        public string ErrorId { get; set; }
        public ErrorCategory ErrorCategory { get; set; }
    }
}
