using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Breath_of_Fire_4_Editor;
using Xunit;

// One window at a time: the dialogs are found through Application.OpenForms.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EditorTests
{
    /// <summary>
    /// The editor's window, shown and driven through its own controls. A timer answers each
    /// modal dialog (message box or file dialog) with its accept button, or with Cancel once
    /// CancelNext is set, and keeps the message texts.
    /// </summary>
    sealed class EditorWindow : IDisposable
    {
        public readonly Form1 Form = new Form1();
        public readonly List<string> Messages = new List<string>();
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public bool CancelNext;
        readonly Timer answerer = new Timer { Interval = 20 };

        public EditorWindow()
        {
            Directory.CreateDirectory(Folder);
            Form.Show();
            Get<SaveFileDialog>("sfd").InitialDirectory = Folder;
            answerer.Tick += Answer;
            answerer.Start();
        }

        void Answer(object sender, EventArgs e)
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Messages.Add(text == null ? dialog.Text : (string)text.GetValue(dialog));
                IButtonControl button = CancelNext && dialog.CancelButton != null ? dialog.CancelButton : dialog.AcceptButton;
                CancelNext &= button != dialog.CancelButton;
                button.PerformClick();
            }
        }

        public T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public NumericUpDown Number(string name) { return Get<NumericUpDown>(name); }

        public string Text(string name) { return Get<Control>(name).Text; }

        /// <summary>Types text into a number field, then validates it as leaving the field does.</summary>
        public void Type(string name, string text)
        {
            NumericUpDown field = Number(name);
            field.Text = text;
            typeof(NumericUpDown).GetMethod("ValidateEditText", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(field, null);
        }

        public bool Said(string start) { return Messages.Any(m => m.StartsWith(start)); }

        /// <summary>Writes the image to a file in the folder and opens it with the Open button.</summary>
        public string Open(byte[] image, string name = "image.bin")
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllBytes(path, image);
            Get<OpenFileDialog>("ofd").FileName = path;
            Click("Open");
            return path;
        }

        /// <summary>Clicks a button or radio button, on its page as a user would.</summary>
        public void Click(string name)
        {
            Control control = Show(name);
            if (control is RadioButton)
                ((RadioButton)control).PerformClick();
            else
                ((Button)control).PerformClick();
        }

        /// <summary>Puts the caret on a line of a list and raises its Click.</summary>
        public void ClickLine(string list, int line)
        {
            RichTextBox box = (RichTextBox)Show(list);
            box.Select(box.GetFirstCharIndexFromLine(line), 0);
            Raise(box, "OnClick");
        }

        public void Raise(Control control, string method)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public void PatchInPlace()
        {
            Get<CheckBox>("copyChkBox").Checked = false;
            Click("Patch1");
        }

        Control Show(string name)
        {
            Control control = Get<Control>(name);
            for (Control parent = control; parent != null; parent = parent.Parent)
                if (parent is TabPage)
                    Get<TabControl>("tabControl1").SelectedTab = (TabPage)parent;
            return control;
        }

        public void Dispose()
        {
            answerer.Stop();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            Form.Dispose();
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>Test images: zeros, the region text at 0xCAF2 and the bytes a test plants.</summary>
    static class Image
    {
        public static byte[] New(string region = "3.24")
        {
            byte[] image = new byte[0x20000];
            Put(image, 0xCAF2, Encoding.ASCII.GetBytes(region));
            return image;
        }

        public static void Put(byte[] image, int at, params byte[] bytes) { bytes.CopyTo(image, at); }

        public static void Put16(byte[] image, int at, int value) { Put(image, at, (byte)value, (byte)(value >> 8)); }

        public static int Get16(byte[] image, int at) { return image[at] | image[at + 1] << 8; }
    }
}
