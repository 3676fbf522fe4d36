using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Fenvito.Tests.units
{
    /// <summary>
    /// Answers the modal dialogs that code under test opens (Mono's file dialogs and message
    /// boxes): a file dialog gets the given path, a message box is confirmed (Yes or OK). The texts
    /// of the message boxes are kept.
    /// </summary>
    public sealed class Dialoge : IDisposable
    {
        public readonly List<string> Meldungen = new List<string>();
        private readonly Queue<string> pfade;
        private readonly Timer timer = new Timer { Interval = 50 };
        private const BindingFlags Alle = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public Dialoge(params string[] Pfade)
        {
            pfade = new Queue<string>(Pfade);
            timer.Tick += Beantworten;
            timer.Start();
        }

        private void Beantworten(object sender, EventArgs e)
        {
            List<Form> offen = new List<Form>();
            foreach (Form f in Application.OpenForms) offen.Add(f);
            foreach (Form f in offen)
            {
                if (!f.Visible) continue;
                Type t = f.GetType();
                if (t.Name == "DialogForm")
                {
                    object dlg = t.GetField("owner", Alle).GetValue(f);
                    if (f.Tag == this) continue;
                    f.Tag = this;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Alle).GetValue(dlg)).Text = pfade.Dequeue();
                    // Clicked after this tick, so that a message box it opens is answered too.
                    f.BeginInvoke(new Action(() => typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Alle).Invoke(dlg, new object[] { null, EventArgs.Empty })));
                }
                else if (t.Name == "MessageBoxForm")
                {
                    Meldungen.Add((string)t.GetField("msgbox_text", Alle).GetValue(f));
                    MessageBoxButtons b = (MessageBoxButtons)t.GetField("msgbox_buttons", Alle).GetValue(f);
                    f.DialogResult = b == MessageBoxButtons.YesNo || b == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }

        /// <summary>Calls a private method of the object, as its own button or menu does.</summary>
        public static object Aufrufen(object obj, string methode, params object[] args)
        {
            try
            {
                return obj.GetType().GetMethod(methode, Alle).Invoke(obj, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }
    }
}
