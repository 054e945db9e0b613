using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using quaneLor;
using Xunit;

// WinForms under Mono is not safe across threads: test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Presses a button as a user does and reads each dialog it opens (a message box or an alert
// window), closing it, since a modal dialog would block the test.
static class Ui
{
    public static List<string> Press(Control owner, string button)
    {
        Type box = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
        List<string> shown = new List<string>();
        using (Timer timer = new Timer { Interval = 50 })
        {
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    AlertWindow alert = f as AlertWindow;
                    if (alert != null) shown.Add(alert.LabelAlertName.Text + "|" + alert.LabelMessage.Text + "|" + alert.LabelDisplayUrl.Text);
                    else if (box.IsInstanceOfType(f)) shown.Add((string)box.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    else continue;
                    f.Close();
                }
            };
            timer.Start();
            Control c = owner.Controls[button];
            if (c is RadioButton) ((RadioButton)c).PerformClick(); else ((Button)c).PerformClick();
        }
        return shown;
    }
}
