/*
 * Registers the output module through Prism's MEF module export. On initialization it opens the
 * logger tool panel docked on the right, then adds ribbon items taken from a XAML resource
 * dictionary. ShowOutputCommand reopens the panel later through the same Show method.
 */
using System;
using System.Collections;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Pilot.Shell.Infrastructure.Modules;
using Pilot.Shell.Infrastructure.Services;
using Module.Output.Logger;
using Catel.MVVM;
using Pilot.Shell.Infrastructure;

namespace Module.Output
{
    [ModuleExport(typeof(OutputModule))]
    [Export]
    public class OutputModule : ModuleBase
    {
        public const string Name = "Pilot Output";
        
        [Import]
        private IWorkspaceManager _workspaceManager;

        [Import]
        private IRibbonService _ribbonService;
        
        private ICommand _showOutputCommand;

        [ImportingConstructor]
        public OutputModule()
            : base(Name)
        {
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            // The panel is shown before the ribbon is built.
            Show();

            InitializeRibbon(_ribbonService);
        }

        /// <summary>
        /// Инициализация ленты представления
        /// </summary>
        protected void InitializeRibbon(IRibbonService ribbonService)
        {
            // Any exception raised while loading the dictionary or adding an item is swallowed.
            // Items added before the failure stay in place, and the remaining items are skipped
            // without notice.
            try
            {
                var relativeResourceUri = new Uri("/Module.Output;component/OutputRibbon.xaml", UriKind.RelativeOrAbsolute);
                ResourceDictionary rd = new ResourceDictionary();
                rd.Source = relativeResourceUri;

                foreach (DictionaryEntry ribbonItem in rd)
                {
                    // Each dictionary value is cast to FrameworkElement, so a value of any other
                    // type throws InvalidCastException inside the try.
                    ribbonService.AddRibbonItem((FrameworkElement)ribbonItem.Value, this);
                }
            }
            catch (Exception)
            {
            }
        }

        public ICommand ShowOutputCommand
        {
            get
            {
                // The command is created on first access and the same instance is returned
                // afterwards.
                return _showOutputCommand ?? (_showOutputCommand = new Catel.MVVM.Command(() => Show()));
            }
        }

        private void Show()
        {
            // The workspace manager is resolved here through GetService, not taken from the
            // imported field.
            GetService<IWorkspaceManager>().ShowTool<LoggerViewModel>(Pilot.Shell.Infrastructure.Mvvm.ToolSide.Right, "LoggerViewModel");
        }
    }
}
