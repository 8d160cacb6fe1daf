/*
 * Re-examines the tiles a download task recorded as errors, on a background thread, and copies or
 * encrypts any tile file already on disk into a column/row directory layout. The constructor loads
 * the error tiles from the task's database into a queue. StartRectify starts a worker that walks
 * the task's levels and calls RectifyErrorTiles repeatedly, raising ProgressEvent before each
 * call. Tiles whose handling throws move to a second queue and raise the error count. When the
 * levels are done or Stop is called, a final progress report is raised, and CompleteEvent fires if
 * the error queue is empty or a stop was requested.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Threading;
using GalbeRo.Business.Common;

namespace GalbeRo.Business.Download
{
    public class RectifyDownloadTaskDataTool
    {
        /// <summary>
        /// Receives tiles whose rectification threw; its count feeds the processed-total figures in
        /// progress reports.
        /// </summary>
        private Queue<DownloadTile> _downloadTileQueue = new Queue<DownloadTile>();

        /// <summary>
        /// Tiles still awaiting rectification, filled from the task's error records in InitMetaData
        /// and drained by RectifyErrorTiles.
        /// </summary>
        private Queue<DownloadTile> _newErrorDownloadTileQueue = new Queue<DownloadTile>();

        /// <summary>
        /// Tiles that threw during rectification or bundle checking, reported as the current-level
        /// error total.
        /// </summary>
        private int _ErrorTileFileCount = 0;

        /// <summary>
        /// -2 means not yet measured; InitUsableFreeSpace fills it on first use for non-Mdb stores,
        /// and any negative value skips the low-space check.
        /// </summary>
        private long _usableFreeSpace = -2;
        /// <summary>
        /// Subtracted from the measured disk free space to give _usableFreeSpace.
        /// </summary>
        private long _totalUnusableFreeSpace = 0;

        /// <summary>
        /// Tiles that passed every filter in RectifyErrorTiles; also the count handed to
        /// EstimateFolderAndFileSize.
        /// </summary>
        private long _totalProcessedCount = 0;

        /// <summary>
        /// Counted under lock by CheckTilesBundle for tiles inside the envelope that pass
        /// CheckCross.
        /// </summary>
        private long _processNumber = 0;

        /// <summary>
        /// 下载任务
        /// </summary>
        private DownloadTask _downloadTask;

        private long s_suceesTileCount = 0;

        /// <summary>
        /// Reported as ErrorTileTotal in every progress event.
        /// </summary>
        private long _errorTotal = 0;

        /// <summary>
        /// Worker created by StartRectify and set back to null in its finally block, even when it
        /// throws.
        /// </summary>
        private Thread _CheckThread;

        /// <summary>
        /// Written by Stop and read by the worker only after a full pass over the error queue, so a
        /// stop takes effect between passes.
        /// </summary>
        private bool _Stop = false;

        /// <summary>
        /// The level being checked.
        /// </summary>
        private int _currentLevel;


        /// <summary>
        /// 停止下载
        /// </summary>
        public void Stop()
        {
            // The pass in progress finishes first; RectifyLevel then returns true and the level
            // loop ends.
            _Stop = true;
        }

        /// <summary>
        /// 任务进度通知
        /// </summary>
        public event RectifyDownloadTaskDataProgressDelegate ProgressEvent;

        /// <summary>
        /// Raised with the task and its FailedCount at a normal end, after a stop, or when disk
        /// space runs short.
        /// </summary>
        public event RectifyDownloadTaskDataCompleteDelegate CompleteEvent;

        /// <summary>
        /// Error tiles are loaded here, so the queue reflects the task's records at construction,
        /// not when StartRectify is called.
        /// </summary>
        public RectifyDownloadTaskDataTool(DownloadTask downloadTask)
        {
            _downloadTask = downloadTask;

            InitMetaData();
        }

        #region 下载任务信息

        private void InitMetaData()
        {
            // int.MaxValue as the limit asks for all stored error tiles; the error counter
            // restarts at zero.
            _newErrorDownloadTileQueue = new Queue<DownloadTile>(_downloadTask.GetErrorTilesFromDB(int.MaxValue));
            _ErrorTileFileCount = 0;
        }

        #endregion

        #region 开始纠正

        /// <summary>
        /// 纠正瓦片数据
        /// </summary>
        public void StartRectify()
        {
            _CheckThread = new Thread(ThreadStartDownloadProcessed);
            // A background thread does not keep the process alive when the application exits.
            _CheckThread.IsBackground = true;
            _CheckThread.Start();
        }

        private void ThreadStartDownloadProcessed(object state)
        {
            try
            {
                // Levels run from MinLevel to MaxLevel inclusive; a true return (stop requested)
                // skips the remaining levels but still reaches the final report.
                for (int level = _downloadTask.TaskScope.MinLevel; level <= _downloadTask.TaskScope.MaxLevel; level++)
                   if (RectifyLevel(level))
                        break;
                // Reached after the loop whether it finished or was stopped; an exception in the
                // loop skips it, though finally still clears the thread.
                ThreadStartDownloadProcessManagement();
            }
            finally
            {
                _CheckThread = null;
            }
        }

        private void ThreadStartDownloadProcessManagement()
        {
            ProcessCallbackArgs progressArgs = new ProcessCallbackArgs();
            progressArgs.ProcessedCount = _totalProcessedCount;
            progressArgs.CurrentLevel_PocssedTotal = _downloadTileQueue.Count;
            // Processed plus thrown tiles: 40 processed and 3 thrown give a level count of 43.
            progressArgs.CurrentLevel_Count = _downloadTileQueue.Count + _totalProcessedCount;
            progressArgs.ErrorTileTotal = _errorTotal;
            progressArgs.CurentLevel_ErrorTotal = _ErrorTileFileCount;
            // Stamped on every final report, whether or not completion follows.
            _downloadTask.TaskFinishedTime = DateTime.Now;
            if (ProgressEvent != null)
            {
                ProgressEvent(_downloadTask, _currentLevel, progressArgs.ProcessedCount, progressArgs.CurrentLevel_PocssedTotal, progressArgs.ErrorTileTotal, progressArgs.CurentLevel_ErrorTotal);
            }
            // Completion fires only when no error tiles remain or a stop was requested; otherwise
            // only the progress event is raised.
            if (_newErrorDownloadTileQueue.Count <= 0 || _Stop)
            {
                CompliteCallbackArgs crgs = new CompliteCallbackArgs();
                if (_downloadTask.TaskFinishedTime.Ticks == 0)
                    _downloadTask.TaskFinishedTime = DateTime.Now;
                crgs.TaskFinishedTime = _downloadTask.TaskFinishedTime;

                if (CompleteEvent != null)
                {
                    CompleteEvent(_downloadTask, _downloadTask.FailedCount);
                }
            }

        }

        /// <summary>
        /// 纠正一层瓦片，返回是否已停止
        /// </summary>
        /// <param name="level">层级</param>
        private bool RectifyLevel(int level)
        {
            // The pass count comes from the scope's intersection total, the same for every level;
            // a TileTotal of 3 means three progress events and three calls to RectifyErrorTiles
            // here.
            double curCount = _downloadTask.TaskScope.Intersection.TileTotal;
            _currentLevel = level;

            for (int i = 0; i < curCount; i++)
            {
                ProcessCallbackArgs progressArgs = new ProcessCallbackArgs();
                progressArgs.ProcessedCount = _totalProcessedCount;
                progressArgs.CurrentLevel_PocssedTotal = _downloadTileQueue.Count;
                progressArgs.CurrentLevel_Count = _downloadTileQueue.Count + _totalProcessedCount;
                progressArgs.ErrorTileTotal = _errorTotal;
                progressArgs.CurentLevel_ErrorTotal = _ErrorTileFileCount;
                if (ProgressEvent != null)
                {
                    ProgressEvent(_downloadTask, level, progressArgs.ProcessedCount, progressArgs.CurrentLevel_PocssedTotal, progressArgs.ErrorTileTotal, progressArgs.CurentLevel_ErrorTotal);
                }
                // The first call processes every tile queued at that moment, so later calls see
                // only tiles added since.
                RectifyErrorTiles();
                if (_Stop)
                    return true;
            }
            return false;
        }



        /// <summary>
        /// Works through the error queue once: each tile is dequeued and, if it has a usable file,
        /// copied or encrypted into the X/Y folder layout. A tile that throws goes to the download
        /// queue instead.
        /// </summary>
        private void RectifyErrorTiles()
        {
            // Measures free space once per run (while still -2) and only for non-Mdb stores.
            InitUsableFreeSpace();
            if (_newErrorDownloadTileQueue.Count>0)
            for (int i = 0, queued = _newErrorDownloadTileQueue.Count; i < queued; ++i)
            {
                FileInfo info = null;
                DownloadTile tile = _newErrorDownloadTileQueue.Dequeue();
                try
                {
                    // Tiles whose URL the parameter container already holds are dropped without
                    // being counted.
                    if (DownloadPrameterContainer.ContainDownloadPrameter(tile.Url))
                        continue;
                    // Tiles whose Mercator envelope lies outside the task's vector envelope are
                    // dropped as well.
                    if (!_downloadTask.TaskScope.VectorEnvelope.Contain(MercatorConverter.GetTileEnvelope(tile.TileLevel, tile.X, tile.Y)))
                        continue;
                    string tileFilePath = _downloadTask.DataStoreConfig.GetTileNameSaveDirectory(_downloadTask.TaskScope.RegionDataDirName, tile.TileLevel, tile.Row);

                    // Mdb stores use the store type name as extension; other stores use the
                    // lower-case image type, such as "png".
                    string strRext = _downloadTask.DataStoreConfig.DataStoreType == DownloadStoreType.Mdb ? _downloadTask.DataStoreConfig.DataStoreType.ToString() : _downloadTask.DataStoreConfig.ImageType.ToString().ToLower();
                    string[] sngUrlGroup = tile.Url.Split('?');
                    bool subDomain = false;
                    // A URL whose text after the last '?' is "subdomain", in any case, is looked
                    // up by its MD5 hash instead of by position.
                    if (sngUrlGroup.Length > 1 && sngUrlGroup[sngUrlGroup.Length - 1].ToLower() == "subdomain")
                        subDomain = true;
                    string tileFilePathH = string.Format(@"{0}{1}.{2}", tileFilePath, tile.Column, strRext);
                    // Hash-named path in directory 0, or for subdomain URLs directory 1 when
                    // "api.tianditu.com" occurs past the start of the part before '?', else 2.
                    string tileFilePathN = string.Format(@"{0}\{1}.{2}", _downloadTask.DataStoreConfig.GetTileNameSaveDirectory(subDomain ? (sngUrlGroup[0].IndexOf("api.tianditu.com") > 0 ? 1 : 2) : 0), tile.Url.MD5(), strRext);

                    // The row/column file wins; the hash-named file is the fallback, and info
                    // stays null when neither exists.
                    if (File.Exists(tileFilePathH))
                    {
                        info = new FileInfo(tileFilePathH);
                    }
                    else
                    {
                        if (File.Exists(tileFilePathN))
                        {
                            info = new FileInfo(tileFilePathN);
                        }
                    }

                    // Tiles failing CheckCross are skipped after the file lookup but before they
                    // are counted.
                    if (_downloadTask.TaskScope.CheckCross(tile.X, tile.Y, tile.TileLevel) == false)
                        continue;

                    // Counted whether or not a file was found.
                    _totalProcessedCount++;
                    s_suceesTileCount++;
                    // Only a tile with a usable (non-empty) file is copied; the free space is
                    // refreshed here, minus the space already set aside.
                    if (info != null && info.Length > 0)
                    {
                        _usableFreeSpace = DiskHelper.GetFreeSpace(_downloadTask.DataStoreConfig.RootPath) - _totalUnusableFreeSpace;

                        // Default source is the row/column path; only the XYZ-directory branch
                        // below writes a file.
                        string fileName = tileFilePathH;
                        if (_downloadTask.DataStoreConfig.DataStoreType == DownloadStoreType.XYZDirectory
                            && _downloadTask.DataStoreConfig.EnableHypertextDir == false)
                        {
                            // Drops the row's digits plus one character from the end of
                            // tileFilePath, then appends column and row; if tileFilePath is
                            // "D:\r\12\345\" with Row 345 and Column 67, this gives
                            // "D:\r\12\67\345".
                            string imageDir = string.Format(@"{0}{1}\{2}", tileFilePath.Substring(0, tileFilePath.Length - (tile.Row.ToString().Length + 1)), tile.Column, tile.Row);

                            string[] sngUrlGroup2 = tile.Url.Split('?');
                            bool subDomain2 = false;
                            if (sngUrlGroup2.Length > 1 && sngUrlGroup2[sngUrlGroup2.Length - 1].ToLower() == "subdomain")
                                subDomain2 = true;

                            string imageName = string.Format(@"{0}.{1}", _downloadTask.DataStoreConfig.GetTileNameSaveDirectory(subDomain2 ? (sngUrlGroup2[0].IndexOf("api.tianditu.com") > 0 ? 1 : 2) : 0) + "\\" + tile.Url.MD5(), strRext);

                            // Same preference as above: the row/column file if present, else the
                            // hash-named file.
                            fileName = File.Exists(tileFilePathH) ? tileFilePathH : imageName;

                            // An existing target is left untouched, so a rerun does not rewrite
                            // tiles already placed.
                            if (!FileHelper.IsExist(imageDir + @"\" + tile.Row + "." + strRext))
                            {
                                // EncryptKey3307 selects Ext.Encrypt over a plain copy; the target
                                // is imageDir\<Row>.<ext>.
                                if (_downloadTask.TaskScope.EncryptKey3307 == true)
                                    Ext.Encrypt(fileName, imageDir + @"\" + tile.Row + "." + strRext);
                                else
                                    Ext.CopyTo(fileName, imageDir + @"\" + tile.Row + "." + strRext);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A thrown tile leaves the error queue for _downloadTileQueue, which raises
                    // the processed totals in later progress reports.
                    _downloadTileQueue.Enqueue(tile);
                    _ErrorTileFileCount++;
                    LogHelper.StorageLog(string.Format("存在数据问题或服务协议变化，错误数据第{0}层坐标:X-{1}  Y-{2}", tile.TileLevel, tile.Column, tile.Row), ex);
                }
            }
            // The space check runs only when tiles are still queued after the pass.
            if (_newErrorDownloadTileQueue.Count > 0)
            {
                long estimatedSize = _downloadTask.EstimateFolderAndFileSize(_totalProcessedCount);
                // A negative free space, such as -2 for Mdb stores, never triggers the low-space
                // stop.
                if (_usableFreeSpace < estimatedSize && _usableFreeSpace >= 0)
                {
                    ProcessCallbackArgs processArgs = new ProcessCallbackArgs();
                    processArgs.Error = DownloadProcessingExceptions.NoSpaceAvailable;
                    if (ProgressEvent != null)
                    {
                        ProgressEvent(_downloadTask, _currentLevel, processArgs.ProcessedCount, processArgs.CurrentLevel_PocssedTotal, processArgs.ErrorTileTotal, processArgs.CurentLevel_ErrorTotal);
                    }

                    LogHelper.WriteExceptionLogg(string.Format("磁盘空间不足,已检查{0}", _totalProcessedCount));
                    CompliteCallbackArgs progressArgs = new CompliteCallbackArgs();
                    progressArgs.Error = DownloadProcessingExceptions.NoSpaceAvailable;
                    progressArgs.TaskFinishedTime = _downloadTask.TaskFinishedTime;
                    if (CompleteEvent != null)
                    {
                        CompleteEvent(_downloadTask, _downloadTask.FailedCount);
                    }
                    // Returns only from this pass; _Stop is not set, so RectifyLevel keeps
                    // looping.
                    return;
                }
            }
        }

        /// <summary>
        /// Walks bundle indexes startIndex to endIndex inclusive, counting tiles inside the vector
        /// envelope that pass CheckCross; a tile that throws is copied into the error queue with
        /// its level, column, row and URL.
        /// </summary>
        private void CheckTilesBundle(TilesBundle tilesBundle, long startIndex, long endIndex)
        {
            DownloadTile tile = null;
            for (long i = startIndex; i <= endIndex; ++i)
            {
                try
                {
                    LayerGeoreferencer georeferencer = _downloadTask.TaskScope.Georeferencer;
                    // Falls back to a Mercator georeferencer when the scope has none.
                    if (georeferencer == null)
                        georeferencer = new MercatorLayerGeoreferencer();

                    tile = tilesBundle.GetTile(i);

                    if (!_downloadTask.TaskScope.VectorEnvelope.Contain(georeferencer.GetTileEnvelope(tile.TileCenter.X, tile.TileCenter.Y, tilesBundle.Level)))
                        continue;

                    // Serializes CheckCross and the counter increment among concurrent callers.
                    lock (this)
                    {
                        if (_downloadTask.TaskScope.CheckCross(tile.X, tile.Y, tile.TileLevel) == false)
                            continue;

                        _processNumber++;
                    }
                }
                catch (Exception ex)
                {
                    DownloadTile downloadTile = new DownloadTile();
                    downloadTile.TileLevel = tile.TileLevel;
                    downloadTile.Column = tile.Column;
                    downloadTile.Row = tile.Row;
                    downloadTile.Url = tile.Url;
                    this._newErrorDownloadTileQueue.Enqueue(downloadTile);
                    this._ErrorTileFileCount++;

                    LogHelper.StorageLog(string.Format("存在数据问题或服务协议变化，错误数据第{0}层坐标:X-{1}  Y-{2}", tile.TileLevel, tile.Column, tile.Row), ex);
                    continue;

                }
            }
        }

        private void ReleaseDownloadedTiles()
        {

        }

        /// <summary>
        /// Mdb stores are skipped, which leaves -2 and so turns off the low-space check.
        /// </summary>
        private void InitUsableFreeSpace()
        {
            if (_downloadTask.DataStoreConfig.DataStoreType != DownloadStoreType.Mdb)
            {
                if (_usableFreeSpace == -2)
                {
                    _usableFreeSpace = DiskHelper.GetFreeSpace(_downloadTask.DataStoreConfig.RootPath);
                }
            }
        }

        #endregion
    }
}
