/*
 * Records one open window by its native handle, name and opening time, reports how long it has
 * been open, and closes forms by handle. Each duration property reads DateTime.Now on every call,
 * so two reads give different values, and an exception from the subtraction yields 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
/// <summary>
/// I use AppWindowsOpen.closeForm() because I want low coupling and cant risk uising
/// me.close() because side effects could occur not that form.close has side effects but
/// loose coupling is a good idea.
/// </summary>
namespace ELNEBEX.UI
{
    public class AppWindowsOpen
    {
        public nint windowID { get; set; }
        public String windowName { get; set; }
        public DateTime timeOpened { get; set; }
        /// <summary>
        /// Elapsed seconds since timeOpened. For a window opened 90 seconds ago this returns about
        /// 90, and the minute and hour properties below return about 1.5 and 0.025.
        /// </summary>
        public double windowOpenedDuration
        {
            get { 
                double timeDiff  = 0;
                DateTime now = DateTime.Now;
                try { timeDiff = now.Subtract(timeOpened).TotalSeconds; }
                catch { }
               
                return timeDiff;
                    }
        }
        public double windowOpenedDurationMinutes
        {
            get {
                double timeDiff = 0;
                DateTime now = DateTime.Now;
                try { timeDiff = now.Subtract(timeOpened).TotalMinutes; }
                catch { }

                return timeDiff;
            }


        }
        public double windowOpenedDurationHours
        {
            get {
                double timeDiff = 0;
                DateTime now = DateTime.Now;
                try { timeDiff = now.Subtract(timeOpened).TotalHours; }
                catch { }

                return timeDiff;
            }
        }

        /// <summary>
        /// A null argument selects the shared Helper.appWindowsOpen list. A zero handle, or a
        /// handle that Control.FromHandle does not resolve to a Form, is skipped. An exception from
        /// one Close is swallowed, so the remaining windows are still tried.
        /// </summary>
        public static void closeForm(List<AppWindowsOpen> windowIDs = null)
        {
            List<AppWindowsOpen> windowObjects = Helper.appWindowsOpen;
            if (windowIDs != null) { windowObjects = windowIDs; }
            foreach (AppWindowsOpen windowObject in windowObjects)
            {
                try
                {
                    IntPtr _handle_frm = windowObject.windowID;
                    Form frm_tmp = (_handle_frm == IntPtr.Zero ? null : Control.FromHandle(_handle_frm) as Form);
                    if (frm_tmp != null)
                    {
                        frm_tmp.Close();
                    }
                }
                catch { }
            }
        }
    }
}
