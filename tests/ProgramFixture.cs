using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.view;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Kybernetes.Tests
{
    /// <summary>
    /// Starts the program as Program.Main does, without Application.Run: the databases in the test
    /// folder, the assembly's info, the log mode, one BaseForm and the dispatcher bound to it.
    /// </summary>
    public static class ProgramFixture
    {
        public static readonly BaseForm Form;
        public static readonly CmdDispatcher Dispatcher;

        static ProgramFixture()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            typeof(BaseForm).Assembly.GetType("WindowsFormsApplication1.Program")
                .GetMethod("setAppInfoContainer", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            KybernetesLogger.CurrentLogMode = SettingDataAccessor.getObject.getLogMode();
            Form = new BaseForm();
            Dispatcher = CmdDispatcher.getDispatcher(Form);
        }

        public static TextBox Input { get { return (TextBox)Form.Controls.Find("txtInput", true)[0]; } }

        public static string Console { get { return Form.Controls.Find("rConsole", true)[0].Text; } }

        /// <summary>Presses a key in the input line, as the user does.</summary>
        public static void press(Keys key)
        {
            typeof(BaseForm).GetMethod("txtInput_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Form, new object[] { Input, new KeyEventArgs(key) });
        }

        /// <summary>Types a command line and presses Enter; returns what it added to the console.</summary>
        public static string type(string command)
        {
            int before = Console.Length;
            Input.Text = command;
            press(Keys.Return);
            return Console.Substring(before);
        }
    }
}
