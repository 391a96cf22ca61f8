using System;
using System.Windows.Forms;

namespace SeismicLog {
  static class Program {
    private static volatile SplashFormBase splash;
    private static System.Threading.AutoResetEvent splashReady;
    private static SeismicForm mainForm;
    private static bool allowed;

    [STAThread]
    static void Main() {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      mainForm = new SeismicForm();
      mainForm.Notification += new EventHandler(MainForm_InitializationCompleted);
      splashReady = new System.Threading.AutoResetEvent(false);
      SplashScreen();
      System.Threading.Thread.Sleep(100);
      mainForm.StartInitialization();
      // Waits until the splash thread has assigned the form; the splash may close at once after.
      splashReady.WaitOne();
      splashReady.Close();
      splashReady = null;

      while (splash != null) { }
      if (allowed)
        Application.Run(mainForm);
      else
        MessageBox.Show("This PC Not Allowed");
    }

    private static void MainForm_InitializationCompleted(Object sender, EventArgs e) {
      // Access is granted whenever the event is raised with a non-null sender.
      allowed = sender != null;
      // Invoke runs the close on the splash thread that created the form. Setting splash to null
      // is what releases the wait in Main.
      splash.Invoke(new Action(delegate () {
        splash.Close();
        splash.Dispose();
        splash = null;
      }));
    }

    static void SplashScreen() {
      System.Threading.Thread thread = new System.Threading.Thread(delegate () {
        splash = new SplashForm();
        splash.Cancel += new EventHandler((object obj, EventArgs e) => {
          // Cancelling ends the whole process with exit code 1, so the main window never opens.
          Environment.Exit(1);
        });
        splashReady.Set();
        Application.Run(splash);
        splash = null;
      });

      // The splash thread runs in the background so it cannot keep the process alive, and it is
      // STA because Windows Forms needs that.
      thread.IsBackground = true;
      thread.SetApartmentState(System.Threading.ApartmentState.STA);
      thread.Start();
      System.Threading.Thread.Sleep(1);
    }
  }
}
