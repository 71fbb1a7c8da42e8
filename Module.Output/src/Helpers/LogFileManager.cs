/*
 * Keeps one append-only log file to which each run adds a session: a header with the start time,
 * one line per trace entry, and a summary with counts and duration. Callers are expected to run
 * ReduceSessions first, which resolves the file path and drops old sessions, then StartSession,
 * WriteEntry per message and EndSession. The path, the start time and the counters are static and
 * shared by all these calls.
 */
namespace Module.Output.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    using Models;

    using Pilot.Shell.Infrastructure;

    public static class LogFileManager
    {
        /// <summary>
        /// One of two fixed base names is picked once, at type load; UpdateFilePath adds the .log
        /// extension.
        /// </summary>
        public static readonly string FileName = PilotEnvironment.IsPilot() ? PILOT_FILENAME : SCL_EXPRESS_FILENAME;

        private static readonly string _fileLogo = PilotEnvironment.IsPilot() ? Logo.LOGO_PILOT : Logo.LOGO_SCLE;
        
        public const string EXTENSION = ".log";
        public static readonly string DefaultDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        /// <summary>
        /// Sessions are split on this line of ═. The header and summary use the dash line inside a
        /// session, so only session starts match in ParseFile.
        /// </summary>
        private static readonly string _sessionDelimiter = new string('═', DELIMITER_LENGTH);
        private static readonly string _sessionEntriesDelimiter = new string('-', DELIMITER_LENGTH);
        private const string PILOT_FILENAME = "sybenor_pilot_outputs";
        private const string SCL_EXPRESS_FILENAME = "sybenor_sclexpress_outputs";

        private const string DATETIME_FORMAT = "yyyy.MM.dd HH:mm:ss";
        private const string TIMESTAMP_FORMAT = "hh\\:mm\\:ss";
        private const int DELIMITER_LENGTH = 95;
        public const int MAX_SESSIONS_PER_FILE = 100;

        private static string _filePath;
        private static DateTime _startTime; // начало сессии
        private static int _entriesCount; // количество записей в сессии
        private static int _errorCount;
        private static int _warningCount;
        private static int _infoCount;
        private static int _verboseCount;

        /// <summary>
        /// Trims the file so that, once the new session starts, it holds at most maxSessions
        /// sessions. Example: with maxSessions 100 and 105 sessions on disk, the 6 oldest are
        /// dropped, leaving 99, and StartSession then adds the hundredth.
        /// </summary>
        public static void ReduceSessions(int maxSessions)
        {
            UpdateFilePath();
            var sessions = ParseFile();

            if (sessions.Count < maxSessions)
            {
                return;
            }

            while (sessions.Count >= maxSessions)
            {
                var oldestSession = sessions.FirstOrDefault();
                if(oldestSession != null) sessions.Remove(oldestSession);
            }

            // Text before the first ═ line, the logo, isn't in any match, so it is written back
            // here. Each match keeps its own line breaks, so the sessions are joined with no
            // separator.
            var res = new StringBuilder(_fileLogo);
            res.AppendLine();
            
            var content = string.Join("", sessions);
            res.Append(content);

            File.WriteAllText(_filePath, res.ToString());
        }
        
        // начало новой сессии
        public static void StartSession()
        {
            _startTime = DateTime.Now;
            // Counters reset only when the file is created here. Otherwise they keep whatever this
            // process has counted so far, starting at zero.
            if (!File.Exists(_filePath))
            {
                File.Create(_filePath).Dispose();
                WriteToFile(_fileLogo);
                ResetCounters();
            }
            WriteToFile(SessionHeader());
        }
        
            // новое сообщение
        public static void WriteEntry(TraceEntry entry)
        {
            // If the file disappears during a session, it is rebuilt with the logo and a header
            // carrying the session's start time. The counters then restart from zero before this
            // entry is counted.
            if (!File.Exists(_filePath))
            {
                UpdateFilePath();
                File.Create(_filePath).Dispose();
                WriteToFile(_fileLogo);
                WriteToFile(SessionHeader());
                ResetCounters();
            }
            WriteToFile(SessionEntry(entry));
            _entriesCount++;
            switch (entry.TraceLevel)
            {
                case TraceLevel.Error:
                    _errorCount++;
                    break;
                case TraceLevel.Warning:
                    _warningCount++;
                    break;
                case TraceLevel.Info:
                    _infoCount++;
                    break;
                case TraceLevel.Verbose:
                    _verboseCount++;
                    break;
                default:
                    break;
            }
        }
        
        public static void EndSession()
        {
            // Same recovery as WriteEntry, so a summary always has a header above it; after the
            // reset it reports zero entries.
            if (!File.Exists(_filePath))
            {
                UpdateFilePath();
                File.Create(_filePath).Dispose();
                WriteToFile(_fileLogo);
                WriteToFile(SessionHeader());
                ResetCounters();
            }
            WriteToFile(SessionSummary());
        }

        private static void WriteToFile(string content)
        {
            // Opens in append mode and closes on every call, so each line reaches disk at once and
            // the file isn't held open between writes.
            using (StreamWriter writer = new StreamWriter(_filePath, true))
            {
                writer.WriteLine(content);
            }
        }

        private static string SessionHeader()
        {
            var sb = new StringBuilder();
            sb.AppendLine(_sessionDelimiter);
            var startInfo = String.Format(Properties.Resources.SessionStart_, _startTime.ToString(DATETIME_FORMAT));
            sb.AppendLine(startInfo);
            sb.AppendLine(_sessionEntriesDelimiter);
            // The trailing CRLF from AppendLine is trimmed because WriteToFile adds its own line
            // break; without the trim a blank line would follow the header.
            return sb.ToString().TrimEnd('\n').TrimEnd('\r');
        }

        private static string SessionEntry(TraceEntry entry)
        {
            return entry.ToString();
        }

        private static string SessionSummary()
        {
            var sb = new StringBuilder(_sessionEntriesDelimiter + "\n"); // Одна строка разделитель останется, но это нормально
            var summaryInfo = String.Format(Properties.Resources.EntriesStatistic, 
                _entriesCount, _errorCount, _warningCount, _infoCount);
            sb.AppendLine(summaryInfo);
            var now = DateTime.Now;

            // hh is the hours component only, so days are dropped. Example: 1 h 5 min 3 s shows as
            // 01:05:03.
            var duration = (now - _startTime).ToString(TIMESTAMP_FORMAT);
            var durationInfo = String.Format(Properties.Resources.DurationInfo_ , duration);
            sb.AppendLine(durationInfo);
            var stopInfo = string.Format(Properties.Resources.SessionEnd_, now.ToString(DATETIME_FORMAT));
            sb.AppendLine(stopInfo);
            return sb.ToString();
        }

        private static void UpdateFilePath()
        {
            string directory = Properties.Settings.Default.FileDirectory;
            // The configured directory is used only when it is non-blank, exists and holds no
            // invalid path characters. Otherwise the local application data folder is used.
            if (string.IsNullOrWhiteSpace(directory) || !Directory.Exists(directory) || directory.Any(x => Path.GetInvalidPathChars().Contains(x)))
            {
                directory = DefaultDirectory;
            }

            _filePath = Path.Combine(directory, Path.ChangeExtension(FileName, LogFileManager.EXTENSION));
        }

        private static List<string> ParseFile()
        {
            List<string> results = new List<string>();
            if (!File.Exists(_filePath)) return results;

            string content = File.ReadAllText(_filePath);
            // Each match starts at a ═ line and lazily takes text up to the next ═ line or the end
            // of the text, giving one string per session.
            Regex r = new Regex(string.Format(@"{0}[\s\S]+?(?={0}|$)", Regex.Escape(_sessionDelimiter)));
            results = r.Matches(content).Cast<Match>().Select(x => x.Value).ToList();
            return results;
        }

        private static void ResetCounters()
        {
            _entriesCount = 0;
            _errorCount = 0;
            _warningCount = 0;
            _infoCount = 0;
            _verboseCount = 0;
        }
    }
}
