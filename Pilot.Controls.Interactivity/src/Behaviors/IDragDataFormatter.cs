using System;

namespace belvaro.Behaviors
{
    /// <summary>
    /// Both methods take the same drag object, so the returned format should describe the value
    /// GetData returns.
    /// </summary>
    public interface IDragDataFormatter
    {
        /// <summary>
        /// Gets the format depending on the drag data.
        /// </summary>
        /// <param name="dragData">The drag data.</param>
        string GetFormat(object dragData);

        /// <summary>
        /// Gets the data from a drag data object.
        /// </summary>
        /// <param name="dragData">The drag data.</param>
        object GetData(object dragData);
    }

    public interface IDragDataFormatterMetadata
    {
        string Format { get; }
        int FormatId { get; }
        Type FormatType { get; }
        Type Type { get; }
    }
}
