namespace ZenroZa.Shared.Classes.Licence
{
    /// <summary>
    /// Describes the different validation states a licence can be in
    /// </summary>
    public enum ValidationStatus
    {
        /// <summary>
        /// Members take implicit values from zero, so NotFound is the default and inserting a
        /// member shifts the numbers after it.
        /// </summary>
        NotFound,
        Invalid,
        Expired,
        Valid
    }
}
