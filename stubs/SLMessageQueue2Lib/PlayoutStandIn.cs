// Plain stand-in for the playout instances FDOnAir1..FDOnAir10 (a host program, not rebuilt).
// Instance N exists while the file FDOnAir<N>.txt exists in the folder named by the environment
// variable ONAIR_SCHEDULES. The file is read anew on each request, so it can be edited while the
// program runs. Its format, one entry a line (blank lines and lines starting with # are skipped):
//   active S      the active schedule, 0 or 1
//   pause P       1 when the schedule is paused, else 0
//   every other line is an item of the active schedule, in order, the block head at position 0:
//   state yyyy-MM-dd HH:mm:ss.ff logo title command
//   e.g. "3 2026-12-13 10:00:00.00 0 0 wait time 10:00:00:00 Morning"
//        "3 2026-12-13 10:00:30.00 0 0 movie 00:00:30 clip1.mp4"
// It answers on the asking queue, ReplyTo set to the request's id, every answer from the file and
// the clock.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SLMessageQueue2Lib
{
    static class PlayoutStandIn
    {
        static int _messId;

        internal static bool Handles(string queueName)
        {
            return Regex.IsMatch(queueName, @"^FDOnAir([1-9]|10)$");
        }

        internal static void Request(SLMSQueue from, string instance, int messId, string body)
        {
            string folder = Environment.GetEnvironmentVariable("ONAIR_SCHEDULES") ?? "";
            string file = Path.Combine(folder, instance + ".txt");
            if (folder == "" || !File.Exists(file)) return;

            int active = 0;
            string pause = "0";
            var items = new List<string>();
            foreach (var line in File.ReadAllLines(file).Select(l => l.Trim()))
            {
                if (line == "" || line.StartsWith("#")) continue;
                if (line.StartsWith("active ")) active = int.Parse(line.Substring(7));
                else if (line.StartsWith("pause ")) pause = line.Substring(6);
                else items.Add(line);
            }

            string[] words = body.Split(' ');
            int schedule = words.Length > 1 ? int.Parse(words[1]) : active;
            var scheduleItems = schedule == active ? items : new List<string>();
            string answer = null;
            switch (words[0])
            {
                case "Shedule.ActiveShedule":
                    answer = "Shedule.ActiveShedule " + active;
                    break;
                case "Shedule.Pause":
                    answer = "Shedule.Pause " + pause;
                    break;
                case "Shedule.Length":
                    answer = string.Format("Shedule.Length {0} {1}", schedule, scheduleItems.Count);
                    break;
                case "Shedule.RunPosition":
                    int position = 1;
                    while (position < scheduleItems.Count && StartOf(scheduleItems[position]) <= DateTime.Now) position++;
                    answer = string.Format("Shedule.RunPosition {0} {1}", schedule, position);
                    break;
                case "Shedule.ItemEx":
                    int item = int.Parse(words[2]);
                    answer = string.Format("Shedule.ItemEx {0} {1}", schedule, item);
                    if (item < scheduleItems.Count) answer += " " + scheduleItems[item];
                    break;
            }
            if (answer != null)
                from.Deliver(++_messId, messId, Environment.MachineName, instance, "OnAir.Answer", answer);
        }

        static DateTime StartOf(string item)
        {
            string[] words = item.Split(' ');
            return DateTime.ParseExact(words[1] + " " + words[2], "yyyy-MM-dd HH:mm:ss.ff", CultureInfo.InvariantCulture);
        }
    }
}
