/*
 * Input gesture that matches mouse-wheel scrolling with given modifier keys in one chosen
 * direction, so commands can bind to Ctrl plus wheel up or down. The base gesture check filters by
 * action and modifiers first, then the sign of the event's Delta decides the match. CtrlUp and
 * CtrlDown are shared ready-made instances created once by the static constructor.
 */
using System.Windows.Input;

namespace Pilot.Controls.Markdown
{
    public class MouseWheelGesture : MouseGesture
    {
        public enum WheelDirection
        {
            None,
            Up,
            Down
        }

        public static MouseWheelGesture CtrlDown;
        public static MouseWheelGesture CtrlUp;

        /// <summary>
        /// Defaults to None, so an instance whose Direction is never set matches only events whose
        /// Delta is zero.
        /// </summary>
        public WheelDirection Direction { get; set; }

        public MouseWheelGesture() : base(MouseAction.WheelClick) { } // WheelClick means to scroll.

        public MouseWheelGesture(ModifierKeys modifiers) : base(MouseAction.WheelClick, modifiers) { } // WheelClick means to scroll.

        static MouseWheelGesture()
        {
            CtrlDown = new MouseWheelGesture(ModifierKeys.Control)
            {
                Direction = WheelDirection.Down
            };
            CtrlUp = new MouseWheelGesture(ModifierKeys.Control)
            {
                Direction = WheelDirection.Up
            };
        }

        public override bool Matches(object targetElement, InputEventArgs inputEventArgs)
        {
            if (!base.Matches(targetElement, inputEventArgs))
                return false;

            // Make sure this is a MouseWheelEventArgs instance.
            if (!(inputEventArgs is MouseWheelEventArgs mouseWheelEventArgs))
                return false;

            switch (Direction)
            {
                case WheelDirection.None:
                    // Delta equal to zero.
                    return mouseWheelEventArgs.Delta == 0;
                // For example, a Delta of 120 matches Up, and -120 matches Down.
                case WheelDirection.Up:
                    // Match if mouse wheel delta is positive integer.
                    return mouseWheelEventArgs.Delta > 0;
                case WheelDirection.Down:
                    // Match if mouse wheel delta is negative.
                    return mouseWheelEventArgs.Delta < 0;
                default:
                    return false;
            }

        }
    }
}
