/*
 * Routes Trace output from another AppDomain back to the calling domain. StartListening creates a
 * helper inside the target domain via CreateInstanceAndUnwrap and hands it a helper from the
 * caller's domain. Because the type is a MarshalByRefObject, that argument crosses by reference,
 * so every write the child's listener receives becomes a remote RemoteWrite call replayed on the
 * caller's Trace.
 */
using System;
using System.Diagnostics;

namespace PILOT_RT
{
    class CrossDomainTraceHelper : MarshalByRefObject
    {
        private CrossDomainTraceHelper _parentDomain;

        public static void StartListening(AppDomain domain)
        {
            var type = typeof(CrossDomainTraceHelper);
            var crossDomainHelper = (CrossDomainTraceHelper)domain.CreateInstanceAndUnwrap(type.Assembly.FullName, type.FullName);

            var parentHelper = new CrossDomainTraceHelper();
            crossDomainHelper.Register(parentHelper);
        }

        private void Register(CrossDomainTraceHelper parentDomain)
        {
            _parentDomain = parentDomain;

            DelegateTraceListener listener = new DelegateTraceListener(Write);
            Trace.Listeners.Add(listener);
        }

        private void Write(string message)
        {
            _parentDomain.RemoteWrite(message);
        }

        private void RemoteWrite(string message)
        {
            Trace.Write(message);
        }

        private class DelegateTraceListener : TraceListener
        {
            Action<string> _write;
            public DelegateTraceListener(Action<string> write)
            {
                _write = write;
            }

            public override void Write(string message)
            {
                _write(message);
            }

            public override void WriteLine(string message)
            {
                // Folds WriteLine into the single write delegate by appending Environment.NewLine.
                _write(message + Environment.NewLine);
            }
        }
    }
}
