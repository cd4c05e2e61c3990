/*
 * Freezes the observable status of a task watcher. Each value is read once in the constructor into
 * a getter-only property, so later completion of the source task is not reflected and no change
 * notifications are raised.
 */
#region Using Directives

using System;
using System.Threading.Tasks;

#endregion

namespace GarsaTec.Presentation.ViewModel.General
{
    /// <summary>
    /// A snapshot wrapper for an INotifyTaskCompletion, copying its state at construction time.
    /// </summary>
    public class NotifyTaskCompletionWrapper : INotifyTaskCompletion
    {
        #region Properties

        public AggregateException Exception { get; }

        public Exception InnerException { get; }

        public string InnerExceptionMessage { get; }

        public bool IsCanceled { get; }

        public bool IsCompleted { get; }

        public bool IsFaulted { get; }

        public bool IsNotCompleted { get; }

        public bool IsSuccessfullyCompleted { get; }

        public TaskStatus Status { get; }

        #endregion Properties

        #region Functions

        /// <summary>
        /// A null source throws ArgumentNullException. Otherwise the values are copied one after
        /// another, so a task that finishes during the copy could give mixed values, such as
        /// IsCompleted false with Status RanToCompletion.
        /// </summary>
        public NotifyTaskCompletionWrapper(INotifyTaskCompletion task)
        {
            if (task == null)
            {
                throw new ArgumentNullException(nameof(task));
            }

            this.Exception = task.Exception;
            this.InnerException = task.InnerException;
            this.InnerExceptionMessage = task.InnerExceptionMessage;
            this.IsCanceled = task.IsCanceled;
            this.IsCompleted = task.IsCompleted;
            this.IsFaulted = task.IsFaulted;
            this.IsNotCompleted = task.IsNotCompleted;
            this.IsSuccessfullyCompleted = task.IsSuccessfullyCompleted;
            this.Status = task.Status;
        }

        #endregion
    }
}
