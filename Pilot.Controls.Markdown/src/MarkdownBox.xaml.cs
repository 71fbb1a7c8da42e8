/*
 * Sets up the control: it creates the markdown engine with styles from the control's resources and
 * a file watcher whose Changed events reload the watched file. It then binds link navigation and
 * the zoom commands, which step Scale by the slider's SmallChange within the slider's decimal
 * bounds.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pilot.Controls.Markdown
{
	public partial class MarkdownBox : UserControl
	{
		private readonly global::Markdown.Xaml.Markdown _engine;
		private readonly FileSystemWatcher _watcher;
		public MarkdownBox()
		{
			// InitializeComponent has to run first, because FindResource looks up the styles that
			// the XAML loads. A missing key makes FindResource throw.
			InitializeComponent();
			_engine = new global::Markdown.Xaml.Markdown
			{
				DocumentStyle = (Style)FindResource("DocumentStyle"),
				Heading1Style = (Style)FindResource("H1Style"),
				Heading2Style = (Style)FindResource("H2Style"),
				Heading3Style = (Style)FindResource("H3Style"),
				Heading4Style = (Style)FindResource("H4Style"),
				CodeStyle = (Style)FindResource("CodeStyle"),
				LinkStyle = (Style)FindResource("LinkStyle"),
				ImageStyle = (Style)FindResource("ImageStyle"),
				SeparatorStyle = (Style)FindResource("SeparatorStyle"),
				TableStyle = (Style)FindResource("TableStyle"),
				TableHeaderStyle = (Style)FindResource("TableHeaderStyle"),
				AssetPathRoot = Environment.CurrentDirectory
			};
			// The watcher starts with no path and raises nothing until Watch sets Path and enables
			// events.
			_watcher = new FileSystemWatcher();
			_watcher.Changed += WatcherOnChanged;

			CommandBindings.Add(new CommandBinding(NavigationCommands.GoToPage, GoToPageExecuted));
			CommandBindings.Add(new CommandBinding(ZoomCommands.ZoomIn,
				(sender, args) => { Scale += Slider.SmallChange; },
				(sender, args) => { args.CanExecute = Scale < Slider.MaximumDecimal; }));
			CommandBindings.Add(new CommandBinding(ZoomCommands.ZoomOut,
				(sender, args) => { Scale -= Slider.SmallChange; },
				(sender, args) => { args.CanExecute = Scale > Slider.MinimumDecimal; }));
			// Reset is enabled whenever the slider, truncated to a whole percent, is not 100. For
			// example, a ValueDecimal of 0.999 gives 99, so the command stays enabled.
			CommandBindings.Add(new CommandBinding(ZoomCommands.Zoom100,
				(sender, args) => { Scale = 1.0; },
				(sender, args) => { args.CanExecute = (int)(Slider.ValueDecimal * 100) != 100; }));
		}
	}
}
