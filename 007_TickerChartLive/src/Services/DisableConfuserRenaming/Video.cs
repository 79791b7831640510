/*
 * Holds the upload state of one video file, and is shaped for XmlSerializer by a parameterless
 * constructor and public read-write properties. A new Video starts unpublished, private,
 * unverified and not uploaded, is marked for upload, and records the current time as its creation
 * date. The creation date is written to XML as an OLE Automation number rather than as a DateTime.
 */
using System;
using System.Xml.Serialization;

namespace TickerChartLive.Services.DisableConfuserRenaming
{
	[Serializable()]
	public class Video
	{
		private int _id;
		private string _filename;
		private string _title;
		private string _description;
		private string _duration;
		private bool _isPublic;
		private bool _uploaded;
		private bool _verified;
		private bool _published;
		private double _progress;
		private bool _upload;
		private bool _canceled;
		private int _totalTries = 0;
		private DateTime _creationDate;

		public int ID
		{
			get { return _id;}
			set { _id = value; }
		}

		public string Filename
		{
			get { return _filename; }
			set { _filename = value; }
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

		public string Duration
		{
			get { return _duration; }
			set { _duration = value; }
		}

		public bool IsPublic
		{
			get { return _isPublic; }
			set { _isPublic = value; }
		}

		/// <summary>
		/// Listing is derived from IsPublic and left out of XML, so it never needs to be stored.
		/// </summary>
		[XmlIgnore]
		public string Listing
		{
			get 
			{
				if (IsPublic)
					return "Public";
				else
					return "Private";
			}
		}

		public bool Uploaded
		{
			get { return _uploaded; }
			set { _uploaded = value; }
		}

		public bool Verified
		{
			get { return _verified; }
			set { _verified = value; }
		}

		public bool Published
		{
			get {return _published;}
			set {_published = value;}
		}

		public double Progress
		{
			get { return _progress; }
			set { _progress = value; }
		}

		public bool Upload
		{
			get { return _upload; }
			set { _upload = value; }
		}

		public bool Canceled
		{
			get { return _canceled; }
			set { _canceled = value; }
		}

		public int TotalTries
		{
			get { return _totalTries; }
			set { _totalTries = value; }
		}

		[XmlIgnore]
		public DateTime CreationDate
		{
			get { return _creationDate;}
			set { _creationDate = value;}
		}

		/// <summary>
		/// Stands in for CreationDate in XML under the element name "CreationDate". It stores days
		/// since 30 December 1899, with the time of day as the fraction. Setting it parses the
		/// number back into CreationDate.
		/// </summary>
		[XmlElement("CreationDate")]
		public double CreationDateDouble
		{
			
			get
			{
				return CreationDate.ToOADate();
			}
			set
			{
				CreationDate = Common.ConversionUtils.ParseOADate(value);
			}
		}

		/// <summary>
		/// XmlSerializer needs this constructor. It chains to the main one, so a deserialized Video
		/// starts with the same defaults before the XML values are applied.
		/// </summary>
		public Video() : this(null)
		{
		}

		public Video(string FileLocation)
		{
			Filename = FileLocation;

			Duration = "0:0";

			IsPublic = false;
			Verified = false;
			Uploaded = false;
			Canceled = false;
			Published = false;
			Upload = true;

			CreationDate = DateTime.Now;
			TotalTries = 0;
		}

		/// <summary>
		/// An int is compared with ID, a DateTime with CreationDate and a string with Filename. Two
		/// Videos are equal only if they are the same object, because the class defines no ==
		/// operator.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			if (obj is int)
				return ID.Equals(obj);
			if (obj is DateTime)
				return CreationDate.Equals(obj);
			if (obj is string)
				return Filename.Equals(obj);
			if (!(obj is Video))
				return false;
			var another = obj as Video;
			return (this == another);
		}
	}
}
