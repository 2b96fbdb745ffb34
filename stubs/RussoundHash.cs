// Stand-in for the maker's licence code generator (Russound.Hash), which can't be had.
// It makes no code: every call refuses, so every product key check answers "incorrect".
using System;

namespace Russound.Hash
{
    /// <summary>
    /// Stand-in for the generator of the unlock code that belongs to a controller's MAC address.
    /// </summary>
    public class Generate
    {
        /// <summary>
        /// Always refuses: the real generator is not available, so no key can be confirmed.
        /// </summary>
        /// <param name="macAddress">The controller's MAC address.</param>
        /// <returns>Never returns.</returns>
        public string CreateUnlockCode(string macAddress)
        {
            throw new NotSupportedException("The licence code generator is not available.");
        }
    }
}
