namespace Jalvotia.CommonClasses
{
    /// <summary>
    /// Enum that holds the potential check errors for a project or toolbox name
    /// </summary>
    public enum NameCheckEnum
    {
        /// <summary>
        /// Name and Decimal are valid
        /// </summary>
        OK,

        /// <summary>
        /// The provided name fails the global rules
        /// </summary>
        RulesFailed,

        /// <summary>
        /// The provided name exists
        /// </summary>
        Exists
    }
}
