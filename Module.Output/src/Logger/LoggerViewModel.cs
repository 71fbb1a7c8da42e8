/*
 * Drives the output window. Log messages from imported listeners become TraceEntry items in a
 * bounded collection, are shown through a filtered view, and are appended to the session log file.
 * Initialize trims the log file, starts a file session, loads display settings and subscribes to
 * listeners named OutputLogListener. Close saves the settings, unsubscribes the same listeners and
 * writes the session summary, so the two calls must pair. Display options such as auto-scroll,
 * level filter, wrapping and the timestamp clock format are bindable properties stored in
 * application settings.
 */
namespace Module.Output.Logger
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Input;

    using Catel.Logging;
    using Catel.MVVM;

    using System.ComponentModel.Composition;

    using Helpers;

    using Models;

    using Pilot.Shell.Infrastructure;

    using Properties;

    using Settings = Properties.Settings;

    /// <summary>
    /// The shared creation policy gives one instance for both exports, so the LoggerViewModel and
    /// IOutputWindow imports reach the same message list.
    /// </summary>
    [View(typeof(LoggerView))]
    [Export(typeof(LoggerViewModel))]
    [Export(typeof(IOutputWindow))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LoggerViewModel : ViewModelBase, IOutputWindow, IMessageWindow
    {
        private Collection<TraceLevel> _availableTraceLevels;
        private bool _isAutoScroll;
        private bool _isAutoShow;
        private TraceLevel _selectedTraceLevel;
        private TextWrapping _selectedTextWrap;
        private string _selectedSource;
        private ObservableCollection<string> _availableSources;
        private TraceEntryCollection _traceEntryCollection;
        private List<TraceEntry> _selectedTraceEntries;
        private TraceEntry _selectedTraceEntry;
        /// <summary>
        /// Set when a warning or error arrives while auto-show is on; this class never sets it back
        /// to false.
        /// </summary>
        private bool _isNewWarningsOrErrorsTrigger;

        /// <summary>
        /// Filled by MEF import. Initialize and Close act only on those named OutputLogListener.
        /// </summary>
        [ImportMany]
        private IEnumerable<ILogListener> _listeners;

        private const string HOUR_12_FORMAT = "hh";
        private const string HOUR_24_FORMAT = "HH";
        private const string AM_PM_POINTER_FORMAT = " tt";
        private const string MINUTES_FORMAT = ":mm";
        private const string SECONDS_FORMAT = ":ss";
        private const string MILLISECONDS_FORMAT = ".fff";

        private StringBuilder _dateTimeFormat;
        private bool _showSeconds;
        private bool _showMilliseconds;
        private bool _is12HourFormat;
        private bool _is24HourFormat;

        /// <summary>
        /// Initialize later replaces these values with stored settings when those parse, so these
        /// act as fallbacks.
        /// </summary>
        [ImportingConstructor]
        public LoggerViewModel()
        {
            //по умолчанию
            IsAutoScroll = true;
            IsAutoShow = true;
            SelectedTraceLevel = TraceLevel.Info;
            SelectedTextWrap = TextWrapping.Wrap;

            CopyToClipboard = new Command<string>(CopyToClipboardExecute, CopyToClipboardCanExecute);
            ClearOutput = new Command(ClearOutputExecute, ClearOutputCanExecute);

            // Routes the standard Copy command, such as Ctrl+C, to the same copy logic as the
            // CopyToClipboard command.
            CommandBindings = new CommandBindingCollection
            {
                new ViewModelCommandBinding<string>
                    (ApplicationCommands.Copy, CopyToClipboardExecute, CopyToClipboardCanExecute)
            };

            // ALL is the source value that TraceEntryViewSource treats as no source filter.
            _availableSources = new ObservableCollection<string> {"ALL"};
            _selectedSource = "ALL";

            InitTimeFormatSettings();
        }
        public CommandBindingCollection CommandBindings { get; private set; }

        #region Overrides of ViewModelBase

        public override string Title => Resources.Logger_Title;

        #endregion
        
        public bool IsAutoScroll
        {
            get => _isAutoScroll;
            set
            {
                _isAutoScroll = value;
                RaisePropertyChanged("IsAutoScroll");
            }
        }

        public bool IsAutoShow
        {
            get => _isAutoShow;
            set
            {
                _isAutoShow = value;
                RaisePropertyChanged("IsAutoShow");
            }
        }

        public bool IsNewWarningsOrErrorsTrigger
        {
            get => _isNewWarningsOrErrorsTrigger;
            set
            {
                _isNewWarningsOrErrorsTrigger = value;
                RaisePropertyChanged("IsNewWarningsOrErrorsTrigger");
            }
        }

        /// <summary>
        /// Verbose isn't offered. Under TraceEntryViewSource's rule, Off means no level filter, and
        /// each other choice shows that level and the more severe ones.
        /// </summary>
        public Collection<TraceLevel> AvailableTraceLevels
        {
            get
            {
                if (_availableTraceLevels == null)
                {
                    _availableTraceLevels = new Collection<TraceLevel>
                    {
                        TraceLevel.Off,
                        TraceLevel.Error,
                        TraceLevel.Warning,
                        TraceLevel.Info
                    };
                }
                return _availableTraceLevels;
            }
        }

        public TraceLevel SelectedTraceLevel
        {
            get => _selectedTraceLevel;
            set
            {
                if (_selectedTraceLevel != value)
                {
                    _selectedTraceLevel = value;
                    RaisePropertyChanged("SelectedTraceLevel");
                }
            }
        }
        
        public TextWrapping SelectedTextWrap
        {
            get => _selectedTextWrap;
            set
            {
                if (_selectedTextWrap != value)
                {
                    _selectedTextWrap = value;
                    RaisePropertyChanged("SelectedTextWrap");
                }
            }
        }

        public List<TraceEntry> SelectedTraceEntries => _selectedTraceEntries ?? (_selectedTraceEntries = new List<TraceEntry>());

        public TraceEntry SelectedTraceEntry
        {
            get => _selectedTraceEntry;
            set => _selectedTraceEntry = value;
        }

        /// <summary>
        /// Created on first use with a limit of 1000 entries; TraceEntryCollection trims the oldest
        /// entries in blocks.
        /// </summary>
        public TraceEntryCollection TraceEntryCollection => _traceEntryCollection ?? (_traceEntryCollection = new TraceEntryCollection(1000));

        public ObservableCollection<string> AvailableSources => _availableSources;

        public string SelectedSource
        {
            get => _selectedSource;
            set
            {
                _selectedSource = value;
                RaisePropertyChanged("SelectedSource");
            }
        }

        #region Copy to clipboard command

        public ICommand CopyToClipboard { get; private set; }

        private bool CopyToClipboardCanExecute(string propName)
        {
            return SelectedTraceEntries != null && SelectedTraceEntries.Count > 0;
        }

        /// <summary>
        /// propName is the command parameter naming which TraceEntry property to copy. Each
        /// selected entry gives one line, and an empty result leaves the clipboard unchanged.
        /// </summary>
        private void CopyToClipboardExecute(string propName)
        {
            var content = TraceEntriesToString(SelectedTraceEntries, propName);
            if (!string.IsNullOrEmpty(content))
            {
                Clipboard.SetText(content, TextDataFormat.UnicodeText);
            }
        }
        #endregion

        #region Clear output command
        
        public Command ClearOutput { get; private set; }

        private void ClearOutputExecute()
        {
            // Clears only what already exists, so clearing before any message doesn't create the
            // collection or the selection list.
            if (_traceEntryCollection != null)
            {
                _traceEntryCollection.Clear();
            }

            _selectedTraceEntries?.Clear();
        }

        private bool ClearOutputCanExecute()
        {
            return true;
        }
        #endregion
        

        /// <summary>
        /// Warning, Info and Error map one to one. Any other LogEvent becomes Verbose, which
        /// TraceEntryViewSource passes only when its level is Off or Verbose.
        /// </summary>
        private static TraceLevel ConvertLogEventToTraceLevel(LogEvent logEvent)
        {
            switch (logEvent)
            {
                case LogEvent.Warning:
                    return TraceLevel.Warning;
                case LogEvent.Info:
                    return TraceLevel.Info;
                case LogEvent.Error:
                    return TraceLevel.Error;
                default:
                    return TraceLevel.Verbose;
            }
        }

        private void OnLogMessage(object sender, LogMessageEventArgs e)
        {
            // The handler may run off the UI thread, and the bound collection has to change on the
            // dispatcher thread, so the work runs there, the file write included.
            Dispatcher.BeginInvokeIfRequired(() =>
            {
                var traceEntry = new TraceEntry(ConvertLogEventToTraceLevel(e.LogEvent), e.Message, e.Time);
                // Entries are stored and written to file whatever the selected level; filtering
                // happens only in the view.
                TraceEntryCollection.Add(traceEntry);

                // The check on the flag avoids raising a change notification when it is already
                // true.
                if (
                    IsAutoShow &&
                    (traceEntry.TraceLevel == TraceLevel.Warning ||
                    traceEntry.TraceLevel == TraceLevel.Error) &&
                    !IsNewWarningsOrErrorsTrigger
                    )
                {
                    IsNewWarningsOrErrorsTrigger = true;
                }
                LogFileManager.WriteEntry(traceEntry);
            });
        }

        private string TraceEntriesToString(IEnumerable<TraceEntry> entries, string propName)
        {
            var message = new StringBuilder();
            if (entries != null)
            {
                foreach (var entry in entries)
                {
                    message.AppendLine(entry.GetNamedProperty(propName));
                }
            }
            return message.ToString();
        }
        public void Clear()
        {
            ClearOutputExecute();
        }
        #region Overrides of ViewModelBase

        protected override void Initialize()
        {
            base.Initialize();

            // ReduceSessions must run before StartSession. It resolves the log path that
            // StartSession writes to, and leaves room for the session about to begin.
            LogFileManager.ReduceSessions(Settings.Default.SessionsPerFile);
            LogFileManager.StartSession();

            IsAutoScroll = Settings.Default.IsAutoScroll;
            IsAutoShow = Settings.Default.IsAutoShow;
            
            // A stored name that doesn't parse keeps the constructor default.
            if (Enum.TryParse(Settings.Default.TraceLevel, out TraceLevel selectedTraceLevel))
            {
                SelectedTraceLevel = selectedTraceLevel;
            }

            if (Enum.TryParse(Settings.Default.TextWrap, out TextWrapping selectedTextWrap))
            {
                SelectedTextWrap = selectedTextWrap;
            }
            
            // Only listeners with this exact name feed the window. Close unsubscribes the same
            // set, so the name test must stay identical in both places.
            foreach (var listener in _listeners.Where(l => l.Name == "OutputLogListener"))
            {
                listener.LogMessage += OnLogMessage;
            }
        }

        #endregion

        #region Overrides of ViewModelBase

        protected override void Close(bool? result)
        {
            base.Close(result);

            Settings.Default.IsAutoScroll = IsAutoScroll;
            Settings.Default.IsAutoShow = IsAutoShow;
            Settings.Default.TraceLevel = SelectedTraceLevel.ToString();
            Settings.Default.TextWrap = SelectedTextWrap.ToString();
            // The format goes to settings as a string, so the next InitTimeFormatSettings can find
            // its parts by substring.
            ApplyTimeFormatSettings();

            Settings.Default.Save();
            
            foreach (var listener in _listeners.Where(l => l.Name == "OutputLogListener"))
            {
                listener.LogMessage -= OnLogMessage;
            }
            // Appends the counts and duration for the session started in Initialize.
            LogFileManager.EndSession();
        }

        #endregion

        #region DateTimeSettings
        public StringBuilder DateTimeFormat
        {
            get => _dateTimeFormat;
            set
            {
                _dateTimeFormat = value;
                RaisePropertyChanged("DateTimeFormat");
            }
        }
        
        
        /// <summary>
        /// Milliseconds depend on seconds, so turning seconds off also turns milliseconds off.
        /// </summary>
        public bool ShowSeconds
        {
            get => _showSeconds;
            set
            {
                _showSeconds = value;
                if (!_showSeconds && ShowMilliseconds)
                {
                    ShowMilliseconds = false;
                }
                Update();
                RaisePropertyChanged("ShowSeconds");
            }
        }
        /// <summary>
        /// Turning milliseconds on forces seconds on. Each field is set before the cross call, so
        /// the other setter sees the new value and the two setters don't bounce back and forth.
        /// </summary>
        public bool ShowMilliseconds
        {
            get => _showMilliseconds;
            set
            {
                _showMilliseconds = value;
                if (!ShowSeconds && _showMilliseconds)
                {
                    ShowSeconds = true;
                }
                Update();
                RaisePropertyChanged("ShowMilliseconds");
            }
        }

        /// <summary>
        /// Works like a radio button: only true is acted on, and it clears the other flag.
        /// Assigning false does nothing, so switching happens by setting the other property to
        /// true.
        /// </summary>
        public bool Is12HourFormat
        {
            get => _is12HourFormat;
            set
            {
                if (value)
                {
                    _is12HourFormat = true;
                    _is24HourFormat = false;
                    Update();
                    RaisePropertyChanged("Is12HourFormat");
                    RaisePropertyChanged("Is24HourFormat");
                }
            }
        }
        public bool Is24HourFormat
        {
            get => _is24HourFormat;
            set
            {
                if (value)
                {
                    _is24HourFormat = true;
                    _is12HourFormat = false;
                    Update();
                    RaisePropertyChanged("Is24HourFormat");
                    RaisePropertyChanged("Is12HourFormat");
                }
            }
        }

        /// <summary>
        /// DateTimeFormat must exist before the flags are set, because each flag setter calls
        /// Update, which clears it.
        /// </summary>
        private void InitTimeFormatSettings()
        {
            DateTimeFormat = new StringBuilder(Settings.Default.DateTimeFormat);

            // The flags are read back from the stored format by substring. Example: hh:mm:ss tt
            // gives seconds on, milliseconds off and 12-hour.
            ShowSeconds = Settings.Default.DateTimeFormat.Contains(SECONDS_FORMAT);
            ShowMilliseconds = Settings.Default.DateTimeFormat.Contains(MILLISECONDS_FORMAT);
            Is12HourFormat = Settings.Default.DateTimeFormat.Contains(AM_PM_POINTER_FORMAT);
            // Each hour setter ignores false, so exactly one of the two ends up true. A stored "
            // tt" sets 12-hour and the false here is ignored; otherwise 12-hour stays false and
            // this line sets 24-hour.
            Is24HourFormat = !Is12HourFormat;
            // Earlier Update calls ran before the hour flag was known, so the format is rebuilt
            // once more with all flags in place.
            Update();
        }

        private void ApplyTimeFormatSettings()
        {
            Settings.Default.DateTimeFormat = DateTimeFormat.ToString();
        }

        private void Update()
        {
            // Order is hour, minutes, optional seconds and milliseconds, then the AM/PM marker.
            // Example: 24-hour with seconds and milliseconds gives HH:mm:ss.fff, and 12-hour with
            // seconds only gives hh:mm:ss tt.
            DateTimeFormat.Clear();
            if (_is12HourFormat)
            {
                DateTimeFormat.Append(HOUR_12_FORMAT);
            }
            else if (_is24HourFormat)
            {
                DateTimeFormat.Append(HOUR_24_FORMAT);
            }
            DateTimeFormat.Append(MINUTES_FORMAT);
            if (_showSeconds)
            {
                DateTimeFormat.Append(SECONDS_FORMAT);
            }
            if (_showMilliseconds)
            {
                DateTimeFormat.Append(MILLISECONDS_FORMAT);
            }
            if (_is12HourFormat)
            {
                DateTimeFormat.Append(AM_PM_POINTER_FORMAT);
            }
            // The builder is changed in place without going through the setter, so the change has
            // to be announced here.
            RaisePropertyChanged("DateTimeFormat");
        }
        #endregion

    }
}
