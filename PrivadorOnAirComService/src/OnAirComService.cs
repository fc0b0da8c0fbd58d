/*
 * Talks to a schedule playout subsystem by exchanging text commands over message queues on the
 * local machine, and tracks its schedule progress. ComRequestsService creates a reply queue, sends
 * a command to a destination queue named FDOnAir plus a digit, and polls its own queue for a
 * reply. The reply is matched by request id and by the command's leading word pair.
 * OnAirSchedulesState drives that service: each Refresh asks for the active schedule and the pause
 * flag, then checks item 0 as the block head and walks forward from the run position to the next
 * movie, raising events on a new day, block or movie. ScheduleTask parses one "Shedule.ItemEx"
 * reply body, and OnAirResponse carries one received message.
 */
using SLMessageQueue2Lib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Privador.OnAirComService
{
    /// <summary>
    /// Holds one default queue, created in the constructor and released by the finalizer, plus a
    /// per-instance request id counter used both to tag outgoing messages and to recognise their
    /// replies.
    /// </summary>
    public class ComRequestsService
    {
        /// <summary>
        /// Used whenever a caller passes no queue; it is null when CreateQueue could not obtain a
        /// queue.
        /// </summary>
        ISLMSQueue _queue;
        /// <summary>
        /// Id for the next request; after a send it is one past the id just used, which is why
        /// waits pass _messId - 1.
        /// </summary>
        ushort _messId;

        /// <summary>
        /// Passed to CreateQueue together with _noifyCmd for every queue this class creates.
        /// </summary>
        readonly int _hWnd = 0;
        const string _computerName = "localhost";
        /// <summary>
        /// Subject placed on every outgoing message, whatever the command.
        /// </summary>
        const string _subject = "OnAir1.MirrorQuery";
        const int _noifyCmd = 1224;


        /// <summary>
        /// Default destination for SendMsgToOnAir; only ChangeOnAir replaces it.
        /// </summary>
        string _onAirQueue = "FDOnAir1";



        public ComRequestsService()
        {
            _queue = CreateQueue();
        }

        /// <summary>
        /// The pattern is anchored only at the start, so any name beginning with "FDOnAir" and a
        /// digit is accepted (for example "FDOnAir3" or "FDOnAir12"), while anything else, such as
        /// "OnAir3", is ignored without notice.
        /// </summary>
        public void ChangeOnAir(String newValue)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(newValue, @"^FDOnAir\d"))
            {
                _onAirQueue = newValue;
            }
        }

        /// <summary>
        /// Probes FDOnAir1 to FDOnAir10 with "Shedule.ActiveShedule" and returns the names whose
        /// probe got a matching reply. The order of the result follows task completion, not the
        /// number in the name.
        /// </summary>
        public String [] AvailableOnAirs()
        {
            Task[] taskArray = new Task[10];
            List<String> onAirs= new List<string>();

            // Each probe sends from its own queue, so a reply arrives in the queue of the request
            // that caused it and cannot be taken for another destination's answer.
            SLMessageQueue2Lib.ISLMSQueue[] queues = new ISLMSQueue[10];

            for (int i = 0; i < 10; i++)
            {
                queues[i] = CreateQueue();
                String destination = String.Format("FDOnAir{0}", i + 1);
                // All ten probes carry the same id; a destination whose queue could not be created
                // is skipped by the null-conditional call.
                queues[i]?.SendMessage(out var mscode, out var resultCode, _messId, 0, 0, _computerName, destination, _subject, "Shedule.ActiveShedule");
            }

            // Incremented once after all sends, so each task recovers the shared id as _messId -
            // 1.
            _messId++;

            // The waits below pass timeout false and therefore poll without sleeping, so this
            // single half-second pause is the only time given for replies to arrive.
            Thread.Sleep(500);

            for (int i = 0; i < 10; i++)
            {
                // The index is handed in as the task's state object rather than captured, so each
                // task sees its own value; a captured loop variable would already be 10 when the
                // tasks run.
                var task = new Action<object>((obj) =>
                {
                    var _i = (int)obj;
                    // A probe whose queue could not be created has nothing to wait on or release.
                    if (queues[_i] == null) return;

                    string OnAirName = String.Format("FDOnAir{0}", _i + 1);
                    // With timeout false this makes eleven back-to-back reads of the queue and
                    // returns the first matching reply or null.
                    var response = WaitResponseFromQueue(queues[_i], _messId - 1, "Shedule.ActiveShedule", false);

                    // The probe queue is released after its read whether or not a reply came.
                    DestroyQueue(queues[_i]);

                    if (response != null)
                    {
                        // The tasks run concurrently and List is not thread-safe, so additions are
                        // serialised.
                        lock (onAirs)
                        {
                            onAirs.Add(OnAirName);
                        }
                    }
                });

                taskArray[i] = Task.Factory.StartNew(task, i);

            }


            // The loop starts exactly ten tasks, so every slot is filled before this wait.
            Task.WaitAll(taskArray);

            return onAirs.ToArray();
        }

        /// <summary>
        /// Builds a connection object from its CLSID, then tries the names OnAirSchedulesQueue1 to
        /// OnAirSchedulesQueue15 in order and returns the first queue the connection hands back. It
        /// returns null when none is obtained or when a COMException is thrown.
        /// </summary>
        SLMessageQueue2Lib.ISLMSQueue CreateQueue()
        {
            try
            {
                Guid clsid = new Guid("F392FA1B-1348-4AAD-8A0E-F1B0FFE6A893");
                // Where there is no COM (Mono), the class carrying that CLSID is taken from the library.
                Type type = Type.GetType("Mono.Runtime") == null ? Marshal.GetTypeFromCLSID(clsid)
                    : typeof(ISLMSConnection).Assembly.GetTypes().First(t => t.IsClass && t.GUID == clsid);
                SLMessageQueue2Lib.ISLMSConnection connection = (SLMessageQueue2Lib.ISLMSConnection)Activator.CreateInstance(type);
                SLMessageQueue2Lib.SLMSErrorCode mscode = SLMSErrorCode.mcUnknown;
                int resultCode = 0;
                // The loop always runs, so the error trace below reports the last name tried
                // (OnAirSchedulesQueue15) with the codes from that last attempt.
                string queueName = "OnAirSchedulesQueue0";

                for (int i = 1; i<=15; i++ )
                {
                    queueName = "OnAirSchedulesQueue" + (i).ToString();
                    connection.CreateQueue(out mscode, out resultCode, queueName, _hWnd, _noifyCmd, 0, 0, out object queue);
                    if (queue != null)
                    {
                        return (ISLMSQueue)queue;
                    }
                }

                System.Diagnostics.Trace.WriteLine(String.Format("ComRequestsService: Error creating queue code:{0} HRESULT:{1} QueueName:'{2}'", mscode.ToString(), resultCode, queueName), "Privador.ComRequestsService");
                return null;
            }
            catch (COMException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message, "Privador.ComRequestsService");
                return null;
            }

        }
        /// <summary>
        /// Reads the message count, then fetches that many messages into an array of the same
        /// length. A slot stays null when the fetched message's type is not mtMessage, so callers
        /// must skip nulls; for example, a count of 3 whose second message is of another type gives
        /// [response, null, response].
        /// </summary>
        OnAirResponse[] GetMessage(ISLMSQueue queue = null)
        {
            try
            {
                if (queue == null) queue = this._queue;

                queue.GetCounts(out int count, out int lost);
                if (count == 0)
                {
                    // An empty queue gives an empty array rather than null, so callers can
                    // enumerate the result directly.
                    return new OnAirResponse[0];
                }

                var responses = new OnAirResponse[count];
                for (int i = 0; i < count; i++)
                {
                    queue.GetMessage(out var mscode, out var resultCode, out var messType, out var messId, out var replyTo, out var sentLo, out var sentHi, out var fromMachine, out var fromQueue, out var subject, out var body);
                    if (messType == SLMSMessageType.mtMessage)
                        responses[i] = new OnAirResponse()
                        {
                            MessId = messId,
                            ReplyTo = replyTo,
                            SentLo = sentLo,
                            SentHi = sentHi,
                            FromMachine = fromMachine,
                            FromQueue = fromQueue,
                            Subject = subject,
                            Body = body,
                        };
                }

                return responses;
            }
            catch (COMException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message, "Privador.ComRequestsService");
                // On a COM failure an empty array is returned, so a waiting loop simply goes on
                // polling.
                return new OnAirResponse[] { };
            }
        }

        /// <summary>
        /// Отправить сообщение от имени очереди queue или из базовой очереди, если queue==null и ждать от неё ответа.
        /// </summary>
        /// <param name="command">Команда из Протокола подсистемы ОнАйр</param>
        /// <param name="queue">Очередь с которой отправляется сообщение, если == null, то из базовой очереди.</param>
        /// <param name="onAirQueue">Направление запроса, если null, то _oiAirQueue</param>
        /// <returns>Ответ onAir или null</returns>
        public OnAirResponse SendMsgToOnAir(string command, ISLMSQueue queue = null, string onAirQueue = null)
        {
            try
            {
                if (queue == null) queue = this._queue;
                if (onAirQueue == null) onAirQueue = _onAirQueue;

                // Wraps the id before it can overflow the ushort: a counter at 65001 is reset, and
                // this request goes out with id 0.
                if (_messId > 65000) _messId = 0;

                // Takes the leading "Word.Word" of the command as the reply pattern, for example
                // "Shedule.RunPosition 1" gives "Shedule.RunPosition". The dot is unescaped and so
                // matches any character, and the pattern is matched unanchored against the reply
                // body.
                var match = System.Text.RegularExpressions.Regex.Match(command, @"^[A-Z]\w+.[A-Z]\w+");
                string responsePattern = match.Value;

                // Post-increment: the id just sent equals _messId - 1 afterwards, which is the id
                // handed to the wait.
                queue.SendMessage(out var mscode, out var resultCode, _messId++, 0, 0, _computerName, onAirQueue, _subject, command);
                // A failed send is only traced; the wait below still runs.
                if (mscode != SLMSErrorCode.mcSuccess)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("Error SendMessage() code:{0} HRESULT:{1}", mscode.ToString(), resultCode), "Privador.ComRequestsService");
                }

                return WaitResponseFromQueue(queue, _messId - 1, responsePattern);
            }
            catch (COMException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message, "Privador.ComRequestsService");
                return null;
            }
        }


        /// <summary>
        /// Makes up to eleven polling rounds; with timeout true each round sleeps 100 ms first, so
        /// a request waits at most about 1.1 s plus read time. It returns the first message whose
        /// ReplyTo is the request id or 0 and whose body matches the pattern. Other messages read
        /// in a round are not kept by this method.
        /// </summary>
        OnAirResponse WaitResponseFromQueue(ISLMSQueue queue, int replyTo, string responsePattern , bool timeout = true)
        {
            for (int t = 0; t <= 10; t++) {
                if(timeout) Thread.Sleep(100);

                foreach (var message in GetMessage(queue))
                {
                    if (message != null)
                    {
                        if (message.ReplyTo == replyTo || message.ReplyTo == 0)
                        {
                            if (Regex.IsMatch(message.Body, responsePattern))
                            {
                                // The message is late when requests were sent after the one it
                                // answers: with _messId at 12 and ReplyTo 10, the trace reports 2
                                // messages. A reply to the most recent request gives a difference
                                // of 1 and no trace.
                                if (message.ReplyTo != 0 && _messId - message.ReplyTo > 1)
                                {
                                    System.Diagnostics.Trace.WriteLine(string.Format("Response is late for {0} messages", _messId - message.ReplyTo), "Privador.ComRequestsService");
                                }

                                return message;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// With an argument, releases only that queue and leaves the default queue alone. Without
        /// one, releases the default queue and sets it to null, so a second call does nothing.
        /// </summary>
        void DestroyQueue(ISLMSQueue queue = null)
        {
            if (queue != null)
            {
                Release(queue);
                return;
            }
            if (_queue != null)
            {
                Release(_queue);
                _queue = null;
            }
        }

        /// <summary>
        /// A COM queue is released through COM; where there is no COM (Mono), the queue is disposed.
        /// </summary>
        static void Release(ISLMSQueue queue)
        {
            if (Marshal.IsComObject(queue))
                Marshal.ReleaseComObject(queue);
            else
                (queue as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Releases the default queue when the object is garbage-collected; there is no explicit
        /// disposal, so the timing depends on the collector.
        /// </summary>
        ~ComRequestsService()
        {
            DestroyQueue();
        }
    }

    /// <summary>
    /// Holds the fields of one received message as GetMessage read them; ReplyTo is compared with
    /// request ids when replies are matched.
    /// </summary>
    public class OnAirResponse
    {
        int _messId;
        int _replyTo;
        int _sentLo;
        int _sentHi;
        string _fromMachine;
        string _fromQueue;
        string _subject;
        string _body;

        public int MessId { get => _messId; set => _messId = value; }
        public int ReplyTo { get => _replyTo; set => _replyTo = value; }
        public int SentLo { get => _sentLo; set => _sentLo = value; }
        public int SentHi { get => _sentHi; set => _sentHi = value; }
        public string FromMachine { get => _fromMachine; set => _fromMachine = value; }
        public string FromQueue { get => _fromQueue; set => _fromQueue = value; }
        public string Subject { get => _subject; set => _subject = value; }
        public string Body { get => _body; set => _body = value; }
    }

    /// <summary>
    /// Tracks the subsystem's schedule by polling through ComRequestsService; the caller must call
    /// Refresh repeatedly, and changes are reported through the four events.
    /// </summary>
    public class OnAirSchedulesState
    {
        readonly ComRequestsService _comService;

        // 0 - это случай, когда остановлены все расписания, можно считывать ТОЛЬКО 1 расписание
        // 1 - это случай, когда второе расписание - главное, забираем ТОЛЬКО 2 расписание и основываемся на нем
        // 2 - нет связи
        ushort _activeSchedule;
        /// <summary>
        /// Counts consecutive Refresh calls that got no usable active schedule. The sequence is 0
        /// to 1, 1 to 2, and on the third failure the counter is reset and EventRestart is raised,
        /// so a restart fires on every third consecutive failure.
        /// </summary>
        ushort _activeScheduleError;

        /// <summary>
        /// Two lists indexed by ScheduleTask.Schedule, holding the command arguments of movies
        /// already announced through HandledNewTask in the current block.
        /// </summary>
        List<string>[] _computedSchedule;
        /// <summary>
        /// The date for which ChangedBroadcastDay last fired, or the date of the last ClearAll.
        /// </summary>
        DateTime _currentBroadcastDay;

        /// <summary>
        /// Item 0 of the active schedule as last seen; a different item 0 means a new block.
        /// </summary>
        ScheduleTask _currentBlock;
        /// <summary>
        /// The movie that was next before the latest change.
        /// </summary>
        ScheduleTask _currentTask;
        /// <summary>
        /// The upcoming movie found by the last successful scan.
        /// </summary>
        ScheduleTask _nextTask;


        public delegate void EventSchedule();

        /// <summary>
        /// Backing delegates for the events below; each is invoked with ?., so having no
        /// subscribers is harmless.
        /// </summary>
        EventSchedule _handledNewTask;
        EventSchedule _handledNextTaskChanged;
        EventSchedule _handledNewBroadcastDay;
        EventSchedule _restart; 

        public OnAirSchedulesState(ComRequestsService comRequestsService)
        {
            _comService = comRequestsService;
            ClearAll();
        }

        public ScheduleTask NextTask { get => _nextTask; }
        public ScheduleTask CurrentTask { get => _currentTask; }
        public ScheduleTask CurrentBlock { get => _currentBlock; }

        public event EventSchedule HandledNewTask
        {
            add
            {
                _handledNewTask += value;
            }
            remove
            {
                _handledNewTask -= value;
            }
        }

        public event EventSchedule EventNextTaskChanged
        {
            add
            {
                _handledNextTaskChanged += value;
            }
            remove
            {
                _handledNextTaskChanged -= value;
            }
        }

        public event EventSchedule ChangedBroadcastDay
        {
            add
            {
                _handledNewBroadcastDay += value;
            }
            remove
            {
                _handledNewBroadcastDay -= value;
            }
        }
        public event EventSchedule EventRestart
        {
            add
            {
                _restart += value;
            }
            remove
            {
                _restart -= value;
            }
        }

        /// <summary>
        /// Replaces the three tasks with unset ones (state None, type Unknown), empties both
        /// announced lists while keeping the array, and resets the broadcast day to today.
        /// </summary>
        public void ClearAll()
        {
            _currentBlock = new ScheduleTask();
            _currentTask = new ScheduleTask();
            _nextTask = new ScheduleTask();

            if (_computedSchedule == null)
            {
                _computedSchedule = new List<string>[2] { new List<string>(), new List<string>() };
            }

            _computedSchedule[0]?.Clear();
            _computedSchedule[1]?.Clear();

            _currentBroadcastDay = DateTime.Today;
        }

        /// <summary>
        /// The active schedule is read first because every later request is built from
        /// _activeSchedule. CheckBlockStart runs before CheckNextTask, so a new block clears the
        /// announced lists before the next movie is compared with them.
        /// </summary>
        public void Refresh()
        {
            
            _activeSchedule = GetActiveSchedule();
            // 2 is what GetActiveSchedule returns when it gets no usable reply, so this branch
            // handles a lost connection.
            if(_activeSchedule == 2)
            {
                if (_activeScheduleError > 1)
                {
                    _activeScheduleError = 0;
                    _restart?.Invoke();
                    return ;
                }
                _activeScheduleError++;



                return ;
            }
            _activeScheduleError = 0;

            // A paused schedule, or no reply to the pause query, skips all the change checks for
            // this call.
            if (CheckSchedulePause()) return ;
            CheckBroadcastDay();
            CheckBlockStart();
            CheckNextTask();

        }

        /// <summary>
        /// Sends "Shedule.Length n" and returns the item count from the reply, for example
        /// "Shedule.Length 1 57" gives 57. It returns 0 when there is no reply or the body does not
        /// match. The class [0|1] matches the characters 0, | and 1.
        /// </summary>
        int GetScheduleLength(int schedule)
        {
            string command = String.Format("Shedule.Length {0}", schedule);
            var response = _comService.SendMsgToOnAir(command);

            if (response == null) return 0;

            string pattern = @"Shedule.Length [0|1] (?'length'\d{1,3})";

            var match = System.Text.RegularExpressions.Regex.Match(response.Body, pattern);
            if (match.Success)
            {
                return Convert.ToInt32(match.Groups["length"].Value);
            }

            return 0;
        }

        /// <summary>
        /// Removes one occurrence of the task's arguments from its schedule's list, so the next
        /// time that movie is found CheckNextTask announces it again. Returns true only when
        /// something was removed.
        /// </summary>
        public bool RemoveTaskFromComputedSchedule(ScheduleTask task)
        {
            
            if (_computedSchedule[task.Schedule].Contains(task.CommandArgs))
            {
                return _computedSchedule[task.Schedule].Remove(task.CommandArgs);
            }
            return false;
        }

        /// <summary>
        /// Returns the schedule number from the reply, or 2 when there is no reply or no number in
        /// it; Refresh treats 2 as a lost connection.
        /// </summary>
        public ushort GetActiveSchedule()
        {
            var response = _comService.SendMsgToOnAir("Shedule.ActiveShedule");
            if (response != null)
            {
                var match = System.Text.RegularExpressions.Regex.Match(response.Body, @"Shedule.ActiveShedule (?'schedule'\d{1,})");
                if (match.Success)
                {
                    return Convert.ToUInt16(match.Groups["schedule"].Value);
                }
            }

            return 2; // Если handShake не получен, этот случай

        }

        /// <summary>
        /// The reply is accepted only if it names the same schedule number that was asked for;
        /// otherwise, or with no reply, the result is -1.
        /// </summary>
        int GetNextTaskPostion()
        {
            var response = _comService.SendMsgToOnAir(String.Format("Shedule.RunPosition {0}", _activeSchedule));
            if (response != null)
            {
                var match = System.Text.RegularExpressions.Regex.Match(response.Body, @"Shedule.RunPosition " + _activeSchedule.ToString() + " (?'postion'\\d{1,3})");
                if (match.Success)
                {
                    return Convert.ToInt32(match.Groups["postion"].Value);
                }
            }
            return -1;
        }
        /// <summary>
        /// With no reply, the task is built from null, fails its input check and stays unset: type
        /// Unknown, position -1, state None.
        /// </summary>
        ScheduleTask GetTask(int position)
        {
            string command = String.Format("Shedule.ItemEx {0} {1}", _activeSchedule, position);
            var response = _comService.SendMsgToOnAir(command);
            if (response == null)
            {
                System.Diagnostics.Trace.WriteLine("OnAir return null for request - " + command, "Privador.OnAirSchedulesState");
            }

            return new ScheduleTask(response?.Body);
        }


        /// <summary>
        /// Compares dates only, so the event fires once per calendar day change; for example, a
        /// stored day of the 10th and a current day of the 11th raise it and store the 11th.
        /// </summary>
        void CheckBroadcastDay()
        {
            if (DateTime.Today > _currentBroadcastDay)
            {
                _currentBroadcastDay = DateTime.Today;
                _handledNewBroadcastDay?.Invoke();
            }
        }

        /// <summary>
        /// Starts at the run position, with 0 (the block head) moved to 1, and walks forward until
        /// it reaches a Movie item. Each extra step costs a Length request and an ItemEx request,
        /// and the scan gives up without changes once the position leaves the range 0 to length -
        /// 1.
        /// </summary>
        void CheckNextTask()
        {
            int position = GetNextTaskPostion();
            if (position == 0) position++;
            ScheduleTask task = GetTask(position);

            while(task.Type != ScheduleTaskType.Movie)
            {
                position++;
                if (position >= GetScheduleLength(_activeSchedule) || position < 0) return;
                task = GetTask(position);
            }

            // Equals compares schedule, position, type and arguments only, so a change in state or
            // start time of the same item does not count as a new next task.
            if (!task.IsSet || task.Equals(_nextTask)) { return; }


            // The former next movie becomes the current one before the new one is stored.
            _currentTask = _nextTask;
            _nextTask = task;

            // HandledNewTask fires only the first time these arguments appear for the schedule in
            // this block, while EventNextTaskChanged fires on every change.
            if (!_computedSchedule[task.Schedule].Contains(task.CommandArgs))
            {

                _computedSchedule[task.Schedule].Add(task.CommandArgs);
                _handledNewTask?.Invoke();
            }

            _handledNextTaskChanged?.Invoke();



        }
        /// <summary>
        /// Compares item 0 with the stored block head; an Unknown item, which includes a failed
        /// request, is ignored, so a lost reply does not reset the state. A new head clears
        /// everything and, when the run position is above 1, looks at the item just before it.
        /// </summary>
        void CheckBlockStart()
        {
            var task = GetTask(0);
            if (task.Equals(_currentBlock) || task.Type == ScheduleTaskType.Unknown) return;
            ClearAll();
            _currentBlock = task;

            int prefPosition = GetNextTaskPostion();
            // For example, a run position of 5 examines item 4. If item 4 is a movie, it becomes
            // both current and next and is announced, so the following CheckNextTask sees the
            // movie at 5 as a change and shifts item 4 to current.
            if (prefPosition > 1)
            {
                var pref = GetTask(prefPosition - 1);
                if (pref.Type == ScheduleTaskType.Movie)
                {
                    _currentTask = pref;
                    _nextTask = pref;
                    _computedSchedule[pref.Schedule].Add(pref.CommandArgs);
                    _handledNewTask?.Invoke();
                }
            }

            Trace.WriteLine(DateTime.Now.ToString("T") + ": Текущий блок был сброшен. Новый блок - " + task.CommandArgs);


        }

        /// <summary>
        /// Returns true, meaning refresh stops, when there is no reply or when the body with
        /// "Shedule.Pause " removed is exactly "1"; for example, "Shedule.Pause 1" counts as paused
        /// and "Shedule.Pause 0" does not.
        /// </summary>
        bool CheckSchedulePause()
        {
            var response = _comService.SendMsgToOnAir("Shedule.Pause " + _activeSchedule.ToString());
            if (response == null)
            {
                return true;
            }
            return Regex.Replace(response?.Body, "Shedule.Pause ", "") == "1";
        }

    }

    /// <summary>
    /// Values are cast directly from the state number in an ItemEx reply; a number not listed here
    /// is still cast and kept. Only None counts as unset.
    /// </summary>
    public enum ScheduleTaskState
    {
        None = 0,
        Loading = 1,
        GlueLoading = 2,
        Ready = 3,
        GlueReady = 4,
        Error = 5,
        Invalid = 6,
        Sealed = 7,
        GlueSealed = 8,
        Play = 10,

    }
    /// <summary>
    /// Set by CommandParser from the keyword at the start of an item's command text; Unknown also
    /// covers items that failed to parse.
    /// </summary>
    public enum ScheduleTaskType
    {
        Unknown = 0,
        WaitFollow = 1,
        WaitOperator = 2,
        WaitTime = 3,
        Movie = 4,
        RepeateScript = 5,
        RepeateBlock = 6,
        Pause = 7,
        PauseAllFinish = 8
    }
    public enum ScheduleTitleState
    {
        None = 0,
        Off = 1,
        On = 2,
    }

    /// <summary>
    /// Parsed once in the constructor from one ItemEx reply body and read-only afterwards; the
    /// parameterless form gives an unset task.
    /// </summary>
    public class ScheduleTask
    {
        int _schedule ;
        int _position = -1;
        ScheduleTaskState _state;
        DateTime _dateTime = DateTime.MinValue;
        ScheduleTaskType _type;
        TimeSpan _duration = TimeSpan.Zero;
        string _commandArgs = "";

        /// <summary>
        /// The reply body with its leading "Shedule.ItemEx " removed, which is the layout FillItem
        /// expects.
        /// </summary>
        readonly string _rawItemEx = "";


        /// <summary>
        /// Input that fails CheckInput leaves every default: schedule 0, position -1, state None,
        /// minimum date, type Unknown, zero duration and empty arguments.
        /// </summary>
        public ScheduleTask(string rawItemEx="")
        {
            if (CheckInput(rawItemEx))
            {
                _rawItemEx = Regex.Replace(rawItemEx, "^Shedule.ItemEx ", "");
                FillItem();
            }
        }

        /// <summary>
        /// Requires the command prefix followed by fixed fields in order: a one-digit schedule, a
        /// position of 1 to 3 digits, a state of 1 to 2 digits, a date and time with a two-digit
        /// fraction, and two flags from 0 to 2. Null is treated like an empty string and fails.
        /// </summary>
        static bool CheckInput(string input=null)
        {
            input = input ?? "";
            string pattern = @"^Shedule.ItemEx \d{1} \d{1,3} \d{1,2} \d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}.\d{2} [0-2] [0-2]";
            return Regex.IsMatch(input, pattern);
        }
        void FillItem()
        {
            // The command group takes the rest of the line after the two flags, spaces included.
            string pattern = @"^(?'schedule'\d{1}) (?'position'\d{1,3}) (?'state'\d{1,2}) (?'dateTime'\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}.\d{2}) (?'logo'[0-2]) (?'title'[0-2]) (?'command'.+)";
            var match = Regex.Match(_rawItemEx, pattern);
            if (!match.Success) return ;

            _schedule = Convert.ToInt32(match.Groups["schedule"].Value);
            _position = Convert.ToInt32(match.Groups["position"].Value);
            _state = (ScheduleTaskState)Convert.ToInt32(match.Groups["state"].Value);
            _dateTime = DateTime.Parse(match.Groups["dateTime"].Value);
       
            string command = match.Groups["command"].Value;
            CommandParser(command);
        }
        /// <summary>
        /// One alternation regex with a named group per keyword, each anchored at the start; the
        /// group that succeeded tells which keyword matched. Matching is case-sensitive, and
        /// "pause" needs whitespace after it so that "pauseAllFinish" does not count as a pause.
        /// </summary>
        void CommandParser(string command)
        {
            try
            {
                string regexWaitFollow = @"(?'waitFollow'^wait follow)"
                , regexWaitOperator = @"|(?'waitOperator'^wait operator)"
                , regexWaitTime = @"|(?'waitTime'^wait time)"
                , regexMovie = @"|(?'movie'^movie)"
                , regexRepeateScript = @"|(?'repeatScript'^repeat script)"
                , regexRepeateBlock = @"|(?'repeatBlock'^repeat block)"
                , regexPause = @"|(?'pause'^pause\s)"
                , regexPauseAllFinish = @"|(?'pauseAllFinish'^pauseAllFinish)"
                ;

                string pattern = regexWaitFollow 
                    + regexWaitOperator
                    + regexWaitTime
                    + regexMovie
                    + regexRepeateScript
                    + regexRepeateBlock
                    + regexPause
                    + regexPauseAllFinish
                    ;

                System.Text.RegularExpressions.Match match = Regex.Match(command, pattern);


                if (match.Groups["waitFollow"].Success)
                {
                    _type = ScheduleTaskType.WaitFollow;

                    //Wait Follow “Имя файла без расширения”
                    List<string> argsList = command.Split(' ').ToList();
                    // Splits on single spaces, drops the first three words and joins the
                    // remainder. With fewer than three words RemoveRange throws; the catch below
                    // traces it, and the type has already been set with empty arguments.
                    argsList.RemoveRange(0, 3);
                    _commandArgs = String.Join(" ", argsList);

                    return;
                }
                else
                if (match.Groups["waitOperator"].Success)
                {
                    _type = ScheduleTaskType.WaitOperator;

                    //Wait Operator “Имя файла без расширения”
                    List<string> argsList = command.Split(' ').ToList();
                    argsList.RemoveRange(0, 3);
                    _commandArgs = String.Join(" ", argsList);


                    return ;

                }
                else
                if (match.Groups["waitTime"].Success)
                {
                    _type = ScheduleTaskType.WaitTime;

                    //Wait Time [Time]
                    //где Time - чч:мм:сс:кк – время, к которому надо ждать
                    List<string> argsList = command.Split(' ').ToList();
                    argsList.RemoveRange(0, 3);
                    _commandArgs = String.Join(" ", argsList);

                    return ;

                }
                else
                if (match.Groups["movie"].Success)
                {
                    _type = ScheduleTaskType.Movie;
                    //movie “Имя файла без расширения” [Duration]
                    //где Duration - чч:мм:сс:кк – длительность анонса
                    List<string> argsList = command.Split(' ').ToList();
                    // The second word is read as the duration and the rest becomes the file name;
                    // for example, "movie 00:01:30 clip" gives 1 min 30 s and "clip". A failed
                    // parse leaves the duration at zero.
                    TimeSpan.TryParse(argsList[1], out _duration);
                    argsList.RemoveRange(0, 2);                    
                    _commandArgs = String.Join(" ", argsList);

                    return ;
                }
                else
                if (match.Groups["repeatScript"].Success)
                {
                    _type = ScheduleTaskType.RepeateScript;

                    //repeat script [Время окончания]
                    //где Время окончанияd - чч:мм:сс:кк – время, к которому надо закончить
                    List<string> argsList = command.Split(' ').ToList();
                    // Drops the two keyword words and keeps the rest, here the end time as written
                    // in the command.
                    argsList.RemoveRange(0, 2);
                    _commandArgs = String.Join(" ", argsList);

                    return ;

                }
                else
                if (match.Groups["repeatBlock"].Success)
                {
                    _type = ScheduleTaskType.RepeateBlock;

                    //repeat block
                    //Повторить блок

                    List<string> argsList = command.Split(' ').ToList();
                    argsList.RemoveRange(0, 2);
                    _commandArgs = String.Join(" ", argsList);
                    return;
                }
                else
               if (match.Groups["pause"].Success)
                {
                    _type = ScheduleTaskType.Pause;

                    //pause [Пауза]
                    //где Пауза - ЧЧ:ММ:СС:КК – длительность паузы перед выходом следующей картины в эфир

                    _commandArgs = "";

                    return ;
                }
                else
               if (match.Groups["pauseAllFinish"].Success)
                {
                    _type = ScheduleTaskType.PauseAllFinish;

                    //pauseAllFinish 
                    //ждать окончания всех движущихся картин в ролике
                    _commandArgs = "";

                    return;
                }
                else
                {
                    _type = ScheduleTaskType.Unknown;
                    _commandArgs = "";
                }



            }
            catch(Exception e)
            {
                // Any parsing exception is only traced; fields already set before it are kept.
                Trace.WriteLine(e.Message, "Privador.ScheduleTask");
            }


        }

        public int Schedule { get => _schedule;  }
        public int Position { get => _position ;  }
        public ScheduleTaskState State { get => _state;  }
        public DateTime StartDateTime { get => _dateTime;  }

        public ScheduleTaskType Type { get => _type;  }
        public string CommandArgs { get => _commandArgs;  }
        /// <summary>
        /// Shown as hours, minutes and seconds, so days and fractions are not displayed; 1 min 30 s
        /// is shown as "00:01:30".
        /// </summary>
        public string Duration { get => _duration.ToString(@"hh\:mm\:ss")  ; }

        public override string ToString()
        {
            return String.Format("{0} {1} {2} {3}", _schedule, _position,_type, _commandArgs);
        }
        /// <summary>
        /// True for any state other than None, which includes every item that parsed, whatever its
        /// state.
        /// </summary>
        public bool IsSet
        {
            get => (int)_state > 0;
        }

        /// <summary>
        /// Gives the file name of a movie without directory or extension, for example
        /// "clips/intro.mov" gives "intro", and an empty string for any other type.
        /// </summary>
        public string GetMovieFileName()
        {
            if (Type != ScheduleTaskType.Movie) return "";
            return System.IO.Path.GetFileNameWithoutExtension(_commandArgs);
        }

        public bool IsWait()
        {
            return Type == ScheduleTaskType.WaitFollow
                || Type == ScheduleTaskType.WaitOperator
                || Type == ScheduleTaskType.WaitTime
                ;
        }
        /// <summary>
        /// Two tasks are equal when they have the same runtime type and the same ToString text,
        /// that is the same schedule, position, type and arguments.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (obj.GetType() != this.GetType()) return false;

            return ToString() == obj.ToString();
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();

        }
    }
}
