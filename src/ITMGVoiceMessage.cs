using System;
using UnityEngine;

/// <summary>
/// 文件下载完成委托的具体实现类
/// </summary>
class FileDownloadDelegateImpl {
    TencentMobileGaming.QAVDownloadFileCompleteCallback mHandler;
    TencentMobileGaming.QAVDownloadFileCompleteCallback mInnerHandler;
    string mFileId;

    public FileDownloadDelegateImpl(TencentMobileGaming.QAVDownloadFileCompleteCallback handler) {
        mHandler = handler;
        // The wrapper is stored in a field so the same delegate instance can be removed later; a
        // fresh lambda would not unsubscribe.
        mInnerHandler = (int code, string filepath, string fileid) => {
            innerHandlerImpl(code, filepath, fileid);
        };
        // Subscribes before start() is called, so a completion that fires quickly is not missed.
        // Each instance stays referenced from the event until its own completion arrives.
        TencentMobileGaming.ITMGContext.GetInstance().GetPttCtrl().OnDownloadFileComplete += mInnerHandler;
    }

    /// <summary>
    /// 下载 COS 上的录音文件
    /// </summary>
    /// <param name="fileId"> 录音文件 ID </param>
    /// <param name="filePath"> 录音下载保存路径 </param>
    public void start(string fileId, string filePath) {
        mFileId = fileId;
        TencentMobileGaming.ITMGContext.GetInstance().GetPttCtrl().DownloadRecordedFile(fileId, filePath);
    }

    private void innerHandlerImpl(int code, String filePath, String fileId){
        if (fileId != mFileId) {
            return;
        }
        if (mHandler != null) {
            // A null handler is allowed; the event is still consumed and the subscription removed.
            mHandler.Invoke(code, filePath, fileId);
        }
        // Unsubscribes after its own file's event, so this object reports once; the event is shared,
        // so completions of other downloads are passed over.
        TencentMobileGaming.ITMGContext.GetInstance().GetPttCtrl().OnDownloadFileComplete -= mInnerHandler;
    }

}

/// <summary>
/// 播放语音文件委托的具体实现类
/// </summary>
class AudioPlayDelegateImpl {
    TencentMobileGaming.QAVPlayFileCompleteCallback mHandler;
    TencentMobileGaming.QAVPlayFileCompleteCallback mInnerHandler;
    string mFilePath;

    public AudioPlayDelegateImpl(TencentMobileGaming.QAVPlayFileCompleteCallback handler) {
        mHandler = handler;
        mInnerHandler = (int code, string filepath) => {
            innerHandlerImpl(code, filepath);
        };
        TencentMobileGaming.ITMGContext.GetInstance().GetPttCtrl().OnPlayFileComplete += mInnerHandler;
    }

    /// <summary>
    /// 播放录音文件
    /// </summary>
    /// <param name="filePath"> 录音播放文件路径 </param>
    public void start(string filePath) {
        mFilePath = filePath;
        TencentMobileGaming.ITMGContext.GetInstance().GetPttCtrl().PlayRecordedFile(filePath);
    }

    private void innerHandlerImpl(int code, String filePath) {
        if (filePath != mFilePath) {
            return;
        }
        if (mHandler != null) {
            mHandler.Invoke(code, filePath);
        }
        // Removed after the handler runs, so a handler that throws leaves this subscription
        // attached.
        TencentMobileGaming.ITMGContext.GetInstance().GetPttCtrl().OnPlayFileComplete -= mInnerHandler;
    }
}

/// <summary>
/// 录音转文本委托的具体实现类
/// </summary>
class ConvertTextDelegateImpl {
    TencentMobileGaming.QAVSpeechToTextCallback mHandler;
    TencentMobileGaming.QAVSpeechToTextCallback mInnerHandler;
    string mFileId;

    public ConvertTextDelegateImpl(TencentMobileGaming.QAVSpeechToTextCallback handler) {
        mHandler = handler;
        mInnerHandler = (int code, string fileid, string result) => {
            innerHandlerImpl(code, fileid, result);
        };
        TencentMobileGaming.ITMGContext.GetInstance().GetPttCtrl().OnSpeechToTextComplete += mInnerHandler;
    }

    /// <summary>
    /// 录音转文本的接口
    /// </summary>
    /// <param name="fileId"> 录音文件 ID </param>
    /// <param name="language"> 语言类型 </param>
    public void start(string fileId, string language) {
        mFileId = fileId;
        TencentMobileGaming.ITMGContext.GetInstance().GetPttCtrl().SpeechToText(fileId, language);
    }

    private void innerHandlerImpl(int code, String fileid, String result) {
        if (fileid != mFileId) {
            return;
        }
        if (mHandler != null) {
            mHandler.Invoke(code, fileid, result);
        }
        // Same one-shot rule: the first speech-to-text result of this file ends this listener.
        TencentMobileGaming.ITMGContext.GetInstance().GetPttCtrl().OnSpeechToTextComplete -= mInnerHandler;
    }
}
