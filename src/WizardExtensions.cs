using System;
using System.Linq;

namespace TORLATIX.App.WinCan.VX
{
    public static class WizardExtensions
    {
        /// <summary>
        /// Checks whether the string contains any of the given parts in their upper-case form.
        /// </summary>
        /// <param name="s">String to search in</param>
        /// <param name="parts">Parts to look for; each is converted to upper case before the search</param>
        /// <returns>true if s contains any of the values passed in the parts array, otherwise false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ContainsUpper( this string s, params string[] parts )
        {
            foreach ( string part in parts )
            {
                // Only each part is upper-cased; s is searched as given, so a lower-case s never
                // matches a part that contains letters. ToUpper uses the current culture.
                if ( s.Contains( part.ToUpper() ) )
                    return true;
            }
            // An empty parts array skips the loop and gives false.
            return false;
        }
    }
}
