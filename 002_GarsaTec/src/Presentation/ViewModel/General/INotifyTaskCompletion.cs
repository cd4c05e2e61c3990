/*
 * Read-only view of an asynchronous task's state for data binding: its TaskStatus, flags for
 * completion, fault and cancellation, and the exception with its inner exception and message.
 */
using System;
using System.Threading.Tasks;

namespace GarsaTec.Presentation.ViewModel.General
{
    public interface INotifyTaskCompletion
    {
        AggregateException Exception { get; }
        Exception InnerException { get; }
        string InnerExceptionMessage { get; }
        bool IsCanceled { get; }
        bool IsCompleted { get; }
        bool IsFaulted { get; }
        bool IsNotCompleted { get; }
        bool IsSuccessfullyCompleted { get; }
        TaskStatus Status { get; }
    }
}
