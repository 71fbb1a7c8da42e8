using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Module.Output.Models
{
    /// <summary>
    /// Trace entry like a row in text log.
    /// </summary>
    [Serializable]
    public class TraceEntry
    {
        /// <summary>
        /// Shared by all instances and decremented without locking, so each new entry gets the next
        /// lower group number: 0, -1, -2 and so on.
        /// </summary>
        private static long _group;
        //--------------------------------------------------------------------
        #region Variables

        private const string TIME_STAMP_FORMAT = "yyyy.MM.dd HH:mm:ss.fff";
        private const int MAX_TYPE_LENGTH = 8;
        private const string COLUMN_TEXT = " | ";
        /// <summary>
        /// Matches each line of the message, so a message of "a\nb" yields two matches, "a" and
        /// "b".
        /// </summary>
        private static Regex regex = new Regex("(?<=(^|\\n)).*", RegexOptions.Multiline | RegexOptions.Compiled);

        #endregion

        //--------------------------------------------------------------------
        #region Construction & Destruction

        /// <summary>
        /// Construct opened instance of <see cref="TraceEntry"/>
        /// with verbose trace level and empty message.
        /// </summary>
        public TraceEntry() : this(TraceLevel.Verbose, string.Empty, DateTime.Now)
        {
        }

        /// <summary>
        /// Construct opened instance of <see cref="TraceEntry"/>
        /// with specified trace level and message.
        /// </summary>
        /// <param name="level">Trace level.</param>
        /// <param name="message">Trace message.</param>
        public TraceEntry(TraceLevel level, string message) : this(level, message, DateTime.Now)
        {
        }

        /// <summary>
        /// Construct instance of <see cref="TraceEntry"/>
        /// with specified trace level and message.
        /// </summary>
        /// <param name="level">Trace level.</param>
        /// <param name="message">Trace message.</param>
        /// <param name="timestamp">Trace message timestamp.</param>
        public TraceEntry(TraceLevel level, string message, DateTime timestamp)
        {
            Message = message;
            TraceLevel = level;
            Timestamp = timestamp;
            // Gives this entry the current value and lowers the counter for the next entry, in one
            // step, as entries come from several logging threads.
            Group = System.Threading.Interlocked.Decrement(ref _group) + 1;
        }

        #endregion

        //--------------------------------------------------------------------
        #region Public properies

        /// <summary>
        /// Gets or sets source trace name.
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Gets or sets trace message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets trace level.
        /// </summary>
        public TraceLevel TraceLevel { get; set; }

        /// <summary>
        /// Gets or sets timestamp.
        /// </summary>
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Gets or sets group number.
        /// </summary>
        /// <value>The group.</value>
        public long Group { get; set; }

        #endregion

        //--------------------------------------------------------------------
        #region Get information for viewer

        public string GetNamedProperty(string propertyName)
        {
            switch (propertyName)
            {
                case "Source":
                    return this.Source;

                case "Message":
                    return this.Message;

                default:
                    // Any name other than Source or Message returns the whole formatted row.
                    return this.ToString();
            }
        }

        #endregion

        //--------------------------------------------------------------------
        #region Formatters

        /// <summary>
        /// Returns a <see cref="System.String"/>  that represents this 
        /// instance to display entry in table-column format.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" />
        ///  that represents this instance.
        /// </returns>
        public override string ToString() 
        {
            StringBuilder sb = new StringBuilder();

            string datestamp = Timestamp.ToString(TIME_STAMP_FORMAT, CultureInfo.CurrentUICulture);
            // Level names are padded to 8 characters so the columns line up; "Info" becomes "Info"
            // followed by four spaces.
            string leading = TraceLevel.ToString("G").PadRight(MAX_TYPE_LENGTH, ' ');
            string message = Message;

            // Split message by lines
            MatchCollection matches = regex.Matches(message);

            // First line must be with timestamps and trace level
            // so append it manually in first place.
            if (matches.Count > 0)
            {
                // The first line carries the timestamp and level columns; an empty message still
                // matches once and yields a row with an empty text column.
                sb.Append(datestamp + COLUMN_TEXT + leading + COLUMN_TEXT + matches[0].Value);

                // Add rest multiline info to table columns format
                if (matches.Count > 1)
                {
                    // Just make some visible indent
                    string offset0 = new string(' ', datestamp.Length);
                    // The padding matches the width of the leading columns, so continuation lines
                    // sit under the message text.
                    string offset1 = new string(' ', leading.Length);

                    // Append line to builder
                    for (int i = 1, count = matches.Count; i < count; i++)
                    {
                        // Environment.NewLine joins the lines, so a "\r\n" input keeps its "\r" at
                        // the end of each matched line.
                        sb.Append(Environment.NewLine);
                        sb.Append(offset0 + COLUMN_TEXT + offset1 + COLUMN_TEXT + matches[i].Value);
                    }
                }
            }

            return sb.ToString();
        }
        #endregion 
    }
}
