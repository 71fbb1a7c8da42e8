/*
 * Turns whatever is assigned to Source into rendered markdown. SourceOnChanged first clears the
 * box and then picks a loader by the value's type: an absolute Uri is read as a file, a relative
 * Uri as an application resource, and a string or any other object as markdown text. Each loader
 * sets Text, points the engine's AssetPathRoot and CurrentDirectory at the folder that relative
 * links resolve against, and builds Document from Text. File loads also arm the watcher, so a
 * saved change reloads the file. File and resource failures fall back to Clean, and link
 * navigation reuses the synchronous file loader.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace Pilot.Controls.Markdown
{
	public partial class MarkdownBox
    {
		/// <summary>
		/// Dependency Property
		/// </summary>
		public static readonly DependencyProperty SourceProperty =
			DependencyProperty.Register("Source", typeof(object), typeof(MarkdownBox),
				new PropertyMetadata(null, SourceOnChanged));

		/// <summary>
		/// Dependency Property
		/// </summary>
		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(MarkdownBox),
				new PropertyMetadata(null));

		/// <summary>
		/// Dependency Property
		/// </summary>
		public static readonly DependencyProperty DocumentProperty =
			DependencyProperty.Register("Document", typeof(FlowDocument), typeof(MarkdownBox),
				new PropertyMetadata(null));

		/// <summary>
		/// Dependency Property
		/// </summary>
		public static readonly DependencyProperty CurrentDirectoryProperty =
			DependencyProperty.Register("CurrentDirectory", typeof(string), typeof(MarkdownBox),
				new PropertyMetadata(null));

		/// <summary>
		/// Dependency Property
		/// </summary>
		public static readonly DependencyProperty IsReadOnlyProperty =
			DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(MarkdownBox),
				new PropertyMetadata(false));

		/// <summary>
		/// Dependency Property
		/// </summary>
		public static readonly DependencyProperty ScaleProperty =
			DependencyProperty.Register("Scale", typeof(double), typeof(MarkdownBox),
				new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		/// <summary>
		/// Dependency Property
		/// </summary>
		public static readonly DependencyProperty ZoomBarVisibilityProperty =
			DependencyProperty.Register("ZoomBarVisibility", typeof(Visibility), typeof(MarkdownBox),
				new PropertyMetadata(Visibility.Visible));

		public object Source
		{
			get { return GetValue(SourceProperty); }
			set
			{
				SetValue(SourceProperty, value);
			}
		}

		/// <summary>
		/// This runs as a property-changed callback, so the setter cannot await it. Clean runs
		/// first so that a null value, or a load that fails, leaves the box empty instead of
		/// showing the previous document.
		/// </summary>
		private static async void SourceOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var m = (MarkdownBox)d;
			m.Clean();
			if (e.NewValue is Uri uri)
			{
				if (uri.IsAbsoluteUri)
				{
					await m.LoadFileFromAsync(uri);
				}
				else
				{
					await m.LoadResourceFromAsync(uri);
				}
			}
			else if (e.NewValue is string text)
			{
				await m.LoadTextFromAsync(text);
			}
			else if (e.NewValue != null)
			{
				// Values that are neither Uri nor string are rendered from their ToString result.
				await m.LoadTextFromAsync(e.NewValue.ToString());
			}
		}

		private async Task LoadFileFromAsync(Uri uri)
		{
			if (uri == null)
			{
				throw new ArgumentNullException(nameof(uri));
			}

			var path = uri.LocalPath;
			await LoadFileFromAsync(path);
		}

		private void LoadFileFrom(Uri uri)
		{
			if (uri == null)
			{
				throw new ArgumentNullException(nameof(uri));
			}

			var path = uri.LocalPath;
			LoadFileFrom(path);
		}

		private void WatcherOnChanged(object sender, FileSystemEventArgs e)
		{
			// FileSystemWatcher raises Changed off the UI thread, and dependency properties must
			// be set on the dispatcher thread, so the reload is marshalled through
			// Dispatcher.Invoke.
			Dispatcher.Invoke(async () =>
			{
				await LoadFileFromAsync(e.FullPath);
			});
		}

		private void GoToPageExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			Uri uri;
			// Absolute http or https links open outside the control through Process.Start, file
			// URIs load into this box, and other absolute schemes do nothing because of the
			// return.
			if (Uri.TryCreate((string)e.Parameter, UriKind.Absolute, out uri))
			{
				if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
				{
					Process.Start(uri.AbsoluteUri);
				}
				else if (uri.IsFile)
				{
					LoadFileFrom(uri);
				}
				return;
			}
			// A relative link resolves against the folder of the current document. With
			// AssetPathRoot C:\docs and the parameter guide\..\intro.md, this loads
			// C:\docs\intro.md.
			var path = Path.GetFullPath(Path.Combine(_engine.AssetPathRoot, (string)e.Parameter));
			LoadFileFrom(path);
		}

		private async Task LoadFileFromAsync(string path)
		{
			try
			{
				// FileShare.ReadWrite lets the read succeed while another process still has the
				// file open for writing, which is likely right after the watcher fires.
				using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					using (var reader = new StreamReader(stream))
					{
						Text = await reader.ReadToEndAsync();
						// AssetPathRoot must be set before the transform so that relative image
						// and link paths in the markdown resolve against this file's folder.
						_engine.AssetPathRoot = CurrentDirectory = Path.GetDirectoryName(path);
						Document = await _engine.TransformAsync(Text);
						// The watcher is armed only after a successful transform, and any
						// exception on the way, such as a missing file, ends in Clean, which
						// disarms it.
						Watch(path);
					}
				}
			}
			catch
			{
				Clean();
			}
		}

		/// <summary>
		/// This is the blocking counterpart of LoadFileFromAsync, used by link navigation. It takes
		/// the same steps in the same order.
		/// </summary>
		private void LoadFileFrom(string path)
		{
			try
			{
				using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					using (var reader = new StreamReader(stream))
					{
						Text = reader.ReadToEnd();
						_engine.AssetPathRoot = CurrentDirectory = Path.GetDirectoryName(path);
						Document = _engine.Transform(Text);
						Watch(path);
					}
				}
			}
			catch
			{
				Clean();
			}
		}

		/// <summary>
		/// Watches the loaded file, so an edit reloads the box.
		/// </summary>
		private void Watch(string path)
		{
			// The watcher is narrowed to one file name inside its folder. Calling Watch again
			// retargets the same watcher rather than adding a new one.
			_watcher.Path = Path.GetDirectoryName(path);
			_watcher.Filter = Path.GetFileName(path);
			_watcher.EnableRaisingEvents = true;
		}

		/// <summary>
		/// Resources are not watched, and their relative assets resolve against the process working
		/// directory. Any exception, including a resource that cannot be found, ends in Clean.
		/// </summary>
		private async Task LoadResourceFromAsync(Uri uri)
		{
			try
			{
				using (var stream = Application.GetResourceStream(uri).Stream)
				{
					using (var reader = new StreamReader(stream))
					{
						Text = await reader.ReadToEndAsync();
						_engine.AssetPathRoot = CurrentDirectory = Environment.CurrentDirectory;
						Document = await _engine.TransformAsync(Text);
					}
				}
			}
			catch
			{
				Clean();
			}
		}

		private void LoadResourceFrom(Uri uri)
		{
			try
			{
				using (var stream = Application.GetResourceStream(uri).Stream)
				{
					using (var reader = new StreamReader(stream))
					{
						Text = reader.ReadToEnd();
						_engine.AssetPathRoot = CurrentDirectory = Environment.CurrentDirectory;
						Document = _engine.Transform(Text);
					}
				}
			}
			catch
			{
				Clean();
			}
		}

		/// <summary>
		/// Inline text is not watched. Callers in this file never pass null, because
		/// SourceOnChanged only calls this with a non-null string.
		/// </summary>
		private async Task LoadTextFromAsync(string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException(nameof(text));
			}
			Text = text;
			_engine.AssetPathRoot = CurrentDirectory = Environment.CurrentDirectory;
			Document = await _engine.TransformAsync(Text);
		}

		private void LoadTextFrom(string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException(nameof(text));
			}
			Text = text;
			_engine.AssetPathRoot = CurrentDirectory = Environment.CurrentDirectory;
			Document = _engine.Transform(Text);
		}

		/// <summary>
		/// This also resets AssetPathRoot and stops the watcher. CurrentDirectory keeps its last
		/// value.
		/// </summary>
		private void Clean()
		{
			Text = null;
			Document = null;
			_engine.AssetPathRoot = Environment.CurrentDirectory;
			_watcher.EnableRaisingEvents = false;
		}

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public FlowDocument Document
		{
			get { return (FlowDocument)GetValue(DocumentProperty); }
			set { SetValue(DocumentProperty, value); }
		}

		public string CurrentDirectory
		{
			get { return (string)GetValue(CurrentDirectoryProperty); }
			set { SetValue(CurrentDirectoryProperty, value); }
		}

		public bool IsReadOnly
		{
			get { return (bool)GetValue(IsReadOnlyProperty); }
			set { SetValue(IsReadOnlyProperty, value); }
		}

		public double Scale
		{
			get { return (double)GetValue(ScaleProperty); }
			set { SetValue(ScaleProperty, value); }
		}

		public Visibility ZoomBarVisibility
		{
			get { return (Visibility)GetValue(ZoomBarVisibilityProperty); }
			set { SetValue(ZoomBarVisibilityProperty, value); }
		}
	}
}
