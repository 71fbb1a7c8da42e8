// Stand-in for the Markdown.Xaml engine (not served here), with only the members MarkdownBox
// uses. It parses with Markdig and renders the FlowDocument with Markdig.Wpf.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using Markdig;
using Markdig.Renderers;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Markdig.Wpf;

namespace Markdown.Xaml
{
    /// <summary>
    /// Turns Markdown text into a FlowDocument styled with the given styles; images resolve
    /// against AssetPathRoot, and links raise NavigationCommands.GoToPage with their target.
    /// </summary>
    public class Markdown
    {
        public Style DocumentStyle { get; set; }
        public Style Heading1Style { get; set; }
        public Style Heading2Style { get; set; }
        public Style Heading3Style { get; set; }
        public Style Heading4Style { get; set; }
        public Style CodeStyle { get; set; }
        public Style LinkStyle { get; set; }
        public Style ImageStyle { get; set; }
        public Style SeparatorStyle { get; set; }
        public Style TableStyle { get; set; }
        public Style TableHeaderStyle { get; set; }
        public string AssetPathRoot { get; set; }

        public FlowDocument Transform(string text)
        {
            var pipeline = new MarkdownPipelineBuilder().UseSupportedExtensions().Build();
            var parsed = global::Markdig.Markdown.Parse(text ?? string.Empty, pipeline);
            foreach (var image in parsed.Descendants<LinkInline>().Where(x => x.IsImage && x.Url != null))
                if (AssetPathRoot != null && !Uri.IsWellFormedUriString(image.Url, UriKind.Absolute))
                    image.Url = new Uri(Path.Combine(AssetPathRoot, image.Url)).AbsoluteUri;

            var document = new FlowDocument();
            var renderer = new WpfRenderer(document);
            pipeline.Setup(renderer);
            renderer.Render(parsed);

            // The renderer refers to its styles by these keys, so the document's resources decide them.
            var styles = new Dictionary<object, Style>
            {
                { Styles.Heading1StyleKey, Heading1Style }, { Styles.Heading2StyleKey, Heading2Style },
                { Styles.Heading3StyleKey, Heading3Style }, { Styles.Heading4StyleKey, Heading4Style },
                { Styles.CodeStyleKey, CodeStyle }, { Styles.CodeBlockStyleKey, CodeStyle },
                { Styles.HyperlinkStyleKey, LinkStyle }, { Styles.ImageStyleKey, ImageStyle },
                { Styles.ThematicBreakStyleKey, SeparatorStyle }, { Styles.TableStyleKey, TableStyle },
                { Styles.TableHeaderStyleKey, TableHeaderStyle },
            };
            foreach (var style in styles.Where(x => x.Value != null))
                document.Resources[style.Key] = style.Value;
            if (DocumentStyle != null)
                document.Style = DocumentStyle;

            foreach (var link in Descendants(document).OfType<Hyperlink>())
                link.Command = NavigationCommands.GoToPage;
            return document;
        }

        /// <summary>
        /// The document belongs to the calling thread, so it is made there.
        /// </summary>
        public Task<FlowDocument> TransformAsync(string text)
        {
            return Task.FromResult(Transform(text));
        }

        private static IEnumerable<DependencyObject> Descendants(DependencyObject parent)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
            {
                yield return child;
                foreach (var descendant in Descendants(child))
                    yield return descendant;
            }
        }
    }
}
