// Stand-in for the COM library SLMessageQueue2Lib, the message-queue server of this computer,
// which can't be had here (and Mono has no COM). It holds only what OnAirComService.cs calls.
// The queues live in this process and really carry messages: a message sent to a named queue
// lands there, and one sent to FDOnAir1..FDOnAir10 goes to the playout stand-in (PlayoutStandIn).
// A queue's name is taken until the queue is released (Dispose, as the library releases what is
// not a COM object) or no longer referenced.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SLMessageQueue2Lib
{
    public enum SLMSErrorCode
    {
        mcSuccess = 0,
        mcUnknown = 1,
    }

    public enum SLMSMessageType
    {
        mtMessage = 0,
    }

    public interface ISLMSConnection
    {
        void CreateQueue(out SLMSErrorCode mscode, out int resultCode, string queueName, int hWnd, int notifyCmd, int reserved1, int reserved2, out object queue);
    }

    public interface ISLMSQueue
    {
        void SendMessage(out SLMSErrorCode mscode, out int resultCode, int messId, int replyTo, int flags, string machine, string queueName, string subject, string body);
        void GetCounts(out int count, out int lost);
        void GetMessage(out SLMSErrorCode mscode, out int resultCode, out SLMSMessageType messType, out int messId, out int replyTo, out int sentLo, out int sentHi, out string fromMachine, out string fromQueue, out string subject, out string body);
    }

    [Guid("F392FA1B-1348-4AAD-8A0E-F1B0FFE6A893")]
    public class SLMSConnection : ISLMSConnection
    {
        static readonly Dictionary<string, WeakReference<SLMSQueue>> Queues = new Dictionary<string, WeakReference<SLMSQueue>>();

        public void CreateQueue(out SLMSErrorCode mscode, out int resultCode, string queueName, int hWnd, int notifyCmd, int reserved1, int reserved2, out object queue)
        {
            if (Find(queueName) != null)
            {
                // Queues that nobody holds any more give their names back.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            lock (Queues)
            {
                if (Find(queueName) != null)
                {
                    mscode = SLMSErrorCode.mcUnknown;
                    resultCode = -1;
                    queue = null;
                    return;
                }
                var created = new SLMSQueue(queueName);
                Queues[queueName] = new WeakReference<SLMSQueue>(created);
                mscode = SLMSErrorCode.mcSuccess;
                resultCode = 0;
                queue = created;
            }
        }

        internal static void Release(SLMSQueue queue)
        {
            lock (Queues)
            {
                if (Find(queue.Name) == queue) Queues.Remove(queue.Name);
            }
        }

        internal static SLMSQueue Find(string queueName)
        {
            lock (Queues)
            {
                return Queues.TryGetValue(queueName, out var reference) && reference.TryGetTarget(out var queue) ? queue : null;
            }
        }
    }

    public class SLMSQueue : ISLMSQueue, IDisposable
    {
        class Message
        {
            public int MessId, ReplyTo, SentLo, SentHi;
            public string FromMachine, FromQueue, Subject, Body;
        }

        readonly Queue<Message> _messages = new Queue<Message>();

        internal SLMSQueue(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Releases the queue's name (where there is no COM, the library releases a queue so).
        /// </summary>
        public void Dispose()
        {
            SLMSConnection.Release(this);
        }

        public void SendMessage(out SLMSErrorCode mscode, out int resultCode, int messId, int replyTo, int flags, string machine, string queueName, string subject, string body)
        {
            resultCode = 0;
            mscode = SLMSErrorCode.mcSuccess;
            if (PlayoutStandIn.Handles(queueName))
            {
                PlayoutStandIn.Request(this, queueName, messId, body);
                return;
            }
            var destination = SLMSConnection.Find(queueName);
            if (destination == null)
            {
                mscode = SLMSErrorCode.mcUnknown;
                resultCode = -1;
                return;
            }
            destination.Deliver(messId, replyTo, Environment.MachineName, Name, subject, body);
        }

        internal void Deliver(int messId, int replyTo, string fromMachine, string fromQueue, string subject, string body)
        {
            long sent = DateTime.Now.ToFileTime();
            lock (_messages)
            {
                _messages.Enqueue(new Message
                {
                    MessId = messId,
                    ReplyTo = replyTo,
                    SentLo = (int)sent,
                    SentHi = (int)(sent >> 32),
                    FromMachine = fromMachine,
                    FromQueue = fromQueue,
                    Subject = subject,
                    Body = body,
                });
            }
        }

        public void GetCounts(out int count, out int lost)
        {
            lock (_messages)
            {
                count = _messages.Count;
            }
            lost = 0;
        }

        public void GetMessage(out SLMSErrorCode mscode, out int resultCode, out SLMSMessageType messType, out int messId, out int replyTo, out int sentLo, out int sentHi, out string fromMachine, out string fromQueue, out string subject, out string body)
        {
            Message message;
            lock (_messages)
            {
                message = _messages.Count > 0 ? _messages.Dequeue() : null;
            }
            mscode = message != null ? SLMSErrorCode.mcSuccess : SLMSErrorCode.mcUnknown;
            resultCode = message != null ? 0 : -1;
            messType = SLMSMessageType.mtMessage;
            messId = message?.MessId ?? 0;
            replyTo = message?.ReplyTo ?? 0;
            sentLo = message?.SentLo ?? 0;
            sentHi = message?.SentHi ?? 0;
            fromMachine = message?.FromMachine;
            fromQueue = message?.FromQueue;
            subject = message?.Subject;
            body = message?.Body;
        }
    }
}
