/*
 * Manages two per-user Windows Task Scheduler tasks through the Task Scheduler COM interface: an
 * ad hoc one, and a recurring one that is set up with a day of the month. Registration reads an
 * XML template from an embedded resource, fills its placeholder tokens by plain string
 * replacement, and registers the result under a fixed task name, so registering again replaces the
 * existing task of that kind. Each public _AdHoc/_Recurring pair forwards to one protected method
 * with a recurring flag. Every task operation first resolves the per-user folder through
 * GetTaskFolder, which creates that folder when it is missing. All calls share the single
 * connection opened in the constructor.
 */
using System;
using System.IO;
using System.Management.Automation;
using GarsaTec.Infrastructure;

namespace GarsaTec.Application.Service
{
	// TaskSchedulingService is NOT thread safe
	public class TaskSchedulingService
	{
	// Datatypes
	public enum DayOfMonth
	{
		/// <summary>
		/// DAY_01 is pinned to 1, so DAY_nn has the integer value nn and DAY_LAST follows at 32;
		/// the conversion helpers below depend on this numbering.
		/// </summary>
		DAY_01=1, DAY_02, DAY_03, DAY_04, DAY_05, DAY_06, DAY_07, DAY_08, DAY_09, DAY_10,
		DAY_11, DAY_12, DAY_13, DAY_14, DAY_15, DAY_16, DAY_17, DAY_18, DAY_19, DAY_20,
		DAY_21, DAY_22, DAY_23, DAY_24, DAY_25, DAY_26, DAY_27, DAY_28, DAY_29, DAY_30,
		DAY_31, DAY_LAST
	};

	public enum TaskDeletionResult
	{
		/// <summary>
		/// Error is 0, so a default-initialized result reads as Error rather than as success.
		/// </summary>
		Error = 0, TaskDeleted, TaskNotFound
	};

	public enum TaskState
	{
		/// <summary>
		/// GetTaskInfo converts the scheduler's integer State to this enum through its numeric
		/// string, so these values must keep their order; an integer outside 0–4 still parses, but
		/// to an unnamed value.
		/// </summary>
		Unknown = 0, Disabled, Queued, Ready, Running
	};

	public enum TaskStopResult
	{
		Error = 0, TaskStopped, TaskNotFound
	};

	/// <summary>
	/// Plain snapshot filled by GetTaskInfo; it is not updated when the scheduled task changes
	/// later.
	/// </summary>
	public class TaskInformation
	{
		public TaskState TaskState { get; set; }
		public string TaskName { get; set; }
		public DateTime NextRunTime { get; set; }
		public DateTime LastRunTime { get; set; }
		public int NumberOfMissedRuns { get; set; }
		public int LastTaskResult { get; set; }
		public Boolean Enabled { get; set; }
	}

	// Constants
		protected const string XML_REPLACEMENT_DAYOFMONTH            = "__DAYOFMONTH__";
		protected const string XML_REPLACEMENT_EXECCOMMAND           = "__EXECCOMMAND__";
		protected const string XML_REPLACEMENT_EXECARGUMENTS         = "__EXECARGUMENTS__";
		protected const string XML_REPLACEMENT_EXECWORKINGDIRECTORY  = "__EXECWORKINGDIRECTORY__";
		/// <summary>
		/// These search strings wrap the placeholder token in its whole element, so that a blank
		/// argument or working directory removes the element entirely instead of leaving it empty.
		/// </summary>
		protected const string XML_SEARCHSTRING_EXECARGUMENTS        = "<Arguments>__EXECARGUMENTS__</Arguments>";
		protected const string XML_SEARCHSTRING_EXECWORKINGDIRECTORY = "<WorkingDirectory>__EXECWORKINGDIRECTORY__</WorkingDirectory>";
		/// <summary>
		/// The template's warning comment is stripped before registration, so it never reaches the
		/// registered definition.
		/// </summary>
		protected const string XML_SEARCHSTRING_MODIFYWARNING        = "<!--!DO NOT MODIFY THIS LINE OR THE FOLLOWING TWO LINES (SEARCH TRIGGER)!-->";
		protected const string XML_REPLACEMENT_STARTBOUNDARY         = "__STARTBOUNDARY__";

		/// <summary>
		/// A per-user subfolder named by GetUserIdentifier is appended under this path; the task
		/// names below are looked up only inside that subfolder.
		/// </summary>
		protected const string REPORTING_TASK_FOLDERNAME                 = @"\Belnetia\ReportingTool";
		protected const string REPORTING_TASK_ADHOC                      = "ReportingTool_AdHoc";
		protected const string REPORTING_TASK_RECURRING                  = "ReportingTool_Recurring";
		protected const string TASKDEFINITION_RAWXML_RESOURCE_PATH_ADHOC = @"GarsaTec.Resources.TaskScheduler.NewTask_AdHoc.xml";
		protected const string TASKDEFINITION_RAWXML_RESOURCE_PATH_RECURRING = @"GarsaTec.Resources.TaskScheduler.NewTask_Recurring.xml";
		/// <summary>
		/// Text used in the XML for DAY_LAST; the same value is passed to both conversion helpers,
		/// so the round trip matches.
		/// </summary>
		protected const string XML_DAYOFMONTH_LAST_MAPPING_DEFAULT = "Last";

	// Attributes
		// Service to TaskScheduler
		readonly TaskScheduler.ITaskService _taskService = new TaskScheduler.TaskSchedulerClass();

		// Constructor
		public TaskSchedulingService()
		{
			// Connects to the scheduler once; every later call goes through this connection, so
			// the constructor throws if the scheduler cannot be reached.
			_taskService.Connect();
		}

		//
		// Public Interfaces
		//

        public TaskInformation GetTaskInfo_AdHoc()
        {
            return GetTaskInfo(false);
        }
        public TaskInformation GetTaskInfo_Recurring()
        {
            return GetTaskInfo(true);
        }

		public void RegisterTask_Recurring(DayOfMonth dayOfMonth, string execCommand, string execArguments, string execWorkingDirectory, DateTime startBoundary)
		{
			RegisterTask_Recurring_Internal(dayOfMonth, execCommand, execArguments, execWorkingDirectory, startBoundary);
		}

		public void RegisterTask_AdHoc(string execCommand, string execArguments, string execWorkingDirectory, DateTime startBoundary)
		{
			RegisterTask_AdHoc_Internal(execCommand, execArguments, execWorkingDirectory, startBoundary);
		}

		public TaskDeletionResult DeleteTask_AdHoc()
		{
			return DeleteTask(false);
		}

		public TaskDeletionResult DeleteTask_Recurring()
		{
			return DeleteTask(true);
		}

		public TaskStopResult StopTask_AdHoc()
		{
			return StopTask(false);
		}

		public TaskStopResult StopTask_Recurring()
		{
			return StopTask(true);
		}

		public bool SetTaskEnabledFlag_AdHoc(bool enabledFlag)
		{
			return SetTaskEnabledFlag(false, enabledFlag);
		}

		public bool SetTaskEnabledFlag_Recurring(bool enabledFlag)
		{
			return SetTaskEnabledFlag(true, enabledFlag);
		}

		/// <summary>
		/// Days 1–31 are written as their plain number, for example DAY_07 becomes "7" with no
		/// leading zero; DAY_LAST becomes the caller's mapping text, and any other integer cast to
		/// the enum throws.
		/// </summary>
		public static string DayOfMonthEnumToString(DayOfMonth dayOfMonth, string dayOfMonthMapping_Last)
		{
			int dayOfMonthInt = System.Convert.ToInt32(dayOfMonth);

			if ((dayOfMonth >= DayOfMonth.DAY_01) && (dayOfMonth <= DayOfMonth.DAY_31))
			{
				return string.Format("{0}", dayOfMonthInt);
			}
			else if (dayOfMonth == DayOfMonth.DAY_LAST)
			{
				return dayOfMonthMapping_Last;
			}

			throw new Exception(string.Format("TaskSchedulerManager ({0}): Unsupported dayofMonth enumeration '{1}'.", System.Reflection.MethodBase.GetCurrentMethod().Name, dayOfMonthInt));
		}

		public static DayOfMonth StringToDayOfMonthEnum(string dayOfMonth, string dayOfMonthResult_Last)
		{
			// The "last day" text is checked first and case-insensitively, so with the default
			// mapping, "last", "LAST" and "Last" all yield DAY_LAST.
			if (string.Compare(dayOfMonth, dayOfMonthResult_Last, true) == 0)
			{
				return DayOfMonth.DAY_LAST;
			}

			DayOfMonth dayOfMonthResult;
			// Enum.TryParse accepts both names ("DAY_05") and numeric strings ("5"); numeric
			// strings also parse when undefined, such as "0" or "40", and "32" parses as DAY_LAST,
			// so the range check below rejects all of these.
			if (Enum.TryParse(dayOfMonth, out dayOfMonthResult))
			{
				if ((dayOfMonthResult >= DayOfMonth.DAY_01) && (dayOfMonthResult <= DayOfMonth.DAY_31))
				{
					return dayOfMonthResult;
				}
			}
			
			throw new Exception("TaskSchedulerManager (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): Unsupported dayofMonth string '" + dayOfMonth + "'.");
		}

		public static DayOfMonth ExtractDayOfMonthFromDate(DateTime date)
		{
			// Day is always between 1 and 31, so this never returns DAY_LAST; a date whose Day is
			// 31 gives DAY_31 even in a 31-day month.
			return StringToDayOfMonthEnum(date.Day.ToString(), XML_DAYOFMONTH_LAST_MAPPING_DEFAULT);
		}
		
		//
		// Utility Functions
		//
		protected TaskScheduler.IRegisteredTask GetTask_Recurring()
		{
			try
			{
				// GetTaskFolder creates the per-user folder if needed, so even this lookup can
				// leave an empty folder behind.
				return GetTaskFolder().GetTask(REPORTING_TASK_RECURRING);
			}
            catch (FileNotFoundException)
            {
                // A missing task is reported as null; callers treat null as "not registered",
                // while other failures are logged and rethrown.
                return null;
            }
            catch (DirectoryNotFoundException)
            {
                return null;
            }
            catch (Exception e)
			{
				Logger.LogString("TaskSchedulingService (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): Exception occurred: " + e.ToString());			
				throw;
			}
		}

		protected TaskScheduler.IRegisteredTask GetTask_AdHoc()
		{
			try
			{
				return GetTaskFolder().GetTask(REPORTING_TASK_ADHOC);
			}
            catch (FileNotFoundException)
            {
                return null;
            }
            catch (DirectoryNotFoundException)
            {
                return null;
            }
			catch (Exception e)
			{
				Logger.LogString("TaskSchedulingService (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): Exception occurred: " + e.ToString());
				throw;
			}
		}

        protected static string GetUserIdentifier()
        {
			// The name is lowercased, and each of \ / : * ? " < > | becomes "_" before the SID is
			// appended; for example, "DOMAIN\User" becomes "domain_user_" followed by the SID,
			// which keeps folders distinct for accounts whose names only differ in case or in
			// replaced characters.
			string windowsUserSID = System.Security.Principal.WindowsIdentity.GetCurrent().User.Value;
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"[\\/:*?""<>|]");
            return r.Replace(System.Security.Principal.WindowsIdentity.GetCurrent().Name.ToLower(), "_") + "_" + windowsUserSID;
        }

        protected static string GetTaskFolderName()
        {
            return REPORTING_TASK_FOLDERNAME + "\\" + GetUserIdentifier();
        }
        protected TaskScheduler.ITaskFolder GetTaskFolder()
		{
			// Reference: https://docs.microsoft.com/en-us/windows/win32/api/taskschd/nn-taskschd-itaskfolder
			// Empty Folder path refers to \ (root directory)
			TaskScheduler.ITaskFolder rootFolder = _taskService.GetFolder("\\");
			// Both not-found exceptions are taken to mean the folder is missing and lead to
			// creating it; any other exception is logged and rethrown.
			try
			{
				// Reference Path for Belnetia Task Folder
				return rootFolder.GetFolder(GetTaskFolderName());
			}
            catch (FileNotFoundException)
            {
				// Create Belnetia Task Folder if not exist
				return rootFolder.CreateFolder(GetTaskFolderName());
            }
            catch (DirectoryNotFoundException)
            {
                // Create Belnetia Task Folder if not exist
                return rootFolder.CreateFolder(GetTaskFolderName());
            }
            catch (Exception e)
			{
				// Any other error
				Logger.LogString("TaskSchedulingService (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): Exception occurred: " + e.ToString());
				throw;
			}
		}

		protected static string GetTaskDefinitionXml_Base(bool recurring, string execCommand, string execArguments, string execWorkingDirectory, DateTime startBoundary)
		{
			// Read task definition from .xml file embedded as resources 
			string taskDefinitioRawXml = GetTaskDefinitionRawXml(recurring);

			// Remove Modification Warning Message
			taskDefinitioRawXml = taskDefinitioRawXml.Replace(XML_SEARCHSTRING_MODIFYWARNING, "");

			// Perform token replacement (on execArguments and execWorkingDirectory, remove executargument/workingdirectory if null/empty because task is not capable of accepting empty arguments)
			// This is related to Unity issue, usually empty argument / working directory is for ScheduleBasedReport from USC with ConfigData only
			if (string.IsNullOrWhiteSpace(execArguments))
			{
				// Replacing the whole search string removes the element, which must happen before
				// any token replacement, since the token would otherwise no longer match the
				// search string.
				taskDefinitioRawXml = taskDefinitioRawXml.Replace(XML_SEARCHSTRING_EXECARGUMENTS, "");
			}
			else
			{
				taskDefinitioRawXml = taskDefinitioRawXml.Replace(XML_REPLACEMENT_EXECARGUMENTS, System.Security.SecurityElement.Escape(execArguments));
			}

			if (string.IsNullOrWhiteSpace(execWorkingDirectory))
			{
				taskDefinitioRawXml = taskDefinitioRawXml.Replace(XML_SEARCHSTRING_EXECWORKINGDIRECTORY, "");
			}
			else
			{
				taskDefinitioRawXml = taskDefinitioRawXml.Replace(XML_REPLACEMENT_EXECWORKINGDIRECTORY, System.Security.SecurityElement.Escape(execWorkingDirectory));
			}
			// execCommand is always substituted, even when null or empty. Values are XML-escaped
			// before insertion, so characters such as '&' or '<' become entity references.
			taskDefinitioRawXml = taskDefinitioRawXml.Replace(XML_REPLACEMENT_EXECCOMMAND, System.Security.SecurityElement.Escape(execCommand));
            // The format gives local offsets such as "T09:30:00+02:00", "Z" for a UTC DateTime and
            // no suffix for an unspecified kind; the invariant culture keeps the digits and
            // separators the same on every machine.
            return taskDefinitioRawXml.Replace(XML_REPLACEMENT_STARTBOUNDARY,
				startBoundary.ToString("yyyy-MM-ddTHH:mm:ssK", System.Globalization.CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// The day token is replaced after the shared tokens; DAY_LAST is written as the default
		/// "Last" mapping.
		/// </summary>
		protected static string GetTaskDefinitionXml_Recurring(DayOfMonth dayOfMonth, string execCommand, string execArguments, string execWorkingDirectory, DateTime startBoundary)
		{
			// First, retrieve the Base Xml
			string taskDefinitioRawXml = GetTaskDefinitionXml_Base(true, execCommand, execArguments, execWorkingDirectory, startBoundary);

			// Perform more token replacement for Recurring Task
			return taskDefinitioRawXml.Replace(XML_REPLACEMENT_DAYOFMONTH, DayOfMonthEnumToString(dayOfMonth, XML_DAYOFMONTH_LAST_MAPPING_DEFAULT));
		}

		protected static string GetTaskDefinitionXml_AdHoc(string execCommand, string execArguments, string execWorkingDirectory, DateTime startBoundary)
		{
			// We are accepting all defaults, so we just have to return the base task definition
			return GetTaskDefinitionXml_Base(false, execCommand, execArguments, execWorkingDirectory, startBoundary);
		}

		/// <summary>
		/// The flag chooses which embedded template is read; if a resource name does not match, the
		/// stream is null and the StreamReader constructor throws.
		/// </summary>
		protected static string GetTaskDefinitionRawXml(bool recurring)
		{
			using (var xmlStream = System.Reflection.Assembly.GetExecutingAssembly()
				.GetManifestResourceStream(recurring ? TASKDEFINITION_RAWXML_RESOURCE_PATH_RECURRING : TASKDEFINITION_RAWXML_RESOURCE_PATH_ADHOC))
			{
				using (var xmlStreamReader = new StreamReader(xmlStream))
				{
					return xmlStreamReader.ReadToEnd();
				}
			}
		}

		/// <summary>
		/// The fixed name together with create-or-update replaces any existing ad hoc task, and the
		/// null user and password with the interactive-token logon type register the task for the
		/// current interactive user.
		/// </summary>
		protected TaskScheduler.IRegisteredTask RegisterTask_AdHoc_Internal(string execCommand, string execArguments, string execWorkingDirectory, DateTime startBoundary)
		{
			var taskDefinitionXml = GetTaskDefinitionXml_AdHoc(execCommand, execArguments, execWorkingDirectory, startBoundary);

			return GetTaskFolder().RegisterTask(REPORTING_TASK_ADHOC, taskDefinitionXml,
						Convert.ToInt32(TaskScheduler._TASK_CREATION.TASK_CREATE_OR_UPDATE), // To create or update, TASK_CREATE_OR_UPDATE=6
						null, null, TaskScheduler._TASK_LOGON_TYPE.TASK_LOGON_INTERACTIVE_TOKEN);
		}
		/// <summary>
		/// The same fixed-name replacement applies here, so only one recurring task exists per user
		/// folder.
		/// </summary>
		protected TaskScheduler.IRegisteredTask RegisterTask_Recurring_Internal(DayOfMonth dayOfMonth, string execCommand, string execArguments, string execWorkingDirectory, DateTime startBoundary)
		{
			var taskDefinitionXml = GetTaskDefinitionXml_Recurring(dayOfMonth, execCommand, execArguments, execWorkingDirectory, startBoundary);

			return GetTaskFolder().RegisterTask(REPORTING_TASK_RECURRING, taskDefinitionXml,
						Convert.ToInt32(TaskScheduler._TASK_CREATION.TASK_CREATE_OR_UPDATE), // To create or update, TASK_CREATE_OR_UPDATE=6
						null, null, TaskScheduler._TASK_LOGON_TYPE.TASK_LOGON_INTERACTIVE_TOKEN);
		}

		/// <summary>
		/// Deletion runs in three stages (find folder, check task, delete), and each stage maps its
		/// failures to a result instead of throwing, so callers only inspect the enum.
		/// </summary>
		protected TaskDeletionResult DeleteTask(bool recurring)
		{
			TaskScheduler.ITaskFolder taskFolder;
			try
			{
				taskFolder = GetTaskFolder();
			}
			catch (FileNotFoundException)
			{
				return TaskDeletionResult.TaskNotFound;
			}
			catch (DirectoryNotFoundException)
			{
				return TaskDeletionResult.TaskNotFound;
			}
			catch (Exception e)
			{
				Logger.LogString("TaskSchedulingService (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): Exception occurred in GetTaskFolder: " + e.ToString());			
				return TaskDeletionResult.Error;
			}

			// Check if the specified task is registered, return special result if not
			try
			{
				// The returned task is discarded; this call only checks that the task exists, so a
				// missing task yields TaskNotFound rather than Error.
				taskFolder.GetTask(recurring ? REPORTING_TASK_RECURRING : REPORTING_TASK_ADHOC);
			}
			catch (FileNotFoundException)
			{
				return TaskDeletionResult.TaskNotFound;
			}
			catch (DirectoryNotFoundException)
			{
				return TaskDeletionResult.TaskNotFound;
			}
			catch (Exception e)
			{
				Logger.LogString("TaskSchedulingService (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): Exception occurred in GetTask: " + e.ToString());
				return TaskDeletionResult.Error;
			}

			// Delete the Task, task is in the standard folder
			try
			{
				// The second argument is a reserved value and is passed as 0.
				taskFolder.DeleteTask(recurring ? REPORTING_TASK_RECURRING : REPORTING_TASK_ADHOC, 0);
				return TaskDeletionResult.TaskDeleted;
			}
			catch (Exception e)
			{
				Logger.LogString("TaskSchedulingService (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): Exception occurred in DeleteTask: " + e.ToString());
				return TaskDeletionResult.Error;
			}
		}

		/// <summary>
		/// Uses the same staged lookup as DeleteTask, but keeps the task object because Stop is
		/// called on it.
		/// </summary>
		protected TaskStopResult StopTask(bool recurring)
		{
			TaskScheduler.ITaskFolder taskFolder;
			TaskScheduler.IRegisteredTask task;

			try
			{
				taskFolder = GetTaskFolder();
			}
			catch (FileNotFoundException)
			{
				return TaskStopResult.TaskNotFound;
			}
			catch (DirectoryNotFoundException)
			{
				return TaskStopResult.TaskNotFound;
			}
			catch (Exception e)
			{
				Logger.LogString("TaskSchedulingService (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): Exception occurred in GetTaskFolder: " + e.ToString());			
				return TaskStopResult.Error;
			}

			// Get the specified task
			try
			{
				task = taskFolder.GetTask(recurring ? REPORTING_TASK_RECURRING : REPORTING_TASK_ADHOC);
			}
			catch (FileNotFoundException)
			{
				return TaskStopResult.TaskNotFound;
			}
			catch (DirectoryNotFoundException)
			{
				return TaskStopResult.TaskNotFound;
			}
			catch (Exception e)
			{
				Logger.LogString("TaskSchedulingService (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): Exception occurred in GetTask: " + e.ToString());
				return TaskStopResult.Error;
			}

			// Stop the Task
			try
			{
				task.Stop(0);
				return TaskStopResult.TaskStopped;  // just the stop has been sent, the task may actually be the same state for a few seconds
			}
			catch (Exception e)
			{
				Logger.LogString("TaskSchedulingService (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): Exception occurred in Task.Stop: " + e.ToString());
				return TaskStopResult.Error;
			}
		}

        /// <summary>
        /// Returns null when the task is missing; unlike the other operations, exceptions here that
        /// are not about a missing file or directory propagate to the caller.
        /// </summary>
        public TaskInformation GetTaskInfo(bool recurring)
        {
			// dynamic binds the property reads below at run time against the COM object.
			dynamic t = (recurring ? GetTask_Recurring() : GetTask_AdHoc());
			if (t == null)
            {
				return null;
			}

			try
			{
				return new TaskInformation
				{
					TaskName = t.Name,
					TaskState = (TaskState)Enum.Parse(typeof(TaskState), Convert.ToInt32(t.State).ToString()),
					Enabled = t.Enabled,
					LastRunTime = t.LastRunTime,
					LastTaskResult = t.LastTaskResult,
					NextRunTime = t.NextRunTime,
					NumberOfMissedRuns = t.NumberOfMissedRuns
				};
			}
			catch (FileNotFoundException)
			{
				return null;
			}
			catch (DirectoryNotFoundException)
			{
				return null;
			}
		}
		/// <summary>
		/// Returns false both when the task is missing and when setting the flag throws, so a false
		/// result does not say which of the two happened.
		/// </summary>
		protected bool SetTaskEnabledFlag(bool recurring, bool enabledFlag)
		{
			try
			{
				dynamic t = (recurring ? GetTask_Recurring() : GetTask_AdHoc());
				if (t == null)
				{
					return false;
				}

				// Setting Enabled on the registered task applies the change directly in the
				// scheduler; no re-registration is needed.
				t.Enabled = enabledFlag;
				return true;
			}
			catch (Exception e)
			{
				Logger.LogString("TaskSchedulingService (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): Exception occurred: " + e.ToString());
				return false;
			}
		}
	}
}
