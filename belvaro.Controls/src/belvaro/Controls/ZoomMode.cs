/*
 * Declares a two-value enum naming zoom choices: content center or mouse position.
 */
using System.Windows;
using System.Windows.Controls;

namespace belvaro.Controls
{
    public enum ZoomMode
    {
        ToContentCenter,
        ToMousePosition
    }
}
