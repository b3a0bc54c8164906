using System;
using System.Windows.Forms;

namespace AEDManager
{
    public partial class BackgroundTaskStatusBox : Form
    {
        public BackgroundTaskStatusBox()
        {
            InitializeComponent();
        }

        // Make the method wait until the parent has completed its work
        public static void WaitFor(Form f, MethodInvoker mi)
        {
            // ShowDialog blocks the caller but keeps pumping messages, so the worker's f.Invoke
            // can still reach the UI thread and close the box.
            var statusbox = new BackgroundTaskStatusBox();              // create a status box
            var t1 = new System.Threading.Thread(delegate () {          // Thread to wait for work to complete
                // An exception thrown here is not caught on this thread. Use WaitForCatchException
                // when the work can throw.
                mi.Invoke();                                            // Do the work
                f.Invoke((MethodInvoker)delegate () {                   // Make sure actions are delegated back to UI thread
                    statusbox.Close();                                  // Close the status box
                });
            });
            t1.Start();                                                 // Start work
            statusbox.ShowDialog(f);                                    // Show progress box, and halt execution of UI thread
        }

        // Same as above, except with exception catching
        public static void WaitForCatchException(Form f, MethodInvoker mi)
        {
            var statusbox = new BackgroundTaskStatusBox();              // create a status box
            var t1 = new System.Threading.Thread(delegate () {          // Thread to wait for work to complete
                Exception tEx = null;
                try { 
                    mi.Invoke();                                        // Do the work
                } catch (Exception ex) {
                    // The exception is kept until the status box is closed, so the error is
                    // reported after the modal box is gone.
                    tEx = ex;                                           // Store Exception
                }
                f.Invoke((MethodInvoker)delegate () {                   // Make sure actions are delegated back to UI thread
                    statusbox.Close();                                  // Close the status box
                });
                // This runs after the Close call has completed on the UI thread, so the message
                // never appears while the wait box is still up.
                if (tEx != null)
                    f.Invoke((MethodInvoker)delegate() { MessageBox.Show(Localize.LocalMessage("localized_string_error", "M1501") + tEx.ToString()); });
                                                                        // Show Exception if needed
            });
            t1.Start();                                                 // Start work
            statusbox.ShowDialog(f);                                    // Show progress box, and halt execution of UI thread
        }

        // Just execute the work in a thread, and return
        public static void WaitForNoUI(MethodInvoker mi)
        {
            // Returns at once with no status box and no exception handling. Work passed here must
            // marshal any UI access itself.
            var t1 = new System.Threading.Thread(() => {               // Thread to wait for work to complete
                mi.Invoke();                                            // Do the work
            });
            t1.Start();                                                 // Start work
        }


        private void LocalizeForm()
        {
            Localize localizedString = new Localize(this);
            labelMain.Text = localizedString.LocalString("localized_msg_Please_Wait");      //Label: Please Wait ...
            Text = localizedString.LocalString("localized_msg_Operation_In_Progress");      //Text: Operation in progress
        }

        /// <summary>
        /// Localized texts replace the designer defaults before the box is first shown.
        /// </summary>
        private void BackgroundTaskStatusBox_Load(object sender, EventArgs e)
        {
            LocalizeForm();        	
        }





    }
}
