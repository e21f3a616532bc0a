/*
 * A mutable three-axis point of doubles. Being a struct, a Coordinate read through a property is a
 * copy, so a changed axis only takes effect once the whole value is written back.
 */
using System;
using System.ComponentModel;

namespace EveAI
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public struct Coordinate
	{
		double x;
		double y;
		double z;

		public Coordinate(double x, double y, double z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		#region Props

		public double X
		{
			get { return x; }
			set { x = value; }
		}
		public double Y
		{
			get { return y; }
			set { y = value; }
		}
		public double Z
		{
			get { return z; }
			set { z = value; }
		}



		#endregion


		public override string ToString()
		{
			return X.ToString() + ";" + Y.ToString() + ";" + Z.ToString();
		}
	}
}
