namespace PilotProtoLib
{
    public static class CmdCrcHelper
    {
        /// <summary>
        /// Hashes the first len bytes as hash*33 + byte; overflow wraps.
        /// </summary>
        public static int GetCrc(byte[] buf, int len)
        {
            int hash = 5381; // use a prime number
            for (var i = 0; i < len; i++)
            {
                hash = ((hash << 5) + hash) + buf[i]; // Dan J. Bernstein magic hash
            }

            return hash;
        }
    }
}
