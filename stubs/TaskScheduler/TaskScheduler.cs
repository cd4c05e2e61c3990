// Stand-in for the Windows Task Scheduler's COM library (taskschd.dll, namespace TaskScheduler),
// compiled into GarsaTec only when not building on Windows, where GarsaTec references the real
// type library instead. It keeps task folders and registered tasks (name, definition XML, enabled
// flag) in memory, shared by every TaskSchedulerClass of the process as the machine's service is;
// it checks a definition as it is registered (a monthly trigger's days as the task schema has them)
// and gives a task's state and the next run of its time triggers. It runs no task. Only the members
// GarsaTec calls, plus IRegisteredTask.Xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace TaskScheduler
{
    public enum _TASK_CREATION
    {
        TASK_CREATE_OR_UPDATE = 6
    }

    public enum _TASK_LOGON_TYPE
    {
        TASK_LOGON_INTERACTIVE_TOKEN = 3
    }

    public enum _TASK_STATE
    {
        TASK_STATE_DISABLED = 1, TASK_STATE_READY = 3
    }

    public interface ITaskService
    {
        void Connect(object serverName = null, object user = null, object domain = null, object password = null);
        ITaskFolder GetFolder(string Path);
    }

    public interface ITaskFolder
    {
        ITaskFolder GetFolder(string Path);
        ITaskFolder CreateFolder(string subFolderName, object sddl = null);
        IRegisteredTask GetTask(string Path);
        void DeleteTask(string Name, int flags);
        IRegisteredTask RegisterTask(string Path, string XmlText, int flags, object UserId, object password, _TASK_LOGON_TYPE LogonType, object sddl = null);
    }

    public interface IRegisteredTask
    {
        string Name { get; }
        _TASK_STATE State { get; }
        bool Enabled { get; set; }
        DateTime LastRunTime { get; }
        int LastTaskResult { get; }
        DateTime NextRunTime { get; }
        int NumberOfMissedRuns { get; }
        string Xml { get; }
        void Stop(int flags);
    }

    public class TaskSchedulerClass : ITaskService
    {
        // The machine's folders by path ("\" is the root), each with its tasks by name; both
        // without regard to case, as on Windows.
        internal static readonly object Lock = new object();
        internal static readonly Dictionary<string, Dictionary<string, RegisteredTask>> Folders =
            new Dictionary<string, Dictionary<string, RegisteredTask>>(StringComparer.OrdinalIgnoreCase) { { "\\", new Dictionary<string, RegisteredTask>(StringComparer.OrdinalIgnoreCase) } };

        public void Connect(object serverName = null, object user = null, object domain = null, object password = null)
        {
        }

        public ITaskFolder GetFolder(string Path)
        {
            return new TaskFolder("\\").GetFolder(Path);
        }

        // "\a\b" from a folder and a path below it (or an absolute one).
        internal static string Combine(string folderPath, string path)
        {
            IEnumerable<string> parts = (path.StartsWith("\\") ? path : folderPath + "\\" + path).Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            return "\\" + string.Join("\\", parts);
        }

        internal static COMException Error(string message, uint hresult)
        {
            return new COMException(message, unchecked((int)hresult));
        }
    }

    internal class TaskFolder : ITaskFolder
    {
        private readonly string _path;

        internal TaskFolder(string path)
        {
            _path = path;
        }

        public ITaskFolder GetFolder(string Path)
        {
            string path = TaskSchedulerClass.Combine(_path, Path);
            lock (TaskSchedulerClass.Lock)
            {
                if (!TaskSchedulerClass.Folders.ContainsKey(path))
                {
                    throw new FileNotFoundException("The system cannot find the file specified.", path);
                }
            }
            return new TaskFolder(path);
        }

        /// <summary>
        /// Creates the folder and any missing folder above it.
        /// </summary>
        public ITaskFolder CreateFolder(string subFolderName, object sddl = null)
        {
            string path = TaskSchedulerClass.Combine(_path, subFolderName);
            lock (TaskSchedulerClass.Lock)
            {
                if (TaskSchedulerClass.Folders.ContainsKey(path))
                {
                    throw TaskSchedulerClass.Error("Cannot create a file when that file already exists.", 0x800700B7);
                }

                for (int i = path.IndexOf('\\', 1); ; i = path.IndexOf('\\', i + 1))
                {
                    string folder = i < 0 ? path : path.Substring(0, i);
                    if (!TaskSchedulerClass.Folders.ContainsKey(folder))
                    {
                        TaskSchedulerClass.Folders.Add(folder, new Dictionary<string, RegisteredTask>(StringComparer.OrdinalIgnoreCase));
                    }
                    if (i < 0)
                    {
                        break;
                    }
                }
            }
            return new TaskFolder(path);
        }

        public IRegisteredTask GetTask(string Path)
        {
            RegisteredTask task;
            lock (TaskSchedulerClass.Lock)
            {
                if (!TryGetTasks(Path, out Dictionary<string, RegisteredTask> tasks, out string name) || !tasks.TryGetValue(name, out task))
                {
                    throw new FileNotFoundException("The system cannot find the file specified.", Path);
                }
            }
            return task;
        }

        public void DeleteTask(string Name, int flags)
        {
            lock (TaskSchedulerClass.Lock)
            {
                if (!TryGetTasks(Name, out Dictionary<string, RegisteredTask> tasks, out string name) || !tasks.Remove(name))
                {
                    throw new FileNotFoundException("The system cannot find the file specified.", Name);
                }
            }
        }

        /// <summary>
        /// Registers the definition, in place of a task of the same name, after checking it:
        /// well-formed Task XML with an action and valid trigger values.
        /// </summary>
        public IRegisteredTask RegisterTask(string Path, string XmlText, int flags, object UserId, object password, _TASK_LOGON_TYPE LogonType, object sddl = null)
        {
            XDocument definition;
            try
            {
                definition = XDocument.Parse(XmlText);
            }
            catch (XmlException e)
            {
                throw TaskSchedulerClass.Error("The task XML is malformed. " + e.Message, 0x8004131A);
            }

            if (definition.Root.Name != RegisteredTask.Ns + "Task" || !definition.Root.Elements(RegisteredTask.Ns + "Actions").Elements().Any())
            {
                throw TaskSchedulerClass.Error("The task XML is missing a required element or attribute.", 0x80041319);
            }

            var task = new RegisteredTask(definition);
            task.NextRunTimeOrThrow();

            lock (TaskSchedulerClass.Lock)
            {
                if (!TryGetTasks(Path, out Dictionary<string, RegisteredTask> tasks, out string name))
                {
                    throw new DirectoryNotFoundException("The system cannot find the path specified.");
                }

                task.Name = name;
                tasks[name] = task;
            }
            return task;
        }

        // The tasks of the folder a task path lies in, and the task's name.
        private bool TryGetTasks(string path, out Dictionary<string, RegisteredTask> tasks, out string name)
        {
            string fullPath = TaskSchedulerClass.Combine(_path, path);
            int last = fullPath.LastIndexOf('\\');
            name = fullPath.Substring(last + 1);
            return TaskSchedulerClass.Folders.TryGetValue(last == 0 ? "\\" : fullPath.Substring(0, last), out tasks);
        }
    }

    internal class RegisteredTask : IRegisteredTask
    {
        internal static readonly XNamespace Ns = "http://schemas.microsoft.com/windows/2004/02/mit/task";

        // What the COM library gives for a time that isn't there, and for a task that never ran
        // (SCHED_S_TASK_HAS_NOT_RUN).
        private static readonly DateTime NoTime = DateTime.FromOADate(0);
        private const int TaskHasNotRun = 0x41303;

        private readonly XDocument _definition;
        private bool _enabled;

        internal RegisteredTask(XDocument definition)
        {
            _definition = definition;
            _enabled = (string)definition.Root.Element(Ns + "Settings")?.Element(Ns + "Enabled") != "false";
        }

        public string Name { get; internal set; }

        public _TASK_STATE State
        {
            get { return Enabled ? _TASK_STATE.TASK_STATE_READY : _TASK_STATE.TASK_STATE_DISABLED; }
        }

        public bool Enabled
        {
            get { lock (TaskSchedulerClass.Lock) { return _enabled; } }
            set { lock (TaskSchedulerClass.Lock) { _enabled = value; } }
        }

        public DateTime LastRunTime
        {
            get { return NoTime; }
        }

        public int LastTaskResult
        {
            get { return TaskHasNotRun; }
        }

        public int NumberOfMissedRuns
        {
            get { return 0; }
        }

        /// <summary>
        /// The earliest start boundary after now of an enabled time trigger.
        /// </summary>
        public DateTime NextRunTime
        {
            get { return Enabled ? NextRunTimeOrThrow() : NoTime; }
        }

        public string Xml
        {
            get { return _definition.ToString(); }
        }

        public void Stop(int flags)
        {
            // The stand-in runs no task, so there is no instance to stop.
        }

        internal DateTime NextRunTimeOrThrow()
        {
            DateTime now = DateTime.Now;
            DateTime next = DateTime.MaxValue;

            foreach (XElement trigger in _definition.Root.Elements(Ns + "Triggers").Elements())
            {
                if ((string)trigger.Element(Ns + "Enabled") == "false")
                {
                    continue;
                }

                DateTime start = ParseValue(trigger, "StartBoundary", s => DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.None));
                if (trigger.Name == Ns + "TimeTrigger")
                {
                    if (start > now && start < next)
                    {
                        next = start;
                    }
                }
                else if (trigger.Elements(Ns + "ScheduleByMonth").Elements(Ns + "DaysOfMonth").Elements(Ns + "Day").Any(d => !Regex.IsMatch(d.Value, "^([1-9]|[1-2][0-9]|3[0-1]|Last)$")))
                {
                    throw TaskSchedulerClass.Error("The task XML contains a value which is incorrectly formatted or out of range: Day.", 0x80041318);
                }
            }

            return next == DateTime.MaxValue ? NoTime : next;
        }

        private static T ParseValue<T>(XElement element, string child, Func<string, T> parse)
        {
            string value = (string)element.Element(Ns + child);
            try
            {
                return parse(value);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentNullException || e is OverflowException)
            {
                throw TaskSchedulerClass.Error("The task XML contains a value which is incorrectly formatted or out of range: " + child + ".", 0x80041318);
            }
        }
    }
}
