using System;

namespace EveAI
{
	/// <summary>
	/// This is a value type, so changing an element taken from a List changes only a copy unless it
	/// is written back.
	/// </summary>
	[Serializable]
	public struct ActivityUsage
	{
		private Activity activity;
		private ProductType requiredType;
		private long quantity;
		private double damage;
		
		/// <summary>
		/// What this ActivityUsage is connected to.
		/// </summary>
		public Activity Activity {
			get { return activity; }
			set { activity = value; }
		}

		/// <summary>
		/// The ProductType needed by the activity.
		/// </summary>
		public ProductType RequiredType {
			get { return requiredType; }
			set { requiredType = value; }
		}

		/// <summary>
		/// Number needed by the activity.
		/// </summary>
		public long Quantity {
			get { return quantity; }
			set { quantity = value; }
		}

		/// <summary>
		/// Read from the per-job damage column of the activity data.
		/// </summary>
		public double Damage {
			get { return damage; }
			set { damage = value; }
		}
		
		public override string ToString ()
		{
			return Quantity + " " + RequiredType.Name + " (" + Activity + ")";
		}
	}
}
