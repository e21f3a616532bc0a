/*
 * Holds the data of one graphic: location strings for 3D, web, icon and sound, a description, and
 * Published and Obsolete flags. No setter checks its value, so null or empty strings are kept as
 * given. It does not override ToString, so a collapsed property grid entry shows the type name.
 */
using System;
using System.ComponentModel;

namespace EveAI
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Graphic
	{
		private string url3D;
		private string urlWeb;
		private string description;
		private bool published;
		private bool obsolete;
		private string urlIcon;
		private string urlSound;

		#region Props

		public string Url3D
		{
			get { return url3D; }
			set { url3D = value; }
		}
		public string UrlWeb
		{
			get { return urlWeb; }
			set { urlWeb = value; }
		}
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
		public bool Published
		{
			get { return published; }
			set { published = value; }
		}
		public bool Obsolete
		{
			get { return obsolete; }
			set { obsolete = value; }
		}
		public string UrlIcon
		{
			get { return urlIcon; }
			set { urlIcon = value; }
		}
		public string UrlSound
		{
			get { return urlSound; }
			set { urlSound = value; }
		}

		#endregion

	}
}
