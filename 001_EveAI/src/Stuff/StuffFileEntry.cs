/*
 * Records a file name with an offset and a length in bytes. ToString shows the length with group
 * separators, so a length of 12345 in an English culture reads "12,345 bytes".
 */
namespace EveAI.Stuff
{
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public struct StuffFileEntry
	{
		private string fileName;
		private int length;
		private int offset;

		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}
		public int Length
		{
			get { return length; }
			set { length = value; }
		}
		public int Offset
		{
			get { return offset; }
			set { offset = value; }
		}

		public override string ToString()
		{
			return FileName + " (" + Length.ToString("N0") + " bytes)";
		}

	}
}
