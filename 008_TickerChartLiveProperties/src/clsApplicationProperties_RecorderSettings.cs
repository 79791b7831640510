/*
 * Keeps the screen recorder options: automatic upload, public visibility, video quality, upload
 * speed and timing, microphone and mouse capture, and whether the upload confirmation prompt is
 * suppressed. The constructor enables auto upload, microphone and mouse and picks medium quality
 * and normal speed. IsPublic, UploadDuringMarket and DontShowConfirmUploadDialog stay false.
 */
using System;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Serializable class to hold screen recorder settings
    /// </summary>
    [Serializable]
    public class clsApplicationProperties_RecorderSettings
    {
        private bool _AutoUpload;
        /// <summary>
        /// The constructor leaves this false, so a new instance starts with it off.
        /// </summary>
        private bool _IsPublic;
        private VideoRecordingQuailty _VideoQuailty;
        /// <summary>
        /// Also left false by the constructor, like IsPublic.
        /// </summary>
        private bool _UploadDuringMarket;
        private VideoUploadingSpeed _UploadSpeed;
        private bool _EnableMic;
        private bool _EnableMouse;
        /// <summary>
        /// A negative flag: false, the default, means the confirmation dialog is shown, and true
        /// hides it.
        /// </summary>
        private bool _DontShowConfirmUploadDialog;

        public bool AutoUpload 
        {
            get { return _AutoUpload; }
            set { _AutoUpload = value; }
        }
        public bool IsPublic 
        {
            get { return _IsPublic; }
            set { _IsPublic = value; }
        }
        public VideoRecordingQuailty VideoQuailty 
        {
            get { return _VideoQuailty; }
            set { _VideoQuailty = value; }
        }
        public bool UploadDuringMarket
        {
            get { return _UploadDuringMarket; }
            set { _UploadDuringMarket = value; }
        }
        public VideoUploadingSpeed UploadSpeed 
        {
            get { return _UploadSpeed; }
            set { _UploadSpeed = value; }
        }
        public bool EnableMic 
        {
            get { return _EnableMic; }
            set { _EnableMic = value; }
        }
        public bool EnableMouse 
        {
            get { return _EnableMouse; }
            set { _EnableMouse = value; }
        }
        public bool DontShowConfirmUploadDialog 
        {
            get { return _DontShowConfirmUploadDialog; }
            set { _DontShowConfirmUploadDialog = value; }
        }



        public clsApplicationProperties_RecorderSettings()
        {
            AutoUpload = true;
            VideoQuailty = VideoRecordingQuailty.Medium;
            UploadSpeed = VideoUploadingSpeed.Normal;
            EnableMic = true;
            EnableMouse = true;

        }
    }
}
