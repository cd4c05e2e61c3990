/*
 * Serializable buffer with one list per PowerShell stream. The sheet worker appends entries, the
 * polling thread takes the whole buffer, and PowerShellMessageStreamProcessor writes each list to
 * its stream.
 */
using System;
using System.Collections.Generic;

namespace Belnetia.ExcelFileWrapper.PowerShell.Wrappers
{
    [Serializable]
    public class MessageStreamGatherer
    {
        public List<string> StreamEntriesDebug { get; } = new List<string>();
        public List<ErrorRecordWrapper> StreamEntriesError { get; } = new List<ErrorRecordWrapper>();
        public List<string> StreamEntriesVerbose { get; } = new List<string>();
        public List<string> StreamEntriesWarning { get; } = new List<string>();
        public void PurgeStreams()
        {
            StreamEntriesDebug.Clear();
            StreamEntriesError.Clear();
            StreamEntriesVerbose.Clear();
            StreamEntriesWarning.Clear();
        }
    }
}
