/*
 * Runs the scheduling service against the system task scheduler. A recurring monthly task and a
 * one-shot ad hoc task are registered, their stored XML definitions are read back through Probe,
 * and the tasks are then disabled, stopped and deleted. The recurring test deletes its task first,
 * so a task left over from an earlier run does not get in the way of registration. Every assertion
 * checks what the scheduler stored or reports, not what the service was asked to do.
 */
using GarsaTec.Application.Service;
using Xunit;
using static GarsaTec.Application.Service.TaskSchedulingService;

namespace Program.Tests.App002
{
    // Reaches the registered task's definition through the service's own protected lookups.
    internal sealed class Probe : TaskSchedulingService
    {
        public string Xml(bool recurring) => (recurring ? GetTask_Recurring() : GetTask_AdHoc())?.Xml;
    }

    [Collection("UnityAPIEnvironment")]
    public class TaskSchedulingTests
    {

        /// <summary>
        /// April of next year keeps the trigger in the future whenever the tests run, which is why
        /// the ad hoc task's NextRunTime can equal Start. Seconds are zero, so the StartBoundary
        /// built with yyyy-MM-ddTHH:mm:ss matches the stored text exactly.
        /// </summary>
        private static readonly DateTime Start = new DateTime(DateTime.Now.Year + 1, 4, 15, 19, 30, 0);

        [Theory]
        [InlineData(DayOfMonth.DAY_15, "15")]
        [InlineData(DayOfMonth.DAY_LAST, "Last")] // the task schema's spelling; Windows refuses "last"
        public void TheRecurringTaskIsRegisteredReadDisabledAndDeleted(DayOfMonth day, string dayInXml)
        {
            var service = new Probe();
            service.DeleteTask_Recurring();

            service.RegisterTask_Recurring(day, "powershell.exe", "-Command ./Main/Scripts/MainScript.ps1", @"C:\App", Start);

            string xml = service.Xml(true);
            Assert.Contains("<Day>" + dayInXml + "</Day>", xml);
            Assert.Contains("<StartBoundary>" + Start.ToString("yyyy-MM-ddTHH:mm:ss") + "</StartBoundary>", xml);
            Assert.Contains("<Command>powershell.exe</Command>", xml);
            Assert.Contains("<Arguments>-Command ./Main/Scripts/MainScript.ps1</Arguments>", xml);
            Assert.Contains(@"<WorkingDirectory>C:\App</WorkingDirectory>", xml);
            Assert.DoesNotContain("DO NOT MODIFY", xml);
            var info = service.GetTaskInfo_Recurring();
            Assert.Equal(TaskState.Ready, info.TaskState);

            Assert.True(service.SetTaskEnabledFlag_Recurring(false));
            Assert.Equal(TaskState.Disabled, service.GetTaskInfo_Recurring().TaskState);
            Assert.Equal(TaskDeletionResult.TaskDeleted, service.DeleteTask_Recurring());
            // The second delete must report TaskNotFound instead of throwing, and after that the
            // info lookup gives null.
            Assert.Equal(TaskDeletionResult.TaskNotFound, service.DeleteTask_Recurring());
            Assert.Null(service.GetTaskInfo_Recurring());
        }

        [Fact]
        public void TheAdHocTaskLeavesOutEmptyArgumentsAndFolderAndIsStoppedAndDeleted()
        {
            var service = new Probe();

            // An arguments string of only whitespace and a null working directory must drop those
            // elements from the XML altogether.
            service.RegisterTask_AdHoc("powershell.exe", " ", null, Start);

            string xml = service.Xml(false);
            Assert.Contains("<TimeTrigger>", xml);
            Assert.DoesNotContain("<Arguments>", xml);
            Assert.DoesNotContain("<WorkingDirectory>", xml);
            Assert.Equal(Start, service.GetTaskInfo_AdHoc().NextRunTime);
            Assert.Equal(TaskStopResult.TaskStopped, service.StopTask_AdHoc());
            Assert.Equal(TaskDeletionResult.TaskDeleted, service.DeleteTask_AdHoc());
            Assert.Equal(TaskStopResult.TaskNotFound, service.StopTask_AdHoc());
        }

        [Fact]
        public void AFolderWithAnAmpersandIsRegisteredAsIs()
        {
            var service = new Probe();

            service.RegisterTask_AdHoc("powershell.exe", @"-File "".\R & D\MainScript.ps1""", @"C:\R & D", Start);

            string xml = service.Xml(false);
            // The ampersand appears as &amp; only because the definition is XML; apart from that,
            // the argument and folder text are stored exactly as they were passed.
            Assert.Contains(@"<Arguments>-File "".\R &amp; D\MainScript.ps1""</Arguments>", xml);
            Assert.Contains(@"<WorkingDirectory>C:\R &amp; D</WorkingDirectory>", xml);
        }
    }
}
