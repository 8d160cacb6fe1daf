/*
 * Runs an Exporter built from a download task and export settings on a background worker thread,
 * relaying its log and progress callbacks through the public delegates. A second background thread
 * polls the worker and raises ExportEndEvent once it has ended. Pause, Restart and Stop act on the
 * worker directly and do nothing until Start has created it. For Multi exports, both Stop and the
 * monitor thread raise ExportEndEvent.
 */
using System;
using System.Linq;
using System.Threading;
using System.Drawing.Drawing2D;
using GalbeRo.Util;
using System.Windows.Forms;
using GalbeRo.Business.GridTool;
using System.Data.SQLite;
using System.Windows;
using GalbeRo.Business.Download;
using GalbeRo.MapProviders;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using MessageBox = System.Windows.Forms.MessageBox;
using ICSharpCode.SharpZipLib.Zip;

namespace GalbeRo.Business.Export
{
    /// <summary>
    /// 导出任务
    /// </summary>
    public class ExportTask
    {
        private ExportParam exportParam;
        private Thread thread;
        private Exporter exporter;
        private GalbeRo.Business.Download.DownloadTask mapTask;

        /// <summary>
        /// 日志委托
        /// </summary>
        public ExportLogDelegate ExportLogEvent;
        /// <summary>
        /// 进度委托
        /// </summary>
        public ExportProgressDelegate ExportProgressEvent;
        /// <summary>
        /// 停止委托
        /// </summary>
        public ExportEndDelegate ExportEndEvent;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ExportTask(GalbeRo.Business.Download.DownloadTask mapTask,ExportParam exportParam)
        {
            this.mapTask = mapTask;
            this.exportParam = exportParam;
        }
        /// <summary>
        /// 开始任务
        /// </summary>
        public void Start()
        {
            exporter = new Exporter(mapTask,exportParam);
            exporter.OnExportLog += msg =>
            {
                if (this.ExportLogEvent != null)
                {
                    this.ExportLogEvent(msg);
                }
            };
            exporter.OnExportProgress += progress =>
            {
                if (this.ExportProgressEvent != null)
                {
                    // TotalCount is read from the exporter at each callback, so listeners receive
                    // the current total alongside the completed count.
                    this.ExportProgressEvent(progress, exporter.TotalCount);
                }
            };
            ThreadStart worker = new ThreadStart(exporter.Export);
            // As a background thread, the worker does not keep the process alive when the
            // application exits mid-export.
            thread = new Thread(worker) {IsBackground = true};
            thread.Start();
            // The monitor runs separately so the end of the export is detected even though Export
            // itself reports no completion.
            Thread t = new Thread(MonitorThread) {IsBackground = true};
            t.Start();
        }

        /// <summary>
        /// 获取ThreadState
        /// </summary>
        public ThreadState GetThreadState()
        {
            // Before Start has run there is no worker, and the task reports Stopped.
            if (thread != null)
            {
                return thread.ThreadState;
            }
            return ThreadState.Stopped;
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public void Pause()
        {
            // Exports with a transparent background cannot be paused; the user is told so and the
            // thread keeps running.
            if (exportParam.IsBackgroundTranparent)
            {
                MessageBox.Show("当前导出包含的透明背景无法暂停导出");
                return;
            }
            // The worker is a background thread, so its state reads Running|Background while
            // running; masking out Background lets the equality test match plain Running.
            if (thread != null && (thread.ThreadState & ~ThreadState.Background) == ThreadState.Running)
            {
                thread.Suspend();
            }
        }
        /// <summary>
        /// 继续
        /// </summary>
        public void Restart()
        {
            // Only a thread whose Suspended bit is set is resumed, so calling Restart on a running
            // or finished export has no effect.
            if (thread != null && (thread.ThreadState & ThreadState.Suspended) == ThreadState.Suspended)
            {
                thread.Resume();
            }
        }
        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            if (thread != null)
            {
                try
                {
                    // StopType is set before the abort so the exporter can tell a user stop apart
                    // from a failure.
                    exporter.StopType = StopType.ByUserStop;
                    if (thread != null 
                        && thread.ThreadState != ThreadState.Stopped
                        && thread.ThreadState != ThreadState.Aborted)
                    {
                        // Abort (not Suspend first: Mono's runtime can fail aborting a suspended
                        // thread); Join waits at most one second so the UI is never blocked
                        // longer.
                        thread.Abort();
                        exporter.StopAtOnce();

                        if (thread != null)
                        {
                            thread.Join(1000);
                        }
                    }
                    // Only Multi exports report their end here; Rectify exports are reported by
                    // the monitor thread alone.
                    if (exporter.ExportType == ExportType.Multi && ExportEndEvent != null)
                    {
                        ExportEndEvent(exporter.Failed, exporter.CompletedCount);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions whose message equals either of these two texts are swallowed
                    // without an end event; any other exception still reports the end for Multi
                    // exports.
                    if (ex.Message != "正在中止线程。" && ex.Message != "线程停止运行。")
                    {
                        if (exporter.ExportType == ExportType.Multi && ExportEndEvent != null)
                        {
                            ExportEndEvent(exporter.Failed, exporter.CompletedCount);
                        }
                    }
                }
            }
        }

        private void MonitorThread()
        {
            // Polling once a second means the end event can lag up to a second behind the worker
            // finishing.
            while (thread != null && thread.IsAlive)
            {
                Thread.Sleep(1000);
            }
            if (ExportEndEvent != null)
            {
                // Export types other than Rectify and Multi end without any event.
                if (exporter.ExportType == ExportType.Rectify)
                {
                    ExportEndEvent(exporter.Failed, exporter.CompletedCount);
                }
                else if (exporter.ExportType == ExportType.Multi)
                {
                    if (exporter.Parameter.IsClip)
                    {
                        // The clip preview question is asked on the monitor thread, and
                        // ExportMergeClip finishes before the end event is raised.
                        if (MessageBox.Show("是否打开裁剪预览图", "GalbeRo", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            exporter.ExportMergeClip();
                        }
                    }
                    ExportEndEvent(exporter.Failed, exporter.CompletedCount);
                }
            }
        }
    }
}
