/*
 * Seeds the inherited TraceEntryCollection with twelve sample entries, covering the four levels
 * Error, Warning, Info and Verbose. Some entries keep the group number drawn from the TraceEntry
 * counter, and others get an explicit group of 1, 2 or 3.
 */
using System.Diagnostics;
using Module.Output.Models;

namespace Module.Output.Logger
{
    /// <summary>
    /// Logger window model used for designer in special design mode.
    /// </summary>
    class DesignTimeViewModel : LoggerViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DesignTimeViewModel"/> class.
        /// </summary>
        public DesignTimeViewModel()
        {
            // Entries without an initializer keep the Group set in the TraceEntry constructor.
            // That shared static counter starts at zero and only decreases, so these values are
            // zero or below and never equal groups 1 to 3.
            TraceEntryCollection.Add(new TraceEntry(TraceLevel.Error, "This is an error message!"));
            TraceEntryCollection.Add(new TraceEntry(TraceLevel.Warning, "This is a warning message!"));
            // The object initializer runs after the constructor, so Group = 2 overwrites the
            // counter value. The counter itself is still decremented for this entry.
            TraceEntryCollection.Add(new TraceEntry(TraceLevel.Error, "This is an error message! (2)") { Group = 2 });
            TraceEntryCollection.Add(new TraceEntry(TraceLevel.Warning, "This is a warning message! (1)") { Group = 1 });
            TraceEntryCollection.Add(new TraceEntry(TraceLevel.Info, "This is an info message! (1)") { Group = 1 });
            TraceEntryCollection.Add(new TraceEntry(TraceLevel.Verbose, "This is a verbose message! (1)") { Group = 1 });
            TraceEntryCollection.Add(new TraceEntry(TraceLevel.Info, "This is an info message!"));
            TraceEntryCollection.Add(new TraceEntry(TraceLevel.Error, "This is an error message! (3)") { Group = 3 });
            TraceEntryCollection.Add(new TraceEntry(TraceLevel.Warning, "This is a warning message! (3)") { Group = 3 });
            TraceEntryCollection.Add(new TraceEntry(TraceLevel.Info, "This is an info message! (3)") { Group = 3 });
            TraceEntryCollection.Add(new TraceEntry(TraceLevel.Verbose, "This is a verbose message!"));
            TraceEntryCollection.Add(new TraceEntry(TraceLevel.Verbose, "This is a verbose message! (2)") { Group = 2 });
        }
    }
}
