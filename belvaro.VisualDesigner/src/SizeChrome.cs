/*
 * Templated control with no logic; its static constructor keys the default style to SizeChrome so
 * a theme style supplies its look.
 */
using System.Windows;
using System.Windows.Controls;

namespace belvaro.VisualDesigner
{
    /// <summary>
    /// Размер объекта - адорнер.
    /// </summary>
    public class SizeChrome : Control
    {
        static SizeChrome()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SizeChrome), new FrameworkPropertyMetadata(typeof(SizeChrome)));
        }
    }
}
