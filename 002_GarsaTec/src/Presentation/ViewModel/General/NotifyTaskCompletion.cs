#region Using Directives

using System;
using System.Threading.Tasks;

#endregion

namespace GarsaTec.Presentation.ViewModel.General
{
    /// <summary>
    /// Watches a task and raises property change notifications when it completes.
    /// </summary>
    public class NotifyTaskCompletion : BaseNotifyPropertyChanged, INotifyTaskCompletion
    {
        #region Fields

        private readonly Action<INotifyTaskCompletion> _onCompletion;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the task wrapped by this watcher.
        /// </summary>
        public Task Task { get; private set; }

        /// <summary>
        /// Gets the task that watches the wrapped task. This property never raises a change notification.
        /// </summary>
        public Task TaskCompletion { get; private set; }

        public AggregateException Exception
        {
            get { return Task.Exception; }
        }

        public Exception InnerException
        {
            get { return Exception?.InnerException; }
        }

        public string InnerExceptionMessage
        {
            get { return InnerException?.Message; }
        }

        public bool IsCanceled
        {
            get { return Task.IsCanceled; }
        }

        public bool IsCompleted
        {
            get { return Task.IsCompleted; }
        }

        public bool IsFaulted
        {
            get { return Task.IsFaulted; }
        }

        public bool IsNotCompleted
        {
            get { return !Task.IsCompleted; }
        }

        public bool IsSuccessfullyCompleted
        {
            get { return Task.Status == TaskStatus.RanToCompletion; }
        }

        /// <summary>
        /// Gets the callback that is invoked when the instance completes. This property never raises a change notification.
        /// </summary>
        public Action<INotifyTaskCompletion> OnCompletion
        {
            get { return _onCompletion; }
        }

        public TaskStatus Status
        {
            get { return Task.Status; }
        }

        #endregion Properties

        #region Functions

        /// <summary>
        /// Watching starts at once; if the task has already finished, the notifications and
        /// callback still run through the watcher.
        /// </summary>
        public NotifyTaskCompletion(Task task, Action<INotifyTaskCompletion> onCompletion = null)
        {
            if (task == null)
            {
                throw new ArgumentNullException(nameof(task));
            }

            _onCompletion = onCompletion;
            Task = task;
            TaskCompletion = WatchTaskAsync(Task);
        }

        /// <summary>
        /// Returns the watching task, which can be awaited to learn when notifications and the
        /// callback have run.
        /// </summary>
        private async Task WatchTaskAsync(Task task)
        {
            try
            {
                // Resuming on the captured context means the notifications and the callback run on
                // the UI thread when the task was started there.
                await task.ConfigureAwait(continueOnCapturedContext: true); // ConfigureAwait defines whether to run continuation on the captured context i.e. whether or not to return to UI thread after the await.
            }
            catch
            {
            }

            // These three change for every outcome, so they are always raised.
            OnPropertyChanged("Status");
            OnPropertyChanged("IsCompleted");
            OnPropertyChanged("IsNotCompleted");

            // Only the properties that match the outcome are announced; the others keep their
            // earlier values.
            if (task.IsCanceled)
            {
                OnPropertyChanged("IsCanceled");
            }
            else if (task.IsFaulted)
            {
                OnPropertyChanged("IsFaulted");
                OnPropertyChanged("Exception");
                OnPropertyChanged("InnerException");
                OnPropertyChanged("InnerExceptionMessage");
            }
            else
            {
                OnPropertyChanged("IsSuccessfullyCompleted");
            }

            // The callback runs after the notifications, so it sees an object that the view has
            // already been told about.
            if (OnCompletion != null)
            {
                OnCompletion(this);
            }
        }

        #endregion
    }

    /// <summary>
    /// Watches a task with a result and raises property change notifications when it completes.
    /// </summary>
    /// <typeparam name="TResult">The type of the task's result.</typeparam>
    public class NotifyTaskCompletion<TResult> : BaseNotifyPropertyChanged, INotifyTaskCompletion
    {
        #region Fields

        private readonly Action<INotifyTaskCompletion, TResult> _onCompletion;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the task wrapped by this watcher.
        /// </summary>
        public Task<TResult> Task { get; private set; }

        /// <summary>
        /// Gets the task that watches the wrapped task. This property never raises a change notification.
        /// </summary>
        public Task TaskCompletion { get; private set; }

        public AggregateException Exception
        {
            get { return Task.Exception; }
        }

        public Exception InnerException
        {
            get { return Exception?.InnerException; }
        }

        public string InnerExceptionMessage
        {
            get { return InnerException?.Message; }
        }

        public bool IsCanceled
        {
            get { return Task.IsCanceled; }
        }

        public bool IsCompleted
        {
            get { return Task.IsCompleted; }
        }

        public bool IsFaulted
        {
            get { return Task.IsFaulted; }
        }

        public bool IsNotCompleted
        {
            get { return !Task.IsCompleted; }
        }

        public bool IsSuccessfullyCompleted
        {
            get { return Task.Status == TaskStatus.RanToCompletion; }
        }

        /// <summary>
        /// Gets the callback that is invoked when the instance completes. This property never raises a change notification.
        /// </summary>
        public Action<INotifyTaskCompletion, TResult> OnCompletion
        {
            get { return _onCompletion; }
        }

        /// <summary>
        /// Gets the result of the task.
        /// Returns the default result value if the task hasn't completed successfully.
        /// This property never raises a change notification.
        /// </summary>
        public TResult Result
        {
            get
            {
                // Reading Task.Result on a faulted or cancelled task would throw, so default is
                // returned unless the task ran to completion.
                return Task == null || Task.Status != TaskStatus.RanToCompletion ? default(TResult) : Task.Result;
            }
        }

        public TaskStatus Status
        {
            get { return Task.Status; }
        }

        #endregion Properties

        #region Functions

        /// <summary>
        /// Same watching scheme as the non-generic version, with the result handed to the callback.
        /// </summary>
        public NotifyTaskCompletion(Task<TResult> task, Action<INotifyTaskCompletion, TResult> onCompletion = null)
        {
            if (task == null)
            {
                throw new ArgumentNullException(nameof(task));
            }

            _onCompletion = onCompletion;
            Task = task;
            TaskCompletion = WatchTaskAsync(Task);
        }

        /// <summary>
        /// Takes the base Task type because only completion and state are needed here; the result
        /// is read through Result.
        /// </summary>
        private async Task WatchTaskAsync(Task task)
        {
            try
            {
                // Resuming on the captured context puts the notifications and the callback on the
                // UI thread when the task was started there.
                await task.ConfigureAwait(continueOnCapturedContext: true); // ConfigureAwait defines whether to run continuation on the captured context i.e. whether or not to return to UI thread after the await.
            }
            catch
            {
            }

            OnPropertyChanged("Status");
            OnPropertyChanged("IsCompleted");
            OnPropertyChanged("IsNotCompleted");

            if (task.IsCanceled)
            {
                OnPropertyChanged("IsCanceled");
            }
            else if (task.IsFaulted)
            {
                OnPropertyChanged("IsFaulted");
                OnPropertyChanged("Exception");
                OnPropertyChanged("InnerException");
                OnPropertyChanged("InnerExceptionMessage");
            }
            else
            {
                OnPropertyChanged("IsSuccessfullyCompleted");
                // Result is announced only on success, the only case where it returns the task's
                // value.
                OnPropertyChanged("Result");
            }

            if (OnCompletion != null)
            {
                // On failure or cancellation the callback receives default(TResult).
                OnCompletion(this, Result);
            }
        }

        #endregion
    }
}
