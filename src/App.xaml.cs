/*
 * Sets up the phone application's root frame and its debugger hooks. The constructor first
 * subscribes the unhandled-exception handler, then loads the XAML, then builds the frame. The
 * frame becomes RootVisual only after its first navigation completes, so the splash screen stays
 * up until a page is ready. When a debugger is attached, the frame-rate counter is shown and idle
 * detection is turned off. Navigation failures and unhandled exceptions then break into the
 * debugger; with no debugger, both handlers return without setting e.Handled.
 */
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
namespace torriVel
{
    public partial class App : Application
    {
        // 电话应用程序的根框架
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// Subscribing the exception handler comes first so it is in place before the later
        /// initialization steps run.
        /// </summary>
        public App()
        {
            // 全局处理未捕获的异常。
            UnhandledException += Application_UnhandledException;

            // 标准的 Silverlight 初始化
            InitializeComponent();

            // 特定于手机的初始化
            InitializePhoneApplication();

            // 调试用时显示图形分析信息。
            if (Debugger.IsAttached)
            {
                // 显示当前帧速率计数器。
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // 禁用用户界面空闲检测。
                // 注意: 在应用程序中禁用用户空闲检测将阻止 LockedWall 事件
                // 发生，如果应用程序运行，也将阻止设备进入锁定状态。
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }

        }

        // 应用程序启动(例如从“开始”菜单启动)时执行的代码
        // 此代码在热启动时不执行
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // 应用程序激活(被置于前台)时执行的代码
        // 此代码在首次启动时不执行
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // 应用程序停用(发送到后台)时执行的代码
        // 此代码在应用程序关闭时不执行
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // 应用程序关闭(例如，用户点击“后退”)时执行的代码
        // 此代码在应用程序停用时不执行
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // 导航失败时执行的代码
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Only a debug session reacts; otherwise the failure passes through untouched.
            if (Debugger.IsAttached)
            {
                // 导航已失败；中断到调试程序
                Debugger.Break();
            }
        }

        // 出现未经处理的异常时执行的代码
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // 出现未经处理的异常；中断到调试程序
                Debugger.Break();
            }
        }

        #region 特定于电话的应用程序初始化

        // 避免双重初始化
        private bool phoneApplicationInitialized = false;

        // 请勿向此方法中添加任何其他代码
        private void InitializePhoneApplication()
        {
            // Without this guard, a second call would create a second frame and subscribe the
            // handlers again.
            if (phoneApplicationInitialized)
                return;

            // 创建框架但先不将它设置为 RootVisual；这将使
            // 启动屏幕保持活动状态，直到应用程序准备好呈现。
            RootFrame = new PhoneApplicationFrame();
            // One-shot handler: CompleteInitializePhoneApplication removes itself, so later
            // navigations never reassign RootVisual.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // 处理导航失败
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // 确保我们不再次初始化
            phoneApplicationInitialized = true;
        }

        // 请勿向此方法中添加任何其他代码
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // 设置根访问以允许应用程序呈现
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // 删除此处理程序，因为以后将不需要该处理程序
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
