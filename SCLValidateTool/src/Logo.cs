/*
 * Holds the console banners as verbatim string literals, which keep their line breaks and
 * backslashes exactly as typed, so each piece of art prints unchanged with a single
 * Console.WriteLine call.
 */
namespace SCLValidateTool
{
    /// <summary>
    /// ASCII art banners printed to the console. Main prints LOGO at start-up and SYBENOR for the
    /// -E option.
    /// </summary>
    internal static class Logo
    {
        /// <summary>
        /// Boxed banner five lines high; Main shows it in green, resets the colour to white, then
        /// waits for a key before exiting.
        /// </summary>
        public static string SYBENOR = @"   ______________________   
  /                      \  
 |    S C L   X S D       | 
 |    validation tool     | 
  \______________________/  ";
        
        /// <summary>
        /// Tall banner built from stacked blocks of slash-and-underscore lettering; its last line
        /// is all spaces, which leaves a blank row before the next console output.
        /// </summary>
        public static string LOGO = @"                                _____ ________ 
                               / ___// ____/ / 
                               \__ \/ /   / /  
                              ___/ / /___/ /___
                             /____/\____/_____/
                  ___     __      __           
     _   ______ _/ (_)___/ /___ _/ /____       
    | | / / __ `/ / / __  / __ `/ __/ _ \      
    | |/ / /_/ / / / /_/ / /_/ / /_/  __/      
    |___/\__,_/_/_/\__,_/\__,_/\__/\___/       
         __              __   ___ ___          
        / /_____  ____  / /  <  /<  /          
       / __/ __ \/ __ \/ /   / / / /           
      / /_/ /_/ / /_/ / /   / / / /            
      \__/\____/\____/_/   /_(_)_/             
                                               ";

        /// <summary>
        /// Narrower rendering of the same stacked lettering, about 38 columns wide instead of about
        /// 48.
        /// </summary>
        public static string LOGO_SMALL = @"                         ___________ 
                        / __/ ___/ / 
                       _\ \/ /__/ /__
                      /___/\___/____/
            ___    __     __         
 _  _____ _/ (_)__/ /__ _/ /____     
| |/ / _ `/ / / _  / _ `/ __/ -_)    
|___/\_,_/_/_/\_,_/\_,_/\__/\__/     
  __            __  ___ ___          
 / /____  ___  / / <  /<  /          
/ __/ _ \/ _ \/ /  / / / /           
\__/\___/\___/_/  /_(_)_/            
                                     ";

        /// <summary>
        /// Same lettering laid out in one horizontal row, so it is only five lines tall but roughly
        /// a hundred columns wide, and it wraps in a narrow console window.
        /// </summary>
        public static string LOGO_SMALL_H = @"                         ___________               ___    __     __        __            __  ___ ___
                        / __/ ___/ /    _  _____ _/ (_)__/ /__ _/ /____   / /____  ___  / / <  /<  /
                       _\ \/ /__/ /__  | |/ / _ `/ / / _  / _ `/ __/ -_) / __/ _ \/ _ \/ /  / / / / 
                      /___/\___/____/  |___/\_,_/_/_/\_,_/\_,_/\__/\__/  \__/\___/\___/_/  /_( )_/  
                                                                                             |/     ";
    }
}
