/*
 * Defines a one-method contract for objects that are signalled after a screen capture.
 */
namespace NORDENIA.Client.UIManager
{
    /// <summary> 
    /// 截图完成回调 
    /// </summary> 
    public interface IScreenShot
    {
        void FinishScreen();
    }
}
