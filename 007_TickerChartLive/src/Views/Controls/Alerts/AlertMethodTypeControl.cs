/*
 * A panel where the user picks how an alert notifies them and edits the alert's message text. The
 * constructor builds a CommonAlertMethodsControl with a headline, label and multiline text box
 * stacked below it. For Arabic it switches to right-to-left and mirrors these controls. It then
 * loads the methods and message from the given clsAlertInfo. GetAlertMethods writes the user's
 * choices back into an alert info. UpdateAutoGeneratedMessageIfNeeded refills the message from
 * AlertsService, using _lastGeneratedMessage to tell generated text from text the user typed.
 * LogAlertMethod sends one usage action for each selected option.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using TickerChartLive;
using TickerChartLive_Properties;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views;
using TickerChartLive.Views.Controls.Alerts;

namespace TickerChartLive.Views.Controls.Alerts
{
public class AlertMethodTypeControl : UserControl
{
	/// <summary>
	/// True only for NORMAL and TrendLine alerts. It is passed to CommonAlertMethodsControl when
	/// that control is created.
	/// </summary>
	private bool _isAlertChart;
	private clsAlertInfo _alertInfo;
	internal CustomHeadline HeadlineAlertMethods;
	internal CommonAlertMethodsControl AlertMethods;
	internal CustomLabel LabelMessage;
	internal CustomTextBox TextBoxMessage;
	/// <summary>
	/// Text last written by UpdateAutoGeneratedMessageIfNeeded. It is null until the first
	/// generation and is compared with the box to detect user edits.
	/// </summary>
	private string _lastGeneratedMessage;
	private IContainer components;
	/// <summary>
	/// Both fields must be set before InitDesigner, which reads _isAlertChart. Any exception is
	/// logged and swallowed, so a failure midway leaves a partly built control instead of failing
	/// the caller.
	/// </summary>
	public AlertMethodTypeControl(clsAlertInfo alertInfo)
	{
		try
		{
			_isAlertChart = alertInfo.AlertType == AlertType.NORMAL || alertInfo.AlertType == AlertType.TrendLine;
			_alertInfo = alertInfo;

			this.InitializeComponent();

			this.InitDesigner();

			SetControlsDirection();
			SetControlsProperties();
			SetControlsText();
			UpdateLayout();

			SetAlertInfo(alertInfo);
		}
		catch (Exception ex)
		{
			ServerLogger.Instance.LogError(ex);
		}
	}
	/// <summary>
	/// Positions cascade downward from AlertMethods. At full height it spans y 31 to 166, the label
	/// sits at 171 to 189, the text box at 199 to 244, and the panel height becomes 249. This
	/// overrides the 247 set in InitializeComponent.
	/// </summary>
	private void InitDesigner()
	{
		HeadlineAlertMethods = new CustomHeadline();
		AlertMethods = new CommonAlertMethodsControl(_isAlertChart);
		TextBoxMessage = new CustomTextBox();
		LabelMessage = new CustomLabel();
		SuspendLayout();
		// 
		// HeadlineAlertMethods
		// 
		HeadlineAlertMethods.BackColor = Color.Transparent;
		HeadlineAlertMethods.HeadlineText = "Alert Methods";
		HeadlineAlertMethods.Location = new Point(18, 3);
		HeadlineAlertMethods.Name = "HeadlineAlertMethods";
		HeadlineAlertMethods.Size = new Size(386, 19);
		HeadlineAlertMethods.NonResizableFont = true;
		HeadlineAlertMethods.TabStop = false;
		// 
		// AlertMethods
		// 
		AlertMethods.BackColor = Color.Transparent;
		AlertMethods.Location = new Point(60, 31);
		AlertMethods.Size = new Size(436, 135);
		AlertMethods.TabStop = false;
		// When the group box is hidden the methods control loses 30 pixels. Because the label,
		// text box and panel height are computed afterwards from its Bottom, they all move up by
		// 30, giving a panel 219 high.
		if (!AlertMethods.GroupBoxAlertMethods.Visible)
		{
			AlertMethods.Size = new Size(436, AlertMethods.Size.Height - 30);
		}
		// 
		// LabelMessage
		// 
		LabelMessage.Location = new Point(66, AlertMethods.Bottom + 5);
		LabelMessage.Name = "LabelMessage";
		LabelMessage.Size = new Size(300, 18);
		LabelMessage.Text = "Alert Message";
		LabelMessage.NonResizableFont = true;
		LabelMessage.TabStop = false;
		// 
		// TextBoxMessage
		// 
		TextBoxMessage.HideSelection = true;
		TextBoxMessage.InnerTextBox.Multiline = true;
		TextBoxMessage.Location = new Point(66, LabelMessage.Bottom + 10);
		TextBoxMessage.Name = "TextBoxMessage";
		TextBoxMessage.SelectedText = "";
		TextBoxMessage.SelectionLength = 0;
		TextBoxMessage.SelectionStart = 0;
		TextBoxMessage.Size = new Size(323, 45);
		TextBoxMessage.TabIndex = 8;
		TextBoxMessage.NonResizableFont = true;
		// 
		// AlertMethodTypeControl
		// 
		Size = new Size(Width, TextBoxMessage.Bottom + 5);
		Controls.Add(HeadlineAlertMethods);
		Controls.Add(AlertMethods);
		Controls.Add(LabelMessage);
		Controls.Add(TextBoxMessage);
		ResumeLayout(false);
		PerformLayout();
	}

	private void SetControlsDirection()
	{
		if (GlobalFlags.IsArabic)
		{
			RightToLeft = RightToLeft.Yes;
		}
	}

	private void SetControlsProperties()
	{
		// This runs before SetAlertInfo in the constructor.
		if (_alertInfo.AlertType == AlertType.FILTER)
		{
			AlertMethods.chkApplicationPopUp.Checked = false;
		}
	}

	private void SetControlsText()
	{
		HeadlineAlertMethods.HeadlineText = TcTextTranslation.ArabizingFormText(TextTranslationId.AlertMethods, 11);
		LabelMessage.Text = TcTextTranslation.ArabizingFormText(TextTranslationId.AlertMessage, 73);
	}

	private void UpdateLayout()
	{
		// Left-to-right layouts keep the designer positions unchanged.
		if (!GlobalFlags.IsArabic)
		{
			return;
		}

		RightToLeft = RightToLeft.Yes;

		ControlMirroringUtils.MirrorControls(new Control[] {
			HeadlineAlertMethods,
			TextBoxMessage,
			LabelMessage,
			AlertMethods
		}, false, false);
	}

	public void SetAlertInfo(clsAlertInfo alertInfo)
	{
		// With no saved methods, neither the methods nor the message are loaded, so the text box
		// keeps its current text.
		if (alertInfo.AlertMethods == null)
		{
			return;
		}

		AlertMethods.SetAlertInfo(alertInfo.AlertMethods);
		TextBoxMessage.Text = alertInfo.Message;
	}

	/// <summary>
	/// Overwrites both the methods and the message on the given info with the current UI state.
	/// </summary>
	public void GetAlertMethods(clsAlertInfo alertInfo)
	{
		alertInfo.AlertMethods = AlertMethods.GetAlertMethods();
		alertInfo.Message = TextBoxMessage.Text;
	}

	/// <summary>
	/// Each alert type has its own action codes. A repeat action is sent only when popup is checked
	/// and a repeat entry past index 0 is chosen. A missing-message action is sent when popup is
	/// checked and the box is empty. For NORMAL, a checked group box also sends an action. Other
	/// alert types send nothing.
	/// </summary>
	public void LogAlertMethod(AlertType alertType)
	{
		switch (alertType)
		{
			case AlertType.TECHNICAL:
				if (AlertMethods.chkApplicationPopUp.Checked)
				{
					if (AlertMethods.CmbRepeat.SelectedIndex > 0)
					{
						ServerLogger.Instance.LogAction(ServerLogMessageType.ActionCheckMessagePopUpTimesRepeated, "", "");
					}
					if (string.IsNullOrEmpty(TextBoxMessage.Text))
					{
						ServerLogger.Instance.LogAction(ServerLogMessageType.ActionCheckMessagePopUpMessage, "", "");
					}
				}
				if (AlertMethods.chkSendEmail.Checked)
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.ActionCheckMessageNotifyEmail, "", "");
				}
				if (AlertMethods.ChkPlaySound.Checked)
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.ActionCheckMessagePlaySound, "", "");
				}
				break;
			case AlertType.FILTER:
				if (AlertMethods.chkApplicationPopUp.Checked)
				{
					if (AlertMethods.CmbRepeat.SelectedIndex > 0)
					{
						ServerLogger.Instance.LogAction(ServerLogMessageType.ActionRepeatPopUpMessageAlertFilter, "", "");
					}
					if (string.IsNullOrEmpty(TextBoxMessage.Text))
					{
						ServerLogger.Instance.LogAction(ServerLogMessageType.ActionPopUpMessageNotGivenAlertFilter, "", "");
					}
				}
				if (AlertMethods.chkSendEmail.Checked)
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.ActionSiteEmailMessageAlertFilter, "", "");
				}
				if (AlertMethods.ChkPlaySound.Checked)
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.ActionAlertFilterWithSoundMessage, "", "");
				}
				break;
			case AlertType.TrendLine:
				if (AlertMethods.chkApplicationPopUp.Checked)
				{
					if (AlertMethods.CmbRepeat.SelectedIndex > 0)
					{
						ServerLogger.Instance.LogAction(ServerLogMessageType.ActionRepeatPopUpMessageAlertTrendLine, "", "");
					}
					if (string.IsNullOrEmpty(TextBoxMessage.Text))
					{
						ServerLogger.Instance.LogAction(ServerLogMessageType.ActionPopUpMessageNotGivenAlertTrendLine, "", "");
					}
				}
				if (AlertMethods.chkSendEmail.Checked)
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.ActionSiteEmailMessageAlertTrendLine, "", "");
				}
				if (AlertMethods.ChkPlaySound.Checked)
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.ActionSoundMessageAlertTrendLine, "", "");
				}
				break;
			case AlertType.NORMAL:
				if (AlertMethods.chkApplicationPopUp.Checked)
				{
					if (AlertMethods.CmbRepeat.SelectedIndex > 0)
					{
						ServerLogger.Instance.LogAction(ServerLogMessageType.ActionCheckMessagePopUpAlertTechnical, "", "");
					}
					if (string.IsNullOrEmpty(TextBoxMessage.Text))
					{
						ServerLogger.Instance.LogAction(ServerLogMessageType.ActionCheckMessagePopUpMessageTechnical, "", "");
					}
				}
				if (AlertMethods.chkSendEmail.Checked)
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.ActionCheckMessageNotifyEmailTechnical, "", "");
				}
				if (AlertMethods.GroupBoxAlertMethods.Checked)
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.ActionCheckMessagePopUpMessageTechnical, "", "");
				}
				if (AlertMethods.ChkPlaySound.Checked)
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.ActionCheckMessagePlaySoundTechnical, "", "");
				}
				break;
		}
	}
	public void UpdateAutoGeneratedMessageIfNeeded(clsAlertInfo tmpAlertInfo)
	{
		try
		{
			// The user's text is kept when there is no generated text yet and the box is
			// non-empty, or when the box is non-empty, differs from DefaultText and differs from
			// the last generated text. Otherwise the box is refilled. For example: an empty box
			// gets equation A, still showing A it is replaced by the new equation, typed text "B"
			// is kept, and a cleared box is refilled.
			if (string.IsNullOrEmpty(_lastGeneratedMessage) && !string.IsNullOrEmpty(TextBoxMessage.Text) || !string.IsNullOrEmpty(TextBoxMessage.Text) && TextBoxMessage.DefaultText != TextBoxMessage.Text && !string.IsNullOrEmpty(TextBoxMessage.Text) && !string.IsNullOrEmpty(TextBoxMessage.Text) && !string.Equals(TextBoxMessage.Text, _lastGeneratedMessage))
			{
			}
			else
			{
				TextBoxMessage.Text = AlertsService.GetAlertEquation(tmpAlertInfo);
				// The generated text is stored so the next call sees an unedited box as equal to
				// it and may replace it.
				_lastGeneratedMessage = TextBoxMessage.Text;
			}
		}
		catch (Exception ex)
		{
			ServerLogger.Instance.LogError(ex);
		}
	}


	/// <summary>
	/// Disposes the designer container only on an explicit dispose. The child controls are in
	/// Controls and are released by the base class.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Size = new System.Drawing.Size(426, 247);
			this.BackColor = System.Drawing.Color.Transparent;
	}
}}
