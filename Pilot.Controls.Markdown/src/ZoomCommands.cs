using Pilot.Controls.Markdown.Properties;
using System.Windows.Input;

namespace Pilot.Controls.Markdown
{
    /// <summary>
    /// Routed zoom commands with keyboard and Ctrl+wheel gestures. Handlers are attached elsewhere
    /// through command bindings.
    /// </summary>
    public static class ZoomCommands
    {
        /// <summary>
        /// The resource strings give the menu text. Without them, the displayed text would be the
        /// raw gesture.
        /// </summary>
        static ZoomCommands()
        {
            //sets the text to be something more useful than "ctrl +"
            ZoomIn = new RoutedUICommand(Resources.ZoomIn, "ZoomIn", typeof(ZoomCommands),
                new InputGestureCollection {
                            new KeyGesture(Key.OemPlus, ModifierKeys.Control), 
                            //Zoom with rolling the mouse wheel up while holding control...
                            MouseWheelGesture.CtrlUp
                });
            ZoomOut = new RoutedUICommand(Resources.ZoomOut, "ZoomOut", typeof(ZoomCommands),
                new InputGestureCollection {
                            new KeyGesture(Key.OemMinus, ModifierKeys.Control),
                            //Zoom with rolling the mouse wheel down while holding control...
                            MouseWheelGesture.CtrlDown
                });
            // This command has no input gestures, so it can only be invoked directly or through a
            // binding.
            Zoom100 = new RoutedUICommand(Resources.Zoom100, "Zoom100", typeof(ZoomCommands));
        }
        public static RoutedUICommand ZoomIn { get; private set; }
        public static RoutedUICommand ZoomOut { get; private set; }
        public static RoutedUICommand Zoom100 { get; private set; }
    }
}
