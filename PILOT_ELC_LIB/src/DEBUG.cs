/*
 * Writes one to eight integer or float values to the System.Diagnostics trace listeners as one
 * line of fixed-width columns, and only when EN is true. Each overload starts its text with a
 * carriage return and writes no newline, so on a console-style listener each call overwrites the
 * previous line in place instead of scrolling. Integer columns are right-aligned in 10 characters
 * and separated by " | ". Float columns use the same width with three decimals.
 */
using System;
using System.Diagnostics;
using Pilot.Iec61131;


namespace PILOT_ELC_LIB
{
    #region Trace

    [FUNCTION]
    public class DEBUG
    {
        /// <summary>
        /// With EN false nothing is written. With IN1 = 42 the output is a carriage return, then
        /// eight spaces, then "42".
        /// </summary>
        public static void __Process(bool EN, int IN1)
        {
            if (!EN)
            {
                return;
            }
            Trace.Write(String.Format("\r{0,10}", IN1));
        }

        public static void __Process(bool EN, int IN1, int IN2)
        {
            if (!EN)
            {
                return;
            }
            Trace.Write(String.Format("\r{0,10} | {1,10}", IN1, IN2));
        }

        public static void __Process(bool EN, int IN1, int IN2, int IN3)
        {
            if (!EN)
            {
                return;
            }
            Trace.Write(String.Format("\r{0,10} | {1,10} | {2,10}", IN1, IN2, IN3));
        }

        public static void __Process(bool EN, int IN1, int IN2, int IN3, int IN4)
        {
            if (!EN)
            {
                return;
            }
            Trace.Write(String.Format("\r{0,10} | {1,10} | {2,10} | {3,10}", IN1, IN2, IN3, IN4));
        }

        /// <summary>
        /// The columns line up with the shorter overloads, so mixed traces stay readable. A value
        /// wider than 10 characters widens its own column and pushes the rest right.
        /// </summary>
        public static void __Process(bool EN, int IN1, int IN2, int IN3, int IN4, int IN5, int IN6, int IN7, int IN8)
        {
            if (!EN)
            {
                return;
            }
            Trace.Write(String.Format("\r{0,10} | {1,10} | {2,10} | {3,10} | {4,10} | {5,10} | {6,10} | {7,10}", IN1, IN2, IN3, IN4, IN5, IN6, IN7, IN8));
        }

        /// <summary>
        /// FormattableString.Invariant fixes the decimal separator to a dot whatever the thread
        /// culture, so 1.5f prints as "     1.500" in every locale.
        /// </summary>
        public static void __Process(bool EN, float IN1)
        {
            if (!EN)
            {
                return;
            }
            Trace.Write(FormattableString.Invariant($"\r{IN1,10:F3}"));
        }

        public static void __Process(bool EN, float IN1, float IN2)
        {
            if (!EN)
            {
                return;
            }
            Trace.Write(FormattableString.Invariant($"\r{IN1,10:F3} | {IN2,10:F3}"));
        }

        public static void __Process(bool EN, float IN1, float IN2, float IN3)
        {
            if (!EN)
            {
                return;
            }
            Trace.Write(FormattableString.Invariant($"\r{IN1,10:F3} | {IN2,10:F3} | {IN3,10:F3}"));
        }

        public static void __Process(bool EN, float IN1, float IN2, float IN3, float IN4)
        {
            if (!EN)
            {
                return;
            }
            Trace.Write(FormattableString.Invariant($"\r{IN1,10:F3} | {IN2,10:F3} | {IN3,10:F3} | {IN4,10:F3}"));
        }

        public static void __Process(bool EN, float IN1, float IN2, float IN3, float IN4, float IN5, float IN6, float IN7, float IN8)
        {
            if (!EN)
            {
                return;
            }
            Trace.Write(FormattableString.Invariant($"\r{IN1,10:F3} | {IN2,10:F3} | {IN3,10:F3} | {IN4,10:F3} | {IN5,10:F3} | {IN6,10:F3} | {IN7,10:F3} | {IN8,10:F3}"));
        }
    }

    #endregion
}
