using System;
using System.IO;
using System.Windows.Forms;
using DAQNavi_Property_Assistant;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PropertyAssistant.Tests
{
    /// <summary>
    /// Opens the dialog as the example caller does and lets a test act as its user.
    /// </summary>
    static class DialogDriver
    {
        /// <summary>
        /// Points the stand-in at a devices file under tests/, or at its shipped demo devices for null.
        /// </summary>
        public static void UseDevices(string file)
        {
            Environment.SetEnvironmentVariable("BDAQ_DEVICES",
                file == null ? null : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
        }

        /// <summary>
        /// Puts the six saved values, if any, into Config, shows the dialog modally and runs the
        /// user's steps once its message loop runs; the dialog is closed afterwards if they leave it open.
        /// </summary>
        public static main Open(Action<main> user, params string[] saved)
        {
            main dialog = new main();
            if (saved.Length == 6)
            {
                dialog.Config.FunctionName = saved[0];
                dialog.Config.DeviceDescription = saved[1];
                dialog.Config.ModuleIndex = saved[2];
                dialog.Config.PropertyName = saved[3];
                dialog.Config.PropertyValue1 = saved[4];
                dialog.Config.PropertyValue2 = saved[5];
            }
            Exception error = null;
            Timer timer = new Timer();
            timer.Interval = 1;
            timer.Tick += delegate
            {
                timer.Stop();
                try
                {
                    user(dialog);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                if (dialog.Visible)
                {
                    dialog.Close();
                }
            };
            timer.Start();
            dialog.ShowDialog();
            timer.Dispose();
            if (error != null)
            {
                throw new Exception("The user's steps failed", error);
            }
            return dialog;
        }

        /// <summary>
        /// Runs the user's step and closes each Notice message box it shows; returns how many.
        /// </summary>
        public static int CloseNotices(Action step)
        {
            int closed = 0;
            Timer timer = new Timer();
            timer.Interval = 1;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Visible && form.Text == "Notice")
                    {
                        form.Close();
                        closed++;
                        break;
                    }
                }
            };
            timer.Start();
            step();
            timer.Dispose();
            return closed;
        }

        public static ComboBox Combo(this main dialog, string name)
        {
            return (ComboBox)dialog.Find(name);
        }

        public static string[] Items(this main dialog, string name)
        {
            ComboBox combo = dialog.Combo(name);
            string[] items = new string[combo.Items.Count];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = combo.Items[i].ToString();
            }
            return items;
        }

        public static string Selected(this main dialog, string name)
        {
            object item = dialog.Combo(name).SelectedItem;
            return item == null ? null : item.ToString();
        }

        public static Control Find(this main dialog, string name)
        {
            return dialog.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Chooses the item of that text, as a user picks it from the list.
        /// </summary>
        public static void Choose(this main dialog, string name, string text)
        {
            ComboBox combo = dialog.Combo(name);
            foreach (object item in combo.Items)
            {
                if (item.ToString() == text)
                {
                    combo.SelectedItem = item;
                    return;
                }
            }
            throw new ArgumentException(name + " has no item " + text);
        }

        public static void Press(this main dialog, string name)
        {
            ((Button)dialog.Find(name)).PerformClick();
        }
    }
}
