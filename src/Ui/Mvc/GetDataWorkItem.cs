/*
 * Fetches a data source's data on a thread pool thread and hands the result to the controller on
 * the GUI thread. The constructor queues the work at once, so creating the object starts the
 * fetch. An exception from GetData is caught and leaves data null, and OnFrameDataReady is still
 * called.
 */
using System;
using System.Threading;

using Dorlalix.P5.Adhoc.Kernel.Intf;

namespace Dorlalix.P5.Adhoc.Ui.Mvc
{
    public sealed class GetDataWorkItem
    {
        private AdhocController controller;
        private IAdhocFrameView frameView;
        private IDataSource dataSource;
        private DataFormat desiredFormat;
        private IData data;
        private DataSourceParam[] parameters;

        public GetDataWorkItem(AdhocController controller, IAdhocFrameView frameView, IDataSource dataSource, DataFormat desiredFormat, DataSourceParam[] parameters)
        {
            this.controller = controller;
            this.frameView = frameView;
            this.dataSource = dataSource;
            this.desiredFormat = desiredFormat;
            this.parameters = parameters;
            ThreadPool.QueueUserWorkItem(GetData);
        }

        private void GetData(object arg)
        {
            try
            {
                data = dataSource.GetData(desiredFormat, parameters);
            }
            catch(Exception)
            {
            }
            // This is posted even after a failure, so the controller gets a callback for the frame
            // in every case.
            AdhocGuiThread.GetInstance().AsyncExecute(DataReady);
        }

        private void DataReady()
        {
            controller.OnFrameDataReady(frameView, data);
        }
    }
}
