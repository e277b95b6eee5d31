namespace FyberPlugin
{
    /// <summary>
    /// Represent values for gender and sexual orientation/
    /// </summary>
    public enum UserSexualOrientation
    {
        /// <summary>
        /// The names are lowercase; renaming one changes its ToString value.
        /// </summary>
        straight,
        bisexual,
        gay,
        unknown,
    }
}
