/*
 * Reports the executing assembly's name, file location and version as a three-element string
 * array, built anew on each read.
 */
using System;
using System.Reflection;
using System.ComponentModel;

namespace TORLATIX.App.WinCan.VX
{
    public static class WinCanNETLib
    {
        [ReadOnly(true)]
        public static string[] AssemblyInfo
        {
            get
            {
                return new string[] {
                    Assembly.GetExecutingAssembly().GetName().Name,
                    System.Reflection.Assembly.GetExecutingAssembly().Location,
                    Assembly.GetExecutingAssembly().GetName().Version.ToString() };
            }
        }

        /// <summary>
        /// Static and taking no arguments, so it returns this class's Type without needing an
        /// instance.
        /// </summary>
        public static Type GetType() { return typeof(WinCanNETLib); }
    }
}
