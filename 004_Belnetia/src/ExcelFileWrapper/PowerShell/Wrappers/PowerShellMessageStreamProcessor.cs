/*
 * Forwards buffered messages to a cmdlet's Write methods, which are passed in as delegates. Write
 * replays a MessageStreamGatherer stream by stream, so the order between streams is lost. All
 * debug entries are written before any error, verbose or warning entries, and each list keeps its
 * own order.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace Belnetia.ExcelFileWrapper.PowerShell.Wrappers
{
    public class PowerShellMessageStreamProcessor
    {
        public Action<string> WriteDebug { get; protected set; }
        public Action<ErrorRecord> WriteError { get; protected set; }
        public Action<string> WriteVerbose { get; protected set; }
        public Action<string> WriteWarning { get; protected set; }

        public PowerShellMessageStreamProcessor(Action<string> writeDebug, Action<ErrorRecord> writeError, Action<string> writeVerbose, Action<string> writeWarning)
        {
            WriteDebug = writeDebug;
            WriteError = writeError;
            WriteVerbose = writeVerbose;
            WriteWarning = writeWarning;
        }

        public void Write(MessageStreamGatherer logGatherer)
        {
            // A null buffer is ignored.
            if (logGatherer != null)
            {
                Write(logGatherer.StreamEntriesDebug, WriteDebug);
                Write(logGatherer.StreamEntriesError, WriteError);
                Write(logGatherer.StreamEntriesVerbose, WriteVerbose);
                Write(logGatherer.StreamEntriesWarning, WriteWarning);
            }
        }

        private static void Write(List<string> streamEntries, Action<string> writeMethod)
        {
            foreach (var entry in streamEntries)
            {
                writeMethod(entry);
            }
        }

        private static void Write(List<ErrorRecordWrapper> streamEntries, Action<ErrorRecord> writeMethod)
        {
            foreach (var entry in streamEntries)
            {
                // Each wrapper becomes a new ErrorRecord with no target object.
                var errorRecord = new ErrorRecord(entry.Exception, entry.ErrorId, entry.ErrorCategory, null);
                writeMethod(errorRecord);
            }
        }
    }
}
