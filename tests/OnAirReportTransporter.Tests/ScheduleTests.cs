using Privador.OnAirComService;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static OnAirReportTransporter.Tests.TestEnvironment;

namespace OnAirReportTransporter.Tests
{
    public class ScheduleTests
    {
        [Fact]
        public void Refresh_FollowsTheScheduleAndRaisesEachNewClipOnce()
        {
            NewWorkDir();
            WriteSchedule(1, false, 3, 3, 6);
            var state = new OnAirSchedulesState(new ComRequestsService());
            int newTasks = 0, nextChanged = 0;
            state.HandledNewTask += () => newTasks++;
            state.EventNextTaskChanged += () => nextChanged++;

            // The first refresh raises each event once: Block1 is the block head and clip1 is
            // next.
            state.Refresh();
            Assert.Equal("Block1", state.CurrentBlock.CommandArgs);
            Assert.Equal("clip1.mp4", state.NextTask.CommandArgs);
            Assert.Equal((1, 1), (newTasks, nextChanged));

            // Nothing has changed, so no event fires again.
            state.Refresh();
            Assert.Equal((1, 1), (newTasks, nextChanged));

            // Waits until clip1 has started plus 100 ms. Math.Max keeps the value at 0 or more
            // when the start has already passed, because Thread.Sleep throws for negative values
            // below -1 and blocks forever on -1.
            Thread.Sleep(Math.Max(0, (int)(state.NextTask.StartDateTime - DateTime.Now).TotalMilliseconds + 100));
            state.Refresh();
            Assert.Equal("clip1.mp4", state.CurrentTask.CommandArgs);
            Assert.Equal("clip2.mp4", state.NextTask.CommandArgs);
            Assert.Equal((2, 2), (newTasks, nextChanged));
        }

        [Fact]
        public void Refresh_ThirdRefreshWithoutTheInstanceRaisesRestart()
        {
            NewWorkDir();
            WriteSchedule(1, false, 3, 30);
            var state = new OnAirSchedulesState(new ComRequestsService());
            int restarts = 0;
            state.EventRestart += () => restarts++;
            state.Refresh();

            File.Delete(Path.Combine(Schedules, "FDOnAir1.txt"));
            // The first two refreshes without the instance raise no restart. The third one does.
            state.Refresh();
            state.Refresh();
            Assert.Equal(0, restarts);
            state.Refresh();
            Assert.Equal(1, restarts);
        }

        [Fact]
        public void Refresh_PausedScheduleChangesNothing()
        {
            NewWorkDir();
            // Paused: no events fire, NextTask stays unset and the block stays Unknown.
            WriteSchedule(1, true, 3, 30);
            var state = new OnAirSchedulesState(new ComRequestsService());
            int events = 0;
            state.HandledNewTask += () => events++;
            state.EventNextTaskChanged += () => events++;
            state.Refresh();
            Assert.Equal(0, events);
            Assert.False(state.NextTask.IsSet);
            Assert.Equal(ScheduleTaskType.Unknown, state.CurrentBlock.Type);
        }

        [Fact]
        public void AvailableOnAirs_ListsExactlyTheInstancesWithFiles_TimeAfterTime()
        {
            NewWorkDir();
            WriteSchedule(2, false, 3, 30);
            WriteSchedule(10, false, 3, 30);
            var service = new ComRequestsService();
            // Asked three times, because the result must not change from call to call.
            for (int i = 0; i < 3; i++)
                Assert.Equal(new[] { "FDOnAir10", "FDOnAir2" }, service.AvailableOnAirs().OrderBy(n => n));
            // With every queue name held by other clients no probe can go out, and none is found.
            var holders = Enumerable.Range(0, 15).Select(_ => new ComRequestsService()).ToList();
            Assert.Empty(service.AvailableOnAirs());
            // Keeps the 15 services reachable through the assertion. Otherwise the collection in
            // CreateQueue could free their queue names.
            GC.KeepAlive(holders);
        }

        [Fact]
        public void ChangeOnAir_KeepsTheOldTargetForAWrongName()
        {
            NewWorkDir();
            WriteSchedule(2, false, 3, 30);
            var service = new ComRequestsService();
            var state = new OnAirSchedulesState(service);
            Assert.Equal(2, state.GetActiveSchedule());
            service.ChangeOnAir("FDOnAir2");
            Assert.Equal(0, state.GetActiveSchedule());
            // "OnAir3" lacks the FDOnAir prefix, so the target stays FDOnAir2 and the answer stays
            // 0.
            service.ChangeOnAir("OnAir3");
            Assert.Equal(0, state.GetActiveSchedule());
        }

        /// <summary>
        /// Arguments are what follows the time or duration field, spaces kept. Commands that are
        /// not known give Unknown and empty arguments.
        /// </summary>
        [Theory]
        [InlineData("wait follow 00:00:00:00 Block A", ScheduleTaskType.WaitFollow, "Block A")]
        [InlineData("wait operator 00:00:00:00 Block B", ScheduleTaskType.WaitOperator, "Block B")]
        [InlineData("wait time 10:00:00:00 Morning", ScheduleTaskType.WaitTime, "Morning")]
        [InlineData("movie 00:01:30 clip 1.mp4", ScheduleTaskType.Movie, "clip 1.mp4")]
        [InlineData("repeat script 12:00:00:00", ScheduleTaskType.RepeateScript, "12:00:00:00")]
        [InlineData("repeat block", ScheduleTaskType.RepeateBlock, "")]
        [InlineData("pause 00:00:05:00", ScheduleTaskType.Pause, "")]
        [InlineData("pauseAllFinish", ScheduleTaskType.PauseAllFinish, "")]
        [InlineData("jingle x", ScheduleTaskType.Unknown, "")]
        public void ScheduleTask_ReadsEachCommandType(string command, ScheduleTaskType type, string args)
        {
            // Fields: schedule 1, position 12, state 3 (Ready), date and time, then logo and
            // title. ".50" is hundredths of a second, so 500 ms.
            var task = new ScheduleTask("Shedule.ItemEx 1 12 3 2026-12-13 10:00:05.50 0 2 " + command);
            Assert.Equal(type, task.Type);
            Assert.Equal(args, task.CommandArgs);
            Assert.Equal((1, 12, ScheduleTaskState.Ready), (task.Schedule, task.Position, task.State));
            Assert.Equal(new DateTime(2026, 12, 13, 10, 0, 5, 500), task.StartDateTime);
        }

        [Fact]
        public void ScheduleTask_MovieDurationAndFileName()
        {
            var task = new ScheduleTask("Shedule.ItemEx 0 4 3 2026-12-13 10:00:05.00 0 0 movie 00:01:30 spot.mp4");
            Assert.Equal("00:01:30", task.Duration);
            // The extension is dropped from the file name.
            Assert.Equal("spot", task.GetMovieFileName());
            Assert.False(task.IsWait());
            // A duration that can't be read gives "00:00:00".
            Assert.Equal("00:00:00", new ScheduleTask("Shedule.ItemEx 0 4 3 2026-12-13 10:00:05.00 0 0 movie x spot.mp4").Duration);
        }

        /// <summary>
        /// Cases: no body, too few fields, a date not in yyyy-MM-dd, and a logo value of 5.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("Shedule.ItemEx 0 4")]
        [InlineData("Shedule.ItemEx 0 4 3 13.12.2026 10:00:05.00 0 0 movie 00:00:10 a.mp4")]
        [InlineData("Shedule.ItemEx 0 4 3 2026-12-13 10:00:05.00 5 0 movie 00:00:10 a.mp4")]
        public void ScheduleTask_InputFailingTheCheckLeavesAnEmptyTask(string body)
        {
            var task = new ScheduleTask(body);
            Assert.Equal((-1, ScheduleTaskState.None, ScheduleTaskType.Unknown), (task.Position, task.State, task.Type));
            Assert.False(task.IsSet);
        }

        [Fact]
        public void ScheduleTask_EqualsIgnoresStateAndStartTime()
        {
            var a = new ScheduleTask("Shedule.ItemEx 0 4 3 2026-12-13 10:00:05.00 0 0 movie 00:00:10 a.mp4");
            // Equal although state, start time, logo, title and duration all differ. Only position
            // and file name tell tasks apart here.
            Assert.Equal(a, new ScheduleTask("Shedule.ItemEx 0 4 10 2026-12-14 11:00:00.00 1 1 movie 00:00:20 a.mp4"));
            Assert.NotEqual(a, new ScheduleTask("Shedule.ItemEx 0 5 3 2026-12-13 10:00:05.00 0 0 movie 00:00:10 a.mp4"));
            Assert.NotEqual(a, new ScheduleTask("Shedule.ItemEx 0 4 3 2026-12-13 10:00:05.00 0 0 movie 00:00:10 b.mp4"));
        }

        [Fact]
        public void StartedProgram_ShowsBlockCurrentAndNextClipAsTheyMoveOn()
        {
            NewWorkDir();
            SaveWorkingSettings();
            using (var main = new Main())
            {
                main.Show();
                WriteSchedule(1, false, 3, 3, 6);
                Get<Button>(main, "StartBtn").PerformClick();
                var table = Get<DataGridView>(main, "scheduleTable");
                // Column 3 holds the command arguments. Row 0 is the block, row 1 the current
                // clip, row 2 the next clip.
                string cell(int row) => table.Rows.Count > row ? table.Rows[row].Cells[3].Value as string : null;
                Assert.True(Pump(5000, () => cell(2) == "clip1.mp4"));
                Assert.Equal("Block1", cell(0));
                Assert.True(Pump(8000, () => cell(2) == "clip2.mp4"));
                Assert.Equal("clip1.mp4", cell(1));
                Get<Button>(main, "StartBtn").PerformClick();
            }
        }
    }
}
