/*
 * Groups the WinForms message helpers: a processing-counter form configured through static fields
 * on frmProcessCounter, standard warning and yes/no boxes, a custom info box, a typed-keyword
 * confirmation dialog that exchanges text through Helper statics, a constructor that flashes a
 * control's colors, and a tray balloon. Waits are done by letting a BackgroundWorker sleep while
 * the caller spins Application.DoEvents, so the UI keeps processing messages while the call
 * blocks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ELNEBEX.UI;

namespace ELNEBEX.BusinessLogic.messages
{
    class showAlert // alerts that are generated within the system
    {
        /// <summary>
        /// The statics are assigned before the form is constructed. The method then pumps messages
        /// for about 300 ms so the form can paint before returning.
        /// </summary>
        public static void getProcessingCounter(string pCounterHeader, string pCounterStatement, int pCounterStatementDisplayTimerAfterComplete = 3000)
        {
            frmProcessCounter.processingStatementHeader = pCounterHeader;
            frmProcessCounter.processingStatement = pCounterStatement;
            frmProcessCounter.processingStatementDisplayTime = pCounterStatementDisplayTimerAfterComplete;

            frmProcessCounter _notify = new frmProcessCounter();
            _notify.Show();

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (s, ee) =>
            {
                System.Threading.Thread.Sleep(300);
                return;
            };
            bw.RunWorkerCompleted += (s, ee) =>
            {
                return;
            };

            bw.RunWorkerAsync();
            while (bw.IsBusy)
                Application.DoEvents();
        }
        /// <summary>
        /// A call with only two strings binds to this overload rather than the three-parameter one,
        /// because C# prefers the candidate with no omitted optional arguments. It only updates the
        /// text, and a blank header keeps the previous one.
        /// </summary>
        public static void getProcessingCounter(string pCounterHeader = "", string pCounterStatement = "")
        {
            frmProcessCounter.processingStatement = pCounterStatement;
            frmProcessCounter.processingStatementHeader = pCounterHeader == "" ? frmProcessCounter.processingStatementHeader : pCounterHeader;
        }
        /// <summary>
        /// show warning messages
        /// </summary>
        /// <param name="warning"></param>
        /// <param name="title"></param>
        public static void msg_Warning(string warning, string title)
        {
            MessageBox.Show(warning, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Returns the strings "Yes" or "No"; the default button is No, and any result other than
        /// Yes gives "No".
        /// </summary>
        public static string msg_Question(string question, string title)
        {
            string answer = "No";
            System.Windows.Forms.DialogResult _answer = MessageBox.Show(question, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (_answer == System.Windows.Forms.DialogResult.Yes) { answer = "Yes"; }
            return answer;
        }

        /// <summary>
        /// Hold the text of the latest msg_Info call; they are set just before frmMyMessageBox is
        /// created.
        /// </summary>
        static public string _info = "", _title = "";

        public static void msg_Info(string information, string title)
        {

            Form activeForm = Form.ActiveForm;
            // When called off the active form's UI thread, the call re-enters itself on that
            // thread via Invoke.
            if (activeForm != null && activeForm.InvokeRequired)
            {
                activeForm.Invoke(new Action(() => msg_Info(information, title)));
            }
            else
            {
                _info = information; _title = title;
                frmMyMessageBox _frmMyMessageBox = new frmMyMessageBox();
                _frmMyMessageBox.TopMost = true;

                Form _ownerForm = (activeForm ?? Form.ActiveForm);

                // The dialog is owned by the active form only when that form is visible; otherwise
                // it opens unowned. Either way ShowDialog blocks until it closes.
                if (_ownerForm != null && _ownerForm != _frmMyMessageBox && _ownerForm.Visible)
                {
                    _frmMyMessageBox.ShowDialog(_ownerForm);
                }
                else
                {
                    _frmMyMessageBox.ShowDialog();
                }
            }
        }



        /// <summary>
        /// Feature that takes messages and shows them as authorization check
        /// displays message send from paramter inputs
        /// </summary>
        /// <param name="ok_keyword"></param>
        /// <param name="msgTitleSrc"></param>
        /// <param name="msgInstructionSrc"></param>
        /// <param name="msgPlaceHolderSrc"></param>
        /// <param name="msgPlaceHolderNewTitleSrc"></param>
        /// <param name="msgPlaceHolderNewValueSrc"></param>
        /// <returns></returns>
        public static confirmActionResponse confirmActionWithResponseData(string ok_keyword, string msgTitleSrc, string msgInstructionSrc,
                                                                              string msgPlaceHolderSrc, string msgPlaceHolderNewTitleSrc = "", string msgPlaceHolderNewValueSrc = "")
        {
            confirmActionResponse data = new confirmActionResponse();
            string answer = "No";
            frmInputCommands _notify = new frmInputCommands();
            _notify.TopMost = true;

            Helper.msgHeader = msgTitleSrc;
            Helper.msgInstruction = msgInstructionSrc;
            Helper.msgPlaceHolder = msgPlaceHolderSrc;
            // A placeholder that does not mention the keyword is replaced with an instruction to
            // type it in capitals.
            if (!msgPlaceHolderSrc.Contains(ok_keyword))
            { Helper.msgPlaceHolder = "Type '" + ok_keyword + "', in caps, here"; }
            Helper.msgPlaceHolderNewHeader = msgPlaceHolderNewTitleSrc;
            Helper.msgPlaceHolderNewValue = msgPlaceHolderNewValueSrc;
            System.Windows.Forms.DialogResult _answer = _notify.ShowDialog();

            // Any result other than OK clears both entries, which forces the answer to "No".
            if (_answer != System.Windows.Forms.DialogResult.OK)
            {
                Helper.msgPlaceHolder = "";
                Helper.msgPlaceHolderNewValue = "";
            }
            // The answer is "Yes" only when either entry matches the keyword exactly, case
            // included; for example, keyword "DELETE" with input "delete" gives "No".
            if (Helper.msgPlaceHolder != "" && Helper.msgPlaceHolder.Equals(ok_keyword, System.StringComparison.Ordinal)) { answer = "Yes"; }
            if ((Helper.msgPlaceHolderNewValue != "" && Helper.msgPlaceHolderNewValue.Equals(ok_keyword, System.StringComparison.Ordinal))) { answer = "Yes"; }

            data.answer_ = answer; data.userEntry_1 = Helper.msgPlaceHolder; data.userEntry_2 = Helper.msgPlaceHolderNewValue;
            return data;
        }

        /// <summary>
        /// answer_ is "Yes" or "No"; userEntry_1 and userEntry_2 return the two texts the dialog
        /// left in Helper.
        /// </summary>
        public class confirmActionResponse { public string answer_ { get; set; } public string userEntry_1 { get; set; } public string userEntry_2 { get; set; } }
        public class authorizeMessage { public string msgHeader { get; set; } public string msgInstruction { get; set; } public string msgPlaceHolder { get; set; } }


        #region Pop up notification

        /// <summary>
        /// Funtion to show messages in results and also specify time for disappearance
        /// </summary>
        /// <param name="displayControl"></param>
        /// <param name="txtMessage"></param>
        /// <param name="displayForMilliseconds"></param>
        public showAlert(System.Windows.Forms.Control displayControl, string txtMessage, int displayForMilliseconds = 2000)
        {
            // The constructor blocks for about three display periods while pumping messages: red
            // and white for one period, the Info style for the next, red again, then Info. With
            // the default 2000 ms that is about six seconds.
            displayControl.Text = txtMessage;
            displayControl.Font = new System.Drawing.Font(Helper.font_name_black, 12, FontStyle.Regular);
            displayControl.BackColor = Color.FromName("DarkRed");
            displayControl.ForeColor = Color.FromName("White");
            try
            {
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += (s, ee) =>
                {
                    System.Threading.Thread.Sleep(displayForMilliseconds);
                    return;
                };
                bw.RunWorkerCompleted += (s, ee) =>
                {

                    // A nested worker inside this completion handler produces the second red phase
                    // before the outer wait loop ends.
                    displayControl.Font = new System.Drawing.Font(Helper.font_name_semibold, 10, FontStyle.Regular);
                    displayControl.BackColor = Color.FromName("Info");
                    displayControl.ForeColor = Color.FromName("Black");


                    try
                    {
                        BackgroundWorker bw2 = new BackgroundWorker();
                        bw2.DoWork += (s2, ee2) =>
                        {
                            System.Threading.Thread.Sleep(displayForMilliseconds);
                            return;
                        };
                        bw2.RunWorkerCompleted += (s2, ee2) =>
                        {
                            displayControl.Font = new System.Drawing.Font(Helper.font_name_black, 12, FontStyle.Regular);
                            displayControl.BackColor = Color.FromName("DarkRed");
                            displayControl.ForeColor = Color.FromName("White");
                            return;
                        };

                        bw2.RunWorkerAsync();
                        while (bw2.IsBusy)
                            Application.DoEvents();
                    }
                    catch
                    { }
                    return;
                };

                bw.RunWorkerAsync();
                while (bw.IsBusy)
                    Application.DoEvents();
            }
            catch
            { }

            // Final pass: after one more period the control is left in the Info and black style.
            try
            {
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += (s, ee) =>
                {
                    System.Threading.Thread.Sleep(displayForMilliseconds);
                    return;
                };
                bw.RunWorkerCompleted += (s, ee) =>
                {
                    displayControl.Font = new System.Drawing.Font(Helper.font_name_semibold, 10, FontStyle.Regular);
                    displayControl.BackColor = Color.FromName("Info");
                    displayControl.ForeColor = Color.FromName("Black");
                    return;
                };

                bw.RunWorkerAsync();
                while (bw.IsBusy)
                    Application.DoEvents();
            }
            catch
            { }

        }
        #endregion


        ///<summary>
        /// This is a feature to show up notify icon, to notify user of something
        /// </summary>
        /// <param name="notifyIcon"></param>
        /// <param name="NotifyText"></param>
        /// <param name="BalloonTipText"></param>
        /// <param name="BalloonTipTitle"></param>
        /// <param name="toolTipIcon"></param>
        /// <param name="timeOut"></param>
        public static void showNotifyIcon(NotifyIcon notifyIcon, string NotifyText, string BalloonTipText, string BalloonTipTitle, ToolTipIcon toolTipIcon = ToolTipIcon.Info, int timeOut = 2000)
        {
            notifyIcon.Text = NotifyText;
            notifyIcon.BalloonTipText = BalloonTipText;
            notifyIcon.BalloonTipTitle = BalloonTipTitle;
            notifyIcon.BalloonTipIcon = toolTipIcon;
            // The icon is made visible before ShowBalloonTip, which shows the balloon for timeOut
            // milliseconds.
            notifyIcon.Visible = true;
            notifyIcon.ShowBalloonTip(timeOut);
        }
    }
}
