/*
 * Holds cloud workspace data in plain property bags. They cover a workspace listing with owner,
 * access type and subscribers, and a local file record that converts itself to and from a small
 * XML string. They also cover a subscriber matched by mobile number, and a download result that
 * ties a workspace name to a path and a JSON token. The types share no state; CloudWorkSpaceInfo
 * owns a list of WorkSpaceSubscriberInfo, whose Equals makes list lookups match on Mobile alone.
 * XmlString's getter and setter use the same date pattern, so LastUpdatedDate can round-trip.
 */
using Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml;

namespace TickerChartLive.Services.CloudWorkSpaces
{
    /// <summary>
    /// Listing record for one cloud workspace; callers set every value, and no setter checks its
    /// input.
    /// </summary>
    public class CloudWorkSpaceInfo
    {
        #region "    The Fields "

        private string _name;
        private string _title;
        private string _description;
        private DateTime _lastUpdatedDate;

        private string _thumbnailURL;
        private string _URL;

        private WorkSpaceSupportedPlatforms _workSpacePlatform;

        private int _downloadCount;

        private WorkSpace_AccessType _accessType;

        private string _ownerIdentifier;
        private string _ownerName;
        private string _ownerNickName;

        /// <summary>
        /// The constructor creates this list empty so subscribers can be added at once; the setter
        /// swaps in the caller's list itself rather than copying it.
        /// </summary>
        private List<WorkSpaceSubscriberInfo> _subscribers;

        private bool _isSharedToMe;

        #endregion

        #region " The Property "

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public DateTime LastUpdatedDate
        {
            get { return _lastUpdatedDate; }
            set { _lastUpdatedDate = value; }
        }

        public string ThumbnailURL
        {
            get { return _thumbnailURL; }
            set { _thumbnailURL = value; }
        }

        public string URL
        {
            get { return _URL; }
            set { _URL = value; }
        }

        public WorkSpaceSupportedPlatforms WorkSpacePlatform
        {
            get { return _workSpacePlatform; }
            set { _workSpacePlatform = value; }
        }

        public int DownloadCount
        {
            get { return _downloadCount; }
            set { _downloadCount = value; }
        }

        public WorkSpace_AccessType AccessType
        {
            get { return _accessType; }
            set { _accessType = value; }
        }

        public string OwnerIdentifier
        {
            get { return _ownerIdentifier; }
            set { _ownerIdentifier = value; }
        }

        public string OwnerName
        {
            get { return _ownerName; }
            set { _ownerName = value; }
        }

        public string OwnerNickName
        {
            get { return _ownerNickName; }
            set { _ownerNickName = value; }
        }

        public List<WorkSpaceSubscriberInfo> Subscribers
        {
            get { return _subscribers; }
            set { _subscribers = value; }
        }

        public Boolean IsSharedToMe
        {
            get { return _isSharedToMe; }
            set { _isSharedToMe = value; }
        }

        #endregion

        #region "    Constructors "

        /// <summary>
        /// LastUpdatedDate stays at DateTime.MinValue and DownloadCount at 0; only the subscriber
        /// list, access type and shared flag get explicit starting values, so a new workspace
        /// starts private.
        /// </summary>
        public CloudWorkSpaceInfo()
        {
            this.Subscribers = new List<WorkSpaceSubscriberInfo>();
            this.AccessType = WorkSpace_AccessType.Private;
            this.IsSharedToMe = false;
        }

        #endregion
    }


    public class LocalCloudWorkSpaceFileInfo
    {
        #region "    The Fields "

        private string _name;
        private DateTime _lastUpdatedDate;

        private string _title;

        #endregion

        #region " The Property "

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public DateTime LastUpdatedDate
        {
            get { return _lastUpdatedDate; }
            set { _lastUpdatedDate = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        #endregion

        /// <summary>
        /// The getter writes Name, LastUpdatedDate and Title as child elements of a
        /// CloudWorkSpaceFile root, and the setter reads them back by element name.
        /// </summary>
        public string XmlString
        { 
            get
            { 
                StringBuilder stringBuilder = new StringBuilder();

                // Create the XmlWriter object and write some content. 
                using (XmlWriter writer = XmlWriter.Create(stringBuilder))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("CloudWorkSpaceFile");
                    // WriteElementString writes a null Name as an empty element, so it reads back
                    // as an empty string, not null.
                    writer.WriteElementString("Name", this.Name);
                    // The date is written to the cloud list's millisecond, with its UTC offset ("zzz")
                    // and abbreviated day and month names. The setter parses it back with this pattern.
                    writer.WriteElementString("LastUpdatedDate", Common.ConversionUtils.ToString(this.LastUpdatedDate,"ddd, MMM d, yyyy HH:mm:ss.FFF zzz"));
                    writer.WriteElementString("Title", this.Title);
                    writer.WriteEndElement();
                    // Flushing inside the using block makes sure the builder holds the whole
                    // document when ToString reads it.
                    writer.Flush();
                }
                return stringBuilder.ToString();
            }
            set
            {
                // An element missing from the input leaves its property unchanged, so a partial
                // string updates only the fields it carries.
                using (XmlTextReader reader = new XmlTextReader(new StringReader(value)))
                {
                    // Read each element and take the known values.
                    while (reader.Read())
                    {
                        // IsStartElement moves past whitespace and declarations before checking;
                        // the CloudWorkSpaceFile root and any unknown element match no case and
                        // are passed over, and names match at any depth.
                        if (reader.IsStartElement())
                        {
                            switch (reader.Name)
                            {
                                case "Name":
                                    // ReadString consumes the element's text and stops on its end
                                    // tag, after which the loop's Read moves on.
                                    this.Name = reader.ReadString();
                                    break;

                                case "LastUpdatedDate":
                                    // The pattern must match the getter's exactly; a string in any
                                    // other layout is still handed to ParseExactToDateTime as is.
                                    this.LastUpdatedDate = Common.ConversionUtils.ParseExactToDateTime(reader.ReadString(), "ddd, MMM d, yyyy HH:mm:ss.FFF zzz");
                                    break;

                                case "Title":
                                    this.Title = reader.ReadString();
                                    break;
                            }
                        }
                    }
                }
            }
        }
    }

    public class WorkSpaceSubscriberInfo
    {
        #region "    The Fields "

        private string _name;
        private string _mobile;
        private bool _downloaded;

        private DateTime _expiryDate;

        #endregion

        #region " The Property "

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        public bool Downloaded
        {
            get { return _downloaded; }
            set { _downloaded = value; }
        }

        public DateTime ExpiryDate
        {
            get { return _expiryDate; }
            set { _expiryDate = value; }
        }

        #endregion

        #region "    Functions "

        /// <summary>
        /// Two subscribers are equal when their Mobile strings match, whatever their name, expiry
        /// date or download flag, and two null Mobile values also count as equal. List Contains,
        /// IndexOf and Remove on Subscribers go through this method, so a subscriber is found by
        /// mobile number alone.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else
            {
                // An argument of any other type makes this cast throw InvalidCastException instead
                // of returning false.
                WorkSpaceSubscriberInfo other = ((WorkSpaceSubscriberInfo)obj);
                return Mobile == other.Mobile;
            }
        }

        #endregion
    }


    public class DownloadCloudWorkSpaceResponseInfo
    {
        #region "    The Fields "

        private string _workSpaceName;
        private string _downloadPath;

        private JToken _jsonData_httpResponse;

        #endregion

        #region " The Property "

        public string WorkSpaceName
        {
            get { return _workSpaceName; }
            set { _workSpaceName = value; }
        }

        public string DownloadPath
        {
            get { return _downloadPath; }
            set { _downloadPath = value; }
        }

        public JToken JsonData_HttpResponse
        {
            get { return _jsonData_httpResponse; }
            set { _jsonData_httpResponse = value; }
        }

        #endregion

        #region "    Constructors "

        /// <summary>
        /// There is no parameterless constructor, so each instance starts with its workspace name,
        /// download path and response token; the setters can replace each one afterwards.
        /// </summary>
        public DownloadCloudWorkSpaceResponseInfo(string workSpaceName, string downloadPath, JToken jsonDataHttpResponse)
        {
            this.WorkSpaceName = workSpaceName;
            this.DownloadPath = downloadPath;
            this.JsonData_HttpResponse = jsonDataHttpResponse;
        }

        #endregion
    }
}
