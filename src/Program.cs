/*
 * Runs the canvas window as the application's main form, on an STA thread with visual styles
 * enabled.
 */
using System;
using System.Windows.Forms;

namespace RalsaBex.LANVITRO.Belrilor.Writimation {
    static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmCanvas());
        }
    }
}
