/*
 * Nested helper types of the download task control, each holding the owner control plus a task or
 * a message and exposing one method that acts on the owner's controls. FailedTilesPrompt either
 * re-downloads a task's failed tiles at once, when the owner's auto-download menu value is on, or
 * first asks through an alert balloon. TaskMenuStateUpdater turns the selected task's display
 * status into enabled flags on two parallel sets of menu items. LogMessageDisplay can raise a
 * toast and always writes a timestamped line to the owner's info label. The public fields are read
 * without null checks, so callers must set them before calling the methods.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using GalbeRo.Business;
using GalbeRo.Business.Download;
using DevComponents.DotNetBar;
using GalbeRo.UI.MetroForms.Forms;
namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class DownLoadTaskControl : UserControl
    {
        private sealed partial class FailedTilesPrompt
        {
            /// <summary>
            /// Re-downloads the task's failed tiles, asking first unless auto-download is on;
            /// ticking the balloon's checkbox turns auto-download on, so later calls skip the
            /// balloon.
            /// </summary>
            public void PromptDownloadFailedTiles()
            {
                // Auto-download on means no balloon is shown and the download starts straight
                // away.
                if (owner.menuAutoDownload.Value)
                {
                    DownloadTaskFactory.DownloadFailedTiles(task);
                    return;
                }

                // The balloon text is the task name, a colon and the failed count read from the
                // database, then a newline; a task named "A" with 12 failures gives "A: 12" and a
                // line break.
                string info = string.Format("{0}: {1}{2}", task.Name, task.FailedCountFromDB, Environment.NewLine);
                AlertBalloon balloon = new AlertBalloon();
                // The working area is taken from the screen that shows owner, not the primary
                // screen.
                Rectangle workingArea = Screen.GetWorkingArea(owner);
                // Puts the balloon in the bottom-right corner of the working area of the screen
                // that shows owner, so it stays clear of the taskbar.
                balloon.Location = new Point(workingArea.Right - balloon.Width, workingArea.Bottom - balloon.Height);
                // With AutoClose set, the balloon closes itself after a timeout of 60 if nobody
                // answers it.
                balloon.AutoClose = true;
                balloon.AutoCloseTimeOut = 60;
                balloon.AlertAnimation = eAlertAnimation.BottomToTop;
                balloon.AlertAnimationDuration = 300;
                balloon.Info = info;
                balloon.ShowToolBar = true;
                // The toolbar and checkbox are shown so the user can answer and can tick the box
                // read further down.
                balloon.ShowCheckBox = true;
                // Any result other than Yes returns without downloading or changing the
                // auto-download setting.
                if (balloon.ShowDialog() != DialogResult.Yes)
                {
                    return;
                }

                // Saving the tick in menuAutoDownload.Value makes every later call take the early
                // path at the top of this method.
                if (balloon.Checked)
                {
                    owner.menuAutoDownload.Value = true;
                }

                DownloadTaskFactory.DownloadFailedTiles(task);
            }
        }

        /// <summary>
        /// Enables or disables the owner's toolbar items (menu*) and context menu items (TSMI*) to
        /// match what the selected task can do in its current state.
        /// </summary>
        private sealed class TaskMenuStateUpdater
        {
            public DownLoadTaskControl owner;
            public DownloadTask task;

            /// <summary>
            /// The grid check only tests that a row is selected and tagged; the switch then reads
            /// the task field, not the row tag, so the status comes from whatever task this object
            /// holds.
            /// </summary>
            public void UpdateMenuState()
            {
                // With no selected row, or a row without a tag, every action is disabled;
                // menuAutoDownload is never touched by this method.
                if (owner.dataGridViewXTasks.SelectedRows.Count < 1 || owner.dataGridViewXTasks.SelectedRows[0].Tag == null)
                {
                    owner.menuStart.Enabled = false;
                    owner.menuPause.Enabled = false;
                    owner.menuStop.Enabled = false;
                    owner.menuDelete.Enabled = false;
                    owner.menuDownloadFailedTiles.Enabled = false;
                    owner.menuRectify.Enabled = false;
                    owner.menuExport.Enabled = false;
                    owner.TSMIStart.Enabled = false;
                    owner.TSMIStop.Enabled = false;
                    owner.TSMIDelete.Enabled = false;
                    owner.TSMIDownloadFailedTiles.Enabled = false;
                    owner.TSMIRectifyDownloadData.Enabled = false;
                    owner.TSMIExport.Enabled = false;
                    return;
                }

                // Only Downloading enables pause, and only Stopped and Paused enable start.
                // Failed-tile download is offered only for Failed and CompletedWithFailures.
                // Rectify and export are offered only for the three finished states.
                switch (task.DisplayStatus)
                {
                    case DownloadDisplayStatus.CompletedWithFailures:
                        owner.menuStart.Enabled = false;
                        owner.menuPause.Enabled = false;
                        owner.menuStop.Enabled = false;
                        owner.menuDelete.Enabled = true;
                        owner.menuDownloadFailedTiles.Enabled = true;
                        // Export is enabled only while the task's ExportParam is null, so a task
                        // that already has one cannot be exported again from this menu.
                        owner.menuExport.Enabled = task.ExportParam == null;
                        owner.TSMIStart.Enabled = false;
                        owner.TSMIStop.Enabled = false;
                        owner.TSMIDelete.Enabled = true;
                        owner.TSMIDownloadFailedTiles.Enabled = true;
                        owner.menuRectify.Enabled = true;
                        owner.TSMIRectifyDownloadData.Enabled = true;
                        owner.TSMIExport.Enabled = task.ExportParam == null;
                        break;
                    // While downloading, delete, rectify and export are all off, so a running task
                    // cannot be removed from here.
                    case DownloadDisplayStatus.Downloading:
                        owner.menuStart.Enabled = false;
                        owner.menuPause.Enabled = true;
                        owner.menuStop.Enabled = true;
                        owner.menuDelete.Enabled = false;
                        owner.menuDownloadFailedTiles.Enabled = false;
                        owner.menuRectify.Enabled = false;
                        owner.menuExport.Enabled = false;
                        owner.TSMIStart.Enabled = false;
                        owner.TSMIStop.Enabled = true;
                        owner.TSMIDelete.Enabled = false;
                        owner.TSMIDownloadFailedTiles.Enabled = false;
                        owner.TSMIRectifyDownloadData.Enabled = false;
                        owner.TSMIExport.Enabled = false;
                        break;
                    // Failed gets exactly the same flags as CompletedWithFailures.
                    case DownloadDisplayStatus.Failed:
                        owner.menuStart.Enabled = false;
                        owner.menuPause.Enabled = false;
                        owner.menuStop.Enabled = false;
                        owner.menuDelete.Enabled = true;
                        owner.menuDownloadFailedTiles.Enabled = true;
                        owner.menuExport.Enabled = task.ExportParam == null;
                        owner.TSMIStart.Enabled = false;
                        owner.TSMIStop.Enabled = false;
                        owner.TSMIDelete.Enabled = true;
                        owner.TSMIDownloadFailedTiles.Enabled = true;
                        owner.menuRectify.Enabled = true;
                        owner.TSMIRectifyDownloadData.Enabled = true;
                        owner.TSMIExport.Enabled = task.ExportParam == null;
                        break;
                    // Completed matches the two failure states except that the failed-tile
                    // download items stay disabled.
                    case DownloadDisplayStatus.Completed:
                        owner.menuStart.Enabled = false;
                        owner.menuPause.Enabled = false;
                        owner.menuStop.Enabled = false;
                        owner.menuDelete.Enabled = true;
                        owner.menuDownloadFailedTiles.Enabled = false;
                        owner.menuExport.Enabled = task.ExportParam == null;
                        owner.TSMIStart.Enabled = false;
                        owner.TSMIStop.Enabled = false;
                        owner.TSMIDelete.Enabled = true;
                        owner.TSMIDownloadFailedTiles.Enabled = false;
                        owner.menuRectify.Enabled = true;
                        owner.TSMIRectifyDownloadData.Enabled = true;
                        owner.TSMIExport.Enabled = task.ExportParam == null;
                        break;
                    // A stopped task can be restarted or deleted but not stopped again.
                    case DownloadDisplayStatus.Stopped:
                        owner.menuStart.Enabled = true;
                        owner.menuPause.Enabled = false;
                        owner.menuStop.Enabled = false;
                        owner.menuDelete.Enabled = true;
                        owner.menuDownloadFailedTiles.Enabled = false;
                        owner.menuRectify.Enabled = false;
                        owner.menuExport.Enabled = false;
                        owner.TSMIStart.Enabled = true;
                        owner.TSMIStop.Enabled = false;
                        owner.TSMIDelete.Enabled = true;
                        owner.TSMIDownloadFailedTiles.Enabled = false;
                        owner.TSMIRectifyDownloadData.Enabled = false;
                        owner.TSMIExport.Enabled = false;
                        break;
                    // A paused task can be resumed or stopped, but delete stays off until it is
                    // stopped.
                    case DownloadDisplayStatus.Paused:
                        owner.menuStart.Enabled = true;
                        owner.menuPause.Enabled = false;
                        owner.menuStop.Enabled = true;
                        owner.menuDelete.Enabled = false;
                        owner.menuDownloadFailedTiles.Enabled = false;
                        owner.menuRectify.Enabled = false;
                        owner.menuExport.Enabled = false;
                        owner.TSMIStart.Enabled = true;
                        owner.TSMIStop.Enabled = true;
                        owner.TSMIDelete.Enabled = false;
                        owner.TSMIDownloadFailedTiles.Enabled = false;
                        owner.TSMIRectifyDownloadData.Enabled = false;
                        owner.TSMIExport.Enabled = false;
                        break;
                    // Any other status leaves only the two delete items enabled.
                    default:
                        owner.menuStart.Enabled = false;
                        owner.menuPause.Enabled = false;
                        owner.menuStop.Enabled = false;
                        owner.menuDelete.Enabled = true;
                        owner.menuDownloadFailedTiles.Enabled = false;
                        owner.menuRectify.Enabled = false;
                        owner.menuExport.Enabled = false;
                        owner.TSMIStart.Enabled = false;
                        owner.TSMIStop.Enabled = false;
                        owner.TSMIDelete.Enabled = true;
                        owner.TSMIDownloadFailedTiles.Enabled = false;
                        owner.TSMIRectifyDownloadData.Enabled = false;
                        owner.TSMIExport.Enabled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Shows one log message, optionally as a toast whose kind is picked by promptType, and
        /// always on the owner's info label.
        /// </summary>
        private sealed class LogMessageDisplay
        {
            public DownLoadTaskControl owner;
            public string logMessage;
            public bool isPrompt;
            public int promptType;

            public void ShowLog()
            {
                // When isPrompt is false no toast appears and only the label below changes.
                if (isPrompt)
                {
                    // promptType 0 gives a prompt shown for 5 at the middle centre, and 1 a
                    // warning for 5 at the top centre. Any other value, such as 2 or -1, gives an
                    // error shown for 7 at the middle centre.
                    if (promptType == 0)
                    {
                        PromptUtilX.PromptX(owner, logMessage, 5, eToastPosition.MiddleCenter);
                    }
                    else if (promptType == 1)
                    {
                        PromptUtilX.WarnX(owner, logMessage, 5, eToastPosition.TopCenter);
                    }
                    else
                    {
                        PromptUtilX.ErrorX(owner, logMessage, 7, eToastPosition.MiddleCenter);
                    }
                }

                // The label shows DateTime.Now in the current culture's default format, then ": "
                // and the message, replacing the previous text.
                owner.infoLabel.Text = string.Format("{0}: {1}", DateTime.Now, logMessage);
            }
        }

        /// <summary>
        /// Pack = 1 removes padding: Count takes bytes 0 to 3, Luid bytes 4 to 11 and Attr bytes 12
        /// to 15, 16 bytes in all. Default packing would align Luid to offset 8 and make the struct
        /// 24 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct TokPriv1Luid
        {
            public int Count;

            public long Luid;

            public int Attr;
        }
    }
}
