namespace NORDENIA.Client.UIManager
{
    /// <summary> 
    /// 收到余额消息 
    /// </summary> 
    public delegate void MessageReceivedHandle(int infoType, double balance, double donatecost);
}
