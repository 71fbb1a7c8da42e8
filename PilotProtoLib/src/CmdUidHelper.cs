namespace PilotProtoLib
{
    public static class CmdUidHelper
    {
        public static int GetPlatformID(string platformName)
        {
            int hash = 5381; // use a prime number
            var bytes = platformName;
            // Adds UTF-16 char values, not encoded bytes, so it equals GetCrc only for ASCII
            // names.
            foreach (var b in bytes)
                hash = ((hash << 5) + hash) + b; // Dan J. Bernstein magic hash

            return hash;
        }
    }
}
