using Belnelia.HYSYS;

namespace HYSYSConverterHelper
{
    /// <summary>
    /// Helper methods for HYSYS RealVariable class.
    /// </summary>
    public static class HYSYSRealVariableHelper
    {
        //Checks if the given value in RealVariable class can be deleted or not.
        public static bool CanDeleteValue(this RealVariable realvalue)
        {
            bool canDelete = true;
            // -32767 marks an empty value; an empty value can always be deleted, a set one only if
            // it can be modified.
            if (realvalue.Value != -32767 && realvalue.CanModify == false)
                canDelete = false;
            return canDelete;
        }

        /// <summary>
        /// Checks whether the given value is empty.
        /// </summary>
        /// <param name="realvalue">HYSYS real variable to check whether its value is empty.</param>
        /// <returns>True if empty. Else false.</returns>
        public static bool IsEmpty(this RealVariable realvalue)
        {
            // -32767 is the empty marker used by both helpers here.
            if (realvalue.Value != -32767)
                return false;
            else
                return true;
        }
    }
}
