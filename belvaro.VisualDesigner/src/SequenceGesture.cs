using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace belvaro.VisualDesigner
{
    /// <summary>
    /// SequenceGesture
    /// </summary>
    public class SequenceGesture : InputGesture
    {
        public SequenceGesture()
            : base()
        {
            this.Gestures = new InputGestureCollection();
        }

        /// <summary>
        /// Matches reads Gestures at the current index, so at least one gesture is needed.
        /// </summary>
        public SequenceGesture(params InputGesture[] inputGestures)
            : base()
        {
            this.Gestures = new InputGestureCollection(inputGestures);
        }

        public InputGestureCollection Gestures
        {
            get;
            private set;
        }

        #region others

        /// <summary>
        /// Progress through the sequence is kept on this instance between calls.
        /// </summary>
        private int _currentMatchIndex = 0;
        private DateTime _lastMatchWhen = DateTime.Now;

        /// <summary>
        /// maximum delay between two keys of the sequence
        /// </summary>
        private TimeSpan _maxMatchDelay = TimeSpan.FromMilliseconds(1500);

        /// <summary>
        /// Check Matches
        /// </summary>
        public override bool Matches(object targetElement, InputEventArgs inputEventArgs)
        {
            KeyEventArgs keyEventargs = inputEventArgs as KeyEventArgs;
            if (keyEventargs == null)
            {
                return false;
            }
            // don't handle repeat keys, otherwise one key press would cause multiple handle calls
            if (keyEventargs.IsRepeat)
            {
                return false;
            }
            // reset sequence for inactivity
            if (DateTime.Now - _lastMatchWhen > _maxMatchDelay)
            {
                // A gap longer than 1.5 seconds since the last matched key restarts at the first
                // gesture.
                _currentMatchIndex = 0;
            }
            // check if the entered key matched the gesture part at the current point in the sequence
            if (this.Gestures[_currentMatchIndex].Matches(targetElement, inputEventArgs))
            {
                // if so, increment the match pointer and continue
                this._lastMatchWhen = DateTime.Now;
                // The timer is refreshed only by matched keys.
                this._currentMatchIndex++;
            }
            else
            {
                // if not, reset the match pointer; a key that starts the sequence counts as its
                // first part
                this._currentMatchIndex = 0;
                if (this.Gestures[0].Matches(targetElement, inputEventArgs))
                {
                    this._lastMatchWhen = DateTime.Now;
                    this._currentMatchIndex = 1;
                }
            }
            // check if the pointer has reached the end
            if (this._currentMatchIndex == this.Gestures.Count)
            {
                // Reset so the next press starts over; marking the event handled stops the final
                // key from routing further.
                this._currentMatchIndex = 0;
                inputEventArgs.Handled = true;
                return true;
            }
            return false;
        }

        #endregion others
    }
}
