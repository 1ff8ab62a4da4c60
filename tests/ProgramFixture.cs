using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

using com.rennebex.kybernetes.control;
using com.rennebex.kybernetes.data.accessor;
using com.rennebex.kybernetes.data.DAO;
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
        /// <summary>The console as the new form showed it.</summary>
        public static readonly string Banner;

        static ProgramFixture()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            typeof(BaseForm).Assembly.GetType("WindowsFormsApplication1.Program")
                .GetMethod("setAppInfoContainer", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            KybernetesLogger.CurrentLogMode = SettingDataAccessor.getObject.getLogMode();
            Form = new BaseForm();
            Banner = Console;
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

        /// <summary>
        /// Types a command line and presses Enter; returns what it added to the console. Each answer
        /// goes to the next modal dialog the command opens: its text into the dialog's input and OK,
        /// "Yes"/"No" to a message box, null to cancel, or an action that works the dialog itself.
        /// </summary>
        public static string type(string command, params object[] answers)
        {
            int before = Console.Length;
            Queue<object> queue = new Queue<object>(answers);
            bool unexpected = false;
            HashSet<Form> answered = new HashSet<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !answered.Contains(f));
                if (dialog != null)
                {
                    // A dialog nobody expected is cancelled, and the test fails below. The answer
                    // runs after this tick, so a dialog it opens in turn gets the next answer.
                    answered.Add(dialog);
                    unexpected |= queue.Count == 0;
                    object next = queue.Count > 0 ? queue.Dequeue() : null;
                    dialog.BeginInvoke((MethodInvoker)(() => answer(dialog, next)));
                }
            };
            timer.Start();
            Input.Text = command;
            press(Keys.Return);
            timer.Stop();
            Assert.Empty(queue);
            Assert.False(unexpected, "unexpected dialog after: " + command);
            return Console.Length < before ? Console : Console.Substring(before);
        }

        private static void answer(Form dialog, object answer)
        {
            string text = answer as string;
            if (answer is Action<Form>)
            {
                ((Action<Form>)answer)(dialog);
            }
            else if (text == null)
            {
                dialog.DialogResult = DialogResult.Cancel;
            }
            else if (text == "Yes" || text == "No")
            {
                dialog.DialogResult = text == "Yes" ? DialogResult.Yes : DialogResult.No;
            }
            else
            {
                // The file dialogs' name box is their last plain ComboBox.
                Control input = dialog.Controls.Cast<Control>().LastOrDefault(c => c.GetType() == typeof(TextBox) || c.GetType() == typeof(ComboBox) || c is ListBox);
                if (input is ListBox)
                {
                    ((ListBox)input).SelectedIndex = int.Parse(text);
                }
                else if (input != null)
                {
                    input.Text = text;
                }
                if (dialog.AcceptButton != null)
                {
                    dialog.AcceptButton.PerformClick();
                }
                else
                {
                    dialog.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>The last line a command wrote before the prompt.</summary>
        public static string answerOf(string command, params object[] answers)
        {
            string[] lines = type(command, answers).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            return lines[lines.Length - 2];
        }

        /// <summary>Adds a task with the add command and returns its number.</summary>
        public static int addTask(string arguments, params object[] answers)
        {
            string message = answerOf("add " + arguments, answers);
            return int.Parse(Regex.Match(message, @"タスクNo\.(-?\d+)「").Groups[1].Value);
        }

        public static TaskData task(int sortID)
        {
            return TaskDataAccessor.getObject.getTask(sortID);
        }

        /// <summary>Empties the user's tables, for tests that read every task.</summary>
        public static void resetTasks()
        {
            using (SQLiteConnection cn = new SQLiteConnection("Data Source=user.db"))
            {
                cn.Open();
                SQLiteCommand cmd = cn.CreateCommand();
                cmd.CommandText = "DELETE FROM TBL_TASKS; DELETE FROM TBL_COMMENT; DELETE FROM TBL_TEMPLATE";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The first control of a dialog with the given text or of the given type and index.</summary>
        public static T control<T>(Form dialog, int index = 0) where T : Control
        {
            return dialog.Controls.OfType<T>().Where(c => c.GetType() == typeof(T)).ElementAt(index);
        }

        public static void click(Form dialog, string text)
        {
            dialog.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
        }

        /// <summary>The task panel, one string a row: its labels' texts joined by '|'.</summary>
        public static List<string> panelRows()
        {
            return Panel.Controls.Cast<Control>()
                .Select(row => string.Join("|", row.Controls.Cast<Control>().Select(label => label.Text)))
                .ToList();
        }

        public static Panel Panel { get { return (Panel)Form.Controls.Find("pnlTask", true)[0]; } }
    }
}
