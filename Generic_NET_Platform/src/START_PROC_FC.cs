/*
 * Starts an external program with the given command and arguments, waits for it to finish, and
 * returns its exit code. Its standard output is captured, or the exception message is captured if
 * the start fails.
 */
using System;
using System.Diagnostics;
using Pilot.Iec61131;

namespace Generic_NET_Platform
{

    [FUNCTION]
    public class START_PROC_FC
    {
        /// <summary>
        /// When EN is false, the function returns 0 without starting anything. Otherwise CMD and
        /// ARG may arrive as strings or byte buffers, and the captured output is discarded.
        /// </summary>
        public static Int32 __Process([VAR_INPUT("BOOL")] bool EN,
        [VAR_INPUT("STRING")] object CMD,
        [VAR_INPUT("STRING")] object ARG)
        {
            if (!EN)
                return 0;
            String command = StringHelper.GetParam(ref CMD, "CMD");
            String arguments = StringHelper.GetParam(ref ARG, "ARG");
            String Out = String.Empty;
            return __Process(command, arguments, ref Out);
        }

        public static Int32 __Process(
        [VAR_INPUT("STRING")] string CMD,
        [VAR_INPUT("STRING")] string ARG,
        [VAR_OUTPUT("STRING")] ref string OUT)
        {

        ProcessStartInfo start = new ProcessStartInfo(CMD, ARG);
        start.RedirectStandardOutput = true;
        // Output redirection requires UseShellExecute to be false.
        start.UseShellExecute = false;
        start.CreateNoWindow = true;
        start.LoadUserProfile = true;
        
        int result; 
        try
        {
            using (Process p = new Process())
            {
                p.StartInfo = start;
                p.Start();
                // Reading to the end before WaitForExit keeps a full output pipe from blocking the
                // child forever.
                OUT = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                result = p.ExitCode;
            }
        }
        catch (Exception ex)
        {
            OUT = ex.Message;
            // Int32.MinValue marks a failed start.
            result = Int32.MinValue;
        }
        return result;

        }
    }
    

}
