namespace belvaro.Behaviors
{
    /// <summary>
    /// Provide a mechanism to handle drop events.
    /// </summary>
    public interface IDropableBehavior
    {
        /// <summary>
        /// A drop event.
        /// </summary>
        void OnDrop(object data, int index = -1);
    }
}
