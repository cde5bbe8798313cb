using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Sdk;

// The forms under test share one WinForms thread state: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: NORDENIA.Client.UIManager.Tests.UiThread]

namespace NORDENIA.Client.UIManager.Tests
{
    /// <summary>
    /// Each test runs as the client's UI thread does under Application.Run: with WinForms' synchronization
    /// context, so the proxies' completions come back to the thread that made the call.
    /// </summary>
    public class UiThreadAttribute : BeforeAfterTestAttribute
    {
        public override void Before(MethodInfo methodUnderTest)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }
    }
}
