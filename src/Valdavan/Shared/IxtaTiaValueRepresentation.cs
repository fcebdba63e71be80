namespace Valdavan.Shared
{
    /// <summary>
    /// Specifies the representation of value.
    /// </summary>
    enum IxtaTiaValueRepresentation
    {
        /// <summary>
        /// The value is represented in bytes.
        /// </summary>
        Bytes,
        /// <summary>
        /// The value is represented in kilobytes.
        /// </summary>
        KiloBytes,
        /// <summary>
        /// The value is represented in megabytes.
        /// </summary>
        MegaBytes,
        /// <summary>
        /// The value is represented in gigabytes.
        /// </summary>
        GigaBytes
    }
}
