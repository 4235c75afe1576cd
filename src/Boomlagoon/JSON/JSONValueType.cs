namespace Boomlagoon.JSON
{
    /// <summary>
    /// The type of values that can be stored in a <c>JSONValue</c>.
    /// </summary>
    public enum JSONValueType
    {
        /// <summary>
        /// Value is of .NET type <c>string</c>
        /// </summary>
        String,

        /// <summary>
        /// Value is of .NET type <c>double</c>
        /// </summary>
        Number,

        /// <summary>
        /// Value is a <c>JSONObject</c>
        /// </summary>
        Object,

        /// <summary>
        /// Value is a <c>JSONArray</c>
        /// </summary>
        Array,

        /// <summary>
        /// Value is of .NET type <c>bool</c>
        /// </summary>
        Boolean,

        /// <summary>
        /// Value is null
        /// </summary>
        Null
    }
}
