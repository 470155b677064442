using System;
using System.Runtime.InteropServices;

namespace CommonHelper
{
    /// <summary>
    /// Releases references to the simulator's COM objects.
    /// </summary>
    public static class ResourceCleaner
    {
        /// <summary>
        /// Releases <paramref name="obj"/> if it is a COM object and always sets the reference to
        /// null. Managed objects and null are only cleared. Never throws.
        /// </summary>
        /// <param name="obj">The reference to release and clear.</param>
        /// <param name="finalRelease">
        /// True for the long-lived objects (application, case, flowsheets): drops every reference
        /// the runtime holds to the COM object (FinalReleaseComObject). False drops one.
        /// </param>
        public static void ReleaseComObjectHelper<T>(ref T obj, bool finalRelease = false)
        {
            try
            {
                if (obj != null && Marshal.IsComObject(obj))
                {
                    if (finalRelease)
                    {
                        Marshal.FinalReleaseComObject(obj);
                    }
                    else
                    {
                        Marshal.ReleaseComObject(obj);
                    }
                }
            }
            catch (Exception)
            {
                // An object that cannot be released is still let go below.
            }
            finally
            {
                obj = default(T);
            }
        }
    }
}
