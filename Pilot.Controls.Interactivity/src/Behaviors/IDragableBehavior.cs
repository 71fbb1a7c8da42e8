namespace belvaro.Behaviors
{
    /// <summary>
    /// Provide a mechanism to handle drag events.
    /// </summary>
    public interface IDragableBehavior
    {
        /// <summary>
        /// A drag start event.
        /// </summary>
        /// <param name="data">The data catched by the effected object.</param>
        void OnMove(object data);
    }
}
