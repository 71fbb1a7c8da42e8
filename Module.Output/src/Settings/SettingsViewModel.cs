/*
 * Edits the log file directory and the number of sessions per file. Initialize copies both from
 * the user settings, and Save writes them back and records in NeedRestart whether the directory
 * changed. BrowseCommand picks a directory through a save-file dialog, and
 * ResetFileDirectoryCommand restores LogFileManager's default directory.
 */
using System;
using System.ComponentModel.Composition;
using Catel.MVVM;
using Catel.Services;
using Module.Output.Helpers;
using Module.Output.Properties;
using Pilot.Shell.Infrastructure.Mvvm;
using Pilot.Shell.Infrastructure.Settings;
using ICommand = System.Windows.Input.ICommand;

namespace Module.Output.Settings
{
    [View(typeof(SettingsView))]
    [Export(typeof(ISettingsViewModel))]
    [ExportMetadata("Title", "Output")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SettingsViewModel : ViewModelBase, ISettingsViewModel
    {

        private ICommand _browseCommand;
        private ICommand _resetFileDirectoryCommand;
        private string _fileDirectory;
        private int _sessionsPerFile;

        public ICommand BrowseCommand
        {
            get { return _browseCommand ?? (_browseCommand = new Command(BrowseCommandExecute)); }
        }

        /// <summary>
        /// A save-file dialog stands in for a folder picker. Only the directory part of the chosen
        /// path is kept, and nothing changes when DetermineFile returns false.
        /// </summary>
        private void BrowseCommandExecute()
        {
            var saveFileService = GetService<ISaveFileService>();

            saveFileService.Title = Resources.SelectFolder;
            saveFileService.AddExtension = true;
            // The filter is built by inserting LogFileManager.EXTENSION into a format string taken
            // from the resources.
            saveFileService.Filter = string.Format(Resources.TextDocFileDesc, LogFileManager.EXTENSION);
            // FileName is copied from LogFileManager in Initialize, so the dialog opens on the
            // current log file name.
            saveFileService.FileName = FileName;

            if (saveFileService.DetermineFile())
                FileDirectory = System.IO.Path.GetDirectoryName(saveFileService.FileName);
        }

        public ICommand ResetFileDirectoryCommand
        {
            get { return _resetFileDirectoryCommand ?? (_resetFileDirectoryCommand = new Command(ResetFileDirectoryCommandExecute)); }
        }

        private void ResetFileDirectoryCommandExecute()
        {
            FileDirectory = LogFileManager.DefaultDirectory;
        }

        [ImportingConstructor]
        public SettingsViewModel()
        {
        }

        public override string Title
        {
            get { return Resources.OutputTitle; }
        }

        /// <summary>
        /// Set to false in Initialize and recomputed in Save; nothing else assigns it.
        /// </summary>
        public bool NeedRestart { get; private set; }

        public string FileName { get; set; }

        public string FileDirectory
        {
            get { return _fileDirectory; }
            // The change notification is raised on every set, even when the value is unchanged.
            set
            {
                _fileDirectory = value;
                RaisePropertyChanged("FileDirectory");
            }
        }

        public int SessionsPerFile
        {
            get { return _sessionsPerFile; }
            set
            {
                _sessionsPerFile = value;
                RaisePropertyChanged("SessionsPerFile");
            }
        }

        protected override void Initialize()
        {
            base.Initialize();

            // Reset on each initialization, so the result of an earlier Save does not carry over.
            NeedRestart = false;

            FileName = LogFileManager.FileName;
            FileDirectory = Properties.Settings.Default.FileDirectory;

            // An empty or whitespace stored directory is replaced with
            // LogFileManager.DefaultDirectory. That default is only shown in the editor and is not
            // written to the settings until Save.
            if (String.IsNullOrWhiteSpace(FileDirectory))
                ResetFileDirectoryCommandExecute();

            SessionsPerFile = Properties.Settings.Default.SessionsPerFile;

            Properties.Settings.Default.Save();
        }

        protected override bool Save(bool force)
        {
            // This must run before the next line overwrites the stored value, or it would always
            // be false. string.Equals compares ordinally and case-sensitively, so stored "C:\Logs"
            // against edited "c:\Logs" gives true.
            NeedRestart = !Properties.Settings.Default.FileDirectory.Equals(FileDirectory);

            Properties.Settings.Default.FileDirectory = FileDirectory;
            Properties.Settings.Default.SessionsPerFile = SessionsPerFile;

            // The settings are written before base.Save runs, so they are persisted whatever the
            // base class returns.
            Properties.Settings.Default.Save();

            return base.Save(force);
        }
    }
}
