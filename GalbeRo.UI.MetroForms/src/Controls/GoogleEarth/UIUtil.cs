/*
 * Shows the elevation-download dialogs, each as a modal form on a new thread, so every method
 * returns to its caller at once. The parameter dialog takes a default interval and bounds from the
 * caller and asks the tab for a storage path. On OK, it builds an elevation set from the chosen
 * projection and path, packs the interval, projection and bounds into a download parameter, and
 * passes both to the tab's completion handler. Each progress overload attaches the dialog's
 * handlers to the download tool's progress and complete events before the dialog opens.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using GalbeRo.Business.GoogleEarth;

namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    public static class UIUtil
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowDownloadParametersForm(GoogleEarthTabControl mainUIControl,
            int defaultInterval, RectLatLng initialBounds)
        {
            // Everything inside this delegate, including the completion call below, runs on the
            // new thread rather than the caller's thread.
            Thread thread = new Thread(delegate()
            {
               
                InputDownloadParameterForm form = new InputDownloadParameterForm();
                form.DefaultInterval = defaultInterval;
                form.LatLngBounds = initialBounds;
                // The form calls back into the tab whenever the user picks where elevation data is
                // stored.
                form.SelectStoragePathFunction = new SelectElevationStoragePathDeleage(mainUIControl.SelectElevationStoragePath);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    DownloadParametersDelegate completedHandler = new DownloadParametersDelegate(mainUIControl.OnInputDownloadParmeterCompletedHandler);

                    ElevationSetParameter fdwcesParameter = new ElevationSetParameter();
                    fdwcesParameter.Prj = form.DstPrj;
                    fdwcesParameter.DataSource = form.StoragePath;

                    // The set is built from the same projection and storage path the user
                    // confirmed, so the handler gets the target store together with the download
                    // settings.
                    IElevationSet elevationSet = ElevationSetFactory.GetInstance(fdwcesParameter);
                    GoogleElevationDownloadParameter parameter = new GoogleElevationDownloadParameter();
                    parameter.DstPrj = form.DstPrj;
                    parameter.Inteval = form.Interval;
                    // The list holds only the one rectangle taken from the form.
                    parameter.Bounds = new List<RectLatLng> { form.LatLngBounds };
                    // This is called directly on the dialog thread, unlike the cancel branch,
                    // which uses BeginInvoke to reach the tab's thread.
                    completedHandler(parameter, elevationSet);
                }
                else
                {
                    // No download: the tab turned dragging off for it, and gets it back.
                    mainUIControl.BeginInvoke(new System.Action(delegate { GoogleEarthUtil.EnableDrag(mainUIControl.GE); }));
                }
            });
            thread.Start();


        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowDownloadProgressForm(GoogleEarthElevationTool downloadTool, GoogleEarthTabControl mainUIControl)
        {
            Thread thread = new Thread(delegate()
            {
                ElevationProgress form = new ElevationProgress();
                form.DownloadTool = downloadTool;
                form.MainUIControl = mainUIControl;
                // The handlers are attached before ShowDialog, so events raised while the dialog
                // is opening still reach the form. They are not detached here.
                downloadTool.ProgressEvent += new GoogleEarthElevationDownloadProgressDelegate(form.ProgressHandler);
                downloadTool.CompleteEvent += new GoogleEarthElevationDownloadCompleteDelegate(form.CompleteHandler);
                form.ShowDialog();
            });
            thread.Start();  
        }

        /// <summary>
        /// This does the same as the overload above, but leaves the progress form's MainUIControl
        /// unset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowDownloadProgressForm(GoogleEarthElevationTool downloadTool)
        {
            Thread thread = new Thread(delegate()
            {
                ElevationProgress form = new ElevationProgress();
                form.DownloadTool = downloadTool;
                downloadTool.ProgressEvent += new GoogleEarthElevationDownloadProgressDelegate(form.ProgressHandler);
                downloadTool.CompleteEvent += new GoogleEarthElevationDownloadCompleteDelegate(form.CompleteHandler);
                form.ShowDialog();
            });
            thread.Start();  
        }




    }
}
