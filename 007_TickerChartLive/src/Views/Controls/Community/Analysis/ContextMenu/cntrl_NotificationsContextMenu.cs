/*
 * Holds the AnalysisNotificationInfo shared by the notification menus, and creates the
 * chart-center variant when isChartCenter is true or the live variant otherwise. Dispose releases
 * the components container that InitializeComponent creates.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TickerChartLive.Services.Community.Analysis;

namespace TickerChartLive.Views.Controls.Community.Analysis.ContextMenu
{
  public abstract class cntrl_NotificationsContextMenu : IdeaContextMenuControl
  {
    private AnalysisNotificationInfo _notificationInfo;
    private IContainer components;

    public AnalysisNotificationInfo NotificationInfo
    {
      get
      {
        return this._notificationInfo;
      }
      set
      {
        this._notificationInfo = value;
      }
    }

    public static cntrl_NotificationsContextMenu CreateContextMenu(bool isChartCenter)
    {
      if (isChartCenter)
        return new ChartCenterNotificationContextMenuControl();
      return new LiveNotificationContextMenuControl();
    }

    protected override void Dispose(bool disposing)
    {
      // components stays null unless InitializeComponent has run, so it is disposed only when it
      // exists, before the base cleanup.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new Container();
      this.AutoScaleMode = AutoScaleMode.Font;
    }
  }
}
