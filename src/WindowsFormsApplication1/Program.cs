using System;
using System.Reflection;
using System.Windows.Forms;
using com.rennebex.kybernetes;
using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.view;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data;
using com.rennebex.kybernetes.command;

namespace WindowsFormsApplication1
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs first because the start-up log line reads VersionNo.
            Program.setAppInfoContainer();
            
            // The log mode is set before the first log call.
            KybernetesLogger.CurrentLogMode = SettingDataAccessor.getObject.getLogMode();

            KybernetesLogger.Log.debug("------------run version " +AppInfoContainer.VersionNo+ "----------------");
            int appVersion = AppInfoContainer.Version;
            int dbVersion = TaskDataAccessor.getObject.getDBVersion();
            // The database is upgraded one step per pass, and its version is re-read each time.
            // With the database at 3 and the app at 5, updates 3 and 4 run.
            while (appVersion > dbVersion) {
                Program.upgradeApplication(dbVersion);
                dbVersion = TaskDataAccessor.getObject.getDBVersion();
            }

            BaseForm mainWindow = new BaseForm();
            CmdDispatcher cDispatch = CmdDispatcher.getDispatcher(mainWindow);
            Application.Run(cDispatch.getForm());
        }

        /// <summary>
        /// Each of these assembly attributes must be declared, or the matching lookup returns null.
        /// </summary>
        private static void setAppInfoContainer() {
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute));
            AppInfoContainer.Title = title.Title;
            AssemblyDescriptionAttribute description = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyDescriptionAttribute));
            AppInfoContainer.Description = description.Description;
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
            AppInfoContainer.CopyRight = copyright.Copyright;
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            AppInfoContainer.VersionNo = ver.ToString();
        }

        private static void upgradeApplication(int dbVersion) {
            TaskDataAccessor.getObject.updateProgram(dbVersion);
            dbVersion ++;
            // The new version is stored only after updateProgram returns. If it throws, the stored
            // version stays as it was.
            TaskDataAccessor.getObject.setDBVersion(dbVersion);
        }

    }
}
