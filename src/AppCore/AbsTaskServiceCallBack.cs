/*
 * Base for duplex callbacks from the task service. Subclasses must implement GetTasksCallBack,
 * while the other synchronous callbacks default to doing nothing. CloseCallBack releases the
 * current channel through VarTools. Every Begin/End pair required by ITaskServiceCallback throws
 * NotSupportedException, so only the synchronous forms work.
 */
using System;
using System.Data;
using NORDENIA.Db.Dao;
using NORDENIA.Db.Dao.TaskServiceReference;

namespace NORDENIA.AppCore
{
    /// <summary>任务回调的基类：只处理 GetTasksCallBack 的子类无须理会其余回调。</summary>
    public abstract class AbsTaskServiceCallBack : ITaskServiceCallback
    {
        /// <summary>
        /// Receives the result set of a query started with ServerTools.InvokeGetRemoteData; it is
        /// the one callback a subclass has to write.
        /// </summary>
        public abstract void GetTasksCallBack(DataSet dataSet);

        /// <summary>
        /// Empty defaults, so a subclass overrides only the callbacks it needs.
        /// </summary>
        public virtual void EndTaskCallBack(RenderTask task) { }

        public virtual void RefreshTaskCallBack(bool issuccess, string msg) { }

        public virtual void StopUploadFile(RenderUserFile[] filelist, bool deleteflag) { }

        public virtual void ComPressFile(RenderUserFile[] filelist) { }

        public virtual void StartUploadFile(int[] userfile_list) { }

        /// <summary>
        /// Ends the exchange by calling VarTools.Instance.CloseCurrntChannel; an override that
        /// leaves out base.CloseCallBack() also leaves out that step.
        /// </summary>
        public virtual void CloseCallBack()
        {
            VarTools.Instance.CloseCurrntChannel();
        }

        // Mono 调用同步的回调操作，以下异步形式不会被调用。
        public IAsyncResult BeginGetTasksCallBack(DataSet dataSet, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndGetTasksCallBack(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginEndTaskCallBack(RenderTask task, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndEndTaskCallBack(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginRefreshTaskCallBack(bool issuccess, string msg, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndRefreshTaskCallBack(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginStopUploadFile(RenderUserFile[] filelist, bool deleteflag, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndStopUploadFile(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginComPressFile(RenderUserFile[] filelist, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndComPressFile(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginStartUploadFile(int[] userfile_list, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndStartUploadFile(IAsyncResult result) { throw new NotSupportedException(); }
        public IAsyncResult BeginCloseCallBack(AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndCloseCallBack(IAsyncResult result) { throw new NotSupportedException(); }
    }
}
