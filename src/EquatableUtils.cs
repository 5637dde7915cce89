namespace PELDEBEX.Utils.Common
{
    public static class EquatableUtils
    {
        #region Methods

        /// <summary>
        /// Returns 0 for null, otherwise the object's own hash code.
        /// </summary>
        public static int GetObjectHashCode(object obj)
        {
            return obj == null ? 0 : obj.GetHashCode();
        }

        #endregion
    }
}
