/*
 * Starts the desktop application and serves as its single-instance entry point. The static
 * constructor hooks assembly resolution before Main runs, so dependencies are looked up in the
 * application's assembly folders. Main installs exception and exit handlers, then shows a splash
 * screen and processes the command line. It takes a named mutex and runs the shared and local
 * Init, Maintenance and Start steps in that order before running the main form. On exit the same
 * objects are torn down and the mutex released; a second instance with the same mutex name only
 * shows a message.
 */
namespace TORLATIX.App.WinCan.VX {
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;
    using System.Threading;
    using System.Windows.Forms;

    internal static class Program {
        /// <summary>
        /// Runs before Main because Main is a static member of this class, so the resolver is in
        /// place before Main's references to other assemblies need loading.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Program() {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Program.CurrentDomain_AssemblyResolve);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.ControlAppDomain), STAThread]
        private static void Main(string[] args) {
            Application.Idle += new EventHandler(Program.Application_Idle);
            Application.ApplicationExit += new EventHandler(Program.Application_ApplicationExit);
            Application.ThreadException += new ThreadExceptionEventHandler(Program.Application_ThreadException);
            // Must come before any window is created; together with the ThreadException handler
            // above, it routes UI-thread exceptions to that handler instead of the default dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Program.CurrentDomain_UnhandledException);
            Application.EnableVisualStyles();
            // Throws if any window already exists, so it has to precede the splash screen.
            Application.SetCompatibleTextRenderingDefault(false);
            SplashScreenGateway.Show(null, 6);
            SplashScreenGateway.UpdateProgress(TORLATIX.Core.Translation.Txt(TORLATIX.WinCan.Properties.Resources.RS_1752, TORLATIX.WinCan.Properties.Resources.RS_246602, TORLATIX.WinCan.Properties.Resources.RS_246662, new object[0]));
            Cursor.Current = Cursors.WaitCursor;
            // The returned value becomes part of the mutex name below, so instances started with
            // different command-line results do not block each other.
            string progressStep = TORLATIX.Core.Core.CommandLine.Process(args);
            if (TORLATIX.WinCan.Common.CreateMutex(TORLATIX.WinCan.Properties.Resources.RS_246702 + Application.ProductName + TORLATIX.WinCan.Properties.Resources.RS_246726 + progressStep)) {
                // For each of Init, Maintenance and Start, the shared step runs before the local
                // one, and all three phases finish before the main form is built.
                TORLATIX.Core.IFaceVXTranslation.RouteVXTranslation(TORLATIX.WinCan.VXToV8Translation.IFaceV8Translation);
                TORLATIX.App.WinCan.SHARED.Shared.Init();
                Program.Init();
                TORLATIX.App.WinCan.SHARED.Shared.Maintenance();
                Program.Maintenance();
                TORLATIX.App.WinCan.SHARED.Shared.Start();
                Program.Start();
                // Stored globally before Run so other code can reach the form through WCProject.
                TORLATIX.WinCan.WCProject.MainForm = new MainForm();
                Application.Run((MainForm) TORLATIX.WinCan.WCProject.MainForm);
            } else {
                // The splash is closed first so the message box is not hidden behind it.
                SplashScreenGateway.Close();
                MessageBox.Show(TORLATIX.Core.Translation.Msg(TORLATIX.WinCan.Properties.Resources.RS_1752, TORLATIX.WinCan.Properties.Resources.RS_246732, TORLATIX.WinCan.Properties.Resources.RS_246776, new object[] { TORLATIX.WinCan.Common.Application.Name }) + "." + TORLATIX.WinCan.Common.Application.Title, TORLATIX.WinCan.Common.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Init() {
            // Init's only step is initialising the callback dispatcher.
            CallBackDispatcher.Init();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Exit() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Application_ApplicationExit(object sender, EventArgs e) {
            TORLATIX.App.WinCan.SHARED.Shared.Exit();
            Program.Exit();
            TORLATIX.WinCan.Common.ReleaseMutex();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetAssembliesPath() {
            string path = "";
            path = Application.StartupPath;
            if (Debugger.IsAttached && (path.ToUpper().EndsWith(TORLATIX.WinCan.Properties.Resources.RS_246892) || path.ToUpper().EndsWith(TORLATIX.WinCan.Properties.Resources.RS_246908))) {
                path = TORLATIX.WinCan.Properties.Resources.RS_246928;
            }
            DirectoryInfo parent = new DirectoryInfo(Application.StartupPath);
            if (parent.Parent != null) {
                foreach (DirectoryInfo info2 in parent.Parent.GetDirectories()) {
                    if (info2.Name.ToUpper().Equals(TORLATIX.WinCan.Properties.Resources.RS_246998)) {
                        path = info2.FullName;
                        break;
                    }
                }
            }
            return path;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs e) {
            Assembly assembly = null;
            string simpleName = "";
            string str2 = "";
            string path = "";
            if ((e != null) && ((!e.Name.Contains(TORLATIX.WinCan.Properties.Resources.RS_247022) && !e.Name.ToLower().Contains(TORLATIX.WinCan.Properties.Resources.RS_247048)))) {
                simpleName = new AssemblyName(e.Name).Name;
                if (simpleName.ToUpper() == TORLATIX.WinCan.Properties.Resources.RS_247066)
                    return null;
                if (simpleName.ToUpper() == TORLATIX.WinCan.Properties.Resources.RS_247142)
                    return null;
                // Matching by simple name alone stops a second copy being loaded when only the
                // requested version differs.
                foreach (Assembly assembly2 in AppDomain.CurrentDomain.GetAssemblies()) {
                    if (simpleName.Equals(assembly2.GetName().Name)) {
                        assembly = assembly2;
                        break;
                    }
                }
                if (assembly == null) {
                    if (simpleName.ToUpper().Equals(TORLATIX.WinCan.Properties.Resources.RS_247230)) {
                        str2 = simpleName + TORLATIX.WinCan.Properties.Resources.RS_247270;
                        path = Path.Combine(GetAssembliesPath(), TORLATIX.WinCan.Properties.Resources.RS_247282, str2);
                        try {
                            assembly = Assembly.LoadFrom(path);
                        } catch {
                        }
                    } else if (simpleName.ToUpper().Equals(TORLATIX.WinCan.Properties.Resources.RS_247316)) {
                        str2 = simpleName + TORLATIX.WinCan.Properties.Resources.RS_247270;
                        path = Path.Combine(GetAssembliesPath(), TORLATIX.WinCan.Properties.Resources.RS_247360, str2);
                        try {
                            assembly = Assembly.LoadFrom(path);
                        } catch {
                        }
                    } else if (simpleName.ToUpper().Equals(TORLATIX.WinCan.Properties.Resources.RS_247398)) {
                        str2 = simpleName + TORLATIX.WinCan.Properties.Resources.RS_247270;
                        path = Path.Combine(GetAssembliesPath(), TORLATIX.WinCan.Properties.Resources.RS_247428, str2);
                        try {
                            assembly = Assembly.LoadFrom(path);
                        } catch {
                        }
                    } else {
                        str2 = simpleName + TORLATIX.WinCan.Properties.Resources.RS_247270;
                        path = Path.Combine(GetAssembliesPath(), str2);
                        if (!File.Exists(path)) {
                            str2 = simpleName + TORLATIX.WinCan.Properties.Resources.RS_247446;
                            path = Path.Combine(GetAssembliesPath(), str2);
                        }
                        if (File.Exists(path)) {
                            // Unlike the three branches above, this load is not wrapped in try, so
                            // a file that exists but fails to load throws out of the resolver.
                            assembly = Assembly.LoadFrom(path);
                        }
                    }
                }
                if (assembly == null) {
                    // Reports the unresolved full name through progress notification and still
                    // returns null.
                    TORLATIX.Core.ProgressNotification.ProgressException(null, TORLATIX.Core.ExceptionHandling.CreateException(TORLATIX.WinCan.Properties.Resources.RS_1752, TORLATIX.WinCan.Properties.Resources.RS_247458, 0, TORLATIX.WinCan.Properties.Resources.RS_247520 + e.Name + TORLATIX.WinCan.Properties.Resources.RS_247544));
                }
            }
            return assembly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Application_Idle(object sender, EventArgs e) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
            // Both splash and loading boxes are closed before reporting, so the error is not
            // covered by them.
            SplashScreenGateway.Close();
            TORLATIX.WinCan.SplashScreen.LoadingBoxGateway.Close(true);
            TORLATIX.Core.ProgressNotification.ProgressSimple(null, 1, TORLATIX.WinCan.Properties.Resources.RS_247570 + e.Exception.ToString(), new string[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            SplashScreenGateway.Close();
            TORLATIX.WinCan.SplashScreen.LoadingBoxGateway.Close(true);
            TORLATIX.Core.ProgressNotification.ProgressSimple(null, 1, TORLATIX.WinCan.Properties.Resources.RS_247632 + Convert.ToString(e.ExceptionObject), new string[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Maintenance() {
        }
    }
}
