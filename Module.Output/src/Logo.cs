/*
 * Holds two ASCII-art banners as string constants. Each is built from rows joined with CRLF line
 * breaks and ends in a row of spaces with no trailing break.
 */
namespace Module.Output
{
    public static class Logo
    {
        public const string LOGO_PILOT =
 "    ____  ______    ____  ______ \r\n" +
 "   / __ \\/  _/ /   / __ \\/_  __/ \r\n" +
 "  / /_/ // // /   / / / / / /\r\n" +
 " / ____// // /___/ /_/ / / /  \r\n" +
 "/_/   /___/_____/\\____/ /_/   \r\n" +
 "                            ";

        /// <summary>
        /// Backslashes are escaped, so each doubled one shows as a single character in the banner.
        /// </summary>
        public const string LOGO_SCLE =
"   _____ ________       _______  __ ____  ____  ________________\r\n" +
"  / ___// ____/ /      / ____/ |/ // __ \\/ __ \\/ ____/ ___/ ___/\r\n" +
"  \\__ \\/ /   / /      / __/  |   // /_/ / /_/ / __/  \\__ \\\\__ \\ \r\n" +
" ___/ / /___/ /___   / /___ /   |/ ____/ _, _/ /___ ___/ /__/ / \r\n" +
"/____/\\____/_____/  /_____//_/|_/_/   /_/ |_/_____//____/____/  \r\n" +
"                                                               ";
    }
}
